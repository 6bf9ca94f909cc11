/*
 * Maintains one lookup table chosen by tbName, listing 编号, 名称 and 备注 in a read-only grid. Rows are
 * added, renamed or deleted through DataEdit, and the grid reloads after each change. When tbName
 * is Users, the form also edits operator passwords, stored encrypted through AddPassWord, and
 * hides the admin row. Text fields are quote-escaped before they go into SQL.
 */
namespace solrevel
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class formBaseInfo : Form
    {
        /// <summary>
        /// Must be set before the form loads, since it is inserted directly into every statement as
        /// the table name.
        /// </summary>
        public string tbName;
        private DataGridView dgvInfo;
        private Label label1;
        private Label label2;
        private Label lblPwd;
        private TextBox txtName;
        private TextBox txtMemo;
        private TextBox txtPwd;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnExit;

        public formBaseInfo()
        {
            this.InitializeComponent();
        }

        private bool IsUsers
        {
            get { return this.tbName == "Users"; }
        }

        /// <summary>
        /// Trims the value and doubles single quotes so it fits inside a quoted SQL literal; O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string Q(string s)
        {
            return s.Trim().Replace("'", "''");
        }

        private void LoadData()
        {
            this.dgvInfo.DataSource = new DataEdit().TableEdit("select 编号,名称,备注 from " + this.tbName + (this.IsUsers ? " where 名称<>'admin'" : ""));
        }

        private string SelectedId()
        {
            if (this.dgvInfo.CurrentRow == null)
            {
                MessageBox.Show("请先选择一条记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            // Cell 0 is 编号, which is used unquoted in the where clauses.
            return this.dgvInfo.CurrentRow.Cells[0].Value.ToString();
        }

        private string EncryptPwd()
        {
            return new StringAddPassWord.AddPassWord().EncryptString(this.txtPwd.Text.Trim());
        }

        private void formBaseInfo_Load(object sender, EventArgs e)
        {
            // Any tbName other than CSD, ZE or jycs gets the operator caption.
            this.Text = this.tbName == "CSD" ? "村社区单位" : (this.tbName == "ZE" ? "职业类别" : (this.tbName == "jycs" ? "节育措施" : "操作员信息"));
            this.lblPwd.Visible = this.txtPwd.Visible = this.IsUsers;
            this.LoadData();
        }

        private void dgvInfo_SelectionChanged(object sender, EventArgs e)
        {
            if (this.dgvInfo.CurrentRow != null)
            {
                this.txtName.Text = this.dgvInfo.CurrentRow.Cells[1].Value.ToString();
                this.txtMemo.Text = this.dgvInfo.CurrentRow.Cells[2].Value.ToString();
                // The grid holds no passwords, so the box is cleared. If it stays empty, an edit
                // keeps the stored password.
                this.txtPwd.Text = "";
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (this.txtName.Text.Trim().Length == 0)
            {
                MessageBox.Show("名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A new user gets all five permission flags set to 0. An empty password is still
            // encrypted and stored.
            string sql = this.IsUsers
                ? "insert into Users(名称,备注,密码,添加,修改,删除,设置,打印) values('" + Q(this.txtName.Text) + "','" + Q(this.txtMemo.Text) + "','" + this.EncryptPwd() + "',0,0,0,0,0)"
                : "insert into " + this.tbName + "(名称,备注) values('" + Q(this.txtName.Text) + "','" + Q(this.txtMemo.Text) + "')";
            // EditData shows its own success or error box, and the grid reloads either way.
            new DataEdit().EditData(sql);
            this.LoadData();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            string id = this.SelectedId();
            if (id == null)
            {
                return;
            }
            string pwd = (this.IsUsers && this.txtPwd.Text.Trim().Length > 0) ? ",密码='" + this.EncryptPwd() + "'" : "";
            new DataEdit().EditData("update " + this.tbName + " set 名称='" + Q(this.txtName.Text) + "',备注='" + Q(this.txtMemo.Text) + "'" + pwd + " where 编号=" + id);
            this.LoadData();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string id = this.SelectedId();
            // Short-circuit evaluation keeps the confirmation from reading CurrentRow when nothing
            // is selected.
            if (id == null || MessageBox.Show("真的要删除" + this.dgvInfo.CurrentRow.Cells[1].Value + "吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            new DataEdit().EditData("delete from " + this.tbName + " where 编号=" + id);
            this.LoadData();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.dgvInfo = new DataGridView();
            this.label1 = new Label();
            this.label2 = new Label();
            this.lblPwd = new Label();
            this.txtName = new TextBox();
            this.txtMemo = new TextBox();
            this.txtPwd = new TextBox();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.btnExit = new Button();
            base.SuspendLayout();
            this.dgvInfo.AllowUserToAddRows = false;
            this.dgvInfo.AllowUserToDeleteRows = false;
            this.dgvInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvInfo.Location = new Point(12, 12);
            this.dgvInfo.MultiSelect = false;
            this.dgvInfo.Name = "dgvInfo";
            this.dgvInfo.ReadOnly = true;
            this.dgvInfo.RowHeadersVisible = false;
            this.dgvInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvInfo.Size = new Size(400, 240);
            this.dgvInfo.TabIndex = 0;
            this.dgvInfo.SelectionChanged += new EventHandler(this.dgvInfo_SelectionChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 268);
            this.label1.Text = "名称：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 298);
            this.label2.Text = "备注：";
            this.lblPwd.AutoSize = true;
            this.lblPwd.Location = new Point(12, 328);
            this.lblPwd.Text = "密码：";
            this.txtName.Location = new Point(60, 264);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(250, 21);
            this.txtName.TabIndex = 1;
            this.txtMemo.Location = new Point(60, 294);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new Size(250, 21);
            this.txtMemo.TabIndex = 2;
            this.txtPwd.Location = new Point(60, 324);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '●';
            this.txtPwd.Size = new Size(250, 21);
            this.txtPwd.TabIndex = 3;
            this.btnAdd.Location = new Point(12, 360);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(80, 28);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "添加(&A)";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnEdit.Location = new Point(118, 360);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(80, 28);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "修改(&M)";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnDelete.Location = new Point(224, 360);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(80, 28);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnExit.Location = new Point(332, 360);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(80, 28);
            this.btnExit.TabIndex = 7;
            this.btnExit.Text = "退出(&X)";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            base.CancelButton = this.btnExit;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(424, 402);
            base.Controls.AddRange(new Control[] { this.dgvInfo, this.label1, this.label2, this.lblPwd, this.txtName, this.txtMemo, this.txtPwd, this.btnAdd, this.btnEdit, this.btnDelete, this.btnExit });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "formBaseInfo";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Load += new EventHandler(this.formBaseInfo_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
