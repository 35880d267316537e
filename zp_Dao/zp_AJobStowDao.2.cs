/*
 * Reads and deletes a job seeker's saved job postings. GetJobStow joins each bookmark to its
 * posting and company, returning both ids along with the names, newest bookmark first;
 * Delete_JobStow takes a comma-separated id list and deletes every listed bookmark in one
 * statement.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    /// <summary>
    /// 职位收藏功能类  
    /// </summary>
    public class zp_AJobStowDao
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
        /// <summary>
        /// 查找个人所有职位收藏列表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobStow(string user_ID)
        {
            // Inner joins leave out bookmarks whose posting or company no longer exists.
            sql = "select stow.js_ID,stow.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,stow.js_StowTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobStow stow where stow.user_ID=@user_ID and stow.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by js_StowTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_JobStow");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 删除已收藏记录
        /// </summary>
        /// <param name="js_ID"></param>
        /// <returns></returns>
        public bool Delete_JobStow(string js_ID)
        {
            int flag = 0;
            // Each trimmed id gets its own parameter, so "3,9" yields in (@js_ID0,@js_ID1);
            // deletion matches ids only, not the owner.
            string[] str = js_ID.Split(',');
            string[] names = new string[str.Length];
            SqlParameter[] sps = new SqlParameter[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                names[i] = "@js_ID" + i;
                sps[i] = new SqlParameter(names[i], str[i].Trim());
            }
            sql = "delete from zp_JobStow where js_ID in (" + string.Join(",", names) + ")";
            flag = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps);
            // True if at least one bookmark was deleted.
            return flag > 0;
        }
    }
}
