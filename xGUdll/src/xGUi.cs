/*
 * Turns place, kanton and tariff data files, plus inputs held on a shared xGUv object, into
 * freight figures. The constructor loads the licence once, so CheckLicense and
 * CheckIfRequestIsAllowed judge that snapshot, while getReg loads and checks the licence again
 * until xGUv.reg is true. OrteLaden and TarifeLaden decode byte streams from the file locator into
 * xGUv.orte and xGUv.tarife. GUPLZ_ID and EFakt load places on first use through ortLoaded, which
 * also marks both lists unloaded when Config Change_guv is 1. The weight and surcharge methods
 * read xGUv.masseinheiten and xGUv.zuschlaege and either return a figure or store amounts in
 * xGUv.zuschlaegeValue.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Security.AccessControl;
using Microsoft.Win32;
using xGUdll.FileLocator;

namespace xGUdll
{
    public class xGUi
    {
        /// <summary>
        /// Every list, loaded flag, path, input and surcharge result this class uses lives on this
        /// object, so it is the state shared by the loaders, the lookups and the calculators.
        /// </summary>
        private xGUv xGUv;
        private RegistrationManager regManager;
        /// <summary>
        /// Static, so one value serves all instances. It picks the ZuschlaegeLookup.ZuschlagTyp
        /// entry for the delivery and pickup surcharges, while MinTarifsatz reads its version from
        /// the Config value guv instead.
        /// </summary>
        public static GuVersionEnum guVersion = GuVersionEnum.Gu2027;
        /// <summary>
        /// Filled once in the constructor and never reloaded here, so CheckLicense keeps answering
        /// from the licence as it stood then.
        /// </summary>
        private LicenceData _licenseData;
        /// <summary>
        /// Provides the city, kanton and tariff streams that the loaders decode.
        /// </summary>
        internal IGuFileLocator _guFileLocator;

        internal xGUi(xGUv xGUv)
        {
            this.xGUv = xGUv;
            regManager = new RegistrationManager(this.xGUv);
            // Nothing here catches an exception from this load, so such an exception leaves the
            // constructor, unlike the load inside getReg.
            _licenseData = regManager.LoadRegistration();
            _guFileLocator = new GuFileLocator(xGUv);
        }

        /// <summary>
        /// checks if the ortLoaded value is set to true
        /// </summary>
        public bool ortLoaded
        {
            // Reading this property has a side effect. checkGuChanged resets the registry flag and
            // marks places and tariffs as not loaded, so both are read again after a change.
            get
            {
                //if registry changed, return with false
                if (this.checkGuChanged() == false)
                    return false;

                return xGUv.ortLoaded;
            }
            // The setter skips the change check. OrteLaden uses it to record success or failure.
            set { xGUv.ortLoaded = value; }
        }

        /// <summary>
        /// checks if the Taarif.Dat has been loaded
        /// </summary>
        public bool tarifLoaded
        {
            // This shares the Change_guv flag with ortLoaded. Whichever property is read first
            // after a change consumes it and unloads both lists, so the other reports false too.
            get
            {
                //if registry changed, return with false
                if (this.checkGuChanged() == false)
                    return false;

                return xGUv.tarifLoaded;
            }
            set { xGUv.tarifLoaded = value; }
        }

        /// <summary>
        /// checks if the Registryvalues Change_guv are 1 or 0 and sets it to 0
        /// </summary>
        public bool checkGuChanged()
        {
            //look in the registry if the GU Version got changed
            if (xGUv.getRegistryValue("Config", "Change_guv") == "1")
            {
                // The flag is reset before returning, so a change is reported exactly once. Both
                // lists belong to the old version and are loaded again.
                xGUv.setRegistryEntry("Config", "Change_guv", "0");
                xGUv.ortLoaded = xGUv.tarifLoaded = false;
                // Returning false means a change was found and consumed. Any Change_guv value
                // other than "1" yields true, and only then do ortLoaded and tarifLoaded report
                // their stored flags.
                return false;
            }
            else
                return true;


        }

        /// <summary>
        /// TRUE if reg and false if unreg
        /// </summary>
        public bool getReg
        {
            get
            {

                // Once reg is true, no further check happens. While reg is false, every read loads
                // and checks the registration again; an exception of either kind is logged at
                // level 1 and leaves reg false.
                if (this.xGUv.reg == false)
                {
                    try
                    {
                        // This is a fresh load, separate from _licenseData, so a registration
                        // completed after construction can turn getReg true while CheckLicense
                        // still reports the old state.
                        LicenceData licenceData = this.regManager.LoadRegistration();
                        if (this.regManager.CheckRegistration(licenceData))
                            this.xGUv.reg = true;
                    }
                    catch (xGUInternalException e)
                    {
                        Log.write(1, "getReg", e.Message);
                    }
                    catch (Exception e)
                    {
                        Log.write(1, "getReg", e.Message);
                    }
                }
                //write in Log-file for debugging purposes
                Log.write(2, "getReg", "xGUv.reg: " + this.xGUv.reg.ToString());

                return this.xGUv.reg;
            }
            // Assigning false makes the next read check the registration again.
            set { this.xGUv.reg = value; }

        }

        /// <summary>
        /// Looks if A Valid Registration file is present on the application client.
        /// </summary>
        /// <returns>Enum: NoRegisration if Lizenz is NOT VALID, TestVersion if Lizenz IS VALID but maxprocessCode equals 1, FullVersion as standard.</returns>
        public LicenseEnum CheckLicense()
        {

            // Verification is tested first, so an unverified licence gives NoRegistration whatever
            // oProcess holds. A verified licence with any oProcess other than 1, zero included,
            // gives FullVersion.
            if (!_licenseData.Verified) return LicenseEnum.NoRegistration;
            else if (_licenseData.oProcess == 1) return LicenseEnum.TestVersion;
            else return LicenseEnum.FullVersion;

        }

        /// <summary>
        /// checks if the plz lies in one of the regions allowed for the test version
        /// </summary>
        public bool checkRegPLZ(int _plz)
        {
            //fix PLZ
            _plz = getPLZ6(_plz);
            // The code is widened to six digits first. For example, 45 becomes the first listed
            // code starting with 45, or 450000 if none does, and 450000 lands in the 400000 to
            // 499900 band; all bounds are inclusive.
            if (_plz >= 100000 && _plz <= 199900) return true;
            if (_plz >= 400000 && _plz <= 499900) return true;
            if (_plz >= 700000 && _plz <= 799900) return true;
            return false;
        }

        public void OrteLaden()
        {
            // Clearing first makes a reload replace the list. After a failure, the list keeps
            // whatever records were decoded before the error.
            if (xGUv.orte.Any())
                xGUv.orte.Clear();

            // These are reused for each four-byte value, which is combined low byte first.
            int LowByte = 0;
            int HighByte = 0;
            int LoHighByte = 0;
            int HiHighByte = 0;

            // A one-byte buffer, so every read pulls a single byte; i and k count the bytes
            // consumed in the city and kanton streams.
            byte[] buffer = new byte[1];
            // The counters start at the same offsets the streams are moved to below, so they track
            // absolute positions and end the loop at the stream length.
            int i = 4;
            int k = 8;

            //eintrag vom ort
            int gByte = 0;
            StringBuilder st = new StringBuilder();

            try
            {
                // The paths are read only when one of them is still empty.
                if (xGUv.xGUPfad == "" || xGUv.guInstPfad == "") Init_Pfad();

                using BinaryReader reader = new BinaryReader(_guFileLocator.GetCityList());
                using BinaryReader reader2 = new BinaryReader(_guFileLocator.GetKantonList());

                // The first 4 bytes of the city stream and the first 8 bytes of the kanton stream
                // are skipped before the records start.
                reader.BaseStream.Seek(4, SeekOrigin.Begin);
                reader2.BaseStream.Seek(8, SeekOrigin.Begin);

                // Only the city stream bounds the loop. The kanton stream is read in step, one
                // four-byte record per place, so each place gets the kanton record at the same
                // position.
                while (i < reader.BaseStream.Length)
                {
                    //neue instanz einer ort instanz
                    obOrte _ort = new obOrte();

                    //schiebt den pointer um + x in der ort datei
                    i += reader.Read(buffer, 0, buffer.Length);

                    // The byte read just above opens each record and its value is not used. gByte
                    // is reset so that the name loop runs.
                    gByte = 0;
                    //eintragname
                    st = new StringBuilder();
                    // Name bytes run until a byte of value 1. Each other byte is shifted up by 8
                    // to give its character code, so byte 89 becomes code 97.
                    while (gByte != 1)
                    {
                        gByte = getNextByte(reader, ref i, buffer);
                        if (gByte != 1)
                            st.Append((char)(gByte + 8));
                    }
                    _ort.ort = st.ToString();

                    gByte = 0;
                    //eintragQuelle(in der ort datei steht der name 2x)
                    st = new StringBuilder();
                    // The second name uses the same terminator and shift and is kept in ort2.
                    while (gByte != 1)
                    {
                        gByte = getNextByte(reader, ref i, buffer);
                        if (gByte != 1)
                            st.Append((char)(gByte + 8));
                    }
                    _ort.ort2 = st.ToString();

                    LowByte = getNextByte(reader, ref i, buffer);
                    HighByte = getNextByte(reader, ref i, buffer);
                    LoHighByte = getNextByte(reader, ref i, buffer);
                    HiHighByte = getNextByte(reader, ref i, buffer);

                    //plz und erschwernisfaktor setzen
                    int plzemax = LowByte + (HighByte * 256) + (LoHighByte * 65536) + (HiHighByte * 16777216);
                    // Worked case: a combined value of 800100003 gives plz 800100 and efakt 3. The
                    // tens and hundreds digits are not used.
                    _ort.plz = plzemax / 1000;
                    _ort.efakt = plzemax % 10;

                    // C# evaluates operands left to right, so the first byte read is the low byte;
                    // swapping the operands would swap the byte order.
                    _ort.dimaID = getNextByte(reader, ref i, buffer) + getNextByte(reader, ref i, buffer) * 256;

                    //einlesen in die kantondatei
                    LowByte = getNextByte(reader2, ref k, buffer);
                    // Only LowByte and LoHighByte feed the two kanton characters: LoHighByte plus
                    // 16 comes first and LowByte minus 16 second, so bytes 49 and 82 give codes 65
                    // and 66. The other two bytes are read only to stay aligned on the four-byte
                    // records.
                    HighByte = getNextByte(reader2, ref k, buffer);
                    LoHighByte = getNextByte(reader2, ref k, buffer);
                    HiHighByte = getNextByte(reader2, ref k, buffer);

                    //setzen eines Kantons
                    _ort.kanton = ((char)(LoHighByte + 16)).ToString() + ((char)(LowByte - 16)).ToString();

                    xGUv.orte.Add(_ort);
                }

                reader.Close();
                reader2.Close();

                // This goes through the property setter, so it writes xGUv.ortLoaded without
                // touching Change_guv.
                ortLoaded = true;
            }
            catch (Exception e)
            {
                // Nothing is rethrown, so callers learn of a failed load only through ortLoaded
                // being false.
                Log.write(1, "OrteLaden", e.Message);
                ortLoaded = false;
            }
        }

        public void TarifeLaden()
        {

            // As in OrteLaden, clearing first makes a reload replace the list.
            if (xGUv.tarife.Any())
                xGUv.tarife.Clear();

            byte[] buffer = new byte[1];
            // Starts at 8 to match the Seek below, so k tracks the absolute position.
            int k = 8;
            double faktor = 0;
            double grenzgewicht = 0;
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;

            try
            {
                // Only xGUPfad is checked here, whereas OrteLaden also reads the paths when
                // guInstPfad is empty.
                if (xGUv.xGUPfad == "") Init_Pfad();

                using BinaryReader reader = new BinaryReader(_guFileLocator.GetTariffList());
                reader.BaseStream.Seek(8, SeekOrigin.Begin);
                // Each record is four bytes, read in the order x1, y1, x2, y2.
                while (k < reader.BaseStream.Length)
                {
                    obTarife _tarif = new obTarife();

                    x1 = getNextByte(reader, ref k, buffer);
                    y1 = getNextByte(reader, ref k, buffer);
                    x2 = getNextByte(reader, ref k, buffer);
                    y2 = getNextByte(reader, ref k, buffer);

                    // Worked case: y1 52 and y2 10 give (2 × 256) + 10 = 522, stored as
                    // tariffaktor 5.22. x2 150 and x1 200 give grenzgewicht 200. Bytes below 50 or
                    // 150 make the results negative.
                    faktor = ((y1 - 50) * 256) + y2;
                    grenzgewicht = ((x2 - 150) * 256) + x1;

                    _tarif.tariffaktor = faktor / 100;
                    _tarif.grenzgewicht = (int)grenzgewicht;

                    xGUv.tarife.Add(_tarif);
                }

                reader.Close();

                tarifLoaded = true;
            }
            catch (Exception e)
            {
                Log.write(1, "TarifeLaden", e.Message);
                // As in OrteLaden, a failure is only logged and recorded in the flag.
                tarifLoaded = false;
            }
        }

        public int GUPLZ_ID(int _plz)
        {
            try
            {
                //wenn noch nicht geladen, wird ladevorgang gestartet
                if (!ortLoaded)
                {
                    // Reading ortLoaded above also consumes a pending Change_guv, which forces the
                    // places to be loaded again here.
                    OrteLaden();
                }

                //prüfen ob PLZ6 , alternativ auf PLZ6 runden
                int plz = getPLZ6(_plz);

                // Example: 8001 is widened to the first listed code starting with 8001, or to
                // 800100 by zero padding. Integer division then keeps the first four of the six
                // digits, so 800100 gives 8001.
                int plz4 = getPLZ4(plz);

                //in der Liste PLZ prüfen
                for (int i = 0; i < xGUv.orte.Count; i++)
                {
                    // The exact match is tried first; with duplicate codes, the earliest entry in
                    // the list wins.
                    if (xGUv.orte[i].plz == plz)
                        return xGUv.orte[i].dimaID;
                }

                //für Exakte PLZ nicht gefunden -> PLZ4 suchen
                for (int i = 0; i < xGUv.orte.Count; i++)
                {
                    // As a fallback, the first place whose code shares the first four digits is
                    // used, so an unlisted 800199 maps to the ID of 800100.
                    if (getPLZ4(xGUv.orte[i].plz) == plz4)
                        return xGUv.orte[i].dimaID;
                }

                // The message names the caller's original input, not the widened code.
                throw new xGUInternalException("PLZ " + _plz + " ist ungültig");
            }
            catch (xGUInternalException xe)
            {
                // Internal exceptions pass through with their message. Any other failure is logged
                // at level 1 and replaced by a generic Exception, so callers can tell input errors
                // apart from load or lookup errors.
                throw new xGUInternalException(xe.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "GUPLZ_ID", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        ///<summary>
        /// setzt eine Zahlenkette (01-12,13,15,17-32)in einen integerarray um
        ///</summary>
        public List<int> zahlenAufloesen(string _zahlen, int anzahlPlz)
        {
            // This is checked before the try, so an empty string throws this message, while null
            // or unparsable text surfaces as Fehlerhafte PLZ Gebiete.
            if (_zahlen == "")
                throw new xGUInternalException("Falscher Eingabewert");

            try
            {
                // Splitting on '-' first makes each dash a range boundary between the last number
                // of one piece and the first number of the next. Commas separate single numbers
                // inside a piece.
                List<string> zahlenListe = new List<string>(_zahlen.Split('-'));
                List<string> Zahlen;
                List<int> neueZahlen = new List<int>();

                // Example with anzahlPlz 2: "12-15,17" splits into "12" and "15,17". The first
                // pass adds 12, then fills in 13 and 14, and the last pass adds 15 and 17, giving
                // 12, 13, 14, 15, 17.
                if (zahlenListe.Count > 1)
                {
                    for (int i = 0; i < zahlenListe.Count; i++)
                    {
                        if ((i + 1) != zahlenListe.Count)
                        {
                            Zahlen = new List<string>(zahlenListe[i].Split(','));
                            // Every number is cut to anzahlPlz digits before the duplicate check,
                            // so two inputs that cut to the same value are kept once, in
                            // first-seen order.
                            for (int j = 0; j < Zahlen.Count; j++)
                                if (!neueZahlen.Contains(zahlenZuschneiden(Int32.Parse(Zahlen[j]), anzahlPlz)))
                                    neueZahlen.Add(zahlenZuschneiden(Int32.Parse(Zahlen[j]), anzahlPlz));

                            // The range ends come from the raw parsed numbers, before cutting.
                            // Both ends are excluded from the fill because their own pieces add
                            // them.
                            int ersteZ = Int32.Parse(Zahlen[Zahlen.Count - 1]);
                            Zahlen = new List<string>(zahlenListe[i + 1].Split(','));
                            int zweiteZ = Int32.Parse(Zahlen[0]);

                            // A reversed range such as 15-12 adds nothing here, leaving only its
                            // two ends.
                            for (int j = ersteZ + 1; j < zweiteZ; j++)
                                if (!neueZahlen.Contains(zahlenZuschneiden(j, anzahlPlz)))
                                    neueZahlen.Add(zahlenZuschneiden(j, anzahlPlz));
                        }
                        else
                        {
                            // The last piece has no following range, so its numbers are only
                            // added.
                            Zahlen = new List<string>(zahlenListe[zahlenListe.Count - 1].Split(','));
                            for (int j = 0; j < Zahlen.Count; j++)
                                if (!neueZahlen.Contains(zahlenZuschneiden(Int32.Parse(Zahlen[j]), anzahlPlz)))
                                    neueZahlen.Add(zahlenZuschneiden(Int32.Parse(Zahlen[j]), anzahlPlz));
                        }
                    }
                }
                else
                {
                    // Without a dash, the input is a plain comma list.
                    Zahlen = new List<string>(zahlenListe[0].Split(','));
                    for (int j = 0; j < Zahlen.Count; j++)
                        if (!neueZahlen.Contains(zahlenZuschneiden(Int32.Parse(Zahlen[j]), anzahlPlz)))
                            neueZahlen.Add(zahlenZuschneiden(Int32.Parse(Zahlen[j]), anzahlPlz));
                }

                return neueZahlen;
            }
            catch (xGUInternalException xe)
            {
                throw new xGUInternalException(xe.Message);
            }
            catch (Exception e)
            {
                // Any parse failure, including an empty piece from a leading, trailing or doubled
                // dash or comma, is logged and reported as Fehlerhafte PLZ Gebiete.
                Log.write(1, "zahlenAufloesen", e.Message);
                throw new xGUInternalException("Fehlerhafte PLZ Gebiete");
            }
        }

        ///<summary>
        /// setzt eine Zahl auf einen bestimmten Schnittpunkt, wenn beispielsweise 123 auf den Schnittpunkt 5 gesetzt wird, so hat man nach der Zuschneidung 12300
        ///</summary>
        ///<param name="_zahl">enthält die Zahl </param>
        ///<param name="_schnittPunkt">enthält den gewünschten schnittpunkt, beispielsweise wenn die Zahl 123 auf die 5 gesetzt werden soll</param>
        public int zahlenZuschneiden(int _zahl, int _schnittPunkt)
        {

            // Lengths are those of the decimal text, so a minus sign counts as a digit. Longer
            // numbers keep only their leading digits, so 123456 cut to 4 gives 1234. A leading
            // zero in the input is already gone after parsing, so 1 cut to 2 gives 10.
            if (_zahl.ToString().Length < _schnittPunkt)
            {
                _zahl *= (int)Math.Pow(10, _schnittPunkt - _zahl.ToString().Length);
                return _zahl;
            }
            else if (_zahl.ToString().Length > _schnittPunkt)
            {
                return Int32.Parse(_zahl.ToString().Substring(0, _schnittPunkt));
            }
            else
                return _zahl;
        }

        /// <summary>
        /// gruppiert eine Liste von zahlen in einem String (01,02,03,06 -> 01-03,06)
        /// </summary>
        /// <param name="_zahlen">übergibt eine list von strings mit zahlen</param>
        public string zahlenGruppieren(List<string> _zahlen)
        {
            string alt = "";
            bool gruppe = false;
            string text = "";

            // An empty list returns an empty string. With two or more entries, an entry that is
            // not a number throws from Convert.ToInt32, since nothing here catches it.
            if (_zahlen.Count != 0)
            {
                for (int i = 0; i < _zahlen.Count; i++)
                {
                    if (i != _zahlen.Count - 1)
                    {
                        // Neighbours are compared as integers, while the output reuses the
                        // original strings, so leading zeros survive. A run forms only when each
                        // next value is exactly one higher, so unsorted or duplicate entries are
                        // listed singly.
                        if (Convert.ToInt32(_zahlen[i]) + 1 == Convert.ToInt32(_zahlen[i + 1]))
                        {
                            // alt remembers where the current run starts, and gruppe whether a run
                            // is open.
                            if (gruppe == false)
                            {
                                alt = _zahlen[i];
                                gruppe = true;
                            }

                        }
                        else
                        {
                            // A break closes an open run as start-end, giving 01-03 for the input
                            // 01, 02, 03, 06.
                            if (gruppe)
                            {
                                text += (text != "" ? "," : "") + alt + "-" + _zahlen[i];
                                gruppe = false;
                            }
                            else
                                text += (text != "" ? "," : "") + _zahlen[i];
                        }
                    }
                    else
                    {
                        // The last element either ends an open run or stands alone, so 06 is
                        // appended as a single value.
                        if (gruppe)
                            text += (text != "" ? "," : "") + alt + "-" + _zahlen[i];
                        else
                            text += (text != "" ? "," : "") + _zahlen[i];
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// weißt einen GU Frachtgewicht ein Wert der Gewichtsklassentabelle zu
        /// </summary>
        /// <param name="_frachtGewicht">enthält das Frachtgewicht (nicht das taxgewicht)</param>
        /// <returns>gibt den Index vom entsprechendem Frachtgewicht an und nicht das frachtgewicht selbst</returns>
        public int Gewichtsklasse(int _frachtGewicht)
        {

            // Scans rows of [min, max] bounds, both inclusive, and returns the first row that
            // contains the weight.
            for (int i = 0; i < xGUv.gewichtsklassen.GetLength(0); i++)
            {
                if (_frachtGewicht >= xGUv.gewichtsklassen[i, 0] && _frachtGewicht <= xGUv.gewichtsklassen[i, 1])
                    return i;
            }

            // A weight that fits no row also yields 0, the same result as a match in the first
            // row.
            return 0;
        }

        /// <summary>
        /// gibt den erschwerfaktor zur gefundenen plz wieder
        /// </summary>
        /// <param name="_plz">übergibt die PLZ6 des Ortes</param>
        /// <returns>wenn die eingegebene PLZ6 nicht gefunden wird, wird eine 1 zurückgegeben, ansonsten der entsprechende EFakt</returns>
        public int EFakt(int _plz)
        {
            try
            {
                //wenn noch nicht geladen, wird ladevorgang gestartet
                if (!ortLoaded)
                {
                    OrteLaden();
                }

                //prüfen ob PLZ6 , alternativ auf PLZ6 runden
                int plz = getPLZ6(_plz);

                //in der Liste PLZ prüfen
                for (int i = 0; i < xGUv.orte.Count; i++)
                {
                    // Only an exact six-digit match counts here; unlike GUPLZ_ID, there is no
                    // four-digit fallback, and the first matching entry wins.
                    if (xGUv.orte[i].plz == plz)
                        return xGUv.orte[i].efakt;
                }

                // Unknown codes get 1 rather than an exception.
                return 1;

            }
            catch (Exception e)
            {
                // Every failure, loading errors included, is logged and replaced by a generic
                // Exception.
                Log.write(1, "EFakt", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// prüft das eingegebene Gewicht und weißt ihm das entsprechende GU Gewicht zu
        /// </summary>
        /// <param name="_kg">übergibt das gewicht in kg</param>
        /// <returns>gibt das GU-Gewicht wieder, mindestens 100 kg, darüber in 10 kg sprüngen</returns>
        public int GU_FrachtGewicht(double _kg)
        {
            //aufrunden auf vollen wert
            int guFrachtgewicht = (int)Math.Ceiling(_kg);

            try
            {
                // Worked cases: 0.3 kg rounds up to 1 and is raised to 100; 101.2 kg rounds to 102
                // and then to 110; 250 kg stays 250. Zero or negative input throws the internal
                // exception below.
                if (guFrachtgewicht > 0)
                {
                    if (guFrachtgewicht <= 100) guFrachtgewicht = 100;
                    else
                        //aufrunden auf zehner schritte
                        guFrachtgewicht = (int)(Math.Ceiling(((double)guFrachtgewicht) / 10) * 10);
                }
                else
                    throw new xGUInternalException("Gewicht muss grösser 0 sein!");

                return guFrachtgewicht;
            }
            catch (xGUInternalException xe)
            {
                // Rethrown with the same text so callers see the input error; other failures
                // become a generic Exception.
                throw new xGUInternalException(xe.message);
            }
            catch (Exception e)
            {
                Log.write(1, "EFakt", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// berechnung des frachtgewichtes(FG) aus den in "masseinheiten" eingegebenen werten
        /// </summary>
        public int FrachtgewichtBerechnen()
        {

            // Collects one candidate weight per kind of measure and charges the largest.
            List<double> gewichtsliste = new List<double>();
            double volumen = 0;
            double volumenlbh = 0;
            double flaeche = 0;
            double flaechelb = 0;

            try
            {
                if (xGUv.masseinheiten.Gewicht > 0)
                    gewichtsliste.Add(xGUv.masseinheiten.Gewicht);

                // Each EUR pallet counts as 500.
                if (xGUv.masseinheiten.EUR_Palette > 0)
                    gewichtsliste.Add(xGUv.masseinheiten.EUR_Palette * 500);

                // Volume counts 250 per unit, taken from the entered total or from length × width
                // × height, and only the larger of the two enters the list.
                if (xGUv.masseinheiten.Volumen > 0)
                    volumen = xGUv.masseinheiten.Volumen * 250;
                if (xGUv.masseinheiten.Volumen_L > 0 && xGUv.masseinheiten.Volumen_B > 0 && xGUv.masseinheiten.Volumen_H > 0)
                    volumenlbh = xGUv.masseinheiten.Volumen_L * xGUv.masseinheiten.Volumen_B * xGUv.masseinheiten.Volumen_H * 250;
                if (volumen > 0 || volumenlbh > 0)
                {
                    if (volumen >= volumenlbh)
                        gewichtsliste.Add(volumen);
                    else
                        gewichtsliste.Add(volumenlbh);
                }

                // Area counts 500 per unit and, as with volume, only the larger of the entered and
                // the computed value is kept.
                if (xGUv.masseinheiten.Flaeche > 0)
                    flaeche = xGUv.masseinheiten.Flaeche * 500;
                if (xGUv.masseinheiten.Flaeche_B > 0 && xGUv.masseinheiten.Flaeche_B > 0)
                    flaechelb = xGUv.masseinheiten.Flaeche_L * xGUv.masseinheiten.Flaeche_B * 500;
                if (flaeche > 0 || flaechelb > 0)
                {
                    if (flaeche >= flaechelb)
                        gewichtsliste.Add(flaeche);
                    else
                        gewichtsliste.Add(flaechelb);
                }

                // Each Lademeter counts as 1200.
                if (xGUv.masseinheiten.Lademeter > 0)
                    gewichtsliste.Add(xGUv.masseinheiten.Lademeter * 1200);

                // Example: a weight of 300, one pallet and a volume of 1.5 give candidates 300,
                // 500 and 375; sorting puts 500 last, and GU_FrachtGewicht returns 500. With no
                // positive input, GU_FrachtGewicht(0) throws the weight error, which is passed on.
                if (gewichtsliste.Count > 0)
                {
                    gewichtsliste.Sort();
                    return GU_FrachtGewicht(gewichtsliste[gewichtsliste.Count - 1]);
                }
                else
                    return GU_FrachtGewicht(0);
            }
            catch (xGUInternalException xe)
            {
                throw new xGUInternalException(xe.message);
            }
            catch (Exception e)
            {
                Log.write(1, "FrachtgewichtBerechnen", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        /// <summary>
        /// berechnung der Zusatzleistungen (ZL) aus den in "zuschlaege" eingegebenen werten
        /// </summary>
        public void ZusatzleistungenBerechnen(double _frachtbetrag_1a, int _guFrachtGewicht)
        {
            // Each field from here to z_inka is rewritten on every call, except z_liefer and
            // z_abhol in the cases noted below. ADR is 10 % of the base freight held between 20
            // and 50, so 300 gives 30, 100 gives 20 and 800 gives 50.
            if (xGUv.zuschlaege.ADR == true)
            {
                xGUv.zuschlaegeValue.z_adr = _frachtbetrag_1a * 0.1;
                if (xGUv.zuschlaegeValue.z_adr < 20) xGUv.zuschlaegeValue.z_adr = 20;
                if (xGUv.zuschlaegeValue.z_adr > 50) xGUv.zuschlaegeValue.z_adr = 50;
            }
            else
                xGUv.zuschlaegeValue.z_adr = 0;

            if (xGUv.zuschlaege.LaengeG3m == true)
            {
                // 25 % capped at 50; the lower limit of 0 only matters for negative freight.
                xGUv.zuschlaegeValue.z_uelae = _frachtbetrag_1a * 0.25;
                if (xGUv.zuschlaegeValue.z_uelae < 0) xGUv.zuschlaegeValue.z_uelae = 0;
                if (xGUv.zuschlaegeValue.z_uelae > 50) xGUv.zuschlaegeValue.z_uelae = 50;
            }
            else
                xGUv.zuschlaegeValue.z_uelae = 0;

            if (xGUv.zuschlaege.EX)
            {
                // 20 % held between 50 and 130, so 400 gives 80 and 100 gives 50.
                xGUv.zuschlaegeValue.z_ex = _frachtbetrag_1a * 0.2;
                if (xGUv.zuschlaegeValue.z_ex < 50) xGUv.zuschlaegeValue.z_ex = 50;
                if (xGUv.zuschlaegeValue.z_ex > 130) xGUv.zuschlaegeValue.z_ex = 130;
            }
            else
                xGUv.zuschlaegeValue.z_ex = 0;

            if (xGUv.zuschlaege.Liefertermin != zuLiefertermin.none)
            {
                // The amounts come from the lookup entry for the static guVersion. A Liefertermin
                // value outside these three cases leaves z_liefer at its previous value.
                switch (xGUv.zuschlaege.Liefertermin)
                {
                    case zuLiefertermin.t0800:
                        xGUv.zuschlaegeValue.z_liefer = ZuschlaegeLookup.ZuschlagTyp[xGUi.guVersion].Liefertermin0800; break;
                    case zuLiefertermin.t1000:
                        xGUv.zuschlaegeValue.z_liefer = ZuschlaegeLookup.ZuschlagTyp[xGUi.guVersion].Liefertermin1000; break;
                    case zuLiefertermin.tFix:
                        xGUv.zuschlaegeValue.z_liefer = ZuschlaegeLookup.ZuschlagTyp[xGUi.guVersion].LieferterminFix; break;
                }
            }
            else
                xGUv.zuschlaegeValue.z_liefer = 0;

            if (xGUv.zuschlaege.Abholung != zuAbholung.none)
            {
                // The same holds for Abholung: a value other than t1630 or tFix leaves z_abhol
                // unchanged.
                switch (xGUv.zuschlaege.Abholung)
                {
                    case zuAbholung.t1630:
                        xGUv.zuschlaegeValue.z_abhol = ZuschlaegeLookup.ZuschlagTyp[xGUi.guVersion].Abholtermin1630; break;
                    case zuAbholung.tFix:
                        xGUv.zuschlaegeValue.z_abhol = ZuschlaegeLookup.ZuschlagTyp[xGUi.guVersion].AbholterminFix; break;
                }
            }
            else
                xGUv.zuschlaegeValue.z_abhol = 0;

            // Count-based charges: 5 per notice, 20 per slot booking and 60 per extra loading
            // place.
            if (xGUv.zuschlaege.Avisierung > 0)
                xGUv.zuschlaegeValue.z_avi = xGUv.zuschlaege.Avisierung * 5;
            else
                xGUv.zuschlaegeValue.z_avi = 0;

            if (xGUv.zuschlaege.Slot_Buchung > 0)
                xGUv.zuschlaegeValue.z_slot = xGUv.zuschlaege.Slot_Buchung * 20;
            else
                xGUv.zuschlaegeValue.z_slot = 0;

            if (xGUv.zuschlaege.Neueroeffnung == true)
                xGUv.zuschlaegeValue.z_neu = 20;
            else
                xGUv.zuschlaegeValue.z_neu = 0;

            if (xGUv.zuschlaege.ZusaetzlicheLadestellen > 0)
                xGUv.zuschlaegeValue.z_lade = xGUv.zuschlaege.ZusaetzlicheLadestellen * 60;
            else
                xGUv.zuschlaegeValue.z_lade = 0;

            if (xGUv.zuschlaege.Stockwerk == true)
            {
                // At least 20, otherwise a tenth of the freight weight, so 500 kg gives 50 and 150
                // kg gives 20.
                xGUv.zuschlaegeValue.z_etag = Math.Max(20, _guFrachtGewicht * 0.1);
            }
            else
                xGUv.zuschlaegeValue.z_etag = 0;

            // Fixed extras are taken as entered. z_pro is a percentage of the base freight, so 300
            // at 5 gives 15.
            xGUv.zuschlaegeValue.z_fest = xGUv.zuschlaege.FixZuschlaege;
            xGUv.zuschlaegeValue.z_pro = (_frachtbetrag_1a / 100) * xGUv.zuschlaege.ProzZuschlaege;

            if (xGUv.zuschlaege.Inkasso > 0)
            {
                // 2 % of the collected amount, with a minimum of 30, so 1000 gives 30 and 2500
                // gives 50.
                xGUv.zuschlaegeValue.z_inka = xGUv.zuschlaege.Inkasso * 0.02;
                if (xGUv.zuschlaegeValue.z_inka < 30) xGUv.zuschlaegeValue.z_inka = 30;
            }
            else
                xGUv.zuschlaegeValue.z_inka = 0;
        }

        /// <summary>
        /// berechnet die Zuschläge Pneu und Kühlgut
        /// </summary>
        public void ZuschlaegeLaden()
        {
            // ZusatzleistungenBerechnen never writes z_pneu or z_kuehl, so these two keep their
            // last values until this method runs.
            if (xGUv.zuschlaege.Pneu == true)
                xGUv.zuschlaegeValue.z_pneu = 55;
            else
                xGUv.zuschlaegeValue.z_pneu = 0;

            if (xGUv.zuschlaege.Kuehlgut == true)
                xGUv.zuschlaegeValue.z_kuehl = 20;
            else
                xGUv.zuschlaegeValue.z_kuehl = 0;
        }

        /// <summary>
        /// weist dem EFakt den entsprechenden Faktor in Prozent zu EFakt 3 = 10% , EFakt 4 = 20% ...
        /// </summary>
        /// <param name="_summeEFakt">übergibt den SummeEFakt(summeEFakt)</param>
        public int Erschwernisfaktor(int _summeEFakt)
        {
            // Sums from 3 to 5 rise in steps of 10, and sums from 6 to 10 in steps of 4; anything
            // below 3 or above 10 gives 0.
            switch (_summeEFakt)
            {
                case 3: return 10;
                case 4: return 20;
                case 5: return 30;
                case 6: return 34;
                case 7: return 38;
                case 8: return 42;
                case 9: return 46;
                case 10: return 50;
                default: return 0;
            }
        }


        /// <summary>
        /// berechnung des Minimum-Tarifpreises bzw die Kalibrierung des Tarifaufschlages
        /// </summary>
        /// <param name="_kmr">Kilometerrot 440 km , als 440 bzw 4400 übergeben (bei letztem ist die summeEFakt=1)</param>
        /// <param name="_taxgewicht">wird das taxgewicht in kg(natürlich kann das gewicht auch verändert werden vor der berechnung, wenn der vertragstarif beispielsweise 60 ist)</param>
        /// <param name="_tarifsatz">der tarifsatz in prozent</param>
        /// <returns>gibt den Minimum-Tarifpreis zurück, wenn das produkt von taxgewicht und tarifsatz kleiner ist als der minimum-tarifpreis, ansonsten 0</returns>
        public double MinTarifsatz(int _kmr, double _taxgewicht, double _tarifsatz)
        {
            double mindtarifpreis = 0;
            try
            {
                // The version comes from Config guv, not from the static guVersion. Text that does
                // not parse as a number ends in the generic exception below.
                int guVersionAktuell = Convert.ToInt32(double.Parse(xGUv.getRegistryValue("Config", "guv")));
                switch (guVersionAktuell)
                {
                    // The distance bands have inclusive upper limits at 50, 100, 150 and 200, plus
                    // a last band above 200.
                    case 2008:
                        if (_kmr <= 50) mindtarifpreis = 56;
                        else if (_kmr <= 100) mindtarifpreis = 61;
                        else if (_kmr <= 150) mindtarifpreis = 66;
                        else if (_kmr <= 200) mindtarifpreis = 71;
                        else mindtarifpreis = 79; break;

                    case 2009:
                        if (_kmr <= 50) mindtarifpreis = 60;
                        else if (_kmr <= 100) mindtarifpreis = 65;
                        else if (_kmr <= 150) mindtarifpreis = 70;
                        else if (_kmr <= 200) mindtarifpreis = 75;
                        else mindtarifpreis = 84; break;

                    case 2011:
                        if (_kmr <= 50) mindtarifpreis = 61;
                        else if (_kmr <= 100) mindtarifpreis = 66;
                        else if (_kmr <= 150) mindtarifpreis = 71;
                        else if (_kmr <= 200) mindtarifpreis = 76;
                        else mindtarifpreis = 85; break;

                    case 2015:
                        if (_kmr <= 50) mindtarifpreis = 63;
                        else if (_kmr <= 100) mindtarifpreis = 68;
                        else if (_kmr <= 150) mindtarifpreis = 73;
                        else if (_kmr <= 200) mindtarifpreis = 78;
                        else mindtarifpreis = 87; break;

                    case 2017:
                        if (_kmr <= 50) mindtarifpreis = 64;
                        else if (_kmr <= 100) mindtarifpreis = 69;
                        else if (_kmr <= 150) mindtarifpreis = 74;
                        else if (_kmr <= 200) mindtarifpreis = 80;
                        else mindtarifpreis = 89; break;

                    case 2022:
                        if (_kmr <= 50) mindtarifpreis = 66;
                        else if (_kmr <= 100) mindtarifpreis = 71;
                        else if (_kmr <= 150) mindtarifpreis = 76;
                        else if (_kmr <= 200) mindtarifpreis = 82;
                        else mindtarifpreis = 91; break;

                    case 2023:
                        if (_kmr <= 50) mindtarifpreis = 69;
                        else if (_kmr <= 100) mindtarifpreis = 74;
                        else if (_kmr <= 150) mindtarifpreis = 80;
                        else if (_kmr <= 200) mindtarifpreis = 86;
                        else mindtarifpreis = 95; break;

                    case 2024:
                        if (_kmr <= 50) mindtarifpreis = 70;
                        else if (_kmr <= 100) mindtarifpreis = 76;
                        else if (_kmr <= 150) mindtarifpreis = 81;
                        else if (_kmr <= 200) mindtarifpreis = 87.5;
                        else mindtarifpreis = 97.5; break;

                    case 2025:
                        if (_kmr <= 50) mindtarifpreis = 71;
                        else if (_kmr <= 100) mindtarifpreis = 77;
                        else if (_kmr <= 150) mindtarifpreis = 83;
                        else if (_kmr <= 200) mindtarifpreis = 89;
                        else mindtarifpreis = 99; break;

                    case 2027:
                        if (_kmr <= 50) mindtarifpreis = 72;
                        else if (_kmr <= 100) mindtarifpreis = 79;
                        else if (_kmr <= 150) mindtarifpreis = 85;
                        else if (_kmr <= 200) mindtarifpreis = 91;
                        else mindtarifpreis = 101; break;
                    // An unlisted version leaves the minimum at 0, so the method then always
                    // returns 0.
                    default:
                        break;
                }

                // Example for 2027 with _kmr 120: a taxgewicht of 200 at 30 % gives 60, which is
                // below 85, so 85 is returned. At 50 % it gives 100 and the result is 0, meaning
                // no minimum applies.
                if (_taxgewicht * _tarifsatz / 100 < mindtarifpreis)
                    return mindtarifpreis;
                else
                    return 0;
            }
            catch (xGUInternalException xe)
            {
                throw new xGUInternalException(xe.Message);
            }
            catch (Exception e)
            {
                Log.write(1, "MinTarifsatz", e.Message);
                throw new Exception("Fehler in der Berechnung");
            }
        }

        public void Init_Pfad()
        {
            xGUv.xGUPfad = xGUv.getRegistryValue("Config", "xGU_Pfad");

            xGUv.guInstPfad = xGUv.getRegistryValue("Config", "GU_InstPfad");

            // An empty GU_InstPfad is replaced by xGU_Pfad.
            if (xGUv.guInstPfad == "")
            {
                xGUv.guInstPfad = xGUv.xGUPfad;
            }
        }

        public int getPLZ6(int _plz)
        {
            // Matches on a text prefix, so 8001 returns the first listed code that begins with
            // 8001, in list order. With no match or an empty list, the digits are padded with
            // zeros to six, so 8001 becomes 800100; input of six or more digits is kept as is.
            obOrte ort = xGUv.orte.FirstOrDefault(q => q.plz.ToString().StartsWith(_plz.ToString()));
            return ort?.plz ?? int.Parse(_plz.ToString().PadRight(6, '0'));
        }

        public int getPLZ4(int _plz6)
        {
            return _plz6 / 100;
        }

        public int getNextByte(BinaryReader _reader, ref int _bytesReaded, byte[] buffer)
        {
            // At the end of the stream, Read returns 0, so the counter stops advancing and the
            // previous byte in the buffer is returned again.
            _bytesReaded += _reader.Read(buffer, 0, buffer.Length);
            return buffer[0];
        }

        public bool CheckIfRequestIsAllowed(int plz1)
        {

            // A missing registration throws; a test version is allowed only for codes in the
            // checkRegPLZ bands; a full version always passes. Both CheckLicense calls read the
            // same stored licence, so they agree.
            if (CheckLicense() == LicenseEnum.NoRegistration) throw new xGUInternalException("Registrierung fehlt.");

            else if (CheckLicense() == LicenseEnum.TestVersion && !checkRegPLZ(plz1)) return false;

            else return true;

        }
    }
}
