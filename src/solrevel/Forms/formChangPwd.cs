/*
 * Lets the logged-in user change their own password. The old password is checked against the
 * plaintext copy in UserManage. The new one must be non-empty and typed twice, and its encrypted
 * value is written to Users.
 */
namespace solrevel
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class formChangPwd : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txtOldPwd;
        private TextBox txtNewPwd;
        private TextBox txtNewPwd2;
        private Button btnOK;
        private Button btnCancel;

        public formChangPwd()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string pwd = this.txtNewPwd.Text.Trim();
            // Compares against the in-memory password, not the database.
            if (this.txtOldPwd.Text.Trim() != UserManage.UserPwd)
            {
                MessageBox.Show("原密码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (pwd.Length == 0)
            {
                MessageBox.Show("新密码不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (pwd != this.txtNewPwd2.Text.Trim())
            {
                MessageBox.Show("两次输入的新密码不一致！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The session copy is changed and the form closed only after a successful update. On
            // failure, EditData shows the error and the form stays open for another try.
            if (new DataEdit().EditData("update Users set 密码='" + new StringAddPassWord.AddPassWord().EncryptString(pwd) + "' where 编号=" + UserManage.UserId))
            {
                UserManage.UserPwd = pwd;
                base.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtOldPwd = new TextBox();
            this.txtNewPwd = new TextBox();
            this.txtNewPwd2 = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Text = "原密码：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 56);
            this.label2.Text = "新密码：";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 88);
            this.label3.Text = "确认新密码：";
            this.txtOldPwd.Location = new Point(105, 20);
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.PasswordChar = '●';
            this.txtOldPwd.Size = new Size(160, 21);
            this.txtOldPwd.TabIndex = 0;
            this.txtNewPwd.Location = new Point(105, 52);
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '●';
            this.txtNewPwd.Size = new Size(160, 21);
            this.txtNewPwd.TabIndex = 1;
            this.txtNewPwd2.Location = new Point(105, 84);
            this.txtNewPwd2.Name = "txtNewPwd2";
            this.txtNewPwd2.PasswordChar = '●';
            this.txtNewPwd2.Size = new Size(160, 21);
            this.txtNewPwd2.TabIndex = 2;
            this.btnOK.Location = new Point(95, 122);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(185, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(290, 168);
            base.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.txtOldPwd, this.txtNewPwd, this.txtNewPwd2, this.btnOK, this.btnCancel });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "formChangPwd";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "修改密码";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
