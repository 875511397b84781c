using System;
using System.IO;
using System.Windows.Forms;

namespace xGUdll {
    internal partial class xGUc : Form {

        public xGUc() {
            InitializeComponent();
            lbl_version.Text = xGUv.Version;
            string appInstallPath = Path.Combine(xGUs.getXGUInstallationPath(), Path.GetFileName("changelog.txt"));
            if (File.Exists(appInstallPath)) {
                this.txt_changeLog.Text = File.ReadAllText(appInstallPath);
                this.txt_changeLog.SelectionStart = 0;
            }
        }
    }
}
