namespace xGUdll {
    partial class xGUc {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lbl_info1 = new System.Windows.Forms.Label();
            this.lbl_version = new System.Windows.Forms.Label();
            this.lbl_info2 = new System.Windows.Forms.Label();
            this.txt_changeLog = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_info1
            // 
            this.lbl_info1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_info1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info1.Location = new System.Drawing.Point(12, 9);
            this.lbl_info1.Name = "lbl_info1";
            this.lbl_info1.Size = new System.Drawing.Size(666, 19);
            this.lbl_info1.TabIndex = 1;
            this.lbl_info1.Text = "Versionsänderung von Excel Add-In xGU (CYRABEX)";
            this.lbl_info1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_version
            // 
            this.lbl_version.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_version.Location = new System.Drawing.Point(127, 32);
            this.lbl_version.Name = "lbl_version";
            this.lbl_version.Size = new System.Drawing.Size(290, 17);
            this.lbl_version.TabIndex = 5;
            this.lbl_version.Text = "---";
            this.lbl_version.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_info2
            // 
            this.lbl_info2.Location = new System.Drawing.Point(12, 32);
            this.lbl_info2.Name = "lbl_info2";
            this.lbl_info2.Size = new System.Drawing.Size(109, 17);
            this.lbl_info2.TabIndex = 4;
            this.lbl_info2.Text = "Installierte Version:";
            this.lbl_info2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_changeLog
            // 
            this.txt_changeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_changeLog.BackColor = System.Drawing.Color.White;
            this.txt_changeLog.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_changeLog.Location = new System.Drawing.Point(12, 57);
            this.txt_changeLog.Multiline = true;
            this.txt_changeLog.Name = "txt_changeLog";
            this.txt_changeLog.ReadOnly = true;
            this.txt_changeLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_changeLog.Size = new System.Drawing.Size(666, 149);
            this.txt_changeLog.TabIndex = 6;
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_ok.Location = new System.Drawing.Point(603, 212);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 22;
            this.btn_ok.Text = "Ok";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // xGUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_ok;
            this.ClientSize = new System.Drawing.Size(690, 247);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.txt_changeLog);
            this.Controls.Add(this.lbl_version);
            this.Controls.Add(this.lbl_info2);
            this.Controls.Add(this.lbl_info1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "xGUc";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "xGU Versionsänderung";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lbl_info1;
        private System.Windows.Forms.Label lbl_version;
        private System.Windows.Forms.Label lbl_info2;
        private System.Windows.Forms.TextBox txt_changeLog;
        private System.Windows.Forms.Button btn_ok;
    }
}
