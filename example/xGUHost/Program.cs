using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace xGUHost
{
    /// <summary>
    /// Does Excel's part and no more: calls a worksheet function of MyLibrary.Functions, or else a
    /// public method of a new xGUdll.xGUs as a workbook macro would, and prints what comes back.
    /// Usage: xGUHost NAME [ARG...]
    /// </summary>
    class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Aufruf: xGUHost NAME [ARG...]");
                return 2;
            }

            MethodInfo method = typeof(MyLibrary.Functions).GetMethod(args[0], BindingFlags.Public | BindingFlags.Static);
            object target = null;
            if (method == null)
            {
                method = typeof(xGUdll.xGUs).GetMethod(args[0], BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
                if (method == null)
                {
                    Console.WriteLine("Unbekannte Funktion: " + args[0]);
                    return 2;
                }
                if (!method.IsStatic) target = new xGUdll.xGUs();
            }

            object result;
            try
            {
                // Each argument is converted from text to its parameter's type; a missing one takes
                // the parameter's default.
                object[] values = method.GetParameters()
                    .Select((p, i) => i + 1 < args.Length ? Convert.ChangeType(args[i + 1], p.ParameterType, CultureInfo.InvariantCulture) : Type.Missing)
                    .ToArray();
                result = method.Invoke(target, BindingFlags.Default, null, values, CultureInfo.InvariantCulture);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.Message);
                return 1;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.WriteLine(e.Message);
                return 1;
            }

            if (result is IEnumerable list && !(result is string))
                foreach (object item in list) Console.WriteLine(Convert.ToString(item, CultureInfo.InvariantCulture));
            else if (method.ReturnType != typeof(void))
                Console.WriteLine(Convert.ToString(result, CultureInfo.InvariantCulture));
            return 0;
        }
    }
}
