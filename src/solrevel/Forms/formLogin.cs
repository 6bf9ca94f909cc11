/*
 * A login form that, when it loads, makes sure a connection config file and the solrevel database
 * exist before anyone can sign in. On load it writes testconn.config from the settings default if
 * the file is missing. It may show the ConfigConn dialog, and when a local SQL Server process is
 * running but the database is absent it creates the database, six tables and their seed rows,
 * including an admin account. It then fills the user list from Users. Confirming encrypts the
 * typed password, matches name and password against Users, and on success records the user in the
 * static UserManage before closing.
 */
namespace solrevel
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class formLogin : Form
    {
        private Button button1;
        private Button button2;
        private IContainer components = null;
        private ComboBox comUserName;
        private TextBox txtPassWord;

        public formLogin()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The stored 密码 column holds the encrypted form, so the typed password is encrypted with
        /// the same cipher before comparison. On a match the user type becomes 8 for the name
        /// "admin" and 1 for any other name; on a mismatch the form stays open after the message.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            StringAddPassWord.AddPassWord cipher = new StringAddPassWord.AddPassWord();
            string encryptedPwd = cipher.EncryptString(this.txtPassWord.Text.Trim());
            if (this.RightUserAndPwd(this.comUserName.Text.Trim(), encryptedPwd))
            {
                UserManage.UserName = this.comUserName.Text.Trim();
                // The plain trimmed password is kept here, not the encrypted string used for the
                // lookup.
                UserManage.UserPwd = this.txtPassWord.Text.Trim();
                if (UserManage.UserName == "admin")
                {
                    UserManage.UserType = 8;
                }
                else
                {
                    UserManage.UserType = 1;
                }
                base.Close();
            }
            else
            {
                MessageBox.Show("用户名或密码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // ExitThread ends the message loop of the current thread rather than just closing this
            // dialog; Escape reaches it too, since this button is the CancelButton.
            Application.ExitThread();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void formLogin_Load(object sender, EventArgs e)
        {
            ConfigEdit edit = new ConfigEdit();
            DataEdit edit2 = new DataEdit();
            // The file is written only when absent, so an existing file's contents take precedence
            // over the settings default.
            if (!File.Exists(Application.StartupPath + @"\testconn.config"))
            {
                edit.WriteConfigFile(Application.StartupPath + @"\testconn.config", Properties.Settings.Default.MsSQLConnstring);
            }
            sqlDataBase sqlServer = new sqlDataBase();
            // Database creation happens only in this branch, so with no local sqlservr process a
            // missing database is never created here.
            if (sqlServer.SQLServerRunning())
            {
                // ConfigServerBool defaults to False, and this method never sets it, so the dialog
                // is offered on every load while network browsing finds at least one server.
                if (!Properties.Settings.Default.ConfigServerBool)
                {
                    ArrayList serverNames = sqlServer.GetSQLServerName();
                    if (serverNames.Count > 0)
                    {
                        new ConfigConn().ShowDialog();
                    }
                }
                sqlDataBase database = new sqlDataBase {
                    ConnectionString = edit2.MyConnString(true),
                    DataBaseName = "solrevel"
                };
                // ynDataBaseFileBool tests for the literal name solrevel, which matches the
                // DataBaseName set just above.
                if (!database.ynDataBaseFileBool())
                {
                    // Produces "create database solrevel"; DataBaseAndTableControl also shows its
                    // success box here.
                    database.StrSQL = "create database " + database.DataBaseName;
                    database.DataBaseAndTableControl();
                    // All six tables (bgmc, CSD, hmc, jycs, Users, ZE) are created before any seed
                    // row is inserted, because each insert needs its table to exist.
                    edit2 = new DataEdit();
                    edit2.EditData("CREATE TABLE [dbo].[bgmc]([unitID] [int] NOT NULL,[unitName] [varchar](100) NULL,[reportName] [varchar](100) NULL,[year] [int] NULL,[begintime] [varchar](50) NULL,[endtime] [varchar](50) NULL,[allowguoqi] [bit] NULL,[allowshowuserAndDate] [bit] NULL,CONSTRAINT [PK_bgmc] PRIMARY KEY CLUSTERED([unitID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]", true);
                    edit2.EditData("CREATE TABLE [dbo].[CSD]([编号] [int] IDENTITY(1,1) NOT NULL,[名称] [varchar](50) NULL,[备注] [varchar](250) NULL,CONSTRAINT [PK_CSD] PRIMARY KEY CLUSTERED([编号] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]", true);
                    // The hmc statement is built in pieces; each piece must end where the next
                    // begins so the column list stays one valid CREATE TABLE.
                    string strSQL = "CREATE TABLE [dbo].[hmc]([序号] [numeric](38, 0) IDENTITY(1,1) NOT NULL,[村社区单位] [int] NULL,[父亲姓名] [varchar](10) NULL,";
                    strSQL = strSQL + "[父亲户籍地] [varchar](100) NULL,[父亲职业] [int] NULL,[母亲姓名] [varchar](10) NULL,[母亲户籍地] [varchar](100) NULL,";
                    strSQL = strSQL + "[母亲职业] [int] NULL,[联系电话] [varchar](100) NULL,[结婚时间] [datetime] NULL,[节育措施] [int] NULL,[姓名] [varchar](20) NULL,";
                    strSQL = strSQL + "[性别] [varchar](2) NULL,[出生时间] [datetime] NULL,[发证时间] [datetime] NULL,[证号] [varchar](30) NULL,[奖励月份] [int] NULL,";
                    strSQL = strSQL + "[奖励金额] [decimal](38, 2) NULL,[账户名称] [varchar](100) NULL,[账户编号] [varchar](30) NULL,[领款人] [varchar](10) NULL,";
                    strSQL = strSQL + "[操作员] [varchar](10) NULL,[录入日期] [datetime2](7) NULL,CONSTRAINT [PK_hmc] PRIMARY KEY CLUSTERED([序号] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    edit2.EditData(strSQL, true);
                    edit2.EditData("CREATE TABLE [dbo].[jycs]([编号] [int] IDENTITY(1,1) NOT NULL,[名称] [varchar](50) NULL,[备注] [varchar](250) NULL,CONSTRAINT [PK_jycs] PRIMARY KEY CLUSTERED([编号] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]", true);
                    strSQL = "CREATE TABLE [dbo].[Users]([编号] [int] IDENTITY(1,1) NOT NULL,[名称] [varchar](50) NULL,";
                    strSQL = strSQL + "[备注] [varchar](100) NULL,[密码] [varchar](50) NULL,[添加] [bit] NULL,";
                    strSQL = strSQL + "[修改] [bit] NULL,[删除] [bit] NULL,[设置] [bit] NULL,[打印] [bit] NULL,";
                    strSQL = strSQL + "CONSTRAINT [PK_Users] PRIMARY KEY CLUSTERED ([编号] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    edit2.EditData(strSQL, true);
                    edit2.EditData("CREATE TABLE [dbo].[ZE]([编号] [int] IDENTITY(1,1) NOT NULL,[名称] [varchar](50) NULL,[备注] [varchar](100) NULL,CONSTRAINT [PK_ZE] PRIMARY KEY CLUSTERED([编号] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]", true);
                    // bgmc.unitID is not an identity column, so the single seed row supplies
                    // unitID 1 explicitly, unlike the other tables, whose 编号 or 序号 is generated.
                    edit2.EditData("Insert into bgmc(unitID,unitName,reportName,year,begintime,endtime,allowguoqi,allowshowuserAndDate) values(1,'某某单位','独生子女父母奖励金申领审核花名册',18,'10-1','9-30',0,0)", true);
                    edit2.EditData("Insert into CSD(名称,备注)values('某某村','')", true);
                    edit2.EditData("Insert into jycs(名称,备注)values('安环','')", true);
                    edit2.EditData("Insert into jycs(名称,备注)values('女扎','')", true);
                    edit2.EditData("Insert into jycs(名称,备注)values('男扎','')", true);
                    edit2.EditData("Insert into jycs(名称,备注)values('皮埋','')", true);
                    edit2.EditData("Insert into jycs(名称,备注)values('药具','')", true);
                    edit2.EditData("Insert into ZE(名称,备注)values('国企','')", true);
                    edit2.EditData("Insert into ZE(名称,备注)values('个体','')", true);
                    edit2.EditData("Insert into ZE(名称,备注)values('务农','')", true);
                    edit2.EditData("Insert into ZE(名称,备注)values('无业','')", true);
                    edit2.EditData("Insert into ZE(名称,备注)values('机关事业','')", true);
                    edit2.EditData("Insert into ZE(名称,备注)values('无','死亡或离婚等')", true);
                    // The admin password is inserted already in the encoded form that
                    // button1_Click compares against, with all five permission bits set to 1.
                    edit2.EditData("Insert into Users(名称,备注,密码,添加,修改,删除,设置,打印)values('admin','管理员','FD-4A-B1-B6-58-12-FB-60',1,1,1,1,1)", true);
                }
            }
            else if (!Properties.Settings.Default.ConfigServerBool)
            {
                ArrayList serverNames = sqlServer.GetSQLServerName();
                if (serverNames.Count > 0)
                {
                    new ConfigConn().ShowDialog();
                }
            }
            edit2 = new DataEdit();
            DataTable table = new DataTable();
            // admin is left out of the list; when no other user exists the combo text is preset to
            // admin so the seeded account can still sign in.
            table = edit2.TableEdit("select 编号,名称 from Users where 名称<>'admin'");
            this.comUserName.DataSource = table;
            this.comUserName.DisplayMember = "名称";
            this.comUserName.ValueMember = "编号";
            if (table.Rows.Count == 0)
            {
                this.comUserName.Text = "admin";
            }
        }

        /// <summary>
        /// Enter triggers button1 through AcceptButton and Escape triggers button2 through
        /// CancelButton; the combo's DisplayMember and ValueMember set here are overwritten in
        /// formLogin_Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(formLogin));
            this.button1 = new Button();
            this.button2 = new Button();
            this.txtPassWord = new TextBox();
            this.comUserName = new ComboBox();
            base.SuspendLayout();
            this.button1.BackColor = SystemColors.Menu;
            this.button1.Location = new Point(0x1d5, 0x121);
            this.button1.Name = "button1";
            this.button1.Size = new Size(80, 0x20);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定(&O)";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.BackColor = SystemColors.Menu;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(0x242, 0x121);
            this.button2.Name = "button2";
            this.button2.Size = new Size(80, 0x20);
            this.button2.TabIndex = 5;
            this.button2.Text = "取消(&C)";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.txtPassWord.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtPassWord.Location = new Point(0x207, 0xe7);
            this.txtPassWord.Name = "txtPassWord";
            this.txtPassWord.PasswordChar = '●';
            this.txtPassWord.Size = new Size(0x8b, 0x15);
            this.txtPassWord.TabIndex = 3;
            this.comUserName.DisplayMember = "comUserName";
            this.comUserName.FormattingEnabled = true;
            this.comUserName.Location = new Point(0x207, 0xc1);
            this.comUserName.Name = "comUserName";
            this.comUserName.Size = new Size(0x8b, 20);
            this.comUserName.TabIndex = 1;
            this.comUserName.ValueMember = "comUserID";
            base.AcceptButton = this.button1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackgroundImage = Properties.Resources.login;
            base.BackgroundImageLayout = ImageLayout.Stretch;
            base.CancelButton = this.button2;
            base.ClientSize = new Size(0x2d5, 0x1b6);
            base.ControlBox = false;
            base.Controls.Add(this.comUserName);
            base.Controls.Add(this.txtPassWord);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "formLogin";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "独生子女花名册管理系统-系统登陆";
            base.Load += new EventHandler(this.formLogin_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Builds the query by concatenation after doubling single quotes, so O'Neil becomes
        /// O''Neil inside the literal, and null inputs become empty strings. Exactly one matching
        /// row is required, so two Users rows with the same name and password reject the login. On
        /// success 编号 is stored through Convert.ToInt16, which throws OverflowException for ids
        /// above 32767.
        /// </summary>
        private bool RightUserAndPwd(string username, string userPwd)
        {
            DataTable table;
            DataEdit edit = new DataEdit();
            string safeName = (username ?? "").Replace("'", "''");
            string safePwd = (userPwd ?? "").Replace("'", "''");
            table = edit.TableEdit("select 编号,名称 from Users where 名称='" + safeName + "' and 密码='" + safePwd + "'");
            if (table.Rows.Count == 1)
            {
                UserManage.UserId = Convert.ToInt16(table.Rows[0].ItemArray[0].ToString());
                return true;
            }
            return false;
        }
    }
}
