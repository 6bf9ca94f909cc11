/*
 * About dialog showing the product name, the assembly's product version and the vendor text. The
 * OK button, Enter and Esc all close it.
 */
namespace solrevel
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class formAbout1 : Form
    {
        private Label lblProduct;
        private Label lblVersion;
        private Label lblVendor;
        private Button btnOK;

        public formAbout1()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.lblVendor = new Label();
            this.btnOK = new Button();
            base.SuspendLayout();
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new Font(this.Font.FontFamily, 14f, FontStyle.Bold);
            this.lblProduct.Location = new Point(20, 20);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Text = "独生子女花名册管理系统";
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(22, 60);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Text = "版本：" + Application.ProductVersion;
            this.lblVendor.Location = new Point(22, 88);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Size = new Size(320, 52);
            this.lblVendor.Text = "本软件由示例软件公司开发，技术支持：000-0000-0000，网址：http://www.vendor.example，业务QQ：000000000";
            this.btnOK.Location = new Point(262, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(364, 194);
            base.Controls.AddRange(new Control[] { this.lblProduct, this.lblVersion, this.lblVendor, this.btnOK });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "formAbout1";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "关于";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
