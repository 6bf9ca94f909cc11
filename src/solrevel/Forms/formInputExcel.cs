/*
 * Lets the user pick an .xls or .xlsx workbook, reads its worksheet Sheet1 through OLE DB into a
 * DataSet, and binds that to the grid under two header rows built here. The import button then
 * reads each data row by fixed column positions, converts the numeric fields, and builds one
 * INSERT statement per row for table hmc. The statements run only after every row has converted,
 * one at a time through DataEdit.EditData, and the form closes on success. readExcel must run
 * first, because the import handler checks the DataMember that it sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb; 
using C1.Win.C1FlexGrid;

namespace solrevel
{
	/// <summary>
	/// formInputExcel 的摘要说明。
	/// </summary>
	public class formInputExcel : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsOpen;
		private System.Windows.Forms.ToolStripButton tsInput;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsExit;
		private C1.Win.C1FlexGrid.C1FlexGrid cfgHMC;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
	
		public formInputExcel()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formInputExcel));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsOpen = new System.Windows.Forms.ToolStripButton();
			this.tsInput = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsExit = new System.Windows.Forms.ToolStripButton();
			this.cfgHMC = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsOpen,
            this.tsInput,
            this.toolStripSeparator1,
            this.tsExit});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(792, 30);
			this.toolStrip1.TabIndex = 6;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsOpen
			// 
			this.tsOpen.AutoToolTip = false;
			this.tsOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsOpen.Image")));
			this.tsOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsOpen.Name = "tsOpen";
			this.tsOpen.Size = new System.Drawing.Size(103, 27);
			this.tsOpen.Text = "打开Excel文件";
			this.tsOpen.Click += new System.EventHandler(this.tsOpen_Click);
			// 
			// tsInput
			// 
			this.tsInput.AutoToolTip = false;
			this.tsInput.Image = ((System.Drawing.Image)(resources.GetObject("tsInput.Image")));
			this.tsInput.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsInput.Name = "tsInput";
			this.tsInput.Size = new System.Drawing.Size(73, 27);
			this.tsInput.Text = "开始导入";
			this.tsInput.Click += new System.EventHandler(this.tsInput_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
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
			// cfgHMC
			// 
			this.cfgHMC.AllowEditing = false;
			this.cfgHMC.ColumnInfo = "10,1,0,0,0,0,Columns:";
			this.cfgHMC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cfgHMC.Location = new System.Drawing.Point(0, 30);
			this.cfgHMC.Name = "cfgHMC";
			this.cfgHMC.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.cfgHMC.Size = new System.Drawing.Size(792, 447);
			this.cfgHMC.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("cfgHMC.Styles"));
			this.cfgHMC.TabIndex = 7;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// formInputExcel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 477);
			this.Controls.Add(this.cfgHMC);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "formInputExcel";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "导入Excel文件";
			this.Load += new System.EventHandler(this.formInputExcel_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void formInputExcel_Load(object sender, System.EventArgs e)
		{			
		}

		private void readExcel(string filepath)
		{
			string connString=""; 
			// Takes the text after the last dot, so "list.XLS" gives "XLS" and then "xls"; a path
			// without a dot yields the whole path.
			string extension=filepath.Substring(filepath.LastIndexOf(".") + 1); //解析出文件扩展名。
			extension=extension.ToLower();
            // .xls uses the Jet 4.0 provider and .xlsx the ACE 12.0 provider; any other extension
            // leaves connString empty.
            if(extension=="xls")
			{
				connString = " Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source =" + filepath + ";Extended Properties=Excel 8.0";
			}
			else if(extension=="xlsx")
			{
				connString="Provider=Microsoft.ACE.OLEDB.12.0; Persist Security Info=False; Data Source=" + filepath + "; Extended Properties=Excel 12.0";								
			}
			OleDbConnection oleDBConn = new OleDbConnection(connString);
			string strSql=" SELECT * FROM [Sheet1$] ";	
			// Open runs before the try block, so the message box covers only Fill errors; finally
			// closes the connection whether or not Fill succeeds.
			oleDBConn.Open();
			OleDbDataAdapter oleda=new OleDbDataAdapter(strSql,oleDBConn);
			DataSet ds=new DataSet();
			try
			{
				oleda.Fill(ds,"[Sheet1$]");	
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}
			finally
			{
				oleDBConn.Close();
			}
			// The table is stored under the name "[Sheet1$]", and the grid binds to it by that
			// DataMember; tsInput_Click treats a non-empty DataMember as "a file is loaded".
			this.cfgHMC.DataMember="[Sheet1$]";
			this.cfgHMC.DataSource=ds;			
			cfgHMC.Styles.Normal.WordWrap=true;
			// Column 0 is the fixed column and columns 1 to 21 hold the sheet's fields; two fixed
			// rows make grid rows 0 and 1 the header, so data starts at row 2.
			cfgHMC.Cols.Count=22 ;  
			cfgHMC.Rows.Fixed=2;
			cfgHMC.AllowMerging=AllowMergingEnum.Fixed ;			
			cfgHMC.Rows[0].AllowMerging=true;
			cfgHMC.Rows[1].AllowMerging=true;
			CellRange cr=cfgHMC.GetCellRange(0,0,0,0);			
			cfgHMC.Cols[21].AllowMerging=true;
			// Each of these ranges spans rows 0 to 1 and columns 0 to N, so setting Data fills all
			// of them; the steps go from column 21 down so that each later, smaller range
			// overwrites the columns left of N, leaving N's caption in both rows to merge
			// vertically.
			cr=cfgHMC.GetCellRange(0,21,1,0);
			cr.Data="领款人";
			cfgHMC.Cols[20].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,20,1,0);
			cr.Data="账户编号";
			cfgHMC.Cols[19].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,19,1,0);
			cr.Data="帐户名称";
			cfgHMC.Cols[18].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,18,1,0);
			cr.Data="奖励金额";
			cfgHMC.Cols[17].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,17,1,0);
			cr.Data="奖励月份";
			// Row 0 of columns 12 to 16 gets one shared group caption that merges across, and the
			// loop below fills the sub-captions in row 1.
			cr=cfgHMC.GetCellRange(0,12,0,16);
			cr.Data="独生子女";
			string tmpStrs="姓名|性别|出生时间|发证时间|证号";
			string[] split = tmpStrs.Split(new Char[] {'|'});
			for(int i=1;i<=split.Length;i++)
			{
				// i from 1 to 5 maps to columns 12 to 16, so i=1 puts 姓名 in column 12 and i=5 puts
				// 证号 in column 16.
				cfgHMC[1,i+11]=split[i-1];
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
			cr=cfgHMC.GetCellRange(0,6,0,8);
			cr.Data="母亲";
			tmpStrs="姓名|户籍地|职业";
			split = tmpStrs.Split(new Char[] {'|'});
			for(int i=1;i<=split.Length;i++)
			{
				// The offset is 5 here and 2 in the next loop, placing the three sub-captions in
				// columns 6 to 8 (母亲) and 3 to 5 (父亲).
				cfgHMC[1,i+5]=split[i-1];
			}
			cr=cfgHMC.GetCellRange(0,3,0,5);
			cr.Data="父亲";
			tmpStrs="姓名|户籍地|职业";
			split = tmpStrs.Split(new Char[] {'|'});
			for(int i=1;i<=split.Length;i++)
			{
				cfgHMC[1,i+2]=split[i-1];
			}
			cfgHMC.Cols[2].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,2,1,0);
			cr.Data="村社区单位";
			cfgHMC.Cols[1].AllowMerging=true;
			cr=cfgHMC.GetCellRange(0,1,1,0);
			cr.Data="序号";
			cfgHMC.Cols[1].Visible=false;
			cfgHMC.Cols[0].Visible=false;
			cfgHMC.Styles.Fixed.TextAlign=TextAlignEnum.CenterCenter;
			cfgHMC.Styles.Fixed.BackColor =Color.White;
			int n=22;         
			// Styles columns 1 to 21, every column except the fixed column 0.
			for(int i=1;i<n;i++)
			{
				cfgHMC.Cols[i].Style.TextAlign=TextAlignEnum.CenterCenter;
				cfgHMC.Cols[i].Style.Border.Color=cfgHMC.Styles.Fixed.Border.Color;
			}
			cfgHMC.Cols[5].Width=35;
			cfgHMC.Cols[8].Width=35;
			cfgHMC.Cols[11].Width=35;
			cfgHMC.Cols[17].Width=35;
			cfgHMC.Cols[18].Width=40;
		}

		private void tsOpen_Click(object sender, System.EventArgs e)
		{			
			this.openFileDialog1.Filter="所有文件(*.xls)|*.xls|所有文件(*.xlsx)|*.xlsx";
			this.openFileDialog1.FilterIndex=0;
			this.openFileDialog1.FileName="";
			if(this.openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				this.readExcel(this.openFileDialog1.FileName);
			}						
		}

		private void tsInput_Click(object sender, System.EventArgs e)
		{
			// DataMember stays empty until readExcel binds a sheet, so clicking import with no
			// file loaded does nothing.
			if(cfgHMC.DataMember.Trim().Length>0)
			{
				savedata();
			}
		}

		private static string SqlText(string value)
		{
			// Doubling each single quote keeps the value inside its quoted SQL literal; null is
			// returned as null.
			return value==null ? null : value.Replace("'","''");
		}

		private void savedata()
		{
			//导入数据			
			int 村社区单位=1;
			// These start values are overwritten for every row before they are used.
			string 父亲姓名="";
			string 父亲户籍地="";
			int 父亲职业=1;
			string 母亲姓名="";
			string 母亲户籍地="";
			int 母亲职业=1;
			string 联系电话="";
			string 结婚时间="1900-1-1";
			int 节育措施=1;
			string 姓名="";
			string 性别="男";
			string 出生时间="1900-1-1";
			string 发证时间=System.DateTime.Now.ToShortDateString() ;
			string 证号="";
			int 奖励月份=1;
			decimal 奖励金额=0;
			string 账户名称="";
			string 账户编号="";
			string 领款人="";

			//各行数据都读取无误之后再保存，避免只导入一部分
			DataEdit saveData=new DataEdit();
			// Statements are collected first and executed only after the loop, so a row that fails
			// to convert stops the import before anything is written.
			System.Collections.ArrayList sqls=new System.Collections.ArrayList();
			// Rows.Count-2 excludes the two header rows, so loop index i reads grid row i+2.
			for(int i=0;i<cfgHMC.Rows.Count-2;i++)
			{
				try
				{
					// Columns 2, 5, 8 and 11 must hold integers; a blank or non-numeric cell
					// throws, the error is shown, and the method returns.
					村社区单位=Convert.ToInt32(cfgHMC[i+2,2].ToString());
					父亲姓名=cfgHMC[i+2,3].ToString();
					父亲户籍地=cfgHMC[i+2,4].ToString();
					父亲职业=Convert.ToInt32(cfgHMC[i+2,5].ToString());
					母亲姓名=cfgHMC[i+2,6].ToString();
					母亲户籍地=cfgHMC[i+2,7].ToString();
					母亲职业=Convert.ToInt32(cfgHMC[i+2,8].ToString());
					联系电话=cfgHMC[i+2,9].ToString();
					结婚时间=cfgHMC[i+2,10].ToString();
					节育措施=Convert.ToInt32(cfgHMC[i+2,11].ToString());
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.ToString());
					return;
				}
				姓名=cfgHMC[i+2,12].ToString();
				性别=cfgHMC[i+2,13].ToString();
				出生时间=cfgHMC[i+2,14].ToString();
				发证时间=cfgHMC[i+2,15].ToString();
				证号=cfgHMC[i+2,16].ToString();
				try
				{
					// The reward month is parsed as a 16-bit value and then stored in an int.
					奖励月份=Convert.ToInt16(cfgHMC[i+2,17].ToString());	
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.ToString());
					return;
				}
				try
				{
					奖励金额=Convert.ToDecimal(cfgHMC[i+2,18].ToString());
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.ToString());
					return;
				}
				账户名称=cfgHMC[i+2,19].ToString();
				账户编号=cfgHMC[i+2,20].ToString();
				领款人=cfgHMC[i+2,21].ToString();
				
				
				string sqlstr="";
				sqlstr="insert into hmc(村社区单位,父亲姓名,父亲户籍地,父亲职业,母亲姓名,母亲户籍地,母亲职业,";
				sqlstr=sqlstr+"联系电话,结婚时间,节育措施,姓名,性别,出生时间,发证时间,证号,";
				sqlstr=sqlstr+"奖励月份,奖励金额,账户名称,账户编号,领款人,操作员,录入日期)";
				sqlstr=sqlstr+"values(";				
				// Integer and decimal fields are written unquoted, and text fields go inside
				// single quotes after SqlText.
				sqlstr=sqlstr+村社区单位.ToString()+",'";
				sqlstr=sqlstr+SqlText(父亲姓名)+"','";
				sqlstr=sqlstr+SqlText(父亲户籍地)+"',";
				sqlstr=sqlstr+父亲职业.ToString()+",'";
				sqlstr=sqlstr+SqlText(母亲姓名)+"','";
				sqlstr=sqlstr+SqlText(母亲户籍地)+"',";
				sqlstr=sqlstr+母亲职业.ToString()+",'";
				sqlstr=sqlstr+SqlText(联系电话)+"','";
				sqlstr=sqlstr+SqlText(结婚时间)+"',";
				sqlstr=sqlstr+节育措施.ToString()+",'";
				sqlstr=sqlstr+SqlText(姓名)+"','";
				sqlstr=sqlstr+SqlText(性别)+"','";
				sqlstr=sqlstr+SqlText(出生时间)+"','";
				sqlstr=sqlstr+SqlText(发证时间)+"','";
				sqlstr=sqlstr+SqlText(证号)+"',";
				sqlstr=sqlstr+奖励月份.ToString()+",";
				sqlstr=sqlstr+奖励金额.ToString()+",'";
				sqlstr=sqlstr+SqlText(账户名称)+"','";
				sqlstr=sqlstr+SqlText(账户编号)+"','";
				sqlstr=sqlstr+SqlText(领款人)+"','";
				// The last two values record the current user from UserManage and today's date as
				// a short date string.
				sqlstr=sqlstr+SqlText(UserManage.UserName)+"','";
				sqlstr=sqlstr+System.DateTime.Now.ToShortDateString()+"')";
			
				sqls.Add(sqlstr);
				
			}
			foreach(string sqlstr in sqls)
			{
				// Runs the statements in row order; the first one for which EditData returns false
				// ends the method, skipping the remaining rows and the success message.
				if(!saveData.EditData(sqlstr,true))
				{
					return;
				}
			}
			MessageBox.Show("导入数据成功！",
				"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			// Closes the form only after every statement has succeeded.
			Close();
		}

		private void tsExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
