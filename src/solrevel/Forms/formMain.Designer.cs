namespace solrevel
{
    partial class formMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.系统参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.综合设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.修改密码ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.基础数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.村社区单位ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.职业类别ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.节育措施ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.操作员信息ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.数据操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.花名册录入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.花名册修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.自定义报表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.数据刷新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.导入Excel文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.数据查询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.花名册查询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.按职业类别查询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.按出生时间查询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.按办证时间查询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.按节育措施查询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.综合查询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.软件帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.软件注册ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsSetup = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCSUnit = new System.Windows.Forms.ToolStripButton();
            this.tsType = new System.Windows.Forms.ToolStripButton();
            this.tsWay = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsInput = new System.Windows.Forms.ToolStripButton();
            this.tsModify = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsQuit = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsDateTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsGg = new System.Windows.Forms.ToolStripStatusLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.cfgHMC = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.系统参数ToolStripMenuItem,
            this.基础数据ToolStripMenuItem,
            this.数据操作ToolStripMenuItem,
            this.数据查询ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(822, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 系统参数ToolStripMenuItem
            // 
            this.系统参数ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.综合设置ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.修改密码ToolStripMenuItem,
            this.toolStripSeparator6,
            this.退出ToolStripMenuItem});
            this.系统参数ToolStripMenuItem.Name = "系统参数ToolStripMenuItem";
            this.系统参数ToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.系统参数ToolStripMenuItem.Text = "系统设置";
            // 
            // 综合设置ToolStripMenuItem
            // 
            this.综合设置ToolStripMenuItem.Name = "综合设置ToolStripMenuItem";
            this.综合设置ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.综合设置ToolStripMenuItem.Text = "综合设置";
            this.综合设置ToolStripMenuItem.Click += new System.EventHandler(this.综合设置ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItem3.Text = "权限设置";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // 修改密码ToolStripMenuItem
            // 
            this.修改密码ToolStripMenuItem.Name = "修改密码ToolStripMenuItem";
            this.修改密码ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.修改密码ToolStripMenuItem.Text = "修改密码";
            this.修改密码ToolStripMenuItem.Click += new System.EventHandler(this.修改密码ToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(115, 6);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.退出ToolStripMenuItem.Text = "退出系统";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // 基础数据ToolStripMenuItem
            // 
            this.基础数据ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.村社区单位ToolStripMenuItem,
            this.职业类别ToolStripMenuItem,
            this.节育措施ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.操作员信息ToolStripMenuItem1});
            this.基础数据ToolStripMenuItem.Name = "基础数据ToolStripMenuItem";
            this.基础数据ToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.基础数据ToolStripMenuItem.Text = "基础数据";
            // 
            // 村社区单位ToolStripMenuItem
            // 
            this.村社区单位ToolStripMenuItem.Name = "村社区单位ToolStripMenuItem";
            this.村社区单位ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.村社区单位ToolStripMenuItem.Text = "村社区单位";
            this.村社区单位ToolStripMenuItem.Click += new System.EventHandler(this.村社区单位ToolStripMenuItem_Click);
            // 
            // 职业类别ToolStripMenuItem
            // 
            this.职业类别ToolStripMenuItem.Name = "职业类别ToolStripMenuItem";
            this.职业类别ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.职业类别ToolStripMenuItem.Text = "职业类别";
            this.职业类别ToolStripMenuItem.Click += new System.EventHandler(this.职业类别ToolStripMenuItem_Click);
            // 
            // 节育措施ToolStripMenuItem
            // 
            this.节育措施ToolStripMenuItem.Name = "节育措施ToolStripMenuItem";
            this.节育措施ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.节育措施ToolStripMenuItem.Text = "节育措施";
            this.节育措施ToolStripMenuItem.Click += new System.EventHandler(this.节育措施ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(127, 6);
            // 
            // 操作员信息ToolStripMenuItem1
            // 
            this.操作员信息ToolStripMenuItem1.Name = "操作员信息ToolStripMenuItem1";
            this.操作员信息ToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.操作员信息ToolStripMenuItem1.Text = "操作员信息";
            this.操作员信息ToolStripMenuItem1.Click += new System.EventHandler(this.操作员信息ToolStripMenuItem1_Click);
            // 
            // 数据操作ToolStripMenuItem
            // 
            this.数据操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.花名册录入ToolStripMenuItem,
            this.花名册修改ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.自定义报表ToolStripMenuItem,
            this.数据刷新ToolStripMenuItem,
            this.toolStripMenuItem4,
            this.导入Excel文件ToolStripMenuItem});
            this.数据操作ToolStripMenuItem.Name = "数据操作ToolStripMenuItem";
            this.数据操作ToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.数据操作ToolStripMenuItem.Text = "数据操作";
            // 
            // 花名册录入ToolStripMenuItem
            // 
            this.花名册录入ToolStripMenuItem.Name = "花名册录入ToolStripMenuItem";
            this.花名册录入ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.花名册录入ToolStripMenuItem.Text = "花名册新增";
            this.花名册录入ToolStripMenuItem.Click += new System.EventHandler(this.花名册录入ToolStripMenuItem_Click);
            // 
            // 花名册修改ToolStripMenuItem
            // 
            this.花名册修改ToolStripMenuItem.Name = "花名册修改ToolStripMenuItem";
            this.花名册修改ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.花名册修改ToolStripMenuItem.Text = "花名册修改";
            this.花名册修改ToolStripMenuItem.Click += new System.EventHandler(this.花名册修改ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(145, 6);
            // 
            // 自定义报表ToolStripMenuItem
            // 
            this.自定义报表ToolStripMenuItem.Name = "自定义报表ToolStripMenuItem";
            this.自定义报表ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.自定义报表ToolStripMenuItem.Text = "自定义报表";
            this.自定义报表ToolStripMenuItem.Click += new System.EventHandler(this.自定义报表ToolStripMenuItem_Click);
            // 
            // 数据刷新ToolStripMenuItem
            // 
            this.数据刷新ToolStripMenuItem.Name = "数据刷新ToolStripMenuItem";
            this.数据刷新ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.数据刷新ToolStripMenuItem.Text = "数据刷新";
            this.数据刷新ToolStripMenuItem.Click += new System.EventHandler(this.数据刷新ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(145, 6);
            // 
            // 导入Excel文件ToolStripMenuItem
            // 
            this.导入Excel文件ToolStripMenuItem.Name = "导入Excel文件ToolStripMenuItem";
            this.导入Excel文件ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.导入Excel文件ToolStripMenuItem.Text = "导入Excel文件";
            this.导入Excel文件ToolStripMenuItem.Click += new System.EventHandler(this.导入Excel文件ToolStripMenuItem_Click);
            // 
            // 数据查询ToolStripMenuItem
            // 
            this.数据查询ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.花名册查询ToolStripMenuItem,
            this.按职业类别查询ToolStripMenuItem,
            this.按出生时间查询ToolStripMenuItem,
            this.按办证时间查询ToolStripMenuItem,
            this.按节育措施查询ToolStripMenuItem,
            this.toolStripSeparator5,
            this.综合查询ToolStripMenuItem});
            this.数据查询ToolStripMenuItem.Name = "数据查询ToolStripMenuItem";
            this.数据查询ToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.数据查询ToolStripMenuItem.Text = "数据查询";
            // 
            // 花名册查询ToolStripMenuItem
            // 
            this.花名册查询ToolStripMenuItem.Name = "花名册查询ToolStripMenuItem";
            this.花名册查询ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.花名册查询ToolStripMenuItem.Text = "按村社区查询";
            this.花名册查询ToolStripMenuItem.Click += new System.EventHandler(this.花名册查询ToolStripMenuItem_Click);
            // 
            // 按职业类别查询ToolStripMenuItem
            // 
            this.按职业类别查询ToolStripMenuItem.Name = "按职业类别查询ToolStripMenuItem";
            this.按职业类别查询ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.按职业类别查询ToolStripMenuItem.Text = "按职业类别查询";
            this.按职业类别查询ToolStripMenuItem.Click += new System.EventHandler(this.按职业类别查询ToolStripMenuItem_Click);
            // 
            // 按出生时间查询ToolStripMenuItem
            // 
            this.按出生时间查询ToolStripMenuItem.Name = "按出生时间查询ToolStripMenuItem";
            this.按出生时间查询ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.按出生时间查询ToolStripMenuItem.Text = "按出生时间查询";
            this.按出生时间查询ToolStripMenuItem.Click += new System.EventHandler(this.按出生时间查询ToolStripMenuItem_Click);
            // 
            // 按办证时间查询ToolStripMenuItem
            // 
            this.按办证时间查询ToolStripMenuItem.Name = "按办证时间查询ToolStripMenuItem";
            this.按办证时间查询ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.按办证时间查询ToolStripMenuItem.Text = "按发证时间查询";
            this.按办证时间查询ToolStripMenuItem.Click += new System.EventHandler(this.按办证时间查询ToolStripMenuItem_Click);
            // 
            // 按节育措施查询ToolStripMenuItem
            // 
            this.按节育措施查询ToolStripMenuItem.Name = "按节育措施查询ToolStripMenuItem";
            this.按节育措施查询ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.按节育措施查询ToolStripMenuItem.Text = "按节育措施查询";
            this.按节育措施查询ToolStripMenuItem.Click += new System.EventHandler(this.按节育措施查询ToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(151, 6);
            // 
            // 综合查询ToolStripMenuItem
            // 
            this.综合查询ToolStripMenuItem.Name = "综合查询ToolStripMenuItem";
            this.综合查询ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.综合查询ToolStripMenuItem.Text = "综合查询";
            this.综合查询ToolStripMenuItem.Click += new System.EventHandler(this.综合查询ToolStripMenuItem_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.软件帮助ToolStripMenuItem,
            this.软件注册ToolStripMenuItem,
            this.关于ToolStripMenuItem});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.帮助ToolStripMenuItem.Text = "帮助";
            // 
            // 软件帮助ToolStripMenuItem
            // 
            this.软件帮助ToolStripMenuItem.Name = "软件帮助ToolStripMenuItem";
            this.软件帮助ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.软件帮助ToolStripMenuItem.Text = "帮助主题";
            this.软件帮助ToolStripMenuItem.Click += new System.EventHandler(this.软件帮助ToolStripMenuItem_Click);
            // 
            // 软件注册ToolStripMenuItem
            // 
            this.软件注册ToolStripMenuItem.Name = "软件注册ToolStripMenuItem";
            this.软件注册ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.软件注册ToolStripMenuItem.Text = "软件注册";
            this.软件注册ToolStripMenuItem.Click += new System.EventHandler(this.软件注册ToolStripMenuItem_Click);
            // 
            // 关于ToolStripMenuItem
            // 
            this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            this.关于ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.关于ToolStripMenuItem.Text = "关于";
            this.关于ToolStripMenuItem.Click += new System.EventHandler(this.关于ToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSetup,
            this.toolStripSeparator1,
            this.tsCSUnit,
            this.tsType,
            this.tsWay,
            this.toolStripSeparator2,
            this.tsInput,
            this.tsModify,
            this.toolStripSeparator3,
            this.tsFind,
            this.toolStripSeparator4,
            this.tsQuit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(822, 31);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsSetup
            // 
            this.tsSetup.AutoToolTip = false;
            this.tsSetup.Image = ((System.Drawing.Image)(resources.GetObject("tsSetup.Image")));
            this.tsSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSetup.Name = "tsSetup";
            this.tsSetup.Size = new System.Drawing.Size(73, 28);
            this.tsSetup.Text = "综合设置";
            this.tsSetup.Click += new System.EventHandler(this.tsSetup_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tsCSUnit
            // 
            this.tsCSUnit.AutoToolTip = false;
            this.tsCSUnit.Image = ((System.Drawing.Image)(resources.GetObject("tsCSUnit.Image")));
            this.tsCSUnit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCSUnit.Name = "tsCSUnit";
            this.tsCSUnit.Size = new System.Drawing.Size(85, 28);
            this.tsCSUnit.Text = "村社区单位";
            this.tsCSUnit.Click += new System.EventHandler(this.tsCSUnit_Click);
            // 
            // tsType
            // 
            this.tsType.AutoToolTip = false;
            this.tsType.Image = ((System.Drawing.Image)(resources.GetObject("tsType.Image")));
            this.tsType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsType.Name = "tsType";
            this.tsType.Size = new System.Drawing.Size(73, 28);
            this.tsType.Text = "职业类别";
            this.tsType.Click += new System.EventHandler(this.tsType_Click);
            // 
            // tsWay
            // 
            this.tsWay.AutoToolTip = false;
            this.tsWay.Image = ((System.Drawing.Image)(resources.GetObject("tsWay.Image")));
            this.tsWay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsWay.Name = "tsWay";
            this.tsWay.Size = new System.Drawing.Size(73, 28);
            this.tsWay.Text = "节育措施";
            this.tsWay.Click += new System.EventHandler(this.tsWay_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsInput
            // 
            this.tsInput.AutoToolTip = false;
            this.tsInput.Image = ((System.Drawing.Image)(resources.GetObject("tsInput.Image")));
            this.tsInput.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsInput.Name = "tsInput";
            this.tsInput.Size = new System.Drawing.Size(85, 28);
            this.tsInput.Text = "花名册新增";
            this.tsInput.Click += new System.EventHandler(this.tsInput_Click);
            // 
            // tsModify
            // 
            this.tsModify.AutoToolTip = false;
            this.tsModify.Image = ((System.Drawing.Image)(resources.GetObject("tsModify.Image")));
            this.tsModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsModify.Name = "tsModify";
            this.tsModify.Size = new System.Drawing.Size(85, 28);
            this.tsModify.Text = "花名册修改";
            this.tsModify.Click += new System.EventHandler(this.tsModify_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // tsFind
            // 
            this.tsFind.AutoToolTip = false;
            this.tsFind.Image = ((System.Drawing.Image)(resources.GetObject("tsFind.Image")));
            this.tsFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsFind.Name = "tsFind";
            this.tsFind.Size = new System.Drawing.Size(73, 28);
            this.tsFind.Text = "综合查询";
            this.tsFind.Click += new System.EventHandler(this.tsFind_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // tsQuit
            // 
            this.tsQuit.AutoToolTip = false;
            this.tsQuit.Image = ((System.Drawing.Image)(resources.GetObject("tsQuit.Image")));
            this.tsQuit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsQuit.Name = "tsQuit";
            this.tsQuit.Size = new System.Drawing.Size(73, 28);
            this.tsQuit.Text = "退出系统";
            this.tsQuit.Click += new System.EventHandler(this.tsQuit_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tsUser,
            this.toolStripStatusLabel2,
            this.tsTime,
            this.tsDateTime,
            this.toolStripStatusLabel3,
            this.tsGg});
            this.statusStrip1.Location = new System.Drawing.Point(0, 494);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(822, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(71, 17);
            this.toolStripStatusLabel1.Text = " 当前用户：";
            // 
            // tsUser
            // 
            this.tsUser.Name = "tsUser";
            this.tsUser.Size = new System.Drawing.Size(83, 17);
            this.tsUser.Text = "管理员(admin)";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabel2.Text = "|";
            // 
            // tsTime
            // 
            this.tsTime.Name = "tsTime";
            this.tsTime.Size = new System.Drawing.Size(65, 17);
            this.tsTime.Text = "当前日期：";
            // 
            // tsDateTime
            // 
            this.tsDateTime.Name = "tsDateTime";
            this.tsDateTime.Size = new System.Drawing.Size(59, 17);
            this.tsDateTime.Text = "2014-11-1";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabel3.Text = "|";
            // 
            // tsGg
            // 
            this.tsGg.Name = "tsGg";
            this.tsGg.Size = new System.Drawing.Size(539, 12);
            this.tsGg.Text = "本软件由示例软件公司开发，技术支持：000-0000-0000，网址：http://www.vendor.example，业务QQ：000000000";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("宋体", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(0, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(822, 37);
            this.label1.TabIndex = 3;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cfgHMC
            // 
            this.cfgHMC.AllowEditing = false;
            this.cfgHMC.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.cfgHMC.ColumnInfo = "10,1,0,0,0,0,Columns:";
            this.cfgHMC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgHMC.Location = new System.Drawing.Point(0, 110);
            this.cfgHMC.Name = "cfgHMC";
            this.cfgHMC.Size = new System.Drawing.Size(822, 384);
            this.cfgHMC.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("cfgHMC.Styles"));
            this.cfgHMC.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 92);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(3);
            this.label2.Size = new System.Drawing.Size(6, 18);
            this.label2.TabIndex = 5;
            // 
            // formMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(822, 516);
            this.Controls.Add(this.cfgHMC);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "formMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.formMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMain_FormClosing);
            this.Resize += new System.EventHandler(this.formMain_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cfgHMC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 系统参数ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 综合设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 基础数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 数据操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 数据查询ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改密码ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 村社区单位ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 职业类别ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 节育措施ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 花名册录入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 花名册查询ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 软件帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 软件注册ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsSetup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsCSUnit;
        private System.Windows.Forms.ToolStripButton tsType;
        private System.Windows.Forms.ToolStripButton tsWay;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsInput;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 按职业类别查询ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 按出生时间查询ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 按办证时间查询ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 按节育措施查询ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsFind;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsQuit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem 综合查询ToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel tsUser;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel tsTime;
        private System.Windows.Forms.ToolStripStatusLabel tsDateTime;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel tsGg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1FlexGrid.C1FlexGrid cfgHMC;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem 花名册修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsModify;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 自定义报表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 操作员信息ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem 数据刷新ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem 导入Excel文件ToolStripMenuItem;

    }
}
