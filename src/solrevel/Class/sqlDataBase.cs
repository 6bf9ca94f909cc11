/*
 * Wraps SQL Server administration for a WinForms app: attaching, detaching, backing up and
 * restoring a database, running a caller-supplied statement, listing reachable servers and
 * checking whether a database exists. Callers set the public string fields first and then call a
 * method, and each database method builds a new SqlConnection from ConnectionString, so those
 * fields are the only state carried between calls. Attach, detach, backup, replace and the ad-hoc
 * statement catch every exception and show it in a message box, so callers get no return value or
 * exception to act on. DataBaseRestore8 traps only its final restore step, and the existence
 * checks and server listing let exceptions reach the caller.
 */
namespace solrevel
{
    using Microsoft.Win32;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public class sqlDataBase
    {
        /// <summary>
        /// Read by every method that talks to a database; GetSQLServerName and SQLServerRunning
        /// work without it.
        /// </summary>
        public string ConnectionString;
        /// <summary>
        /// Log file path, sent as filename2 to sp_attach_db by AddDataBase only.
        /// </summary>
        public string DataBase_LDF;
        /// <summary>
        /// Data file path, sent as filename1 to sp_attach_db by AddDataBase only.
        /// </summary>
        public string DataBase_MDF;
        /// <summary>
        /// Target of attach, detach, backup and both restores; ynDataBaseFileBool does not read it,
        /// and ynDataBaseName takes its own argument instead.
        /// </summary>
        public string DataBaseName;
        public string DataBaseOfBackupName;
        /// <summary>
        /// Disk path that backups write to and that both restore methods read from.
        /// </summary>
        public string DataBaseOfBackupPath;
        /// <summary>
        /// Reassigned at the start of most instance methods and closed in their finally blocks, so
        /// it holds nothing meaningful between calls.
        /// </summary>
        private SqlConnection Conn;
        private SqlCommand Comm;
        /// <summary>
        /// Statement text run verbatim by DataBaseAndTableControl.
        /// </summary>
        public string StrSQL;

        /// <summary>
        /// Attaches existing MDF and LDF files under DataBaseName by calling the sp_attach_db
        /// system procedure. It shows a message only on failure, unlike the backup methods, which
        /// also confirm success.
        /// </summary>
        public void AddDataBase()
        {
            try
            {
                this.Conn = new SqlConnection(this.ConnectionString);
                this.Conn.Open();
                this.Comm = new SqlCommand();
                this.Comm.Connection = this.Conn;
                this.Comm.CommandText = "sp_attach_db";
                this.Comm.Parameters.Add(new SqlParameter("dbname", SqlDbType.NVarChar));
                this.Comm.Parameters["dbname"].Value = this.DataBaseName;
                this.Comm.Parameters.Add(new SqlParameter("filename1", SqlDbType.NVarChar));
                this.Comm.Parameters["filename1"].Value = this.DataBase_MDF;
                this.Comm.Parameters.Add(new SqlParameter("filename2", SqlDbType.NVarChar));
                this.Comm.Parameters["filename2"].Value = this.DataBase_LDF;
                this.Comm.CommandType = CommandType.StoredProcedure;
                this.Comm.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // The null checks matter when the connection string is rejected before Comm or
                // Conn has ever been assigned on this instance.
                if (this.Comm != null)
                {
                    this.Comm.Dispose();
                }
                if (this.Conn != null)
                {
                    this.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Backs up DataBaseName to DataBaseOfBackupPath, switching to master in the same batch
        /// first so the backup does not run from inside the database being backed up. Both values
        /// go to the server as parameters, not as concatenated text.
        /// </summary>
        public void BackupDataBase()
        {
            try
            {
                this.Conn = new SqlConnection(this.ConnectionString);
                this.Conn.Open();
                this.Comm = new SqlCommand();
                this.Comm.Connection = this.Conn;
                this.Comm.CommandText = "use master;backup database @dbname to disk = @backupname;";
                this.Comm.Parameters.Add(new SqlParameter("dbname", SqlDbType.NVarChar));
                this.Comm.Parameters["dbname"].Value = this.DataBaseName;
                this.Comm.Parameters.Add(new SqlParameter("backupname", SqlDbType.NVarChar));
                this.Comm.Parameters["backupname"].Value = this.DataBaseOfBackupPath;
                this.Comm.CommandType = CommandType.Text;
                this.Comm.ExecuteNonQuery();
                MessageBox.Show("备份数据库成功", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                if (this.Comm != null)
                {
                    this.Comm.Dispose();
                }
                if (this.Conn != null)
                {
                    this.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Runs the same backup as BackupDataBase without the use master prefix, so the batch runs
        /// in whatever database the connection string's initial catalog selects.
        /// </summary>
        public void BackupDataBase2008()
        {
            try
            {
                this.Conn = new SqlConnection(this.ConnectionString);
                this.Conn.Open();
                this.Comm = new SqlCommand();
                this.Comm.Connection = this.Conn;
                this.Comm.Parameters.Add(new SqlParameter("dbname", SqlDbType.NVarChar));
                this.Comm.Parameters["dbname"].Value = this.DataBaseName;
                this.Comm.Parameters.Add(new SqlParameter("backupname", SqlDbType.NVarChar));
                this.Comm.Parameters["backupname"].Value = this.DataBaseOfBackupPath;
                this.Comm.CommandText = "backup database @dbname to disk = @backupname";
                this.Comm.CommandType = CommandType.Text;
                this.Comm.ExecuteNonQuery();
                MessageBox.Show("备份数据库成功", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                if (this.Comm != null)
                {
                    this.Comm.Dispose();
                }
                if (this.Conn != null)
                {
                    this.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Executes StrSQL as a single text batch and shows the success box whenever it does not
        /// throw, including for statements that affect zero rows.
        /// </summary>
        public void DataBaseAndTableControl()
        {
            try
            {
                this.Conn = new SqlConnection(this.ConnectionString);
                this.Conn.Open();
                this.Comm = new SqlCommand();
                this.Comm.Connection = this.Conn;
                this.Comm.CommandText = this.StrSQL;
                this.Comm.CommandType = CommandType.Text;
                this.Comm.ExecuteNonQuery();
                MessageBox.Show("数据库操作成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                if (this.Comm != null)
                {
                    this.Comm.Dispose();
                }
                if (this.Conn != null)
                {
                    this.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Restores DataBaseName from DataBaseOfBackupPath after disconnecting everyone using it,
        /// since a restore needs the database to itself. It uses local objects rather than Conn and
        /// Comm, and only the restore is inside try, so failures while connecting, listing sessions
        /// or killing them reach the caller.
        /// </summary>
        public void DataBaseRestore8()
        {
            int num;
            SqlConnection connection = new SqlConnection(this.ConnectionString);
            connection.Open();
            // Joins sysprocesses to sysdatabases on dbid to collect the session id (spid) of every
            // connection currently in the target database.
            SqlCommand command = new SqlCommand("SELECT spid FROM sysprocesses,sysdatabases WHERE sysprocesses.dbid=sysdatabases.dbid AND sysdatabases.Name=@DataBaseName", connection);
            command.Parameters.AddWithValue("@DataBaseName", this.DataBaseName);
            SqlDataReader reader = command.ExecuteReader();
            ArrayList list = new ArrayList();
            while (reader.Read())
            {
                // spid is a smallint column, so it is read with GetInt16; GetInt32 would throw an
                // InvalidCastException.
                list.Add(reader.GetInt16(0));
            }
            // The reader must be closed before the KILL commands run on the same connection,
            // because a connection allows only one open reader at a time unless multiple active
            // result sets are enabled.
            reader.Close();
            for (num = 0; num < list.Count; num++)
            {
                // KILL accepts only a literal session id, so the number is formatted into the
                // text; spid 57 becomes "KILL 57".
                command = new SqlCommand(string.Format("KILL {0}", list[num]), connection);
                command.ExecuteNonQuery();
            }
            SqlCommand command2 = new SqlCommand {
                CommandType = CommandType.Text,
                Connection = connection
            };
            command2.Parameters.Add(new SqlParameter("DataBaseName", SqlDbType.NVarChar));
            command2.Parameters["DataBaseName"].Value = this.DataBaseName;
            command2.Parameters.Add(new SqlParameter("BackupFile", SqlDbType.NVarChar));
            // A null path is sent as DBNull.Value, i.e. SQL NULL.
            command2.Parameters["BackupFile"].Value = (object) this.DataBaseOfBackupPath ?? DBNull.Value;
            // This restore has no WITH REPLACE; ReplaceDataBase is the variant that adds it.
            command2.CommandText = "restore database @DataBaseName from disk=@BackupFile";
            try
            {
                command2.ExecuteNonQuery();
                MessageBox.Show("还原数据库成功！");
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Detaches DataBaseName with sp_detach_db, which removes it from the server but leaves its
        /// files on disk.
        /// </summary>
        public void DeleteDataBase()
        {
            try
            {
                this.Conn = new SqlConnection(this.ConnectionString);
                this.Conn.Open();
                this.Comm = new SqlCommand();
                this.Comm.Connection = this.Conn;
                this.Comm.CommandText = "sp_detach_db";
                this.Comm.Parameters.Add(new SqlParameter("dbname", SqlDbType.NVarChar));
                this.Comm.Parameters["dbname"].Value = this.DataBaseName;
                this.Comm.CommandType = CommandType.StoredProcedure;
                this.Comm.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                if (this.Comm != null)
                {
                    this.Comm.Dispose();
                }
                if (this.Conn != null)
                {
                    this.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Browses the network for SQL Server instances through SqlDataSourceEnumerator and returns
        /// each one in Data Source form. ServerName "PC1" with InstanceName "SQLEXPRESS" gives
        /// "PC1\SQLEXPRESS", and a blank instance gives just "PC1"; the list is empty when no
        /// server answers.
        /// </summary>
        public ArrayList GetSQLServerName()
        {
            DataTable dataSources = SqlDataSourceEnumerator.Instance.GetDataSources();
            string serverName = "";
            string instanceName = "";
            string name = "";
            ArrayList list = new ArrayList();
            if (dataSources.Rows.Count > 0)
            {
                for (int i = 0; i < dataSources.Rows.Count; i++)
                {
                    serverName = dataSources.Rows[i]["ServerName"].ToString();
                    instanceName = dataSources.Rows[i]["InstanceName"].ToString();
                    // Trim makes a whitespace-only instance name count as the default instance.
                    if (instanceName.Trim().Length == 0)
                    {
                        name = serverName;
                    }
                    else
                    {
                        name = serverName + @"\" + instanceName;
                    }
                    list.Add(name);
                }
            }
            return list;
        }

        /// <summary>
        /// Restores from DataBaseOfBackupPath over an existing DataBaseName using WITH REPLACE, run
        /// from master. Unlike DataBaseRestore8 it does not kill existing sessions first, so any
        /// error the server raises shows up in the message box.
        /// </summary>
        public void ReplaceDataBase()
        {
            try
            {
                this.Conn = new SqlConnection(this.ConnectionString);
                this.Conn.Open();
                this.Comm = new SqlCommand();
                this.Comm.Connection = this.Conn;
                this.Comm.CommandText = "use master;restore database @DataBaseName From disk = @BackupFile with replace;";
                this.Comm.Parameters.Add(new SqlParameter("DataBaseName", SqlDbType.NVarChar));
                this.Comm.Parameters["DataBaseName"].Value = this.DataBaseName;
                this.Comm.Parameters.Add(new SqlParameter("BackupFile", SqlDbType.NVarChar));
                this.Comm.Parameters["BackupFile"].Value = this.DataBaseOfBackupPath;
                this.Comm.CommandType = CommandType.Text;
                this.Comm.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                if (this.Comm != null)
                {
                    this.Comm.Dispose();
                }
                if (this.Conn != null)
                {
                    this.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Looks for a process named sqlservr, compared case-insensitively through ToLower, in the
        /// local process list only, so a server on another machine named in ConnectionString is not
        /// detected.
        /// </summary>
        public bool SQLServerRunning()
        {
            bool flag = false;
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
            foreach (System.Diagnostics.Process process in processes)
            {
                if (process.ProcessName.ToLower() == "sqlservr")
                {
                    flag = true;
                    break;
                }
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Checks sysdatabases for a database named exactly solrevel, whatever DataBaseName holds.
        /// Fill opens and closes the unopened connection itself, and any row found returns true.
        /// </summary>
        public bool ynDataBaseFileBool()
        {
            SqlDataAdapter adapter = new SqlDataAdapter("SELECT Name FROM sysdatabases WHERE sysdatabases.Name='solrevel'", new SqlConnection(this.ConnectionString));
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);
            return (dataSet.Tables[0].Rows.Count > 0);
        }

        /// <summary>
        /// Same existence check for any name, passed as a parameter. A null name becomes SQL NULL,
        /// and since "name = NULL" matches no row, it returns false.
        /// </summary>
        public bool ynDataBaseName(string DataBaseName)
        {
            SqlDataAdapter adapter = new SqlDataAdapter("select name from sysdatabases where name =@name", new SqlConnection { ConnectionString = this.ConnectionString });
            adapter.SelectCommand.Parameters.AddWithValue("@name", (object) DataBaseName ?? DBNull.Value);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);
            return (dataSet.Tables[0].Rows.Count >= 1);
        }
    }
}
