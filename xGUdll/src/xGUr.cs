/*
 * Windows Forms dialog that shows the stored licence registration and lets the user activate a
 * key, order a licence or a trial licence, or delete this machine's activation. The constructor
 * fills the licence-type list, prefills the contact fields from the "User" registry section
 * through xGUs, and then loads the registration. The click handlers call xGUs for activation and
 * RegistrationManager for orders, reorders and deletion. The shared field lic holds the last
 * loaded registration and is reloaded after activation or deletion. Errors from every handler are
 * reported through fehlerAnzeigen.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;

namespace xGUdll
{
    /// <summary>
    /// Registrierungsdialog: Lizenz eingeben (online/offline), Lizenz oder Testlizenz bestellen und
    /// die Aktivierung dieses Rechners löschen.
    /// </summary>
    internal class xGUr : Form
    {
        /// <summary>
        /// Supplied by the caller; gives registry access, activation and Excel version data.
        /// </summary>
        xGUs xGUs;
        /// <summary>
        /// The same instance is handed to registrationManager, so both use one source for
        /// environment names, hardware ID and version.
        /// </summary>
        xGUv xGUv = new xGUv();
        RegistrationManager registrationManager;
        /// <summary>
        /// Set only by registrierungAnzeigen; bestellen and the delete handler read it, and the
        /// constructor's call fills it before any button can be clicked.
        /// </summary>
        LicenceData lic;

        public xGUr(xGUs _xGUs)
        {
            InitializeComponent();

            xGUs = _xGUs;
            // Must be created before registrierungAnzeigen runs, because that method calls
            // LoadRegistration on it.
            registrationManager = new RegistrationManager(xGUv);

            // Lizenzarten in der Reihenfolge der Codes von getxGUEnv (0 Einzelplatz, 1 Volumenlizenz, 2 ERP)
            for (int i = 0; i < 3; i++)
                cbo_lizenzArt.Items.Add(xGUv.getxGUEnv(i.ToString()));
            // Preselecting the first entry means bestellen reads index 0, not -1, when the user
            // picks nothing.
            cbo_lizenzArt.SelectedIndex = 0;

            txt_firma.Text = xGUs.getRegistryEntry("User", "Firma");
            txt_name.Text = xGUs.getRegistryEntry("User", "Name");
            txt_vorname.Text = xGUs.getRegistryEntry("User", "Vorname");
            txt_strasse.Text = xGUs.getRegistryEntry("User", "Strasse");
            txt_plz.Text = xGUs.getRegistryEntry("User", "PLZ");
            txt_ort.Text = xGUs.getRegistryEntry("User", "Ort");
            txt_tel.Text = xGUs.getRegistryEntry("User", "Tel");
            txt_email.Text = xGUs.getRegistryEntry("User", "Email");
            // updateUserInfo speichert Wartung als bool.ToString()
            chb_wartung.Checked = xGUs.getRegistryEntry("User", "Wartung") == true.ToString();

            // Runs last so that lic is populated before any handler can use it.
            registrierungAnzeigen();
        }

        /// <summary>
        /// Gespeicherte Registrierung laden und anzeigen
        /// </summary>
        private void registrierungAnzeigen()
        {
            // Reloaded on every call, so the labels and lic follow changes made by activation or
            // deletion.
            lic = registrationManager.LoadRegistration();
            pic_ok.Visible = lic.Verified;
            if (lic.Verified)
            {
                lbl_lizenzKey.Text = lic.Lizenz;
                // Both codes are mapped to display names and joined, giving text of the form
                // environment name, " / ", order-process name.
                lbl_lizenzArt.Text = xGUv.getxGUEnv(lic.umgebung) + " / " + xGUv.getOrderProcess(lic.oProcess.ToString());
            }
            else
            {
                lbl_lizenzKey.Text = "Keine Registrierung";
                lbl_lizenzArt.Text = "";
            }
        }

        private void fehlerAnzeigen(string _function, Exception ex)
        {
            // xGUInternalException is only shown, while every other exception is also written to
            // the log with 1 and the calling function's name.
            if (!(ex is xGUInternalException)) Log.write(1, _function, ex.Message);
            MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btn_lizenzEingeben_Click(object sender, EventArgs e)
        {
            try
            {
                // Gleiche Regel wie xGUinstallAkt: mehr als 23 Zeichen ist ein Offline Lizenzkey
                bool aktiviert;
                // A 23-character key goes online with an empty second argument; a 24-character key
                // goes offline.
                if (txt_lizenz.Text.Length > 23)
                    aktiviert = xGUs.offlineActivation(txt_lizenz.Text);
                else
                    aktiviert = xGUs.onlineActivation(txt_lizenz.Text, "");

                // A false result shows nothing here; failures that throw are shown by the catch
                // block instead.
                if (aktiviert)
                    MessageBox.Show("Die Lizenz wurde erfolgreich aktiviert.", "Erfolgreich.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                fehlerAnzeigen("btn_lizenzEingeben_Click", ex);
            }
            // Runs after success and after failure so the display matches the stored state either
            // way.
            registrierungAnzeigen();
        }

        private void btn_lizenzBestellen_Click(object sender, EventArgs e)
        {
            bestellen(0);
        }

        private void btn_testlizenz_Click(object sender, EventArgs e)
        {
            bestellen(1);
        }

        /// <summary>
        /// Bestellung (oPr 0) oder Testlizenz (oPr 1) aufgeben. Mit einer gültigen Registrierung wird
        /// statt einer Bestellung eine Nachbestellung für diese Lizenz gesendet.
        /// </summary>
        private void bestellen(int _oPr)
        {
            try
            {
                // Only a licence order with a verified registration becomes a reorder; a trial
                // request always places a new order. The reorder sends only the key and the count,
                // not the contact fields.
                if (_oPr == 0 && lic.Verified)
                {
                    LicReOrder reOrder = new LicReOrder
                    {
                        lizenz = lic.Lizenz,
                        oProcess = 0,
                        newLicCount = (int)nud_anzahlLizenzen.Value
                    };
                    ServerMessage serverMsg = registrationManager.licenceReOrder(reOrder);
                    // The server's text is shown with the success caption whatever it says.
                    MessageBox.Show(serverMsg.msg, "Erfolgreich.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                BestellungData _data = new BestellungData
                {
                    com = txt_firma.Text,
                    nam = txt_name.Text,
                    vor = txt_vorname.Text,
                    str = txt_strasse.Text,
                    plz = txt_plz.Text,
                    ort = txt_ort.Text,
                    tel = txt_tel.Text,
                    mail = txt_email.Text,
                    guW = chb_wartung.Checked,
                    menge = (int)nud_anzahlLizenzen.Value,
                    cmt = txt_bemerkung.Text,
                    ver = cbo_lizenzArt.SelectedIndex,
                    oPr = _oPr
                };
                // Rechner- und Konfigurationsdaten wie bei onlineActivation
                _data.id = xGUv.getHwId(_data.ver.ToString());
                _data.xguV = xGUv.Version;
                // Only the exact value "1" counts as true; a missing entry gives false.
                _data.guI = xGUs.getRegistryEntry("Config", "inst") == "1";
                _data.guV = xGUs.getRegistryEntry("Config", "guv");
                _data.guP = xGUs.getRegistryEntry("Config", "xGU_Pfad");
                // The variable is set when a 32-bit process runs on 64-bit Windows; its presence
                // selects the "64" label.
                bool _is64Bit = !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"));
                _data.osv = new ComputerInfo().OSFullName + " (" + (_is64Bit ? "64" : "32") + "bit)";
                _data.ofv = xGUs.getExcelYearVersion(xGUs.getExcelVersion());

                // The contact data goes back to the registry only when placeOrder reports true, so
                // the next opening of the dialog is prefilled from it.
                if (registrationManager.placeOrder(_data))
                    xGUs.updateUserInfo(_data);
            }
            catch (Exception ex)
            {
                fehlerAnzeigen("bestellen", ex);
            }
        }

        private void btn_lizenzLoeschen_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes returns before anything is sent or refreshed.
            if (MessageBox.Show("Soll die Aktivierung dieses Rechners gelöscht werden?", "Lizenz löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                // Hardware ID and key come from lic as last loaded, not from the text box.
                AktivierungData _aktivierung = new AktivierungData
                {
                    HwId = lic.hwid,
                    Lizenz = lic.Lizenz
                };
                ServerMessage serverMsg = registrationManager.deleteAktivierung(_aktivierung);
                MessageBox.Show(serverMsg.msg, "Lizenz löschen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                fehlerAnzeigen("btn_lizenzLoeschen_Click", ex);
            }
            // Refreshes the display after the server call, including when it failed.
            registrierungAnzeigen();
        }

        #region GUI
        System.ComponentModel.IContainer components = null;
        Label lbl_header;
        PictureBox pic_xGU;
        PictureBox pic_ralromex;
        GroupBox grp_lizenz;
        PictureBox pic_ok;
        Label lbl_lizenzKey;
        Label lbl_lizenzArt;
        Label lbl_info1;
        TextBox txt_lizenz;
        Button btn_lizenzEingeben;
        GroupBox grp_bestellung;
        Label lbl_firma;
        TextBox txt_firma;
        Label lbl_name;
        TextBox txt_name;
        Label lbl_vorname;
        TextBox txt_vorname;
        Label lbl_strasse;
        TextBox txt_strasse;
        Label lbl_plz;
        TextBox txt_plz;
        Label lbl_ort;
        TextBox txt_ort;
        Label lbl_tel;
        TextBox txt_tel;
        Label lbl_email;
        TextBox txt_email;
        Label lbl_lizenzArtWahl;
        ComboBox cbo_lizenzArt;
        Label lbl_anzahlLizenzen;
        NumericUpDown nud_anzahlLizenzen;
        CheckBox chb_wartung;
        Label lbl_bemerkung;
        TextBox txt_bemerkung;
        Button btn_lizenzBestellen;
        Button btn_testlizenz;
        Button btn_lizenzLoeschen;
        Button btn_close;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header logos, the licence group and the order group with its contact fields,
        /// then the action buttons. The count field has a minimum of 1, so menge is at least 1. The
        /// close button is the CancelButton, so Esc closes the dialog with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_header = new System.Windows.Forms.Label();
            this.pic_xGU = new System.Windows.Forms.PictureBox();
            this.pic_ralromex = new System.Windows.Forms.PictureBox();
            this.grp_lizenz = new System.Windows.Forms.GroupBox();
            this.pic_ok = new System.Windows.Forms.PictureBox();
            this.lbl_lizenzKey = new System.Windows.Forms.Label();
            this.lbl_lizenzArt = new System.Windows.Forms.Label();
            this.lbl_info1 = new System.Windows.Forms.Label();
            this.txt_lizenz = new System.Windows.Forms.TextBox();
            this.btn_lizenzEingeben = new System.Windows.Forms.Button();
            this.grp_bestellung = new System.Windows.Forms.GroupBox();
            this.lbl_firma = new System.Windows.Forms.Label();
            this.txt_firma = new System.Windows.Forms.TextBox();
            this.lbl_name = new System.Windows.Forms.Label();
            this.txt_name = new System.Windows.Forms.TextBox();
            this.lbl_vorname = new System.Windows.Forms.Label();
            this.txt_vorname = new System.Windows.Forms.TextBox();
            this.lbl_strasse = new System.Windows.Forms.Label();
            this.txt_strasse = new System.Windows.Forms.TextBox();
            this.lbl_plz = new System.Windows.Forms.Label();
            this.txt_plz = new System.Windows.Forms.TextBox();
            this.lbl_ort = new System.Windows.Forms.Label();
            this.txt_ort = new System.Windows.Forms.TextBox();
            this.lbl_tel = new System.Windows.Forms.Label();
            this.txt_tel = new System.Windows.Forms.TextBox();
            this.lbl_email = new System.Windows.Forms.Label();
            this.txt_email = new System.Windows.Forms.TextBox();
            this.lbl_lizenzArtWahl = new System.Windows.Forms.Label();
            this.cbo_lizenzArt = new System.Windows.Forms.ComboBox();
            this.lbl_anzahlLizenzen = new System.Windows.Forms.Label();
            this.nud_anzahlLizenzen = new System.Windows.Forms.NumericUpDown();
            this.chb_wartung = new System.Windows.Forms.CheckBox();
            this.lbl_bemerkung = new System.Windows.Forms.Label();
            this.txt_bemerkung = new System.Windows.Forms.TextBox();
            this.btn_lizenzBestellen = new System.Windows.Forms.Button();
            this.btn_testlizenz = new System.Windows.Forms.Button();
            this.btn_lizenzLoeschen = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pic_xGU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ralromex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_anzahlLizenzen)).BeginInit();
            this.grp_lizenz.SuspendLayout();
            this.grp_bestellung.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_header
            // 
            this.lbl_header.BackColor = System.Drawing.Color.White;
            this.lbl_header.Location = new System.Drawing.Point(0, 0);
            this.lbl_header.Name = "lbl_header";
            this.lbl_header.Size = new System.Drawing.Size(612, 97);
            // 
            // pic_xGU
            // 
            this.pic_xGU.BackColor = System.Drawing.Color.White;
            this.pic_xGU.Image = global::xGUdll.Properties.Resources.xGU_logo_236x79;
            this.pic_xGU.Location = new System.Drawing.Point(12, 8);
            this.pic_xGU.Name = "pic_xGU";
            this.pic_xGU.Size = new System.Drawing.Size(236, 79);
            // 
            // pic_ralromex
            // 
            this.pic_ralromex.BackColor = System.Drawing.Color.White;
            this.pic_ralromex.Image = global::xGUdll.Properties.Resources.ralromex_logo_74x79;
            this.pic_ralromex.Location = new System.Drawing.Point(524, 8);
            this.pic_ralromex.Name = "pic_ralromex";
            this.pic_ralromex.Size = new System.Drawing.Size(74, 79);
            // 
            // grp_lizenz
            // 
            this.grp_lizenz.Controls.Add(this.pic_ok);
            this.grp_lizenz.Controls.Add(this.lbl_lizenzKey);
            this.grp_lizenz.Controls.Add(this.lbl_lizenzArt);
            this.grp_lizenz.Controls.Add(this.lbl_info1);
            this.grp_lizenz.Controls.Add(this.txt_lizenz);
            this.grp_lizenz.Controls.Add(this.btn_lizenzEingeben);
            this.grp_lizenz.Location = new System.Drawing.Point(12, 104);
            this.grp_lizenz.Name = "grp_lizenz";
            this.grp_lizenz.Size = new System.Drawing.Size(586, 112);
            this.grp_lizenz.TabStop = false;
            this.grp_lizenz.Text = "Lizenz";
            // 
            // pic_ok
            // 
            this.pic_ok.Image = global::xGUdll.Properties.Resources.ok_64x64;
            this.pic_ok.Location = new System.Drawing.Point(10, 22);
            this.pic_ok.Name = "pic_ok";
            this.pic_ok.Size = new System.Drawing.Size(64, 64);
            // 
            // lbl_lizenzKey
            // 
            this.lbl_lizenzKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_lizenzKey.Location = new System.Drawing.Point(84, 22);
            this.lbl_lizenzKey.Name = "lbl_lizenzKey";
            this.lbl_lizenzKey.Size = new System.Drawing.Size(370, 18);
            this.lbl_lizenzKey.Text = "---";
            // 
            // lbl_lizenzArt
            // 
            this.lbl_lizenzArt.Location = new System.Drawing.Point(84, 44);
            this.lbl_lizenzArt.Name = "lbl_lizenzArt";
            this.lbl_lizenzArt.Size = new System.Drawing.Size(370, 18);
            // 
            // lbl_info1
            // 
            this.lbl_info1.Location = new System.Drawing.Point(84, 77);
            this.lbl_info1.Name = "lbl_info1";
            this.lbl_info1.Size = new System.Drawing.Size(70, 18);
            this.lbl_info1.Text = "Lizenzkey:";
            // 
            // txt_lizenz
            // 
            this.txt_lizenz.Location = new System.Drawing.Point(160, 74);
            this.txt_lizenz.Name = "txt_lizenz";
            this.txt_lizenz.Size = new System.Drawing.Size(294, 20);
            this.txt_lizenz.TabIndex = 0;
            // 
            // btn_lizenzEingeben
            // 
            this.btn_lizenzEingeben.Image = global::xGUdll.Properties.Resources.lizenzEingeben_64x64;
            this.btn_lizenzEingeben.Location = new System.Drawing.Point(466, 14);
            this.btn_lizenzEingeben.Name = "btn_lizenzEingeben";
            this.btn_lizenzEingeben.Size = new System.Drawing.Size(110, 90);
            this.btn_lizenzEingeben.TabIndex = 1;
            this.btn_lizenzEingeben.Text = "Lizenz eingeben";
            this.btn_lizenzEingeben.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_lizenzEingeben.UseVisualStyleBackColor = true;
            this.btn_lizenzEingeben.Click += new System.EventHandler(this.btn_lizenzEingeben_Click);
            // 
            // grp_bestellung
            // 
            this.grp_bestellung.Controls.Add(this.lbl_firma);
            this.grp_bestellung.Controls.Add(this.txt_firma);
            this.grp_bestellung.Controls.Add(this.lbl_name);
            this.grp_bestellung.Controls.Add(this.txt_name);
            this.grp_bestellung.Controls.Add(this.lbl_vorname);
            this.grp_bestellung.Controls.Add(this.txt_vorname);
            this.grp_bestellung.Controls.Add(this.lbl_strasse);
            this.grp_bestellung.Controls.Add(this.txt_strasse);
            this.grp_bestellung.Controls.Add(this.lbl_plz);
            this.grp_bestellung.Controls.Add(this.txt_plz);
            this.grp_bestellung.Controls.Add(this.lbl_ort);
            this.grp_bestellung.Controls.Add(this.txt_ort);
            this.grp_bestellung.Controls.Add(this.lbl_tel);
            this.grp_bestellung.Controls.Add(this.txt_tel);
            this.grp_bestellung.Controls.Add(this.lbl_email);
            this.grp_bestellung.Controls.Add(this.txt_email);
            this.grp_bestellung.Controls.Add(this.lbl_lizenzArtWahl);
            this.grp_bestellung.Controls.Add(this.cbo_lizenzArt);
            this.grp_bestellung.Controls.Add(this.lbl_anzahlLizenzen);
            this.grp_bestellung.Controls.Add(this.nud_anzahlLizenzen);
            this.grp_bestellung.Controls.Add(this.chb_wartung);
            this.grp_bestellung.Controls.Add(this.lbl_bemerkung);
            this.grp_bestellung.Controls.Add(this.txt_bemerkung);
            this.grp_bestellung.Location = new System.Drawing.Point(12, 222);
            this.grp_bestellung.Name = "grp_bestellung";
            this.grp_bestellung.Size = new System.Drawing.Size(586, 214);
            this.grp_bestellung.TabStop = false;
            this.grp_bestellung.Text = "Bestellung";
            // 
            // lbl_firma
            // 
            this.lbl_firma.Location = new System.Drawing.Point(10, 25);
            this.lbl_firma.Name = "lbl_firma";
            this.lbl_firma.Size = new System.Drawing.Size(84, 18);
            this.lbl_firma.Text = "Firma:";
            // 
            // txt_firma
            // 
            this.txt_firma.Location = new System.Drawing.Point(100, 22);
            this.txt_firma.Name = "txt_firma";
            this.txt_firma.Size = new System.Drawing.Size(180, 20);
            this.txt_firma.TabIndex = 2;
            // 
            // lbl_name
            // 
            this.lbl_name.Location = new System.Drawing.Point(10, 51);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(84, 18);
            this.lbl_name.Text = "Name:";
            // 
            // txt_name
            // 
            this.txt_name.Location = new System.Drawing.Point(100, 48);
            this.txt_name.Name = "txt_name";
            this.txt_name.Size = new System.Drawing.Size(180, 20);
            this.txt_name.TabIndex = 3;
            // 
            // lbl_vorname
            // 
            this.lbl_vorname.Location = new System.Drawing.Point(10, 77);
            this.lbl_vorname.Name = "lbl_vorname";
            this.lbl_vorname.Size = new System.Drawing.Size(84, 18);
            this.lbl_vorname.Text = "Vorname:";
            // 
            // txt_vorname
            // 
            this.txt_vorname.Location = new System.Drawing.Point(100, 74);
            this.txt_vorname.Name = "txt_vorname";
            this.txt_vorname.Size = new System.Drawing.Size(180, 20);
            this.txt_vorname.TabIndex = 4;
            // 
            // lbl_strasse
            // 
            this.lbl_strasse.Location = new System.Drawing.Point(10, 103);
            this.lbl_strasse.Name = "lbl_strasse";
            this.lbl_strasse.Size = new System.Drawing.Size(84, 18);
            this.lbl_strasse.Text = "Strasse:";
            // 
            // txt_strasse
            // 
            this.txt_strasse.Location = new System.Drawing.Point(100, 100);
            this.txt_strasse.Name = "txt_strasse";
            this.txt_strasse.Size = new System.Drawing.Size(180, 20);
            this.txt_strasse.TabIndex = 5;
            // 
            // lbl_plz
            // 
            this.lbl_plz.Location = new System.Drawing.Point(10, 129);
            this.lbl_plz.Name = "lbl_plz";
            this.lbl_plz.Size = new System.Drawing.Size(84, 18);
            this.lbl_plz.Text = "PLZ:";
            // 
            // txt_plz
            // 
            this.txt_plz.Location = new System.Drawing.Point(100, 126);
            this.txt_plz.Name = "txt_plz";
            this.txt_plz.Size = new System.Drawing.Size(180, 20);
            this.txt_plz.TabIndex = 6;
            // 
            // lbl_ort
            // 
            this.lbl_ort.Location = new System.Drawing.Point(10, 155);
            this.lbl_ort.Name = "lbl_ort";
            this.lbl_ort.Size = new System.Drawing.Size(84, 18);
            this.lbl_ort.Text = "Ort:";
            // 
            // txt_ort
            // 
            this.txt_ort.Location = new System.Drawing.Point(100, 152);
            this.txt_ort.Name = "txt_ort";
            this.txt_ort.Size = new System.Drawing.Size(180, 20);
            this.txt_ort.TabIndex = 7;
            // 
            // lbl_tel
            // 
            this.lbl_tel.Location = new System.Drawing.Point(296, 25);
            this.lbl_tel.Name = "lbl_tel";
            this.lbl_tel.Size = new System.Drawing.Size(94, 18);
            this.lbl_tel.Text = "Telefon:";
            // 
            // txt_tel
            // 
            this.txt_tel.Location = new System.Drawing.Point(396, 22);
            this.txt_tel.Name = "txt_tel";
            this.txt_tel.Size = new System.Drawing.Size(180, 20);
            this.txt_tel.TabIndex = 8;
            // 
            // lbl_email
            // 
            this.lbl_email.Location = new System.Drawing.Point(296, 51);
            this.lbl_email.Name = "lbl_email";
            this.lbl_email.Size = new System.Drawing.Size(94, 18);
            this.lbl_email.Text = "E-Mail:";
            // 
            // txt_email
            // 
            this.txt_email.Location = new System.Drawing.Point(396, 48);
            this.txt_email.Name = "txt_email";
            this.txt_email.Size = new System.Drawing.Size(180, 20);
            this.txt_email.TabIndex = 9;
            // 
            // lbl_lizenzArtWahl
            // 
            this.lbl_lizenzArtWahl.Location = new System.Drawing.Point(296, 77);
            this.lbl_lizenzArtWahl.Name = "lbl_lizenzArtWahl";
            this.lbl_lizenzArtWahl.Size = new System.Drawing.Size(94, 18);
            this.lbl_lizenzArtWahl.Text = "Lizenzart:";
            // 
            // cbo_lizenzArt
            // 
            this.cbo_lizenzArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_lizenzArt.Location = new System.Drawing.Point(396, 74);
            this.cbo_lizenzArt.Name = "cbo_lizenzArt";
            this.cbo_lizenzArt.Size = new System.Drawing.Size(180, 21);
            this.cbo_lizenzArt.TabIndex = 10;
            // 
            // lbl_anzahlLizenzen
            // 
            this.lbl_anzahlLizenzen.Location = new System.Drawing.Point(296, 103);
            this.lbl_anzahlLizenzen.Name = "lbl_anzahlLizenzen";
            this.lbl_anzahlLizenzen.Size = new System.Drawing.Size(94, 18);
            this.lbl_anzahlLizenzen.Text = "Anzahl Lizenzen:";
            // 
            // nud_anzahlLizenzen
            // 
            this.nud_anzahlLizenzen.Location = new System.Drawing.Point(396, 100);
            this.nud_anzahlLizenzen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_anzahlLizenzen.Name = "nud_anzahlLizenzen";
            this.nud_anzahlLizenzen.Size = new System.Drawing.Size(60, 20);
            this.nud_anzahlLizenzen.TabIndex = 11;
            this.nud_anzahlLizenzen.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chb_wartung
            // 
            this.chb_wartung.Location = new System.Drawing.Point(396, 126);
            this.chb_wartung.Name = "chb_wartung";
            this.chb_wartung.Size = new System.Drawing.Size(180, 20);
            this.chb_wartung.TabIndex = 12;
            this.chb_wartung.Text = "Wartung";
            this.chb_wartung.UseVisualStyleBackColor = true;
            // 
            // lbl_bemerkung
            // 
            this.lbl_bemerkung.Location = new System.Drawing.Point(10, 184);
            this.lbl_bemerkung.Name = "lbl_bemerkung";
            this.lbl_bemerkung.Size = new System.Drawing.Size(84, 18);
            this.lbl_bemerkung.Text = "Bemerkung:";
            // 
            // txt_bemerkung
            // 
            this.txt_bemerkung.Location = new System.Drawing.Point(100, 181);
            this.txt_bemerkung.Name = "txt_bemerkung";
            this.txt_bemerkung.Size = new System.Drawing.Size(476, 20);
            this.txt_bemerkung.TabIndex = 13;
            // 
            // btn_lizenzBestellen
            // 
            this.btn_lizenzBestellen.Image = global::xGUdll.Properties.Resources.lizenzBestellen_64x64;
            this.btn_lizenzBestellen.Location = new System.Drawing.Point(12, 444);
            this.btn_lizenzBestellen.Name = "btn_lizenzBestellen";
            this.btn_lizenzBestellen.Size = new System.Drawing.Size(130, 90);
            this.btn_lizenzBestellen.TabIndex = 14;
            this.btn_lizenzBestellen.Text = "Lizenz bestellen";
            this.btn_lizenzBestellen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_lizenzBestellen.UseVisualStyleBackColor = true;
            this.btn_lizenzBestellen.Click += new System.EventHandler(this.btn_lizenzBestellen_Click);
            // 
            // btn_testlizenz
            // 
            this.btn_testlizenz.Image = global::xGUdll.Properties.Resources.lizenzTestAnfordern_64x64;
            this.btn_testlizenz.Location = new System.Drawing.Point(148, 444);
            this.btn_testlizenz.Name = "btn_testlizenz";
            this.btn_testlizenz.Size = new System.Drawing.Size(130, 90);
            this.btn_testlizenz.TabIndex = 15;
            this.btn_testlizenz.Text = "Testlizenz anfordern";
            this.btn_testlizenz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_testlizenz.UseVisualStyleBackColor = true;
            this.btn_testlizenz.Click += new System.EventHandler(this.btn_testlizenz_Click);
            // 
            // btn_lizenzLoeschen
            // 
            this.btn_lizenzLoeschen.Image = global::xGUdll.Properties.Resources.lizenzLoeschen_64x64;
            this.btn_lizenzLoeschen.Location = new System.Drawing.Point(284, 444);
            this.btn_lizenzLoeschen.Name = "btn_lizenzLoeschen";
            this.btn_lizenzLoeschen.Size = new System.Drawing.Size(130, 90);
            this.btn_lizenzLoeschen.TabIndex = 16;
            this.btn_lizenzLoeschen.Text = "Lizenz löschen";
            this.btn_lizenzLoeschen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_lizenzLoeschen.UseVisualStyleBackColor = true;
            this.btn_lizenzLoeschen.Click += new System.EventHandler(this.btn_lizenzLoeschen_Click);
            // 
            // btn_close
            // 
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_close.Location = new System.Drawing.Point(523, 511);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 17;
            this.btn_close.Text = "Schliessen";
            this.btn_close.UseVisualStyleBackColor = true;
            // 
            // xGUr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_close;
            this.ClientSize = new System.Drawing.Size(610, 546);
            this.Controls.Add(this.pic_ralromex);
            this.Controls.Add(this.pic_xGU);
            this.Controls.Add(this.lbl_header);
            this.Controls.Add(this.grp_lizenz);
            this.Controls.Add(this.grp_bestellung);
            this.Controls.Add(this.btn_lizenzBestellen);
            this.Controls.Add(this.btn_testlizenz);
            this.Controls.Add(this.btn_lizenzLoeschen);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "xGUr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "xGU Registrierung";
            ((System.ComponentModel.ISupportInitialize)(this.pic_xGU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ralromex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_anzahlLizenzen)).EndInit();
            this.grp_lizenz.ResumeLayout(false);
            this.grp_lizenz.PerformLayout();
            this.grp_bestellung.ResumeLayout(false);
            this.grp_bestellung.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
