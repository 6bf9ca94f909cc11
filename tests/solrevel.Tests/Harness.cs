using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
        // the program's Properties.Settings.Default and its ConfigServerBool (the settings class is internal)
        public static readonly object ProgramSettings = typeof(formLogin).Assembly.GetType("solrevel.Properties.Settings").GetProperty("Default").GetValue(null);
        public static readonly PropertyInfo ConfigServerBool = ProgramSettings.GetType().GetProperty("ConfigServerBool");
        private readonly Process server;
        private readonly string data = Path.Combine(Path.GetTempPath(), "solrevel-tests-" + Guid.NewGuid().ToString("N"));

        public ServerFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "solrevel.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            int port = FreePort();
            server = Process.Start(new ProcessStartInfo(Path.Combine(dir, "stubs", "sqlservr", "bin", "Debug", "net10.0", "sqlservr"),
                "--port " + port + " --data " + data)
            { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            while ((line = server.StandardOutput.ReadLine()) != null && !line.Contains("listening"))
            {
            }
            // under dotnet test Application.StartupPath is the test host's folder: the program's files go beside it
            new ConfigEdit().WriteConfigFile(Application.StartupPath + @"\testconn.config",
                "Data Source=127.0.0.1," + port + ";Initial Catalog=solrevel;User ID=sa;Password=solrevel");
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Report"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Report", "报表3.mrt"), Path.Combine(Application.StartupPath, "Report", "报表3.mrt"), true);
            ConfigServerBool.SetValue(ProgramSettings, true);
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
            server.WaitForExit();
            Directory.Delete(data, true);
        }
    }

    public static class Db
    {
        public static void Exec(string sql)
        {
            Assert.True(new DataEdit().EditData(sql, true));
        }

        public static DataTable Rows(string sql)
        {
            return new DataEdit().TableEdit(sql);
        }

        public static string Scalar(string sql)
        {
            return Rows(sql).Rows[0][0].ToString();
        }

        public static void Settings(int year, bool expired, bool userAndDate)
        {
            Exec("update bgmc set unitName='某某单位',year=" + year + ",allowguoqi=" + (expired ? 1 : 0) + ",allowshowuserAndDate=" + (userAndDate ? 1 : 0) + " where unitID=1");
        }

        // A roster record as formInputExcel.savedata writes it; returns its 序号.
        public static int AddRecord(string name, string born, int village = 1, int job = 1, int way = 1, string issued = "2010-1-1")
        {
            Exec("insert into hmc(村社区单位,父亲姓名,父亲户籍地,父亲职业,母亲姓名,母亲户籍地,母亲职业,联系电话,结婚时间,节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人,操作员,录入日期)values("
                + village + ",'父" + name + "','某地'," + job + ",'母" + name + "','某地'," + job + ",'123','2000-1-1'," + way + ",'" + name + "','男','" + born + "','" + issued + "','Z" + name + "',12,120.5,'户','001','领','admin','2026-1-1')");
            return Convert.ToInt32(Scalar("select 序号 from hmc where 姓名='" + name + "'"));
        }

        public static int Village(string name)
        {
            Exec("insert into CSD(名称,备注)values('" + name + "','')");
            return Convert.ToInt32(Scalar("select 编号 from CSD where 名称='" + name + "'"));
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
        // fills in the next dialog that is not a message box, instead of cancelling it
        public static Action<Form> Answer;

        public static void Start()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                IntPtr handle = marshal.Handle;
                // Mono's DataGridView sometimes throws while it paints a list that was just reloaded: keep the loop going
                Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            // answers the dialogs from a thread of its own: Mono's timers stall in nested modal loops
            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(100);
                    try
                    {
                        CloseDialogs();
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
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

        private static readonly HashSet<Form> seen = new HashSet<Form>();

        private static void CloseDialogs()
        {
            foreach (Form form in ToArray())
            {
                if (!form.Modal || !form.Visible)
                {
                    continue;
                }
                bool box = form.GetType().Name == "MessageBoxForm";
                Action<Form> answer = box ? null : Interlocked.Exchange(ref Answer, null);
                lock (Messages)
                {
                    if (seen.Add(form))
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (box)
                        {
                            Messages.Add(text == null ? form.Text : (string) text.GetValue(form));
                        }
                        else
                        {
                            Closed.Add(form);
                        }
                    }
                }
                form.BeginInvoke(new Action(() =>
                {
                    if (box)
                    {
                        // as a user clicks the answer (OK where it is the only button)
                        List<Button> buttons = form.Controls.OfType<Button>().ToList();
                        (buttons.FirstOrDefault(b => b.DialogResult == Reply) ?? buttons.First()).PerformClick();
                    }
                    else if (answer != null)
                    {
                        answer(form);
                    }
                    else
                    {
                        form.DialogResult = DialogResult.Cancel;
                    }
                }));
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

        public static T Show<T>(T form) where T : Form
        {
            Run(() => form.Show());
            return form;
        }

        // Shows the form, runs the body, and disposes the form on the UI thread (Mono's controls are not thread-safe)
        public static void With<T>(T form, Action<T> body) where T : Form
        {
            Show(form);
            try
            {
                body(form);
            }
            finally
            {
                marshal.Invoke(new Action(form.Dispose));
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T) target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }
    }
}
