/*
 * Builds a settings dialog for the xGU folder, an optional separate GU folder and a GU version,
 * and stores the choices through the shared xGUs object. The constructor prefills the fields from
 * stored registry values. The save button runs initFirstRun, which always calls checkPfad first;
 * checkPfad validates the folders and fills the XLL registration argument. A first installation
 * then creates the registry entries, registers the XLL, copies templates, may open the activation
 * dialog and writes the version settings. A reconfiguration only rewrites the two paths and the
 * version settings. The ok property carries the result from step to step and is reset on each
 * save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace xGUdll
{
    /// <summary>
    /// Setup dialog for the install folders and the GU version. It writes its settings to the
    /// registry "Config" section. On a first installation it also copies the templates and offers
    /// license activation.
    /// </summary>
    class xGUinstall : Form
    {
        /// <summary>
        /// Shared helper passed in by the caller; every registry, version, XLL and file lookup in
        /// this dialog goes through it.
        /// </summary>
        xGUs xGUs;
        /// <summary>
        /// This is true only when a first installation passed every step. The reconfiguration path
        /// always leaves it false.
        /// </summary>
        public bool ok { get; set; }
        /// <summary>
        /// Filled only by checkPfad when the XLL file is found, and passed to registerXLL. For
        /// example, the folder "C:\xGU\" with x64 set gives /R "C:\xGU\xGUExFx64.xll".
        /// </summary>
        string xguPathXLL = String.Empty;
        /// <summary>
        /// When true, checkPfad looks for the XLL name with the "x64" suffix, so xGUExFx64.xll is
        /// required instead of xGUExF.xll.
        /// </summary>
        bool x64 = false;

        public xGUinstall(xGUs _xGUs, bool _x64 = false)
        {
            // This must run before InitializeComponent so the controls are created with visual
            // styles.
            Application.EnableVisualStyles();

            InitializeComponent();

            xGUs = _xGUs;

            // The stored version is read before the list is filled so the matching entry can be
            // preselected. If no entry matches exactly, nothing is selected and cbo_guVersion.Text
            // stays empty.
            string guv = xGUs.getRegistryEntry("Config", "guv");
            x64 = _x64;

            // The list index i must match the combo box index, because SelectedIndex is set from
            // it.
            for (int i = 0; i < xGUs.getGUversions().Count; i++)
            {
                string c = xGUs.getGUversions()[i];
                cbo_guVersion.Items.Add(c);
                // If the stored value appears more than once, the later index wins, because each
                // match overwrites SelectedIndex.
                if (c == guv) cbo_guVersion.SelectedIndex = i;
            }

            if (xGUs.alreadyInstalled())
            {
                // The stored path is shown as it is; checkPfad later appends file names to it
                // directly.
                txt_installPathXGU.Text = xGUs.getRegistryEntry("Config", "xGU_Pfad");
                // The GU path and the checkbox are restored only when "inst" is "1". Otherwise the
                // checkbox stays unchecked and the GU group stays disabled.
                if (xGUs.getRegistryEntry("Config", "inst") == "1")
                {
                    txt_installPathGU.Text = xGUs.getRegistryEntry("Config", "GU_InstPfad");
                    if (txt_installPathGU.Text != "")
                    {
                        grp_specialGUVersion.Enabled = true;
                        // Setting Checked raises chb_specialGUVersion_CheckedChanged, which writes
                        // "inst" = "1" to the registry while the dialog is still opening.
                        chb_specialGUVersion.Checked = true;
                    }
                }
            }
            else
            {
                // A new installation starts from the default install path rather than a registry
                // value.
                txt_installPathXGU.Text = xGUdll.xGUs.getXGUInstallationPath();
            }
        }

        private void btn_install_Click(object sender, EventArgs e)
        {
            initFirstRun();
        }

        private void initFirstRun()
        {
            // checkPfad only ever clears ok, so it has to start as true on every save.
            ok = true;

            if (!xGUs.alreadyInstalled())
            {
                // Besides validating, this sets xguPathXLL, which registerXLL uses below.
                checkPfad();

                if (ok)
                {
                    // With the special version unchecked, the xGU folder is also stored as the GU
                    // folder.
                    if (!xGUs.createNewRegistry(txt_installPathXGU.Text, chb_specialGUVersion.Checked ? txt_installPathGU.Text : txt_installPathXGU.Text, cbo_guVersion.Text))
                    {
                        ok = false;
                        MessageBox.Show("xGU konnte nicht installiert werden", "xGU", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        xGUs.registerXLL(xguPathXLL);
                }

                if (ok)
                {
                    // The destination is always <roaming application data>\xGU\Vorlagen, whatever
                    // install folder was chosen.
                    string templatesDstPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"xGU\Vorlagen");
                    bool overwriteDstFiles = false;

                    if (Directory.Exists(templatesDstPath))
                    {
                        // Answering No keeps the existing templates. The copy loop then only adds
                        // the missing ones.
                        if (MessageBox.Show("Sie verwenden bereits xGU Vorlagen.\nDürfen diese durch neue ersetzt werden?", "Vorlagen überschreiben?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) overwriteDstFiles = true;
                    }
                    else
                    {
                        // A newly created folder has nothing to overwrite, so every template is
                        // copied without asking.
                        overwriteDstFiles = true;
                        Directory.CreateDirectory(templatesDstPath);
                    }

                    // Only these names are copied. Other files in the source folder are ignored.
                    List<string> templates = new List<string>()
                    { 
                        "xGU_01_Einführung.xlsx", 
                        "xGU_02_Tarif Matrix.xlsx", 
                        "xGU_03_Tarif Zonen.xlsx", 
                        "xGU_04_Transport Offerte.xlsx", 
                        "xGU_05_Distanz Matrix.xlsx", 
                        "xGU_06_Transport Abrechnung.xlsx", 
                        "xGU_07_Tour Nachkalkulation.xlsx", 
                        "xGU_08_Erweiterte Transport Abrechnung.xlsx" 
                    };

                    // This is read after createNewRegistry, so it is the path just written. The
                    // stored path must end in a backslash because file names are appended
                    // directly.
                    string templatesSrcPath = xGUs.getRegistryEntry("Config", "xGU_Pfad") + "Vorlagen\\";

                    // If the source folder is missing, ok becomes false. The activation step is
                    // then skipped, but updateGUVersion still runs and the dialog stays open.
                    if (Directory.Exists(templatesSrcPath))
                    {
                        for (int i = 0; i < templates.Count; i++)
                        {
                            string templatesSrc = templatesSrcPath + templates[i];

                            // A template is copied when overwriting is allowed or it is missing
                            // from the profile. A user who declines only receives missing
                            // templates. Each listed file must exist in the source folder.
                            if (overwriteDstFiles || !File.Exists(Path.Combine(templatesDstPath, Path.GetFileName(templatesSrc))))
                                File.Copy(templatesSrc, Path.Combine(templatesDstPath, Path.GetFileName(templatesSrc)), true);
                        }
                    }
                    else
                    {
                        ok = false;
                        MessageBox.Show("xGU Vorlagen konnten nicht installiert werden.", "xGU", MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                    }
                }

                if (ok)
                {
                    // The key comes from the LIC entry of the SERVERREG section in the settings
                    // file that xGUs names.
                    IniParser ini = new IniParser(xGUs.getIniFilePath());
                    string licenceKey = ini.GetSetting("SERVERREG", "LIC");
                    // If the key is null, the activation dialog is skipped. Installation still
                    // counts as successful.
                    if (licenceKey != null)
                    {
                        xGUinstallAkt aktivierung = new xGUinstallAkt(xGUs, licenceKey);
                        // ShowDialog blocks until the activation dialog closes. Its outcome does
                        // not change ok.
                        aktivierung.ShowDialog();
                    }
                }

                // This runs even if an earlier step set ok to false, so the version settings are
                // written either way.
                updateGUVersion();

                // On any failure the dialog stays open, so the user can correct the input and save
                // again.
                if(ok) Close();
            }
            else
            {
                // Reconfiguration skips registry creation, XLL registration, template copying and
                // activation.
                checkPfad();
                if (ok)
                {
                    // This uses the same fallback as a first installation: without a special
                    // version, the GU folder is the xGU folder.
                    xGUs.setRegistryEntry("Config", "GU_InstPfad", chb_specialGUVersion.Checked ? txt_installPathGU.Text : txt_installPathXGU.Text);
                    xGUs.setRegistryEntry("Config", "xGU_Pfad", txt_installPathXGU.Text);

                    updateGUVersion();

                    // ok is cleared before closing, so a caller cannot mistake reconfiguration for
                    // a first installation.
                    ok = false; 
                    // The dialog closes only when checkPfad passed. Otherwise its warnings were
                    // shown and the user can retry.
                    Close();
                }
            }
        }

        /// <summary>
        /// Both branches set "Change_guv" to "1". Only "inst" and the chosen version differ.
        /// </summary>
        private void updateGUVersion()
        {
            if (chb_specialGUVersion.Checked)
            {
                // On the reconfiguration path, checkPfad has already rejected an empty version. On
                // the first-install path this also runs after a failed check, so the text may be
                // empty.
                xGUs.setRegistryEntry("Config", "guv", cbo_guVersion.Text);
                xGUs.updateGuVersionFiles(cbo_guVersion.Text);
                xGUs.setRegistryEntry("Config", "Change_guv", "1");
                xGUs.setRegistryEntry("Config", "inst", "1");
            }
            else
            {
                // Without a special version, the first entry is used. getGUversions must return at
                // least one entry here.
                xGUs.setRegistryEntry("Config", "guv", xGUs.getGUversions()[0]);
                xGUs.updateGuVersionFiles(xGUs.getGUversions()[0]);
                xGUs.setRegistryEntry("Config", "Change_guv", "1");
                xGUs.setRegistryEntry("Config", "inst", "0");
            }
        }

        /// <summary>
        /// ok is only ever set to false here, so callers must set it to true beforehand. Both text
        /// boxes must end in a backslash because file names are appended without a separator.
        /// The special version needs a GU version chosen in the list.
        /// </summary>
        private void checkPfad()
        {
            // The checks do not stop at the first failure. Each failing check shows its own
            // message, so a single save can raise several warnings.
            if (chb_specialGUVersion.Checked)
            {
                if (cbo_guVersion.Text == "")
                {
                    ok = false;
                    MessageBox.Show("Bitte wählen Sie die GU Version aus", "xGU", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // For example, "D:\GU\" requires both "D:\GU\dw_dm.bt1" and "D:\GU\dw_ol.bt1" to
                // exist.
                if (txt_installPathGU.Text != "")
                {
                    try
                    {
                        // A GU folder counts as valid only if both of these files are present.
                        if (!File.Exists(txt_installPathGU.Text + "dw_dm.bt1") || !File.Exists(txt_installPathGU.Text + "dw_ol.bt1"))
                        {
                            ok = false;
                            MessageBox.Show("Das gewählte GU Verzeichniss ist nicht korrekt oder es fehlen benötigte Daten.", "xGU", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    catch (Exception ex)
                    {
                        ok = false;
                        Log.write(1, "checkPfad", ex.Message);
                        MessageBox.Show("xGU hat im angegebenen GU-Verzeichniss keine Leserechte", "xGU", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    ok = false;
                    MessageBox.Show("Bitte geben Sie den Installationspfad zum GU Verzeichniss an", "xGU", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The xGU folder is checked even when the GU checks above have already failed.
            if (txt_installPathXGU.Text != "")
            {
                try
                {
                    string x64st = String.Empty;
                    if (x64) x64st = "x64";
                    if (File.Exists(txt_installPathXGU.Text + "xGUExF" + x64st + ".xll"))
                    {
                        // This is the only place that fills xguPathXLL. ok may still be false from
                        // the GU checks.
                        xguPathXLL="/R \"" + txt_installPathXGU.Text + "xGUExF" + x64st + ".xll\"";

                        return;
                    }
                    else
                    {
                        ok = false;
                        MessageBox.Show("Das gewählte xGU Verzeichniss ist nicht korrekt oder es fehlen benötigte Daten.", "xGU", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    ok = false;
                    Log.write(1, "checkPfad", ex.Message);
                    MessageBox.Show("xGU hat im angegebenen xGU-Verzeichniss keine Leserechte", "xGU", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                ok = false;
                MessageBox.Show("Bitte geben Sie den Installationspfad zum xGU Verzeichniss an", "xGU", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// This also fires when the constructor sets Checked, so the registry write happens before
        /// the dialog is shown.
        /// </summary>
        private void chb_specialGUVersion_CheckedChanged(object sender, EventArgs e)
        {
            grp_specialGUVersion.Enabled = chb_specialGUVersion.Checked;
            // The registry is updated on every toggle, even if the dialog is closed without
            // saving.
            xGUs.setRegistryEntry("Config", "inst", chb_specialGUVersion.Checked ? "1" : "0");
        }


        /// <summary>
        /// fbd1 is shared with the xGU search button. If the text box is empty, the browser opens
        /// at whatever folder fbd1 last held, which may be the other path.
        /// </summary>
        private void btn_installPathSearch_Click(object sender, EventArgs e)
        {
            if (txt_installPathGU.Text != "") fbd1.SelectedPath = txt_installPathGU.Text;
            if (fbd1.ShowDialog() == DialogResult.OK)
            {
                // The trailing backslash lets checkPfad and the registry paths append file names
                // directly.
                txt_installPathGU.Text = fbd1.SelectedPath + "\\";
            }
        }

        /// <summary>
        /// Both path text boxes are disabled in InitializeComponent, so the search buttons are the
        /// only way to change the paths.
        /// </summary>
        private void btn_installPathSearchXGU_Click(object sender, EventArgs e)
        {
            if (txt_installPathXGU.Text != "") fbd1.SelectedPath = txt_installPathXGU.Text;
            if (fbd1.ShowDialog() == DialogResult.OK)
            {
                txt_installPathXGU.Text = fbd1.SelectedPath + "\\";
            }
        }

        #region GUI
        System.ComponentModel.IContainer components = null;
        TextBox txt_installPathGU;
        Button btn_installPathSearchGU;
        ComboBox cbo_guVersion;
        Label lbl_info3;
        Label lbl_info2;
        Label lbl_info1;
        Button btn_install;
        FolderBrowserDialog fbd1;
        Label lbl_info4;
        Button btn_installPathSearchXGU;
        TextBox txt_installPathXGU;
        GroupBox grp_specialGUVersion;
        CheckBox chb_specialGUVersion;
        Button btn_help;

        /// <summary>
        /// components is disposed only when it has been set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void xGUinstall_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The GU path, its search button and the version list sit inside grp_specialGUVersion,
        /// which starts disabled. The list uses DropDownList style, so its Text is either one of
        /// the items or empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_installPathGU = new System.Windows.Forms.TextBox();
            this.btn_installPathSearchGU = new System.Windows.Forms.Button();
            this.cbo_guVersion = new System.Windows.Forms.ComboBox();
            this.lbl_info3 = new System.Windows.Forms.Label();
            this.lbl_info2 = new System.Windows.Forms.Label();
            this.lbl_info1 = new System.Windows.Forms.Label();
            this.btn_install = new System.Windows.Forms.Button();
            this.fbd1 = new System.Windows.Forms.FolderBrowserDialog();
            this.lbl_info4 = new System.Windows.Forms.Label();
            this.btn_installPathSearchXGU = new System.Windows.Forms.Button();
            this.txt_installPathXGU = new System.Windows.Forms.TextBox();
            this.grp_specialGUVersion = new System.Windows.Forms.GroupBox();
            this.chb_specialGUVersion = new System.Windows.Forms.CheckBox();
            this.btn_help = new System.Windows.Forms.Button();
            this.grp_specialGUVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_installPathGU
            // 
            this.txt_installPathGU.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_installPathGU.Enabled = false;
            this.txt_installPathGU.Location = new System.Drawing.Point(168, 19);
            this.txt_installPathGU.Name = "txt_installPathGU";
            this.txt_installPathGU.Size = new System.Drawing.Size(385, 20);
            this.txt_installPathGU.TabIndex = 12;
            // 
            // btn_installPathSearchGU
            // 
            this.btn_installPathSearchGU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_installPathSearchGU.Location = new System.Drawing.Point(559, 19);
            this.btn_installPathSearchGU.Name = "btn_installPathSearchGU";
            this.btn_installPathSearchGU.Size = new System.Drawing.Size(57, 20);
            this.btn_installPathSearchGU.TabIndex = 17;
            this.btn_installPathSearchGU.Text = "suchen";
            this.btn_installPathSearchGU.UseVisualStyleBackColor = true;
            this.btn_installPathSearchGU.Click += new System.EventHandler(this.btn_installPathSearch_Click);
            // 
            // cbo_guVersion
            // 
            this.cbo_guVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_guVersion.FormattingEnabled = true;
            this.cbo_guVersion.Location = new System.Drawing.Point(168, 45);
            this.cbo_guVersion.Name = "cbo_guVersion";
            this.cbo_guVersion.Size = new System.Drawing.Size(138, 21);
            this.cbo_guVersion.TabIndex = 19;
            // 
            // lbl_info3
            // 
            this.lbl_info3.AutoSize = true;
            this.lbl_info3.Location = new System.Drawing.Point(5, 48);
            this.lbl_info3.Name = "lbl_info3";
            this.lbl_info3.Size = new System.Drawing.Size(64, 13);
            this.lbl_info3.TabIndex = 18;
            this.lbl_info3.Text = "GU Version:";
            // 
            // lbl_info2
            // 
            this.lbl_info2.AutoSize = true;
            this.lbl_info2.Location = new System.Drawing.Point(5, 23);
            this.lbl_info2.Name = "lbl_info2";
            this.lbl_info2.Size = new System.Drawing.Size(142, 13);
            this.lbl_info2.TabIndex = 20;
            this.lbl_info2.Text = "GU Installationsverzeichniss:";
            // 
            // lbl_info1
            // 
            this.lbl_info1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_info1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info1.Location = new System.Drawing.Point(12, 9);
            this.lbl_info1.Name = "lbl_info1";
            this.lbl_info1.Size = new System.Drawing.Size(590, 23);
            this.lbl_info1.TabIndex = 21;
            this.lbl_info1.Text = "Grundeinstellungen für xGU Excel AddIn";
            this.lbl_info1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_install
            // 
            this.btn_install.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_install.Location = new System.Drawing.Point(559, 176);
            this.btn_install.Name = "btn_install";
            this.btn_install.Size = new System.Drawing.Size(75, 21);
            this.btn_install.TabIndex = 22;
            this.btn_install.Text = "Speichern";
            this.btn_install.UseVisualStyleBackColor = true;
            this.btn_install.Click += new System.EventHandler(this.btn_install_Click);
            // 
            // lbl_info4
            // 
            this.lbl_info4.AutoSize = true;
            this.lbl_info4.Location = new System.Drawing.Point(12, 42);
            this.lbl_info4.Name = "lbl_info4";
            this.lbl_info4.Size = new System.Drawing.Size(147, 13);
            this.lbl_info4.TabIndex = 25;
            this.lbl_info4.Text = "xGU Installationsverzeichniss:";
            // 
            // btn_installPathSearchXGU
            // 
            this.btn_installPathSearchXGU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_installPathSearchXGU.Location = new System.Drawing.Point(577, 38);
            this.btn_installPathSearchXGU.Name = "btn_installPathSearchXGU";
            this.btn_installPathSearchXGU.Size = new System.Drawing.Size(57, 20);
            this.btn_installPathSearchXGU.TabIndex = 24;
            this.btn_installPathSearchXGU.Text = "suchen";
            this.btn_installPathSearchXGU.UseVisualStyleBackColor = true;
            this.btn_installPathSearchXGU.Click += new System.EventHandler(this.btn_installPathSearchXGU_Click);
            // 
            // txt_installPathXGU
            // 
            this.txt_installPathXGU.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_installPathXGU.Enabled = false;
            this.txt_installPathXGU.Location = new System.Drawing.Point(175, 38);
            this.txt_installPathXGU.Name = "txt_installPathXGU";
            this.txt_installPathXGU.Size = new System.Drawing.Size(396, 20);
            this.txt_installPathXGU.TabIndex = 23;
            // 
            // grp_specialGUVersion
            // 
            this.grp_specialGUVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grp_specialGUVersion.Controls.Add(this.txt_installPathGU);
            this.grp_specialGUVersion.Controls.Add(this.btn_installPathSearchGU);
            this.grp_specialGUVersion.Controls.Add(this.lbl_info3);
            this.grp_specialGUVersion.Controls.Add(this.cbo_guVersion);
            this.grp_specialGUVersion.Controls.Add(this.lbl_info2);
            this.grp_specialGUVersion.Enabled = false;
            this.grp_specialGUVersion.Location = new System.Drawing.Point(12, 88);
            this.grp_specialGUVersion.Name = "grp_specialGUVersion";
            this.grp_specialGUVersion.Size = new System.Drawing.Size(622, 74);
            this.grp_specialGUVersion.TabIndex = 27;
            this.grp_specialGUVersion.TabStop = false;
            this.grp_specialGUVersion.Text = "ASTAG GU Version";
            // 
            // chb_specialGUVersion
            // 
            this.chb_specialGUVersion.AutoSize = true;
            this.chb_specialGUVersion.Location = new System.Drawing.Point(12, 65);
            this.chb_specialGUVersion.Name = "chb_specialGUVersion";
            this.chb_specialGUVersion.Size = new System.Drawing.Size(125, 17);
            this.chb_specialGUVersion.TabIndex = 28;
            this.chb_specialGUVersion.Text = "Spezielle GU Version";
            this.chb_specialGUVersion.UseVisualStyleBackColor = true;
            this.chb_specialGUVersion.CheckedChanged += new System.EventHandler(this.chb_specialGUVersion_CheckedChanged);
            // 
            // btn_help
            // 
            this.btn_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_help.FlatAppearance.BorderSize = 0;
            this.btn_help.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.btn_help.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_help.Image = global::xGUdll.Properties.Resources.help_24x24;
            this.btn_help.Location = new System.Drawing.Point(12, 173);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(26, 26);
            this.btn_help.TabIndex = 29;
            this.btn_help.UseVisualStyleBackColor = true;
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // xGUinstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 208);
            this.Controls.Add(this.btn_help);
            this.Controls.Add(this.chb_specialGUVersion);
            this.Controls.Add(this.grp_specialGUVersion);
            this.Controls.Add(this.lbl_info4);
            this.Controls.Add(this.btn_installPathSearchXGU);
            this.Controls.Add(this.txt_installPathXGU);
            this.Controls.Add(this.btn_install);
            this.Controls.Add(this.lbl_info1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "xGUinstall";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "xGU Konfiguration";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.xGUinstall_Load);
            this.grp_specialGUVersion.ResumeLayout(false);
            this.grp_specialGUVersion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void btn_help_Click(object sender, EventArgs e)
        {
            // The help file is taken from the default install path, not from the folder chosen in
            // this dialog.
            Help.ShowHelp(null, (xGUdll.xGUs.getXGUInstallationPath() + "xgu_help.chm"), "Einstellungen.html");
        }
    }
}
