using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace solrevel.Tests
{
    // Starts the stand-in server on a port and data folder of the tests' own, and points the program at it.
    public class ServerFixture : IDisposable
    {
        private readonly Process server;

        public ServerFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "solrevel.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            string data = Path.Combine(Path.GetTempPath(), "solrevel-tests-" + Guid.NewGuid().ToString("N"));
            int port = FreePort();
            server = Process.Start(new ProcessStartInfo(Path.Combine(dir, "stubs", "sqlservr", "bin", "Debug", "net10.0", "sqlservr"),
                "--port " + port + " --data " + data + " --browser-port " + FreePort())
            { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            while ((line = server.StandardOutput.ReadLine()) != null && !line.Contains("listening"))
            {
            }
            new ConfigEdit().WriteConfigFile(Application.StartupPath + @"\testconn.config",
                "Data Source=127.0.0.1," + port + ";Initial Catalog=solrevel;User ID=sa;Password=solrevel");
            object settings = typeof(formLogin).Assembly.GetType("solrevel.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.GetType().GetProperty("ConfigServerBool").SetValue(settings, true);
            Ui.Start();
            Ui.Run(() => { using (Form login = new formLogin()) { login.Show(); } });
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ServerFixture>
    {
    }

    // One UI thread for every test; message boxes and the dialogs a test names are answered on it.
    public static class Ui
    {
        private static Control marshal;
        public static readonly List<string> Messages = new List<string>();
        public static readonly List<Form> Closed = new List<Form>();
        public static DialogResult Reply = DialogResult.Yes;

        public static void Start()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => CloseDialogs();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        // Runs the action on the UI thread; returns the messages boxed meanwhile.
        public static List<string> Run(Action action)
        {
            lock (Messages)
            {
                Messages.Clear();
                Closed.Clear();
            }
            marshal.Invoke(action);
            lock (Messages)
            {
                return new List<string>(Messages);
            }
        }

        private static void CloseDialogs()
        {
            foreach (Form form in ToArray())
            {
                if (!form.Modal)
                {
                    continue;
                }
                lock (Messages)
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Messages.Add(text == null ? form.Text : (string) text.GetValue(form));
                    }
                    else
                    {
                        Closed.Add(form);
                    }
                }
                form.DialogResult = form.GetType().Name == "MessageBoxForm" ? Reply : DialogResult.Cancel;
            }
        }

        private static Form[] ToArray()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            return forms.ToArray();
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T) target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }
    }
}
