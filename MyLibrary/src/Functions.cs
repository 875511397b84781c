/*
 * Exposes freight-cost and postal-code lookups as Excel worksheet functions through Excel-DNA.
 * Each function is a static method that forwards to one shared xGUf instance held in a static
 * field. The tax functions first write the weight into that instance's Masseinheiten. They then
 * build a Zuschlaege from Safed_Zuschlaege() with the caller's overrides, assign it back, and only
 * then call xGU_Tax; ausgabewert reduces the result object to one number. Because the instance
 * lives as long as the class, Masseinheiten fields a call does not overwrite keep the value the
 * instance already held. Every public function except xStartLog catches any exception and returns
 * its message as the cell value.
 */
using ExcelDna.Integration;
using System;

namespace MyLibrary
{
    public class Functions
    {
        /// <summary>
        /// Created once and shared by every call. The tax functions set its Masseinheiten and
        /// Zuschlaege properties before calling xGU_Tax, so within each method those assignments
        /// must come first.
        /// </summary>
        public static xGUdll.xGUf xGUf = new xGUdll.xGUf();

        // EXCEL-FUNCTIONS ----------------------------------------------------

        [ExcelFunction(Description = "Startet das Funktionslog")]
        public static object xStartLog()
        {
            // Both flags are set before the write call, so the entry below is made with logging
            // switched on. The returned string is what the cell shows.
            xGUdll.Log.log = true;
            xGUdll.Log.exLog = true;
            xGUdll.Log.write(3, "GU_xStartLog", "startLog");
            return "Gestartet";
        }

        /// <summary>
        /// Returns object so a cell can receive either the double picked by ausgabewert or, on
        /// failure, the exception text. Only the weight and the Zuschlag_Rabatt value are set here;
        /// every other surcharge comes unchanged from Safed_Zuschlaege().
        /// </summary>
        [ExcelFunction(Description = "Grundformel für die Kalkulation von Frachtkosten gemäss ASTAG GU.")]
        public static object GU_Tax(int Q_PLZ, int Z_PLZ, int KG, double RabattZuschlag, int Ausgabewert)
        {
            try
            {
                // Masseinheiten
                xGUdll.Masseinheiten uMasseinheiten = xGUf.Masseinheiten;
                // The value is read, changed and assigned back as a whole. Only Gewicht changes,
                // so the other Masseinheiten fields stay as the shared instance last held them.
                uMasseinheiten.Gewicht = KG;
                xGUf.Masseinheiten = uMasseinheiten;
                // Zuschläge & Rabatte
                xGUdll.Zuschlaege uZuschlaege = xGUf.Safed_Zuschlaege();
                // The base comes from Safed_Zuschlaege() rather than from the Zuschlaege property,
                // and only Zuschlag_Rabatt is overridden.
                uZuschlaege.Zuschlag_Rabatt = RabattZuschlag;
                xGUf.Zuschlaege = uZuschlaege;
                // Zu liefernde Werte
                xGUdll.Resultate results = xGUf.xGU_Tax(Q_PLZ, Z_PLZ, 0);
                // Ausgabewert chooses which result field reaches the cell. For example, 9 gives
                // Frachtbetrag_Netto and an unlisted code gives Frachtbetrag_Brutto.
                return ausgabewert(Ausgabewert, results);
            }
            catch (Exception e)
            {
                // Any failure, including one inside xGU_Tax, becomes the message string in the
                // cell. Properties already assigned to the shared instance before the failure stay
                // as set.
                return e.Message;
            }
        }

