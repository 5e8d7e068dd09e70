using Dapper;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

// The forms share one display and fontconfig's font list, so the tests run one at a time, and the
// collection "1 fonts" runs first: libgdiplus keeps the first font list a process makes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("AC1Play.Tests.ByName", "AC1Play.Tests")]

namespace AC1Play.Tests
{
    public class ByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
        }
    }

    static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>
        /// Runs the body on the one UI thread of the tests and rethrows what it threw: Mono's
        /// WindowsFormsSynchronizationContext posts to the first thread that made a control.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { body(); }
                    catch (Exception ex) { error = ex; }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
        static Ui()
        {
            var thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Pumps messages until the condition holds, 30 seconds at most.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition(), "timed out");
        }

        /// <summary>
        /// Hands each modal form to the handler once, while the returned timer runs; a message box's
        /// text goes to Messages and it is answered with the button named in Answer.
        /// </summary>
        public static System.Windows.Forms.Timer OnDialog(List<string> messages, string answer, Action<Form> handler = null)
        {
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null)
                    {
                        handler?.Invoke(form);
                        continue;
                    }
                    messages.Add((string)text.GetValue(form));
                    form.Controls.OfType<Button>().First(b => b.Text == answer || b.Text == "OK").PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }

    /// <summary>An HTTP server on 127.0.0.1 that serves the files a test puts in it.</summary>
    sealed class Web : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        /// <summary>Sends the files chunked, with no Content-Length header.</summary>
        public bool Chunked;
        public readonly string Root;

        public Web()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Root = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                Files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out byte[] body);
                context.Response.StatusCode = body == null ? 404 : 200;
                if (body != null)
                {
                    if (Chunked) context.Response.SendChunked = true;
                    else context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }

    static class Machine
    {
        /// <summary>This machine's IPv4 addresses but 127.0.0.1, on interfaces that are not down.</summary>
        public static IEnumerable<(NetworkInterface Interface, IPAddress Address)> IPv4()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus != OperationalStatus.Down)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses.Select(a => (n, a.Address)))
                .Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork && ip.Address.ToString() != "127.0.0.1");
        }
    }

    static class Db
    {
        public static MySqlConnection Open() => new MySqlConnection(Properties.Settings.Default.ConnString);

        /// <summary>Empties both tables and, when given, stores the AC1INFO row.</summary>
        public static void Reset(MyInfo info = null)
        {
            using (MySqlConnection connection = Open())
            {
                connection.Execute("DELETE FROM AC1LOGS; DELETE FROM AC1INFO");
                if (info != null)
                    connection.Execute("INSERT INTO AC1INFO VALUES (@LINK_AOE, @LINK_CS1, @LINK_APP, @LINK_VPN, @VERSION, @MESSAGE)", info);
            }
        }

        public static void AddLog(string uid, string ipv4, string conn, string user)
        {
            using (MySqlConnection connection = Open())
                connection.Execute("INSERT INTO AC1LOGS (UID, IPV4, CONN, USER) VALUES (@uid, @ipv4, @conn, @user)", new { uid, ipv4, conn, user });
        }

        public static List<SysInfo> Logs()
        {
            using (MySqlConnection connection = Open())
                return connection.Query<SysInfo>("SELECT * FROM AC1LOGS ORDER BY UID").ToList();
        }
    }
}
