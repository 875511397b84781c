/*
 * Calls the licence, update and settings methods of xGUs directly on the shared installation. A
 * request that the server refuses shows up either as an xGUInternalException with
 * Installation.Refusal as its message or as a false result. Settings tests write to the installed
 * registry and restore the old values in finally blocks, because the worksheet function tests
 * price with them.
 */
using System;
using Xunit;
using xGUdll;

namespace xGU.Tests
{
    /// <summary>
    /// Licence, update and settings calls of xGUs against the licence server stand-in, which
    /// refuses every request.
    /// </summary>
    [Collection("xGU")]
    public class LicenceTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own xGUs.
        /// </summary>
        readonly xGUs xGUs = new xGUs();

        [Fact]
        public void A_refused_online_activation_stores_no_registration()
        {
            var e = Assert.Throws<xGUInternalException>(() => xGUs.onlineActivation("XGU-SAMPLE-2027-0001"));

            Assert.Equal(Installation.Refusal, e.Message);
            // Nothing is stored after the refusal, so Reg and Sig read back as empty strings.
            Assert.Equal("", xGUs.getRegistryEntry("", "Reg"));
            Assert.Equal("", xGUs.getRegistryEntry("", "Sig"));
        }

        [Fact]
        public void An_offline_key_that_is_not_base64_is_not_valid()
        {
            var e = Assert.Throws<xGUInternalException>(() => xGUs.offlineActivation("kein-offline-key!"));

            // The expected message holds a single \n line break between its two sentences.
            Assert.Equal("Der eingegebene Offline Lizenzkey ist nicht valid.\nBitte überprüfen Sie ob Sie den korrekten Key eingegeben haben.", e.Message);
        }

        [Fact]
        public void refreshLicence_and_checkUpdate_report_the_refusal()
        {
            // The two calls report the same refusal in different ways: refreshLicence returns
            // false, while checkUpdate throws.
            Assert.False(xGUs.refreshLicence());
            Assert.Equal(Installation.Refusal, Assert.Throws<xGUInternalException>(() => xGUs.checkUpdate("0")).Message);
        }

        [Fact]
        public void The_console_harness_asks_the_server_to_delete_this_activation()
        {
            Assert.Equal(Installation.Refusal, Assert.Throws<xGUInternalException>(() => new xGUTest().init()).Message);
        }

        [Fact]
        public void Settings_are_read_and_written_in_the_installed_registry()
        {
            Assert.Equal(Installation.InstPath, xGUs.getXGUInstallationPath());
            Assert.Equal("2027", xGUs.getGUversions()[0]);
            try
            {
                Assert.True(xGUs.setRegistryEntry("Config", "mwst", "7.7"));
                Assert.Equal("7.7", xGUs.getRegistryEntry("Config", "mwst"));
                // only values that exist are written
                Assert.False(xGUs.setRegistryEntry("Config", "unbekannt", "1"));
                Assert.False(xGUs.setRegistryEntry("Unbekannt", "mwst", "1"));
                // The refused write for unbekannt did not create the value either.
                Assert.Null(xGUs.getRegistryKey(@"Software\Ralromex AG\xGU\Config", false).GetValue("unbekannt"));
                // The version maps to the file names, e.g. 2017 gives dw_kt17.bt1; for 1999 tt
                // reads back empty.
                xGUs.updateGuVersionFiles("2017");
                Assert.Equal("dw_kt17.bt1", xGUs.getRegistryEntry("Config", "kt"));
                xGUs.updateGuVersionFiles("1999");
                Assert.Equal("", xGUs.getRegistryEntry("Config", "tt"));
            }
            finally
            {
                // Puts back the VAT rate of 8.1 and the 2027 files that the tariff tests expect.
                xGUs.setRegistryEntry("Config", "mwst", "8.1");
                xGUs.updateGuVersionFiles("2027");
            }
        }

        [Fact]
        public void After_a_version_change_a_refused_licence_refresh_shows_no_changelog_and_is_tried_again()
        {
            bool installed = false;
            try
            {
                // A stored version that differs from xGUv.Version makes alreadyInstalled treat
                // this start as a version change.
                xGUs.setRegistryEntry("Config", "vers", "0.0.1");
                // no step: a changelog dialog would time out the run
                User.Run(() => installed = xGUs.alreadyInstalled());

                Assert.True(installed);
                // The refresh was refused, so vers keeps the old version and the next start tries
                // the refresh again.
                Assert.Equal("0.0.1", xGUs.getRegistryEntry("Config", "vers"));
            }
            finally
            {
                xGUs.setRegistryEntry("Config", "vers", xGUv.Version);
            }
        }
    }
}
