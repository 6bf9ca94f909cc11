/*
 * Search window for roster records. On load it fills the unit drop-down and runs a search at once.
 * Each search builds a filter fragment starting with " and " and hands it to HMCGrid.Load together
 * with the grid and the status label. Print passes the grid as shown to
 * cStimulsoftReport.PrintGrid.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace solrevel
{
    public class formZHFind : Form
    {
        private C1.Win.C1FlexGrid.C1FlexGrid cfgHMC;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox tcomcsq;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox tsText;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsFind;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsPrint;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsExit;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel tsInfo;

        public formZHFind()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cfgHMC = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tcomcsq = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsText = new System.Windows.Forms.ToolStripTextBox();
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
            this.cfgHMC.AllowEditing = false;
            this.cfgHMC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgHMC.Name = "cfgHMC";
            this.cfgHMC.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.cfgHMC.TabIndex = 1;
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tcomcsq,
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.tsText,
            this.toolStripSeparator3,
            this.tsFind,
            this.toolStripSeparator4,
            this.tsPrint,
            this.toolStripSeparator2,
            this.tsExit});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(785, 30);
            this.toolStrip1.TabIndex = 2;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "村社区单位：";
            this.tcomcsq.Name = "tcomcsq";
            this.tcomcsq.Size = new System.Drawing.Size(121, 30);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Text = "姓名/父母姓名/证号：";
            this.tsText.TextBox.MinimumSize = new System.Drawing.Size(121, 0);   //Mono 按文字宽度排列 ToolStripTextBox
            this.tsText.Name = "tsText";
            this.tsText.Size = new System.Drawing.Size(121, 30);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.tsFind.Name = "tsFind";
            this.tsFind.Text = "立即查找";
            this.tsFind.Click += new System.EventHandler(this.tsFind_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.tsPrint.Name = "tsPrint";
            this.tsPrint.Text = "打印";
            this.tsPrint.Click += new System.EventHandler(this.tsPrint_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.tsExit.Name = "tsExit";
            this.tsExit.Text = "退出";
            this.tsExit.Click += new System.EventHandler(this.tsExit_Click);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tsInfo});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.TabIndex = 3;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "信息提示：";
            this.tsInfo.Name = "tsInfo";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 477);
            this.Controls.Add(this.cfgHMC);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "formZHFind";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "综合查询";
            this.Load += new System.EventHandler(this.formZHFind_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void formZHFind_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataEdit().TableEdit("select 编号,名称 from CSD");
            this.tcomcsq.ComboBox.DataSource = dt;
            this.tcomcsq.ComboBox.DisplayMember = "名称";
            this.tcomcsq.ComboBox.ValueMember = "编号";
            // Running the search on load fills the grid for whichever unit the list selects first.
            this.tsFind_Click(sender, e);
        }

        private void tsFind_Click(object sender, EventArgs e)
        {
            // Every search filters on the selected unit. A null SelectedValue converts to 0.
            string findstr = " and hmc.村社区单位=" + Convert.ToInt32(this.tcomcsq.ComboBox.SelectedValue);
            // Single quotes are doubled so the text stays inside the like literals. Empty text
            // adds no name filter.
            string text = this.tsText.Text.Trim().Replace("'", "''");
            if (text.Length > 0)
            {
                // Substring match on any of four columns. For example, the text 12 finds a record
                // whose 证号 or one of whose three names contains 12.
                findstr += " and (姓名 like '%" + text + "%' or 父亲姓名 like '%" + text + "%' or 母亲姓名 like '%" + text + "%' or 证号 like '%" + text + "%')";
            }
            HMCGrid.Load(this.cfgHMC, findstr, this.tsInfo);
        }

        private void tsPrint_Click(object sender, EventArgs e)
        {
            cStimulsoftReport.PrintGrid(cfgHMC);
        }

        private void tsExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
