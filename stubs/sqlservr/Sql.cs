// Stand-in for Microsoft SQL Server: own code, runs the T-SQL it is sent on SQLite (one file per database) and writes TDS results.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServrStandIn;

static class Db
{
    public static string[] List() => Directory.GetFiles(Program.DataDir, "*.db").Select(Path.GetFileNameWithoutExtension)
        .OrderBy(n => n != "master").ThenBy(n => n, StringComparer.Ordinal).ToArray();
    public static string Find(string n) => List().FirstOrDefault(x => string.Equals(x, n, StringComparison.OrdinalIgnoreCase));
    public static SqliteConnection Open(string n)
    {
        var c = new SqliteConnection("Data Source=" + Path.Combine(Program.DataDir, n + ".db"));
        c.Open();
        return c;
    }
}

enum K { Int, Long, Bit, Float, Dec, Date, Str }

sealed class Sql : IDisposable
{
    const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly DateTime Base1900 = new(1900, 1, 1);
    static readonly Regex DateRx = new(@"^\s*(?:(\d{4})[-/](\d{1,2})[-/](\d{1,2})|(\d{1,2})/(\d{1,2})/(\d{4}))(?:[ T]+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(\.\d{1,7})?)?\s*([AP]M)?)?\s*$", I);
    const string DateError = "Conversion failed when converting date and/or time from character string.";
    const string DateGlob = "[0-9][0-9][0-9][0-9]-[0-9][0-9]-[0-9][0-9] [0-9][0-9]:[0-9][0-9]:[0-9][0-9].[0-9][0-9][0-9]";
    SqliteConnection conn;
    public string Name;

    public void Dispose() => conn?.Dispose();

    public void Use(string name, W o)
    {
        conn?.Dispose();
        conn = Db.Open(name);
        o?.Env(1, name, Name ?? "master");
        Name = name;
    }

    public void Batch(string text, W o)
    {
        var stmts = Split(text);
        for (int i = 0; i < stmts.Count; i++)
        {
            int more = i < stmts.Count - 1 ? 1 : 0;
            var t = new W();
            // The batch stops at the first failing statement, whereas SQL Server carries on with
            // later statements after most statement-level errors.
            try { Exec(stmts[i], t, more); o.Write(t.Bytes); }
            catch (Exception e)
            {
                var msg = Regex.Replace(e.Message, @"^SQLite Error \d+: '(.*)'\.$", "$1", RegexOptions.Singleline);
                // Every error but the date conversion is reported as number 50000, not the
                // specific number SQL Server would give.
                o.Error(msg == DateError ? 241 : 50000, msg);
                o.Done(2, 0);
                return;
            }
        }
        if (stmts.Count == 0) o.Done(0, 0);
    }

    // Statements separated by ';' outside quotes.
    static List<string> Split(string s)
    {
        var r = new List<string>();
        int start = 0;
        bool q = false;
        for (int i = 0; i <= s.Length; i++)
            if (i == s.Length || (s[i] == ';' && !q))
            {
                var t = s[start..i].Trim();
                if (t.Length > 0) r.Add(t);
                start = i + 1;
            }
            else if (s[i] == '\'') q = !q;
        return r;
    }

