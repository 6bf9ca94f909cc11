/*
 * Form for adding one roster record. It lays out labelled text boxes and drop-down lists in two
 * columns, and on load it fills four lists from lookup tables. On Save it checks the name, three
 * dates, the month and the amount, builds one insert into hmc and passes it to DataEdit.EditData.
 * When EditData returns true the form sets DialogResult to OK, which ends the dialog when the form
 * was opened with ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace solrevel
{
    public class formHMCAdd : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private ComboBox comCSD;
        private ComboBox comFZY;
        private ComboBox comMZY;
        private ComboBox comJYCS;
        private ComboBox comSex;
        private TextBox txtFName;
        private TextBox txtFAddr;
        private TextBox txtMName;
        private TextBox txtMAddr;
        private TextBox txtTel;
        private TextBox txtJHSJ;
        private TextBox txtName;
        private TextBox txtCSSJ;
        private TextBox txtFZSJ;
        private TextBox txtZH;
        private TextBox txtJLYF;
        private TextBox txtJLJE;
        private TextBox txtZHMC;
        private TextBox txtZHBH;
        private TextBox txtLKR;
        private Button btnSave;
        private Button btnExit;

        public formHMCAdd()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Places label/input pairs in rows 30 pixels apart, with the left column at x 12/92 and
        /// the right column at x 267/347. In this method, handlers are wired only to the two
        /// buttons and to Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.comCSD = new ComboBox();
            this.txtFName = new TextBox();
            this.txtFAddr = new TextBox();
            this.comFZY = new ComboBox();
            this.txtMName = new TextBox();
            this.txtMAddr = new TextBox();
            this.comMZY = new ComboBox();
            this.txtTel = new TextBox();
            this.txtJHSJ = new TextBox();
            this.comJYCS = new ComboBox();
            this.txtName = new TextBox();
            this.comSex = new ComboBox();
            this.txtCSSJ = new TextBox();
            this.txtFZSJ = new TextBox();
            this.txtZH = new TextBox();
            this.txtJLYF = new TextBox();
            this.txtJLJE = new TextBox();
            this.txtZHMC = new TextBox();
            this.txtZHBH = new TextBox();
            this.txtLKR = new TextBox();
            this.btnSave = new Button();
            this.btnExit = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 19);
            this.label1.Text = "村社区单位：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 49);
            this.label2.Text = "父亲姓名：";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 79);
            this.label3.Text = "父亲户籍地：";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 109);
            this.label4.Text = "父亲职业：";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 139);
            this.label5.Text = "母亲姓名：";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 169);
            this.label6.Text = "母亲户籍地：";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 199);
            this.label7.Text = "母亲职业：";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 229);
            this.label8.Text = "联系电话：";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(12, 259);
            this.label9.Text = "结婚时间：";
            this.label10.AutoSize = true;
            this.label10.Location = new Point(12, 289);
            this.label10.Text = "节育措施：";
            this.label11.AutoSize = true;
            this.label11.Location = new Point(267, 19);
            this.label11.Text = "姓名：";
            this.label12.AutoSize = true;
            this.label12.Location = new Point(267, 49);
            this.label12.Text = "性别：";
            this.label13.AutoSize = true;
            this.label13.Location = new Point(267, 79);
            this.label13.Text = "出生时间：";
            this.label14.AutoSize = true;
            this.label14.Location = new Point(267, 109);
            this.label14.Text = "发证时间：";
            this.label15.AutoSize = true;
            this.label15.Location = new Point(267, 139);
            this.label15.Text = "证号：";
            this.label16.AutoSize = true;
            this.label16.Location = new Point(267, 169);
            this.label16.Text = "奖励月份：";
            this.label17.AutoSize = true;
            this.label17.Location = new Point(267, 199);
            this.label17.Text = "奖励金额：";
            this.label18.AutoSize = true;
            this.label18.Location = new Point(267, 229);
            this.label18.Text = "账户名称：";
            this.label19.AutoSize = true;
            this.label19.Location = new Point(267, 259);
            this.label19.Text = "账户编号：";
            this.label20.AutoSize = true;
            this.label20.Location = new Point(267, 289);
            this.label20.Text = "领款人：";
            this.comCSD.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comCSD.Location = new Point(92, 15);
            this.comCSD.Size = new Size(150, 21);
            this.txtFName.Location = new Point(92, 45);
            this.txtFName.Size = new Size(150, 21);
            this.txtFAddr.Location = new Point(92, 75);
            this.txtFAddr.Size = new Size(150, 21);
            this.comFZY.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comFZY.Location = new Point(92, 105);
            this.comFZY.Size = new Size(150, 21);
            this.txtMName.Location = new Point(92, 135);
            this.txtMName.Size = new Size(150, 21);
            this.txtMAddr.Location = new Point(92, 165);
            this.txtMAddr.Size = new Size(150, 21);
            this.comMZY.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comMZY.Location = new Point(92, 195);
            this.comMZY.Size = new Size(150, 21);
            this.txtTel.Location = new Point(92, 225);
            this.txtTel.Size = new Size(150, 21);
            this.txtJHSJ.Location = new Point(92, 255);
            this.txtJHSJ.Size = new Size(150, 21);
            this.comJYCS.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comJYCS.Location = new Point(92, 285);
            this.comJYCS.Size = new Size(150, 21);
            this.txtName.Location = new Point(347, 15);
            this.txtName.Size = new Size(150, 21);
            this.comSex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comSex.Items.AddRange(new object[] {
            "男",
            "女"});
            this.comSex.Location = new Point(347, 45);
            this.comSex.Size = new Size(150, 21);
            this.txtCSSJ.Location = new Point(347, 75);
            this.txtCSSJ.Size = new Size(150, 21);
            this.txtFZSJ.Location = new Point(347, 105);
            this.txtFZSJ.Size = new Size(150, 21);
            this.txtZH.Location = new Point(347, 135);
            this.txtZH.Size = new Size(150, 21);
            this.txtJLYF.Location = new Point(347, 165);
            this.txtJLYF.Size = new Size(150, 21);
            this.txtJLJE.Location = new Point(347, 195);
            this.txtJLJE.Size = new Size(150, 21);
            this.txtZHMC.Location = new Point(347, 225);
            this.txtZHMC.Size = new Size(150, 21);
            this.txtZHBH.Location = new Point(347, 255);
            this.txtZHBH.Size = new Size(150, 21);
            this.txtLKR.Location = new Point(347, 285);
            this.txtLKR.Size = new Size(150, 21);
            this.btnSave.Location = new Point(300, 320);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnExit.Location = new Point(400, 320);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 25);
            this.btnExit.Text = "退出(&C)";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(510, 360);
            this.Controls.AddRange(new Control[] {
            this.comCSD,
            this.txtFName,
            this.txtFAddr,
            this.comFZY,
            this.txtMName,
            this.txtMAddr,
            this.comMZY,
            this.txtTel,
            this.txtJHSJ,
            this.comJYCS,
            this.txtName,
            this.comSex,
            this.txtCSSJ,
            this.txtFZSJ,
            this.txtZH,
            this.txtJLYF,
            this.txtJLJE,
            this.txtZHMC,
            this.txtZHBH,
            this.txtLKR,
            this.btnSave,
            this.btnExit,
            this.label1,
            this.label2,
            this.label3,
            this.label4,
            this.label5,
            this.label6,
            this.label7,
            this.label8,
            this.label9,
            this.label10,
            this.label11,
            this.label12,
            this.label13,
            this.label14,
            this.label15,
            this.label16,
            this.label17,
            this.label18,
            this.label19,
            this.label20});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "formHMCAdd";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "花名册新增";
            this.Load += new EventHandler(this.formHMCAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void formHMCAdd_Load(object sender, EventArgs e)
        {
            // The father's and mother's occupation lists both read the same ZE table, so they
            // offer the same codes.
            BindCombo(this.comCSD, "CSD");
            BindCombo(this.comFZY, "ZE");
            BindCombo(this.comMZY, "ZE");
            BindCombo(this.comJYCS, "jycs");
            // Starting at index 0 means comSex.Text is never empty when Save builds the insert.
            this.comSex.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows 名称 in the list while SelectedValue yields 编号. Save passes that value through
        /// Convert.ToInt32, so the 编号 column must hold numbers.
        /// </summary>
        private static void BindCombo(ComboBox com, string table)
        {
            com.DataSource = new DataEdit().TableEdit("select 编号,名称 from " + table);
            com.DisplayMember = "名称";
            com.ValueMember = "编号";
        }

        /// <summary>
        /// Trims the text and doubles each single quote so the value stays inside one quoted SQL
        /// literal. For example, " a'b " becomes a''b.
        /// </summary>
        private static string SqlText(string value)
        {
            return value.Trim().Replace("'", "''");
        }

        /// <summary>
        /// Checks run in order and stop at the first failure with a message. Only the name check
        /// moves focus back to its box.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            DateTime 结婚时间, 出生时间, 发证时间;
            int 奖励月份;
            decimal 奖励金额;
            if (this.txtName.Text.Trim().Length == 0)
            {
                MessageBox.Show("姓名不能为空，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtName.Focus();
                return;
            }
            // Blank text fails TryParse, so all three dates are required. The || stops at the
            // first date that fails, and parsing follows the current culture.
            if (!DateTime.TryParse(this.txtJHSJ.Text.Trim(), out 结婚时间) || !DateTime.TryParse(this.txtCSSJ.Text.Trim(), out 出生时间) || !DateTime.TryParse(this.txtFZSJ.Text.Trim(), out 发证时间))
            {
                MessageBox.Show("输入日期格式错误，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!int.TryParse(this.txtJLYF.Text.Trim(), out 奖励月份) || !decimal.TryParse(this.txtJLJE.Text.Trim(), out 奖励金额))
            {
                MessageBox.Show("奖励月份或奖励金额格式错误，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The 22 column names here must stay in the same order as the 22 values appended
            // below.
            string sqlstr = "insert into hmc(村社区单位,父亲姓名,父亲户籍地,父亲职业,母亲姓名,母亲户籍地,母亲职业,";
            sqlstr = sqlstr + "联系电话,结婚时间,节育措施,姓名,性别,出生时间,发证时间,证号,";
            sqlstr = sqlstr + "奖励月份,奖励金额,账户名称,账户编号,领款人,操作员,录入日期)";
            sqlstr = sqlstr + "values(";
            // Lookup codes go in unquoted. A list with nothing selected gives a null
            // SelectedValue, which Convert.ToInt32 turns into 0.
            sqlstr = sqlstr + Convert.ToInt32(this.comCSD.SelectedValue) + ",'";
            sqlstr = sqlstr + SqlText(this.txtFName.Text) + "','";
            sqlstr = sqlstr + SqlText(this.txtFAddr.Text) + "',";
            sqlstr = sqlstr + Convert.ToInt32(this.comFZY.SelectedValue) + ",'";
            sqlstr = sqlstr + SqlText(this.txtMName.Text) + "','";
            sqlstr = sqlstr + SqlText(this.txtMAddr.Text) + "',";
            sqlstr = sqlstr + Convert.ToInt32(this.comMZY.SelectedValue) + ",'";
            sqlstr = sqlstr + SqlText(this.txtTel.Text) + "','";
            // Dates are written back as current-culture short date text inside quotes, not as the
            // raw text the user typed.
            sqlstr = sqlstr + 结婚时间.ToShortDateString() + "',";
            sqlstr = sqlstr + Convert.ToInt32(this.comJYCS.SelectedValue) + ",'";
            sqlstr = sqlstr + SqlText(this.txtName.Text) + "','";
            sqlstr = sqlstr + SqlText(this.comSex.Text) + "','";
            sqlstr = sqlstr + 出生时间.ToShortDateString() + "','";
            sqlstr = sqlstr + 发证时间.ToShortDateString() + "','";
            sqlstr = sqlstr + SqlText(this.txtZH.Text) + "',";
            sqlstr = sqlstr + 奖励月份.ToString() + ",";
            sqlstr = sqlstr + 奖励金额.ToString() + ",'";
            sqlstr = sqlstr + SqlText(this.txtZHMC.Text) + "','";
            sqlstr = sqlstr + SqlText(this.txtZHBH.Text) + "','";
            sqlstr = sqlstr + SqlText(this.txtLKR.Text) + "','";
            // The last two values are the operator name from UserManage.UserName and today's short
            // date.
            sqlstr = sqlstr + SqlText(UserManage.UserName) + "','";
            sqlstr = sqlstr + DateTime.Now.ToShortDateString() + "')";
            // If EditData returns false, DialogResult is left unset, so the form stays open with
            // the entered values kept.
            if (new DataEdit().EditData(sqlstr))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult, so a caller using ShowDialog sees Cancel rather
            // than OK.
            this.Close();
        }
    }
}
