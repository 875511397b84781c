using System.Windows.Forms;

namespace xGUdll
{
    internal partial class xGUinfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xGUinfo));
            this.lbl_info1 = new System.Windows.Forms.Label();
            this.lbl_info2 = new System.Windows.Forms.Label();
            this.lbl_version = new System.Windows.Forms.Label();
            this.lbl_info4 = new System.Windows.Forms.Label();
            this.lbl_info5 = new System.Windows.Forms.Label();
            this.lbl_registriertFuer = new System.Windows.Forms.Label();
            this.lbl_gueltigBis = new System.Windows.Forms.Label();
            this.lbl_wartung = new System.Windows.Forms.Label();
            this.lbl_info6 = new System.Windows.Forms.Label();
            this.lbl_umgebung = new System.Windows.Forms.Label();
            this.lbl_info3 = new System.Windows.Forms.Label();
            this.lbl_info7 = new System.Windows.Forms.Label();
            this.lbl_info9 = new System.Windows.Forms.Label();
            this.lbl_telefon = new System.Windows.Forms.Label();
            this.lbl_info10 = new System.Windows.Forms.Label();
            this.lbl_info8 = new System.Windows.Forms.Label();
            this.lil_website = new System.Windows.Forms.LinkLabel();
            this.lil_eMail = new System.Windows.Forms.LinkLabel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.lil_update = new System.Windows.Forms.LinkLabel();
            this.lbl_info11 = new System.Windows.Forms.Label();
            this.btn_log = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pic_ralromex = new System.Windows.Forms.PictureBox();
            this.pic_xGU = new System.Windows.Forms.PictureBox();
            this.btn_help = new System.Windows.Forms.Button();
            this.lbl_verbindung = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lbl_orderProcess = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ralromex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_xGU)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_info1
            // 
            this.lbl_info1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info1.Location = new System.Drawing.Point(9, 100);
            this.lbl_info1.Name = "lbl_info1";
            this.lbl_info1.Size = new System.Drawing.Size(298, 30);
            this.lbl_info1.TabIndex = 0;
            this.lbl_info1.Text = "Excel Add-In xGU (CYRABEX)";
            this.lbl_info1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_info2
            // 
            this.lbl_info2.Location = new System.Drawing.Point(9, 135);
            this.lbl_info2.Name = "lbl_info2";
            this.lbl_info2.Size = new System.Drawing.Size(79, 17);
            this.lbl_info2.TabIndex = 2;
            this.lbl_info2.Text = "Version:";
            this.lbl_info2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_version
            // 
            this.lbl_version.Location = new System.Drawing.Point(94, 135);
            this.lbl_version.Name = "lbl_version";
            this.lbl_version.Size = new System.Drawing.Size(213, 17);
            this.lbl_version.TabIndex = 3;
            this.lbl_version.Text = "---";
            this.lbl_version.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_info4
            // 
            this.lbl_info4.Location = new System.Drawing.Point(9, 186);
            this.lbl_info4.Name = "lbl_info4";
            this.lbl_info4.Size = new System.Drawing.Size(79, 17);
            this.lbl_info4.TabIndex = 4;
            this.lbl_info4.Text = "Registriert für:";
            this.lbl_info4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_info5
            // 
            this.lbl_info5.Location = new System.Drawing.Point(9, 203);
            this.lbl_info5.Name = "lbl_info5";
            this.lbl_info5.Size = new System.Drawing.Size(79, 17);
            this.lbl_info5.TabIndex = 5;
            this.lbl_info5.Text = "Gültig bis:";
            this.lbl_info5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_registriertFuer
            // 
            this.lbl_registriertFuer.Location = new System.Drawing.Point(94, 186);
            this.lbl_registriertFuer.Name = "lbl_registriertFuer";
            this.lbl_registriertFuer.Size = new System.Drawing.Size(213, 17);
            this.lbl_registriertFuer.TabIndex = 6;
            this.lbl_registriertFuer.Text = "---";
            this.lbl_registriertFuer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_gueltigBis
            // 
            this.lbl_gueltigBis.Location = new System.Drawing.Point(94, 203);
            this.lbl_gueltigBis.Name = "lbl_gueltigBis";
            this.lbl_gueltigBis.Size = new System.Drawing.Size(213, 17);
            this.lbl_gueltigBis.TabIndex = 7;
            this.lbl_gueltigBis.Text = "---";
            this.lbl_gueltigBis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_wartung
            // 
            this.lbl_wartung.Location = new System.Drawing.Point(94, 220);
            this.lbl_wartung.Name = "lbl_wartung";
            this.lbl_wartung.Size = new System.Drawing.Size(213, 17);
            this.lbl_wartung.TabIndex = 9;
            this.lbl_wartung.Text = "---";
            this.lbl_wartung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_info6
            // 
            this.lbl_info6.Location = new System.Drawing.Point(9, 220);
            this.lbl_info6.Name = "lbl_info6";
            this.lbl_info6.Size = new System.Drawing.Size(79, 17);
            this.lbl_info6.TabIndex = 8;
            this.lbl_info6.Text = "Wartung:";
            this.lbl_info6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_umgebung
            // 
            this.lbl_umgebung.Location = new System.Drawing.Point(94, 169);
            this.lbl_umgebung.Name = "lbl_umgebung";
            this.lbl_umgebung.Size = new System.Drawing.Size(213, 17);
            this.lbl_umgebung.TabIndex = 11;
            this.lbl_umgebung.Text = "---";
            this.lbl_umgebung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_info3
            // 
            this.lbl_info3.Location = new System.Drawing.Point(9, 169);
            this.lbl_info3.Name = "lbl_info3";
            this.lbl_info3.Size = new System.Drawing.Size(79, 17);
            this.lbl_info3.TabIndex = 10;
            this.lbl_info3.Text = "Umgebung:";
            this.lbl_info3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_info7
            // 
            this.lbl_info7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info7.Location = new System.Drawing.Point(313, 100);
            this.lbl_info7.Name = "lbl_info7";
            this.lbl_info7.Size = new System.Drawing.Size(298, 30);
            this.lbl_info7.TabIndex = 12;
            this.lbl_info7.Text = "Wartung und Support durch Ralromex AG, Bern";
            this.lbl_info7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_info9
            // 
            this.lbl_info9.Location = new System.Drawing.Point(313, 152);
            this.lbl_info9.Name = "lbl_info9";
            this.lbl_info9.Size = new System.Drawing.Size(79, 17);
            this.lbl_info9.TabIndex = 17;
            this.lbl_info9.Text = "E-Mail:";
            this.lbl_info9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_telefon
            // 
            this.lbl_telefon.Location = new System.Drawing.Point(398, 169);
            this.lbl_telefon.Name = "lbl_telefon";
            this.lbl_telefon.Size = new System.Drawing.Size(213, 17);
            this.lbl_telefon.TabIndex = 16;
            this.lbl_telefon.Text = "000 000 00 00";
            this.lbl_telefon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_info10
            // 
            this.lbl_info10.Location = new System.Drawing.Point(313, 169);
            this.lbl_info10.Name = "lbl_info10";
            this.lbl_info10.Size = new System.Drawing.Size(79, 17);
            this.lbl_info10.TabIndex = 15;
            this.lbl_info10.Text = "Telefon:";
            this.lbl_info10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_info8
            // 
            this.lbl_info8.Location = new System.Drawing.Point(313, 135);
            this.lbl_info8.Name = "lbl_info8";
            this.lbl_info8.Size = new System.Drawing.Size(79, 17);
            this.lbl_info8.TabIndex = 13;
            this.lbl_info8.Text = "Website:";
            this.lbl_info8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lil_website
            // 
            this.lil_website.Location = new System.Drawing.Point(398, 135);
            this.lil_website.Name = "lil_website";
            this.lil_website.Size = new System.Drawing.Size(213, 17);
            this.lil_website.TabIndex = 19;
            this.lil_website.TabStop = true;
            this.lil_website.Text = "www.xgu.example";
            this.lil_website.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lil_website.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lil_website_LinkClicked);
            // 
            // lil_eMail
            // 
            this.lil_eMail.Location = new System.Drawing.Point(398, 152);
            this.lil_eMail.Name = "lil_eMail";
            this.lil_eMail.Size = new System.Drawing.Size(213, 17);
            this.lil_eMail.TabIndex = 20;
            this.lil_eMail.TabStop = true;
            this.lil_eMail.Text = "support@xgu.example";
            this.lil_eMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lil_eMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lil_eMail_LinkClicked);
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_ok.Location = new System.Drawing.Point(523, 260);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 21;
            this.btn_ok.Text = "Ok";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // lil_update
            // 
            this.lil_update.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lil_update.Location = new System.Drawing.Point(398, 194);
            this.lil_update.Name = "lil_update";
            this.lil_update.Size = new System.Drawing.Size(213, 17);
            this.lil_update.TabIndex = 26;
            this.lil_update.TabStop = true;
            this.lil_update.Text = "herunterladen/installieren";
            this.lil_update.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lil_update.Visible = false;
            this.lil_update.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lil_update_LinkClicked);
            // 
            // lbl_info11
            // 
            this.lbl_info11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info11.Location = new System.Drawing.Point(313, 194);
            this.lbl_info11.Name = "lbl_info11";
            this.lbl_info11.Size = new System.Drawing.Size(79, 17);
            this.lbl_info11.TabIndex = 25;
            this.lbl_info11.Text = "Update:";
            this.lbl_info11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_info11.Visible = false;
            // 
            // btn_log
            // 
            this.btn_log.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_log.Location = new System.Drawing.Point(483, 260);
            this.btn_log.Name = "btn_log";
            this.btn_log.Size = new System.Drawing.Size(34, 23);
            this.btn_log.TabIndex = 27;
            this.btn_log.Text = "Log";
            this.btn_log.UseVisualStyleBackColor = true;
            this.btn_log.Click += new System.EventHandler(this.btn_log_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(612, 97);
            this.label1.TabIndex = 30;
            // 
            // pic_ralromex
            // 
            this.pic_ralromex.Image = ((System.Drawing.Image)(resources.GetObject("pic_ralromex.Image")));
            this.pic_ralromex.Location = new System.Drawing.Point(524, 8);
            this.pic_ralromex.Name = "pic_ralromex";
            this.pic_ralromex.Size = new System.Drawing.Size(74, 79);
            this.pic_ralromex.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_ralromex.TabIndex = 29;
            this.pic_ralromex.TabStop = false;
            // 
            // pic_xGU
            // 
            this.pic_xGU.Image = ((System.Drawing.Image)(resources.GetObject("pic_xGU.Image")));
            this.pic_xGU.Location = new System.Drawing.Point(12, 8);
            this.pic_xGU.Name = "pic_xGU";
            this.pic_xGU.Size = new System.Drawing.Size(236, 79);
            this.pic_xGU.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_xGU.TabIndex = 28;
            this.pic_xGU.TabStop = false;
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
            this.btn_help.Location = new System.Drawing.Point(12, 258);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(26, 26);
            this.btn_help.TabIndex = 24;
            this.btn_help.UseVisualStyleBackColor = true;
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // lbl_verbindung
            // 
            this.lbl_verbindung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_verbindung.Location = new System.Drawing.Point(94, 237);
            this.lbl_verbindung.Name = "lbl_verbindung";
            this.lbl_verbindung.Size = new System.Drawing.Size(213, 17);
            this.lbl_verbindung.TabIndex = 32;
            this.lbl_verbindung.Text = "---";
            this.lbl_verbindung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(9, 237);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(79, 17);
            this.label29.TabIndex = 31;
            this.label29.Text = "Verbindung:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_orderProcess
            // 
            this.lbl_orderProcess.Location = new System.Drawing.Point(94, 152);
            this.lbl_orderProcess.Name = "lbl_orderProcess";
            this.lbl_orderProcess.Size = new System.Drawing.Size(213, 17);
            this.lbl_orderProcess.TabIndex = 34;
            this.lbl_orderProcess.Text = "---";
            this.lbl_orderProcess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 17);
            this.label3.TabIndex = 33;
            this.label3.Text = "Lizenz:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xGUinfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_ok;
            this.ClientSize = new System.Drawing.Size(610, 295);
            this.Controls.Add(this.lbl_orderProcess);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_verbindung);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.pic_ralromex);
            this.Controls.Add(this.pic_xGU);
            this.Controls.Add(this.btn_log);
            this.Controls.Add(this.lil_update);
            this.Controls.Add(this.lbl_info11);
            this.Controls.Add(this.btn_help);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.lil_eMail);
            this.Controls.Add(this.lil_website);
            this.Controls.Add(this.lbl_info9);
            this.Controls.Add(this.lbl_telefon);
            this.Controls.Add(this.lbl_info10);
            this.Controls.Add(this.lbl_info8);
            this.Controls.Add(this.lbl_info7);
            this.Controls.Add(this.lbl_umgebung);
            this.Controls.Add(this.lbl_info3);
            this.Controls.Add(this.lbl_wartung);
            this.Controls.Add(this.lbl_info6);
            this.Controls.Add(this.lbl_gueltigBis);
            this.Controls.Add(this.lbl_registriertFuer);
            this.Controls.Add(this.lbl_info5);
            this.Controls.Add(this.lbl_info4);
            this.Controls.Add(this.lbl_version);
            this.Controls.Add(this.lbl_info2);
            this.Controls.Add(this.lbl_info1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "xGUinfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Infos über xGU";
            this.Load += new System.EventHandler(this.xGUinfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_ralromex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_xGU)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_info1;
        private System.Windows.Forms.Label lbl_info2;
        private System.Windows.Forms.Label lbl_version;
        private System.Windows.Forms.Label lbl_info4;
        private System.Windows.Forms.Label lbl_info5;
        private System.Windows.Forms.Label lbl_registriertFuer;
        private System.Windows.Forms.Label lbl_gueltigBis;
        private System.Windows.Forms.Label lbl_wartung;
        private System.Windows.Forms.Label lbl_info6;
        private System.Windows.Forms.Label lbl_umgebung;
        private System.Windows.Forms.Label lbl_info3;
        private System.Windows.Forms.Label lbl_info7;
        private System.Windows.Forms.Label lbl_info9;
        private System.Windows.Forms.Label lbl_telefon;
        private System.Windows.Forms.Label lbl_info10;
        private System.Windows.Forms.Label lbl_info8;
        private System.Windows.Forms.LinkLabel lil_website;
        private System.Windows.Forms.LinkLabel lil_eMail;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_help;
        private System.Windows.Forms.LinkLabel lil_update;
        private System.Windows.Forms.Label lbl_info11;
        private System.Windows.Forms.Button btn_log;
        private System.Windows.Forms.PictureBox pic_xGU;
        private System.Windows.Forms.PictureBox pic_ralromex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_verbindung;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lbl_orderProcess;
        private System.Windows.Forms.Label label3;
    }
}
