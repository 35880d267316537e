/*
 * Turns a comma-separated ID string into numbered parameters for an SQL IN clause; callers embed
 * the returned names in their statement and pass the matching array.
 */
using System;
using System.Data.SqlClient;

namespace zp_Dao
{
    /// <summary>
    /// 将逗号分隔的ID列表转换为参数化的IN子句
    /// </summary>
    internal static class SqlInClause
    {
        /// <summary>
        /// 为每个ID生成一个参数，返回以逗号分隔的参数名
        /// </summary>
        /// <param name="name">参数名前缀</param>
        /// <param name="idList">逗号分隔的ID列表</param>
        /// <param name="parms">生成的参数</param>
        /// <returns></returns>
        public static string Placeholders(string name, string idList, out SqlParameter[] parms)
        {
            // Null counts as empty, which still splits into one element; "1, 2" with "@x" returns
            // "@x0,@x1" with the values "1" and "2".
            string[] ids = (idList ?? "").Split(new char[] { ',' });
            string[] names = new string[ids.Length];
            parms = new SqlParameter[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = name + i;
                parms[i] = new SqlParameter(names[i], ids[i].Trim());
            }
            return string.Join(",", names);
        }
    }
}
