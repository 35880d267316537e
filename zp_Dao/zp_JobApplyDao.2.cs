/*
 * Creates, refreshes, checks, lists and deletes job applications in zp_JobApply. Insert_JobApply
 * and Update_JobApply stamp the application with today's date as a yyyy-MM-dd string.
 * IsExistJobApply returns the id of an existing application for a user and posting, the value
 * Update_JobApply needs in Ja_ID. Deletion is always limited to the given user, and GetJobApply
 * returns the applications joined with posting and company, newest first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    /// <summary>
    /// 职位申请功能类
    /// </summary>
    public class zp_JobApplyDao
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
        /// <summary>
        /// 删除职位申请记录
        /// </summary>
        /// <param name="jobapply">zp_JobApply实体属性类</param>
        /// <param name="ja_ID">申请ID，多个以逗号分隔</param>
        /// <returns></returns>
        public bool Delete_JobApply(zp_JobApply jobapply, string ja_ID)
        {
            int flag = 0;
            // The user_ID condition is always present, so rows of other users are never deleted
            // even if their ids are listed.
            sql = "delete from zp_JobApply where user_ID=@user_ID";
            SqlParameter spUserID = new SqlParameter("@user_ID", jobapply.User_ID);
            List<SqlParameter> sps = new List<SqlParameter>();
            sps.Add(spUserID);
            // Split always returns at least one element, so exactly one of the two branches runs.
            string[] str = ja_ID.Split(',');
            if (str.Length == 1)
            {
                // A single id is bound as given, without trimming.
                sql += " and ja_ID=@ja_ID";
                sps.Add(new SqlParameter("@ja_ID", ja_ID));
            }
            else if (str.Length > 1)
            {
                // "3,8" adds @ja_ID0 = "3" and @ja_ID1 = "8" after @user_ID, giving "... and ja_ID
                // in (@ja_ID0,@ja_ID1)".
                string[] names = new string[str.Length];
                for (int i = 0; i < str.Length; i++)
                {
                    names[i] = "@ja_ID" + i;
                    sps.Add(new SqlParameter(names[i], str[i].Trim()));
                }
                sql += " and ja_ID in (" + string.Join(",", names) + ")";
            }
            flag = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps.ToArray());
            // True if at least one of the user's applications was deleted.
            return flag > 0;
        }
        /// <summary>
        /// 添加职位申请
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public bool Insert_JobApply(zp_JobApply jobapply)
        {
            sql = "insert into zp_JobApply (user_ID,cuser_ID,rel_ID,ja_ApplyTime) values(@user_ID,@cuser_ID,@rel_ID,@ja_ApplyTime)";
            SqlParameter[] sps ={
                                    new SqlParameter("@user_ID",jobapply.User_ID),
                                    new SqlParameter("@cuser_ID",jobapply.Cuser_ID),
                                    new SqlParameter("@rel_ID",jobapply.Rel_ID),
                                    new SqlParameter("@ja_ApplyTime",DateTime.Now.ToString("yyyy-MM-dd"))          
                               };

            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps) > 0;
        }
     
        /// <summary>
        /// 更新职位申请时间
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public bool Update_JobApply(zp_JobApply jobapply)
        {
           // Overwrites user_ID and rel_ID from the object as well as resetting the date to today;
           // the row is matched by ja_ID only.
           sql = "update zp_JobApply set user_ID=@user_ID,rel_ID=@rel_ID,ja_ApplyTime=@ja_ApplyTime where ja_ID=@ja_ID";
           SqlParameter[] sps ={
                               new SqlParameter("@user_ID",jobapply.User_ID),
                               new SqlParameter("@rel_ID",jobapply.Rel_ID),
                               new SqlParameter("@ja_ApplyTime",DateTime.Now.ToString("yyyy-MM-dd")), 
                               new SqlParameter("@ja_ID",jobapply.Ja_ID)
                              };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps) > 0;
        }
        
        /// <summary>
        /// 判断是否已存在职位申请记录
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public int IsExistJobApply(zp_JobApply jobapply)
        {
            int resid = 0;
            // Returns the ja_ID of the first matching row, or 0 when the user has not applied to
            // that posting.
            sql = "select ja_ID,user_ID,rel_ID,ja_ApplyTime from zp_JobApply where user_ID=@user_ID and rel_ID=@rel_ID";
            SqlParameter[] sps ={
                               new SqlParameter("@user_ID",jobapply.User_ID),
                               new SqlParameter("@rel_ID",jobapply.Rel_ID)
                             };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, sps);
            if (dr.Read())
            {
                resid = Convert.ToInt32(dr["ja_ID"].ToString());
            }
            dr.Close();
            dr.Dispose();
            return resid;
        }
        
        /// <summary>
        /// 查找个人所有职位申请列表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobApply(string user_ID)
        {
            // Like the list in zp_AJobApplyDao but also returns com_ID and rel_ID; inner joins
            // leave out applications whose posting or company is gone.
            sql = "select ja.ja_ID,ja.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,ja.ja_ApplyTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobApply ja where ja.user_ID=@user_ID and ja.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by ja_ApplyTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_JobApply");
            da.Dispose();
            return ds;
        }
    }
}
