/*
 * Runs SQL against the database named in testconn.config beside the executable. Each call rebuilds
 * the connection string from that file. Queries return a filled DataTable, and commands report
 * success or failure through message boxes rather than by throwing.
 */
namespace solrevel
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public class DataEdit
    {
        public string MyConnString(bool master)
        {
            ConfigEdit edit = new ConfigEdit();
            // The file text must be a valid SQL Server connection string, or the builder throws.
            // Passing master=true keeps the server and credentials but switches the catalog to
            // master.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(edit.ReadConfigFile(Application.StartupPath + @"\testconn.config"));
            if (master)
            {
                builder.InitialCatalog = "master";
            }
            return builder.ConnectionString;
        }

        public DataTable TableEdit(string sql)
        {
            DataTable table = new DataTable();
            // Fill opens and closes the connection itself, so no explicit Open is needed here.
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, this.MyConnString(false)))
            {
                adapter.Fill(table);
            }
            return table;
        }

        public bool EditData(string sql)
        {
            return this.EditData(sql, false);
        }

        public bool EditData(string sql, bool noConfirm)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(this.MyConnString(false)))
                {
                    conn.Open();
                    new SqlCommand(sql, conn).ExecuteNonQuery();
                }
                // noConfirm only silences the success box. Any exception is still shown to the
                // user and turned into a false return.
                if (!noConfirm)
                {
                    MessageBox.Show("数据库操作成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        public string getUnitName()
        {
            // Needs a bgmc row with unitID 1; when there is none, Rows[0] throws.
            return this.TableEdit("select unitName from bgmc where unitID=1").Rows[0][0].ToString();
        }

        public string getReportTitle()
        {
            return this.TableEdit("select reportName from bgmc where unitID=1").Rows[0][0].ToString();
        }
    }
}
