namespace solrevel
{
    using System;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that collects server, login and password and saves a connection string to the
    /// solrevel database.
    /// </summary>
    public class ConfigConn : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox comServer;
        private TextBox txtUser;
        private TextBox txtPwd;
        private Button btnTest;
        private Button btnOK;
        private Button btnCancel;

        public ConfigConn()
        {
            this.InitializeComponent();
        }

        private string ConnStr(string db)
        {
            // Server and login are trimmed but the password is kept exactly as typed, so spaces at
            // its ends count.
            return new SqlConnectionStringBuilder { DataSource = this.comServer.Text.Trim(), InitialCatalog = db, UserID = this.txtUser.Text.Trim(), Password = this.txtPwd.Text }.ConnectionString;
        }

        private void ConfigConn_Load(object sender, EventArgs e)
        {
            // If no servers are found the box stays empty and the name must be typed.
            this.comServer.Items.AddRange(new sqlDataBase().GetSQLServerName().ToArray());
            if (this.comServer.Items.Count > 0)
            {
                this.comServer.SelectedIndex = 0;
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The test connects to master, so it checks the server and the credentials without
                // needing the solrevel database to exist.
                using (SqlConnection conn = new SqlConnection(this.ConnStr("master")))
                {
                    conn.Open();
                }
                MessageBox.Show("连接成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exception)
            {
                MessageBox.Show("连接失败：" + exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The string is saved without being tested first. ConfigServerBool is then set and
            // persisted.
            new ConfigEdit().WriteConfigFile(Application.StartupPath + @"\testconn.config", this.ConnStr("solrevel"));
            Properties.Settings.Default.ConfigServerBool = true;
            Properties.Settings.Default.Save();
            base.Close();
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
            this.comServer = new ComboBox();
            this.txtUser = new TextBox();
            this.txtPwd = new TextBox();
            this.btnTest = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Text = "服务器：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 58);
            this.label2.Text = "登录名：";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 92);
            this.label3.Text = "密码：";
            this.comServer.Location = new Point(90, 20);
            this.comServer.Name = "comServer";
            this.comServer.Size = new Size(200, 20);
            this.comServer.TabIndex = 0;
            this.txtUser.Location = new Point(90, 54);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(200, 21);
            this.txtUser.TabIndex = 1;
            this.txtUser.Text = "sa";
            this.txtPwd.Location = new Point(90, 88);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '●';
            this.txtPwd.Size = new Size(200, 21);
            this.txtPwd.TabIndex = 2;
            this.btnTest.Location = new Point(20, 130);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(80, 28);
            this.btnTest.TabIndex = 3;
            this.btnTest.Text = "测试连接";
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            this.btnOK.Location = new Point(115, 130);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(210, 130);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(314, 176);
            base.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.comServer, this.txtUser, this.txtPwd, this.btnTest, this.btnOK, this.btnCancel });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ConfigConn";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "配置数据库连接";
            base.Load += new EventHandler(this.ConfigConn_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
