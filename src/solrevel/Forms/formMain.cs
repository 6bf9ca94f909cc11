/*
 * The main window of the roster program. On load it fills the status bar and titles, enables menu
 * items by user type, fills the roster grid through LoadHMC, then runs a registration check. Menu
 * items and toolbar buttons share small helper methods that open modal dialogs, and several
 * helpers first check permissions: user types 8 and 9 pass straight through, while lower types
 * need UserManage.AllowEditbool to allow the named action. LoadHMC rebinds the grid and rebuilds
 * its two-row header, and the data refresh item reruns it. Every close path asks for confirmation
 * first.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using C1.Win.C1FlexGrid;
using Stimulsoft.Report;

namespace solrevel
{
    public partial class formMain : Form
    {
        public formMain()
        {
            InitializeComponent();
        }

        private void 综合设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Setup();
        }
        private void HMC()
        {
            formHMC frm = new formHMC();
            frm.ShowDialog();
        }
        private void ZYTypeFind()
        {
            formZYType frm = new formZYType();
            frm.ShowDialog();
        }
        private void csDateTimeFind()
        {
            formCSDatetime frm = new formCSDatetime();
            frm.ShowDialog();
        }
        private void fzDateTimeFind()
        {
            formBZDatetime frm = new formBZDatetime();
            frm.ShowDialog();
        }
        private void jyWayFind()
        {
            formJyWay frm = new formJyWay();
            frm.ShowDialog();
        }
        private void zhFinddata()
        {
            formZHFind frm = new formZHFind();
            frm.ShowDialog();
        }
        /// <summary>
        /// Permission gate shared by the menu item and the toolbar button. Types 8 and 9 skip it;
        /// any lower type needs AllowEditbool("添加") to be true, otherwise a message is shown and no
        /// dialog opens. The Excel import handler uses the same key.
        /// </summary>
        private void HMCAdd()
        {
            if (UserManage.UserType < 8)
            {
                if (UserManage.AllowEditbool("添加") == false)
                {
                    MessageBox.Show("不能新增数据，请与管理员联系", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            formHMCAdd frm = new formHMCAdd();
            frm.ShowDialog();
        }
        /// <summary>
        /// Same gate as HMCAdd, but with the key "修改".
        /// </summary>
        private void HMCModify()
        {
            if (UserManage.UserType < 8)
            {
                if (UserManage.AllowEditbool("修改") == false)
                {
                    MessageBox.Show("不能修改数据，请与管理员联系", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            formHMCModify frm = new formHMCModify();
            frm.ShowDialog();
        }
        /// <summary>
        /// Load disables the Setup menu item for types below 8, but the tsSetup toolbar button
        /// stays enabled. For those users, this AllowEditbool("设置") check is what governs access
        /// from the toolbar.
        /// </summary>
        private void Setup()
        {
            if (UserManage.UserType < 8)
            {
                if (UserManage.AllowEditbool("设置") == false)
                {
                    MessageBox.Show("不能打开此窗口，请与管理员联系", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            formSetup frm = new formSetup();
            frm.ShowDialog();
        }
        /// <summary>
        /// One formBaseInfo dialog serves several lookup tables. tbName picks the table ('CSD'
        /// here; 'jycs', 'ZE' and 'Users' in the sibling helpers) and is assigned before
        /// ShowDialog, which blocks until the dialog closes.
        /// </summary>
        private void csqunit()
        {
            formBaseInfo frm = new formBaseInfo();
            frm.tbName = "CSD";
            frm.ShowDialog();
        }
        private void jyway()
        {
            formBaseInfo frm = new formBaseInfo();
            frm.tbName = "jycs";
            frm.ShowDialog();
        }
        private void zetype()
        {
            formBaseInfo frm = new formBaseInfo();
            frm.tbName = "ZE";
            frm.ShowDialog();
        }
        /// <summary>
        /// Unlike the other gates, there is no per-action permission here. Every user type below 8
        /// is refused outright, so only types 8 and 9 can open the operator table.
        /// </summary>
        private void UserInfo()
        {
            if (UserManage.UserType < 8)
            {
                MessageBox.Show("不能打开此窗口，请与管理员联系", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            formBaseInfo frm = new formBaseInfo();
            frm.tbName = "Users";
            frm.ShowDialog();
        }
        /// <summary>
        /// Reached from toolStripMenuItem3, the permission-settings item, which Load enables only
        /// for types 8 and 9.
        /// </summary>
        private void qianxianSetup()
        {
            formQianxian frm = new formQianxian();
            frm.ShowDialog();
        }
        private void changePwd()
        {
            formChangPwd frm = new formChangPwd();
            frm.ShowDialog();
        }

        /// <summary>
        /// Runs in this order: date, titles, role label, menu enabling, grid load, registration
        /// check.
        /// </summary>
        private void formMain_Load(object sender, EventArgs e)
        {

            tsDateTime.Text = DateTime.Now.ToShortDateString();

            DataEdit d = new DataEdit();
            // The heading and the window title both start with the unit name from DataEdit. The
            // heading then appends the report title.
            label1.Text = d.getUnitName() + d.getReportTitle();

            this.Text = "[" + d.getUnitName() + "]独生子女花名册管理系统";

            // Type 9 is labelled system administrator, type 8 administrator, and every other value
            // operator.
            if (UserManage.UserType == 9)
            {
                tsUser.Text = UserManage.UserName + "(系统管理员)";
            }
            else
            {
                if (UserManage.UserType == 8)
                {
                    tsUser.Text = UserManage.UserName + "(管理员)";
                }
                else
                {
                    tsUser.Text = UserManage.UserName + "(操作员)";
                }
            }

            // Type 9 cannot change the password from this menu but can open the report designer.
            // Every other type gets the reverse.
            if (UserManage.UserType == 9)
            {
                修改密码ToolStripMenuItem.Enabled = false;
                自定义报表ToolStripMenuItem.Enabled = true;
            }
            else
            {
                修改密码ToolStripMenuItem.Enabled = true;
                自定义报表ToolStripMenuItem.Enabled = false;
            }

            if (UserManage.UserType == 9 || UserManage.UserType == 8)
            {
                toolStripMenuItem3.Enabled = true;
                综合设置ToolStripMenuItem.Enabled = true;
            }
            else
            {
                toolStripMenuItem3.Enabled = false;
                综合设置ToolStripMenuItem.Enabled = false;
            }

            // The grid is filled before the registration check, so it already holds data when the
            // registration dialog appears.
            LoadHMC();

            // The check looks for RegFileName + ".bin" in the Windows system directory. If the
            // file is missing, WriteRegInfo is called with the current hardware id and an empty
            // second argument, and no dialog is shown on this run.
            SoftReg sr = new SoftReg();
            sr.RegFileName = "zaltaren";
            string strpath = System.Environment.SystemDirectory;
            if (System.IO.File.Exists(strpath + "\\" + sr.RegFileName + ".bin") == false)
            {
                sr.WriteRegInfo(sr.GetHardId(), "");
            }
            else
            {
                // The empty branch is the passing case. The dialog appears unless RegOKBool is
                // true and the stored hardware number matches the current machine's.
                if (sr.RegOKBool() && sr.ReadHardNumberId() == sr.GetHardNumberId())
                {
                }
                else
                {
                    form1Reg frm = new form1Reg();
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Reads a settings flag, queries the roster joined to its lookup tables, binds the result
        /// to cfgHMC, lays out merged captions, and writes a row count to label2.
        /// </summary>
        private void LoadHMC()
        {
            DataEdit d = new DataEdit();
            DataTable dtupdate = new DataTable();
            // Only the first row of bgmc for unitid 1 is used. Its column 6 is parsed as a boolean
            // (text "True" or "False", else Convert.ToBoolean throws), and an empty result throws
            // at Rows[0].
            dtupdate = d.TableEdit("select * from bgmc where unitid=1");

            // Here this flag only picks the label2 wording; any date filtering comes from the
            // string returned by FindTimeStr.
            bool LoadDateFalg = Convert.ToBoolean(dtupdate.Rows[0].ItemArray[6].ToString());//读取是否显示过期数据记录

            // The string is spliced in right after the join conditions and before ORDER BY. It
            // must therefore be empty or start with a conjunction such as " and".
            string sSearch = DateTimeManger.FindTimeStr();
            // ze is joined twice (the second time as ze1) so that father and mother occupation
            // codes each resolve to a name. These are inner joins, so a roster row whose code is
            // missing from any lookup table is left out. The query returns 21 columns.
            string sSql = "select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人 from hmc,CSD,jycs,ze,ze as ze1 where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号 " + sSearch + " order by 村社区单位,序号 DESC";

            DataEdit d1 = new DataEdit();
            DataTable dt = new DataTable();

            dt = d1.TableEdit(sSql);
            cfgHMC.DataSource = dt;

            cfgHMC.Styles.Normal.WordWrap = true;
            // Column 0 is the fixed column and the 21 query columns occupy 1 to 21. Two fixed rows
            // give a group caption row (0) and a sub-caption row (1).
            cfgHMC.Cols.Count = 22;
            cfgHMC.Rows.Fixed = 2;
            
            // Merging is limited to fixed cells. Equal captions in both header rows of one column
            // join into one tall cell, and an equal row-0 caption across several columns joins
            // into one wide cell.
            cfgHMC.AllowMerging = AllowMergingEnum.FixedOnly;
            cfgHMC.Rows[0].AllowMerging = true;
            cfgHMC.Rows[1].AllowMerging = true;

            CellRange r = cfgHMC.GetCellRange(0, 0, 0, 0);

            cfgHMC.Cols[21].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 21, 1, 0);
            r.Data = "领款人";

            cfgHMC.Cols[20].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 20, 1, 0);
            r.Data = "账户编号";

            cfgHMC.Cols[19].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 19, 1, 0);
            r.Data = "帐户名称";

            cfgHMC.Cols[18].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 18, 1, 0);
            r.Data = "奖励金额";

            cfgHMC.Cols[17].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 17, 1, 0);
            r.Data = "奖励月份";

            // Columns 12 to 16 share one row-0 group caption. Row 1 then gets the individual child
            // fields.
            r = cfgHMC.GetCellRange(0, 12, 0, 16);
            r.Data = "独生子女";

            string childStr = "姓名|性别|出生时间|发证时间|证号";
            string[] childCaptions = childStr.Split('|');
            // Offset 11 maps captions onto columns: i = 1 writes 姓名 to column 12, and i = 5 writes
            // 证号 to column 16.
            for (int i = 1; i <= childCaptions.Length; i++)
            {
                cfgHMC[1, i + 11] = childCaptions[i - 1];
            }

            cfgHMC.Cols[11].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 11, 1, 0);
            r.Data = "节育措施";

            cfgHMC.Cols[10].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 10, 1, 0);
            r.Data = "结婚时间";

            cfgHMC.Cols[9].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 9, 1, 0);
            r.Data = "联系电话";


            r = cfgHMC.GetCellRange(0, 6, 0, 8);
            r.Data = "母亲";

            string motherStr = "姓名|户籍地|职业";
            string[] motherCaptions = motherStr.Split('|');
            // Offset 5 puts the mother's three captions in columns 6 to 8.
            for (int i = 1; i <= motherCaptions.Length; i++)
            {
                cfgHMC[1, i + 5] = motherCaptions[i - 1];
            }

            r = cfgHMC.GetCellRange(0, 3, 0, 5);
            r.Data = "父亲";

            string fatherStr = "姓名|户籍地|职业";
            string[] fatherCaptions = fatherStr.Split('|');
            // Offset 2 puts the father's three captions in columns 3 to 5, under the group caption
            // set just above.
            for (int i = 1; i <= fatherCaptions.Length; i++)
            {
                cfgHMC[1, i + 2] = fatherCaptions[i - 1];
            }
            cfgHMC.Cols[2].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 2, 1, 0);
            r.Data = "村社区单位";

            cfgHMC.Cols[1].AllowMerging = true;

            r = cfgHMC.GetCellRange(0, 1, 1, 0);
            r.Data = "序号";

            cfgHMC.Cols[1].Visible = false;//窗体上隐藏该列，用于编辑花名册的序号字段
            cfgHMC.Cols[0].Visible = false;//窗体上隐藏该列，用于编辑花名册的主键字段

            cfgHMC.Styles.Fixed.TextAlign = TextAlignEnum.CenterCenter;
            cfgHMC.Styles.Fixed.BackColor = Color.White;

            // Centring and border colour are applied to data columns 1 to 21; column 0 is hidden
            // anyway.
            for (int i = 1; i < 22; i++)
            {
                cfgHMC.Cols[i].Style.TextAlign = TextAlignEnum.CenterCenter;
                cfgHMC.Cols[i].Style.Border.Color = cfgHMC.Styles.Fixed.Border.Color;
            }

            // Narrow widths for the father occupation (5), mother occupation (8), contraceptive
            // measure (11), reward month (17) and amount (18) columns. Word wrap, set earlier,
            // lets longer text fit in them.
            cfgHMC.Cols[5].Width = 35;
            cfgHMC.Cols[8].Width = 35;
            cfgHMC.Cols[11].Width = 35;
            cfgHMC.Cols[17].Width = 35;
            cfgHMC.Cols[18].Width = 40;

            // The count is the number of rows the query returned. The flag only changes the
            // bracketed suffix.
            if (dt.Rows.Count > 0)
            {
                if (LoadDateFalg == true)
                {
                    label2.Text = "共有数据: " + dt.Rows.Count.ToString() + " 条(包括已过期花名册用户)";
                }
                else
                {
                    label2.Text = "共有数据: " + dt.Rows.Count.ToString() + " 条(不包括已过期花名册用户)";
                }
            }
            else
            {
                label2.Text = "还没有录入所需的数据！";
            }
        }

        /// <summary>
        /// Enforces a minimum window size of 830 by 550. The assignment raises Resize again, and
        /// that second pass finds the size already within bounds.
        /// </summary>
        private void formMain_Resize(object sender, EventArgs e)
        {
            if (this.Width < 830)
            {
                this.Width = 830;
            }

            if (this.Height < 550)
            {
                this.Height = 550;
            }
        }

        private void tsInput_Click(object sender, EventArgs e)
        {
            HMCAdd();
        }

        private void 花名册录入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HMCAdd();
        }

        private void tsSetup_Click(object sender, EventArgs e)
        {
            Setup();
        }

        private void 花名册查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HMC();
        }

        private void 花名册修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HMCModify();
        }

        private void tsModify_Click(object sender, EventArgs e)
        {
            HMCModify();
        }

        /// <summary>
        /// Loads the template PrintStyle/ModleStyle.mrt from the startup folder into a Stimulsoft
        /// report and opens its designer. Load enables this item only for type 9.
        /// </summary>
        private void 自定义报表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strfileName = Path.Combine(Application.StartupPath, "PrintStyle", "ModleStyle.mrt");

            Stimulsoft.Report.StiReport Report = new Stimulsoft.Report.StiReport(); //声明报表
            Report.Load(strfileName);
            Report.Design();//启动报表设计器
        }

        private void 村社区单位ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            csqunit();
        }

        private void tsCSUnit_Click(object sender, EventArgs e)
        {
            csqunit();
        }

        private void 职业类别ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zetype();
        }

        private void tsType_Click(object sender, EventArgs e)
        {
            zetype();
        }

        private void 节育措施ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jyway();
        }

        private void tsWay_Click(object sender, EventArgs e)
        {
            jyway();
        }

        private void 按职业类别查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZYTypeFind();
        }

        private void 按出生时间查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            csDateTimeFind();
        }

        private void 按办证时间查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fzDateTimeFind();
        }

        private void 按节育措施查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jyWayFind();
        }

        private void 操作员信息ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            UserInfo();
        }

        private void 软件帮助ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is expected next to the executable.
            string helpFile = Path.Combine(Application.StartupPath, "help.chm");
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + helpFile + "\"");//Mono 不会把文件交给 xdg-open
            }
            else
            {
                // On other platforms, the shell's file association for .chm opens the file.
                Process.Start(helpFile);
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            qianxianSetup();
        }

        private void 修改密码ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            changePwd();
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void 综合查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zhFinddata();
        }

        private void tsFind_Click(object sender, EventArgs e)
        {
            zhFinddata();
        }

        /// <summary>
        /// Nothing else in this class reloads the grid after the add, modify or import dialogs
        /// close. The grid shows data from the last load or refresh until this item reruns LoadHMC.
        /// </summary>
        private void 数据刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadHMC();
        }

        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formAbout1 frm = new formAbout1();
            frm.ShowDialog();
        }

        private void 软件注册ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            form1Reg frm = new form1Reg();
            frm.ShowDialog();
        }

        /// <summary>
        /// The exit menu item, the toolbar exit button and the window's close box all pass through
        /// here. Answering No cancels the close.
        /// </summary>
        private void formMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = MessageBox.Show("真的要退出独生子女花名册管理系统吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Excel import is gated by the same "添加" permission as adding a single roster entry.
        /// </summary>
        private void 导入Excel文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UserManage.UserType < 8)
            {
                if (UserManage.AllowEditbool("添加") == false)
                {
                    MessageBox.Show("不能新增数据，请与管理员联系", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            formInputExcel frm = new formInputExcel();
            frm.ShowDialog();
        }
    }
}
