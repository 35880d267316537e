/*
 * Stores and reads the work-experience entries of résumés in zp_ResumeJobExperience.
 * Insert_JobExperience adds an entry, and Select_ResExperienceID finds a résumé's highest exp_ID.
 * GetResJobExpByResID lists entries with trade, property and size names joined in, and
 * GetResJobExpByExpID maps one entry into an object. Update and delete call ResEditTime before
 * their own statement, so two statements run per call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using zp_Model;

namespace zp_Dao
{
    /// <summary>
    /// Data access for the work-experience entries of a résumé. Update and delete also stamp the
    /// résumé's edit date.
    /// </summary>
    public class zp_ResumeJobExperienceDao
    {
        /// <summary>
        /// Holds the statement of the method now running; each instance method assigns it before
        /// use.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Connection string read once per instance. Within this class only the adapter in
        /// GetResJobExpByResID uses it, and every other method goes through SqlHelper.
        /// </summary>
        string con = GetConnectionStringDao.GetConn();
        #region 添加工作经验    
        /// <summary>
        /// Unlike update and delete, insert leaves the résumé's edit date unchanged. All thirteen
        /// values come straight from resJobExp, and exp_ID is not in the column list.
        /// </summary>
        public bool Insert_JobExperience(zp_ResumeJobExperience resJobExp)
        {
            int result = 0;
            sql = "insert into zp_ResumeJobExperience(user_ID,res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,trade_ID,pro_ID,size_ID,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason) values(@user_ID,@res_ID,@exp_BeginTime,@exp_EndTime,@exp_CompanyName,@trade_ID,@pro_ID,@size_ID,@exp_CompanyAddress,@exp_Part,@exp_Job,@exp_Des,@exp_Reason)";
            SqlParameter[] param ={ 
                                    new SqlParameter("@user_ID",resJobExp.User_ID ),
                                    new SqlParameter("@res_ID", resJobExp.Res_ID),
                                    new SqlParameter("@exp_BeginTime",resJobExp.Exp_BeginTime ),
                                    new SqlParameter("@exp_EndTime", resJobExp.Exp_EndTime),
                                    new SqlParameter("@exp_CompanyName",resJobExp.Exp_CompanyName ),
                                    new SqlParameter("@trade_ID",resJobExp.Trade_ID ),
                                    new SqlParameter("@pro_ID",resJobExp.Pro_ID ),
                                    new SqlParameter("@size_ID",resJobExp.Size_ID ),
                                    new SqlParameter("@exp_CompanyAddress",resJobExp.Exp_CompanyAddress ),
                                    new SqlParameter("@exp_Part",resJobExp.Exp_Part ),
                                    new SqlParameter("@exp_Job",resJobExp.Exp_Job ),
                                    new SqlParameter("@exp_Des",resJobExp.Exp_Des ),
                                    new SqlParameter("@exp_Reason",resJobExp.Exp_Reason)
                                  };
            // True only when the insert affected at least one row.
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);
            return result > 0;
        }
        #endregion 添加工作经验

        #region 根据简历ID返回exp_ID
        /// <summary>
        /// 根据简历ID返回exp_ID
        /// </summary>
        /// <param name="resJobExp"></param>
        /// <returns></returns>
        public string Select_ResExperienceID(zp_ResumeJobExperience resJobExp)
        {
            // Returns the highest exp_ID for the résumé, or "" when it has no entries. Highest
            // means the largest ID, not the latest date.
            string exp_ID = "";
            sql = "select top 1 exp_ID from zp_ResumeJobExperience where res_ID=@res_ID order by exp_ID desc";
            SqlParameter[] param ={ 
                                    new SqlParameter("@res_ID", resJobExp.Res_ID)
                                  };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, param);
            if (dr.Read())
            {
                exp_ID = dr["exp_ID"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return exp_ID;
        }
        #endregion

        #region 获取该简历下的工作经验
        /// <summary>
        /// 通过resumeID获取该简历的工作经验
        /// </summary>
        /// <param name="resumeID"></param>
        /// <returns></returns>
        public DataSet GetResJobExpByResID(string resumeID)
        {
            // Inner joins drop entries whose trade_ID, pro_ID or size_ID has no lookup row.
            // Unqualified columns like res_ID must stay unique across the joined tables, or SQL
            // Server rejects them as ambiguous. Results are newest first by exp_ID.
            SqlDataAdapter da = new SqlDataAdapter("select exp_ID,res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,t.trade_ID,t.trade_Name,p.pro_ID,p.pro_Name,s.size_ID,s.size_Name,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason  from zp_ResumeJobExperience,zp_Trade t,zp_CompanyPorperty p,zp_CompanySize s where res_ID=@res_ID and t.trade_ID=zp_ResumeJobExperience.trade_ID and p.pro_ID=zp_ResumeJobExperience.Pro_ID and s.size_ID=zp_ResumeJobExperience.size_ID order by exp_ID desc", con);
            // resumeID is sent as a string parameter; a résumé with no entries yields an empty
            // table named zp_ResumeJobExperience.
            da.SelectCommand.Parameters.AddWithValue("@res_ID", resumeID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ResumeJobExperience");
            da.Dispose();
            return ds;
        }
        #endregion
        #region 获取工作经验详细信息
        public zp_ResumeJobExperience GetResJobExpByExpID(string exp_ID)
        {
            // exp_ID and user_ID are not selected, so Exp_ID and User_ID of the returned object
            // are never set from the row.
            sql = "select res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,trade_ID,pro_ID,size_ID,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason  from zp_ResumeJobExperience where exp_ID=@exp_ID";
            SqlParameter[] param ={ 
                                   new SqlParameter("@exp_ID", exp_ID)
                                  };

            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, param);
            // Returns null when no row matches, unlike GetJobLetterByID, which returns an empty
            // object.
            zp_ResumeJobExperience resumeJobExp = null;
            if (dr != null && dr.HasRows)
            {
                dr.Read();
                resumeJobExp = new zp_ResumeJobExperience();
                // A NULL in res_ID, trade_ID, pro_ID or size_ID becomes "" after ToString, and
                // Convert.ToInt32 then throws FormatException.
                resumeJobExp.Res_ID = Convert.ToInt32(dr["res_ID"].ToString());
                // Begin and end times are kept as the text the reader gives for each column value.
                resumeJobExp.Exp_BeginTime = dr["exp_BeginTime"].ToString();
                resumeJobExp.Exp_EndTime = dr["exp_EndTime"].ToString();
                resumeJobExp.Exp_CompanyName = dr["exp_CompanyName"].ToString();
                resumeJobExp.Trade_ID = Convert.ToInt32(dr["trade_ID"].ToString());
                resumeJobExp.Pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                resumeJobExp.Size_ID = Convert.ToInt32(dr["size_ID"].ToString());
                resumeJobExp.Exp_CompanyAddress = dr["exp_CompanyAddress"].ToString();
                resumeJobExp.Exp_Part = dr["exp_Part"].ToString();
                resumeJobExp.Exp_Job = dr["exp_Job"].ToString();
                resumeJobExp.Exp_Des = dr["exp_Des"].ToString();
                resumeJobExp.Exp_Reason = dr["exp_Reason"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return resumeJobExp;
        }
        #endregion
        #region 修改工作经验
        /// <summary>
        /// 修改工作经验
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public bool Update_JobExperience(zp_ResumeJobExperience exp)
        {
            int result = 0;
            // res_ID is rewritten too, so an entry can move to another résumé; only that new
            // résumé gets its edit date stamped.
            sql = "update zp_ResumeJobExperience set res_ID=@res_ID,exp_BeginTime=@exp_BeginTime,exp_EndTime=@exp_EndTime,exp_CompanyName=@exp_CompanyName,trade_ID=@trade_ID,pro_ID=@pro_ID,size_ID=@size_ID,exp_CompanyAddress=@exp_CompanyAddress,exp_Part=@exp_Part,exp_Job=@exp_Job,exp_Des=@exp_Des,exp_Reason=@exp_Reason where exp_ID=@exp_ID";
            SqlParameter[] param ={ 
                                    new SqlParameter("@res_ID",exp.Res_ID ),
                                    new SqlParameter("@exp_BeginTime",exp.Exp_BeginTime ),
                                    new SqlParameter("@exp_EndTime",exp.Exp_EndTime ),
                                    new SqlParameter("@exp_CompanyName",exp.Exp_CompanyName ),
                                    new SqlParameter("@trade_ID",exp.Trade_ID ),
                                    new SqlParameter("@pro_ID",exp.Pro_ID ),
                                    new SqlParameter("@size_ID",exp.Size_ID ),
                                    new SqlParameter("@exp_CompanyAddress",exp.Exp_CompanyAddress ),
                                    new SqlParameter("@exp_Part",exp.Exp_Part ),
                                    new SqlParameter("@exp_Job",exp.Exp_Job ),
                                    new SqlParameter("@exp_Des",exp.Exp_Des ),
                                    new SqlParameter("@exp_Reason",exp.Exp_Reason ),
                                    new SqlParameter("@exp_ID", exp.Exp_ID)
                                  };
            // The edit date is written first, as a separate statement outside any transaction. It
            // therefore changes even if the update below matches no row or fails. It stamps the
            // résumé given by exp.Res_ID.
            ResEditTime(exp);
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);
            return result > 0;
        }
        #endregion
        #region 删除工作经验
        public bool Delete_JobExperience(zp_ResumeJobExperience resjobexp)
        {
            int result = 0;
            sql = "delete from zp_ResumeJobExperience where exp_ID=@exp_ID";
            // Stamps the résumé given by resjobexp.Res_ID, so callers must set Res_ID as well as
            // Exp_ID.
            ResEditTime(resjobexp);
            SqlParameter pa = new SqlParameter("@exp_ID", resjobexp.Exp_ID);
            // Returns false when no entry has that exp_ID, although the edit date was already
            // stamped above.
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pa);
            return result > 0;
        }
        #endregion
        /// <summary>
        /// Uses a local sql variable, so the caller's sql field is left intact for the statement it
        /// runs next. The date is sent as text with day precision, and the time of day is dropped.
        /// </summary>
        private static void ResEditTime(zp_ResumeJobExperience exp)
        {
            string sql = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] param ={ 
                                   new SqlParameter("@res_ID", exp.Res_ID),
                                    new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd") )
                                  };
            // The row count is discarded, so a res_ID with no résumé changes nothing and goes
            // unreported. The caller's result depends only on its own statement.
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);
        }
    }
}
