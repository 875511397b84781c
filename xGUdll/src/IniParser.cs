using System;
using System.IO;

namespace xGUdll
{
    /// <summary>
    /// Liest Werte aus einer ini Datei ([SECTION] und KEY=Wert Zeilen).
    /// </summary>
    internal class IniParser
    {
        private string iniPath;

        public IniParser(string _iniPath)
        {
            iniPath = _iniPath;
        }

        /// <summary>
        /// Gibt den Wert zu section/key zurück, null wenn die Datei, die Section oder der Key fehlt.
        /// </summary>
        public string GetSetting(string _section, string _key)
        {
            if (!File.Exists(iniPath)) return null;

            string section = null;
            foreach (string line in File.ReadAllLines(iniPath))
            {
                string zeile = line.Trim();
                if (zeile.StartsWith("[") && zeile.EndsWith("]"))
                {
                    section = zeile.Substring(1, zeile.Length - 2).Trim();
                    continue;
                }

                int pos = zeile.IndexOf('=');
                if (pos > 0 && string.Equals(section, _section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(zeile.Substring(0, pos).Trim(), _key, StringComparison.OrdinalIgnoreCase))
                    return zeile.Substring(pos + 1).Trim();
            }
            return null;
        }
    }
}