        /// <summary>
        /// Each surcharge flag is an int where only exactly 1 switches it on; 0, 2 or any other
        /// number switches it off. These five flags are always overwritten, so whatever
        /// Safed_Zuschlaege() held for them is replaced.
        /// </summary>
        [ExcelFunction(Description = "Erweiterte Grundformel für die Kalkulation von Frachtkosten mit individueller Angabe der Zuschläge.")]
        public static object GU_TaxSpez(int Q_PLZ, int Z_PLZ, int KG, double RabattZuschlag, int Ausgabewert, int Laenger, int Pneu, int ADR, int EX, int Kuehlgut)
        {
            try
            {
                // Masseinheiten
                xGUdll.Masseinheiten uMasseinheiten = xGUf.Masseinheiten;
                uMasseinheiten.Gewicht = KG;
                xGUf.Masseinheiten = uMasseinheiten;
                // Zuschläge & Rabatte
                xGUdll.Zuschlaege uZuschlaege = xGUf.Safed_Zuschlaege();
                uZuschlaege.LaengeG3m = Laenger == 1;
                uZuschlaege.Pneu = Pneu == 1;
                uZuschlaege.ADR = ADR == 1;
                uZuschlaege.EX = EX == 1;
                uZuschlaege.Kuehlgut = Kuehlgut == 1;
                uZuschlaege.Zuschlag_Rabatt = RabattZuschlag;
                xGUf.Zuschlaege = uZuschlaege;
                // Zu liefernde Werte
                xGUdll.Resultate results = xGUf.xGU_Tax(Q_PLZ, Z_PLZ, 0);
                return ausgabewert(Ausgabewert, results);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// The ExcelArgument Name values are the short labels Excel shows for the arguments, e.g.
        /// VON and NACH for the two postal codes. KG is a double here, unlike the int weight of
        /// GU_Tax and GU_TaxSpez, so a fractional weight reaches Gewicht as given.
        /// </summary>
        [ExcelFunction(Description = "Erweiterte Grundformel für die Kalkulation von Frachtkosten mit individueller Angabe aller Zuschläge.")]
        public static object GU_TaxAll(
            [ExcelArgument("Q_PLZ", Name = "VON")] int Q_PLZ,
            [ExcelArgument("Z_PLZ", Name = "NACH")] int Z_PLZ,
            [ExcelArgument("KG")] double KG,
            [ExcelArgument("RabattZuschlag", Name = "RAB")] double RabattZuschlag,
            [ExcelArgument("Ausgabewert", Name = "RET")] int Ausgabewert,
            [ExcelArgument("Laenger", Name = "3m")] int Laenger,
            [ExcelArgument("Pneu")] int Pneu,
            [ExcelArgument("ADR")] int ADR,
            [ExcelArgument("EX")] int EX,
            [ExcelArgument("Kuehlgut", Name = "KÜHL")] int Kuehlgut,
            [ExcelArgument("Liefertermin", Name = "ABL")] int Liefertermin,
            [ExcelArgument("Abholung", Name = "AUFL")] int Abholung,
            [ExcelArgument("Avisierung", Name = "AVIS")] int Avisierung,
            [ExcelArgument("Neueroeffnung", Name = "NEU")] int Neueroeffnung,
            [ExcelArgument("Zusaetzliche_Ladestellen", Name = "LAD")] int Zusaetzliche_Ladestellen,
            [ExcelArgument("Nachname_Inkasso", Name = "COD")] double Nachname_Inkasso,
            [ExcelArgument("Verbringung_Stockwerk", Name = "STCK")] double Verbringung_Stockwerk,
            [ExcelArgument("Feste_Zuschlaege", Name = "FZ")] double Feste_Zuschlaege,
            [ExcelArgument("Prozentuale_Zuschlaege", Name = "PRZ")] double Prozentuale_Zuschlaege,
            [ExcelArgument("Treibstoffzuschlag", Name = "TRSZ")] double Treibstoffzuschlag,
            [ExcelArgument("LHMZ")] double LHMZ,
            [ExcelArgument("LHMZ_CHF")] double LHMZ_CHF,
            [ExcelArgument("Slot_Buchung", Name = "SLT")] int Slot_Buchung)
        {
            try
            {
                // Masseinheiten
                xGUdll.Masseinheiten uMasseinheiten = xGUf.Masseinheiten;
                uMasseinheiten.Gewicht = KG;
                xGUf.Masseinheiten = uMasseinheiten;

                
                
                // Zuschläge & Rabatte
                xGUdll.Zuschlaege uZuschlaege = xGUf.Safed_Zuschlaege();
                uZuschlaege.LaengeG3m = Laenger == 1;
                uZuschlaege.Pneu = Pneu == 1;
                uZuschlaege.ADR = ADR == 1;
                uZuschlaege.EX = EX == 1;
                uZuschlaege.Kuehlgut = Kuehlgut == 1;
                // Sepzialzuschläge für externen Aufrufer
                uZuschlaege.Slot_Buchung = Slot_Buchung;
                // Werte (Enum) suchen
                switch (Liefertermin)
                {
                    // Codes 1 to 3 select t0800, t1000 and tFix; anything else, including 0 and
                    // negative numbers, gives none. For example, Liefertermin 2 sets t1000.
                    case 1:
                        uZuschlaege.Liefertermin = xGUdll.zuLiefertermin.t0800;
                        break;
                    case 2:
                        uZuschlaege.Liefertermin = xGUdll.zuLiefertermin.t1000;
                        break;
                    case 3:
                        uZuschlaege.Liefertermin = xGUdll.zuLiefertermin.tFix;
                        break;
                    default:
                        uZuschlaege.Liefertermin = xGUdll.zuLiefertermin.none;
                        break;
                }
                // 1 = fixed time, 2 = 16:30. Any other value gives no pickup time.
                switch (Abholung)
                {
                    case 1:
                        uZuschlaege.Abholung = xGUdll.zuAbholung.tFix;
                        break;
                    case 2:
                        uZuschlaege.Abholung = xGUdll.zuAbholung.t1630;
                        break;
                    default:
                        uZuschlaege.Abholung = xGUdll.zuAbholung.none;
                        break;
                }
                // Direktwerte
                uZuschlaege.Avisierung = Avisierung;
                // Avisierung and Zusaetzliche_Ladestellen are copied as raw ints. Neueroeffnung is
                // a flag that only exactly 1 turns on.
                uZuschlaege.Neueroeffnung = Neueroeffnung == 1;
                uZuschlaege.ZusaetzlicheLadestellen = Zusaetzliche_Ladestellen;
                uZuschlaege.Inkasso = Nachname_Inkasso;
                // Verbringung_Stockwerk arrives as a double but is used as a flag. Only exactly
                // 1.0 turns it on, so 1.5 or 2 leaves it off.
                uZuschlaege.Stockwerk = Verbringung_Stockwerk == 1;
                // The fixed and percentage surcharges, rabatt/zuschlag, fuel surcharge and both
                // LHMZ values are copied unchanged. No range check happens here, so negative
                // numbers pass through to xGU_Tax.
                uZuschlaege.FixZuschlaege = Feste_Zuschlaege;
                uZuschlaege.ProzZuschlaege = Prozentuale_Zuschlaege;
                uZuschlaege.Zuschlag_Rabatt = RabattZuschlag;
                uZuschlaege.TreibstoffZuschlag = Treibstoffzuschlag;
                uZuschlaege.LHMZ = LHMZ;
                uZuschlaege.LHMZ_CHF = LHMZ_CHF;
                // Assigned only after every field is set, so xGU_Tax below works with the complete
                // set of surcharges.
                xGUf.Zuschlaege = uZuschlaege;
                // Zu liefernde Werte
                xGUdll.Resultate results = xGUf.xGU_Tax(Q_PLZ, Z_PLZ, 0);
                return ausgabewert(Ausgabewert, results);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Takes a distance in place of two postal codes. Weight and Zuschlag_Rabatt are handled
        /// the same way as in GU_Tax.
        /// </summary>
        [ExcelFunction(Description = "Spezialformel für die Kalkulation der Frachtkosten gemäss ASTAG GU, aber mit vorgegebener Distanz in Kilometer.")]
        public static object GU_TaxKm(int KM, int KG, double RabattZuschlag, int Ausgabewert)
        {
            try
            {
                // Masseinheiten
                xGUdll.Masseinheiten uMasseinheiten = xGUf.Masseinheiten;
                uMasseinheiten.Gewicht = KG;
                xGUf.Masseinheiten = uMasseinheiten;
                // Zuschläge & Rabatte
                xGUdll.Zuschlaege uZuschlaege = xGUf.Safed_Zuschlaege();
                uZuschlaege.Zuschlag_Rabatt = RabattZuschlag;
                xGUf.Zuschlaege = uZuschlaege;
                // Zu liefernde Werte
                xGUdll.Resultate results = xGUf.xGU_Tax(0, 0, KM);
                // The call above passes 0 for both postal codes and KM as the third argument, the
                // reverse of the postal-code functions, which pass 0 there.
                return ausgabewert(Ausgabewert, results);

            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Passes the postal code straight to xGUf and returns its result unchanged. A lookup that
        /// throws shows its message text in the cell.
        /// </summary>
        [ExcelFunction(Description = "Ort anhand einer Plz finden")]
        public static object GU_Ort(int PLZ)
        {
            try
            {
                return xGUf.xGU_Ort(PLZ);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        [ExcelFunction(Description = "Wie GU_Ort, gibt aber den Ortsnamen der nächst grösseren Postleitzahl zurück, falls die angegebene PLZ nicht existiert.")]
        public static object GU_OrtErster(int PLZ)
        {
            try
            {
                return xGUf.xGU_OrtErster(PLZ);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Ort is passed on as given, with no trimming or case change here.
        /// </summary>
        [ExcelFunction(Description = "Gibt zu einen Ortsnamen die erste vorhandene 6'stellige Postleitzahl zurück.")]
        public static object GU_PLZ(string Ort)
        {
            try
            {
                return xGUf.xGU_PLZ(Ort);

            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        [ExcelFunction(Description = "Gibt zu einer Teil-PLZ die erste vorhandene 6'stellige Postleitzahl zurück.")]
        public static object GU_PLZErste(int PLZ)
        {
            try
            {
                return xGUf.xGU_PLZErste(PLZ);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        [ExcelFunction(Description = "Gibt zu einer Postleitzahl das Kantonskürzel zurück, in dem die Gemeinde liegt.")]
        public static object GU_Kanton(int PLZ)
        {
            try
            {
                return xGUf.xGU_Kanton(PLZ);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        [ExcelFunction(Description = "Gibt die Distanz in km zwischen zwei Postleitzahlen zurück.")]
        public static object GU_Dist(int Q_PLZ, int Z_PLZ)
        {
            try
            {
                return xGUf.xGU_Dist(Q_PLZ, Z_PLZ);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// The source postal code, km range, number of postal-code digits and grouping switch go
        /// straight to xGU_ZonePLZ. Its return value, of whatever type, reaches the cell unchanged.
        /// </summary>
        [ExcelFunction(Description = "Spezialformel für die Kalkulation der Frachtkosten gemäss ASTAG GU, aber mit vorgegebener Distanz in Kilometer.")]
        public static object GU_ZonePLZ(int Q_PLZ, int MinKm, int MaxKm, int AnzPlzStellen, int Gruppiert)
        {
            try
            {
                // Resultate
                return (xGUf.xGU_ZonePLZ(Q_PLZ, MinKm, MaxKm, AnzPlzStellen, Gruppiert));

            }
            catch (Exception e)
            {
                return e.Message;
            }

        }

        /// <summary>
        /// Zonen is passed through as text. Ausgabewert here goes to xGU_ZonenRadius, not to
        /// ausgabewert, so the code table in that helper does not apply.
        /// </summary>
        [ExcelFunction(Description = "Ermittlung der Distanzen von einem bestimmten Abgangsort zu Postleitzahlen oder PLZ-Gruppen.")]
        public static object GU_ZonenRadius(int Q_PLZ, string Zonen, int AnzPlzStellen, int Ausgabewert)
        {


            try
            {
                // Resultate
                return xGUf.xGU_ZonenRadius(Q_PLZ, Zonen, AnzPlzStellen, Ausgabewert);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Einheit, Anzhal and KgEinheit pass straight to xGU_FrGewicht; the unit text is not
        /// checked in this method.
        /// </summary>
        [ExcelFunction(Description = "Rechnet die Mengeneinheiten Pal, m2, m3 und Lademeter in kg um und ermittelt das gerundete frachtpflichtige Gewicht.")]
        public static object GU_FrGewicht(string Einheit, double Anzhal, double KgEinheit)
        {
            try
            {
                return (xGUf.xGU_FrGewicht(Einheit, Anzhal, KgEinheit));
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Maps an output code to one field of the calculation result. Codes 2 and 7 return 0
        /// without reading the results, while code 10 and any unlisted code, such as 0 or 16,
        /// return Frachtbetrag_Brutto. Example: GU_Tax with Ausgabewert 1 returns Distanz, and with
        /// 14 returns MWST_Proz.
        /// </summary>
        private static double ausgabewert(int _ausgabewert, xGUdll.Resultate _results) 
        {
            switch (_ausgabewert)
            {
                case 1:
                    return _results.Distanz;
                case 2:
                    return 0;
                case 3:
                    return _results.Frachtpflichtiges_Gewicht;
                case 4:
                    return _results.Kalkulationsgewicht;
                case 5:
                    return _results.Frachtsatz;
                case 6:
                    return _results.Zwischensumme;
                case 7:
                    return 0;
                case 8:
                    return _results.Zusatzleistungen;
                case 9:
                    return _results.Frachtbetrag_Netto;
                case 10:
                    return _results.Frachtbetrag_Brutto;
                case 11:
                    return _results.Zuschlag_Rabatt;
                case 12:
                    return _results.Treibstoffzuschlag;
                case 13:
                    return _results.Zuschlag_Ladehilfsmittel;
                case 14:
                    return _results.MWST_Proz;
                case 15:
                    return _results.MWST_Betrag;
                default:
                    return _results.Frachtbetrag_Brutto;
            }
        }


    }
}
