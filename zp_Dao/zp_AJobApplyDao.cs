/*
 * Admin-side reads and deletes of job applications. It lists one user's applications joined to the
 * posting and company, and removes applications by a list of IDs alone, whoever owns them.
 */
using System.Data.SqlClient;
using System.Data;

namespace zp_Dao
{
    /// <summary>
    /// 该文件（zp_AJobApplyDao）为管理后台使用，从Dao/zp_JobApplyDao.cs中复制过来。
    /// </summary>
    public class zp_AJobApplyDao
    {
        public DataSet GetJobApply(string user_ID)
        {
            // Applications whose posting or company row is missing drop out of the inner join; the
            // newest application comes first.
            sql = "select ja.ja_ID,ja.user_ID,com.com_Name,rel.rel_Name,ja.ja_ApplyTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobApply ja where ja.user_ID=@user_ID and ja.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by ja_ApplyTime desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            sda.Fill(ds, "zp_JobApply");
            sda.Dispose();
            return ds;
        }

        public bool Delete_JobApply(string ja_ID)
        {
            int result = 0;
            SqlParameter[] cmdParms;
            // "5,8" becomes "in (@ja_ID0,@ja_ID1)"; the result is true when any row was deleted.
            sql = "delete from zp_JobApply where ja_ID in (" + SqlInClause.Placeholders("@ja_ID", ja_ID, out cmdParms) + ")";
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms);
            return result > 0;
        }

        #region 全局变量
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
        #endregion
    }
}
