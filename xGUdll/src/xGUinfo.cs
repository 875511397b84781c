/*
 * An about dialog for the add-in. On load it fills the version and license labels from the
 * registration that RegistrationManager loads, or shows "Keine Registrierung" when that
 * registration is not verified. It then runs an update check and shows the update link only when a
 * newer version exists and the maintenance flag is "1", writing that result to the "updt" registry
 * entry. The link handlers open the website, a prefilled support mail, or the stored update
 * address. The other buttons open the help file and a log dialog.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace xGUdll
{
    internal partial class xGUinfo : Form
    {
        /// <summary>
        /// Set only by the load handler when an update is offered; the update link handler reads
        /// it.
        /// </summary>
        private string updateLink = string.Empty;

        public xGUinfo()
        {
            InitializeComponent();
        }

        private void lil_website_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            e.Link.LinkData = "http://xgu.example/";
           Process.Start(e.Link.LinkData as string);
       }

        private void lil_eMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            const string url = "mailto:support@xgu.example?subject=Supportanfrage xGU&body=";
            Process.Start(url);
        }

        private void xGUinfo_Load(object sender, EventArgs e)
        {
            pic_xGU.BackColor = System.Drawing.Color.Transparent;
            pic_ralromex.BackColor = System.Drawing.Color.Transparent;
            // Any exception, including one from the update check, is logged and stops the filling;
            // labels not yet set keep the designer's "---" text.
            try
            {
                xGUv xgu = new xGUv();
                var registrationManager = new RegistrationManager(xgu);
                lbl_version.Text = xGUv.Version;
                var lic = registrationManager.LoadRegistration();
                if (lic.Verified)
                {
                    lbl_umgebung.Text = xGUv.getxGUEnv(lic.umgebung);
                    lbl_registriertFuer.Text = lic.Vorname + " " + lic.Name;
                    // Convert.ToDateTime parses ValidTo with the current culture; the result is
                    // shown as day.month.year.
                    lbl_gueltigBis.Text = Convert.ToDateTime(lic.ValidTo).ToString("dd.MM.yyyy");
                    lbl_wartung.Text = lic.Wartung == "0" ? "Ohne Wartung" : "Wartung inklusive";
                    lbl_verbindung.Text = lic.offline ? "Offline Lizenz" : "Online Lizenz";
                    lbl_orderProcess.Text = lic.oProcess == 0 ? "Vollversion" : "Testversion";
                }
                else
                {
                    lbl_umgebung.Text = "Keine Registrierung";
                    lbl_registriertFuer.Text = "Keine Registrierung";
                    lbl_gueltigBis.Text = "Keine Registrierung";
                    lbl_wartung.Text = "Keine Registrierung";
                    lbl_verbindung.Text = "Keine Registrierung";
                    lbl_orderProcess.Text = "Keine Registrierung";
                }
                // Update
                var updateData = registrationManager.checkUpdate();
                // lic.Wartung is checked even for an unverified registration, so a newer version
                // alone is not enough to show the link.
                if (checkVersion(xGUv.Version, updateData.xGU_Version) && lic.Wartung == "1")
                {
                    xgu.setRegistryEntry("Config", "updt", "1");
                    lil_update.Text = "Version " + updateData.xGU_Version + " verfügbar";
                    updateLink = updateData.xGU_Setup;
                    lbl_info11.Visible = true;
                    lil_update.Visible = true;
                }
                else
                {
                    xgu.setRegistryEntry("Config", "updt", "0");
                    lbl_info11.Visible = false;
                    lil_update.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.write(1,"xGUinfo_Load",ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when _now is strictly older than _compare, comparing three numeric
        /// parts left to right; e.g. "1.4.9" vs "1.5.0": 1 equals 1, then 4 &lt; 5 gives true.
        /// Equal versions or a part count other than three give false; a non-numeric part makes
        /// int.Parse throw into the caller's catch.
        /// </summary>
        private bool checkVersion(string _now, string _compare)
        {
            var nv = _now.Split('.');
            var cv = _compare.Split('.');

            if (nv.Length != 3 || cv.Length != 3)
                return false;
            for (int n = 0; n < 3; n++)
            {
                if (int.Parse(nv[n]) < int.Parse(cv[n]))
                    return true;
                if (int.Parse(nv[n]) > int.Parse(cv[n]))
                    return false;
            }
            return false;
        }

        private void btn_help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(null, xGUs.getXGUInstallationPath() + "xgu_help.chm", "Einfuehrung.html");
        }

        private void lil_update_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            e.Link.LinkData = updateLink;
            Uri uri;
            // Only absolute http or https addresses are started; anything else, such as an unset
            // updateLink, is ignored.
            if (Uri.TryCreate(e.Link.LinkData as string, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
       }

        private void btn_log_Click(object sender, EventArgs e)
        {
            // The log dialog is disposed once the modal ShowDialog returns.
            using var log = new xGULog();
            log.ShowDialog();
        }
    }
}
