/*
 * Defines the value types passed into and out of a freight calculation, plus the internal xGUv
 * core. xGUv holds loaded place and tariff lists, the current options and the base folders, and it
 * reaches the Windows registry. Registry access goes through getRegistryKey, which first calls
 * getXGUHardVersion; that reads hardVersion and sets registryType, which records whether entries
 * sit under Wow6432Node. hardVersion then picks the CurrentUser or LocalMachine hive. Static
 * helpers turn stored environment codes into labels and into an MD5-based machine identifier.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace xGUdll
{
    //-------- STRUCTS --------------------------
    public struct Zuschlaege
    {
        /// <summary>
        /// Input options for one calculation. The booleans switch single surcharges on, the two
        /// enums pick delivery and pickup time slots, and the numeric members carry counts or
        /// values such as VAT, fuel surcharge and discount.
        /// </summary>
        public bool LaengeG3m { get; set; }
        public bool Pneu { get; set; }
        public bool ADR { get; set; }
        public bool EX { get; set; }
        public bool Kuehlgut { get; set; }
        public zuLiefertermin Liefertermin { get; set; }
        public zuAbholung Abholung { get; set; }
        public int Avisierung { get; set; }
        public bool Neueroeffnung { get; set; }
        public int ZusaetzlicheLadestellen { get; set; }
        public double Inkasso { get; set; }
        public bool Stockwerk { get; set; }
        public double FixZuschlaege { get; set; }
        public double ProzZuschlaege { get; set; }
        public double MWST { get; set; }
        public double TreibstoffZuschlag { get; set; }
        public double LHMZ { get; set; }
        public double LHMZ_CHF { get; set; }
        public double Zuschlag_Rabatt { get; set; }
        public int Slot_Buchung { get; set; }
    }

    public struct ZuschlaegeValue
    {
        /// <summary>
        /// Per-surcharge amounts, with int or double types chosen member by member. Unlike the
        /// rest, z_slot is a plain field rather than a property.
        /// </summary>
        public int z_pneu { get; set; }
        public int z_kuehl { get; set; }
        public double z_uelae { get; set; }
        public double z_adr { get; set; }
        public double z_ex { get; set; }
        public int z_liefer { get; set; }
        public int z_abhol { get; set; }
        public int z_avi { get; set; }
        public int z_neu { get; set; }
        public int z_lade { get; set; }
        public double z_etag { get; set; }
        public double z_fest { get; set; }
        public double z_pro { get; set; }
        public double z_inka { get; set; }
        public double z_rabatt { get; set; }
        public int z_slot;
    }


    public struct Masseinheiten
    {
        /// <summary>
        /// Shipment measures. Volume and area each come with separate length, width and, for
        /// volume, height components alongside the totals.
        /// </summary>
        public double Gewicht { get; set; }
        public double EUR_Palette { get; set; }
        public double Volumen { get; set; }
        public double Volumen_L { get; set; }
        public double Volumen_B { get; set; }
        public double Volumen_H { get; set; }
        public double Flaeche { get; set; }
        public double Flaeche_L { get; set; }
        public double Flaeche_B { get; set; }
        public double Lademeter { get; set; }
    }

    //-------- Resultate -----------
    public struct Resultate
    {
        /// <summary>
        /// Output of one calculation. SurchargeValues is a struct, so reading it returns a copy,
        /// and changing that copy leaves the stored result unchanged.
        /// </summary>
        public int Distanz { get; set; }
        public int Frachtpflichtiges_Gewicht { get; set; }
        public int Kalkulationsgewicht { get; set; }
        public double Frachtsatz { get; set; }
        public double Zwischensumme { get; set; }
        public double Zusatzleistungen { get; set; }
        public double Zuschlag_Rabatt { get; set; }
        public double Treibstoffzuschlag { get; set; }
        public double Zuschlag_Ladehilfsmittel { get; set; }
        public double Frachtbetrag_Netto { get; set; }
        public double MWST_Proz { get; set; }
        public double MWST_Betrag { get; set; }
        public double Frachtbetrag_Brutto { get; set; }
        public string DebugGuV { get; set; }
        public ZuschlaegeValue SurchargeValues { get; set; }
    }
    /// <summary>
    /// Explicit numbering starts at 0, so none is the value a new zero-filled Zuschlaege holds for
    /// both Liefertermin and Abholung.
    /// </summary>
    public enum zuLiefertermin { none = 0, t0800 = 1, t1000 = 2, tFix = 3 };
    public enum zuAbholung { none = 0, tFix = 1, t1630 = 2 };
    public enum LicenseEnum { NoRegistration = 0, TestVersion = 1, FullVersion = 2 };

    //--- core xGUv
    internal class xGUv
    {
        /// <summary>
        /// Created empty here and filled by loading code elsewhere in the class's users.
        /// </summary>
        public List<obOrte> orte = new List<obOrte>();
        internal List<obTarife> tarife = new List<obTarife>();
        internal bool reg = false;
        internal bool ortLoaded = false;
        internal bool tarifLoaded = false;
        private string _xGUPfad = string.Empty;
        private string _guInstPfad = string.Empty;
        /// <summary>
        /// These are struct fields held directly in this instance. Assigning zuschlaege.Pneu
        /// changes this object, while copying the field to a local and editing the local does not.
        /// </summary>
        internal Zuschlaege zuschlaege = new Zuschlaege();
        internal ZuschlaegeValue zuschlaegeValue = new ZuschlaegeValue();
        internal Masseinheiten masseinheiten = new Masseinheiten();
        /// <summary>
        /// Zero means not read yet or not found. getRegistryKey and setRegistryEntry call
        /// getXGUHardVersion again on each call while it stays 0.
        /// </summary>
        private int hardVersion = 0;
        /// <summary>
        /// Set by getXGUHardVersion to 0 when hardVersion was found under the plain path and to 1
        /// when it was found under Wow6432Node. getRegistryKey resets it to 0 if it cannot build
        /// the redirected path.
        /// </summary>
        private int registryType = 0;
        /* neue Gewichtsklassen in 2007 */
        public int[,] gewichtsklassen = new int[,] { { 100, 499 },
                                                       { 500, 999 },
                                                       { 1000, 1499 },
                                                     { 1500, 1999 },
                                                       { 2000, 2999 },
                                                       { 3000, 3999 },
                                                       { 4000, 4999 },
                                                       { 5000, 7499 },
                                                       { 7500, 9999 },
                                                       { 10000, 14999 },
                                                       { 15000, 19999 },
                                                       { 20000, 23999 },
                                                       { 24000, 24000 }};


        public static string Version
        {
            get
            {
                Assembly localAssembly = Assembly.GetExecutingAssembly();
                FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(localAssembly.Location);
                return string.Format("{0}.{1}.{2}", fileInfo.ProductMajorPart, fileInfo.ProductMinorPart, fileInfo.FileBuildPart);
            }
        }
        /// <summary>
        /// Only major and minor of the product version, for example 3.2.
        /// </summary>
        public static string ProductVersion
        {
            get
            {
                Assembly localAssembly = Assembly.GetExecutingAssembly();
                FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(localAssembly.Location);
                return string.Format("{0}.{1}", fileInfo.ProductMajorPart, fileInfo.ProductMinorPart);
            }
        }
        /// <summary>
        /// Base folder for the kanton, tariff and distance files in GuFileLocator. The registry
        /// file name is appended with no separator inserted, so the folder needs a trailing one.
        /// </summary>
        public string xGUPfad { get { return _xGUPfad; } set { _xGUPfad = value; } }
        /// <summary>
        /// Base folder used only for the city list file.
        /// </summary>
        public string guInstPfad { get { return _guInstPfad; } set { _guInstPfad = value; } }
        /// <summary>
        /// Returns a Hash value based on machine and user name from this PC to identify a single installations License
        /// </summary>
        /// <returns>a HashValue</returns>
        static internal string getSingleID()
        {
            string _id = string.Empty;

            // Joins machine name, user name and machine name again, Base64-encodes the UTF-8
            // bytes, then hashes the UTF-8 bytes of that Base64 text with MD5. BitConverter prints
            // dash-separated uppercase pairs, so removing the dashes leaves 32 uppercase hex
            // characters. The same user on the same machine always gets the same ID.
            string MachineUser = Convert.ToBase64String(Encoding.UTF8.GetBytes(Environment.MachineName + Environment.UserName + Environment.MachineName));
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(MachineUser));
            _id = BitConverter.ToString(hash).Replace("-", "");

            Log.write(2, "getSingleID", _id);
            return _id;
        }
        /// <summary>
        /// Returns a Hash value based on Hostname to identify a server installation
        /// </summary>
        /// <returns>a HashValue</returns>
        static internal string getServerID()
        {
            string _id = string.Empty;
            // Same pipeline as getSingleID but without the user name, so every user on one host
            // gets this same ID.
            string MachineMachine = Convert.ToBase64String(Encoding.UTF8.GetBytes(Environment.MachineName + Environment.MachineName));
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(MachineMachine));
            _id = BitConverter.ToString(hash).Replace("-", "");

            Log.write(2, "getServerID", _id);
            return _id;
        }

        /// <summary>
        /// Read a Registry key for the xGU entry
        /// </summary>
        /// <param name="_pfad">the subkey</param>
        /// <param name="_key">the entry to read</param>
        /// <returns>the value of the entry or an empty string</returns>
        public string getRegistryValue(string _pfad, string _key)
        {
            using RegistryKey rPfad = getRegistryKey(@"Software\Ralromex AG\xGU\" + _pfad, false);
            // Returns an empty string when the subkey cannot be opened in the hive chosen by
            // hardVersion, or when the value is missing. GuFileLocator would then open just its
            // base folder path.
            if (rPfad != null)
            {
                if (rPfad.GetValue(_key) != null)
                {
                    // Non-string values come back through ToString, so a DWORD 5 is returned as
                    // "5".
                    return rPfad.GetValue(_key).ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Modify the registry to set xGU values
        /// </summary>
        /// <param name="_pfad">subkey</param>
        /// <param name="_key">entry in the subkey</param>
        /// <param name="_value">new value for the entry</param>
        /// <returns>true if operation was successful</returns>
        public bool setRegistryEntry(string _pfad, string _key, string _value)
        {
            // Writes are refused while hardVersion stays 0, so nothing is written to the
            // CurrentUser fallback that 0 selects in getRegistryKey.
            if (hardVersion == 0)
                hardVersion = getXGUHardVersion();
            if (hardVersion != 0)
            {
                using RegistryKey rPfad = getRegistryKey(@"Software\Ralromex AG\xGU\" + _pfad, true);
                if (rPfad != null)
                {
                    // Only a value that already exists is overwritten. A missing value or subkey is
                    // not created and the method returns false.
                    if (rPfad.GetValue(_key) != null)
                        rPfad.SetValue(_key, _value);
                    else
                        return false;
                }
                // True only when the subkey opened and an existing value was overwritten. A
                // hardVersion other than 0, 1 or 2 makes getRegistryKey return null and so gives
                // false.
                return rPfad != null;
            }
            else
                return false;
        }

        public RegistryKey getRegistryKey(string _pfad, bool _forUpdate)
        {
            string localMachinePath = string.Empty;
            if (hardVersion == 0)
                hardVersion = getXGUHardVersion();
            // registryType is only meaningful after getXGUHardVersion has run just above. For 1,
            // the path is rebuilt under Software\Wow6432Node from the segment that IndexOf
            // searches for onward. If that segment is absent, IndexOf returns -1 and Substring
            // throws; the catch then drops registryType to 0 so only the plain path is tried.
            try { if (registryType == 1) localMachinePath = @"Software\Wow6432Node\" + _pfad.Substring(_pfad.IndexOf("Ralromex")); }
            catch (Exception ex) { this.registryType = 0; Log.write(1, "getRegistryKey", ex.Message); }

            RegistryKey regKey = null;
            // hardVersion 0 and 1 select CurrentUser, 2 selects LocalMachine, and any other value
            // returns null. In either hive the redirected path is tried first when registryType is
            // 1, then the plain path.
            switch (hardVersion)
            {
                case 0:
                case 1: //software
                    if (registryType == 1)
                        regKey = Registry.CurrentUser.OpenSubKey(localMachinePath, _forUpdate); //check 32er system
                    if(regKey == null)
                        regKey = Registry.CurrentUser.OpenSubKey(_pfad, _forUpdate); //do a 64er check
                    return regKey;
                case 2: //internet                    
                    if (registryType == 1)
                        regKey = Registry.LocalMachine.OpenSubKey(localMachinePath, _forUpdate); //check 32er system
                    if (regKey == null)
                        regKey = Registry.LocalMachine.OpenSubKey(_pfad, _forUpdate); //do a 64er check
                    return regKey;
            }
            return null;
        }

        /// <summary>
        /// registryType records which location answered, and 0 is returned when neither holds the
        /// value. int.Parse throws FormatException if the stored value is not numeric.
        /// </summary>
        internal int getXGUHardVersion() //looks first in LocalMachine then in LocalMachine\Wow6432Node
        {
            using RegistryKey rKey = Registry.LocalMachine.OpenSubKey(@"Software\Ralromex AG\xGU", false);
            if (rKey != null)
            {
                if (rKey.GetValue("hardVersion") != null)
                {
                    registryType = 0;
                    return int.Parse(rKey.GetValue("hardVersion").ToString());
                }
            }
            using RegistryKey rKey64 = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Ralromex AG\xGU", false);
            if (rKey64 != null)
            { 
                if (rKey64.GetValue("hardVersion") != null)
                {
                    registryType = 1;
                    return int.Parse(rKey64.GetValue("hardVersion").ToString());
                }
            }
            return 0;
        }
        /// <summary>
        /// Null or any number other than 0, 1 and 2 returns an empty string. Non-numeric text makes
        /// int.Parse throw.
        /// </summary>
        public static string getxGUEnv(string _env)
        {
            if (_env != null)
            {
                switch (int.Parse(_env))
                {
                    case 0:
                        return "Einzelplatz";
                    case 1:
                        return "Volumenlizenz";
                    case 2:
                        return "ERP";
                }
            }
            return "";
        }
        /// <summary>
        /// Null or codes other than 0 and 1 return an empty string. Non-numeric text throws from
        /// int.Parse.
        /// </summary>
        public static string getOrderProcess(string _oProcess)
        {
            if (_oProcess != null)
            {
                switch (int.Parse(_oProcess))
                {
                    case 0:
                        return "Vollversion";
                    case 1:
                        return "Testlizenz";
                }
            }
            return "";
        }
        /// <summary>
        /// Code 0 uses the machine-and-user hash, while codes 1 and 2 both use the machine-only
        /// hash, so volume and ERP installs on one host share an ID. Null or other codes give an
        /// empty string.
        /// </summary>
        static internal string getHwId(string _env)
        {
            if (_env != null)
            {
                switch (int.Parse(_env)) 
                { 
                    case 0: //EP
                        return getSingleID();
                    case 1: //VL
                        return getServerID();
                    case 2: //ERP
                        return getServerID();
                }
            }
            return "";
        }
        public string ToDebugString()
        {
            return "why you son of a bich";
        }
    }
}
