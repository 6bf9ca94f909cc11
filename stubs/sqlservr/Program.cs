// Stand-in for Microsoft SQL Server: own code, answers System.Data.SqlClient over TDS on 127.0.0.1 and runs the SQL on SQLite.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServrStandIn;

static class Program
{
    public static string DataDir = "sqlservr-data", Password = "solrevel";
    public static int Port = 1433;

    static void Main(string[] a)
    {
        int browser = 1434;
        for (int i = 0; i + 1 < a.Length; i += 2)
            switch (a[i])
            {
                case "--port": Port = int.Parse(a[i + 1]); break;
                case "--data": DataDir = a[i + 1]; break;
                case "--sa-password": Password = a[i + 1]; break;
                case "--browser-port": browser = int.Parse(a[i + 1]); break;
                default: Console.Error.WriteLine("usage: sqlservr [--port 1433] [--data folder] [--sa-password pw] [--browser-port 1434]"); Environment.Exit(2); break;
            }
        Directory.CreateDirectory(DataDir);
        Db.Open("master").Dispose();
        try
        {
            // Binds to loopback only, unlike SQL Server Browser, which answers on the network.
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, browser));
            new Thread(() => Browser(udp)) { IsBackground = true }.Start();
        }
        catch (SocketException e) { Console.Error.WriteLine($"warning: SQL Server Browser answer not available on UDP port {browser}: {e.Message}"); }
        var l = new TcpListener(IPAddress.Loopback, Port);
        l.Start();
        Console.WriteLine($"sqlservr listening on 127.0.0.1:{Port}");
        while (true)
        {
            var c = l.AcceptTcpClient();
            new Thread(() => new Session(c).Run()) { IsBackground = true }.Start();
        }
    }

    // SQL Server Browser: answers CLNT_UCAST_EX (3), the request SqlDataSourceEnumerator sends, with SVR_RESP (5).
    static void Browser(UdpClient u)
    {
        while (true)
        {
            IPEndPoint ep = null;
            byte[] q;
            try { q = u.Receive(ref ep); } catch (SocketException) { continue; }
            if (q.Length == 0 || q[0] != 3) continue;
            var s = Encoding.ASCII.GetBytes($"ServerName;127.0.0.1;InstanceName;MSSQLSERVER;IsClustered;No;Version;11.0.2100.60;tcp;{Port};;");
            var r = new byte[3 + s.Length];
            r[0] = 5; r[1] = (byte)s.Length; r[2] = (byte)(s.Length >> 8);
            s.CopyTo(r, 3);
            try { u.Send(r, r.Length, ep); } catch (SocketException) { }
        }
    }
}
