// Stand-in for Microsoft SQL Server: own code, one client connection speaking TDS 7.4 (prelogin, login, SQL batches, attention).
using System.Net.Sockets;
using System.Text;

namespace SqlServrStandIn;

// Token stream writer (little-endian, UCS-2 strings).
sealed class W : BinaryWriter
{
    public W() : base(new MemoryStream()) { }
    public byte[] Bytes => ((MemoryStream)BaseStream).ToArray();
    public void Str(string s) => Write(Encoding.Unicode.GetBytes(s));
    public void BStr(string s) { Write((byte)s.Length); Str(s); }
    public void UStr(string s) { Write((ushort)s.Length); Str(s); }
    public void Done(int status, long count, int cmd = 0) { Write((byte)0xFD); Write((ushort)status); Write((ushort)cmd); Write(count); }
    public void Token(byte t, Action<W> body) { var w = new W(); body(w); var b = w.Bytes; Write(t); Write((ushort)b.Length); Write(b); }
    public void Error(int num, string msg, byte cls = 16) => Token(0xAA, w => { w.Write(num); w.Write((byte)1); w.Write(cls); w.UStr(msg); w.BStr("sqlservr"); w.BStr(""); w.Write(1); });
    public void Env(byte type, string nv, string ov) => Token(0xE3, w => { w.Write(type); w.BStr(nv); w.BStr(ov); });
}

sealed class Session
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly TcpClient tc;
    readonly NetworkStream ns;
    readonly Sql sql = new();
    string loginDb;

    public Session(TcpClient c) { tc = c; ns = c.GetStream(); }

    public void Run()
    {
        try
        {
            using (tc)
                while (Read() is var (type, status, m) && m != null)
                {
                    var o = new W();
                    bool close = false;
                    // A reset-connection request only switches back to the login database here,
                    // while SQL Server also clears the rest of the session state.
                    if ((status & 0x18) != 0 && loginDb != null && sql.Name != loginDb) sql.Use(loginDb, null);
                    switch (type)
                    {
                        case 0x12: Prelogin(o); break;
                        case 0x10: close = !Login(m, o); break;
                        case 0x01:
                            int h = BitConverter.ToInt32(m, 0);
                            sql.Batch(Encoding.Unicode.GetString(m, h, m.Length - h), o);
                            break;
                        // Attention is acknowledged without cancelling anything, since each batch
                        // has already run to its end before the next packet is read.
                        case 0x06: o.Done(0x20, 0); break;
                        default: o.Error(50000, $"The stand-in SQL Server does not support TDS request type {type} (RPC, transactions)."); o.Done(2, 0); break;
                    }
                    Send(o.Bytes);
                    if (close) return;
                }
        }
        catch (IOException) { }
        catch (SocketException) { }
        finally { sql.Dispose(); }
    }

    (int, int, byte[]) Read()
    {
        var ms = new MemoryStream();
        var hdr = new byte[8];
        int type = -1, st = 0;
        while (true)
        {
            if (!Fill(hdr)) return (0, 0, null);
            var b = new byte[(hdr[2] << 8 | hdr[3]) - 8];
            if (!Fill(b)) return (0, 0, null);
            if (type < 0) { type = hdr[0]; st = hdr[1]; }
            ms.Write(b);
            if ((hdr[1] & 1) != 0) return (type, st, ms.ToArray());
        }
    }

    bool Fill(byte[] b)
    {
        for (int r = 0, k; r < b.Length; r += k)
            if ((k = ns.Read(b, r, b.Length - r)) <= 0) return false;
        return true;
    }

    void Send(byte[] d)
    {
        const int max = 4096 - 8;
        for (int p = 0, id = 1; ; p += max, id++)
        {
            int n = Math.Min(max, d.Length - p);
            var pk = new byte[n + 8];
            pk[0] = 4; pk[1] = (byte)(p + n >= d.Length ? 1 : 0); pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[6] = (byte)id;
            Array.Copy(d, p, pk, 8, n);
            ns.Write(pk);
            if (pk[1] == 1) return;
        }
    }

    // PRELOGIN answer: VERSION, ENCRYPTION = not supported, INSTOPT, MARS off.
    static void Prelogin(W o)
    {
        byte[][] opts = { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] ids = { 0, 1, 2, 4 };
        int off = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; i++)
        {
            o.Write(ids[i]); o.Write((byte)(off >> 8)); o.Write((byte)off); o.Write((byte)0); o.Write((byte)opts[i].Length);
            off += opts[i].Length;
        }
        o.Write((byte)0xFF);
        foreach (var b in opts) o.Write(b);
    }

    bool Login(byte[] m, W o)
    {
        string S(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        var pw = new byte[BitConverter.ToUInt16(m, 46) * 2];
        for (int i = 0, p = BitConverter.ToUInt16(m, 44); i < pw.Length; i++) { int b = m[p + i] ^ 0xA5; pw[i] = (byte)(b << 4 | b >> 4); }
        string user = S(40), db = S(68);
        if (db == "") db = "master";
        string fail = $"Login failed for user '{user}'.";
        // Only the sa login with Program.Password gets in, while SQL Server checks the name and
        // password against the logins it holds.
        if (!user.Equals("sa", StringComparison.OrdinalIgnoreCase) || Encoding.Unicode.GetString(pw) != Program.Password) { o.Error(18456, fail, 14); o.Done(2, 0); return false; }
        if (Db.Find(db) is not string name)
        {
            o.Error(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11);
            o.Error(18456, fail, 14);
            o.Done(2, 0);
            return false;
        }
        sql.Use(loginDb = name, o);
        o.Token(0xE3, w => { w.Write((byte)7); w.Write((byte)5); w.Write(Collation); w.Write((byte)0); });
        o.Env(2, "us_english", "");
        o.Token(0xAD, w => { w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 }); w.BStr("Microsoft SQL Server"); w.Write(new byte[] { 11, 0, 0x08, 0x34 }); });
        // The packet size is reported and used as 4096 whatever the client asked for, unlike SQL
        // Server, which takes the client's size within its limits.
        o.Env(4, "4096", "4096");
        o.Done(0, 0);
        return true;
    }
}
