/*
 * Shows a modal dialog that prefills the license key passed in, asks xGUs for the total and
 * already activated license counts, and activates the key that is in the text box. If the count
 * lookup fails, the failure is only logged. Activation errors are shown in a message box, and only
 * those of types other than xGUInternalException are logged. The key length chooses offline or
 * online activation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace xGUdll
{
    /// <summary>
    /// Modal dialog that shows the license counts and activates a key. It is opened after a first
    /// installation when the settings file holds a key.
    /// </summary>
    class xGUinstallAkt : Form
    {
        xGUs xGUs;
        /// <summary>
        /// If this is null, the activate button does nothing. Otherwise it is replaced by the
        /// edited text on each activation.
        /// </summary>
        string licKey;

        public xGUinstallAkt(xGUs _xGUs, string _lizenzKey)
        {
            xGUs = _xGUs;

            InitializeComponent();

            licKey = _lizenzKey;
            txt_lizenz.Text = licKey;

            // Lookup failures are only logged. Both count boxes then keep their designer default
            // of "0".
            if (licKey!=null)
            {
                try
                {
                    LicMengen licMengen = xGUs.getLicInfos(licKey);
                    // The counts are shown only when both values are present. One missing value
                    // leaves both boxes at "0".
                    if (licMengen.menge != null && licMengen.aktiviert != null)
                    {
                        txt_anzahlLizenzen.Text = licMengen.menge;
                        txt_bereitsVerbrauchtLizenzen.Text = licMengen.aktiviert;
                    }
                }
                catch (xGUInternalException ex)
                {
                    Log.write(1, "xGUinstallAkt", ex.Message);
                }
                catch (Exception ex)
                {
                    Log.write(1, "xGUinstallAkt", ex.Message);
                }
            }
        }

        /// <summary>
        /// btn_cancel is also the form's CancelButton, so pressing Escape takes the same path.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// btn_aktivate has DialogResult Cancel, so the dialog closes after every click, whether
        /// activation succeeded or an error was shown.
        /// </summary>
        private void btn_aktivate_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless a key was passed in. The edited text then replaces that
                // key.
                if (licKey != null && txt_lizenz.Text!=null)
                {
                    // The length test below uses what the user typed, not the key that was passed
                    // in.
                    licKey = txt_lizenz.Text;
                    // Keys longer than 23 characters are activated offline and shorter ones
                    // online. For example, a 24-character key goes offline and a 23-character key
                    // goes online.
                    if (licKey.Length > 23)
                        xGUs.offlineActivation(licKey);
                    else
                        xGUs.onlineActivation(licKey, "");
                }
            }
            catch (xGUInternalException ex)
            {
                // Messages of xGUInternalException are shown without being logged.
                MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                Log.write(1, "btn_aktivate_Click", ex.Message);
                MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region GUI
        System.ComponentModel.IContainer components = null;
        Label lbl_info1;
        TextBox txt_lizenz;
        Label lbl_lizenz;
        Label label1;
        TextBox txt_anzahlLizenzen;
        Label label2;
        TextBox txt_bereitsVerbrauchtLizenzen;
        Button btn_aktivate;
        Button btn_cancel;
        Label label3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void xGUinstallAkt_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both count boxes are disabled and read-only, so the key box is the only editable field.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_info1 = new System.Windows.Forms.Label();
            this.txt_lizenz = new System.Windows.Forms.TextBox();
            this.lbl_lizenz = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_anzahlLizenzen = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_bereitsVerbrauchtLizenzen = new System.Windows.Forms.TextBox();
            this.btn_aktivate = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_info1
            // 
            this.lbl_info1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_info1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info1.Location = new System.Drawing.Point(12, 9);
            this.lbl_info1.Name = "lbl_info1";
            this.lbl_info1.Size = new System.Drawing.Size(356, 23);
            this.lbl_info1.TabIndex = 22;
            this.lbl_info1.Text = "Es wurde eine Lizenz gefunden.";
            this.lbl_info1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_lizenz
            // 
            this.txt_lizenz.Location = new System.Drawing.Point(15, 61);
            this.txt_lizenz.Name = "txt_lizenz";
            this.txt_lizenz.Size = new System.Drawing.Size(172, 20);
            this.txt_lizenz.TabIndex = 23;
            // 
            // lbl_lizenz
            // 
            this.lbl_lizenz.Location = new System.Drawing.Point(12, 38);
            this.lbl_lizenz.Name = "lbl_lizenz";
            this.lbl_lizenz.Size = new System.Drawing.Size(175, 20);
            this.lbl_lizenz.TabIndex = 24;
            this.lbl_lizenz.Text = "Lizenz:";
            this.lbl_lizenz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(190, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 26;
            this.label1.Text = "Anzahl Lizenzen:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_anzahlLizenzen
            // 
            this.txt_anzahlLizenzen.Enabled = false;
            this.txt_anzahlLizenzen.Location = new System.Drawing.Point(193, 61);
            this.txt_anzahlLizenzen.Name = "txt_anzahlLizenzen";
            this.txt_anzahlLizenzen.ReadOnly = true;
            this.txt_anzahlLizenzen.Size = new System.Drawing.Size(100, 20);
            this.txt_anzahlLizenzen.TabIndex = 25;
            this.txt_anzahlLizenzen.Text = "0";
            this.txt_anzahlLizenzen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(296, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 20);
            this.label2.TabIndex = 28;
            this.label2.Text = "Bereits aktiviert:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_bereitsVerbrauchtLizenzen
            // 
            this.txt_bereitsVerbrauchtLizenzen.Enabled = false;
            this.txt_bereitsVerbrauchtLizenzen.Location = new System.Drawing.Point(299, 61);
            this.txt_bereitsVerbrauchtLizenzen.Name = "txt_bereitsVerbrauchtLizenzen";
            this.txt_bereitsVerbrauchtLizenzen.ReadOnly = true;
            this.txt_bereitsVerbrauchtLizenzen.Size = new System.Drawing.Size(100, 20);
            this.txt_bereitsVerbrauchtLizenzen.TabIndex = 27;
            this.txt_bereitsVerbrauchtLizenzen.Text = "0";
            this.txt_bereitsVerbrauchtLizenzen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_aktivate
            // 
            this.btn_aktivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_aktivate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_aktivate.Location = new System.Drawing.Point(244, 101);
            this.btn_aktivate.Name = "btn_aktivate";
            this.btn_aktivate.Size = new System.Drawing.Size(75, 23);
            this.btn_aktivate.TabIndex = 29;
            this.btn_aktivate.Text = "aktivieren";
            this.btn_aktivate.UseVisualStyleBackColor = true;
            this.btn_aktivate.Click += new System.EventHandler(this.btn_aktivate_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(325, 101);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 30;
            this.btn_cancel.Text = "abbrechen";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(12, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(226, 40);
            this.label3.TabIndex = 31;
            this.label3.Text = "Hinweis: \r\nIn der Vergangenheit bereits aktivierte Geräte werden nicht zusätzlich b" +
    "elastet.";
            // 
            // xGUinstallAkt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(412, 133);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_aktivate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_bereitsVerbrauchtLizenzen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_anzahlLizenzen);
            this.Controls.Add(this.lbl_lizenz);
            this.Controls.Add(this.txt_lizenz);
            this.Controls.Add(this.lbl_info1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "xGUinstallAkt";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lizenz aktivieren";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.xGUinstallAkt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