    void Exec(string s, W o, int more)
    {
        Match m;
        if ((m = Regex.Match(s, @"^create\s+database\s+\[?(\w+)\]?$", I)).Success)
        {
            if (Db.Find(m.Groups[1].Value) != null) throw new InvalidOperationException($"Database '{m.Groups[1].Value}' already exists. Choose a different database name.");
            Db.Open(m.Groups[1].Value).Dispose();
        }
        else if ((m = Regex.Match(s, @"^use\s+\[?(\w+)\]?$", I)).Success)
            Use(Db.Find(m.Groups[1].Value) ?? throw new InvalidOperationException($"Database '{m.Groups[1].Value}' does not exist. Make sure that the name is entered correctly."), o);
        else if (!Regex.IsMatch(s, @"^set\s", I))
        {
            s = Rewrite(s);
            var meta = new List<(string, string)>();
            if (Regex.IsMatch(s, @"^create\s+table\s", I)) s = CreateTable(s, meta);
            // The sysdatabases table built here has only name and dbid, while the SQL Server view
            // has many more columns.
            if (Regex.IsMatch(s, @"\bsysdatabases\b", I)) Run("DROP TABLE IF EXISTS temp.sysdatabases; CREATE TEMP TABLE sysdatabases(name varchar(128), dbid int);"
                + string.Concat(Db.List().Select((n, i) => $"INSERT INTO temp.sysdatabases VALUES('{n}',{i + 1});")));
            using var cmd = conn.CreateCommand();
            cmd.CommandText = s;
            using var r = cmd.ExecuteReader();
            if (r.FieldCount > 0) { Result(r, o, more); return; }
            if (meta.Count > 0)
            {
                var t = meta[0].Item2;
                Run("CREATE TABLE IF NOT EXISTS __types(t TEXT COLLATE NOCASE, c TEXT, ty TEXT); DELETE FROM __types WHERE t=" + Q(t) + ";"
                    + string.Concat(meta.Skip(1).Select(x => $"INSERT INTO __types VALUES({Q(t)},{Q(x.Item1)},{Q(x.Item2)});")));
                // a datetime column takes '' or a date literal (Rewrite made it sortable text); other text fails as in SQL Server
                foreach (var (c, i) in meta.Skip(1).Where(x => Kind(x.Item2)?.Item1 == K.Date).Select((x, i) => (x.Item1, i)))
                    foreach (var ev in new[] { "INSERT", "UPDATE" })
                        Run($"CREATE TRIGGER \"__date_{t}_{i}_{ev}\" BEFORE {ev} ON \"{t}\" WHEN typeof(NEW.\"{c}\")='text' AND NEW.\"{c}\"<>'' AND NEW.\"{c}\" NOT GLOB '{DateGlob}' BEGIN SELECT RAISE(ABORT,'{DateError}'); END");
            }
            if (Regex.IsMatch(s, @"^(insert|update|delete)\s", I)) { o.Done(0x10 | more, r.RecordsAffected); return; }
        }
        // A SET statement reaches here untouched, so it has no effect, whereas SQL Server applies
        // it to the session.
        o.Done(more, 0);
    }

    static string Q(string s) => "'" + s.Replace("'", "''") + "'";
    static string Unq(string s) => s.Trim().Trim('[', ']', '"');

    void Run(string s)
    {
        using var c = conn.CreateCommand();
        c.CommandText = s;
        c.ExecuteNonQuery();
    }

