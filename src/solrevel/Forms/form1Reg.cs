/*
 * Registration dialog. It shows this machine's 12-digit number for the user to quote and checks
 * the entered code with SoftReg. On success it writes the raw hardware id and the code to the
 * registration file, then closes.
 */
namespace solrevel
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class form1Reg : Form
    {
        /// <summary>
        /// RegFileName must be set before any file access, because it names the .bin file.
        /// </summary>
        private SoftReg sr = new SoftReg { RegFileName = "zaltaren" };
        private Label label1;
        private Label label2;
        private TextBox txtHardId;
        private TextBox txtRegCode;
        private Button btnReg;
        private Button btnCancel;

        public form1Reg()
        {
            this.InitializeComponent();
        }

        private void form1Reg_Load(object sender, EventArgs e)
        {
            this.txtHardId.Text = this.sr.GetHardNumberId();
        }

        private void btnReg_Click(object sender, EventArgs e)
        {
            string code = this.txtRegCode.Text.Trim();
            if (!this.sr.RightRegCode(code))
            {
                MessageBox.Show("注册码错误，请与开发商联系！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Stores GetHardId, the unhashed adapter string, even though the dialog displayed the
            // hashed number; ReadHardNumberId hashes it again.
            this.sr.WriteRegInfo(this.sr.GetHardId(), code);
            MessageBox.Show("注册成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
            this.txtHardId = new TextBox();
            this.txtRegCode = new TextBox();
            this.btnReg = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Text = "机器码：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 58);
            this.label2.Text = "注册码：";
            this.txtHardId.Location = new Point(80, 20);
            this.txtHardId.Name = "txtHardId";
            this.txtHardId.ReadOnly = true;
            this.txtHardId.Size = new Size(260, 21);
            this.txtHardId.TabIndex = 0;
            this.txtRegCode.Location = new Point(80, 54);
            this.txtRegCode.Name = "txtRegCode";
            this.txtRegCode.Size = new Size(260, 21);
            this.txtRegCode.TabIndex = 1;
            this.btnReg.Location = new Point(170, 92);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new Size(80, 28);
            this.btnReg.TabIndex = 2;
            this.btnReg.Text = "注册(&R)";
            this.btnReg.Click += new EventHandler(this.btnReg_Click);
            this.btnCancel.Location = new Point(260, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AcceptButton = this.btnReg;
            base.CancelButton = this.btnCancel;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(364, 138);
            base.Controls.AddRange(new Control[] { this.label1, this.label2, this.txtHardId, this.txtRegCode, this.btnReg, this.btnCancel });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "form1Reg";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "软件注册";
            base.Load += new EventHandler(this.form1Reg_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
