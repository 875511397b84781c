using Microsoft.VisualBasic.Devices;

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;

namespace xGUdll
{
    /// <summary>
    /// Facade used from Excel. It keeps the settings under the xGU registry branch and passes
    /// licence work to the RegistrationManager built on the same xGUv instance.
    /// </summary>
    public class xGUs
    {
        #region  variablen
        private xGUv xGUv;
        private RegistrationManager registrationManager;

        /// <summary>
        /// Newest first. Every entry needs a matching case in getGuVersionFiles, or its kt/tt file
        /// names come back as an empty string.
        /// </summary>
        readonly List<string> guVersions = new List<string>() { "2027", "2025", "2024", "2023", "2022", "2017", "2015", "2011", "2009", "2008" };
        /// <summary>
        /// Written only when no "mwst" value exists yet, so a rate already stored is never
        /// replaced.
        /// </summary>
        readonly string defaultMwst = "8.1";

        #endregion

        /// <summary>
        /// Allgemeiner konstruktorl
        /// </summary>
        public xGUs()
        {
            this.xGUv = new xGUv();
            this.registrationManager = new RegistrationManager(this.xGUv);
        }

        /// <summary>
        /// Gibt den passenden Export/Import Dateien entsprechend der GU Version zureück
        /// </summary>
        /// <param name="_guVersion"></param>
        /// <param name="_file"></param>
        /// <returns></returns>
        internal string getGuVersionFiles(string _guVersion, string _file)
        {
            // The file name carries the last two digits of the version, e.g. "2025" with "kt"
            // gives "dw_kt25.bt1". An unlisted version or a file kind other than "kt"/"tt" returns
            // "", and callers store that "" in the registry.
            switch (_guVersion)
            {
                case "2027":
                    if (_file == "kt")
                    { return "dw_kt27.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt27.bt1"; }
                    break;

                case "2025":
                    if (_file == "kt")
                    { return "dw_kt25.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt25.bt1"; }
                    break;

                case "2024":
                    if (_file == "kt")
                    { return "dw_kt24.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt24.bt1"; }
                    break;

                case "2023":
                    if (_file == "kt")
                    { return "dw_kt23.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt23.bt1"; }
                    break;


                case "2022":
                    if (_file == "kt")
                    { return "dw_kt22.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt22.bt1"; }
                    break;

                case "2017":
                    if (_file == "kt")
                    { return "dw_kt17.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt17.bt1"; }
                    break;

                case "2015":
                    if (_file == "kt")
                    { return "dw_kt15.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt15.bt1"; }
                    break;

                case "2011":

                    if (_file == "kt")
                    { return "dw_kt11.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt11.bt1"; }
                    break;

                case "2009":

                    if (_file == "kt")
                    { return "dw_kt09.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt09.bt1"; }
                    break;

                case "2008":
                    if (_file == "kt")
                    { return "dw_kt08.bt1"; }
                    if (_file == "tt")
                    { return "dw_tt08.bt1"; }
                    break;
            }
            return "";
        }

        /// <summary>
        ///Gibt aus der Excel Verion die passende Produktv Bezeichnung zurück
        /// </summary>
        /// <param name="_excelVersion"></param>
        /// <returns></returns>
        internal string getExcelYearVersion(string _excelVersion)
        {
            // Maps the Excel major version from getExcelVersion to a product name, e.g. "16" gives
            // "365". Any unlisted value, including null, gives "0".
            switch (_excelVersion)
            {
                case "7":
                    return "95";

                case "8":
                    return "97";

                case "9":
                    return "2000";

                case "10":
                    return "2002";

                case "11":
                    return "2003";

                case "12":
                    return "2007";

                case "14":
                    return "2010";

                case "15":
                    return "2013";

                case "16":
                    return "365";

            }
            return "0";
        }

        /// <summary>
        /// Gibt die möglichen Gü-Versionen zurück
        /// </summary>
        /// <returns></returns>
        public List<string> getGUversions()
        {
            // Callers receive the internal list itself, not a copy.
            return this.guVersions;
        }

