using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ORCA_Bridge;
using ORCA_Bridge.Models;
using Xunit;

namespace Bridge.Tests
{
    /// <summary>
    /// xUnit creates a single AppFixture for every test class marked with this collection and
    /// disposes it after the last of them.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// One running program for all tests: the shipped data files copied to a temporary folder,
    /// the stand-in on a free port, and frmMenu on its own UI thread, connected to the push socket.
    /// </summary>
    public class AppFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "bridge-tests-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = FreePort();
        public frmMenu Menu;
        private Process _standIn;

        public AppFixture()
        {
            AppInfo.PATH_XML = Path.Combine(Root, "XML");
            Directory.CreateDirectory(AppInfo.PATH_XML);
            foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML")))
            {
                File.Copy(file, Path.Combine(AppInfo.PATH_XML, Path.GetFileName(file)));
            }
            // Every occurrence of the text 8090 in the copied settings file becomes the chosen
            // port.
            File.WriteAllText(AppInfo.PATH_XML_M12_SETTING_API, File.ReadAllText(AppInfo.PATH_XML_M12_SETTING_API).Replace("8090", Port.ToString()));
            AppInfo.URL_ZALLEVEX_ORCARE = $"http://localhost:{Port}/licence/";
            StartStandIn();

            // ready is set only after Menu exists and is shown, so the constructor never goes on
            // with Menu still null.
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                Menu = new frmMenu();
                Menu.Show();
                ready.Set();
                // Application.Run without a form keeps this thread's message loop going, which
                // Invoke and BeginInvoke on Menu need.
                Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive once the tests end.
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
            WaitFor(Connected, 30);
        }

        /// <summary>
        /// An open socket is not enough: AppInfo.CHECK_SOCKET must also be true.
        /// </summary>
        public static bool Connected() => AppInfo._websocket?.State == WebSocket4Net.WebSocketState.Open && AppInfo.CHECK_SOCKET;

        public void StartStandIn()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test output folder toward the root until a folder containing "stubs"
            // is found.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            }
            var dll = Directory.GetFiles(Path.Combine(dir, "stubs", "OrcaStandIn", "bin"), "OrcaStandIn.dll", SearchOption.AllDirectories).First();
            _standIn = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {Port}") { WorkingDirectory = Path.GetDirectoryName(dll), UseShellExecute = false });
            // Waits up to 60 seconds for a TCP connection to the port to succeed.
            WaitFor(() =>
            {
                try { using (new TcpClient("localhost", Port)) return true; }
                catch (SocketException) { return false; }
            }, 60);
        }

        public void StopStandIn()
        {
            _standIn.Kill();
            _standIn.WaitForExit();
        }

        public void Dispose()
        {
            StopStandIn();
            Directory.Delete(Root, true);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Checks the condition every 100 ms and fails the test through Assert once the deadline
        /// has passed. With 15 seconds that is about 150 checks.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 15)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(100);
            }
        }

        /// <summary>POSTs to the stand-in's control calls.</summary>
        public void Control(string path, string json)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.UploadString($"http://localhost:{Port}/control/{path}", json);
            }
        }

        public void Push(string eventName, string body)
        {
            // body is spliced in as raw JSON, so it must already be valid JSON, for example {} or
            // a quoted string.
            Control("event", "{\"command\":\"event\",\"sub.id\":\"1\",\"data\":{\"event\":\"" + eventName + "\",\"user\":\"ormaster\",\"body\":" + body + ",\"time\":\"2026-12-14T10:00:00\"}}");
        }

        public void Ui(Action action) => Menu.Invoke(action);

        /// <summary>Runs an action that opens a modal dialog, without waiting for it.</summary>
        public void UiModal(Action action) => Menu.BeginInvoke(action);

        /// <summary>Clicks a button without waiting for the dialog it may open.</summary>
        public static void Click(Control form, string name) => form.BeginInvoke((Action)(() => Find<Button>(form, name).PerformClick()));

        public static void On(Control form, Action action) => form.Invoke(action);

        /// <summary>
        /// Searches all nested controls. Single throws when no control, or more than one, has that
        /// name.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static Form WaitForForm(Func<Form, bool> match, int seconds = 15)
        {
            Form found = null;
            // Only visible forms match. ToArray copies the open-forms collection before it is
            // filtered.
            WaitFor(() => (found = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.Visible && match(f))) != null, seconds);
            return found;
        }

        /// <summary>
        /// Opens the work window on a screen as the menu does once activated (behind the licence check).
        /// </summary>
        public Form OpenWorkWindow(string screen)
        {
            UiModal(() =>
            {
                // "True" sets the static frmMain._activated, which EnableButton then reads to
                // enable the register and insurance buttons.
                var f = new frmMain(screen, "True");
                f.EnableButton(frmMain._activated);
                f.ShowDialog();
            });
            var main = WaitForForm(f => f is frmMain);
            WaitFor(() => main.Controls.Find(screen, true).Length == 1);
            // Waits on the UI thread until the screen has been shown and loaded.
            On(main, () => { });
            return main;
        }

        public static void CloseWorkWindow(Form main)
        {
            Click(main, "btnBack");
            WaitFor(() => !main.Visible);
            // The flag is static and outlives the window, so it is reset for the next test.
            frmMain._activated = false;
        }

        /// <summary>Answers the open message box and returns its text.</summary>
        public static string Answer(DialogResult result)
        {
            // Finds the message box by its class name MessageBoxForm and reads its private
            // msgbox_text field by reflection, as Mono's message box has them.
            var box = WaitForForm(f => f.GetType().Name == "MessageBoxForm");
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            // Setting DialogResult on a modal form closes it with that result.
            box.Invoke((Action)(() => box.DialogResult = result));
            WaitFor(() => !box.Visible);
            return text;
        }

        public static void WriteXml<T>(string path, T value)
        {
            // UTF8Encoding(true) writes a byte order mark at the start of the file.
            using (var writer = new StreamWriter(path, false, new UTF8Encoding(true)))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            }
        }
    }
}
