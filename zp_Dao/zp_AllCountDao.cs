/*
 * Bumps view counters for companies, trades, postings and resumes, with one UPDATE per call
 * through SqlHelper.
 */
using System.Data.SqlClient;
using System.Data;
using zp_Model;

namespace zp_Dao
{
    public class zp_AllCountDao
    {

        public bool ComCount(string com_ID)
        {
            // The increment happens inside the UPDATE itself, so the database computes the new
            // value instead of the application reading it and writing it back. The result is true
            // only when a row with that com_ID exists.
            sql = "update zp_Company set com_Count=com_Count+1 where com_ID=@com_ID";
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@com_ID", com_ID)) > 0;
        }

        public bool TradeCount(string trade_ID)
        {
            // Trades follow the same pattern, and the result is false when no row matches the ID.
            sql = "update zp_Trade set trade_count=trade_count+1 where trade_ID=@trade_ID";
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@trade_ID", trade_ID)) > 0;
        }

        public bool RelCount(string rel_ID)
        {
            sql = "update zp_ReleaseJob set rel_Count=rel_Count+1 where rel_ID=@rel_ID";
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@rel_ID", rel_ID)) > 0;
        }
        public bool ResCount(string res_ID)
        {
            sql = "update zp_Resume set res_Count=res_Count+1 where res_ID=@res_ID";
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@res_ID", res_ID)) > 0;
        }

        #region 全局变量
        private string sql = "";
        #endregion
    }
}
