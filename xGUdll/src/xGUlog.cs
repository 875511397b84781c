/*
 * Dialog for switching session logging and extended logging, filled from the static Log.log and
 * Log.exLog flags and written back only by the Ok button. Extended logging depends on logging: the
 * checkbox handler disables and clears it, and the Ok handler forces it off again. Another button
 * opens Explorer on the xGU folder under application data.
 */
using System.ComponentModel;
using System.Diagnostics;

using System.Windows.Forms;

namespace xGUdll
{
    internal class xGULog : Form
    {
        private CheckBox chk_logActive;
        private CheckBox chk_exLog;
        private Label lbl_info1;
        private Button btn_close;
        private Button btn_sendMail;
        private IContainer components = null;

        public xGULog()
        {
            InitializeComponent();
        }

        // --- Button Schließen
private void btn_close_Click(object sender, System.EventArgs e)
        {
            // Only this handler saves, so closing by the title bar keeps the old flags; Escape
            // also runs it because this button is the CancelButton.
            Log.log = chk_logActive.Checked;
            // With logging unchecked, extended logging saves as false even if its box were
            // checked.
            Log.exLog = (chk_logActive.Checked) ? chk_exLog.Checked : false;

            this.Close();
        }

        // --- Checkboxen
        private void chk_logActive_CheckedChanged(object sender, System.EventArgs e)
        {
            chk_exLog.Enabled = chk_logActive.Checked;
            // Clearing keeps a checked but disabled box from looking active.
            if (!chk_logActive.Checked) chk_exLog.Checked = false;
        }

private void xGULog_Load(object sender, System.EventArgs e)
{
    // Log aktivieren
    chk_logActive.Checked = Log.log;
    chk_exLog.Enabled = Log.log;

    // Extended logging shows as checked only when both flags are true.
    if (Log.log && Log.exLog)
    {
        chk_exLog.Checked = true;
        chk_exLog.Enabled = true;
    }
    else
    {
        chk_exLog.Checked = false;
        if (!Log.log) chk_exLog.Enabled = false;
    }
}

private void btn_sendMail_Click(object sender, System.EventArgs e)
{
    Process.Start("explorer",System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)+@"\xGU");
}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chk_logActive = new CheckBox();
            this.chk_exLog = new CheckBox();
            this.lbl_info1 = new Label();
            this.btn_close = new Button();
            this.btn_sendMail = new Button();
            this.SuspendLayout();
            //
            // chk_logActive
            //
            this.chk_logActive.AutoSize = true;
            this.chk_logActive.Location = new System.Drawing.Point(15, 54);
            this.chk_logActive.Name = "chk_logActive";
            this.chk_logActive.Size = new System.Drawing.Size(174, 17);
            this.chk_logActive.TabIndex = 0;
            this.chk_logActive.Text = "Log für diese Sitzung aktivieren";
            this.chk_logActive.UseVisualStyleBackColor = true;
            this.chk_logActive.CheckedChanged += new System.EventHandler(this.chk_logActive_CheckedChanged);
            //
            // chk_exLog
            //
            this.chk_exLog.AutoSize = true;
            this.chk_exLog.Enabled = false;
            this.chk_exLog.Location = new System.Drawing.Point(31, 77);
            this.chk_exLog.Name = "chk_exLog";
            this.chk_exLog.Size = new System.Drawing.Size(148, 17);
            this.chk_exLog.TabIndex = 1;
            this.chk_exLog.Text = "Erweitertes Log aktivieren";
            this.chk_exLog.UseVisualStyleBackColor = true;
            //
            // lbl_info1
            //
            this.lbl_info1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbl_info1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_info1.Location = new System.Drawing.Point(12, 9);
            this.lbl_info1.Name = "lbl_info1";
            this.lbl_info1.Size = new System.Drawing.Size(306, 30);
            this.lbl_info1.TabIndex = 2;
            this.lbl_info1.Text = "Protokolierung bei einer Fehlfunktion (Log)";
            this.lbl_info1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            //
            // btn_close
            //
            this.btn_close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_close.DialogResult = DialogResult.Cancel;
            this.btn_close.Location = new System.Drawing.Point(235, 107);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 3;
            this.btn_close.Text = "Ok";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            //
            // btn_sendMail
            //
            this.btn_sendMail.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_sendMail.Location = new System.Drawing.Point(157, 107);
            this.btn_sendMail.Name = "btn_sendMail";
            this.btn_sendMail.Size = new System.Drawing.Size(72, 23);
            this.btn_sendMail.TabIndex = 4;
            this.btn_sendMail.Text = "Log öffnen";
            this.btn_sendMail.UseVisualStyleBackColor = true;
            this.btn_sendMail.Click += new System.EventHandler(this.btn_sendMail_Click);
            //
            // xGULog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btn_close;
            this.ClientSize = new System.Drawing.Size(322, 142);
            this.Controls.Add(this.btn_sendMail);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.lbl_info1);
            this.Controls.Add(this.chk_exLog);
            this.Controls.Add(this.chk_logActive);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "xGULog";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Log";
            this.Load += new System.EventHandler(this.xGULog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

} // class xGULog
} // xGUdll
