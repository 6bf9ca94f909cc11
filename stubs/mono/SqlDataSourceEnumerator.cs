// Stand-in for System.Data.Sql.SqlDataSourceEnumerator (not implemented in Mono): asks the SQL Server Browser on 127.0.0.1 only.
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace System.Data.Sql
{
    public sealed class SqlDataSourceEnumerator
    {
        public static readonly SqlDataSourceEnumerator Instance = new SqlDataSourceEnumerator();

        public DataTable GetDataSources()
        {
            var t = new DataTable("SqlDataSources");
            // Only ServerName and InstanceName columns, whereas the .NET table also has
            // IsClustered and Version.
            foreach (var c in new[] { "ServerName", "InstanceName" }) t.Columns.Add(c);
            try
            {
                // Asks only the local Browser and reads one reply, unlike .NET, which broadcasts
                // on the network.
                using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    u.Client.ReceiveTimeout = 1000;
                    u.Send(new byte[] { 3 }, 1, new IPEndPoint(IPAddress.Loopback, 1434));
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] b = u.Receive(ref from);
                    if (b.Length < 3 || b[0] != 5) return t;
                    string s = Encoding.ASCII.GetString(b, 3, Math.Min(b.Length - 3, b[1] | b[2] << 8));
                    foreach (string e in s.Split(new[] { ";;" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] f = e.Split(';');
                        Func<string, string> v = k => { for (int i = 0; i + 1 < f.Length; i += 2) if (f[i].Equals(k, StringComparison.OrdinalIgnoreCase)) return f[i + 1]; return ""; };
                        string inst = v("InstanceName");
                        t.Rows.Add(v("ServerName"), inst == "MSSQLSERVER" ? "" : inst);
                    }
                }
            }
            catch (SocketException) { }
            return t;
        }
    }
}
