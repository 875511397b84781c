/*
 * Dialog that shows the running version and the contents of changelog.txt from the installation
 * folder; if the file is missing, the text box stays empty.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace xGUdll {
    internal partial class xGUc : Form {

        public xGUc() {
            InitializeComponent();
            lbl_version.Text = xGUv.Version;
            string changelogFile = Path.Combine(xGUs.getXGUInstallationPath(), "changelog.txt");
            if (File.Exists(changelogFile)) {
                this.txt_changeLog.Text = File.ReadAllText(changelogFile);
                this.txt_changeLog.SelectionStart = 0;
            }
        }
    }
}
