/*
 * Starts the campus server under mono on a free loopback port, seeds a temporary scan file with
 * the library scan and points SELRIVEX_WIFI_SCAN at it, removes the saved settings file, and
 * builds a Login whose Settings dialog saves the server's URLs. Ui reaches private fields and
 * handlers by reflection, and it closes each new modal dialog from a timer so the call that opened
 * it returns. Dispose kills the server and deletes the scan file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SELRIVEX.Tests
{
    /// <summary>
    /// Starts the campus server stand-in, points the Wi-Fi stand-in at a scan file the tests write,
    /// and does the first start as a user would: the Login window opens Settings, where the
    /// server's URLs are saved.
    /// </summary>
    public class CampusFixture : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string ScanFile = Path.GetTempFileName();
        public readonly int Port = FreePort();
        public readonly List<Form> FirstStartDialogs;
        public readonly bool ReminderShownAfterSave;
        private readonly Process server;

        public CampusFixture()
        {
            server = Process.Start(new ProcessStartInfo("mono",
                Path.Combine(Root, "stubs/CampusServer/bin/Debug/net48/CampusServer.exe") + " " + Port)
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Waits for the server's first line of output before any test calls it; the text
            // itself is discarded.
            server.StandardOutput.ReadLine();

            UseScan("wifi-library.txt");
            Environment.SetEnvironmentVariable("SELRIVEX_WIFI_SCAN", ScanFile);
            // Without a settings file, Login treats the run as a first start. CodeBase is a file
            // URI, so it goes through Uri to become a local path.
            File.Delete(Path.Combine(Path.GetDirectoryName(new Uri(typeof(AppSettings).Assembly.CodeBase).LocalPath), "AppSettings.xml"));

            Login login = null;
            // Settings opens while Login is being constructed. The callback fills the dialog in
            // and saves it, then Modal closes it so the constructor can return.
            FirstStartDialogs = Ui.Modal(() => login = new Login(), form =>
            {
                Ui.Get<TextBox>(form, "txtWebServiceUrl").Text = "http://localhost:" + Port + "/webservices/";
                Ui.Get<TextBox>(form, "txtMapUrl").Text = "http://localhost:" + Port + "/maps/";
                Ui.Get<CheckBox>(form, "checkShowHints").Checked = false;
                Ui.Call(form, "menuItemSave_Click", null, EventArgs.Empty);
            });
            // Login is never shown, so its Load event never fires; the handler is run by hand
            // before the reminder panel is read.
            Ui.Call(login, "Login_Load", null, EventArgs.Empty);
            ReminderShownAfterSave = Ui.Get<Panel>(login, "panelConfigurationReminder").Visible;
            login.Dispose();
        }

        /// <summary>Copies one of the sample scans in stubs/ over the scan file.</summary>
        public void UseScan(string name)
        {
            // The copy overwrites any earlier scan, so each test class constructor undoes a scan
            // that a previous test wrote.
            File.Copy(Path.Combine(Root, "stubs", name), ScanFile, true);
        }

        public void Dispose()
        {
            server.Kill();
            File.Delete(ScanFile);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Classes marked with this collection share one fixture, and xUnit runs them one after
    /// another.
    /// </summary>
    [CollectionDefinition("campus")]
    public class CampusCollection : ICollectionFixture<CampusFixture> { }

    /// <summary>
    /// Drives the forms as the program joins them: handlers are private, and every modal dialog
    /// that opens is handed to a check, then closed, so no test hangs.
    /// </summary>
    public static class Ui
    {
        public static List<Form> Modal(Action action, Action<Form> inspect = null)
        {
            List<Form> seen = new List<Form>();
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A Windows Forms timer ticks on the UI thread, and ShowDialog's modal loop keeps
            // pumping messages. Ticks therefore arrive while action is blocked in a dialog, and
            // each tick handles at most one new form.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Skips forms that were open before the call, such as a shown LocationFinder, and
                // forms already handled.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f) && !seen.Contains(f));
                if (top == null)
                    return;
                seen.Add(top);
                if (inspect != null)
                    inspect(top);
                if (top.Visible)
                    top.Close();
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is disposed even if action throws, so no later tick can close a test's
                // own forms.
                timer.Dispose();
            }
            return seen;
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        public static string[][] Rows(ListView list)
        {
            return list.Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        public static T Get<T>(object target, string field)
        {
            // Finds non-public instance fields on the runtime type; a private field declared in a
            // base class is not found.
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(target);
        }
    }
}
