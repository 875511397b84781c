/*
 * Generated application settings class exposing one read-only string, REG_URL. The value comes
 * from the application configuration file, or from the default in its attribute when the file has
 * none.
 */
using System.Configuration;
using System.Runtime.CompilerServices;
using System.Resources;

namespace xGUdll.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.2.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance, so Default hands every caller the same shared,
        /// synchronized settings object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://registration.example/index.php?v=2")]
        public string REG_URL
        {
            get
            {
                // The setting is application-scoped, so there is no setter. The indexer returns
                // the configured value cast to string.
                return ((string)(this["REG_URL"]));
            }
        }
    }
}
