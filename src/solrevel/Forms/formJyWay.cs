/*
 * Lists records from the hmc table joined to the CSD, jycs and ze lookup tables and shows them in
 * a flex grid with two header rows. The list can be filtered by a unit and a contraceptive measure
 * chosen in two toolbar combo boxes. On load the combos are bound first; then GetFindStr turns the
 * selections into extra WHERE conditions, and Loaddata queries, lays out the headers and totals
 * the reward column in the status bar. The Find button repeats the filter-and-load step. When
 * DateTimeManger.ShowUserAndDate returns non-blank text, two extra fields join the query and the
 * grid grows from 22 to 24 columns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace solrevel
{
	/// <summary>
	/// formJyWay 的摘要说明。
	/// </summary>
	public partial class formJyWay : System.Windows.Forms.Form
	{
		private C1.Win.C1FlexGrid.C1FlexGrid cfgHMC;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsPrint;
		private System.Windows.Forms.ToolStripComboBox tcomcsq;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel tsInfo;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripComboBox tscomjyway;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsFind;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public formJyWay()
		{
			// Windows 窗体设计器支持所必需的
			InitializeComponent();
			
		}
		//窗体加载数据
		private void formJyWay_Load(object sender, System.EventArgs e)
		{
			//加载下拉列表
			getcomunit();
			// Both combos must be bound before GetFindStr reads their selected values.
			getJyWay();
			//搜索
			string findstr=GetFindStr();
			Loaddata(findstr);
		}
		//数据加载
		private void Loaddata(string findstr)
		{
			string str="";
            // The ShowUserAndDate text is spliced into the select list, and FindTimeStr plus the
            // filter are appended to the join conditions. The filter starts with " and", so it
            // must come after the joins.
            if (DateTimeManger.ShowUserAndDate().Trim().Length > 0)
            {
                str = "select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人"
                    + DateTimeManger.ShowUserAndDate()
                + " from hmc,CSD,jycs,ze,ze as ze1 where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号"
                + DateTimeManger.FindTimeStr()
                    + findstr;
            }
            else
            {
                str = "select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人"
                    + " from hmc,CSD,jycs,ze,ze as ze1 where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号"
                + DateTimeManger.FindTimeStr()
                    + findstr;
            }
			DataEdit ds=new DataEdit();
			DataTable tbl=new DataTable();
			tbl=ds.TableEdit(str);
			// Column 0 of the grid is the row-header column, so select field n lands in grid
			// column n+1. For example, 序号 goes to column 1 and 奖励金额 to column 18. The 21 base
			// fields plus column 0 give 22 columns, and the two optional fields give 24.
			cfgHMC.DataSource=tbl;
			cfgHMC.Styles.Normal.WordWrap=true;
            if (DateTimeManger.ShowUserAndDate().Trim().Length > 0)
            {
                cfgHMC.Cols.Count = 24;
            }
            else
            {
                cfgHMC.Cols.Count = 22;
            }
			// Row 0 holds the group captions and row 1 the sub-captions beneath them.
			cfgHMC.Rows.Fixed=2;
			//设置列合并
			cfgHMC.AllowMerging=C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
			
			cfgHMC.Rows[0].AllowMerging = true; 
			cfgHMC.Rows[1].AllowMerging = true;
			
			// Each GetCellRange(0,c,1,0) range spans both header rows from column c back to column
			// 0. Assigning Data fills the whole range, so the single-column captions are written
			// from the highest column downward. Each later write overwrites the lower columns and
			// leaves the column just named with its own caption.
			C1.Win.C1FlexGrid.CellRange cr=cfgHMC.GetCellRange(0,0,0,0); 
            if (DateTimeManger.ShowUserAndDate().Trim().Length > 0)
            {
                cfgHMC.Cols[23].AllowMerging=true;
                cr=cfgHMC.GetCellRange(0,23,1,0);
                cr.Data="录入日期";
                cfgHMC.Cols[22].AllowMerging=true;
                cr=cfgHMC.GetCellRange(0,22,1,0);
                cr.Data="操作员";
            }
			cfgHMC.Cols[21].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,21,1,0);
			cr.Data="领款人";
			cfgHMC.Cols[20].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,20,1,0);
            cr.Data = "账户编号";
			cfgHMC.Cols[19].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,19,1,0);
			cr.Data="帐户名称";
			cfgHMC.Cols[18].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,18,1,0);
            cr.Data = "奖励金额";
			cfgHMC.Cols[17].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,17,1,0);
			cr.Data="奖励月份";
            

			// Only row 0 of columns 12 to 16 is set here. The loop below fills row 1 of those
			// columns with the five child fields, using i+11 for i = 1..5.
			cr=cfgHMC.GetCellRange(0,12,0,16);
			cr.Data="独生子女";
			string captionStr="姓名|性别|出生时间|发证时间|证号";
			string[] captions;
			captions=captionStr.Split('|');
            for (int i = 1; i <= captions.Length; i++)
			{
				cfgHMC[1,i+11]=captions[i-1];
			}
			cfgHMC.Cols[11].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,11,1,0);
			cr.Data="节育措施";
			cfgHMC.Cols[10].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,10,1,0);
			cr.Data="结婚时间";
			cfgHMC.Cols[9].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,9,1,0);
			cr.Data="联系电话";
			// The mother group covers columns 6 to 8 and the father group columns 3 to 5. Their
			// sub-captions go into row 1 at i+5 and i+2.
			cr=cfgHMC.GetCellRange(0,6,0,8);
			cr.Data="母亲";
			captionStr="姓名|户籍地|职业";
			
			captions=captionStr.Split('|');
            for (int i = 1; i <= captions.Length; i++)
			{
				cfgHMC[1,i+5]=captions[i-1];
			}
			cr=cfgHMC.GetCellRange(0,3,0,5);
			cr.Data="父亲";
			captionStr="姓名|户籍地|职业";
			
			captions=captionStr.Split('|');
            for (int i = 1; i <= captions.Length; i++)
			{
                cfgHMC[1, i + 2] = captions[i - 1];
			}
			cfgHMC.Cols[2].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,2,1,0);
			cr.Data="村社区单位";
			cfgHMC.Cols[1].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,1,1,0);
			cr.Data="序号";
            

			// Both the row-header column and the 序号 column are hidden.
			cfgHMC.Cols[1].Visible=false;
			cfgHMC.Cols[0].Visible=false;
			cfgHMC.Styles.Fixed.TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			cfgHMC.Styles.Fixed.BackColor=Color.White;
            int j = 0;
            if (DateTimeManger.ShowUserAndDate().Trim().Length > 0)
            {
                j = 24;
            }
            else
            {
                j = 22;
            }
            // Runs from 1 to j-1, so every data column is centred and bordered, whether there are
            // 22 or 24 columns.
            for (int i = 1; i < j; i++)
			{
				cfgHMC.Cols[i].Style.TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				cfgHMC.Cols[i].Style.Border.Color=cfgHMC.Styles.Fixed.Border.Color;
			}
			
			//设置列的宽度
			cfgHMC.Cols[5].Width=35;
			cfgHMC.Cols[8].Width=35;
			cfgHMC.Cols[11].Width=35;
			cfgHMC.Cols[17].Width=35;
			cfgHMC.Cols[18].Width=40;
			
			if (tbl.Rows.Count>0)
			{
                decimal jehjMoney = 0;
				// ItemArray[17] is 奖励金额, the eighteenth select field. A value that cannot be
				// converted adds 0 instead of stopping the total. For example, 300, "abc" and
				// 1200.5 sum to 1500.5, which shows as 1500.50.
				for(int s=0;s<tbl.Rows.Count;s++)
				{
                    decimal money = 0;
					try
					{
						money=Convert.ToDecimal(tbl.Rows[s].ItemArray[17].ToString());
					}
					catch
					{
                        money = 0;
					}
					jehjMoney=jehjMoney+money;
				}
				tsInfo.Text="共找到【"+tbl.Rows.Count+"】条数据，其中合计数据 奖励金额:￥"+jehjMoney.ToString("#.00")+"元";
			}
			else
				tsInfo.Text="未找到所需的数据！";
		}

		//加载村社区单位下拉框
		private void getcomunit()
		{
			DataEdit ds=new DataEdit();
			DataTable tbl=new DataTable();
			// The combo displays 名称 and stores 编号. GetFindStr later reads 编号 as the filter value.
			tbl=ds.TableEdit("select 编号,名称 from CSD");
			this.tcomcsq.ComboBox.DataSource=tbl;
			this.tcomcsq.ComboBox.DisplayMember="名称";
			this.tcomcsq.ComboBox.ValueMember="编号";
			
		}
		//初始化节育措施下拉列表
		private void getJyWay()
		{
			DataEdit ds=new DataEdit();
			DataTable tbl=new DataTable();
			tbl=ds.TableEdit("select 编号,名称 from jycs");
			this.tscomjyway.ComboBox.DataSource=tbl;
			this.tscomjyway.ComboBox.DisplayMember="名称";
			this.tscomjyway.ComboBox.ValueMember="编号";
			
			
		}
		//查找
		private void tsFind_Click(object sender, System.EventArgs e)
		{
			
			//搜索
			string findstr=GetFindStr();
			Loaddata(findstr);
			
		}
		//搜索
		private string GetFindStr()
		{
			
			int csqh=0;
			int jywayh=0;
			string findstr="";
			// A combo with blank text leaves its id at 0, and an id of 0 adds no condition. For
			// example, unit 3 with measure 2 gives " and hmc.村社区单位=3 and hmc.节育措施=2". Measure 2
			// alone gives " and hmc.节育措施=2".
			if (tcomcsq.ComboBox.Text.Trim().Length>0)
			{
				csqh=Convert.ToInt16(tcomcsq.ComboBox.SelectedValue);
			}
			if (tscomjyway.ComboBox.Text.Trim().Length>0)
			{
				jywayh=Convert.ToInt16(tscomjyway.ComboBox.SelectedValue);
			}
			if (csqh>0)
			{
				findstr=" and hmc.村社区单位="+csqh;
			}
			if (findstr=="")
			{
				if (jywayh>0)
				{
					findstr=" and hmc.节育措施="+jywayh;
				}
			}
			else
			{
				if (jywayh>0)
				{
					findstr=findstr+" and hmc.节育措施="+jywayh;
				}
			}
			
			return findstr;
		}
	
		/// <summary>
		/// Uses the same selection rules as GetFindStr but returns the display names for a caption,
		/// such as "村社区单位:X   节育措施:Y".
		/// </summary>
		private string GetPrintStr()
		{
			
			int csqh=0;
			int jywayh=0;
			string findstr="";
			if (tcomcsq.ComboBox.Text.Trim().Length>0)
			{
				csqh=Convert.ToInt16(tcomcsq.ComboBox.SelectedValue);
			}
			if (tscomjyway.ComboBox.Text.Trim().Length>0)
			{
				jywayh=Convert.ToInt16(tscomjyway.ComboBox.SelectedValue);
			}
			if (csqh>0)
			{
				findstr="村社区单位:"+tcomcsq.ComboBox.Text;
			}
			if (findstr=="")
			{
				if (jywayh>0)
				{
					findstr="节育措施:"+tscomjyway.ComboBox.Text;
				}
			}
			else
			{
				if (jywayh>0)
				{
					findstr=findstr+"   节育措施:"+tscomjyway.ComboBox.Text;
				}
			}
			
			return findstr;
		}

		private void tsPrint_Click(object sender, System.EventArgs e)
		{
			// The grid is passed as it is currently loaded, with its filter and header layout.
			cStimulsoftReport.PrintGrid(cfgHMC);
		}

		//退出
		private void tsExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose. The base form is
			// disposed in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formJyWay));
            this.cfgHMC = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tcomcsq = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tscomjyway = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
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
            this.cfgHMC.AllowEditing = false;
            this.cfgHMC.ColumnInfo = "10,1,0,0,0,0,Columns:";
            this.cfgHMC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgHMC.Location = new System.Drawing.Point(0, 30);
            this.cfgHMC.Name = "cfgHMC";
            this.cfgHMC.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.cfgHMC.Size = new System.Drawing.Size(785, 425);
            this.cfgHMC.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("cfgHMC.Styles"));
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
            this.tscomjyway,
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
            this.toolStripLabel2.Size = new System.Drawing.Size(65, 27);
            this.toolStripLabel2.Text = "节育措施：";
            // 
            // tscomjyway
            // 
            this.tscomjyway.AutoSize = false;
            this.tscomjyway.Name = "tscomjyway";
            this.tscomjyway.Size = new System.Drawing.Size(55, 20);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 30);
            // 
            // tsFind
            // 
            this.tsFind.AutoToolTip = false;
            this.tsFind.Image = ((System.Drawing.Image)(resources.GetObject("tsFind.Image")));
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
            // formJyWay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 477);
            this.Controls.Add(this.cfgHMC);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "formJyWay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按节育措施查询";
            this.Load += new System.EventHandler(this.formJyWay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
