/*
 * Holds the logged-in user's session state in static fields and checks per-user permission columns
 * in Users.
 */
namespace solrevel
{
    using System;
    using System.Data;

    public static class UserManage
    {
        public static string UserName;
        public static string UserPwd;
        public static int UserType;
        public static int UserId;

        public static bool AllowEditbool(string right)
        {
            DataTable table = new DataEdit().TableEdit("select [" + right + "] from Users where 编号=" + UserId);
            // Returns true only for exactly one row whose value converts to true. A null value
            // gives an empty string, which makes ToBoolean throw.
            return table.Rows.Count == 1 && Convert.ToBoolean(table.Rows[0][0].ToString());
        }
    }
}
