/*
 * A query window for a records table: it filters rows by a unit chosen from a drop-down and by an
 * issue-date range, shows them in a two-row-header grid, and totals the award amounts in the
 * status bar. On load, the unit list, the year list and a default date range are filled in first;
 * then the filter is built by GetFindStr, and Loaddata runs the query and lays out the headers.
 * The find button checks the two dates before reloading. Changing the year only rewrites the two
 * date boxes; the grid is refreshed only by the find button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace solrevel
{
	public partial class formBZDatetime : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read-only grid, bound to the query result. Columns are shifted by one against the table
		/// because grid column 0 is not a data column.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid cfgHMC;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsPrint;
		/// <summary>
		/// Unit picker bound to the CSD table: it shows 名称 and its SelectedValue is 编号.
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox tcomcsq;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel tsInfo;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsExit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsFind;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		/// <summary>
		/// Free-text dates, spliced into the SQL as quoted literals; tsFind_Click checks that both
		/// parse and that begin is not after end.
		/// </summary>
		private System.Windows.Forms.ToolStripTextBox tsBeginTime;
		private System.Windows.Forms.ToolStripTextBox tsEndTime;
		private System.Windows.Forms.ToolStripLabel toolStripLabel5;
		private System.Windows.Forms.ToolStripComboBox tsYear;
		private System.Windows.Forms.ToolStripLabel toolStripLabel4;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stays false until the form's Load finishes, so that tsYear_SelectedIndexChanged ignores
		/// the selection made while the year list is being filled.
		/// </summary>
		private bool loadover = false;
		public formBZDatetime()
		{
			InitializeComponent();
		}
		

		private void formBZDatetime_Load(object sender, System.EventArgs e)
		{
			//加载村社区单位列表
			this.getcomunit();
			DataEdit mydta=new DataEdit();
			DataTable mytable=new DataTable();
			// Needs at least one bgmc row with unitid=1: column 3 is read as the number of years
			// to list, and columns 4 and 5 are suffixes appended after "year-" to build the
			// default begin and end dates.
			mytable=mydta.TableEdit("select * from bgmc where unitid=1");
			int myyears=Convert.ToInt16(mytable.Rows[0].ItemArray[3].ToString());
			this.tsEndTime.Text=DateTime.Now.Year.ToString()+"-"+mytable.Rows[0].ItemArray[5].ToString();
			this.tsBeginTime.Text=DateTime.Now.AddYears(-1).Year.ToString()+"-"+mytable.Rows[0].ItemArray[4].ToString();
			
			int myyear=DateTime.Now.Year;
			string selectvalue=myyear.ToString();
			// Adds myyears entries counting down from the current year; with a count of 3, that is
			// the current year and the two before it. A count of 0 or less leaves the list empty.
			while(myyears>0)
			{
				tsYear.ComboBox.Items.Add(myyear.ToString());
				myyear=myyear-1;
				myyears=myyears-1;
			}
			tsYear.ComboBox.Text=selectvalue;
			string findstr=this.GetFindStr();
			// The first load skips the date validation that tsFind_Click performs.
			this.Loaddata(findstr);
			loadover=true;
		}
		/// <summary>
		/// 加载数据
		/// </summary>
		/// <param name="findstr">参数</param>
		private void Loaddata(string findstr)
		{
			string mydatastr="";
			// When ShowUserAndDate returns non-blank text, that text is appended to the select
			// list, and the grid gets 24 columns instead of 22 so it can show two extra fields.
			if(DateTimeManger.ShowUserAndDate().Trim().Length>0)
			{
				mydatastr="select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人"+DateTimeManger.ShowUserAndDate()+" from hmc,CSD,jycs,ze,ze as ze1 where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号"+DateTimeManger.FindTimeStr()+findstr;

			}
			else
			{
				mydatastr="select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人 from hmc,CSD,jycs,ze,ze as ze1 where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号"+DateTimeManger.FindTimeStr()+findstr;

			}
			DataEdit mydta=new DataEdit();
			DataTable mytable=new DataTable();
			mytable=mydta.TableEdit(mydatastr);
			this.cfgHMC.DataSource=mytable;
			this.cfgHMC.Styles.Normal.WordWrap=true;
			if(DateTimeManger.ShowUserAndDate().Trim().Length>0)
			{

				// 22 is one leading grid column plus the 21 selected fields.
				cfgHMC.Cols.Count=24;

			}
			else
			{
				cfgHMC.Cols.Count=22;
			}
			// Header row 0 holds group titles and row 1 holds sub-captions. In the fixed area,
			// adjacent header cells with equal text merge, so a column whose caption is the same
			// in both rows shows as one tall cell.
			cfgHMC.Rows.Fixed=2;

			cfgHMC.AllowMerging=C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly; 
			cfgHMC.Rows[0].AllowMerging=true;
			cfgHMC.Rows[1].AllowMerging=true;
			C1.Win.C1FlexGrid.CellRange mycfr=cfgHMC.GetCellRange(0,0,0,0);
			if(DateTimeManger.ShowUserAndDate().Trim().Length>0)
			{

				cfgHMC.Cols[23].AllowMerging=true;
				mycfr=cfgHMC.GetCellRange(0,23,1,0);
				mycfr.Data="录入日期";
				cfgHMC.Cols[22].AllowMerging=true;
				mycfr=cfgHMC.GetCellRange(0,22,1,0);
				mycfr.Data="操作员";
			}
			cfgHMC.Cols[21].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,21,1,0);
			mycfr.Data="领款人";
			cfgHMC.Cols[20].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,20,1,0);
			mycfr.Data="账户编号";
			cfgHMC.Cols[19].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,19,1,0);
			mycfr.Data="帐户名称";
			cfgHMC.Cols[18].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,18,1,0);
			mycfr.Data="奖励金额";
			cfgHMC.Cols[17].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,17,1,0);
			mycfr.Data="奖励月份";
			// Single-row group title over columns 12–16; the loop below then puts each sub-caption
			// in row 1.
			mycfr=cfgHMC.GetCellRange(0,12,0,16);
			mycfr.Data="独生子女";
			string[] mycaptions="姓名|性别|出生时间|发证时间|证号".Split('|');
			
			for(int ii=1;ii<=mycaptions.Length;ii++)
			{
				cfgHMC[1,ii+11]=mycaptions[ii-1];
			}
			cfgHMC.Cols[11].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,11,1,0);
			mycfr.Data="节育措施";
			cfgHMC.Cols[10].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,10,1,0);
			mycfr.Data="结婚时间";
			cfgHMC.Cols[9].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,9,1,0);
			mycfr.Data="联系电话";
			mycfr=cfgHMC.GetCellRange(0,6,0,8);
			mycfr.Data="母亲";
			mycaptions="姓名|户籍地|职业".Split('|');
			for(int ii=1;ii<mycaptions.Length+1;ii++)
			{
				cfgHMC[1,ii+5]=mycaptions[ii-1];
			}

			mycfr=cfgHMC.GetCellRange(0,3,0,5);
			mycfr.Data="父亲";

			mycaptions="姓名|户籍地|职业".Split('|');
			for(int ii=1;ii<mycaptions.Length+1;ii++)
			{
				cfgHMC[1,ii+2]=mycaptions[ii-1];
			}

			cfgHMC.Cols[2].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,2,1,0);
			mycfr.Data="村社区单位";
			cfgHMC.Cols[1].AllowMerging=true;
			mycfr=cfgHMC.GetCellRange(0,1,1,0);
			mycfr.Data="序号";
			// This hides the row-number column and the leading grid column.
			cfgHMC.Cols[1].Visible=false;
			cfgHMC.Cols[0].Visible=false;
			cfgHMC.Styles.Fixed.TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			cfgHMC.Styles.Fixed.BackColor=Color.White;

			int mycount=0;
			if(DateTimeManger.ShowUserAndDate().Trim().Length>0)
			{
				mycount=24;
			}
			else
			{
				mycount=22;
			}
			for(int ii=1;ii<mycount;ii++)
			{
				cfgHMC.Cols[ii].Style.TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				cfgHMC.Cols[ii].Style.Border.Color=cfgHMC.Styles.Fixed.Border.Color;
			}
			cfgHMC.Cols[5].Width=35;
			cfgHMC.Cols[8].Width=35;
			cfgHMC.Cols[11].Width=35;
			cfgHMC.Cols[17].Width=35;
			cfgHMC.Cols[18].Width=40;



			if(mytable.Rows.Count>0)
			{
				decimal total=0;
				for(int ii=0;ii<mytable.Rows.Count;ii++)
				{
					decimal mynu=0;
					try
					{
						// Index 17 of the row is 奖励金额, which is grid column 18. A value that does
						// not convert to decimal counts as 0.
						mynu=System.Convert.ToDecimal(mytable.Rows[ii].ItemArray[17].ToString());
					}
					catch
					{
						mynu=0;
					}
					total=total+mynu;
				}
				// The "#.00" format always gives two decimals but no leading zero below 1; for
				// example, 0.5 shows as ".50".
				this.tsInfo.Text="共找到【"+mytable.Rows.Count.ToString()+"】条数据，其中合计数据 奖励金额:￥"+total.ToString("#.00")+"元";
			}
			else
			{
				this.tsInfo.Text="未找到所需的数据！";
			}
		}
		/// <summary>
		/// 加载村社区单位列表
		/// </summary>
		private void getcomunit()
		{
			DataEdit mydta=new DataEdit();
			DataTable mytable=new DataTable();
			mytable=mydta.TableEdit("select 编号,名称 from CSD");
			tcomcsq.ComboBox.DataSource=mytable;
			tcomcsq.ComboBox.DisplayMember="名称";
			tcomcsq.ComboBox.ValueMember="编号";

		}
		/// <summary>
		/// 立即查找
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsFind_Click(object sender, System.EventArgs e)
		{
			try
			{
				Convert.ToDateTime(tsBeginTime.Text.Trim());
			}
			catch
			{
				MessageBox.Show("输入日期格式错误，请重新输入！","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				tsBeginTime.Focus();
				return;
			}
			try
			{
				Convert.ToDateTime(tsEndTime.Text.Trim());
			}
			catch
			{
				MessageBox.Show("输入日期格式错误，请重新输入！","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				tsEndTime.Focus();
				return;
			}
			if(Convert.ToDateTime(tsBeginTime.Text.Trim())>Convert.ToDateTime(tsEndTime.Text.Trim()))
			{
				MessageBox.Show("起始时间不能大于结束时间，请重新输入！","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				tsBeginTime.Focus();
				return;
			}
			string findstr=this.GetFindStr();
			this.Loaddata(findstr);
		}


		/// <summary>
		/// 拼接查询字符串
		/// </summary>
		/// <returns>查询字符串</returns>
		private string GetFindStr()
		{
			int csq=0;
			string begintime="";
			string endtime="";
			string findstr="";
			if(tcomcsq.ComboBox.Text.Trim().Length>0)
			{
				csq=Convert.ToInt16(tcomcsq.ComboBox.SelectedValue);
			}
			if(tsBeginTime.Text.Trim().Length>0)
			{
				begintime=tsBeginTime.Text.Trim().Replace("'","''");
			}
			if(tsEndTime.Text.Trim().Length>0)
			{
				endtime=tsEndTime.Text.Trim().Replace("'","''");
			}
			if(csq>0)
			{
				findstr=" and hmc.村社区单位="+csq;
			}
			if(findstr=="")
			{
				if(begintime.Length>0)
				{
					findstr=" and 发证时间>='"+begintime+"'";
				}
			}
			else
			{
				if(begintime.Length>0)
				{
					findstr=findstr+" and 发证时间>='"+begintime+"'";
				}
			}
			if(findstr=="")
			{
				if(endtime.Length>0)
				{
					findstr=" and 发证时间<='"+endtime+"'";
				}
			}
			else
			{
				if(endtime.Length>0)
				{
					findstr=findstr+" and 发证时间<='"+endtime+"'";
				}
			}
			return findstr;
		}
		/// <summary>
		/// 拼接查询字符串，生成打印条件项
		/// </summary>
		/// <returns>查询字符串</returns>
		private string GetPrintStr()
		{
			int csq=0;
			string begintime="";
			string endtime="";
			string findstr="";
			if(tcomcsq.ComboBox.Text.Trim().Length>0)
			{
				csq=Convert.ToInt16(tcomcsq.ComboBox.SelectedValue);
			}
			if(tsBeginTime.Text.Trim().Length>0)
			{
				begintime=tsBeginTime.Text.Trim();
			}
			if(tsEndTime.Text.Trim().Length>0)
			{
				endtime=tsEndTime.Text.Trim();
			}
			if(csq>0)
			{
				findstr="村社区单位:"+tcomcsq.ComboBox.Text;
			}
			if(findstr=="")
			{
				if(begintime.Length>0)
				{
					findstr="发证时间起:"+begintime;
				}
			}
			else
			{
				if(begintime.Length>0)
				{
					findstr=findstr+"   发证时间起:"+begintime;
				}
			}
			if(findstr=="")
			{
				if(endtime.Length>0)
				{
					findstr="发证时间止:"+endtime;
				}
			}
			else
			{
				if(endtime.Length>0)
				{
					findstr=findstr+"   发证时间止:"+endtime;
				}
			}
			return findstr;
		}

		private void tsPrint_Click(object sender, System.EventArgs e)
		{
			// Prints the grid exactly as it is currently filled and laid out.
			cStimulsoftReport.PrintGrid(cfgHMC);
		}

		private void tsExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void tsYear_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		private void tsYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Re-reads the same bgmc row as the form's Load. The end date uses the chosen year and
			// the begin date uses the year before it. The grid is not reloaded here.
			if(loadover)
			{
				DataEdit mydta=new DataEdit();
				DataTable mytable=new DataTable();
				mytable=mydta.TableEdit("select * from bgmc where unitid=1");
				string tempstr=tsYear.SelectedItem.ToString();
				tsEndTime.Text=tempstr+"-"+mytable.Rows[0].ItemArray[5].ToString();
				tsBeginTime.Text=(Convert.ToInt16(tempstr)-1).ToString()+"-"+mytable.Rows[0].ItemArray[4].ToString();
			}
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		/// <summary>
		/// Designer layout: the grid fills the space between the top tool strip and the bottom
		/// status strip. This method also wires the Load, find, print, exit and year-change
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formBZDatetime));
			this.cfgHMC = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tcomcsq = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.tsYear = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.tsBeginTime = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.tsEndTime = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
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
			this.cfgHMC.Size = new System.Drawing.Size(900, 425);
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
																						this.toolStripLabel5,
																						this.tsYear,
																						this.toolStripLabel2,
																						this.tsBeginTime,
																						this.toolStripLabel3,
																						this.tsEndTime,
																						this.toolStripLabel4,
																						this.toolStripSeparator3,
																						this.tsFind,
																						this.toolStripSeparator4,
																						this.tsPrint,
																						this.toolStripSeparator2,
																						this.tsExit});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(900, 30);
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
			this.tcomcsq.Size = new System.Drawing.Size(100, 30);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
			// 
			// toolStripLabel5
			// 
			this.toolStripLabel5.Name = "toolStripLabel5";
			this.toolStripLabel5.Size = new System.Drawing.Size(29, 27);
			this.toolStripLabel5.Text = "年度";
			// 
			// tsYear
			// 
			this.tsYear.AutoSize = false;
			this.tsYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsYear.Name = "tsYear";
			this.tsYear.Size = new System.Drawing.Size(50, 20);
			this.tsYear.SelectedIndexChanged += new System.EventHandler(this.tsYear_SelectedIndexChanged);
			this.tsYear.TextChanged += new System.EventHandler(this.tsYear_TextChanged);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(77, 27);
			this.toolStripLabel2.Text = "发证时间自：";
			// 
			// tsBeginTime
			// 
			this.tsBeginTime.Name = "tsBeginTime";
			this.tsBeginTime.Size = new System.Drawing.Size(75, 30);
			this.tsBeginTime.TextBox.MinimumSize = new System.Drawing.Size(75, 0);   //Mono 按文字宽度排列 ToolStripTextBox
			this.tsBeginTime.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(29, 27);
			this.toolStripLabel3.Text = "起至";
			// 
			// tsEndTime
			// 
			this.tsEndTime.Name = "tsEndTime";
			this.tsEndTime.Size = new System.Drawing.Size(75, 30);
			this.tsEndTime.TextBox.MinimumSize = new System.Drawing.Size(75, 0);   //Mono 按文字宽度排列 ToolStripTextBox
			this.tsEndTime.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// toolStripLabel4
			// 
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Size = new System.Drawing.Size(17, 27);
			this.toolStripLabel4.Text = "止";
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
			this.statusStrip1.Size = new System.Drawing.Size(900, 22);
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
			// formBZDatetime
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(900, 477);
			this.Controls.Add(this.cfgHMC);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "formBZDatetime";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "按发证时间查询";
			this.Load += new System.EventHandler(this.formBZDatetime_Load);
			((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
