/*
 * Query form that lists roster records for one 村社区单位 picked from a toolbar combo box. The grid is
 * redrawn through HMCGrid whenever the selection changes, and the form can print the grid or
 * close.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace solrevel
{
    public class formHMC : Form
    {
        private C1.Win.C1FlexGrid.C1FlexGrid cfgHMC;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox tcomcsq;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsPrint;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsExit;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel tsInfo;

        public formHMC()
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
            this.tsPrint,
            this.toolStripSeparator2,
            this.tsExit});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(785, 30);
            this.toolStrip1.TabIndex = 2;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "村社区单位选择：";
            this.tcomcsq.Name = "tcomcsq";
            this.tcomcsq.Size = new System.Drawing.Size(121, 30);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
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
            this.Name = "formHMC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按村社区查询";
            this.Load += new System.EventHandler(this.formHMC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void formHMC_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataEdit().TableEdit("select 编号,名称 from CSD");
            this.tcomcsq.ComboBox.DataSource = dt;
            this.tcomcsq.ComboBox.DisplayMember = "名称";
            this.tcomcsq.ComboBox.ValueMember = "编号";
            // The handler is attached only after DisplayMember and ValueMember are set, so the
            // binding steps cannot fire it while SelectedValue is not yet a 编号. It is then called
            // once to show the first unit.
            this.tcomcsq.SelectedIndexChanged += new System.EventHandler(this.tcomcsq_SelectedIndexChanged);
            this.tcomcsq_SelectedIndexChanged(sender, e);
        }

        private void tcomcsq_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With an empty CSD table, SelectedValue is null, Convert.ToInt32 returns 0, and the
            // filter becomes 村社区单位=0.
            HMCGrid.Load(this.cfgHMC, " and hmc.村社区单位=" + Convert.ToInt32(this.tcomcsq.ComboBox.SelectedValue), this.tsInfo);
        }

        private void tsPrint_Click(object sender, EventArgs e)
        {
            // Passes the grid itself, not a query, to cStimulsoftReport.PrintGrid.
            cStimulsoftReport.PrintGrid(cfgHMC);
        }

        private void tsExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