    // Literals that are dates become one sortable text; [dbo]. goes away.
    static string Rewrite(string s)
    {
        var parts = Regex.Split(s, @"('(?:[^']|'')*')");
        for (int i = 0; i < parts.Length; i++)
            if (i % 2 == 1) parts[i] = Date(parts[i][1..^1]) is DateTime d ? "'" + d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv) + "'" : parts[i];
            else parts[i] = Regex.Replace(parts[i], @"(\[dbo\]|\bdbo)\s*\.\s*", "", I);
        return string.Concat(parts);
    }

    static DateTime? Date(string s)
    {
        var m = DateRx.Match(s);
        if (!m.Success) return null;
        int G(int i) => m.Groups[i].Success ? int.Parse(m.Groups[i].Value, Inv) : 0;
        int h = G(7);
        if (m.Groups[11].Success) h = h % 12 + (char.ToUpper(m.Groups[11].Value[0]) == 'P' ? 12 : 0);
        try
        {
            var d = m.Groups[1].Success ? new DateTime(G(1), G(2), G(3)) : new DateTime(G(6), G(4), G(5));
            return d.Add(new TimeSpan(h, G(8), G(9))).AddTicks(m.Groups[10].Success ? (long)(double.Parse(m.Groups[10].Value, Inv) * 1e7) : 0);
        }
        catch (ArgumentException) { return null; }
    }

    // CREATE TABLE: IDENTITY column → INTEGER PRIMARY KEY AUTOINCREMENT, drops CLUSTERED / WITH (...) / ON [PRIMARY]; meta gets the declared types.
    static string CreateTable(string s, List<(string, string)> meta)
    {
        var m = Regex.Match(s, @"^create\s+table\s+(\[[^\]]+\]|""[^""]+""|\w+)\s*\((.*)\)(\s*on\s*\[?\w+\]?)?$", I);
        if (!m.Success) return s;
        meta.Add(("", Unq(m.Groups[1].Value)));
        var body = Regex.Replace(m.Groups[2].Value, @"\bWITH\s*\([^)]*\)|\bON\s*\[?PRIMARY\]?|\b(NON)?CLUSTERED\b", "", I);
        var parts = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i <= body.Length; i++)
            if (i == body.Length || (body[i] == ',' && depth == 0)) { parts.Add(body[start..i].Trim()); start = i + 1; }
            else if (body[i] == '(') depth++;
            else if (body[i] == ')') depth--;
        bool identity = parts.Any(p => Regex.IsMatch(p, @"\bIDENTITY\s*\(", I));
        var cols = new List<string>();
        foreach (var p in parts)
        {
            if (Regex.IsMatch(p, @"^(constraint\s+\S+\s+)?(primary\s+key|unique|foreign|check)\b", I)) { if (!identity || !Regex.IsMatch(p, @"primary\s+key", I)) cols.Add(p); continue; }
            var c = Regex.Match(p, @"^(\[[^\]]+\]|""[^""]+""|\S+)\s+(\[?\w+\]?\s*(?:\([^)]*\))?)(.*)$", I);
            if (!c.Success) { cols.Add(p); continue; }
            string type = Regex.Replace(c.Groups[2].Value, @"[\[\]]", "").Trim(), rest = c.Groups[3].Value;
            meta.Add((Unq(c.Groups[1].Value), type));
            bool text = Regex.IsMatch(type, @"^varchar", I);
            // Numbering follows SQLite's AUTOINCREMENT rather than the seed and increment given in
            // IDENTITY(...), which SQL Server honors.
            cols.Add(Regex.IsMatch(rest, @"\bIDENTITY\s*\(", I) ? c.Groups[1].Value + " INTEGER PRIMARY KEY AUTOINCREMENT"
                : c.Groups[1].Value + " " + type + rest + (text ? " COLLATE NOCASE" : ""));
        }
        return $"CREATE TABLE {m.Groups[1].Value}({string.Join(", ", cols)})";
    }

    static (K, int, int)? Kind(string t)
    {
        var m = Regex.Match(t ?? "", @"^\s*\[?(\w+)\]?\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+))?)?", I);
        int P(int i, int d) => m.Groups[i].Success ? int.Parse(m.Groups[i].Value) : d;
        return m.Groups[1].Value.ToLowerInvariant() switch
        {
            "int" => (K.Int, 0, 0),
            "bit" => (K.Bit, 0, 0),
            "decimal" or "numeric" => (K.Dec, P(2, 18), P(3, 0)),
            "datetime" or "datetime2" => (K.Date, 0, 0),
            "varchar" => (K.Str, 0, 0),
            _ => null
        };
    }

    void Result(SqliteDataReader r, W o, int more)
    {
        int n = r.FieldCount;
        var types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (var c = conn.CreateCommand())
        {
            c.CommandText = "SELECT t, c, ty FROM __types";
            try { using var tr = c.ExecuteReader(); while (tr.Read()) types[tr.GetString(0) + "." + tr.GetString(1)] = tr.GetString(2); }
            catch (SqliteException) { }
        }
        var schema = r.GetSchemaTable();
        var rows = new List<object[]>();
        while (r.Read()) { var v = new object[n]; r.GetValues(v); rows.Add(v); }
        var cols = new (K k, int p, int s)[n];
        for (int i = 0; i < n; i++)
        {
            var sr = schema.Rows[i];
            types.TryGetValue(sr["BaseTableName"] + "." + sr["BaseColumnName"], out var decl);
            var vals = rows.Select(x => x[i]).Where(x => x is not DBNull).ToList();
            cols[i] = Kind(decl) ?? Kind(sr["DataTypeName"] as string) ?? (vals.All(x => x is long) && vals.Count > 0 ? (K.Int, 0, 0) : vals.Count > 0 && vals.All(x => x is long or double) ? (K.Float, 0, 0) : (K.Str, 0, 0));
            if (cols[i].k == K.Int && vals.Any(x => x is long l && (l > int.MaxValue || l < int.MinValue))) cols[i].k = K.Long;
        }
        o.Write((byte)0x81);
        o.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            o.Write(0); o.Write((ushort)1);
            var (k, p, s) = cols[i];
            switch (k)
            {
                case K.Int: o.Write((byte)0x26); o.Write((byte)4); break;
                case K.Long: o.Write((byte)0x26); o.Write((byte)8); break;
                case K.Bit: o.Write((byte)0x68); o.Write((byte)1); break;
                case K.Float: o.Write((byte)0x6D); o.Write((byte)8); break;
                case K.Date: o.Write((byte)0x6F); o.Write((byte)8); break;
                case K.Dec: o.Write((byte)0x6A); o.Write((byte)17); o.Write((byte)p); o.Write((byte)s); break;
                default: o.Write((byte)0xE7); o.Write((ushort)8000); o.Write(Session.Collation); break;
            }
            o.BStr(r.GetName(i));
        }
        foreach (var row in rows)
        {
            o.Write((byte)0xD1);
            for (int i = 0; i < n; i++) Value(o, cols[i], row[i]);
        }
        o.Done(0x10 | more, rows.Count, 0xC1);
    }

    static void Value(W o, (K k, int p, int s) c, object v)
    {
        if (v is DBNull) { if (c.k == K.Str) o.Write((ushort)0xFFFF); else o.Write((byte)0); return; }
        switch (c.k)
        {
            case K.Int: o.Write((byte)4); o.Write(Convert.ToInt32(v, Inv)); break;
            case K.Long: o.Write((byte)8); o.Write(Convert.ToInt64(v, Inv)); break;
            case K.Bit: o.Write((byte)1); o.Write((byte)(v is string b ? (b.Trim() is "1" || b.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : Convert.ToDouble(v, Inv) != 0 ? 1 : 0)); break;
            case K.Float: o.Write((byte)8); o.Write(Convert.ToDouble(v, Inv)); break;
            case K.Date:
                var t = v as string;
                DateTime d = t != null && t.Trim() == "" ? Base1900 : Date(t ?? "") ?? (DateTime.TryParse(t, Inv, DateTimeStyles.None, out var x) ? x : Base1900);
                o.Write((byte)8); o.Write((d.Date - Base1900).Days); o.Write((int)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                break;
            case K.Dec:
                decimal m = Math.Round(Convert.ToDecimal(v, Inv), c.s);
                var bits = decimal.GetBits(decimal.Truncate(Math.Abs(m) * (decimal)Math.Pow(10, c.s)));
                o.Write((byte)17); o.Write((byte)(m < 0 ? 0 : 1)); o.Write(bits[0]); o.Write(bits[1]); o.Write(bits[2]); o.Write(0);
                break;
            default:
                var str = Convert.ToString(v, Inv);
                // Text longer than 4000 characters is cut short here, which SQL Server does not do
                // to the values it returns.
                if (str.Length > 4000) str = str[..4000];
                o.Write((ushort)(str.Length * 2)); o.Str(str);
                break;
        }
    }
}
