/*
 * Keeps each user's favourite job postings in zp_JobStow. Methods add, find, re-date, delete and
 * list them, and the list is joined with company and job details. Every statement except the
 * listing goes through SqlHelper with named parameters, and a write succeeds when SqlHelper
 * returns a positive count. Insert_JobStow, IsExistJobStow and Update_JobStow all key on the same
 * user_ID and rel_ID pair, while deletion keys on user_ID plus js_ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    /// <summary>
    /// 职位收藏功能类
    /// </summary>
    public class zp_JobStowDao
    {
        /// <summary>
        /// Each method overwrites this before using it, so its value only matters inside one call.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Read once when the object is built; only GetJobStow uses it, since the other methods
        /// hand their SQL to SqlHelper.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 删除职位收藏记录
        /// </summary>
        /// <param name="jobstow">zp_JobStow实体属性类</param>
        /// <param name="js_ID">收藏ID，多个以逗号分隔</param>
        /// <returns></returns>
        public bool Delete_JobStow(zp_JobStow jobstow, string js_ID)
        {
            int flag = 0;
            // The user_ID filter stays in every form of the statement, so ids belonging to another
            // user are never removed.
            sql = "delete from zp_JobStow where user_ID=@user_ID";
            SqlParameter spUserID = new SqlParameter("@user_ID", jobstow.User_ID);
            List<SqlParameter> sps = new List<SqlParameter>();
            sps.Add(spUserID);
            // Split always returns at least one element, so an empty js_ID takes the single-id
            // branch with an empty value; a null js_ID throws here, before any SQL runs.
            string[] str = js_ID.Split(',');
            if (str.Length == 1)
            {
                // The single value is bound exactly as passed, without the Trim applied in the
                // batch branch.
                sql += " and js_ID=@js_ID";
                sps.Add(new SqlParameter("@js_ID", js_ID));
            }
            else if (str.Length > 1)
            {
                string[] names = new string[str.Length];
                for (int i = 0; i < str.Length; i++)
                {
                    // Each id gets its own parameter, which keeps the values out of the SQL text.
                    // For "3, 5" this binds @js_ID0='3' and @js_ID1='5' and appends " and js_ID in
                    // (@js_ID0,@js_ID1)".
                    names[i] = "@js_ID" + i;
                    sps.Add(new SqlParameter(names[i], str[i].Trim()));
                }
                sql += " and js_ID in (" + string.Join(",", names) + ")";
            }
            flag = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps.ToArray());
            return flag > 0;
        }
        /// <summary>
        /// 添加职位收藏
        /// </summary>
        /// <param name="jobstow"></param>
        /// <returns></returns>
        public bool Insert_JobStow(zp_JobStow jobstow)
        {
            // Only the date is stored, so two favourites saved on the same day get the same
            // js_StowTime and have no set order between them in GetJobStow.
            sql = "insert into zp_JobStow (user_ID,cuser_ID,rel_ID,js_StowTime) values(@user_ID,@cuser_ID,@rel_ID,@js_StowTime)";
            SqlParameter[] sps ={
                                    new SqlParameter("@user_ID",jobstow.User_ID),
                                    new SqlParameter("@cuser_ID",jobstow.Cuser_ID),
                                    new SqlParameter("@rel_ID",jobstow.Rel_ID),
                                    new SqlParameter("@js_StowTime",DateTime.Now.ToString("yyyy-MM-dd"))          
                               };

            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps) > 0;
        }

        /// <summary>
        /// 判断是否已存在职位收藏记录
        /// </summary>
        /// <param name="jobstow"></param>
        /// <returns></returns>
        public bool IsExistJobStow(zp_JobStow jobstow)
        {           
           int resid=0;   
            sql = "select js_ID,user_ID,rel_ID,js_StowTime from zp_JobStow where user_ID=@user_ID and rel_ID=@rel_ID";
           SqlParameter[] sps ={
                              new SqlParameter("@user_ID",jobstow.User_ID),
                              new SqlParameter("@rel_ID",jobstow.Rel_ID) 
                            };
           
           SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, sps);
           if (dr.Read())
           {
              // Only the first matching row is checked. A js_ID that reads as 0 counts as no
              // record, and a non-numeric value makes Convert.ToInt32 throw.
              resid= Convert.ToInt32(dr["js_ID"].ToString());
              if (resid != 0)
              {
                 dr.Close();
                 dr.Dispose();
                 return true;
              }
           }
           dr.Close();
           dr.Dispose();
           return false;
      } 
           
        
        /// <summary>
        /// 更新职位收藏时间
        /// </summary>
        /// <param name="jobstow"></param>
        /// <returns></returns>
        public bool Update_JobStow(zp_JobStow jobstow)
        {
            // Refreshes the date on every row for this user and posting; it returns false when no
            // such row exists and never creates one.
            sql = "update zp_JobStow set js_StowTime=@js_StowTime where user_ID=@user_ID and rel_ID=@rel_ID";
            SqlParameter[] sps ={
                                new SqlParameter("@js_StowTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                new SqlParameter("@user_ID",jobstow.User_ID),
                                new SqlParameter("@rel_ID",jobstow.Rel_ID)
                                };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps) > 0;
        
        }
        
        /// <summary>
        /// 查找个人所有职位收藏列表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobStow(string user_ID)
        {
            // Inner joins drop favourites whose posting, or whose posting's company, has no
            // matching row. When compared as text, the yyyy-MM-dd dates sort newest first.
            sql = "select stow.js_ID,stow.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,stow.js_StowTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobStow stow where stow.user_ID=@user_ID and stow.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by js_StowTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();          
            // Fill opens and closes the connection itself; the rows go into a table named
            // zp_JobStow inside the returned DataSet.
            da.Fill(ds, "zp_JobStow");
            da.Dispose();
            return ds;
        }
    }
}
