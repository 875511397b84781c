/*
 * Appends one line per call to xGU\log.txt under the application data folder, in the form
 * level;time;function;text. Level 1 is written only while log is true, level 2 only while exLog is
 * true and level 3 always; any other level writes nothing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace xGUdll
{
    public static class Log
    {
        public static bool log = false;
        public static bool exLog = false;

        public static void write(int _level, string _function, string _text)
        {
            switch (_level)
            {
                case 1: if (Log.log) File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\xGU\log.txt", "1;" + DateTime.Now.ToString() + ";" + _function + ";" + _text + Environment.NewLine);
                    break;

                case 2: if (Log.exLog) File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\xGU\log.txt", "2;" + DateTime.Now.ToString() + ";" + _function + ";" + _text + Environment.NewLine);
                    break;

                // AppendAllText creates log.txt when it is absent but not the xGU folder, so a
                // missing folder or an I/O error throws to the caller.
                case 3: File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\xGU\log.txt", "3;" + DateTime.Now.ToString() + ";" + _function + ";" + _text + Environment.NewLine);
                    break;
            }
        }
    }
}
