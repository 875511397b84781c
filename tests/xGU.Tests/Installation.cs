using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using xGUdll;

namespace xGU.Tests
{
    [CollectionDefinition("xGU")]
    public class XguCollection : ICollectionFixture<Installation> { }

    /// <summary>
    /// One machine for all tests, left as the setup program (stubs/setup.sh) and the program's own
    /// createNewRegistry leave it, with the licence server stand-in running. The registry and the
    /// user folders lie in /tmp/xGU.Tests (xGU.runsettings), wiped at the start.
    /// </summary>
    public sealed class Installation : IDisposable
    {
        public const string Refusal = "Der Lizenzserver lehnt die Anfrage ab.";
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        public static readonly string InstPath = Path.Combine(Root, "stubs", "xGU") + "/";
        public static readonly string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        readonly Process licenceServer;

        public Installation()
        {
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") != "/tmp/xGU.Tests/registry")
                throw new InvalidOperationException("Run the tests with tests/xGU.Tests/xGU.runsettings.");
            if (Directory.Exists("/tmp/xGU.Tests")) Directory.Delete("/tmp/xGU.Tests", true);

            // Mono reads application settings from the entry exe's config, which the test host
            // does not have; the tests point REG_URL at the stand-in before RegistrationManager reads it.
            xGUdll.Properties.Settings.Default["REG_URL"] = "http://127.0.0.1:18080/index.php?v=2";
            Process.Start(new ProcessStartInfo("bash", Quote(Path.Combine(Root, "stubs", "setup.sh"))) { UseShellExecute = false }).WaitForExit();
            Directory.CreateDirectory(Path.Combine(AppData, "xGU"));
            new xGUs().createNewRegistry(InstPath, InstPath, "2027");

            licenceServer = Process.Start(new ProcessStartInfo("python3", Quote(Path.Combine(Root, "stubs", "licence-server", "server.py"))) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", 18080).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("The licence server stand-in did not start.");
        }

        public void Dispose()
        {
            if (!licenceServer.HasExited) licenceServer.Kill();
        }

        static string Quote(string path) => "\"" + path + "\"";

        static string FindRoot(string dir) =>
            File.Exists(Path.Combine(dir, "stubs", "setup.sh")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));

        /// <summary>
        /// Goes behind the licence check: hands an xGUi the verified licence that only a signed
        /// registration gives (oProcess 0 full, 1 test licence).
        /// </summary>
        internal static void Licence(xGUi xGUi, int oProcess) =>
            typeof(xGUi).GetField("_licenseData", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(xGUi, new LicenceData { Verified = true, oProcess = oProcess });
    }

    /// <summary>
    /// Plays the user's part in the modal dialogs: start opens a dialog on an STA thread, and each
    /// step waits for the topmost form of that name ("MessageBox" for a message box), then acts on it.
    /// </summary>
    public static class User
    {
        public static Control Find(Form form, string name) => form.Controls.Find(name, true).Single();

        public static void Click(Form form, string name) => ((Button)Find(form, name)).PerformClick();

        public static string Message(Form messageBox) =>
            (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);

        static string Name(Form form) => form.GetType().Name == "MessageBoxForm" ? "MessageBox" : form.Name;

        public static void Run(Action start, params (string form, Action<Form> act)[] steps)
        {
            Exception error = null;
            int next = 0;
            bool pending = false;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                DateTime deadline = DateTime.Now.AddSeconds(30);
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (DateTime.Now > deadline)
                    {
                        error = error ?? new TimeoutException("Dialog step " + next + " not reached, open: " + (top == null ? "-" : Name(top)));
                        foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
                        return;
                    }
                    // a form that has its DialogResult is closing and takes no further step
                    if (pending || top == null || top.DialogResult != DialogResult.None || next >= steps.Length || Name(top) != steps[next].form) return;
                    var act = steps[next++].act;
                    pending = true;
                    top.BeginInvoke(new Action(() =>
                    {
                        pending = false;
                        try { act(top); }
                        catch (Exception ex) { error = error ?? ex; }
                    }));
                };
                timer.Start();
                try { start(); }
                catch (Exception ex) { error = error ?? ex; }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            Assert.Equal(steps.Length, next);
        }
    }
}
