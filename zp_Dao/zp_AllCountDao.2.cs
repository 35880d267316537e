/*
 * Adds one to the visit counter of a company, trade, job posting or resume, each identified by a
 * string id. Every method is a single parameterised UPDATE that computes column+1 in the database
 * rather than reading the value and writing it back, and returns true only when some row with that
 * id was updated.
 */
using System.Data.SqlClient;
using System.Data;
using zp_Model;

namespace zp_Dao
{
    /// <summary>
    /// 企业、行业、职位、简历访问量数量加1的操作
    /// </summary>
    public class zp_AllCountDao
    {
        private string sql = "";
        
        #region "公司访问数量"
        /// <summary>
        /// 公司访问数量加1
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public bool ComCount(string com_ID)
        {
            sql="update zp_Company set com_Count=com_Count+1 where com_ID=@com_ID";
            // An unknown com_ID updates nothing and returns false; a NULL com_Count stays NULL,
            // since NULL+1 is NULL, yet the row still counts as updated.
            return SqlHelper.ExecuteNonQuery(sql,CommandType.Text,new SqlParameter("@com_ID",com_ID))>0;
        }
        #endregion
        #region"行业访问数量"
        /// <summary>
        /// 行业访问量加1
        /// </summary>
        /// <param name="trade_ID"></param>
        /// <returns></returns>
        public bool TradeCount(string trade_ID)
        {
            // Same pattern for a trade's trade_count.
            sql = "update zp_Trade set trade_count=trade_count+1 where trade_ID=@trade_ID";
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@trade_ID", trade_ID)) > 0;
        }
        
        #endregion
        #region"职位访问量加1"
        /// <summary>
         /// 职位访问量加1
         /// </summary>
         /// <param name="rel_ID"></param>
         /// <returns></returns>
         public bool RelCount(string rel_ID)
         {
             // Same pattern for a job posting's rel_Count.
             sql = "update zp_ReleaseJob set rel_Count=rel_Count+1 where rel_ID=@rel_ID";
             return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@rel_ID", rel_ID)) > 0;
         }
        #endregion
        #region"简历访问量加1"
        /// <summary>
        /// 简历访问量加1
        /// </summary>
        /// <param name="res_ID"></param>
        /// <returns></returns>
         public bool ResCount(string res_ID)
         {
             // Same pattern for a resume's res_Count.
             sql = "update zp_Resume set res_Count=res_Count+1 where res_ID=@res_ID";
             return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@res_ID", res_ID)) > 0;
         }
        #endregion
    }
}
