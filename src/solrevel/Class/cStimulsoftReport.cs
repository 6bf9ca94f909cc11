namespace solrevel
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using Stimulsoft.Report;

    /// <summary>
    /// Set MrtStr and add tables, then call FillReport before PreView; tables added after
    /// FillReport are not registered.
    /// </summary>
    public class cStimulsoftReport
    {
        public string MrtStr;
        private StiReport report = new StiReport();
        private List<DataTable> tables = new List<DataTable>();

        public void AddTable(DataTable table)
        {
            this.tables.Add(table);
        }

        public void FillReport()
        {
            this.report.Load(this.MrtStr);
            foreach (DataTable table in this.tables)
            {
                // A table with no name is registered as "hmc"; two unnamed tables therefore share
                // that name.
                this.report.RegData(table.TableName.Length > 0 ? table.TableName : "hmc", table);
            }
        }

        public void PreView()
        {
            this.report.Show();
        }

        //打印表格中的花名册（各查询窗体共用）
        public static void PrintGrid(C1FlexGrid grid)
        {
            try
            {
                cStimulsoftReport rp = new cStimulsoftReport();
                rp.MrtStr = Path.Combine(Application.StartupPath, "Report", "报表3.mrt");
                DataTable dt = new DataTable();
                int vvcount = grid.Cols.Count;
                // The last two columns (操作员, 录入日期) are dropped only when the last column is 录入日期
                // and user/date display is on.
                if (grid.Cols[vvcount - 1].Name == "录入日期" && DateTimeManger.ShowUserAndDate().Trim().Length > 0)
                {
                    vvcount = vvcount - 2;
                }
                for (int i = 0; i < vvcount; i++)
                {
                    dt.Columns.Add(grid.Cols[i].Name, typeof(string));
                }
                // Every grid row is copied, fixed header rows included, so the header titles
                // appear as data rows in the report.
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    for (int j = 0; j < vvcount; j++)
                    {
                        dr[j] = grid[i, j] == null ? "" : grid[i, j].ToString();
                    }
                    dt.Rows.Add(dr);
                }
                rp.AddTable(dt);
                rp.FillReport();
                rp.PreView();
            }
            catch (Exception e1)
            {
                // Any failure, such as a missing template file, is shown to the user and not
                // rethrown.
                MessageBox.Show("信息提示：" + e1.Message);
            }
        }
    }
}
