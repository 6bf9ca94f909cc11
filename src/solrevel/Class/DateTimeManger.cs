namespace solrevel
{
    using System;
    using System.Data;

    public static class DateTimeManger
    {
        public static string FindTimeStr()
        {
            // Column 1 is allowguoqi and column 0 is year; both come from the single bgmc row with
            // unitID=1, which must exist.
            DataTable table = new DataEdit().TableEdit("select year,allowguoqi from bgmc where unitID=1");
            if (Convert.ToBoolean(table.Rows[0][1].ToString()))
            {
                return "";
            }
            int year = Convert.ToInt32(table.Rows[0][0].ToString());
            // The cutoff is today minus year years, written in the sortable "s" form
            // (yyyy-MM-ddTHH:mm:ss), so only people born after it pass.
            return " and 出生时间>'" + DateTime.Now.AddYears(-year).Date.ToString("s") + "'";
        }

        public static string ShowUserAndDate()
        {
            DataTable table = new DataEdit().TableEdit("select allowshowuserAndDate from bgmc where unitID=1");
            if (Convert.ToBoolean(table.Rows[0][0].ToString()))
            {
                // Callers test Trim().Length > 0 to learn whether these two extra columns are
                // being selected.
                return ",hmc.操作员,hmc.录入日期";
            }
            return "";
        }
    }
}
