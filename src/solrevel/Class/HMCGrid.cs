/*
 * Fills a C1FlexGrid with roster rows from hmc joined to its lookup tables, narrowed by a filter
 * the caller supplies. It then lays out a two-row merged header and writes the record count and
 * reward total to a status label. Fragments from DateTimeManger are appended to the select list
 * and to the where clause. Whether the select-list fragment is empty decides how many grid columns
 * are shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace solrevel
{
    //查询窗体共用：加载花名册数据、两行表头、状态栏合计
    internal static class HMCGrid
    {
        public static void Load(C1FlexGrid grid, string where, ToolStripStatusLabel info)
        {
            // ze is joined twice, the second time as ze1, so the father's and mother's occupation
            // codes each resolve to a name. The caller's where text must begin with " and" because
            // it is appended after the join conditions.
            string sqlstr = "select 序号,CSD.名称 as 村社区单位,父亲姓名,父亲户籍地,ze.名称 as 父亲职业,母亲姓名,母亲户籍地,ze1.名称 as 母亲职业,联系电话,结婚时间,jycs.名称 as 节育措施,姓名,性别,出生时间,发证时间,证号,奖励月份,奖励金额,账户名称,账户编号,领款人" + DateTimeManger.ShowUserAndDate() + " from hmc,CSD,jycs,ze,ze as ze1 where csd.编号=hmc.村社区单位 and jycs.编号=hmc.节育措施 and ze.编号=hmc.父亲职业 and hmc.母亲职业=ze1.编号" + DateTimeManger.FindTimeStr() + where;
            DataTable dt = new DataEdit().TableEdit(sqlstr);
            // Twenty-one selected columns plus the grid's fixed column make 22. When
            // ShowUserAndDate returns text, two more columns, labelled 操作员 and 录入日期, make 24.
            int vcount = DateTimeManger.ShowUserAndDate().Trim().Length > 0 ? 24 : 22;
            grid.DataSource = dt;
            grid.Styles.Normal.WordWrap = true;
            grid.Cols.Count = vcount;
            grid.Rows.Fixed = 2;
            grid.AllowMerging = AllowMergingEnum.FixedOnly;
            grid.Rows[0].AllowMerging = true;
            grid.Rows[1].AllowMerging = true;
            //填充表头数据：第一行为分组标题，第二行为子标题，两行相同的列上下合并
            string[] row0 = "序号|序号|村社区单位|父亲|父亲|父亲|母亲|母亲|母亲|联系电话|结婚时间|节育措施|独生子女|独生子女|独生子女|独生子女|独生子女|奖励月份|奖励金额|帐户名称|账户编号|领款人|操作员|录入日期".Split('|');
            string[] row1 = "序号|序号|村社区单位|姓名|户籍地|职业|姓名|户籍地|职业|联系电话|结婚时间|节育措施|姓名|性别|出生时间|发证时间|证号|奖励月份|奖励金额|帐户名称|账户编号|领款人|操作员|录入日期".Split('|');
            for (int i = 0; i < vcount; i++)
            {
                // A column merges vertically when both of its header cells match, as with 联系电话.
                // Row-level merging joins equal neighbours, so the three 父亲 cells become one group
                // title.
                grid.Cols[i].AllowMerging = row0[i] == row1[i];
                grid[0, i] = row0[i];
                grid[1, i] = row1[i];
            }
            // Grid column 0 is the fixed column and column 1 holds 序号. Both stay hidden, which is
            // why each header array starts with two 序号 entries.
            grid.Cols[1].Visible = false;
            grid.Cols[0].Visible = false;
            grid.Styles.Fixed.TextAlign = TextAlignEnum.CenterCenter;   //设置头部文字居中
            grid.Styles.Fixed.BackColor = Color.White;
            for (int i = 1; i < vcount; i++)
            {
                grid.Cols[i].Style.TextAlign = TextAlignEnum.CenterCenter;
                grid.Cols[i].Style.Border.Color = grid.Styles.Fixed.Border.Color;
            }
            // Grid column k shows data column k-1, so these lines narrow 父亲职业, 母亲职业, 节育措施, 奖励月份
            // and 奖励金额.
            grid.Cols[5].Width = 35;
            grid.Cols[8].Width = 35;
            grid.Cols[11].Width = 35;
            grid.Cols[17].Width = 35;
            grid.Cols[18].Width = 40;
            decimal zze = 0, aa;
            foreach (DataRow dr in dt.Rows)
            {
                // Data column 17 is 奖励金额. Values that do not parse as a decimal are skipped
                // instead of stopping the total.
                if (decimal.TryParse(dr[17].ToString(), out aa))
                {
                    zze += aa;
                }
            }
            // The "#.00" format prints 1234.5 as 1234.50 and a zero total as .00.
            info.Text = dt.Rows.Count > 0 ? "共找到【" + dt.Rows.Count + "】条数据，其中合计数据 奖励金额:￥" + zze.ToString("#.00") + "元" : "未找到所需的数据！";
        }
    }
}
