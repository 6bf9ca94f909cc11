/*
 * Lets the user view and edit five permission flags for every user except 'admin'. On load,
 * getcfgdata binds the user list to the grid, then loadover is set and the selected user's flags
 * are copied into the check boxes. Moving to another row reloads the flags, and OK writes the
 * check box states back to that user's row. The user id always comes from grid column 1, because
 * column 0 is the fixed column and is hidden.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Stimulsoft.Report;

namespace solrevel
{
	/// <summary>
	/// formQianxian 的摘要说明。
	/// </summary>
	public class formQianxian : System.Windows.Forms.Form
	{
		private C1.Win.C1FlexGrid.C1FlexGrid cfgHMC;
		private System.Windows.Forms.CheckBox chkAdd;
		private System.Windows.Forms.CheckBox chkModify;
		private System.Windows.Forms.CheckBox chkDelete;
		private System.Windows.Forms.CheckBox chkSetup;
		private System.Windows.Forms.CheckBox chkPrint;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Stays false until the grid is bound, so EnterCell events raised while the data source is
		/// being set do not query flags.
		/// </summary>
		private bool loadover;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formQianxian));
			this.cfgHMC = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.chkAdd = new System.Windows.Forms.CheckBox();
			this.chkModify = new System.Windows.Forms.CheckBox();
			this.chkDelete = new System.Windows.Forms.CheckBox();
			this.chkSetup = new System.Windows.Forms.CheckBox();
			this.chkPrint = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cfgHMC
			// 
			this.cfgHMC.ColumnInfo = "10,1,0,0,0,0,Columns:";
			this.cfgHMC.Location = new System.Drawing.Point(8, 9);
			this.cfgHMC.Name = "cfgHMC";
			this.cfgHMC.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.cfgHMC.Size = new System.Drawing.Size(193, 229);
			this.cfgHMC.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("cfgHMC.Styles"));
			this.cfgHMC.TabIndex = 0;
			this.cfgHMC.EnterCell += new System.EventHandler(this.cfgHMC_EnterCell);
			// 
			// chkAdd
			// 
			this.chkAdd.AutoSize = true;
			this.chkAdd.Location = new System.Drawing.Point(53, 26);
			this.chkAdd.Name = "chkAdd";
			this.chkAdd.Size = new System.Drawing.Size(72, 16);
			this.chkAdd.TabIndex = 1;
			this.chkAdd.Text = "添加功能";
			this.chkAdd.UseVisualStyleBackColor = true;
			// 
			// chkModify
			// 
			this.chkModify.AutoSize = true;
			this.chkModify.Location = new System.Drawing.Point(53, 68);
			this.chkModify.Name = "chkModify";
			this.chkModify.Size = new System.Drawing.Size(72, 16);
			this.chkModify.TabIndex = 2;
			this.chkModify.Text = "修改功能";
			this.chkModify.UseVisualStyleBackColor = true;
			// 
			// chkDelete
			// 
			this.chkDelete.AutoSize = true;
			this.chkDelete.Location = new System.Drawing.Point(53, 108);
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.Size = new System.Drawing.Size(72, 16);
			this.chkDelete.TabIndex = 3;
			this.chkDelete.Text = "删除功能";
			this.chkDelete.UseVisualStyleBackColor = true;
			// 
			// chkSetup
			// 
			this.chkSetup.AutoSize = true;
			this.chkSetup.Location = new System.Drawing.Point(53, 147);
			this.chkSetup.Name = "chkSetup";
			this.chkSetup.Size = new System.Drawing.Size(96, 16);
			this.chkSetup.TabIndex = 4;
			this.chkSetup.Text = "系统设置功能";
			this.chkSetup.UseVisualStyleBackColor = true;
			// 
			// chkPrint
			// 
			this.chkPrint.AutoSize = true;
			this.chkPrint.Location = new System.Drawing.Point(53, 191);
			this.chkPrint.Name = "chkPrint";
			this.chkPrint.Size = new System.Drawing.Size(72, 16);
			this.chkPrint.TabIndex = 5;
			this.chkPrint.Text = "打印功能";
			this.chkPrint.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkPrint);
			this.groupBox1.Controls.Add(this.chkSetup);
			this.groupBox1.Controls.Add(this.chkDelete);
			this.groupBox1.Controls.Add(this.chkModify);
			this.groupBox1.Controls.Add(this.chkAdd);
			this.groupBox1.Location = new System.Drawing.Point(220, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(196, 229);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "功能选择";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(259, 259);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 29);
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Text = "退出(&C)";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(90, 259);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(76, 29);
			this.btnOK.TabIndex = 13;
			this.btnOK.Text = "确定(&K)";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// formQianxian
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(435, 309);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cfgHMC);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "formQianxian";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "权限设置";
			this.Load += new System.EventHandler(this.formQianxian_Load);
			((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
        private System.ComponentModel.IContainer components = null;
		
		public formQianxian()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		private void formQianxian_Load(object sender, System.EventArgs e)
		{
			getcfgdata();
			loadover=true;
			// Row 0 is the fixed header row, so a count of 1 means no users were returned and
			// there is nothing to load.
			if(cfgHMC.Rows.Count>1)
			{
				int userid=Convert.ToInt16(cfgHMC[cfgHMC.Selection.r1,1].ToString());
				loadquanxian(userid);
			}
		}

		#region 设置表格 getcfgdata
		private void getcfgdata()
		{
			DataEdit dre=new DataEdit();
			DataTable dt=new DataTable();
			dt=dre.TableEdit("select 编号,名称 from Users where 名称<>'admin'");
			cfgHMC.DataSource=dt;
			cfgHMC.Styles.Fixed.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			cfgHMC.Cols[1].Width=65;
			cfgHMC.Cols[2].Width=105;
			cfgHMC.Cols[1].Style.TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			cfgHMC.Cols[2].Style.TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			cfgHMC.Cols[0].Visible=false;
			cfgHMC.AllowEditing=false;
			// Covers the header row plus every data row: with 3 users, rows 0 to 3 get height 25.
			for(int a=0;a<dt.Rows.Count+1;a++)
			{
				cfgHMC.Rows[a].Height=25;
			}
		}
		#endregion
		
		#region 加载权限 loadquanxian
		private void loadquanxian(int userid)
		{
			DataEdit dre=new DataEdit();
			DataTable dt=new DataTable();
			// Reads the single matching row and maps its five columns, in query order, onto the
			// check boxes.
			dt=dre.TableEdit("select 添加,修改,删除,设置,打印 from Users where 编号="+userid);
			chkAdd.Checked=Convert.ToBoolean(dt.Rows[0].ItemArray[0].ToString());
			chkModify.Checked=Convert.ToBoolean(dt.Rows[0].ItemArray[1].ToString());
			chkDelete.Checked=Convert.ToBoolean(dt.Rows[0].ItemArray[2].ToString());
			chkSetup.Checked=Convert.ToBoolean(dt.Rows[0].ItemArray[3].ToString());
			chkPrint.Checked=Convert.ToBoolean(dt.Rows[0].ItemArray[4].ToString());
		}
		#endregion

		#region 修改 Updatequanxian
		private void Updatequanxian(int userid)
		{
			DataEdit dre=new DataEdit();
			// Each flag defaults to 0 and becomes 1 only when its check box is ticked, so the
			// update always writes all five columns.
			byte add=0,modify=0,delete=0,setup=0,print=0;
			if(chkAdd.Checked==true)
			{
				add=1;
			}
			if(chkModify.Checked==true)
			{
				modify=1;
			}
			if(chkDelete.Checked==true)
			{
				delete=1;
			}
			if(chkSetup.Checked==true)
			{
				setup=1;
			}
			if(chkPrint.Checked==true)
			{
				print=1;
			}
			dre.EditData("update Users set 添加="+add+",修改="+modify+",删除="+delete+",设置="+setup+",打印="+print+" where 编号="+userid);
		}
		#endregion

		private void cfgHMC_EnterCell(object sender, System.EventArgs e)
		{
			// Skips the events fired during the initial binding in Load.
			if(loadover==true)
			{
				if(cfgHMC.Rows.Count>1)
				{
					int userid=Convert.ToInt16(cfgHMC[cfgHMC.Selection.r1,1].ToString());
					loadquanxian(userid);
				}
			}
		}

		/// <summary>
		/// Saves without closing the dialog; only Cancel has a DialogResult and closes it.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(cfgHMC.Rows.Count>1)
			{
				int userid=Convert.ToInt16(cfgHMC[cfgHMC.Selection.r1,1].ToString());
				Updatequanxian(userid);
			}
		}
    }
}
