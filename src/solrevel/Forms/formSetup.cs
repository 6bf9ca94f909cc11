/*
 * Edits the single settings row of table bgmc whose unitid is 1. Load copies five columns into
 * text boxes and two flag columns into check boxes. Save writes all seven back with one update,
 * after checking only that the year is an integer.
 */
namespace solrevel
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class formSetup : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox txtUnitName;
        private TextBox txtReportName;
        private TextBox txtYear;
        private TextBox txtBegin;
        private TextBox txtEnd;
        private CheckBox chkGuoqi;
        private CheckBox chkShowUser;
        private Button btnSave;
        private Button btnExit;

        public formSetup()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Trims the text and doubles single quotes so it fits inside a quoted SQL literal, for
        /// example a'b becomes a''b.
        /// </summary>
        private static string Q(string s)
        {
            return s.Trim().Replace("'", "''");
        }

        private void formSetup_Load(object sender, EventArgs e)
        {
            // Rows[0] throws if no bgmc row has unitid 1, so that row must exist before the form
            // opens.
            DataRow row = new DataEdit().TableEdit("select * from bgmc where unitid=1").Rows[0];
            this.txtUnitName.Text = row["unitName"].ToString();
            this.txtReportName.Text = row["reportName"].ToString();
            this.txtYear.Text = row["year"].ToString();
            this.txtBegin.Text = row["begintime"].ToString();
            this.txtEnd.Text = row["endtime"].ToString();
            // The stored flag's text must read True or False in any letter case; text such as 1
            // makes Convert.ToBoolean throw FormatException.
            this.chkGuoqi.Checked = Convert.ToBoolean(row["allowguoqi"].ToString());
            this.chkShowUser.Checked = Convert.ToBoolean(row["allowshowuserAndDate"].ToString());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int year;
            if (!int.TryParse(this.txtYear.Text.Trim(), out year))
            {
                MessageBox.Show("奖励年限必须是整数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Check boxes are written as 1 or 0. The begin and end values are saved as trimmed
            // text without date checks, and nothing reports whether the update succeeded.
            new DataEdit().EditData("update bgmc set unitName='" + Q(this.txtUnitName.Text) + "',reportName='" + Q(this.txtReportName.Text) + "',year=" + year + ",begintime='" + Q(this.txtBegin.Text) + "',endtime='" + Q(this.txtEnd.Text) + "',allowguoqi=" + (this.chkGuoqi.Checked ? 1 : 0) + ",allowshowuserAndDate=" + (this.chkShowUser.Checked ? 1 : 0) + " where unitID=1");
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Setting CancelButton to btnExit lets the Esc key close the form as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtUnitName = new TextBox();
            this.txtReportName = new TextBox();
            this.txtYear = new TextBox();
            this.txtBegin = new TextBox();
            this.txtEnd = new TextBox();
            this.chkGuoqi = new CheckBox();
            this.chkShowUser = new CheckBox();
            this.btnSave = new Button();
            this.btnExit = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Text = "单位名称：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 56);
            this.label2.Text = "报表名称：";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 88);
            this.label3.Text = "奖励年限：";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 120);
            this.label4.Text = "年度起始：";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(190, 120);
            this.label5.Text = "年度截止：";
            this.txtUnitName.Location = new Point(95, 20);
            this.txtUnitName.Name = "txtUnitName";
            this.txtUnitName.Size = new Size(255, 21);
            this.txtUnitName.TabIndex = 0;
            this.txtReportName.Location = new Point(95, 52);
            this.txtReportName.Name = "txtReportName";
            this.txtReportName.Size = new Size(255, 21);
            this.txtReportName.TabIndex = 1;
            this.txtYear.Location = new Point(95, 84);
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new Size(80, 21);
            this.txtYear.TabIndex = 2;
            this.txtBegin.Location = new Point(95, 116);
            this.txtBegin.Name = "txtBegin";
            this.txtBegin.Size = new Size(80, 21);
            this.txtBegin.TabIndex = 3;
            this.txtEnd.Location = new Point(270, 116);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new Size(80, 21);
            this.txtEnd.TabIndex = 4;
            this.chkGuoqi.AutoSize = true;
            this.chkGuoqi.Location = new Point(22, 152);
            this.chkGuoqi.Name = "chkGuoqi";
            this.chkGuoqi.TabIndex = 5;
            this.chkGuoqi.Text = "显示过期数据";
            this.chkShowUser.AutoSize = true;
            this.chkShowUser.Location = new Point(190, 152);
            this.chkShowUser.Name = "chkShowUser";
            this.chkShowUser.TabIndex = 6;
            this.chkShowUser.Text = "显示操作员和录入日期";
            this.btnSave.Location = new Point(180, 190);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(80, 28);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnExit.Location = new Point(270, 190);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(80, 28);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "退出(&X)";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            base.CancelButton = this.btnExit;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(374, 236);
            base.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.label4, this.label5, this.txtUnitName, this.txtReportName, this.txtYear, this.txtBegin, this.txtEnd, this.chkGuoqi, this.chkShowUser, this.btnSave, this.btnExit });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "formSetup";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "综合设置";
            base.Load += new EventHandler(this.formSetup_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
