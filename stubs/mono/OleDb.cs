// Stand-in for System.Data.OleDb's Jet/ACE Excel reading (not implemented in Mono): reads the sheet through ExcelDataReader.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        internal string File;

        public OleDbConnection(string connectionString)
        {
            foreach (string p in connectionString.Split(';'))
            {
                int i = p.IndexOf('=');
                if (i > 0 && p.Substring(0, i).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase)) File = p.Substring(i + 1).Trim();
            }
        }

        /// <summary>
        /// Open and Close do nothing, unlike OleDb, which connects to the provider at Open; the
        /// file is first read in Fill.
        /// </summary>
        public void Open() { }

        public void Close() { }
    }

    public sealed class OleDbDataAdapter
    {
        readonly string sql;
        readonly OleDbConnection conn;

        public OleDbDataAdapter(string selectSql, OleDbConnection connection) { sql = selectSql; conn = connection; }

        public int Fill(DataSet dataSet, string tableName)
        {
            // Only the bracketed sheet name is taken from the query; its column list and any WHERE
            // clause are ignored, unlike OleDb.
            string sheet = Regex.Match(sql, @"\[(.*?)\$?\]").Groups[1].Value;
            var rows = new List<object[]>();
            using (var s = System.IO.File.OpenRead(conn.File))
            using (var r = ExcelReaderFactory.CreateReader(s))
            {
                while (r.Name != sheet)
                    if (!r.NextResult()) throw new ArgumentException("找不到工作表 " + sheet);
                while (r.Read())
                {
                    var v = new object[r.FieldCount];
                    for (int i = 0; i < v.Length; i++) v[i] = r.GetValue(i);
                    if (rows.Count == 0 || v.Any(x => x != null && x.ToString() != "")) rows.Add(v);
                }
            }
            var t = new DataTable(tableName);
            for (int c = 0; rows.Count > 0 && c < rows[0].Length; c++)
            {
                string n = Convert.ToString(rows[0][c]);
                if (n == "" || t.Columns.Contains(n)) n = "F" + (c + 1);
                var types = rows.Skip(1).Where(x => x[c] != null).Select(x => x[c].GetType()).Distinct().ToList();
                t.Columns.Add(n, types.Count == 1 ? types[0] : typeof(string));
            }
            foreach (var v in rows.Skip(1))
                t.Rows.Add(v.Select((x, c) => x == null ? DBNull.Value : t.Columns[c].DataType == typeof(string) ? Convert.ToString(x) : x).ToArray());
            dataSet.Tables.Add(t);
            return t.Rows.Count;
        }
    }
}
