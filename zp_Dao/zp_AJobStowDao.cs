/*
 * Admin-side counterpart for saved jobs. It lists one user's saved postings with company and
 * posting details, and deletes saved entries by an ID list regardless of which user owns them.
 */
using System.Data.SqlClient;
using System.Data;

namespace zp_Dao
{
    /// <summary>
    /// 该文件（zp_AJobStowDao）为管理后台使用，从Dao/zp_JobStowDao.cs中复制过来。
    /// </summary>
    public class zp_AJobStowDao
    {
        public DataSet GetJobStow(string user_ID)
        {
            // Inner joins drop saved entries whose posting or company no longer exists, and the
            // latest saves come first.
            sql = "select stow.js_ID,stow.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,stow.js_StowTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobStow stow where stow.user_ID=@user_ID and stow.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by js_StowTime desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            sda.Fill(ds, "zp_JobStow");
            sda.Dispose();
            return ds;
        }

        public bool Delete_JobStow(string js_ID)
        {
            int result = 0;
            SqlParameter[] cmdParms;
            // A list such as "2,6" becomes "in (@js_ID0,@js_ID1)"; the result is true when at
            // least one row was removed.
            sql = "delete from zp_JobStow where js_ID in (" + SqlInClause.Placeholders("@js_ID", js_ID, out cmdParms) + ")";
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms);
            return result > 0;
        }

        #region 全局变量
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
        #endregion
    }
}
