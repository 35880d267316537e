/*
 * Data access for job applications on the user-facing site: apply, refresh, check, list and
 * delete. Deletes are always limited to the calling user's rows. They use either an equality test
 * or a parameterised IN list, depending on how many IDs were given. Dates are written as
 * yyyy-MM-dd strings of the current day. Each method sets the shared sql field before executing,
 * and the listing fills a DataSet through an adapter on the connection string read at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace zp_Dao
{
    /// <summary>
    /// 职位申请数据层处理类
    /// </summary>
    public class zp_JobApplyDao
    {
        /// <summary>
        /// 根据ja_ID,user_ID删除
        /// </summary>
        /// <param name="jobapply"></param>
        /// <param name="ja_ID"></param>
        /// <returns></returns>
        public bool Delete_JobApply(zp_Model.zp_JobApply jobapply, string ja_ID)
        {
            int result = 0;
            // The user_ID condition is always present, so IDs belonging to other users are
            // ignored.
            sql = "delete from zp_JobApply where user_ID=@user_ID";
            SqlParameter sp1 = new SqlParameter("@user_ID", jobapply.User_ID);
            SqlParameter sp2 = new SqlParameter();
            SqlParameter[] inParams = new SqlParameter[0];
            // ja_ID must not be null. Split always returns at least one element, so one of the two
            // branches below runs.
            string[] jaID = ja_ID.Split(new char[] { ',' });
            if (jaID.Length == 1)
            {
                // A single ID gets a plain equality test against the whole string, for example
                // "12".
                sql = sql + " and ja_ID=@ja_ID";
                sp2 = new SqlParameter("@ja_ID", ja_ID);
            }
            else if (jaID.Length > 1)
            {
                // Several IDs such as "3,7" give "and ja_ID in (@ja_ID0,@ja_ID1)", and the
                // numbered parameters are appended after @user_ID below.
                sql = sql + " and ja_ID in (" + SqlInClause.Placeholders("@ja_ID", ja_ID, out inParams) + ")";
                sp2 = new SqlParameter("@ja_ID", ja_ID);
            }
            // sp1 and sp2 are always passed, followed by the numbered parameters, which stay empty
            // for a single ID.
            List<SqlParameter> cmdParams = new List<SqlParameter>(new SqlParameter[] { sp1, sp2 });
            cmdParams.AddRange(inParams);
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParams.ToArray());
            return result > 0;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public bool Insert_JobApply(zp_Model.zp_JobApply jobapply)
        {
            sql = "insert into zp_JobApply (user_ID,cuser_ID,rel_ID,ja_ApplyTime) values(@user_ID,@cuser_ID,@rel_ID,@ja_ApplyTime)";
            SqlParameter[] cmdParms = {new SqlParameter("@user_ID",jobapply.User_ID),
                                       new SqlParameter("@cuser_ID",jobapply.Cuser_ID),
                                       new SqlParameter("@rel_ID",jobapply.Rel_ID),
                                       new SqlParameter("@ja_ApplyTime",DateTime.Now.ToString("yyyy-MM-dd"))};
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms) > 0;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public bool Update_JobApply(zp_Model.zp_JobApply jobapply)
        {
            // The row is keyed by ja_ID alone. user_ID and rel_ID are overwritten from the model,
            // and the apply time is reset to today.
            sql = "update zp_JobApply set user_ID=@user_ID,rel_ID=@rel_ID,ja_ApplyTime=@ja_ApplyTime where ja_ID=@ja_ID";
            SqlParameter[] cmdParms = {   new SqlParameter("@user_ID",jobapply.User_ID),
                                          new SqlParameter("@rel_ID",jobapply.Rel_ID),
                                          new SqlParameter("@ja_ApplyTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                          new SqlParameter("@ja_ID",jobapply.Ja_ID)};
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms) > 0;
        }

        /// <summary>
        /// 判断是否已经申请该职位
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public int IsExistJobApply(zp_Model.zp_JobApply jobapply)
        {
            // Returns the ja_ID of the first matching row, or 0 when this user has not applied for
            // the job; the row's ja_ApplyTime is handed back in jobapply.
            int ja_ID = 0;
            sql = "select ja_ID,user_ID,rel_ID,ja_ApplyTime from zp_JobApply where user_ID=@user_ID and rel_ID=@rel_ID";
            SqlParameter[] cmdParms = { new SqlParameter("@user_ID", jobapply.User_ID),
                                        new SqlParameter("@rel_ID", jobapply.Rel_ID)};
            SqlDataReader sodr = SqlHelper.ExecuteReader(sql, CommandType.Text, cmdParms);
            if (sodr.Read())
            {
                ja_ID = Convert.ToInt32(sodr["ja_ID"].ToString());
                jobapply.Ja_ApplyTime = sodr["ja_ApplyTime"].ToString();
            }
            // The reader is closed whether or not a row was found; when there is no row the model
            // keeps its previous Ja_ApplyTime.
            sodr.Close();
            sodr.Dispose();
            return ja_ID;
        }

        /// <summary>
        /// 根据用户名检索申请情况
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobApply(string user_ID)
        {
            // Unlike the admin listing, com_ID and rel_ID are included; inner joins drop
            // applications whose posting or company is gone.
            sql = "select ja.ja_ID,ja.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,ja.ja_ApplyTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobApply ja where ja.user_ID=@user_ID and ja.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by ja_ApplyTime desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            sda.Fill(ds, "zp_JobApply");
            sda.Dispose();
            return ds;
        }

        #region 全局变量
        string sql = "";
        string con = GetConnectionStringDao.GetConn();
        #endregion
    }
}
