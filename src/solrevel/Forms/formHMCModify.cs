/*
 * Shows the hmc roster rows of the unit chosen in the 村社区单位 combo in an editable grid, and writes
 * each cell edit straight back to the database. On load the combo is filled from CSD, the selected
 * unit's rows are loaded, and only then is loadbool set, so events raised during that first
 * binding are ignored. Loaddata rebuilds the grid from a joined query, draws a two-row merged
 * header and fills drop-down lists from the lookup tables. cfgHMC_CellChanged turns an edit into
 * UPDATE statements keyed by the hidden 序号 column, but only while loadbool is true and ModifyStr
 * is "Modify". Focusing the combo sets ModifyStr to "Browse", so cell writes made by a reload are
 * not saved, and focusing the grid sets it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Stimulsoft.Report;

namespace solrevel
{
    public partial class formHMCModify : Form
    {
        /// <summary>
        /// Grid bound to the hmc query: rows 0 and 1 are fixed header rows, columns 0 and 1 are
        /// hidden, and column 1 holds 序号, the key every UPDATE and DELETE here uses.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid cfgHMC;
        private ToolStrip toolStrip1;
        private ToolStripButton tsPrint;
        /// <summary>
        /// Bound to CSD with 编号 as value and 名称 as text; its SelectedValue goes through
        /// Convert.ToInt16 to pick which hmc rows Loaddata shows.
        /// </summary>
        private ToolStripComboBox tcomcsq;
        private ToolStripLabel toolStripLabel1;
        private ToolStripSeparator toolStripSeparator1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Set by Loaddata to the row count and the total 奖励金额, or to a not-found message.
        /// </summary>
        private ToolStripStatusLabel tsInfo;
        private ToolStripButton tsDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsExit;
        /// <summary>
        /// False until the first Loaddata in formHMCModify_Load finishes; while false, CellChanged
        /// and the combo's SelectedIndexChanged handler ignore the events raised by data binding.
        /// </summary>
        private bool loadbool;
        /// <summary>
        /// Compared as an exact string: only "Modify" lets cfgHMC_CellChanged write, and
        /// tsDelete_Click saves it and restores it around its reload.
        /// </summary>
        private string ModifyStr;                 //修改状态：Modify or Browse


        /// <summary>
        /// InitializeComponent never assigns components, so the null check lets this skip straight
        /// to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 初始化构造
        /// </summary>
        public formHMCModify()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Designer layout: a toolbar with the unit combo and the delete, print and exit buttons,
        /// the grid filling the rest, and a status bar. It also wires the grid's Enter and
        /// CellChanged events, the combo's SelectedIndexChanged and Enter events, the button clicks
        /// and the form's Load event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formHMCModify));
            this.cfgHMC = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tcomcsq = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsDelete = new System.Windows.Forms.ToolStripButton();
            this.tsPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsExit = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsInfo = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cfgHMC
            // 
            this.cfgHMC.ColumnInfo = "10,1,0,0,0,0,Columns:";
            this.cfgHMC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgHMC.Location = new System.Drawing.Point(0, 30);
            this.cfgHMC.Name = "cfgHMC";
            this.cfgHMC.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.cfgHMC.Size = new System.Drawing.Size(785, 425);
            this.cfgHMC.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("cfgHMC.Styles"));
            this.cfgHMC.TabIndex = 1;
            this.cfgHMC.Enter += new System.EventHandler(this.cfgHMC_Enter);
            this.cfgHMC.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgHMC_CellChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tcomcsq,
            this.toolStripSeparator1,
            this.tsDelete,
            this.tsPrint,
            this.toolStripSeparator2,
            this.tsExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(785, 30);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(101, 27);
            this.toolStripLabel1.Text = "村社区单位选择：";
            // 
            // tcomcsq
            // 
            this.tcomcsq.Name = "tcomcsq";
            this.tcomcsq.Size = new System.Drawing.Size(121, 30);
            this.tcomcsq.SelectedIndexChanged += new System.EventHandler(this.tcomcsq_SelectedIndexChanged);
            this.tcomcsq.Enter += new System.EventHandler(this.tcomcsq_Enter);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // tsDelete
            // 
            this.tsDelete.AutoToolTip = false;
            this.tsDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsDelete.Image")));
            this.tsDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new System.Drawing.Size(49, 27);
            this.tsDelete.Text = "删除";
            this.tsDelete.Click += new System.EventHandler(this.tsDelete_Click);
            // 
            // tsPrint
            // 
            this.tsPrint.AutoToolTip = false;
            this.tsPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsPrint.Image")));
            this.tsPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPrint.Name = "tsPrint";
            this.tsPrint.Size = new System.Drawing.Size(49, 27);
            this.tsPrint.Text = "打印";
            this.tsPrint.Click += new System.EventHandler(this.tsPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 30);
            // 
            // tsExit
            // 
            this.tsExit.AutoToolTip = false;
            this.tsExit.Image = ((System.Drawing.Image)(resources.GetObject("tsExit.Image")));
            this.tsExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsExit.Name = "tsExit";
            this.tsExit.Size = new System.Drawing.Size(49, 27);
            this.tsExit.Text = "退出";
            this.tsExit.Click += new System.EventHandler(this.tsExit_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tsInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 455);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(785, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusLabel1.Text = "信息提示：";
            // 
            // tsInfo
            // 
            this.tsInfo.Name = "tsInfo";
            this.tsInfo.Size = new System.Drawing.Size(0, 17);
            // 
            // formHMCModify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 477);
            this.Controls.Add(this.cfgHMC);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "formHMCModify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "花名册修改";
            this.Load += new System.EventHandler(this.formHMCModify_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();


        }
        /// <summary>
        /// Designer container released in Dispose; stays null in this form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 方法事件
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// 判断是否输入的是数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool isNumber(string str)
        {
            // The * quantifier also accepts the empty string: "" and "123" give true, while "12a"
            // and "-1" give false.
            return System.Text.RegularExpressions.Regex.IsMatch(str, "^[0-9]*$");
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void formHMCModify_Load(object sender, EventArgs e)
        {
            // Binding the combo selects its first CSD row, so SelectedValue has a value for the
            // next line as long as CSD has at least one row.
            getcomunit();
            // An empty CSD table leaves SelectedValue null, and the ToString call then throws
            // before anything loads.
            int csid = Convert.ToInt16(tcomcsq.ComboBox.SelectedValue.ToString());
            Loaddata(csid);
            // Set only after the first load, so the header cell writes and the selection change
            // made while building the grid are not handled as user edits.
            loadbool = true;
            ModifyStr = "Modify";
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="csid"></param>
        private void Loaddata(int csid)
        {
            // Joins hmc to its lookup tables so the grid shows names instead of codes: CSD for the
            // unit, jycs for 节育措施, and ze twice, the second copy as ze1, for the father's and
            // mother's 职业. The string from DateTimeManger.FindTimeStr() is spliced in directly
            // after the last join condition and before the unit filter. The 21 selected columns
            // become grid columns 1 to 21 in this order.
            string temSql = "select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人 from hmc,CSD,jycs,ze,ze as ze1 where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号" + DateTimeManger.FindTimeStr() + " and hmc.村社区单位=" + csid;
            DataEdit temedit = new DataEdit();
            System.Data.DataTable temtable = new System.Data.DataTable();
            temtable = temedit.TableEdit(temSql);
            this.cfgHMC.DataSource = temtable;
            this.cfgHMC.Styles.Normal.WordWrap = true;
            // 22 = grid column 0 plus the 21 query columns. The two fixed rows hold a group
            // caption in row 0 and a sub-label in row 1.
            this.cfgHMC.Cols.Count = 22;
            this.cfgHMC.Rows.Fixed = 2;
            // Only header cells merge: equal texts merge down the two header rows in columns
            // flagged AllowMerging, and merge across columns in rows 0 and 1.
            this.cfgHMC.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.cfgHMC.Rows[0].AllowMerging = true;
            this.cfgHMC.Rows[1].AllowMerging = true;
            C1.Win.C1FlexGrid.CellRange cr = this.cfgHMC.GetCellRange(0, 0, 0, 0);
            this.cfgHMC.Cols[21].AllowMerging = true;
            // Each range spans both header rows from column 0 to the given column, and setting
            // Data writes the text into every cell of it. The columns are therefore labelled from
            // right to left: this call fills columns 0 to 21 with "领款人", the next one rewrites
            // columns 0 to 20, and so on. Each column keeps the last text that reached it, so
            // reordering these calls would mislabel the columns to the right.
            cr = this.cfgHMC.GetCellRange(0, 21, 1, 0);
            cr.Data = "领款人";
            this.cfgHMC.Cols[20].AllowMerging = true;
            cr = this.cfgHMC.GetCellRange(0, 20, 1, 0);
            cr.Data = "账户编号";
            this.cfgHMC.Cols[19].AllowMerging = true;
            cr = this.cfgHMC.GetCellRange(0, 19, 1, 0);
            cr.Data = "帐户名称";
            this.cfgHMC.Cols[18].AllowMerging = true;
            cr = this.cfgHMC.GetCellRange(0, 18, 1, 0);
            cr.Data = "奖励金额";
            this.cfgHMC.Cols[17].AllowMerging = true;
            cr = this.cfgHMC.GetCellRange(0, 17, 1, 0);
            cr.Data = "奖励月份";
            // Row 0 only, columns 12 to 16: one merged "独生子女" caption over the child's five
            // fields. The loop below puts their own labels in row 1.
            cr = this.cfgHMC.GetCellRange(0, 12, 0, 16);
            cr.Data = "独生子女";
            string[] temstr = "姓名|性别|出生时间|发证时间|证号".Split('|');
            // The offset maps i = 1 to column 12 ("姓名") and i = 5 to column 16 ("证号").
            for (int i = 1; i <= temstr.Length; i++)
            {
                this.cfgHMC[1, i + 11] = temstr[i - 1];
            }
            // Fixed choices for 性别. The chosen text is saved as it is by the column 13 branch of
            // CellChanged.
            this.cfgHMC.Cols[13].ComboList = "男|女";
            this.cfgHMC.Cols[11].AllowMerging = true;
            cr = this.cfgHMC.GetCellRange(0, 11, 1, 0);
            cr.Data = "节育措施";
            DataEdit de1 = new DataEdit();
            System.Data.DataTable tem1 = new System.Data.DataTable();
            tem1 = de1.TableEdit("select 名称 from jycs");
            string combo1 = "";
            // Joins the jycs names with "|" and adds no separator after the last one. For example,
            // names A, B, C give "A|B|C", and an empty table gives "".
            for (int j = 0; j < tem1.Rows.Count; j++)
            {
                if (j == tem1.Rows.Count - 1)
                {
                    combo1 += tem1.Rows[j].ItemArray[0].ToString();
                }
                else
                {
                    combo1 = combo1 + tem1.Rows[j].ItemArray[0].ToString() + "|";
                }
            }
            // Lists names only. The column 11 branch of CellChanged turns the chosen name back
            // into its jycs 编号 through getbh.
            this.cfgHMC.Cols[11].ComboList = combo1;
            this.cfgHMC.Cols[10].AllowMerging = true;
            cr = this.cfgHMC.GetCellRange(0, 10, 1, 0);
            cr.Data = "结婚时间";
            this.cfgHMC.Cols[9].AllowMerging = true;
            cr = this.cfgHMC.GetCellRange(0, 9, 1, 0);
            cr.Data = "联系电话";
            cr = this.cfgHMC.GetCellRange(0, 6, 0, 8);
            cr.Data = "母亲";
            temstr = "姓名|户籍地|职业".Split('|');
            // The offset places the mother's labels in columns 6 to 8.
            for (int i = 1; i <= temstr.Length; i++)
            {
                this.cfgHMC[1, i + 5] = temstr[i - 1];
            }
            DataEdit de = new DataEdit();
            System.Data.DataTable table = new System.Data.DataTable();
            table = de.TableEdit("select 名称 from ze");
            string combo = "";
            // Builds the ze name list the same way as the jycs list above. Both 职业 columns, 5 and
            // 8, use it.
            for (int j = 0; j < table.Rows.Count; j++)
            {
                if (j == table.Rows.Count - 1)
                {
                    combo+=table.Rows[j].ItemArray[0].ToString();
                }
                else
                {
                    combo=combo+ table.Rows[j].ItemArray[0].ToString() + "|";
                }
            }
            this.cfgHMC.Cols[8].ComboList = combo;
            cr = this.cfgHMC.GetCellRange(0, 3, 0, 5);
            cr.Data = "父亲";
            temstr = "姓名|户籍地|职业".Split('|');
            for (int i = 1; i <= temstr.Length; i++)
            {
                // The offset places the father's labels in columns 3 to 5.
                this.cfgHMC[1, i + 2] = temstr[i - 1];
            }
            this.cfgHMC.Cols[5].ComboList = combo;
            this.cfgHMC.Cols[2].AllowMerging = true;
            cr = this.cfgHMC.GetCellRange(0, 2, 1, 0);
            cr.Data = "村社区单位";
            DataEdit de2 = new DataEdit();
            System.Data.DataTable table2 = new System.Data.DataTable();
            table2 = de2.TableEdit("select 名称 from CSD");
            string comboname = "";
            // Builds the CSD name list in the same way. CellChanged maps a chosen name back to its
            // 编号 before updating hmc.
            for (int j = 0; j < table2.Rows.Count; j++)
            {
                if (j == table2.Rows.Count - 1)
                {
                    comboname += table2.Rows[j].ItemArray[0].ToString();
                }
                else
                {
                    comboname = comboname + table2.Rows[j].ItemArray[0].ToString() + "|";
                }
            }
            this.cfgHMC.Cols[2].ComboList = comboname;
            this.cfgHMC.Cols[1].AllowMerging = true;
            cr = this.cfgHMC.GetCellRange(0, 1, 1, 0);
            cr.Data = "序号";
            // Hidden columns still hold their data: CellChanged and tsDelete_Click read 序号 from
            // column 1.
            this.cfgHMC.Cols[1].Visible = false;
            this.cfgHMC.Cols[0].Visible = false;
            this.cfgHMC.Styles.Fixed.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            this.cfgHMC.Styles.Fixed.BackColor = Color.White;
            // Starts at 1 so the fixed column 0 keeps its own style. 21 is the last data column.
            for (int i = 1; i < 22; i++)
            {
                this.cfgHMC.Cols[i].Style.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                this.cfgHMC.Cols[i].Style.Border.Color =this.cfgHMC.Styles.Fixed.Border.Color;
            }
            // The narrow columns are the drop-down and number columns 5, 8, 11, 17 and 18.
            this.cfgHMC.Cols[5].Width = 35;
            this.cfgHMC.Cols[8].Width = 35;
            this.cfgHMC.Cols[11].Width = 35;
            this.cfgHMC.Cols[17].Width = 35;
            this.cfgHMC.Cols[18].Width = 40;
            if (temtable.Rows.Count > 0)
            {
                decimal sumje = 0;
                // Totals 奖励金额 over all loaded rows for the status text.
                for (int i = 0; i < temtable.Rows.Count; i++)
                {
                    decimal temje = 0;
                    try
                    {
                        // Table index 17 is 奖励金额 (0-based in the query, shown in grid column 18).
                        temje = Convert.ToDecimal(temtable.Rows[i].ItemArray[17].ToString());
                    }
                    catch
                    {
                        // A DBNull value gives "" through ToString, so Convert.ToDecimal throws;
                        // that row then counts as 0 and the loop goes on.
                        temje = 0;
                    }
                    sumje += temje;
                }
                // "#.00" always shows two decimals but no leading zero: 1500.5 gives "1500.50",
                // 0.5 gives ".50", and 0 gives ".00".
                this.tsInfo.Text = "共找到【" + temtable.Rows.Count + "】条数据，其中合计数据 奖励金额:￥" + sumje.ToString("#.00") + "元";
            }
            else
            {
                this.tsInfo.Text = "未找到所需的数据！";
            }
        }
        /// <summary>
        /// 得到村社区单位
        /// </summary>
        private void getcomunit()
        {
            DataEdit tem = new DataEdit();
            System.Data.DataTable temtable = new System.Data.DataTable();
            // The query's 编号 becomes the combo value and 名称 the text.
            temtable = tem.TableEdit("select 编号,名称 from CSD");
            // DataSource is set before the members, so any SelectedIndexChanged raised here comes
            // while loadbool is still false and is ignored.
            this.tcomcsq.ComboBox.DataSource = temtable;
            this.tcomcsq.ComboBox.DisplayMember = "名称";
            this.tcomcsq.ComboBox.ValueMember = "编号";
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so a value stays inside its quoted SQL literal: O'Brien
            // becomes O''Brien. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private void cfgHMC_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Both flags must be set. They keep the writes done by Loaddata from being sent back
            // to hmc.
            if (loadbool)
            {
                if (ModifyStr == "Modify")
                {
                    // The lookup columns (2, 5, 8 and 11) use the row from Selection.r1. getbh
                    // turns the chosen name into its numeric 编号, which is then stored in hmc.
                    if (e.Col == 2)
                    {
                        int bhid = getbh("select 编号 from CSD where 名称='" + SqlText(this.cfgHMC[this.cfgHMC.Selection.r1, 2].ToString()) + "'");
                        int xh = Convert.ToInt32(this.cfgHMC[this.cfgHMC.Selection.r1, 1].ToString());
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 村社区单位=" + bhid + " where 序号=" + xh, true);
                        // After every field update, a second UPDATE stamps the same row with the
                        // current user and today's short date.
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + xh, true);
                    }
                    if (e.Col == 3)  //父亲姓名
                    {
                        // The text columns take the edited row from e.Row and escape the new value
                        // with SqlText before quoting it. The row's 序号 comes from hidden column 1.
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 父亲姓名='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 4)  //父亲户籍地
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 父亲户籍地='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 5) //父亲职业
                    {
                        int bhid = getbh("select 编号 from ze where 名称='" + SqlText(this.cfgHMC[this.cfgHMC.Selection.r1, 5].ToString()) + "'");
                        int xh = Convert.ToInt32(this.cfgHMC[this.cfgHMC.Selection.r1, 1].ToString());
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 父亲职业=" + bhid + " where 序号=" + xh, true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + xh, true);
                    }
                    if (e.Col == 6)  //母亲姓名
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 母亲姓名='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 7) //母亲户籍地
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 母亲户籍地='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 8) //母亲职业
                    {
                        int bhid = getbh("select 编号 from ze where 名称='" + SqlText(this.cfgHMC[this.cfgHMC.Selection.r1, 8].ToString()) + "'");
                        int xh = Convert.ToInt32(this.cfgHMC[this.cfgHMC.Selection.r1, 1].ToString());
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 母亲职业=" + bhid + " where 序号=" + xh, true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + xh, true);
                    }
                    if (e.Col == 9) //联系电话
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 联系电话='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 10) //结婚时间
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 结婚时间='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 11) //节育措施
                    {
                        int bhid = getbh("select 编号 from jycs where 名称='" + SqlText(this.cfgHMC[this.cfgHMC.Selection.r1, 11].ToString()) + "'");
                        int xh = Convert.ToInt32(this.cfgHMC[this.cfgHMC.Selection.r1, 1].ToString());
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 节育措施=" + bhid + " where 序号=" + xh, true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + xh, true);
                    }
                    if (e.Col == 12) //姓名
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 姓名='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 13) //性别
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 性别='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 14) //出生时间
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 出生时间='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 15) //发证时间
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 发证时间='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 16) //证号
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 证号='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 17) //奖励月份
                    {
                        // 奖励月份 and 奖励金额 are written as numbers without quotes. Text that
                        // Convert.ToInt16 or Convert.ToDecimal cannot parse throws before any
                        // UPDATE runs.
                        string cellvalue = this.cfgHMC[e.Row, e.Col].ToString();
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 奖励月份=" + Convert.ToInt16(cellvalue) + " where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 18) //奖励金额
                    {
                        string cellvalue = this.cfgHMC[e.Row, e.Col].ToString();
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 奖励金额=" + Convert.ToDecimal(cellvalue) + " where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 19) //账户名称
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 账户名称='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 20) //账户编号
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 账户编号='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                    if (e.Col == 21) //领款人
                    {
                        string cellvalue = SqlText(this.cfgHMC[e.Row, e.Col].ToString());
                        string xh = this.cfgHMC[e.Row, 1].ToString();
                        DataEdit temedit = new DataEdit();
                        temedit.EditData("update hmc set 领款人='" + cellvalue + "' where 序号=" + Convert.ToInt32(xh), true);
                        temedit.EditData("update hmc set 操作员='" + SqlText(UserManage.UserName) + "',录入日期='" + DateTime.Now.ToShortDateString() + "'  where 序号=" + Convert.ToInt32(xh), true);
                    }
                }
            }
        }

        /// <summary>
        /// Runs a lookup query and returns the first column of its first row. If no row matches,
        /// Rows[0] throws. A value outside the Int16 range, -32768 to 32767, also throws.
        /// </summary>
        private int getbh(string findstr)
        {
            System.Data.DataTable temtable = new System.Data.DataTable();
            DataEdit tem = new DataEdit();
            temtable = tem.TableEdit(findstr);
            return Convert.ToInt16(temtable.Rows[0].ItemArray[0].ToString());
        }


        private void tcomcsq_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the selection changes made while the combo is bound in getcomunit. Later
            // ones reload the grid for the new unit.
            if (loadbool)
            {
                int csid = Convert.ToInt16(tcomcsq.ComboBox.SelectedValue.ToString());
                Loaddata(csid);
            }
        }
        private void tsDelete_Click(object sender, EventArgs e)
        {
            // More than the two fixed header rows means at least one data row is present to
            // delete.
            if (this.cfgHMC.Rows.Count > 2)
            {
                // The prompt names the child from column 12 of the selected row.
                if (MessageBox.Show("删除之后不能恢复，真的要删除独生子女【" + cfgHMC[cfgHMC.Selection.r1, 12].ToString() + "】的所有数据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int xh = Convert.ToInt32(cfgHMC[cfgHMC.Selection.r1, 1].ToString());
                    DataEdit temedit = new DataEdit();
                    // Deletes by 序号 from hidden column 1 of the selected row.
                    temedit.EditData("delete from hmc where 序号=" + xh);
                    string mode = ModifyStr;
                    // "Browse" blocks CellChanged while the reload rewrites the grid. The earlier
                    // mode is put back afterwards.
                    ModifyStr = "Browse";
                    if (loadbool)
                    {
                        int csid = Convert.ToInt16(tcomcsq.ComboBox.SelectedValue.ToString());
                        Loaddata(csid);
                    }
                    ModifyStr = mode;
                }
            }
        }

        private void tcomcsq_Enter(object sender, EventArgs e)
        {
            // Entering the combo comes before a unit change, so the reload that follows is not
            // written back.
            ModifyStr = "Browse";
        }

        private void cfgHMC_Enter(object sender, EventArgs e)
        {
            // Re-enables saving of cell edits once the user returns to the grid.
            ModifyStr = "Modify";
        }

        private void tsPrint_Click(object sender, EventArgs e)
        {
            // Passes the grid, with its current rows and header, to cStimulsoftReport.PrintGrid.
            cStimulsoftReport.PrintGrid(cfgHMC);
        }

        private void tsExit_Click(object sender, EventArgs e)
        {
            // Every edit was already written when its cell changed, so closing the form does no
            // further saving.
            this.Close();
        }

        #endregion

    }
}
