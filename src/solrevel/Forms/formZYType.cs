/*
 * Shows hmc records in a grid with two header rows, filtered by three toolbar combo boxes:
 * community unit (CSD), father's occupation and mother's occupation (both ZE). On load the combos
 * are bound first, then GetFindStr turns their selections into extra SQL conditions and Loaddata
 * runs the joined query, builds the merged headers and writes the row count and reward total to
 * the status bar. Find repeats that filter-and-load step, and Print passes the grid as it is
 * shown. A non-empty DateTimeManger.ShowUserAndDate adds operator and entry-date columns, and the
 * query, column count and headers all check it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Management;
using C1.Win.C1FlexGrid;

namespace solrevel
{
	public partial class formZYType : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read-only grid, one whole row selected at a time, that Loaddata rebinds and reformats on
		/// every search.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid cfgHMC;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsPrint;
		/// <summary>
		/// Community-unit filter, with CSD names shown and 编号 as the value.
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox tcomcsq;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		/// <summary>
		/// Status text that Loaddata sets to the row count and reward total, or to a not-found
		/// message.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel tsInfo;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripComboBox tscomFather;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		private System.Windows.Forms.ToolStripComboBox tscomMather;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsExit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsFind;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// InitializeComponent must run here, because every handler below uses the controls it
		/// creates.
		/// </summary>
		public formZYType()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
	
		/// <summary>
		/// The combos must be bound before GetFindStr runs, since GetFindStr reads their Text and
		/// SelectedValue.
		/// </summary>
		private void formZYType_Load(object sender, System.EventArgs e)
		{
			getcomunit();
			getFatherZYType();
			getMotherZYType();
			string findstr=GetFindStr();
			Loaddata(findstr);
		}

		private void Loaddata(string findstr)
		{
			string cmdstr="";
			// The two queries differ only in the ShowUserAndDate fragment spliced before FROM.
			// Both put FindTimeStr and then the combo conditions after the join conditions.
			if (DateTimeManger.ShowUserAndDate().Trim().Length>0)
			{
				cmdstr="select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人"+DateTimeManger.ShowUserAndDate()+" from hmc,CSD,jycs,ze,ze as ze1 where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号"+DateTimeManger.FindTimeStr()+findstr;
			}
			else
			{
				cmdstr="select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人 from hmc,CSD,jycs,ze,ze as ze1 where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号"+DateTimeManger.FindTimeStr()+findstr;
			}
		

			DataEdit dat=new DataEdit();
			DataTable dtb=new DataTable();
			dtb=dat.TableEdit(cmdstr);
			cfgHMC.DataSource=dtb;
			cfgHMC.Styles.Normal.WordWrap=true;

			//格式化Grid的外观
			if(DateTimeManger.ShowUserAndDate().Trim().Length>0)
			{
				// The count includes the grid's column 0, so 21 selected fields take columns 1–21,
				// and the two optional fields take 22–23.
				cfgHMC.Cols.Count=24;
			}
			else
			{
				cfgHMC.Cols.Count=22;
			}
			
			
			// Free merging joins adjacent equal cells, but only in the rows and columns allowed
			// here. That lets one label cover both header rows, or span a group such as columns
			// 3–5.
			cfgHMC.Rows.Fixed=2;
			cfgHMC.AllowMerging=AllowMergingEnum.Free;
			
			cfgHMC.Rows[0].AllowMerging=true;
			cfgHMC.Rows[1].AllowMerging=true;


			//设置头部的显示内容
			CellRange rg;
			rg=cfgHMC.GetCellRange(0,0,0,0);
			//设置表头信息

			if(DateTimeManger.ShowUserAndDate().Trim().Length>0)
			{
				cfgHMC.Cols[23].AllowMerging=true;
				// Each range here runs from its column back to column 0 across both header rows.
				// Labels are written from the highest column downward so that each later, narrower
				// range replaces the text left in the lower columns.
				rg=cfgHMC.GetCellRange(0,23,1,0);
				rg.Data="录入日期";

				cfgHMC.Cols[22].AllowMerging=true;
				rg=cfgHMC.GetCellRange(0,22,1,0);
				rg.Data="操作员";
			}
			
			cfgHMC.Cols[21].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,21,1,0);
			rg.Data="领款人";

			cfgHMC.Cols[20].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,20,1,0);
			rg.Data="账户编号";

			cfgHMC.Cols[19].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,19,1,0);
			rg.Data="帐户名称";

			cfgHMC.Cols[18].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,18,1,0);
			rg.Data="奖励金额";

			cfgHMC.Cols[17].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,17,1,0);
			rg.Data="奖励月份";

			//独生子女
			rg=cfgHMC.GetCellRange(0,12,0,16);
			// This label fills row 0 of columns 12–16 only. Row 1 then gets the per-field captions
			// from the loop below.
			rg.Data="独生子女";
			//姓名|性别|出生时间|发证时间|证号
			string strTemp="姓名|性别|出生时间|发证时间|证号"; 
			string[] arr=strTemp.Split('|');
			// With i running 1..5, i+11 maps the five captions to columns 12–16. The parent loops
			// use i+5 (6–8) and i+2 (3–5).
			for(int i=1;i<=arr.Length;i++)
				cfgHMC[1,i+11]=arr[i-1];
			
			//节育措施
			cfgHMC.Cols[11].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,11,1,0);
			rg.Data="节育措施";

			//结婚时间
			cfgHMC.Cols[10].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,10,1,0);
			rg.Data="结婚时间";
			
			//联系电话
			cfgHMC.Cols[9].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,9,1,0);
			rg.Data="联系电话";

			//母亲
			rg=cfgHMC.GetCellRange(0,6,0,8);
			rg.Data="母亲";
			//姓名|户籍地|职业
			strTemp="姓名|户籍地|职业"; 
			arr=strTemp.Split('|');
			for(int i=1;i<=arr.Length;i++)
				cfgHMC[1,i+5]=arr[i-1];

			//父亲
			rg=cfgHMC.GetCellRange(0,3,0,5);
			rg.Data="父亲";
			//姓名|户籍地|职业
			strTemp="姓名|户籍地|职业"; 
			arr=strTemp.Split('|');
			for(int i=1;i<=arr.Length;i++)
				cfgHMC[1,i+2]=arr[i-1];
			
			//村社区单位
			cfgHMC.Cols[2].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,2,1,0);
			rg.Data="村社区单位";

			//序号
			cfgHMC.Cols[1].AllowMerging=true;
			rg=cfgHMC.GetCellRange(0,1,1,0);
			rg.Data="序号";
			// Column 1 holds 序号 and column 0 is the fixed column, so both stay bound but are
			// hidden.
			cfgHMC.Cols[1].Visible=false;
			cfgHMC.Cols[0].Visible=false;

			//居中
			cfgHMC.Styles.Fixed.TextAlign=TextAlignEnum.CenterCenter;

			//表头的背景色设置为白色
			cfgHMC.Styles.Fixed.BackColor=Color.White;


			int nCount=0;
			if(DateTimeManger.ShowUserAndDate().Trim().Length>0)
			{
				nCount=24;
			}
			else
			{
				nCount=22;
			}
			// Every column from 1 to the last is centered and gets the header border color. Column
			// 0 is skipped.
			for(int i=1;i<nCount;i++)
			{
				cfgHMC.Cols[i].Style.TextAlign=TextAlignEnum.CenterCenter;
				cfgHMC.Cols[i].Style.Border.Color=cfgHMC.Styles.Fixed.Border.Color;
			}

			cfgHMC.Cols[5].Width=35;
			cfgHMC.Cols[8].Width=35;
			cfgHMC.Cols[11].Width=35;
			cfgHMC.Cols[17].Width=35;
			cfgHMC.Cols[18].Width=40;

			// ItemArray[17] is the 18th selected field, 奖励金额 (grid column 18). A value that fails
			// to convert counts as 0, so one bad row does not stop the total.
			if (dtb.Rows.Count>0)
			{
				decimal djs=0;
				for(int i=0;i<dtb.Rows.Count;i++)
				{
					decimal jsje=0;
					try
					{
						jsje=Convert.ToDecimal(dtb.Rows[i].ItemArray[17].ToString());
					}
					catch
					{
						jsje=0;
					}
					djs=djs+jsje;
				}
				// "#.00" keeps two decimals, e.g. 1234.5 prints as 1234.50.
				tsInfo.Text="共找到【"+dtb.Rows.Count.ToString()+"】条数据，其中合计数据 奖励金额:￥"+djs.ToString("#.00")+"元";
			}
			else
			{
				tsInfo.Text="未找到所需的数据！";
			}
		}

		private void getcomunit()
		{
			
			DataEdit dat=new DataEdit();
			DataTable dtb=new DataTable();
			dtb=dat.TableEdit("select 编号,名称 from CSD");
			tcomcsq.ComboBox.DataSource=dtb;
			tcomcsq.ComboBox.DisplayMember = "名称";
			tcomcsq.ComboBox.ValueMember = "编号";
		}

		/// <summary>
		/// Father and mother combos each get their own table from ZE, so choosing in one does not
		/// move the other.
		/// </summary>
		private void getFatherZYType()
		{
			
			DataEdit dat=new DataEdit();
			DataTable dtb=new DataTable();
			dtb=dat.TableEdit("select 编号,名称 from ZE");
			tscomFather.ComboBox.DataSource=dtb;
			tscomFather.ComboBox.DisplayMember = "名称";
			tscomFather.ComboBox.ValueMember = "编号";
		}

		private void getMotherZYType()
		{
			
			DataEdit dat=new DataEdit();
			DataTable dtb=new DataTable();
			dtb=dat.TableEdit("select 编号,名称 from ZE");
			tscomMather.ComboBox.DataSource=dtb;
			tscomMather.ComboBox.DisplayMember = "名称";
			tscomMather.ComboBox.ValueMember = "编号";
		}

		private void tsFind_Click(object sender, System.EventArgs e)
		{
			string findstr=GetFindStr();
			Loaddata(findstr);
		}

		/// <summary>
		/// Returns conditions that are appended after the WHERE joins, so each starts with " and".
		/// A combo with empty text, or a value of 0, adds nothing. Example: unit 3 and mother 7
		/// give " and hmc.村社区单位=3 and hmc.母亲职业=7".
		/// </summary>
		private string GetFindStr()
		{
			int id=0;
			int ze1=0;
			int ze2=0;
			string findstr="";
			if (tcomcsq.ComboBox.Text.Trim().Length>0)
			{
				// SelectedValue is the bound 编号 and is converted to Int16.
				id=Convert.ToInt16(tcomcsq.ComboBox.SelectedValue);
			}
			if (tscomFather.ComboBox.Text.Trim().Length>0)
			{
				ze1=Convert.ToInt16(tscomFather.ComboBox.SelectedValue);
			}
			if (tscomMather.ComboBox.Text.Trim().Length>0)
			{
				ze2=Convert.ToInt16(tscomMather.ComboBox.SelectedValue);
			}

			if (id>0)
			{
				findstr=" and hmc.村社区单位="+id;
			}
			if (findstr=="")
			{
				if (ze1>0)
				{
					findstr=" and hmc.父亲职业="+ze1;
				}
			}
			else
			{
				if (ze1>0)
				{
					findstr=findstr+" and hmc.父亲职业="+ze1;
				}
			}
			if (findstr=="")
			{
				if (ze2>0)
				{
					findstr=" and hmc.母亲职业="+ze2;
				}
			}
			else
			{
				if (ze2>0)
				{
					findstr=findstr+" and hmc.母亲职业="+ze2;
				}
			}
			return findstr;
		}

		/// <summary>
		/// Reads the same three selections as GetFindStr, but returns display names joined by three
		/// spaces, e.g. "村社区单位:X   母亲职业:Y".
		/// </summary>
		private string GetPrintStr()
		{
			int id=0;
			int ze1=0;
			int ze2=0;
			string findstr="";
			if (tcomcsq.ComboBox.Text.Trim().Length>0)
			{
				id=Convert.ToInt16(tcomcsq.ComboBox.SelectedValue);
			}
			if (tscomFather.ComboBox.Text.Trim().Length>0)
			{
				ze1=Convert.ToInt16(tscomFather.ComboBox.SelectedValue);
			}
			if (tscomMather.ComboBox.Text.Trim().Length>0)
			{
				ze2=Convert.ToInt16(tscomMather.ComboBox.SelectedValue);
			}

			if (id>0)
			{
				findstr="村社区单位:"+tcomcsq.ComboBox.Text;
			}
			if (findstr=="")
			{
				if (ze1>0)
				{
					findstr="父亲职业:"+tscomFather.ComboBox.Text;
				}
			}
			else
			{
				if (ze1>0)
				{
					findstr=findstr+"   父亲职业:"+tscomFather.ComboBox.Text;
				}
			}
			if (findstr=="")
			{
				if (ze2>0)
				{
					findstr="母亲职业:"+tscomMather.ComboBox.Text;
				}
			}
			else
			{
				if (ze2>0)
				{
					findstr=findstr+"   母亲职业:"+tscomMather.ComboBox.Text;
				}
			}
			return findstr;
		}


		private void tsPrint_Click(object sender, System.EventArgs e)
		{
			// The grid is printed with its current filter, merged headers and hidden columns.
			cStimulsoftReport.PrintGrid(cfgHMC);
		}

		private void tsExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formZYType));
			this.cfgHMC = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tcomcsq = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.tscomFather = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.tscomMather = new System.Windows.Forms.ToolStripComboBox();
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
			this.cfgHMC.Size = new System.Drawing.Size(792, 425);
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
            this.tscomFather,
            this.toolStripLabel3,
            this.tscomMather,
            this.toolStripSeparator3,
            this.tsFind,
            this.toolStripSeparator4,
            this.tsPrint,
            this.toolStripSeparator2,
            this.tsExit});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(792, 30);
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
			this.toolStripLabel2.Text = "父亲职业：";
			// 
			// tscomFather
			// 
			this.tscomFather.Name = "tscomFather";
			this.tscomFather.Size = new System.Drawing.Size(85, 30);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(65, 27);
			this.toolStripLabel3.Text = "母亲职业：";
			// 
			// tscomMather
			// 
			this.tscomMather.Name = "tscomMather";
			this.tscomMather.Size = new System.Drawing.Size(85, 30);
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
			this.statusStrip1.Size = new System.Drawing.Size(792, 22);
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
			// formZYType
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 477);
			this.Controls.Add(this.cfgHMC);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "formZYType";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "按职业类别查询";
			this.Load += new System.EventHandler(this.formZYType_Load);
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
