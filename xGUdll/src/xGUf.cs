/*
 * Public entry point for postcode and place lookups, radius searches over a binary distance
 * matrix, freight-weight conversion and a full freight price calculation. One xGUv instance holds
 * the shared state (places, tariffs, surcharges, paths) and is handed to the xGUi helper at
 * construction, so both work on the same data. The place list and tariffs load lazily: flags are
 * checked before each use. Most public methods first pass the postcode through
 * CheckIfRequestIsAllowed, do their work, and translate failures: xGUInternalException text is
 * passed on in a new exception, while anything else is logged through Log.write and replaced by a
 * generic message. xGU_Tax, xGU_ZonenRadius and xGU_ZonePLZ all get their distances from xGU_Dist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

// DLL-Schnittstelle

namespace xGUdll
{
    #region xGU-äusserer Teil

    /// <summary>
    /// Klasse 
    /// um alle Objekte und Funktionalitäten innerhalb der Klassenbibliothek mittels
    /// einer einzigen Instanz zuzugreifen.
    /// </summary>
    public class xGUf
    {
        /// <summary>
        /// Shared state object; the same instance is given to xGUi in the constructor, so what xGUi
        /// loads or writes is what this class reads.
        /// </summary>
        private xGUv xGUv;
        /// <summary>
        /// Helper that does the loading, gating and table lookups on the shared xGUv; it is public,
        /// so callers can also reach its members directly.
        /// </summary>
        public xGUi xGUi;

        /// <summary>
        /// Lazy accessor: the first read triggers xGUi.OrteLaden while xGUv.ortLoaded is false, and
        /// later reads return the list already held in xGUv.
        /// </summary>
        public List<obOrte> orte
        {
            get
            {
                if (!xGUv.ortLoaded)
                    xGUi.OrteLaden();

                return xGUv.orte;
            }
        }

        public xGUf()
        {
            // xGUv has to exist first because xGUi takes it as its constructor argument; swapping
            // the two lines would hand xGUi a null state.
            xGUv = new xGUv();
            xGUi = new xGUi(xGUv);
        }

        /// <summary>
        /// Pass-through to xGUv.zuschlaege; xGU_Tax reads TreibstoffZuschlag, LHMZ, LHMZ_CHF, MWST
        /// and Zuschlag_Rabatt from it, so assign it before pricing.
        /// </summary>
        public Zuschlaege Zuschlaege
        {
            get
            {
                return xGUv.zuschlaege;
            }
            set
            {
                xGUv.zuschlaege = value;
            }
        }

        /// <summary>
        /// Pass-through to the shared xGUv, so a value set here is visible to the xGUi built on
        /// that same instance.
        /// </summary>
        public Masseinheiten Masseinheiten
        {
            get
            {
                return xGUv.masseinheiten;
            }
            set
            {
                xGUv.masseinheiten = value;
            }
        }

        /// <summary>
        /// Gespeicherte Zuschläge aus der Registry laden.
        /// </summary>
        public Zuschlaege Safed_Zuschlaege()
        {
            // Builds a new Zuschlaege from the "Config" registry values but does not store it in
            // xGUv; to affect xGU_Tax, the caller must assign the result through the Zuschlaege
            // property.
            Zuschlaege zuschlag;

            try
            {
                // Numbers go through double.Parse under the current culture, so a separator that
                // culture rejects throws. Each flag is true only for the exact text "1" and false
                // for any other value.
                zuschlag = new Zuschlaege
                {
                    TreibstoffZuschlag = double.Parse(xGUv.getRegistryValue("Config", "tzs")),
                    LHMZ = double.Parse(xGUv.getRegistryValue("Config", "lzs")),
                    LHMZ_CHF = double.Parse(xGUv.getRegistryValue("Config", "lzsCHF")),
                    MWST = double.Parse(xGUv.getRegistryValue("Config", "mwst")),
                    ProzZuschlaege = double.Parse(xGUv.getRegistryValue("Config", "spz")),
                    LaengeG3m = xGUv.getRegistryValue("Config", "laenger") == "1",
                    Pneu = xGUv.getRegistryValue("Config", "pneu") == "1",
                    ADR = xGUv.getRegistryValue("Config", "adr") == "1",
                    EX = xGUv.getRegistryValue("Config", "ex") == "1",
                    Kuehlgut = xGUv.getRegistryValue("Config", "kuehlgut") == "1"
                };
            }
            catch (Exception e)
            {
                // Any registry or parse failure is logged with its original message, and then only
                // the fixed message "Fehler beim lesen der Zuschläge" reaches the caller.
                Log.write(1, "ZuschlaegeRegistryLaden", e.Message);
                throw new Exception("Fehler beim lesen der Zuschläge");
            }
            return zuschlag;
        }

        /// <summary>
        /// Umkreissuche: Gibt Zonen im Umkreis über die Distanzmatrix zurück.
        /// Es werden paarweise für alle PLZ Nummern in obOrte die Distanz zur Bezugs-PLZ berechnet und nach Zonen gruppiert.
        ///  Im Testsystem werden nicht alle PLZ bedient!
        /// </summary>
        /// <param name="_q_plz">PLZ Bezugspunkt für Umkreisberechnung.</param>
        /// <param name="_zonen">String von Zahlen für rel. Zonen.</param>
        /// <param name="_anzPLZStellen">Anzahl der ersten PLZ-Stellen von _q_plz, die für statt _q_plz eingesetzt werden sollen. 4 = PLZ4</param>
        /// <param name="_ausgabewert">Zeigt einen bestimmten Ausgabewert an:
        /// (0 = alle; 1 = grösste km; 2 = grösste PLZ4; 3 = kleinste km; 4 = kleinste PLZ4; 5 = zweitgrösste km; 6 = zweitgrösste PLZ4; 7 = zweitkleinste km; 8 = zweitkleinste PLZ4)</param>
        /// <returns>Min- und Max-Distanz oder alle PLZ, die in der _zonen, bzw. _minKm, _maxKm liegen.</returns>
        public string xGU_ZonenRadius(int _q_plz, string _zonen, int _anzPLZStellen, int _ausgabewert)
        {
            // Wanted prefixes come from zahlenAufloesen applied to the _zonen text at
            // _anzPLZStellen digits; only places whose prefix is in this list are considered.
            List<int> tmpPLZ4 = new List<int>();
            zonenTarife zonenTarife;
            List<zonenTarife> ZonenListe = new List<zonenTarife>();
            // This check only skips a prefix equal to the one seen just before, so it catches
            // repeats only when equal prefixes sit next to each other in the place list; the
            // search through ZonenListe below catches the rest.
            int plz4_in = 0; // plz-4: Ausgangs-PLZ für Kontrolle auf gleiche PLZ :   eine PLZ nur einmal
            int anzZonenListe;
            string resultat0;
            try
            {
                // The reference postcode is gated before any work; this message leaves the method
                // as a plain Exception through the catch at the end.
                if (!xGUi.CheckIfRequestIsAllowed(_q_plz))
                { throw new xGUInternalException(_q_plz + " ist in der Testversion nicht verfügbar."); }
                tmpPLZ4 = xGUi.zahlenAufloesen(_zonen, _anzPLZStellen);
                if (!xGUi.ortLoaded)
                { xGUi.OrteLaden(); }
                for (int j = 0; j < xGUv.orte.Count; j++)
                {
                    // Prefix of the stored postcode: 8001 with _anzPLZStellen 2 gives 80. A stored
                    // postcode with fewer digits than _anzPLZStellen makes Substring throw, and
                    // the call ends in the generic error.
                    int plz_x = int.Parse(xGUv.orte[j].plz.ToString().Substring(0, _anzPLZStellen));

                    //search only PLZ4, not the same PLZ4 as before (Kontrollvariable plz4_in)
                    if (plz4_in != plz_x)
                    {
                        plz4_in = plz_x;
                        //is this PLZ4 in the range of desired PLZ4
                        if (tmpPLZ4.Contains(plz_x))
                        {
                            bool already_in_list = false; //Ist PLZ4 schon in der Liste der Ortschaften in ZonenListe ?
                            for (int s = 0; s < ZonenListe.Count; s++)
                            {
                                // ZonenListe keeps the full postcode in plz4, so it is cut to the
                                // same prefix length before the comparison.
                                if (int.Parse(ZonenListe[s].plz4.ToString().Substring(0, _anzPLZStellen)) == plz_x)
                                {
                                    already_in_list = true;
                                    break;
                                }
                            }
                            if (!already_in_list)
                            {
                                // Only the first place found for each prefix gets a distance, so a
                                // zone is represented by that postcode's km. xGU_Dist also gates
                                // the target, so one refused postcode in a wanted zone aborts the
                                // whole search.
                                int dist = xGU_Dist(_q_plz, xGUv.orte[j].plz);
                                zonenTarife = default;
                                zonenTarife.plz4 = xGUv.orte[j].plz;
                                zonenTarife.guKm = dist;
                                ZonenListe.Add(zonenTarife);
                            }
                        }
                    }
                }

                anzZonenListe = ZonenListe.Count;
                // An empty result fails here before sorting, so every index read in the switch
                // below has at least one entry.
                if (anzZonenListe == 0)
                { throw new xGUInternalException("Keine PLZ Gebiete"); }

                //sortieren
                ZonenListe.Sort(delegate (zonenTarife t1, zonenTarife t2)
                {
                    // aufsteigend nach km
                    return -1 * t2.guKm.CompareTo(t1.guKm);
                });

                // switch: für Rückgabe verschiedene Rückgabewerte
                switch (_ausgabewert)
                {
                    // The list was sorted by ascending km just above (negating t2.CompareTo(t1)
                    // equals t1.CompareTo(t2)), so the last entry is the farthest zone and entry 0
                    // the nearest. For km 5, 12 and 30, case 1 gives 30, case 3 gives 5, and cases
                    // 5 and 7 both give 12.
                    case 1: //goestu-km-max
                        resultat0 = ZonenListe[anzZonenListe - 1].guKm.ToString();
                        break;

                    case 2: //goestu-PLZ-max
                        // getPLZ4 turns the stored full postcode into its PLZ4 form for the
                        // output.
                        resultat0 = xGUi.getPLZ4(ZonenListe[anzZonenListe - 1].plz4).ToString();
                        break;

                    case 3: //goestu-km-min
                        resultat0 = ZonenListe[0].guKm.ToString();
                        break;

                    case 4: //goestu-PLZ-min
                        resultat0 = xGUi.getPLZ4(ZonenListe[0].plz4).ToString();
                        break;

                    case 5: //goestu-zweitgrösste-km
                        // The second-rank cases 5 to 8 require more than two entries; with one or
                        // two zones they return "0".
                        if (anzZonenListe > 2)
                        { resultat0 = ZonenListe[anzZonenListe - 2].guKm.ToString(); }
                        else
                        { resultat0 = "0"; }
                        break;

                    case 6: //goestu-PLZ-zweitgrösste
                        if (anzZonenListe > 2)
                        { resultat0 = xGUi.getPLZ4(ZonenListe[anzZonenListe - 2].plz4).ToString(); }
                        else
                        { resultat0 = "0"; }
                        break;

                    case 7: //goestu-zweitkleinste-km
                        if (anzZonenListe > 2)
                        { resultat0 = ZonenListe[1].guKm.ToString(); }
                        else
                        { resultat0 = "0"; }
                        break;

                    case 8: //goestu-PLZ-zweitkleinste
                        if (anzZonenListe > 2)
                        { resultat0 = xGUi.getPLZ4(ZonenListe[1].plz4).ToString(); }
                        else
                        { resultat0 = "0"; }
                        break;

                    // Any value outside 1 to 8, including 0, lists all zones in ascending km as
                    // pairs such as "8000=5km, 8400=12km", with no separator after the last pair.
                    default: // PLZ4 und km
                        resultat0 = "";
                        for (int i = 0; i < anzZonenListe; i++)
                            resultat0 += xGUi.getPLZ4(ZonenListe[i].plz4).ToString() + "=" + ZonenListe[i].guKm.ToString() + "km" + (i != anzZonenListe - 1 ? ", " : "");
                        break;
                }
                return resultat0;
            }
            catch (xGUInternalException e)
            {
                // Internal messages keep their text but leave as a plain Exception; other errors
                // were logged and masked by the next handler.
                throw new Exception(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_ZonenRadius", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Umkreissuche: Gibt alle Postleitzahlen eines Dezimalintervalls zurück.
        /// Es werden paarweise für alle PLZ Nummern in obOrte die Distanz zur Bezugs-PLZ berechnet (über die Distanzmatrix)
        /// und Überstimmungen mit _minKm und _maxKm ausgegeben.
        ///  Im Testsystem werden nicht alle PLZ bedient!
        /// </summary>
        /// <param name="_q_plz">PLZ Bezugspunkt für Umkreisberechnung.</param>
        /// <param name="_minKm">minimale Distanz.</param>
        /// <param name="_maxKm">maximale Distanz (gerundet).</param>
        /// <param name="_anzPLZStellen">Anzahl der ersten PLZ-Stellen von _q_plz, die für statt _q_plz eingesetzt werden sollen. 4 = PLZ4</param>
        /// <param name="_gruppiert">Rückgabe Array von PLZ (0) / gruppierte PLZ (1)</param>
        /// <returns>Min- und Max-Distanz oder alle PLZ, die in der _zonen, bzw. _minKm, _maxKm liegen.</returns>
        public string xGU_ZonePLZ(int _q_plz, int _minKm, int _maxKm, int _anzPLZStellen, int _gruppiert)
        {
            int goestu_km = 0;
            int id_q_plz = 0;
            int plz4_in = 0; // plz-4: Ausgangs-PLZ für Kontrolle auf gleiche PLZ :   eine PLZ nur einmal
            try
            {
                // Checks run in this order: postcode gate, GUPLZ_ID lookup of the reference
                // postcode, km range, then a prefix length of 1 to 4 digits.
                if (!xGUi.CheckIfRequestIsAllowed(_q_plz)) { throw new xGUInternalException(_q_plz + " ist in der Testversion nicht verfügbar."); }
                id_q_plz = xGUi.GUPLZ_ID(_q_plz);
                // Equal min and max pass this check but select nothing, because the range test
                // below excludes _maxKm.
                if (_minKm > _maxKm)
                { throw new xGUInternalException("MaxKm muss grösser sein als MinKm!"); }
                //Kontrolle für Anzahl anzustuende PLZ-Stellen.
                if (_anzPLZStellen > 4 || _anzPLZStellen < 1)
                { throw new xGUInternalException("Anzahl PLZ-Stellen muss zwischen 1 und 4 sein!"); }
                if (!xGUi.ortLoaded)
                { xGUi.OrteLaden(); }
                List<string> tmpPLZ = new List<string>();
                // "Zonen" als Distanz-Kilometer
                for (int j = 0; j < xGUv.orte.Count; j++)
                {
                    // Prefix cut as in xGU_ZonenRadius; a postcode shorter than _anzPLZStellen
                    // makes Substring throw and ends in the generic error.
                    int plz_x = int.Parse(xGUv.orte[j].plz.ToString().Substring(0, _anzPLZStellen));

                    //search only PLZ4, not the same PLZ4 as before (Kontrollvariable plz4_in)
                    if (plz4_in != plz_x)
                    {
                        //nur nach PLZ4 suchen, aber nicht die gleiche PLZ4 danach durchlaufen lassen.
                        goestu_km = xGU_Dist(_q_plz, xGUv.orte[j].plz);
                        // Distance is taken for the first postcode of each run of equal prefixes,
                        // before the range test. Any refused postcode reached here therefore
                        // aborts the search, and a prefix that reappears later is caught by the
                        // Contains check below.
                        plz4_in = plz_x;
                        // The range is half-open: with min 10 and max 20, distances of 10 and 19
                        // are kept and 20 is dropped.
                        if (goestu_km >= _minKm && goestu_km < _maxKm)
                        {
                            // Zero distances are left out even when _minKm is 0.
                            if (goestu_km != 0)
                            {
                                //nur hinzufügen, wenn noch nicht darin
                                if (!tmpPLZ.Contains(plz_x.ToString()))
                                { tmpPLZ.Add(plz_x.ToString()); }
                            }
                        }
                    }
                }

                string sPlz;
                // _gruppiert 0 gives a comma list in the order found, 1 gives the form built by
                // zahlenGruppieren, and any other value gives an empty string.
                if (_gruppiert == 0)
                {
                    // return array als Komma separierte Liste zurückgeben
                    sPlz = string.Join(",", tmpPLZ.ToArray());
                }
                else
                {
                    if (_gruppiert == 1)
                    {
                        // gruppierten String zurückgeben
                        sPlz = xGUi.zahlenGruppieren(tmpPLZ);
                    }
                    else
                    {
                        sPlz = string.Empty;
                    }
                }
                return sPlz;
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_ZonePLZ", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Berechnung des Frachtgewichts.
        /// </summary>
        /// <param name="_einheit">Eingabe-Einheit: kg = Kilogramm, pal = Palette, m2 = Quadratmeter, m3 = Kubikmeter, lm = Laufmeter.</param>
        /// <param name="_anzahl">Anzahl der Einheiten.</param>
        /// <param name="_kgEinheit">Optionale Vorgabe von kg/Einheit (0 = Standardwert der Einheit).</param>
        /// <returns>Frachtgewicht</returns>
        public int xGU_FrGewicht(string _einheit, double _anzahl, double _kgEinheit)
        {
            int fg = 0;
            try
            {
                // The count is checked before the unit, so a zero or negative count fails even
                // with a valid unit.
                if (_anzahl <= 0)
                { throw new xGUInternalException("Anzahl Einheiten muss grösser 0 sein!"); }
                // A _kgEinheit of zero or below selects the built-in kg per unit; above zero,
                // every unit is multiplied by _kgEinheit alike.
                if (_kgEinheit <= 0)
                {
                    // The unit match ignores case; a null _einheit throws here and ends in the
                    // generic error.
                    switch (_einheit.ToUpper())
                    {
                        case "KG":
                            // The int cast drops the fraction, so 2.7 kg gives 2.
                            fg = (int)(_anzahl * 1);
                            break;
                        case "PAL":
                            // Pallets: 2.5 pal give 1250 kg.
                            fg = (int)(_anzahl * 500);
                            break;
                        case "M2":
                            fg = (int)(_anzahl * 500);
                            break;
                        case "M3":
                            fg = (int)(_anzahl * 250);
                            break;
                        case "LM":
                            // Running metres: 0.4 lm give 480 kg.
                            fg = (int)(_anzahl * 1200);
                            break;
                        default:
                            throw new xGUInternalException("Falsche Einheit");
                    }
                }
                else
                {
                    // With a given kg per unit, the unit only has to be one of the five names; 3
                    // pal at 400 give 1200 kg.
                    switch (_einheit.ToUpper())
                    {
                        case "KG":
                            fg = (int)(_anzahl * _kgEinheit);
                            break;
                        case "PAL":
                            fg = (int)(_anzahl * _kgEinheit);
                            break;
                        case "M3":
                            fg = (int)(_anzahl * _kgEinheit);
                            break;
                        case "M2":
                            fg = (int)(_anzahl * _kgEinheit);
                            break;
                        case "LM":
                            fg = (int)(_anzahl * _kgEinheit);
                            break;
                        default:
                            throw new xGUInternalException("Falsche Einheit");
                    }
                }
                // The returned weight is what GU_FrachtGewicht derives from the raw kg value
                // computed above.
                return xGUi.GU_FrachtGewicht(fg);
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_FrGewicht", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Ferststellung des Ortes zu einer Postleitzahl in obOrte.
        /// </summary>
        /// <param name="_plz">Postleitzahl.</param>
        /// <returns>Bezeichnung des Ortes.</returns>
        public string xGU_Ort(int _plz)
        {
            try
            {
                if (!xGUi.CheckIfRequestIsAllowed(_plz))
                { throw new xGUInternalException(_plz + " ist in der Testversion nicht verfügbar."); }
                if (!xGUi.ortLoaded)
                { xGUi.OrteLaden(); }
                // The input is turned into its PLZ6 form for an exact match and into PLZ4 for the
                // fallback.
                int plz6 = xGUi.getPLZ6(_plz);
                int plz4 = xGUi.getPLZ4(plz6);
                // An exact PLZ6 match wins; only if there is none does the first place with the
                // same PLZ4 get returned.
                for (int i = 0; i < xGUv.orte.Count; i++)
                {
                    if (xGUv.orte[i].plz == plz6)
                        return xGUv.orte[i].ort;
                }
                for (int i = 0; i < xGUv.orte.Count; i++)
                {
                    if (xGUi.getPLZ4(xGUv.orte[i].plz) == plz4)
                        return xGUv.orte[i].ort;
                }
                throw new xGUInternalException("Kein Ort zu dieser PLZ!");
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_Ort", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Zur ersten passenden Postleitzahl diejenige Ortschaft in obOrte liefern.
        /// </summary>
        /// <param name="_plz">Postleitzahl in beliebiger Länge.</param>
        /// <returns>Bezeichnung des Ortes.</returns>
        public string xGU_OrtErster(int _plz)
        {
            try
            {
                if (!xGUi.CheckIfRequestIsAllowed(_plz))
                { throw new xGUInternalException(_plz + " ist in der Testversion nicht verfügbar."); }
                if (!xGUi.ortLoaded)
                { xGUi.OrteLaden(); }

                for (int i = 0; i < xGUv.orte.Count; i++)
                {
                    // Prefix match on the decimal text, so 80 matches the first listed postcode
                    // starting with "80". If a stored postcode has fewer digits than _plz,
                    // Substring throws and the call ends in the generic error instead of moving
                    // on.
                    if (xGUv.orte[i].plz.ToString().Substring(0, _plz.ToString().Length) == _plz.ToString())
                        return xGUv.orte[i].ort;
                }
                throw new xGUInternalException("Kein Ort zu dieser PLZ!");
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_OrtErster", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Ortschaftensuche nach (Teilname gleich vom Anfang).
        /// </summary>
        /// <param name="_ortOrPlz">Ortsname, auch Teile von Ortschaften (Anfang) oder PLZ (vom Anfang).</param>
        /// <returns>Liste der Treffer (SucheResultat).</returns>
        public SucheResultat xGU_Search(string _ortOrPlz)
        {
            // sr starts from default and both lists are created before the try, so the early
            // return for empty input hands back two empty lists.
            SucheResultat sr = default;
            sr.plz = new List<int>();
            sr.orte = new List<string>();
            try
            {
                // Empty input returns at once, skipping loading and the "Kein Treffer!" error; a
                // null input throws and ends in the generic error.
                if (_ortOrPlz.Length == 0)
                    return sr;
                if (!xGUi.ortLoaded)
                { xGUi.OrteLaden(); }
                // Text that parses as a number under the current culture is treated as a postcode
                // prefix. The int cast drops decimals and leading zeros, so "80" matches 8000 and
                // 8001.
                if (double.TryParse(_ortOrPlz, out double isNumber))
                {
                    for (int i = 0; i < xGUv.orte.Count; i++)
                    {
                        if (xGUv.orte[i].plz.ToString().StartsWith(((int)isNumber).ToString()))
                        {
                            // Hits refused by CheckIfRequestIsAllowed are left out silently rather
                            // than raising the test-version error.
                            if (xGUi.CheckIfRequestIsAllowed(xGUv.orte[i].plz))
                            {
                                sr.plz.Add(xGUv.orte[i].plz);
                                sr.orte.Add(xGUv.orte[i].ort);
                            }
                        }
                    }
                }
                else
                {
                    // Otherwise the place name is matched by prefix, ignoring case. plz and orte
                    // are filled in step, so index i of both lists belongs to the same hit.
                    string ortx = _ortOrPlz.ToLower();
                    for (int i = 0; i < xGUv.orte.Count; i++)
                    {
                        if (xGUv.orte[i].ort.ToLower().StartsWith(ortx))
                        {
                            if (xGUi.CheckIfRequestIsAllowed(xGUv.orte[i].plz))
                            {
                                sr.plz.Add(xGUv.orte[i].plz);
                                sr.orte.Add(xGUv.orte[i].ort);
                            }
                        }
                    }
                }
                if (sr.plz.Count == 0)
                    throw new xGUInternalException("Kein Treffer!");
                return sr;
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_Search", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Postleitzahl zur Ortschaft in obOrte ermitteln.
        /// _ort kann mit Wild-Card ('*') angegeben werden.
        /// </summary>
        /// <param name="_ort">Ortsname (gemäss gelieferter Liste).</param>
        /// <returns>Postleitzahl (unterste nach Sortierung).</returns>
        public int xGU_PLZ(string _ort)
        {
            try
            {
                // The registration flag is checked up front; the postcode gate runs only on the
                // chosen result further down.
                if (!xGUi.getReg)
                {
                    throw new xGUInternalException("Registrierung fehlt");
                }
                if (!xGUi.ortLoaded)
                { xGUi.OrteLaden(); }
                List<int> l = new List<int>();
                if (_ort.Contains("*"))
                {
                    // Trim removes asterisks only at the ends, so "Zür*", "*Zür" and "*Zür*" all
                    // become a case-insensitive prefix search for "Zür"; an asterisk in the middle
                    // stays a literal character.
                    string ortc = _ort.Trim(new char[] { '*' });
                    for (int i = 0; i < xGUv.orte.Count; i++)
                    {
                        if (xGUv.orte[i].ort.ToLower().StartsWith(ortc.ToLower()))
                            l.Add(xGUv.orte[i].plz);
                    }
                }
                else
                {
                    // Without an asterisk, the name must match exactly, including case.
                    for (int i = 0; i < xGUv.orte.Count; i++)
                    {
                        if (xGUv.orte[i].ort == _ort)
                            l.Add(xGUv.orte[i].plz);
                    }
                }
                if (l.Count == 0)
                    throw new xGUInternalException("Dieser Ort ist unbekannt!");
                // The ascending sort makes l[0] the lowest match, so matches 8006 and 8001 return
                // 8001.
                l.Sort();
                int _plz = l[0];
                // Only that lowest postcode is gated; if it is refused, the call fails even when a
                // higher match would be allowed.
                if (!xGUi.CheckIfRequestIsAllowed(_plz))
                {
                    throw new xGUInternalException(_ort + " ist in der Testversion nicht verfügbar.");
                }

                return _plz;
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_PLZ", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Diejenige PLZ in obOrte bestimmen, die mit _plz beginnt.
        /// </summary>
        /// <param name="_plz">PLZ in beliebiger Länge.</param>
        /// <returns>PLZ.</returns>
        public int xGU_PLZErste(int _plz)
        {
            try
            {
                if (!xGUi.CheckIfRequestIsAllowed(_plz))
                {
                    throw new xGUInternalException(_plz + " ist in der Testversion nicht verfügbar.");
                }
                if (!xGUi.ortLoaded)
                { xGUi.OrteLaden(); }
                for (int i = 0; i < xGUv.orte.Count; i++)
                {
                    // Same prefix rule as in xGU_OrtErster, returning the full stored postcode of
                    // the first listed match.
                    if (xGUv.orte[i].plz.ToString().Substring(0, _plz.ToString().Length) == _plz.ToString())
                        return xGUv.orte[i].plz;
                }
                throw new xGUInternalException("Keine PLZ gefunden!");
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_PLZErste", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Zur Postleitzahl den Kanton im obOrte ermitteln.
        /// </summary>
        /// <param name="_plz">Postleitzahl in beliebiger Länge.</param>
        /// <returns>In obOrte Kanton der Postleitzahl (1. Gebiet).</returns>
        public string xGU_Kanton(int _plz)
        {
            try
            {
                if (!xGUi.CheckIfRequestIsAllowed(_plz))
                {
                    throw new xGUInternalException(_plz + " ist in der Testversion nicht verfügbar.");
                }
                if (!xGUi.ortLoaded)
                { xGUi.OrteLaden(); }
                for (int i = 0; i < xGUv.orte.Count; i++)
                {
                    // Returns the kanton of the first place whose postcode starts with the digits
                    // of _plz, so a short prefix that spans several areas yields whichever one is
                    // listed first.
                    if (xGUv.orte[i].plz.ToString().Substring(0, _plz.ToString().Length) == _plz.ToString())
                        return xGUv.orte[i].kanton;
                }
                throw new xGUInternalException("Kein Kanton zu dieser PLZ!");
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_Kanton", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Distanz zwischen 2 Postleitzahlen aus der Distanzmatrix lesen (im Testsystem nur für erlaubte PLZ).
        /// </summary>
        /// <param name="_q_plz">Postleitzahl Ausgangspunkt.</param>
        /// <param name="_z_plz">Postleitzahl Zielpunkt.</param>
        /// <returns>Distanz im Strassennetz in Kilometern km.</returns>
        public int xGU_Dist(int _q_plz, int _z_plz)
        {
            try
            {
                // Both endpoints are gated, and either refusal stops the call before the matrix
                // file is opened.
                if (!xGUi.CheckIfRequestIsAllowed(_q_plz))
                {
                    throw new xGUInternalException(_q_plz + " ist in der Testversion nicht verfügbar.");
                }
                if (!xGUi.CheckIfRequestIsAllowed(_z_plz))
                {
                    throw new xGUInternalException(_z_plz + " ist in der Testversion nicht verfügbar.");
                }
                int q = 0;
                int z = 0;
                int l = 0;
                int grdx = 0;
                int byt1 = 0; int byt2 = 0;
                // The install path is set up on first use, while guInstPfad is still empty, before
                // the matrix stream is requested. The reader below is a using declaration, so the
                // stream is disposed when the method returns or throws.
                if (xGUv.guInstPfad == "") xGUi.Init_Pfad();
                using BinaryReader FH = new BinaryReader(xGUi._guFileLocator.GetDistanceMatrix());
                // Abfragen der ID der Postleitzahlen
                q = xGUi.GUPLZ_ID(_q_plz);
                z = xGUi.GUPLZ_ID(_z_plz);
                // An ID of 0 raises a plain Exception, which the last handler logs and masks as
                // the generic error.
                if (q == 0 || z == 0)
                    throw new Exception();
                if ((q > 0) && (z > 0))
                {
                    // Swapping so that q is the larger ID makes (a,b) and (b,a) read the same cell
                    // of the triangular matrix.
                    if (q < z)
                    {
                        l = q; q = z; z = l;
                    }

                    byte[] BINDAT = new byte[1];
                    int lesPos = 0;
                    // Identical IDs give 1 km without reading the file.
                    if (q == z)
                        return 1;
                    else
                    {
                        // Pairs are stored as 2-byte cells in the order (2,1), (3,1), (3,2), (4,1)
                        // and so on. For q=3 and z=2 the offset is ((2*1)/2 + 2) * 2 - 2 = 4, the
                        // third cell; (2,1) lands at offset 0.
                        grdx = (((q - 1) * (q - 2)) / 2 + z) * 2 - 2;
                        FH.BaseStream.Seek(grdx, SeekOrigin.Begin);
                        byt1 = xGUi.getNextByte(FH, ref lesPos, BINDAT);
                        byt2 = xGUi.getNextByte(FH, ref lesPos, BINDAT);
                        // The first byte is the low byte: bytes 44 and 1 give 1*256 + 44 = 300 km,
                        // so a cell holds at most 65535.
                        return byt2 * 256 + byt1;
                    }
                }
                // Reached only when an ID is negative, because zero IDs throw above and positive
                // IDs return.
                FH.Close();
                throw new xGUInternalException("Falsche Qell- oder Ziel-PLZ!");
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_Dist", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// Berechnung des Frachtpreises.
        /// </summary>
        /// <param name="_q_plz">Postleitzahl Ausgangspunkt.</param>
        /// <param name="_z_plz">Postleitzahl Zielpunkt.</param>
        /// <param name="_km">Optionale Vorgabe von Kilometern.</param>
        /// <returns>Resultate der Frachtberechnung.</returns>
        public Resultate xGU_Tax(int _q_plz, int _z_plz, int _km = 0)
        {
            // Amounts are francs with two decimals, except aMWST_Betrag, which holds Rappen until
            // it is divided by 100 in the result. Tariff factors apply per 100 kg.
            int fg = 0;
            int km = 0;
            int expKmMul10 = 0;
            int tKm = 0;
            int tFg = 0;
            int tOne = 0;
            int tKg = 0;
            int kg = 0;
            int eFaktorQuelle = 0;
            int eFaktorZiel = 0;
            int eFaktorSumme = 0;
            double tarifEinzel = 0;
            double tarifSlot = 0;
            double frachtsatz = 0;
            double aFrachtbetrag = 0;
            double aZuschlagRabatt = 0;
            double aTreibstoffzuschlag = 0;
            double aZuschlagLHMZ = 0;
            double aFrachtbetragB = 0;
            double aFrachtbetragK2 = 0;
            double aZusatzleistungen;
            double aFrachtbetragN = 0;
            double aMWST_Betrag = 0;
            double aFrachtbetragR;
            double minTarifsatz = 0;
            double minTarifsatzKontrol = 0;

            try
            {
                if (!xGUi.CheckIfRequestIsAllowed(_q_plz))
                {
                    throw new xGUInternalException(_q_plz + " ist in der Testversion nicht verfügbar.");
                }
                if (!xGUi.CheckIfRequestIsAllowed(_z_plz))
                {
                    throw new xGUInternalException(_z_plz + " ist in der Testversion nicht verfügbar.");
                }
                //Frachtgewicht berechnen
                fg = xGUi.FrachtgewichtBerechnen();
                //Kilometer
                if (_km == 0)
                    km = xGU_Dist(_q_plz, _z_plz);
                else
                    km = _km;
                //Aufrunden auf Zehnerstellen, min 30 km, max 500 km
                expKmMul10 = (int)(Math.Ceiling((km < 30 ? 30 : km) / 10d) * 10d);
                // Weight comes from FrachtgewichtBerechnen on the shared state, not from the
                // parameters, and km comes from xGU_Dist unless _km is given. The tariff distance
                // raises km to at least 30, rounds it up to the next ten and caps it here at 500:
                // 17 gives 30, 143 gives 150, 620 gives 500.
                if (expKmMul10 > 500)
                    expKmMul10 = 500;
                // tKm keeps the unrounded km for the result, while expKmMul10 only selects the
                // tariff column.
                tKm = km;
                //über 24000kg Gewichtsklassentarif

                //Anzahl voller 24000kg
                tOne = fg / 24000;
                //Restgewicht
                tKg = fg % 24000;
                // fg has just been split into full 24000 kg blocks and a remainder, so 53000 kg
                // gives tOne 2 and tKg 5000. Tariffs load lazily here, and a remainder of 1 to 99
                // kg is then raised to 100.
                if (!xGUi.tarifLoaded)
                { xGUi.TarifeLaden(); }

                //rechnen mit kg = 100 oder mehr
                if (tKg > 0 && tKg < 100)
                    tKg = 100;
                if (tOne > 0)
                {
                    // Each weight class has 48 distance columns covering 30 to 500 km, so the
                    // index is class*48 + (km/10 - 3). Full blocks always use class 12, so 150 km
                    // gives 12*48 + 12 = 588.
                    tFg = 12 * 48 + (expKmMul10 / 10 - 3);
                    //Kontrolle für unbekannte Distanzen
                    if (tFg > xGUv.tarife.Count) throw new Exception();
                    tarifSlot = xGUv.tarife[tFg].tariffaktor;
                }

                if (tKg != 0)
                {
                    // The remainder uses the same layout with its class from Gewichtsklasse; an
                    // index past the table ends in the generic error.
                    tFg = xGUi.Gewichtsklasse(tKg) * 48 + (expKmMul10 / 10 - 3);
                    //Kontrolle für unbekannte Distanzen
                    if (tFg > xGUv.tarife.Count) throw new Exception();
                    // Below that row's grenzgewicht, the remainder is charged as is at its own
                    // class factor.
                    if (tKg < xGUv.tarife[tFg].grenzgewicht)
                    {
                        kg = tKg;
                        tarifEinzel = xGUv.tarife[tFg].tariffaktor;
                    }
                    else
                    {
                        // Otherwise the charged weight becomes the first gewichtsklassen column of
                        // the next class, priced with that class's factor 48 entries further on.
                        kg = xGUv.gewichtsklassen[xGUi.Gewichtsklasse(tKg) + 1, 0];
                        tarifEinzel = xGUv.tarife[tFg + 48].tariffaktor;
                    }
                }
                //Erschwernisfaktoren addieren
                if (_km == 0)
                {
                    // Difficulty factors are looked up only when the distance was computed here;
                    // with a given _km both stay 0.
                    eFaktorQuelle = xGUi.EFakt(_q_plz);
                    eFaktorZiel = xGUi.EFakt(_z_plz);
                }

                // Runs before eFaktorSumme, which reads z_pneu and z_kuehl from
                // xGUv.zuschlaegeValue.
                xGUi.ZuschlaegeLaden();

                // eFaktorSumme is a percentage added to 100 below, so 10 scales the rates by 1.10.
                eFaktorSumme = xGUi.Erschwernisfaktor(eFaktorQuelle + eFaktorZiel) + xGUv.zuschlaegeValue.z_pneu + xGUv.zuschlaegeValue.z_kuehl;

                // Minimaler Tarif
                minTarifsatz = xGUi.MinTarifsatz(expKmMul10, kg, tarifEinzel);

                // Frachtsätze inkl. Erschwernisfaktoren
                frachtsatz = Math.Round(tarifEinzel * (100 + eFaktorSumme), 0, MidpointRounding.AwayFromZero) / 100;
                // Both rates are scaled by (100 + eFaktorSumme) percent and rounded to cents:
                // tarifEinzel 12.34 with 10 gives round(1357.4)/100 = 13.57. minTarifsatz was
                // taken from the unscaled rate just before.
                tarifSlot = Math.Round(tarifSlot * (100 + eFaktorSumme), 0, MidpointRounding.AwayFromZero) / 100;

                // Rates are per 100 kg: 5000 kg at 13.57 gives 678.50, and each full block adds
                // 240 times tarifSlot.
                aFrachtbetrag = (Math.Round(kg * frachtsatz, 0, MidpointRounding.AwayFromZero) / 100) + (tOne * 24000 * tarifSlot / 100);
                // The minimum charge is scaled by the same factor and replaces the amount when it
                // is higher.
                minTarifsatzKontrol = Math.Round((100 + eFaktorSumme) / 100d * minTarifsatz, 2, MidpointRounding.AwayFromZero);
                // Minimaler Tarif
                if (aFrachtbetrag < minTarifsatzKontrol)
                    aFrachtbetrag = minTarifsatzKontrol;
                // The surcharge or discount is a percentage of the base amount, rounded to cents;
                // the fuel and LHMZ surcharges that follow are percentages of aFrachtbetragB
                // instead.
                aZuschlagRabatt = Math.Round(aFrachtbetrag / 100 * xGUv.zuschlaege.Zuschlag_Rabatt, 2, MidpointRounding.AwayFromZero);
                aFrachtbetragB = aFrachtbetrag + aZuschlagRabatt;

                aTreibstoffzuschlag = Math.Round(aFrachtbetragB / 100 * xGUv.zuschlaege.TreibstoffZuschlag, 2, MidpointRounding.AwayFromZero);
                // A positive LHMZ is a percentage; zero or below switches to the fixed LHMZ_CHF
                // amount.
                if (xGUv.zuschlaege.LHMZ > 0)
                    aZuschlagLHMZ = Math.Round(aFrachtbetragB / 100 * xGUv.zuschlaege.LHMZ, 2, MidpointRounding.AwayFromZero);
                else
                    aZuschlagLHMZ = xGUv.zuschlaege.LHMZ_CHF;
                // Extras are computed next from the base aFrachtbetrag and fg, not from this
                // surcharged sum, and the thirteen z_ fields are summed only after that call.
                aFrachtbetragK2 = aFrachtbetragB + aTreibstoffzuschlag + aZuschlagLHMZ;

                // Zusatzleistungen berechnen
                xGUi.ZusatzleistungenBerechnen(aFrachtbetrag, fg);

                // Zusatzleistungen
                aZusatzleistungen = xGUv.zuschlaegeValue.z_adr + xGUv.zuschlaegeValue.z_ex +
                xGUv.zuschlaegeValue.z_uelae + xGUv.zuschlaegeValue.z_abhol + xGUv.zuschlaegeValue.z_liefer
                + xGUv.zuschlaegeValue.z_avi + xGUv.zuschlaegeValue.z_neu + xGUv.zuschlaegeValue.z_lade + xGUv.zuschlaegeValue.z_etag +
                xGUv.zuschlaegeValue.z_fest + xGUv.zuschlaegeValue.z_inka + xGUv.zuschlaegeValue.z_pro + xGUv.zuschlaegeValue.z_slot;
                // Net is K2 plus extras, rounded to cents. VAT is net times MWST rounded to whole
                // Rappen, so MWST acts as a percent: 100.03 at 7.7 gives 770. Gross is the ceiling
                // of (10003 + 770) / 5 = 2155 steps of 0.05, which is 107.75, always rounded up.
                aZusatzleistungen = Math.Round(aZusatzleistungen, 2, MidpointRounding.AwayFromZero); //Kontrollrechnung für Dezimalstellen
                //Nettobetrag
                aFrachtbetragN = Math.Round(aFrachtbetragK2 + aZusatzleistungen, 2, MidpointRounding.AwayFromZero);
                //MWST-Betrag
                aMWST_Betrag = Math.Round(aFrachtbetragN * xGUv.zuschlaege.MWST, 0, MidpointRounding.AwayFromZero);
                //Bruttobetrag, gerundet auf volle 5-Rappen
                aFrachtbetragR = (double)(Math.Ceiling((decimal)(((aFrachtbetragN * 100.0) + aMWST_Betrag) / 5.0)) * 0.05M);

                // Kalkulationsgewicht adds the full blocks back in; Frachtsatz shows the remainder
                // rate when there is a remainder and otherwise the block rate.
                return new Resultate
                {
                    Distanz = tKm,
                    Frachtpflichtiges_Gewicht = fg,
                    Kalkulationsgewicht = kg + (tOne * 24000),
                    Frachtsatz = tKg > 0 ? frachtsatz : tarifSlot,
                    Zwischensumme = aFrachtbetrag,
                    Zusatzleistungen = aZusatzleistungen,
                    Zuschlag_Rabatt = aZuschlagRabatt,
                    Treibstoffzuschlag = aTreibstoffzuschlag,
                    Zuschlag_Ladehilfsmittel = aZuschlagLHMZ,
                    Frachtbetrag_Netto = Math.Round(aFrachtbetragN, 2, MidpointRounding.AwayFromZero),
                    MWST_Proz = xGUv.zuschlaege.MWST,
                    MWST_Betrag = aMWST_Betrag / 100,
                    Frachtbetrag_Brutto = aFrachtbetragR,
                    SurchargeValues = xGUv.zuschlaegeValue
                };
            }
            catch (xGUInternalException e)
            {
                throw new xGUInternalException(e.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "xGU_Tax", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }
    }

    #endregion xGU-äusserer Teil
}
