/*
 * Drives the dialogs behind the xGUs macros through User.Run. Each test starts a dialog on an STA
 * thread and gives an ordered list of (form name, action) steps, which are matched one at a time
 * against the topmost visible form. The actions store what they read in local variables, and the
 * asserts check those once the dialog thread has ended. All tests share the xGU collection's
 * Installation, so the registry and the static Log flags are shared state, and tests that change
 * them restore them in finally blocks.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using xGUdll;

namespace xGU.Tests
{
    /// <summary>
    /// The dialogs the workbook macros open through xGUs, with the user's clicks played by User.Run.
    /// </summary>
    [Collection("xGU")]
    public class DialogTests
    {
        /// <summary>
        /// Find searches child controls recursively and Single throws when the name matches no
        /// control or several, so a renamed control fails the test at once; the cast throws if the
        /// control is not a CheckBox.
        /// </summary>
        static CheckBox CheckBox(Form form, string name) => (CheckBox)User.Find(form, name);
        /// <summary>
        /// Registry key whose OPEN value the install test clears first and then expects to hold the
        /// add-in load command.
        /// </summary>
        const string ExcelOptions = @"Software\Microsoft\Office\16.0\Excel\Options";

        [Fact]
        public void startInfo_shows_no_registration_and_its_Log_button_switches_logging()
        {
            // Written inside the step lambdas on the dialog thread; User.Run joins that thread
            // before the asserts read them. updateShown starts true, so Assert.False passes only
            // after the step has really read the link's visibility.
            string[] licenceLabels = null;
            bool updateShown = true;
            try
            {
                // The order matters: btn_log opens xGULog modally on top of xGUinfo, and closing
                // it brings xGUinfo back as the topmost form, whose Close ends startInfo.
                User.Run(() => new xGUs().startInfo(),
                    ("xGUinfo", f =>
                    {
                        licenceLabels = new[] { "lbl_orderProcess", "lbl_umgebung", "lbl_registriertFuer", "lbl_gueltigBis", "lbl_wartung", "lbl_verbindung" }
                            .Select(name => User.Find(f, name).Text).ToArray();
                        updateShown = User.Find(f, "lil_update").Visible;
                        // The click runs the modal xGULog inside this step. User.Run clears its
                        // pending flag before calling the action, so the timer keeps ticking in
                        // the nested message loop and finds xGULog for the next step.
                        User.Click(f, "btn_log");
                    }),
                    ("xGULog", f =>
                    {
                        // chk_logActive is checked before chk_exLog; the next test shows that
                        // extended logging is forced off while logging is off.
                        CheckBox(f, "chk_logActive").Checked = true;
                        CheckBox(f, "chk_exLog").Checked = true;
                        User.Click(f, "btn_close");
                    }),
                    ("xGUinfo", f => f.Close()));

                Assert.All(licenceLabels, text => Assert.Equal("Keine Registrierung", text));
                // the licence server refused the update check
                Assert.False(updateShown);
                // Log.log and Log.exLog are static, so the checkbox changes outlive the dialog and
                // are visible here.
                Assert.True(Log.log && Log.exLog);
            }
            finally
            {
                // Resets the static flags so that other tests in the collection start with logging
                // off.
                Log.log = Log.exLog = false;
            }
        }

        [Fact]
        public void xGULog_keeps_extended_logging_off_while_logging_is_off()
        {
            bool exLogBox = true;
            User.Run(() => new xGULog().ShowDialog(),
                ("xGULog", f =>
                {
                    CheckBox(f, "chk_logActive").Checked = true;
                    CheckBox(f, "chk_exLog").Checked = true;
                    // Unchecking logging after both boxes were checked must also clear the
                    // extended box, which the step reads before closing.
                    CheckBox(f, "chk_logActive").Checked = false;
                    exLogBox = CheckBox(f, "chk_exLog").Checked;
                    User.Click(f, "btn_close");
                }));

            Assert.False(exLogBox);
            Assert.False(Log.log);
            Assert.False(Log.exLog);
        }

        [Fact]
        public void startRegister_ends_each_action_in_the_answer_of_the_licence_server()
        {
            // One variable per message box, read with User.Message before the box is closed.
            string emptyKey = null, order = null, delete = null;
            // Three actions each end in a message box: an empty key, an order with a company name,
            // and a delete. The delete first asks for confirmation, which the step answers with
            // Yes.
            User.Run(() => new xGUs().startRegister(),
                ("xGUr", f => User.Click(f, "btn_lizenzEingeben")),
                ("MessageBox", f => { emptyKey = User.Message(f); f.Close(); }),
                ("xGUr", f =>
                {
                    User.Find(f, "txt_firma").Text = "Muster AG";
                    User.Click(f, "btn_lizenzBestellen");
                }),
                ("MessageBox", f => { order = User.Message(f); f.Close(); }),
                ("xGUr", f => User.Click(f, "btn_lizenzLoeschen")),
                ("MessageBox", f => f.DialogResult = DialogResult.Yes),
                ("MessageBox", f => { delete = User.Message(f); f.Close(); }),
                ("xGUr", f => f.Close()));

            // The empty-key message comes from the dialog itself, before any server call.
            Assert.Equal("Bitte geben Sie einen Lizenzkey ein", emptyKey);
            Assert.Equal(Installation.Refusal, order);
            // a refused order stores no address
            Assert.Equal("", new xGUs().getRegistryEntry("User", "Firma"));
            Assert.Equal(Installation.Refusal, delete);
        }

        [Theory]
        [InlineData(false, "xGUExF.xll")]
        [InlineData(true, "xGUExFx64.xll")]
        public void startInstall_installs_from_the_setup_folder_and_offers_the_licence_of_xGU_ini(bool x64, string addIn)
        {
            xGUs xGUs = new xGUs();
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Ralromex AG\xGU", false);
            using (RegistryKey options = Registry.CurrentUser.OpenSubKey(ExcelOptions, true)) options.DeleteValue("OPEN", false);
            string vorlagen = Path.Combine(Installation.AppData, "xGU", "Vorlagen");
            if (Directory.Exists(vorlagen)) Directory.Delete(vorlagen, true);
            string licences = null, activation = null;
            bool installed = false;

            // startInstall runs on the dialog thread, and its return value is stored in installed
            // for the asserts.
            User.Run(() => installed = xGUs.startInstall(x64),
                ("xGUinstall", f => User.Click(f, "btn_install")),
                ("xGUinstallAkt", f =>
                {
                    // The licence count is read from the activation dialog before btn_aktivate
                    // sends the refused request.
                    licences = User.Find(f, "txt_anzahlLizenzen").Text;
                    User.Click(f, "btn_aktivate");
                }),
                ("MessageBox", f => { activation = User.Message(f); f.Close(); }));

            Assert.True(installed);
            Assert.Equal("0", licences);
            Assert.Equal(Installation.Refusal, activation);
            Assert.Equal(Installation.InstPath, xGUs.getRegistryEntry("Config", "xGU_Pfad"));
            Assert.Equal(Installation.InstPath, xGUs.getRegistryEntry("Config", "GU_InstPfad"));
            // guv 2027 comes with the file names kt and tt ending in 27, as the asserts for the
            // 2025 change below also show.
            Assert.Equal("2027", xGUs.getRegistryEntry("Config", "guv"));
            Assert.Equal("dw_kt27.bt1", xGUs.getRegistryEntry("Config", "kt"));
            Assert.Equal("dw_tt27.bt1", xGUs.getRegistryEntry("Config", "tt"));
            Assert.Equal("0", xGUs.getRegistryEntry("Config", "inst"));
            Assert.NotNull(xGUs.getRegistryKey(@"Software\Ralromex AG\xGU\User", false).GetValue("Firma"));
            // The templates folder was deleted before the run, so the eight files are those the
            // install copied.
            Assert.Equal(8, Directory.GetFiles(vorlagen).Length);
            // For x64 the expected value is /R followed by the quoted path InstPath +
            // "xGUExFx64.xll".
            Assert.Equal("/R \"" + Installation.InstPath + addIn + "\"", Registry.CurrentUser.OpenSubKey(ExcelOptions).GetValue("OPEN"));
        }

        [Fact]
        public void startInstall_when_installed_reconfigures_the_GU_version()
        {
            xGUs xGUs = new xGUs();
            // Starts true, so Assert.False proves that startInstall returned false.
            bool installed = true;
            string noVersion = null;
            try
            {
                User.Run(() => installed = xGUs.startInstall(),
                    ("xGUinstall", f =>
                    {
                        CheckBox(f, "chb_specialGUVersion").Checked = true;
                        User.Find(f, "txt_installPathGU").Text = Installation.InstPath;
                        ((ComboBox)User.Find(f, "cbo_guVersion")).SelectedIndex = -1;
                        User.Click(f, "btn_install");
                    }),
                    ("MessageBox", f => { noVersion = User.Message(f); f.Close(); }),
                    ("xGUinstall", f =>
                    {
                        // This assert runs inside a step. User.Run catches its exception and
                        // rethrows it after the run, so a changed guv fails the test.
                        Assert.Equal("2027", xGUs.getRegistryEntry("Config", "guv"));
                        ((ComboBox)User.Find(f, "cbo_guVersion")).SelectedItem = "2025";
                        User.Click(f, "btn_install");
                    }));

                Assert.Equal("Bitte wählen Sie die GU Version aus", noVersion);
                Assert.False(installed);
                Assert.Equal("2025", xGUs.getRegistryEntry("Config", "guv"));
                Assert.Equal("dw_kt25.bt1", xGUs.getRegistryEntry("Config", "kt"));
                Assert.Equal("dw_tt25.bt1", xGUs.getRegistryEntry("Config", "tt"));
                // inst and Change_guv are set to 1 by a reconfiguration, while a fresh install
                // leaves inst at 0.
                Assert.Equal("1", xGUs.getRegistryEntry("Config", "inst"));
                Assert.Equal("1", xGUs.getRegistryEntry("Config", "Change_guv"));
            }
            finally
            {
                // Restores the 2027 version, its file names and inst for the other tests.
                xGUs.setRegistryEntry("Config", "guv", "2027");
                xGUs.updateGuVersionFiles("2027");
                xGUs.setRegistryEntry("Config", "inst", "0");
            }
        }

        [Fact]
        public void startOrtSuche_narrows_the_hits_as_text_is_typed_and_returns_the_PLZ_taken()
        {
            string[] lau = null, lause = null;
            string plz = null;
            User.Run(() => plz = new xGUs().startOrtSuche(),
                ("xGUsearch", f =>
                {
                    // Gives the dialog's private xGUf a full licence (oProcess 0) through
                    // reflection, so the search returns hits.
                    xGUf search = (xGUf)f.GetType().GetField("xGUf", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    Installation.Licence(search.xGUi, 0);
                    var list = (ListBox)User.Find(f, "lsb_result");
                    User.Find(f, "txt_searchBox").Text = "Lau";
                    // The list is read in the same step, right after each change to the text.
                    lau = list.Items.Cast<object>().Select(item => item.ToString()).ToArray();
                    User.Find(f, "txt_searchBox").Text = "Lause";
                    lause = list.Items.Cast<object>().Select(item => item.ToString()).ToArray();
                    // nothing selected: the first hit is taken
                    User.Click(f, "btn_take");
                }));

            Assert.Equal(new[] { "100300 Lausanne", "101100 Lausanne", "441500 Lausen" }, lau);
            Assert.Equal(new[] { "441500 Lausen" }, lause);
            // The first hit "441500 Lausen" is taken, and only its PLZ part is returned.
            Assert.Equal("441500", plz);

            // text typed and deleted again leaves no hit to take
            User.Run(() => plz = new xGUs().startOrtSuche(),
                ("xGUsearch", f =>
                {
                    User.Find(f, "txt_searchBox").Text = "Lau";
                    User.Find(f, "txt_searchBox").Text = "";
                    User.Click(f, "btn_take");
                }));
            // An empty search box leaves the list empty, so btn_take returns an empty string.
            Assert.Equal("", plz);
        }
    }
}
