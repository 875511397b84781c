/*
 * Declares the records for licence, activation, update and order data, and the place, tariff and
 * search-result records. Most are structs with auto-properties, so assigning one copies its
 * fields. obOrte and obTarife are classes, so the entries in xGUv's lists are references that
 * OrteLaden and TarifeLaden fill field by field.
 */
namespace xGUdll
{
    /// <summary>
    /// xGUException keeps the whole ServerMessage and hands its msg to the base Exception as the
    /// message text.
    /// </summary>
    internal struct ServerMessage
    {
        public int code { get; set; }
        public string msg { get; set; }
    }

    internal struct ActivationWrapper
    {
        public string jsonString { get; set; }
        public string signature { get; set; }
    }

    internal struct AktivierungData
    {
        public string Lizenz { get; set; }
        public string HwId { get; set; }
    }

    internal struct LicenseUpdate
    {
        public string Lizenz { get; set; }
    }

    internal struct LicenseUpdateResponse
    {
        public string Lizenz { get; set; }
    }

    /// <summary>
    /// xGUi copies one of these at construction. CheckLicense looks only at Verified and oProcess,
    /// and an oProcess of 1 on a verified licence means test version.
    /// </summary>
    internal struct LicenceData
    {
        public string umgebung { get; set; }
        public string Name { get; set; }
        public string Vorname { get; set; }
        public string ValidTo { get; set; }
        public string Wartung { get; set; }
        public string hwid { get; set; }
        public string Lizenz { get; set; }
        public string xguV { get; set; }
        public bool Verified { get; set; }
        public bool offline { get; set; }
        public int oProcess { get; set; }
    }

    internal struct UpdateData
    {
        public string xGU_Version { get; set; }
        public string xGU_Setup { get; set; }
    }

    internal struct LicMengen
    {
        public string menge { get; set; }
        public string aktiviert { get; set; }
        public string oProcess { get; set; }
    }

    internal struct ActivationData
    {
        public string hardwareId { get; set; }
        public string lizenz { get; set; }
        public string username { get; set; }
        public string hostname { get; set; }
        public string xguV { get; set; }
        public bool guI { get; set; }
        public string guV { get; set; }
        public string guP { get; set; }
        public string ofv { get; set; }
        public string osv { get; set; }
    }

    internal struct BestellungData
    {
        public string id { get; set; }
        public int ver { get; set; }
        public bool guI { get; set; }
        public string guV { get; set; }
        public string guP { get; set; }
        public string com { get; set; }
        public string nam { get; set; }
        public string vor { get; set; }
        public string str { get; set; }
        public string plz { get; set; }
        public string ort { get; set; }
        public string tel { get; set; }
        public bool guW { get; set; }
        public string mail { get; set; }
        public string xguV { get; set; }
        public string osv { get; set; }
        public string ofv { get; set; }
        public int menge { get; set; }
        public string cmt { get; set; }
        public int oPr { get; set; }
    }

    internal struct LicReOrder
    {
        public string lizenz { get; set; }
        public int oProcess { get; set; }
        public int newLicCount { get; set; }
    }
    /// <summary>
    /// OrteLaden sets plz to the decoded four-byte number divided by 1000 and efakt to that
    /// number's last digit. GUPLZ_ID and EFakt then compare plz with the six-digit form of a query.
    /// </summary>
    public class obOrte
    {
        public int dimaID { get; set; }
        public int plz { get; set; }
        public string ort { get; set; }
        public string ort2 { get; set; }
        public int efakt { get; set; }
        public string kanton { get; set; }
    }
    /// <summary>
    /// TarifeLaden stores tariffaktor as its decoded factor divided by 100, so 522 becomes 5.22,
    /// and stores grenzgewicht as a whole number.
    /// </summary>
    internal class obTarife
    {
        public double tariffaktor { get; set; }
        public int grenzgewicht { get; set; }
    }
    internal struct zonenTarife
    {
        public int plz4 { get; set; }
        public int guKm { get; set; }
    }


    /// <summary>
    /// A struct that holds two list references, so a copy shares the same lists rather than
    /// duplicating them.
    /// </summary>
    public struct  SucheResultat
    {
        public System.Collections.Generic.List<int> plz { get; set; }
        public System.Collections.Generic.List<string> orte { get; set; }
    }
}
