/*
 * Reads and deletes a job seeker's job applications. GetJobApply joins each application to its
 * posting and that posting's company and returns them newest first; Delete_JobApply removes any
 * number of applications given as a comma-separated id list, binding one parameter per id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    /// <summary>
    /// 职位申请功能类
    /// </summary>
    public class zp_AJobApplyDao
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
     
        /// <summary>
        /// 查找个人所有职位申请列表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobApply(string user_ID)
        {
            // Inner joins leave out applications whose posting or company row no longer exists.
            sql = "select ja.ja_ID,ja.user_ID,com.com_Name,rel.rel_Name,ja.ja_ApplyTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobApply ja where ja.user_ID=@user_ID and ja.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by ja_ApplyTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_JobApply");
            da.Dispose();
            return ds;
        }
        /// <summary>
        /// 删除职位申请记录
        /// </summary>
        /// <param name="ja_ID"></param>
        /// <returns></returns>
        public bool Delete_JobApply(string ja_ID)
        {
            int flag = 0;
            // "4, 7" becomes @ja_ID0 = "4" and @ja_ID1 = "7" with the clause in (@ja_ID0,@ja_ID1);
            // the ids are not checked against any user.
            string[] str = ja_ID.Split(',');
            string[] names = new string[str.Length];
            SqlParameter[] sps = new SqlParameter[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                names[i] = "@ja_ID" + i;
                sps[i] = new SqlParameter(names[i], str[i].Trim());
            }
            sql = "delete from zp_JobApply where ja_ID in (" + string.Join(",", names) + ")";
            flag = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps);
            // True if at least one application was deleted.
            return flag > 0;
        }
    }
}
