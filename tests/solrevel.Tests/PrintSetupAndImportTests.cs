using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace solrevel.Tests
{
    [Collection("program")]
    public class PrintSetupAndImportTests
    {
        [Fact]
        public void PrintHandsTheReportEveryRowAndTheColumnsUpToTheRecipient()
        {
            Db.Settings(18, false, true);
            int xh = Db.AddRecord("打印甲", "2015-1-1");
            // 花名册修改's grid ends at 领款人; a query window's grid also holds 操作员 and 录入日期, which are left out
            Print(new formHMCModify(), xh);
            Print(new formHMC(), xh);
            Db.Settings(18, false, false);
        }

        private static void Print(Form window, int xh)
        {
            Ui.With(window, form =>
            {
                C1FlexGrid grid = Ui.Field<C1FlexGrid>(form, "cfgHMC");
                DataTable printed = null;
                Ui.Answer = preview =>
                {
                    printed = (DataTable) preview.Controls.OfType<DataGridView>().Single().DataSource;
                    preview.DialogResult = DialogResult.Cancel;
                };
                Assert.Empty(Ui.Run(() => Ui.Call(form, "tsPrint_Click", null, EventArgs.Empty)));
                Ui.Answer = null;
                Assert.Equal(grid.Rows.Count + "|22", printed.Rows.Count + "|" + printed.Columns.Count);
                Assert.Equal("领款人|领", printed.Rows[0][21] + "|" + printed.Rows.Cast<DataRow>().Single(r => r[1].ToString() == xh.ToString())[21]);
            });
        }

        [Fact]
        public void ServerSetupOnFirstStartWritesTheConnectionAndRemembersIt()
        {
            string file = Application.StartupPath + @"\testconn.config";
            string conn = File.ReadAllText(file);
            SqlConnectionStringBuilder entered = new SqlConnectionStringBuilder(conn);
            ServerFixture.ConfigServerBool.SetValue(ServerFixture.ProgramSettings, false);
            File.Delete(file);
            try
            {
                Ui.Answer = dialog =>
                {
                    Assert.IsType<ConfigConn>(dialog);
                    Ui.Field<ComboBox>(dialog, "comServer").Text = entered.DataSource;
                    Ui.Field<TextBox>(dialog, "txtUser").Text = entered.UserID;
                    Ui.Field<TextBox>(dialog, "txtPwd").Text = entered.Password;
                    Ui.Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                };
                Ui.Run(() => Ui.Show(new formLogin()).Dispose());
                Assert.IsType<ConfigConn>(Ui.Closed.Single());
                Assert.Equal(entered.ConnectionString, new SqlConnectionStringBuilder(File.ReadAllText(file)).ConnectionString);
                Assert.True((bool) ServerFixture.ConfigServerBool.GetValue(ServerFixture.ProgramSettings));
            }
            finally
            {
                Ui.Answer = null;
                File.WriteAllText(file, conn);
                ServerFixture.ConfigServerBool.SetValue(ServerFixture.ProgramSettings, true);
            }
        }

        [Fact]
        public void AboutShowsTheProgramsNameAndVersion()
        {
            formMain main = new formMain();
            Ui.Run(() => Ui.Call(main, "关于ToolStripMenuItem_Click", null, EventArgs.Empty));
            formAbout1 about = Assert.IsType<formAbout1>(Ui.Closed.Single());
            Assert.Equal("独生子女花名册管理系统|版本：1.0.0", Ui.Field<Label>(about, "lblProduct").Text + "|" + Ui.Field<Label>(about, "lblVersion").Text);
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void SettingsAreSavedAndShowExpiredRecordsAndTheOperatorColumns()
        {
            Db.Settings(18, false, false);
            string old = "过期" + Guid.NewGuid().ToString("N").Substring(0, 4);
            Db.AddRecord(old, DateTime.Now.AddYears(-19).ToString("yyyy-M-d"));
            Func<int> listed = () => Db.Rows("select 序号 from hmc where 姓名='" + old + "'" + DateTimeManger.FindTimeStr()).Rows.Count;
            Assert.Equal(0, listed());
            Ui.With(new formSetup(), form =>
            {
                Assert.Equal("某某单位", Ui.Field<TextBox>(form, "txtUnitName").Text);
                Ui.Field<TextBox>(form, "txtYear").Text = "十八";
                Assert.Contains("奖励年限必须是整数！", Ui.Run(() => Ui.Call(form, "btnSave_Click", null, EventArgs.Empty)));
                Ui.Run(() =>
                {
                    Ui.Field<TextBox>(form, "txtUnitName").Text = "新单位";
                    Ui.Field<TextBox>(form, "txtYear").Text = "20";
                    Ui.Field<CheckBox>(form, "chkShowUser").Checked = true;
                    Ui.Call(form, "btnSave_Click", null, EventArgs.Empty);
                });
            });
            Assert.Equal("新单位", new DataEdit().getUnitName());
            Assert.Equal(1, listed());
            Assert.Equal(",hmc.操作员,hmc.录入日期", DateTimeManger.ShowUserAndDate());
            Ui.With(new formCSDatetime(), form =>
            {
                C1FlexGrid grid = Ui.Field<C1FlexGrid>(form, "cfgHMC");
                Assert.Equal(24, grid.Cols.Count);
                Assert.Equal("操作员|录入日期", grid[0, 22] + "|" + grid[1, 23]);
            });
            Db.Exec("update bgmc set allowguoqi=1 where unitID=1");
            Assert.Equal("", DateTimeManger.FindTimeStr());
            Db.Settings(18, false, false);
        }

        [Fact]
        public void RegistrationRefusesAWrongCode()
        {
            SoftReg reg = new SoftReg { RegFileName = "zaltaren" };
            reg.WriteRegInfo(reg.GetHardId(), "");
            Ui.With(new form1Reg(), form =>
            {
                Assert.Equal(reg.GetHardNumberId(), Ui.Field<TextBox>(form, "txtHardId").Text);
                Ui.Field<TextBox>(form, "txtRegCode").Text = "1234-5678-9ABC";
                Assert.Contains("注册码错误，请与开发商联系！", Ui.Run(() => Ui.Call(form, "btnReg_Click", null, EventArgs.Empty)));
            });
            Assert.False(reg.RegOKBool());
            Assert.Equal(reg.GetHardNumberId(), reg.ReadHardNumberId());
        }

        [Fact]
        public void ExcelImportAddsTheSheetsRecords()
        {
            string file = Path.Combine(Path.GetTempPath(), "roster-" + Guid.NewGuid().ToString("N") + ".xlsx");
            string header = "序号,村社区单位,父亲姓名,父亲户籍地,父亲职业,母亲姓名,母亲户籍地,母亲职业,联系电话,结婚时间,节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人";
            WriteXlsx(file, new[]
            {
                header,
                "1,1,王父,某镇,2,赵母,某镇,3,139,2000-1-1,2,导入甲,男,2010-5-6,2011-1-1,Z01,12,120,王父,6222,王父",
                "2,1,钱父,某镇,1,孙母,某镇,1,138,2001-1-1,1,导入乙,女,2012-7-8,2013-1-1,Z02,6,60,钱父,6223,钱父",
            });
            LoginAsAdmin();
            Ui.With(new formInputExcel(), form =>
            {
                Ui.Run(() => Ui.Call(form, "readExcel", file));
                Assert.Equal(4, Ui.Field<C1FlexGrid>(form, "cfgHMC").Rows.Count);
                Assert.Contains("导入数据成功！", Ui.Run(() => Ui.Call(form, "tsInput_Click", null, EventArgs.Empty)));
            });
            DataTable rows = Db.Rows("select 父亲职业,出生时间,奖励金额,操作员 from hmc where 姓名='导入甲'");
            Assert.Equal("2|2010-05-06|120.00|admin", rows.Rows[0][0] + "|" + ((DateTime) rows.Rows[0][1]).ToString("yyyy-MM-dd") + "|" + rows.Rows[0][2] + "|" + rows.Rows[0][3]);
            Assert.Equal("1", Db.Scalar("select count(*) from hmc where 姓名='导入乙'"));

            // a sheet with a row whose unit, reward month or amount is not a number imports nothing and reports no success
            foreach (int col in new[] { 1, 16, 17 })
            {
                string[] bad = "3,1,李父,某镇,1,周母,某镇,1,137,2002-1-1,1,导入坏,男,2014-1-1,2015-1-1,Z03,12,120,李父,6224,李父".Split(',');
                bad[col] = col == 16 ? "" : "x";
                File.Delete(file);
                WriteXlsx(file, new[] { header,
                    "1,1,吴父,某镇,1,郑母,某镇,1,136,2003-1-1,1,导入好,女,2015-1-1,2016-1-1,Z04,12,120,吴父,6225,吴父", string.Join(",", bad) });
                Ui.With(new formInputExcel(), form =>
                {
                    Ui.Run(() => Ui.Call(form, "readExcel", file));
                    Assert.DoesNotContain("导入数据成功！", Assert.Single(Ui.Run(() => Ui.Call(form, "tsInput_Click", null, EventArgs.Empty))));
                });
                Assert.Equal("0", Db.Scalar("select count(*) from hmc where 姓名 in ('导入好','导入坏')"));
            }
            // a workbook without the sheet Sheet1 is refused with a message
            File.Delete(file);
            WriteXlsx(file, new[] { header }, "花名册");
            Ui.With(new formInputExcel(), form => Assert.Single(Ui.Run(() => Ui.Call(form, "readExcel", file))));
        }

        private static void LoginAsAdmin()
        {
            UserManage.UserName = "admin";
            UserManage.UserType = 8;
        }

        // The plainest workbook: one sheet, every cell an inline string.
        private static void WriteXlsx(string file, string[] lines, string sheet = "Sheet1")
        {
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                Action<string, string> part = (name, xml) =>
                {
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                    {
                        w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
                    }
                };
                const string ns = "http://schemas.openxmlformats.org/";
                part("[Content_Types].xml", "<Types xmlns=\"" + ns + "package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                part("_rels/.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + ns + "officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                part("xl/workbook.xml", "<workbook xmlns=\"" + ns + "spreadsheetml/2006/main\" xmlns:r=\"" + ns + "officeDocument/2006/relationships\"><sheets><sheet name=\"" + sheet + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                part("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + ns + "officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                StringBuilder rows = new StringBuilder();
                foreach (string line in lines)
                {
                    rows.Append("<row>" + string.Concat(line.Split(',').Select(v => "<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(v) + "</t></is></c>")) + "</row>");
                }
                part("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + ns + "spreadsheetml/2006/main\"><sheetData>" + rows + "</sheetData></worksheet>");
            }
        }
    }

    // The rules the queries rest on.
    [Collection("program")]
    public class RuleTests
    {
        [Fact]
        public void ExpiredFilterLeavesOutChildrenOlderThanTheRewardYears()
        {
            Db.Settings(18, false, false);
            Db.AddRecord("年限内", DateTime.Now.AddYears(-18).AddDays(2).ToString("yyyy-M-d"));
            Db.AddRecord("已过期", DateTime.Now.AddYears(-18).AddDays(-2).ToString("yyyy-M-d"));
            Assert.Equal("年限内", Db.Scalar("select 姓名 from hmc where 姓名 in ('年限内','已过期')" + DateTimeManger.FindTimeStr()));
            Db.Settings(17, false, false);
            Assert.Equal(0, Db.Rows("select 姓名 from hmc where 姓名 in ('年限内','已过期')" + DateTimeManger.FindTimeStr()).Rows.Count);
            Db.Settings(18, false, false);
        }
    }
}
