/*
 * Lists hmc records filtered by village or community unit and by a birth-date range, shows them in
 * a grid with a two-row grouped header, and prints the grid through a Stimulsoft report. On load,
 * the unit combo is filled from CSD. The end date is set to today, the start date goes back by a
 * year count read from bgmc, and the first query runs. The Find button checks both dates before
 * GetFindStr builds an SQL suffix that Loaddata appends to its join query. Whether
 * DateTimeManger.ShowUserAndDate() returns non-blank text decides the grid's column count in
 * Loaddata and the printed column count in tsPrint_Click.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System;
using Stimulsoft.Report;
using System.Data.OleDb;
using C1.Win.C1FlexGrid;
namespace solrevel
{
	/// <summary>
	/// Every query and header layout depends on the same ShowUserAndDate() check, so the grid, its
	/// captions and the printed table stay aligned only while that value does not change between
	/// calls.
	/// </summary>
	public class formCSDatetime : Form
	{
        /// <summary>
        /// Read-only grid bound to each query result; Loaddata turns its first two rows into fixed
        /// header rows.
        /// </summary>
        private C1FlexGrid cfgHMC;
        private ToolStrip toolStrip1;
        private ToolStripButton tsPrint;
        /// <summary>
        /// Bound to CSD with 编号 as value, so SelectedValue is the unit id that GetFindStr puts into
        /// the filter.
        /// </summary>
        private ToolStripComboBox tcomcsq;
        private ToolStripLabel toolStripLabel1;
        private ToolStripSeparator toolStripSeparator1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel tsInfo;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel toolStripLabel3;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsExit;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsFind;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Free-text date boxes; tsFind_Click parses them strictly, while GetFindStr silently skips
        /// text that does not parse.
        /// </summary>
        private ToolStripTextBox tsBeginTime;
        private ToolStripTextBox tsEndTime;

        /// <summary>
        /// Disposes designer components before the base form releases its own handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(solrevel.formCSDatetime));
            this.cfgHMC = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tcomcsq = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsExit = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsBeginTime = new System.Windows.Forms.ToolStripTextBox();
            this.tsEndTime = new System.Windows.Forms.ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cfgHMC
            // 
            this.cfgHMC.AllowEditing = false;
            this.cfgHMC.ColumnInfo = "10,1,0,0,0,0,Columns:";
            this.cfgHMC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgHMC.Location = new System.Drawing.Point(0, 30);
            this.cfgHMC.Name = "cfgHMC";
            this.cfgHMC.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.cfgHMC.Size = new System.Drawing.Size(785, 425);
            this.cfgHMC.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(componentResourceManager.GetString("cfgHMC.Styles"));
            this.cfgHMC.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tcomcsq,
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.tsBeginTime,
            this.toolStripLabel3,
            this.tsEndTime,
            this.toolStripSeparator3,
            this.tsFind,
            this.toolStripSeparator4,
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
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(77, 27);
            this.toolStripLabel2.Text = "出生时间起：";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(77, 27);
            this.toolStripLabel3.Text = "出生时间止：";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 30);
            // 
            // tsFind
            // 
            this.tsFind.AutoToolTip = false;
            this.tsFind.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("tsFind.Image")));
            this.tsFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsFind.Name = "tsFind";
            this.tsFind.Size = new System.Drawing.Size(73, 27);
            this.tsFind.Text = "立即查找";
            this.tsFind.Click += new System.EventHandler(this.tsFind_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 30);
            // 
            // tsPrint
            // 
            this.tsPrint.AutoToolTip = false;
            this.tsPrint.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("tsPrint.Image")));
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
            this.tsExit.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("tsExit.Image")));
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
            // tsBeginTime
            // 
            this.tsBeginTime.Name = "tsBeginTime";
            this.tsBeginTime.Size = new System.Drawing.Size(75, 30);
            this.tsBeginTime.TextBox.MinimumSize = new System.Drawing.Size(75, 0);   //Mono 按文字宽度排列 ToolStripTextBox
            // 
            // tsEndTime
            // 
            this.tsEndTime.Name = "tsEndTime";
            this.tsEndTime.Size = new System.Drawing.Size(75, 30);
            this.tsEndTime.TextBox.MinimumSize = new System.Drawing.Size(75, 0);   //Mono 按文字宽度排列 ToolStripTextBox
            this.tsEndTime.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // formCSDatetime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 477);
            this.Controls.Add(this.cfgHMC);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.Name = "formCSDatetime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按出生时间查询";
            this.Load += new System.EventHandler(this.formCSDatetime_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        } 

        private System.ComponentModel.IContainer components = null;

        public formCSDatetime()
		{
			this.InitializeComponent();
		}
        /// <summary>
        /// The order matters: the combo must be bound and both date boxes filled before GetFindStr
        /// reads them for the first query.
        /// </summary>
        private void formCSDatetime_Load(object sender, EventArgs e)
        {
            getcomunit();
            this.tsEndTime.Text = DateTime.Now.ToShortDateString();
            DataEdit de = new DataEdit();
            DataTable dtt = new DataTable();
            // At least one bgmc row with unitid=1 must exist, because Rows[0] is read
            // unconditionally.
            dtt = de.TableEdit("select * from bgmc where unitid=1");
            // The fourth column of that row is the number of years. For example, a value of 3
            // makes the start date three years before today.
            int yearcount = Convert.ToInt16(dtt.Rows[0].ItemArray[3].ToString());
            this.tsBeginTime.Text = DateTime.Now.AddYears(-1 * yearcount).ToShortDateString();
            string findstr = GetFindStr();
            Loaddata(findstr);
        }
        
        //加载数据
        private void Loaddata(string findstr)
        {
           
                string sqlstr = "";
                // ShowUserAndDate() supplies extra select-list text; when it is non-blank the grid
                // gets two more columns (operator and entry date).
                if (DateTimeManger.ShowUserAndDate().Trim().Length > 0)
                {
                    // The hmc table is joined to CSD for the unit name, to jycs for the
                    // birth-control measure, and to ze twice (the second as ze1) for the father's
                    // and mother's occupations. FindTimeStr() and then findstr append further "
                    // and ..." conditions.
                    sqlstr = @"select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,
姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人"+DateTimeManger.ShowUserAndDate()
+@" from hmc,CSD,jycs,ze,ze as ze1 
                        where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号" + DateTimeManger.FindTimeStr() + findstr;
                    
                }
                else
                {
                     sqlstr=@"select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,
姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人 from hmc,CSD,jycs,ze,ze as ze1 
                        where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号" + DateTimeManger.FindTimeStr() + findstr;
                }

                DataEdit de = new DataEdit();
                DataTable dt = new DataTable();
                dt = de.TableEdit(sqlstr);
                cfgHMC.DataSource = dt;
                cfgHMC.Styles.Normal.WordWrap = true;
                // The query selects 21 columns, and grid column 0 is the fixed column. That gives
                // 21 + 1 = 22 columns, or 24 with the two extra columns.
                if (DateTimeManger.ShowUserAndDate().Trim().Length > 0)
                {
                    this.cfgHMC.Cols.Count = 24;
                }
                else
                {
                    this.cfgHMC.Cols.Count = 22;
                }
                // Two fixed rows: row 0 holds group captions and row 1 holds sub-captions.
                // Identical neighbouring captions merge because of Spill merging and the per-row
                // and per-column flags.
                this.cfgHMC.Rows.Fixed = 2;
                this.cfgHMC.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
                this.cfgHMC.Rows[0].AllowMerging = true;
                this.cfgHMC.Rows[1].AllowMerging = true;
                //填充表头数据
                if (DateTimeManger.ShowUserAndDate().Trim().Length > 0)
                {
                    this.cfgHMC.Cols[23].AllowMerging = true;
                    // Each range spans both header rows from the named column back to column 0.
                    // Captions are therefore written from right to left, so each later call
                    // overwrites the cells to its left, and every column ends with its own caption
                    // in rows 0 and 1, which then merge vertically.
                    this.cfgHMC.GetCellRange(0, 23, 1, 0).Data = "录入日期";
                    this.cfgHMC.Cols[22].AllowMerging = true;
                    this.cfgHMC.GetCellRange(0, 22, 1, 0).Data = "操作员";
                }
                this.cfgHMC.Cols[21].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 21, 1, 0).Data = "领款人";
                this.cfgHMC.Cols[20].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 20, 1, 0).Data = "账户编号";
                this.cfgHMC.Cols[19].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 19, 1, 0).Data = "帐户名称";
                this.cfgHMC.Cols[18].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 18, 1, 0).Data = "奖励金额";
                this.cfgHMC.Cols[17].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 17, 1, 0).Data = "奖励月份";
                // Row 0 only, columns 12 to 16, so this group caption spans the five child columns
                // captioned in row 1 below.
                this.cfgHMC.GetCellRange(0, 12, 0, 16).Data = "独生子女";

                string[] ssarray = "姓名|性别|出生时间|发证时间|证号".Split('|');
                // For ii = 1 to 5, ssarray[ii-1] goes to row 1, column ii+11, which covers columns
                // 12 to 16.
                for (int ii = 1; ii <= ssarray.Length; ii++)
                {
                    this.cfgHMC[1, ii + 11] = ssarray[ii - 1];
                }

                this.cfgHMC.Cols[11].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 11, 1, 0).Data = "节育措施";
                this.cfgHMC.Cols[10].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 10, 1, 0).Data = "结婚时间";
                this.cfgHMC.Cols[9].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 9, 1, 0).Data = "联系电话";
                this.cfgHMC.GetCellRange(0, 6, 0, 8).Data = "母亲";
                ssarray = "姓名|户籍地|职业".Split('|');
                for (int ii = 1; ii <= ssarray.Length; ii++)
                {
                    // ii+5 maps the three mother sub-captions to columns 6 to 8, under the 母亲
                    // group in row 0.
                    this.cfgHMC[1, ii + 5] = ssarray[ii - 1];
                }
                // This overwrites row 0 of columns 3 to 5, which the 联系电话 range had filled. Row 1
                // of those columns is then replaced by the loop below.
                this.cfgHMC.GetCellRange(0, 3, 0, 5).Data = "父亲";

                ssarray = "姓名|户籍地|职业".Split('|');
                for (int ii = 1; ii <= ssarray.Length; ii++)
                {
                    this.cfgHMC[1, ii + 2] = ssarray[ii - 1];
                }


                this.cfgHMC.Cols[2].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 2, 1, 0).Data = "村社区单位";
                this.cfgHMC.Cols[1].AllowMerging = true;
                this.cfgHMC.GetCellRange(0, 1, 1, 0).Data = "序号";
                // Column 1 holds 序号 and column 0 is the fixed row-header column; both are hidden
                // but still present for printing.
                this.cfgHMC.Cols[1].Visible = false;
                this.cfgHMC.Cols[0].Visible = false;

                this.cfgHMC.Styles.Fixed.TextAlign = TextAlignEnum.CenterCenter;   //设置头部文字居中
                this.cfgHMC.Styles.Fixed.BackColor = Color.White;
                int vcount = 0;
                if (DateTimeManger.ShowUserAndDate().Trim().Length > 0)
                {
                    vcount = 24;
                }
                else
                {
                    vcount = 22;
                }
                // Starts at 1 so the fixed column 0 keeps its own style. The loop stops before
                // vcount, so it covers every data column.
                for (int ii = 1; ii < vcount; ii++)
                {
                    cfgHMC.Cols[ii].Style.TextAlign = TextAlignEnum.CenterCenter;
                    cfgHMC.Cols[ii].Style.Border.Color = cfgHMC.Styles.Fixed.Border.Color;
                }
                this.cfgHMC.Cols[5].Width = 35;
                this.cfgHMC.Cols[8].Width = 35;
                this.cfgHMC.Cols[11].Width = 35;
                this.cfgHMC.Cols[17].Width = 35;
                this.cfgHMC.Cols[18].Width = 40;
                // Table column 17 (zero-based) is 奖励金额, which appears as grid column 18 because of
                // the fixed column 0.
                if (dt.Rows.Count > 0)
                {
                    decimal zze = 0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        decimal aa = 0;
                        try
                        {
                            // Any value that does not convert to decimal, including an empty cell,
                            // adds 0 to the total.
                            aa = Convert.ToDecimal(dt.Rows[i].ItemArray[17].ToString());
                        }
                        catch
                        {
                            aa = 0; 
                        }
                        zze = zze + aa;
                    }
                    // The "#.00" format gives "1500.00" for 1500, but ".00" for a zero total,
                    // because # drops the leading zero.
                    tsInfo.Text = "共找到【" + dt.Rows.Count.ToString() + "】条数据，其中合计数据 奖励金额:￥" + zze.ToString("#.00") + "元";
                }
                else
                {
                    tsInfo.Text = "未找到所需的数据！";
                }
            
        }

       //根据编号获得村社区单位的名称及编号
        private void getcomunit()
        {

            DataEdit de = new DataEdit();
            DataTable dt = new DataTable();
            // Loads every unit in CSD; the combo starts on the first row the query returns.
            dt = de.TableEdit("select 编号,名称 from CSD");
            this.tcomcsq.ComboBox.DataSource = dt;
              this.tcomcsq.ComboBox.DisplayMember = "名称";
            this.tcomcsq.ComboBox.ValueMember = "编号";
            

        }
        private void tsFind_Click(object sender, EventArgs e)
        {

            // Both dates must parse and begin must not be later than end. Each failure shows a
            // message, focuses the offending box and skips the query.
            DateTime Begintime, Endtime;
            try
            {
                Begintime = Convert.ToDateTime(this.tsBeginTime.Text.Trim());
            }
            catch
            {
                MessageBox.Show("输入日期格式错误，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.tsBeginTime.Focus();
                return;
            }
            try
            {
                Endtime = Convert.ToDateTime(this.tsEndTime.Text.Trim());
            }
            catch
            {
                MessageBox.Show("输入日期格式错误，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.tsEndTime.Focus();
                return;
            }
            if (Begintime > Endtime)
            {
                MessageBox.Show("起始时间不能大于结束时间，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.tsBeginTime.Focus();
            }
            else
            {
                string findstr = GetFindStr();
                Loaddata(findstr);
            }
        }

        /// <summary>
        /// 获取查询条件返回sql查询条件
        /// </summary>
        private string GetFindStr()
        {
            // comID stays 0 when the combo text is blank, and 0 adds no unit condition.
            Int32 comID = 0;
            string begintime = "", endtime = "";
            string findstr = "";
            if (this.tcomcsq.ComboBox.Text.Trim().Length > 0)
            {
                // SelectedValue is converted with Convert.ToInt16, so ids outside the Int16 range
                // fail here.
                comID = Convert.ToInt16(this.tcomcsq.ComboBox.SelectedValue);
            }
            DateTime parsedTime;
            // A parsed date is re-emitted with ToShortDateString, so the SQL literal uses the
            // current culture's short date pattern. Text that does not parse leaves that bound
            // out.
            if (this.tsBeginTime.Text.Trim().Length > 0 && DateTime.TryParse(this.tsBeginTime.Text.Trim(), out parsedTime))
            {
                begintime = parsedTime.ToShortDateString();
            }
            if (this.tsEndTime.Text.Trim().Length > 0 && DateTime.TryParse(this.tsEndTime.Text.Trim(), out parsedTime))
            {
                endtime = parsedTime.ToShortDateString();
            }
            if (comID > 0)
            {
                findstr = " and hmc.村社区单位=" + comID;
            }
            // Both branches give the same text, because every clause already starts with " and ".
            // For example, unit 5 with only a start date gives " and hmc.村社区单位=5 and
            // 出生时间>='<start>'".
            if (findstr != "")
            {
                if (begintime.Length > 0)
                {
                    findstr = findstr + " and 出生时间>='" + begintime + "'";
                }
            }
            else
            {
                if (begintime.Length > 0)
                {
                    findstr = " and 出生时间>='" + begintime + "'";
                }
            }
            if (findstr != "")
           {
                if (endtime.Length > 0)
                {
                    findstr = findstr + " and 出生时间<='" + endtime + "'";
                }
            }
            else
            {
                if (endtime.Length > 0)
                {
                    findstr = " and 出生时间<='" + endtime + "'";
                }
            }

            return findstr;
        }

        /// <summary>
        /// 根据查询条件返回打印条件字段
        /// </summary>
        private string GetPrintStr()
        {
            // Builds a readable caption instead of SQL. It uses the raw box text without parsing,
            // and uses the combo's display name instead of its id.
            Int32 comID = 0;
            string begintime = "", endtime = "";
            string findstr = "";
            if (this.tcomcsq.ComboBox.Text.Trim().Length > 0)
            {
                comID = Convert.ToInt16(this.tcomcsq.ComboBox.SelectedValue);
            }
            if (this.tsBeginTime.Text.Trim().Length > 0)
            {
                begintime = this.tsBeginTime.Text.Trim();
            }
            if (this.tsEndTime.Text.Trim().Length > 0)
            {
                endtime = this.tsEndTime.Text.Trim();
            }
            if (comID > 0)
            {
                findstr = "村社区单位:" + this.tcomcsq.ComboBox.Text;
            }
            // Parts are joined with three spaces; a part is left out when its input is blank, or
            // for the unit when the id is 0.
            if (findstr != "")
            {
                if (begintime.Length > 0)
                {
                    findstr = findstr + "   出生时间起:" + begintime;
                }
            }
            else
            {
                if (begintime.Length > 0)
                {
                    findstr = "出生时间起:" + begintime;
                }
            }
            if (findstr != "")
            {
                if (endtime.Length > 0)
                {
                    findstr = findstr + "   出生时间止:" + endtime;
                }
            }
            else
            {
                if (endtime.Length > 0)
                {
                    findstr = "出生时间止:" + endtime;
                }
            }

            return findstr;
        }

        private void tsExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tsPrint_Click(object sender, EventArgs e)
        {
            try
            {
                
                cStimulsoftReport rp = new cStimulsoftReport();
                // The report template is expected at Report\报表3.mrt under the application's
                // startup folder.
                rp.MrtStr = System.IO.Path.Combine(Application.StartupPath, "Report", "报表3.mrt");
                DataTable dt = new DataTable();
                dt.Columns.Clear();

                // When ShowUserAndDate() is non-blank, the last two grid columns (operator and
                // entry date) are left out of the printed table.
                int vvcount = cfgHMC.Cols.Count;
                if(DateTimeManger.ShowUserAndDate().Trim().Length>0)
                {
                    vvcount=vvcount-2;
                }
               for (int i = 0; i < vvcount; i++)
                {

                        dt.Columns.Add();
                        // Column names come from the grid columns, which the binding named after
                        // the query fields. Column 0 keeps whatever name the grid gives the fixed
                        // column.
                        dt.Columns[i].ColumnName = cfgHMC.Cols[i].Name;
                        dt.Columns[i].DataType = typeof (String);
                        dt.Columns[i].Caption = cfgHMC.Cols[i].Name;

                   
                }
                // Every grid row is copied, including the two header rows and the hidden columns 0
                // and 1, all as strings. Null cells become empty strings.
                for (int i = 0; i < cfgHMC.Rows.Count; i++)
                { 
                    DataRow dr=dt.NewRow();
                    for (int j = 0; j < vvcount; j++)
                      
                       {
                           dr[j] = this.cfgHMC[i, j] == null ? "" : this.cfgHMC[i, j].ToString();
                      
                    }
                   dt.Rows.Add(dr);
              
                }

                // The copied table must be added before FillReport, which must run before PreView.
                rp.AddTable(dt);
                rp.FillReport();
                rp.PreView();
            
            }
            catch (Exception e1)
            {
                // Any failure while building the table or the report is shown in a message box,
                // and the form stays open.
                MessageBox.Show("信息提示：" + e1.Message);
            }
        }
	}
}
