using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace solrevel.Tests
{
    // The roster's tasks, a test each, through the program's own forms and classes as formMain opens them.
    [Collection("program")]
    public class RosterTests
    {
        private static string Encrypt(string pwd)
        {
            return new StringAddPassWord.AddPassWord().EncryptString(pwd);
        }

        private static void LoginAs(string name, string pwd)
        {
            UserManage.UserName = null;
            Ui.With(new formLogin(), login =>
            {
                Ui.Run(() =>
                {
                    Ui.Field<ComboBox>(login, "comUserName").Text = name;
                    Ui.Field<TextBox>(login, "txtPassWord").Text = pwd;
                    Ui.Call(login, "button1_Click", null, EventArgs.Empty);
                });
            });
        }

        private static int Operator(string name, string pwd, int rights)
        {
            Db.Exec("delete from Users where 名称='" + name + "'");
            Db.Exec("insert into Users(名称,备注,密码,添加,修改,删除,设置,打印)values('" + name + "','','" + Encrypt(pwd) + "'," + rights + "," + rights + "," + rights + "," + rights + "," + rights + ")");
            return Convert.ToInt32(Db.Scalar("select 编号 from Users where 名称='" + name + "'"));
        }

        private static int GridRecords(C1FlexGrid grid)
        {
            return grid.Rows.Count - grid.Rows.Fixed;
        }

        // as a user clicks a row of the grid
        private static void SelectRow(C1FlexGrid grid, int row)
        {
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            view.CurrentCell = view[2, row - grid.Rows.Fixed];
        }

        [Fact]
        public void FirstStartCreatesTheDatabaseWithItsSeedRows()
        {
            Assert.Equal(Encrypt("admin"), Db.Scalar("select 密码 from Users where 名称='admin'"));
            DataTable bgmc = Db.Rows("select reportName,year,begintime,endtime from bgmc where unitID=1");
            Assert.Equal("独生子女父母奖励金申领审核花名册|18|10-1|9-30", string.Join("|", bgmc.Rows[0].ItemArray));
            Assert.Equal("安环,女扎,男扎,皮埋,药具", string.Join(",", Db.Rows("select 名称 from jycs where 编号<=5 order by 编号").Rows.Cast<DataRow>().Select(r => r[0])));
            Assert.Equal("死亡或离婚等", Db.Scalar("select 备注 from ZE where 名称='无'"));
            Assert.Equal("某某村", Db.Scalar("select 名称 from CSD where 编号=1"));
        }

        [Fact]
        public void LoginTakesAdminAndRefusesAWrongPassword()
        {
            Assert.Empty(Ui.Run(() => LoginAs("admin", "admin")));
            Assert.Equal("admin", UserManage.UserName);
            Assert.Equal(8, UserManage.UserType);

            UserManage.UserName = null;
            Assert.Contains("用户名或密码错误！", Ui.Run(() => LoginAs("admin", "wrong")));
            Assert.Null(UserManage.UserName);

            Operator("操作员甲", "pw1", 0);
            LoginAs("操作员甲", "pw1");
            Assert.Equal(1, UserManage.UserType);
        }

        private static string[] GridNames(C1FlexGrid grid)
        {
            return Enumerable.Range(grid.Rows.Fixed, GridRecords(grid)).Select(r => grid[r, 12].ToString()).ToArray();
        }

        [Fact]
        public void MainWindowListsTheRosterWithItsCountLineAndAsksForRegistrationAfterTheFirstStart()
        {
            Db.Settings(18, false, false);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            Db.AddRecord("主表甲" + tag, DateTime.Now.AddYears(-3).ToString("yyyy-M-d"));
            Db.AddRecord("主表过期" + tag, DateTime.Now.AddYears(-19).ToString("yyyy-M-d"));
            LoginAs("admin", "admin");
            string regFile = Environment.SystemDirectory + "\\zaltaren.bin";
            File.Delete(regFile);

            formMain main = Ui.Show(new formMain());
            Assert.Equal("[某某单位]独生子女花名册管理系统", main.Text);
            C1FlexGrid grid = Ui.Field<C1FlexGrid>(main, "cfgHMC");
            string[] names = GridNames(grid);
            Assert.Contains("主表甲" + tag, names);
            Assert.DoesNotContain("主表过期" + tag, names);
            Assert.Equal("共有数据: " + names.Length + " 条(不包括已过期花名册用户)", Ui.Field<Label>(main, "label2").Text);
            Assert.Equal("父亲|姓名", grid[0, 3] + "|" + grid[1, 3]);
            Assert.True(File.Exists(regFile));
            Assert.Empty(Ui.Closed);
            Ui.Run(() => main.Close());
            Assert.True(main.IsDisposed);

            Db.AddRecord("主表乙" + tag, DateTime.Now.AddYears(-1).ToString("yyyy-M-d"));
            formMain again = Ui.Show(new formMain());
            Assert.IsType<form1Reg>(Ui.Closed.Single());
            Assert.Contains("主表乙" + tag, GridNames(Ui.Field<C1FlexGrid>(again, "cfgHMC")));
            Assert.Equal("共有数据: " + (names.Length + 1) + " 条(不包括已过期花名册用户)", Ui.Field<Label>(again, "label2").Text);
            Ui.Run(() => again.Dispose());
        }

        [Fact]
        public void BaseDataTablesAddChangeAndDeleteEntries()
        {
            foreach (string table in new[] { "CSD", "ZE", "jycs" })
            {
                string name = "新" + table;
                Ui.With(new formBaseInfo { tbName = table }, form =>
                {
                    DataGridView list = Ui.Field<DataGridView>(form, "dgvInfo");
                    Ui.Run(() =>
                    {
                        Ui.Field<TextBox>(form, "txtName").Text = name;
                        Ui.Call(form, "btnAdd_Click", null, EventArgs.Empty);
                    });
                    Assert.Equal("1", Db.Scalar("select count(*) from " + table + " where 名称='" + name + "'"));
                    Ui.Run(() =>
                    {
                        list.CurrentCell = list.Rows[list.Rows.Count - 1].Cells[1];
                        Ui.Field<TextBox>(form, "txtMemo").Text = "备注" + table;
                        Ui.Call(form, "btnEdit_Click", null, EventArgs.Empty);
                    });
                    Assert.Equal("备注" + table, Db.Scalar("select 备注 from " + table + " where 名称='" + name + "'"));
                    Ui.Run(() =>
                    {
                        list.CurrentCell = list.Rows[list.Rows.Count - 1].Cells[1];
                        Ui.Call(form, "btnDelete_Click", null, EventArgs.Empty);
                    });
                    Assert.Equal("0", Db.Scalar("select count(*) from " + table + " where 名称='" + name + "'"));
                });
            }
        }

        [Fact]
        public void OperatorsAreAddedWithAPasswordAndNoRights()
        {
            Db.Exec("delete from Users where 名称='新操作员'");
            Ui.With(new formBaseInfo { tbName = "Users" }, form =>
            {
                Assert.DoesNotContain(Ui.Field<DataGridView>(form, "dgvInfo").Rows.Cast<DataGridViewRow>(), r => "admin".Equals(r.Cells[1].Value));
                Ui.Run(() =>
                {
                    Ui.Field<TextBox>(form, "txtName").Text = "新操作员";
                    Ui.Field<TextBox>(form, "txtPwd").Text = "abc";
                    Ui.Call(form, "btnAdd_Click", null, EventArgs.Empty);
                });
            });
            DataTable user = Db.Rows("select 密码,添加,修改,删除,设置,打印 from Users where 名称='新操作员'");
            Assert.Equal(Encrypt("abc") + "|False|False|False|False|False", string.Join("|", user.Rows[0].ItemArray));
        }

        [Fact]
        public void RightsAreSetPerOperatorAndGuardTheMainWindowsActions()
        {
            int id = Operator("操作员乙", "pw2", 0);
            LoginAs("操作员乙", "pw2");
            Assert.False(UserManage.AllowEditbool("添加"));
            formMain main = new formMain();
            Assert.Contains("不能新增数据，请与管理员联系", Ui.Run(() => Ui.Call(main, "HMCAdd")));

            Ui.With(new formQianxian(), form =>
            {
                C1FlexGrid grid = Ui.Field<C1FlexGrid>(form, "cfgHMC");
                int row = Enumerable.Range(grid.Rows.Fixed, GridRecords(grid)).Single(r => grid[r, 1].ToString() == id.ToString());
                Ui.Run(() =>
                {
                    SelectRow(grid, row);
                    Ui.Field<CheckBox>(form, "chkAdd").Checked = true;
                    Ui.Field<CheckBox>(form, "chkPrint").Checked = true;
                    Ui.Call(form, "btnOK_Click", null, EventArgs.Empty);
                });
            });
            Assert.True(UserManage.AllowEditbool("添加"));
            Assert.True(UserManage.AllowEditbool("打印"));
            Assert.False(UserManage.AllowEditbool("删除"));
            Assert.Empty(Ui.Run(() => Ui.Call(main, "HMCAdd")));
            Assert.IsType<formHMCAdd>(Ui.Closed.Single());
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void PasswordChangeChecksTheOldPasswordAndTheRepeat()
        {
            int id = Operator("操作员丙", "old", 1);
            LoginAs("操作员丙", "old");
            Func<string, string, string, System.Collections.Generic.List<string>> change = (oldPwd, newPwd, again) => Ui.Run(() =>
            {
                Ui.With(new formChangPwd(), form =>
                {
                    Ui.Field<TextBox>(form, "txtOldPwd").Text = oldPwd;
                    Ui.Field<TextBox>(form, "txtNewPwd").Text = newPwd;
                    Ui.Field<TextBox>(form, "txtNewPwd2").Text = again;
                    Ui.Call(form, "btnOK_Click", null, EventArgs.Empty);
                });
            });
            Assert.Contains("原密码错误！", change("bad", "new", "new"));
            Assert.Contains("两次输入的新密码不一致！", change("old", "new", "other"));
            Assert.Equal(Encrypt("old"), Db.Scalar("select 密码 from Users where 编号=" + id));
            change("old", "new", "new");
            Assert.Equal(Encrypt("new"), Db.Scalar("select 密码 from Users where 编号=" + id));
        }

        [Fact]
        public void RecordAddSavesARosterRecordAndRefusesAnEmptyName()
        {
            LoginAs("admin", "admin");
            Action<string, string> fill = (name, born) =>
            {
                Ui.With(new formHMCAdd(), form =>
                {
                    Ui.Field<TextBox>(form, "txtFName").Text = "张父";
                    Ui.Field<TextBox>(form, "txtMName").Text = "李母";
                    Ui.Field<TextBox>(form, "txtName").Text = name;
                    Ui.Field<ComboBox>(form, "comSex").Text = "女";
                    Ui.Field<TextBox>(form, "txtJHSJ").Text = "2001-5-1";
                    Ui.Field<TextBox>(form, "txtCSSJ").Text = born;
                    Ui.Field<TextBox>(form, "txtFZSJ").Text = "2012-3-4";
                    Ui.Field<TextBox>(form, "txtJLYF").Text = "12";
                    Ui.Field<TextBox>(form, "txtJLJE").Text = "120.50";
                    Ui.Call(form, "btnSave_Click", null, EventArgs.Empty);
                });
            };
            Assert.Contains("姓名不能为空，请重新输入！", Ui.Run(() => fill("", "2010-6-1")));
            Assert.Contains("输入日期格式错误，请重新输入！", Ui.Run(() => fill("新增甲", "2010-13-45")));
            Assert.Equal("0", Db.Scalar("select count(*) from hmc where 姓名='新增甲'"));
            Ui.Run(() => fill("新增甲", "2010-6-1"));
            DataTable row = Db.Rows("select 父亲姓名,性别,出生时间,奖励金额,操作员 from hmc where 姓名='新增甲'");
            Assert.Equal("张父|女|2010-06-01|120.50|admin", row.Rows[0][0] + "|" + row.Rows[0][1] + "|" + ((DateTime) row.Rows[0][2]).ToString("yyyy-MM-dd") + "|" + row.Rows[0][3] + "|" + row.Rows[0][4]);
        }

        [Fact]
        public void RecordEditStoresTheChangedCellAndDeleteRemovesTheRecord()
        {
            Db.Settings(18, false, false);
            LoginAs("admin", "admin");
            int xh = Db.AddRecord("修改甲", "2015-1-1");
            int other = Db.AddRecord("修改乙", "2015-1-1");
            Ui.With(new formHMCModify(), form =>
            {
                C1FlexGrid grid = Ui.Field<C1FlexGrid>(form, "cfgHMC");
                Func<int, int> row = id => Enumerable.Range(grid.Rows.Fixed, GridRecords(grid)).Single(r => grid[r, 1].ToString() == id.ToString());
                Ui.Run(() => grid[row(xh), 3] = "改父名");
                Assert.Equal("改父名", Db.Scalar("select 父亲姓名 from hmc where 序号=" + xh));
                Ui.Run(() =>
                {
                    SelectRow(grid, row(xh));
                    Ui.Call(form, "tsDelete_Click", null, EventArgs.Empty);
                });
                Assert.Equal("0", Db.Scalar("select count(*) from hmc where 序号=" + xh));
                // the grid keeps the focus after the delete: later edits are still saved
                Ui.Run(() => grid[row(other), 3] = "删后改");
                Assert.Equal("删后改", Db.Scalar("select 父亲姓名 from hmc where 序号=" + other));
            });
        }

        private static void AssertFound(Form form, Action<Form> filter, params string[] names)
        {
            Ui.With(form, f =>
            {
                Ui.Run(() => filter(f));
                C1FlexGrid grid = Ui.Field<C1FlexGrid>(f, "cfgHMC");
                Assert.Equal(names, Enumerable.Range(grid.Rows.Fixed, GridRecords(grid)).Select(r => grid[r, 12].ToString()).OrderBy(n => n));
                Assert.Equal("共找到【" + names.Length + "】条数据，其中合计数据 奖励金额:￥" + (120.5m * names.Length).ToString("#.00") + "元", Ui.Field<ToolStripStatusLabel>(f, "tsInfo").Text);
            });
            Db.Settings(18, false, false);
        }

        private static void Pick(Form form, string combo, int value)
        {
            Ui.Field<ToolStripComboBox>(form, combo).ComboBox.SelectedValue = value;
        }

        // as a user types a name that is not in the list: no item is selected
        private static void Type(Form form, string combo, string text)
        {
            ComboBox box = Ui.Field<ToolStripComboBox>(form, combo).ComboBox;
            box.SelectedIndex = -1;
            box.Text = text;
        }

        private static void Find(Form form, string from, string to)
        {
            Ui.Field<ToolStripTextBox>(form, "tsBeginTime").Text = from;
            Ui.Field<ToolStripTextBox>(form, "tsEndTime").Text = to;
            Ui.Call(form, "tsFind_Click", null, EventArgs.Empty);
        }

        // the records every query form is run on, put in once
        private static readonly Lazy<int> QueryVillage = new Lazy<int>(() =>
        {
            int village = Db.Village("查询村" + Guid.NewGuid().ToString("N").Substring(0, 4));
            Db.AddRecord("查询甲", "2001-2-3", village, 2, 3, "2015-5-5");
            Db.AddRecord("查询乙", "2011-2-3", village, 4, 5, "2020-5-5");
            return village;
        });

        private static int QueryRecords()
        {
            Db.Settings(30, false, false);
            return QueryVillage.Value;
        }

        [Fact]
        public void QueryByVillageFindsItsRecords()
        {
            int village = QueryRecords();
            AssertFound(new formHMC(), f => Pick(f, "tcomcsq", village), "查询乙", "查询甲");
        }

        [Fact]
        public void QueryByOccupationFindsTheRecordsOfTheParentsOccupations()
        {
            int village = QueryRecords();
            AssertFound(new formZYType(), f =>
            {
                Pick(f, "tcomcsq", village);
                Pick(f, "tscomFather", 2);
                Pick(f, "tscomMather", 2);
                Ui.Call(f, "tsFind_Click", null, EventArgs.Empty);
            }, "查询甲");
            // a typed name that is in no list leaves that box out of the search, as an empty box does
            AssertFound(new formZYType(), f =>
            {
                Pick(f, "tcomcsq", village);
                Type(f, "tscomFather", "无此职业");
                Pick(f, "tscomMather", 4);
                Ui.Call(f, "tsFind_Click", null, EventArgs.Empty);
            }, "查询乙");
        }

        [Fact]
        public void QueryByBirthControlMethodFindsItsRecords()
        {
            int village = QueryRecords();
            AssertFound(new formJyWay(), f =>
            {
                Pick(f, "tcomcsq", village);
                Pick(f, "tscomjyway", 5);
                Ui.Call(f, "tsFind_Click", null, EventArgs.Empty);
            }, "查询乙");
            QueryRecords();
            AssertFound(new formJyWay(), f =>
            {
                Pick(f, "tcomcsq", village);
                Type(f, "tscomjyway", "无此措施");
                Ui.Call(f, "tsFind_Click", null, EventArgs.Empty);
            }, "查询乙", "查询甲");
        }

        [Fact]
        public void QueryByBirthDateFindsTheChildrenBornInThePeriod()
        {
            int village = QueryRecords();
            AssertFound(new formCSDatetime(), f =>
            {
                Pick(f, "tcomcsq", village);
                Find(f, "2010-1-1", "2012-1-1");
            }, "查询乙");
            AssertFound(new formCSDatetime(), f =>
            {
                Type(f, "tcomcsq", "无此村");
                Find(f, "2011-2-3", "2011-2-3");
            }, "查询乙");
        }

        [Fact]
        public void QueryByIssueDateFindsTheCertificatesIssuedInThePeriod()
        {
            int village = QueryRecords();
            AssertFound(new formBZDatetime(), f =>
            {
                Pick(f, "tcomcsq", village);
                Find(f, "2015-1-1", "2016-1-1");
            }, "查询甲");
            QueryRecords();
            AssertFound(new formBZDatetime(), f =>
            {
                Type(f, "tcomcsq", "无此村");
                Find(f, "2015-5-5", "2015-5-5");
            }, "查询甲");
        }

        [Fact]
        public void CombinedQueryFindsTheRecordsThatHoldTheText()
        {
            int village = QueryRecords();
            AssertFound(new formZHFind(), f =>
            {
                Pick(f, "tcomcsq", village);
                Ui.Field<ToolStripTextBox>(f, "tsText").Text = "乙";
                Ui.Call(f, "tsFind_Click", null, EventArgs.Empty);
            }, "查询乙");
        }
    }
}