        public static string getXGUInstallationPath()
        {
            // Looks at the native view first, then the Wow6432Node path explicitly, so an entry
            // written under either view is found. If neither holds instPath, the result is "".
            using RegistryKey regpath = Registry.LocalMachine.OpenSubKey(@"Software\Ralromex AG\xGU", false);
            if (regpath != null)
            {
                if (regpath.GetValue("instPath") != null)
                {
                    return regpath.GetValue("instPath").ToString();
                }
            }

            using RegistryKey regpath64 = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Ralromex AG\xGU", false);
            if (regpath64 != null)
            {
                if (regpath64.GetValue("instPath") != null)
                {
                    return regpath64.GetValue("instPath").ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Prüft ob xGU installiert ist. Der RegistryEintrag prüfen.
        /// Wenn kein Eintrag vorhanden ist, dann ist xGU noch nicht installiert
        /// </summary>
        /// <returns>false --> noch nicht installiert true -->installiert </returns>
        public bool alreadyInstalled()
        {
            // prüfen ob xGU bereits installier ist
            using RegistryKey _readConfig = this.xGUv.getRegistryKey(@"Software\Ralromex AG\xGU\Config",true);
            // xGU counts as installed only if the Config key and its xGU_Pfad value both exist.
            if (_readConfig != null)
            {
                if (_readConfig.GetValue("xGU_Pfad") == null)
                {
                    return false;
                }

                // prüfen ob eine der Versionen aktuell ist... und wenn nicht die Version selber aktualiseren
                if (this.xGUv.getRegistryValue("Config", "vers") != xGUv.Version)
                {
                    // Lizenz erneuern
                    if (this.refreshLicence())
                    {
                        // "vers" is updated only after a successful licence refresh, so a failed
                        // refresh is tried again on the next call. The method still returns true
                        // either way.
                        _readConfig.SetValue("vers", xGUv.Version);

                        // The changelog dialog opens only if changelog.txt exists in the
                        // installation directory.
                        string changelogFile = Path.Combine(xGUs.getXGUInstallationPath(), "changelog.txt");
                        //Changelog ausagebe
                        if (File.Exists(changelogFile))
                        {
                            xGUc changelog = new xGUc();
                            changelog.ShowDialog();
                        }
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        

        /// <summary>
        /// Setzen config/User Werte in der Registry auf Rechner Ebene
        /// </summary>
        public bool setRegistryEntry(string _pfad, string _key, string _value)
        {
            return this.xGUv.setRegistryEntry(_pfad, _key, _value);
        }

        /// <summary>
        /// Holt config/User Werte vorhanden auf der Registry (Rechnerebene)
        /// </summary>
        public string getRegistryEntry(string _pfad, string _key)
        {
            return this.xGUv.getRegistryValue(_pfad, _key);
        }

        /// <summary>
        /// Holt key Zweig auf der Registry (Rechnerebene)
        /// </summary>
        public RegistryKey getRegistryKey(string _pfad, bool _forUpdate)
        {
            return this.xGUv.getRegistryKey(_pfad, _forUpdate);
        }

        /// <summary>
        /// Registrieren
        /// </summary>
        public void startRegister()
        {
            xGUr registrierung = new xGUr(this);
            registrierung.ShowDialog();
        }

        /// <summary>
        /// PLZ oder Ortsuche
        /// </summary>
        /// <returns>string Plz oder Ort / null wenn kein Eintrag vorhanden</returns>
        public string startOrtSuche()
        {
            xGUsearch ortSuche = new xGUsearch();
            ortSuche.ShowDialog();
            return ortSuche.getSelectedValue();
        }
        /// <summary>
        /// Infos
        /// </summary>
        /// <returns></returns>
        public void startInfo()
        {
            xGUinfo xGUinfo = new xGUinfo();
            xGUinfo.ShowDialog();
        }

        /// <summary>
        /// Aufruf zu Neuregistrierung oder Löschung von Einträgen der xGU-Registry
        /// Wird nur aufgerufen wenn von install xGUx.xls Datei setupErsterTag() aufgerufen wird
        /// </summary>
        /// <returns></returns>
        public bool createNewRegistry(string _xGUPfad, string _guPfad, string _guVersion)
        {
            #region xGU Registry erstellen
            // Each level is created from its parent, so the parent must exist before the child is
            // added.
            RegistryKey _ralromexRegistry = this.xGUv.getRegistryKey(@"Software\Ralromex AG", true);
            if (_ralromexRegistry == null)
                _ralromexRegistry = this.xGUv.getRegistryKey(@"Software", true).CreateSubKey("Ralromex AG");
            // This handle is closed here. The steps below open the branch again by path.
            _ralromexRegistry.Close();


            // Eintrag für Registration (wichtig !!!!)
            RegistryKey xGUKey = this.xGUv.getRegistryKey(@"Software\Ralromex AG\xGU", true);
            if (xGUKey == null)
                xGUKey = this.xGUv.getRegistryKey(@"Software\Ralromex AG", true).CreateSubKey("xGU");
            xGUKey.Close();

            //Reg wird auch beim updaten geprüft deshalb wenn nicht vorhment --> eintragen
            xGUKey = this.xGUv.getRegistryKey(@"Software\Ralromex AG\xGU", true);
            // Empty placeholders for the registration values. Existing values are left untouched.
            if (xGUKey.GetValue("Reg") == null) { xGUKey.SetValue("Reg", ""); }
            if (xGUKey.GetValue("Sig") == null) { xGUKey.SetValue("Sig", ""); }
            xGUKey.Close();

            // neuen xGU-Registry (Config)
            RegistryKey _registryConfig = this.xGUv.getRegistryKey(@"Software\Ralromex AG\xGU\Config", true);
            if (_registryConfig == null)
                _registryConfig = this.xGUv.getRegistryKey(@"Software\Ralromex AG\xGU", true).CreateSubKey("Config");


            // config wird vor Benutzung erst geprüft, deshalb wenn nicht vorhanden --> immer eintragen
            // nach update will man diese Einstellungen nicht neu setzen lassen

            //  - Adressen in GU erstellt
            if (_registryConfig.GetValue("adr") == null) { _registryConfig.SetValue("adr", "0"); }
            //  - Wird genutz um einmalig beim ersten Speicher / Berechnen in Anfrage eine Meldung auszugeben wann der Nutzer überhaupt die Versionauswählen kann, welche dann der Preismatrix ensprechend anpasst 
            //  - Siehe xGUf.Berechnen und xGUf.xGU_Speichern
            if (_registryConfig.GetValue("Change_guv") == null) { _registryConfig.SetValue("Change_guv", "0"); }
            // Every value below is written only when it is missing. Running this again after an
            // update keeps the settings a user has already changed.
            if (_registryConfig.GetValue("dw") == null) { _registryConfig.SetValue("dw", "dw_dm.bt1"); }
            if (_registryConfig.GetValue("ex") == null) { _registryConfig.SetValue("ex", "0"); }
            //  - absoluter BasisPfad zur GU-Installation
            if (_registryConfig.GetValue("GU_InstPfad") == null) { _registryConfig.SetValue("GU_InstPfad", _guPfad); }
            //  - welche xGU-Version soll ok-Datei verwendet werden
            if (_registryConfig.GetValue("guv") == null) { _registryConfig.SetValue("guv", _guVersion); }
            //  - Initial einmalig gesetzt --> nach Update nicht erneut prüfen / setzen
            if (_registryConfig.GetValue("inst") == null) { _registryConfig.SetValue("inst", "0"); }
            //  - abhängig von xGU-Version 15, 17
            if (_registryConfig.GetValue("kt") == null) { _registryConfig.SetValue("kt", getGuVersionFiles(_guVersion, "kt")); }
            if (_registryConfig.GetValue("kuehlgut") == null) { _registryConfig.SetValue("kuehlgut", "0"); }
            if (_registryConfig.GetValue("laenger") == null) { _registryConfig.SetValue("laenger", "0"); }
            if (_registryConfig.GetValue("lzs") == null) { _registryConfig.SetValue("lzs", "0"); }
            if (_registryConfig.GetValue("lzsCHF") == null) { _registryConfig.SetValue("lzsCHF", "0"); }
            //  - Defaultwert wird immer von GU übersteuert
            if (_registryConfig.GetValue("mwst") == null) { _registryConfig.SetValue("mwst", this.defaultMwst); }
            if (_registryConfig.GetValue("ol") == null) { _registryConfig.SetValue("ol", "dw_ol.bt1"); }
            if (_registryConfig.GetValue("pneu") == null) { _registryConfig.SetValue("pneu", "0"); }
            if (_registryConfig.GetValue("spz") == null) { _registryConfig.SetValue("spz", "0"); }
            //  - abhängig von xGU-Version 15, 17
            if (_registryConfig.GetValue("tt") == null) { _registryConfig.SetValue("tt", getGuVersionFiles(_guVersion, "tt")); }
            if (_registryConfig.GetValue("tzs") == null) { _registryConfig.SetValue("tzs", "0"); }
            //  - absoluter Pfad inkl Dateiname zur Preismatrix -Update
            if (_registryConfig.GetValue("xGU_Pfad") == null) { _registryConfig.SetValue("xGU_Pfad", _xGUPfad); }
            //  - letzte xGU-version
            if (_registryConfig.GetValue("vers") == null) { _registryConfig.SetValue("vers", xGUv.Version); }
            // Today plus six days, written with DateTime.ToString, so the text format follows the
            // current culture.
            if (_registryConfig.GetValue("batch") == null) { _registryConfig.SetValue("batch", DateTime.Today.AddDays(6).ToString()); }
            if (_registryConfig.GetValue("updt") == null) { _registryConfig.SetValue("updt", "0"); }
            _registryConfig.Close();

            // neuen xGU-Registry (User)
            RegistryKey _registryUser = this.xGUv.getRegistryKey(@"Software\Ralromex AG\xGU\User", true);
            if (_registryUser == null)
                _registryUser = this.xGUv.getRegistryKey(@"Software\Ralromex AG\xGU", true).CreateSubKey("User");

            // User wird vor Benutzung erst geprüft, deshalb wenn nicht vorhanden --> immer eintragen
            if (_registryUser.GetValue("Version") == null) { _registryUser.SetValue("Version", ""); }
            if (_registryUser.GetValue("Firma") == null) { _registryUser.SetValue("Firma", ""); }
            if (_registryUser.GetValue("Name") == null) { _registryUser.SetValue("Name", ""); }
            if (_registryUser.GetValue("Ort") == null) { _registryUser.SetValue("Ort", ""); }
            if (_registryUser.GetValue("PLZ") == null) { _registryUser.SetValue("PLZ", ""); }
            if (_registryUser.GetValue("Strasse") == null) { _registryUser.SetValue("Strasse", ""); }
            if (_registryUser.GetValue("Tel") == null) { _registryUser.SetValue("Tel", ""); }
            if (_registryUser.GetValue("Vorname") == null) { _registryUser.SetValue("Vorname", ""); }
            if (_registryUser.GetValue("Wartung") == null) { _registryUser.SetValue("Wartung", ""); }
            if (_registryUser.GetValue("Email") == null) { _registryUser.SetValue("Email", ""); }
            _registryUser.Close();
            #endregion
            // Always true. Registry failures surface as exceptions, not as false.
            return true;
        }

        #region Online/Offline Activation/Deaktivation


        /// <summary>
        /// Verifiziert den übergebenen Lizenzkey und wenn er gültig ist, wird ein Aktivierungscode für das die angegegebene Hardware Id (Festplatten ID) 
        /// vom Lizenzmanager herausgeschickt
        /// </summary>
        /// <param name="_licKey">Lizenzkey</param>
        /// <param name="_ii">Internet-Information / eigener Schlüssel von der Anwendung</param>
        /// <returns></returns>
        internal bool onlineActivation(string _licKey, string _ii = "")
        {
            try
            {
                // Rejects an empty key before any server call.
                if (_licKey == string.Empty)
                    throw new xGUInternalException("Bitte geben Sie einen Lizenzkey ein");

                //holen Lic Infos von Server
                var licMengen = this.registrationManager.getLicData(_licKey);

                //Datensammeln für die Activierung aus GU Config und PC/RegistrationInfo
                ActivationData _data = new ActivationData();
                // The hardware id depends on the licence's umgebung, so the licence data must be
                // fetched first.
                _data.hardwareId = xGUv.getHwId(licMengen.umgebung);
                _data.lizenz = _licKey;
                _data.ofv = this.getExcelYearVersion(this.getExcelVersion());
                _data.xguV = xGUv.Version;
                // true only for the exact text "1". Any other value, or a missing one, gives
                // false.
                _data.guI = this.getRegistryEntry("Config", "inst") == "1" ? true : false;
                _data.guV = this.getRegistryEntry("Config", "guv");
                _data.guP = this.getRegistryEntry("Config", "xGU_Pfad");
                _data.username = Environment.UserName;
                _data.hostname = Environment.MachineName;

                //64/32 bit
                bool _is64Bit = !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"));
                _data.osv = new ComputerInfo().OSFullName + " (" + (_is64Bit ? "64" : "32") + "bit)";

                // Returns true only if the server verifies the activation and the stored
                // registration then passes CheckRegistration. Otherwise the result is false.
                if (this.registrationManager.Activation(_data, _ii).Verified)
                {
                    // es wird zuerst geprüft ob der serverseitig ein besserer Lic vorhanden ist anhand HardWareId
                    // ist dies dann der Fall wird die Lic von Server überschrieben
                    if (this.registrationManager.CheckRegistration(this.registrationManager.LoadRegistration()))
                    {
                        return true;
                    }
                }
            }
            catch (xGUInternalException exx)
            {
                // User-facing messages are passed on unchanged. Other errors are logged and
                // rethrown as a plain Exception that keeps only the message.
                throw (new xGUInternalException(exx.message));
            }
            catch (Exception ex)
            {
                Log.write(1, "onlineActivation", ex.Message);
                throw (new Exception(ex.Message));
            }

            return false;
        }

        /// <summary>
        ///  Holt die Customerdaten aus Dem Lic_Key @MEMO es ist wichtig zu wissen dass dass nur klappt wenn Nr. <=2 ist, bei 3 und mehr user nicht
        /// </summary>
        /// <param name="_licKey"></param>
        /// <returns></returns>
        internal bool offlineActivation(string _licKey)
        {
            try
            {
                if (_licKey == string.Empty)
                    throw new xGUInternalException("Bitte geben Sie einen Lizenzkey ein");

                //decoden des Offlinekeys, bei falschem Key Meldung ausgeben
                string json = string.Empty;
                try {
                    // The offline key is base64-encoded JSON. Any decode failure becomes the user
                    // message below.
                    json = this.registrationManager.base64_decode(_licKey);
                }
                catch
                {
                    throw new xGUInternalException("Der eingegebene Offline Lizenzkey ist nicht valid.\nBitte überprüfen Sie ob Sie den korrekten Key eingegeben haben.");
                }
                // The decoded text is deserialised as an ActivationWrapper.
                ActivationWrapper reg = this.registrationManager.FromJson<ActivationWrapper>(json);

                if (this.registrationManager.OfflineActivation(reg).Verified)
                {
                    // es wird zuerst geprüft ob der serverseitig ein besserer Lic vorhanden ist anhand HardWareId
                    // ist dies dann der Fall wird die Lic von Server überschrieben
                    if (this.registrationManager.CheckRegistration(this.registrationManager.LoadRegistration()))
                    {
                        return true;
                    }
                }
            }
            catch (xGUInternalException exx)
            {
                throw (new xGUInternalException(exx.message));
            }
            catch (Exception ex)
            {
                Log.write(1, "offlineActivation", ex.Message);
                throw (new Exception(ex.Message));
            }

            return false;
        }

        /// <summary>
        /// Holt von den Lizenzinfos die Mengen (nur online möglich)
        /// </summary>
        /// <param name="_licKey"></param>
        /// <returns></returns>
        internal LicMengen getLicInfos(string _licKey)
        {
            try
            {
                // Online only. Errors are rewrapped the same way as in onlineActivation.
                return this.registrationManager.getLicInfo(_licKey);
            }
            catch (xGUInternalException exx)
            {
                throw (new xGUInternalException(exx.message));
            }
            catch (Exception ex)
            {
                Log.write(1, "getLicInfos", ex.Message);
                throw (new Exception(ex.Message));
            }
        }

        #endregion

        /// <summary>
        /// Versionsupdate der ktFile und ttFile
        /// </summary>
        /// <param name="_guVersion">GU Version für die die Files updat</param>
        public void updateGuVersionFiles(string _guVersion)
        {
            // For a version unknown to getGuVersionFiles, both values are set to "".
            this.setRegistryEntry("Config", "kt", this.getGuVersionFiles(_guVersion, "kt"));
            this.setRegistryEntry("Config", "tt", this.getGuVersionFiles(_guVersion, "tt"));
        }

        /// <summary>
        /// Lizenz erneuern
        /// </summary>
        /// @MEMO wenn die eingetragene Lizenz serverseitig nicht mehr valide ist kommt es zu problemen... (Rekursion) deshalb muss der InternalException gefangen werden
        ///        Server kann das mit einer anderen Lizenz normal lösen. Wenn aber garkeine gültige vorhanden kommt es zu rekursion.
        ///        Sperrung wird am FE abgefangen.. trotzdem hier einfach fangen
        public bool refreshLicence()
        {
            try
            {
                LicenceData _reg = this.registrationManager.LoadRegistration();

                // Reaktivierung (wenn nicht offline wird in der Funktion geprüft)
                if (!_reg.offline)
                {
                    return this.onlineActivation(_reg.Lizenz, "refrehAktivierung");
                }
            }
            catch (xGUInternalException exx)
            {
                // Every failure is logged and turned into false, so callers such as
                // alreadyInstalled never see an exception from here.
                Log.write(1, "refreshLicenceInt", exx.Message);
                return false;
            }
            catch (Exception ex)
            {
                Log.write(1, "refreshLicence", ex.Message);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Prüfung auf Updates bzw ob registrierung vorhanden und aktuell ist
        /// </summary>
        /// <param name="_wartung">Wartung Ja/Nein</param>
        /// <returns></returns>
        public bool checkUpdate(string _wartung)
        {
            try
            {
                // holt die aktuellste Version vom Server mit den Lizenzdaten
                UpdateData checkData = this.registrationManager.checkUpdate();

                // prüfen ob die Lizenzinfos OK sind
                return this.registrationManager.checkVersionLic(xGUv.Version, checkData.xGU_Version, _wartung);
            }
            catch (xGUInternalException exx)
            {
                throw (new xGUInternalException(exx.message));
            }
            catch (Exception ex)
            {
                Log.write(1, "checkUpdate", ex.Message);
                throw (new Exception(ex.Message));
            }
        }

        /// <summary>
        /// Updatet den user der Registry
        /// </summary>
        /// <param name="_regElements"></param>
        internal void updateUserInfo(BestellungData _regElements, bool _regxGUForApplication = false)
        {
            // Overwrites all ten user values in the order createNewRegistry created them.
            this.setRegistryEntry("User", "Version", _regElements.ver.ToString());
            this.setRegistryEntry("User", "Firma", _regElements.com);
            this.setRegistryEntry("User", "Name", _regElements.nam);
            this.setRegistryEntry("User", "Ort", _regElements.ort);
            this.setRegistryEntry("User", "PLZ", _regElements.plz);
            this.setRegistryEntry("User", "Strasse", _regElements.str);
            this.setRegistryEntry("User", "Tel", _regElements.tel);
            this.setRegistryEntry("User", "Vorname", _regElements.vor);
            this.setRegistryEntry("User", "Wartung", _regElements.guW.ToString());
            this.setRegistryEntry("User", "Email", _regElements.mail.ToString());
        }

        /// <summary>
        /// Startet den Installationsprozess
        /// </summary>
        /// <returns></returns>
        public bool startInstall(bool _x64 = false)
        {
            xGUinstall install = new xGUinstall(this, _x64);
            // Modal. install.ok is read only after the dialog has closed.
            install.ShowDialog();
            return install.ok;
        }

        /// <summary>
        /// Registrierung der *.xll bzw. Link in Excel
        /// </summary>
        internal bool registerXLL(string _xllPath)
        {
            string excelVersion = this.getExcelVersion();

            // e.g. Excel version "16" gives Software\Microsoft\Office\16.0\Excel\Options under the
            // current user. If that key is missing, false is returned.
            string keyName = @"Software\Microsoft\Office\" + excelVersion + ".0" + @"\Excel\Options";

            using RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, true);
            if (key == null)
            {
                return false;
            }
            else
            {
                // max 100 Einträge erlaubt in Excel
                for (int i = 0; i < 100; i++)
                {
                    string valuenName = String.Empty;
                    if (i == 0)
                    { valuenName = "OPEN"; }
                    else
                    { valuenName = "OPEN" + i.ToString(); }

                    if (key.GetValue(valuenName) == null)
                    {
                        key.SetValue(valuenName, _xllPath);
                        return true;
                    }
                    else
                    {
                        // Exact, case-sensitive match. A path already registered in an earlier
                        // slot is not added a second time.
                        if (key.GetValue(valuenName).ToString() == _xllPath)
                            return true;
                    }
                }
            }
            // Reached only when all 100 slots are taken by other paths.
            return false;
        }

        /// <summary>
        /// Excel Version des aktuellen PC's holen
        /// Rueckgabe:Excelversion  --> 7=95,8=97,9=2000,10=2002,11=2003,12=2007,14=2010,15=2013,16=365
        /// </summary>
        /// <returns></returns>
        internal string getExcelVersion()
        {
            string _version = @"Excel.Application\CurVer";
            string _programVersion = null;

            RegistryKey key;
            key = Registry.ClassesRoot.OpenSubKey(_version, false);

            if (key != null)
            {
                // The default value looks like "Excel.Application.16", and the text after the last
                // dot, "16", is returned. If the key is missing, null is returned.
                _programVersion = (string)key.GetValue(string.Empty);
                _programVersion = _programVersion.Substring(
                   _programVersion.LastIndexOf(".") + 1);
                key.Close();
            }
            return _programVersion;
        }

        private bool grantAccess(string fullPath)
        {
            DirectoryInfo dInfo = new DirectoryInfo(fullPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            // Grants the Everyone SID read access, inherited by files and subfolders. The ini is
            // only read; NoPropagateInherit limits the inheritance to direct children only.
            dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(
                WellKnownSidType.WorldSid, null), FileSystemRights.ReadAndExecute,
                InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
            // Always true. Failures are thrown and handled by the caller's catch.
            return true;
        }
        /// Ermittelt den Pfad der xGU.ini Datei, welche durch die Installation anlegelegt wird.
        /// 
        /// <returns>Das Einstiegsverzeichnis zu den Dateien</returns>
        internal string getIniFilePath()
        {


            string basePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string xguBasePath = Path.Combine(basePath, @"Ralromex AG\xGU");
            
            try
            {
                // Rights are granted only to a directory created here. An existing directory keeps
                // its permissions.
                if (!Directory.Exists(xguBasePath)) {
                    Directory.CreateDirectory(xguBasePath);
                    grantAccess(xguBasePath);
                }

                string iniFile = xguBasePath + "\\xGU.ini";
                if (!File.Exists(iniFile))
                {
                    // A new ini file starts with just the SERVERREG section header.
                    File.WriteAllText(iniFile, @"[SERVERREG]");

                }

                return iniFile;
            }

            catch (Exception ex)
            {
                Log.write(1, "getIniFilePath", ex.Message);
                MessageBox.Show("Fehler beim Zugriff auf: " + xguBasePath, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // On any failure the error is logged and shown, and "" is returned, so callers must
            // handle an empty path.
            return "";

        }



    }
}
