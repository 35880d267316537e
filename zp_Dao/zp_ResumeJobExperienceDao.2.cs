/*
 * Saves, reads, edits and deletes the work-experience entries of a resume in
 * zp_ResumeJobExperience. Because the insert only reports success, Select_ResExperienceID is
 * called after it to learn the new row's exp_ID. Reads return either a DataSet joined with the
 * trade, company property and company size lookup tables, or a single entity filled from one row.
 * Edits and deletions first stamp the owning resume's res_EditTime through ResEditTime, keyed on
 * the entity's Res_ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    public class zp_ResumeJobExperienceDao
    {
        /// <summary>
        /// Every instance method overwrites this before use; ResEditTime declares its own local
        /// instead.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Used only by the adapter in GetResJobExpByResID; the other methods go through SqlHelper.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
        #region 添加JobExperience
        public bool Insert_JobExperience(zp_ResumeJobExperience resJobExp)
        {
            int rowCount = 0;
            // Thirteen named parameters match the thirteen listed columns; exp_ID is not listed,
            // so the database supplies its value.
            sql = "insert into zp_ResumeJobExperience(user_ID,res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,trade_ID,pro_ID,";
            sql += "size_ID,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason) values(@user_ID,@res_ID,@exp_BeginTime,@exp_EndTime,";
            sql += "@exp_CompanyName,@trade_ID,@pro_ID,@size_ID,@exp_CompanyAddress,@exp_Part,@exp_Job,@exp_Des,@exp_Reason)";
            SqlParameter[] pm ={
				new SqlParameter("@user_ID",resJobExp.User_ID),
				new SqlParameter("@res_ID",resJobExp.Res_ID),
				new SqlParameter("@exp_BeginTime",resJobExp.Exp_BeginTime),
				new SqlParameter("@exp_EndTime",resJobExp.Exp_EndTime),
				new SqlParameter("@exp_CompanyName",resJobExp.Exp_CompanyName),
				new SqlParameter("@trade_ID",resJobExp.Trade_ID),
				new SqlParameter("@pro_ID",resJobExp.Pro_ID),
				new SqlParameter("@size_ID",resJobExp.Size_ID),
				new SqlParameter("@exp_CompanyAddress",resJobExp.Exp_CompanyAddress),
				new SqlParameter("@exp_Part",resJobExp.Exp_Part),
				new SqlParameter("@exp_Job",resJobExp.Exp_Job),
				new SqlParameter("@exp_Des",resJobExp.Exp_Des),
				new SqlParameter("@exp_Reason",resJobExp.Exp_Reason)
			};
            rowCount = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pm);
            return rowCount > 0;
        }

        //取刚增加数据的exp_ID
        public string Select_ResExperienceID(zp_ResumeJobExperience resJobExp)
        {
            string exp_id = "";
            // Takes the largest exp_ID stored under the resume, not an id tied to the insert
            // itself, so this must follow Insert_JobExperience for the same Res_ID. It returns an
            // empty string when the resume has no entries.
            sql = "select top 1 exp_ID from zp_ResumeJobExperience where res_ID=@res_ID order by exp_ID desc";
            SqlDataReader ret = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@res_ID", resJobExp.Res_ID));
            if (ret.Read())
            {
                exp_id = ret["exp_ID"].ToString();
            }
            ret.Close();
            ret.Dispose();
            return exp_id;
        }
        #endregion

        #region 获取某特定简历ID下的所有工作经验
        //获取某特定简历ID下的所有工作经验
        public DataSet GetResJobExpByResID(string resumeID)
        {
            // Inner joins leave out any entry whose trade_ID, pro_ID or size_ID has no row in its
            // lookup table; the newest ids come first.
            SqlDataAdapter ada = new SqlDataAdapter("select exp_ID,res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,t.trade_ID,t.trade_Name,p.pro_ID,p.pro_Name,s.size_ID,s.size_Name,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason "
            + " from zp_ResumeJobExperience,zp_Trade t,zp_CompanyPorperty p,zp_CompanySize s where res_ID=@res_ID and t.trade_ID=zp_ResumeJobExperience.trade_ID "
            + "and p.pro_ID=zp_ResumeJobExperience.Pro_ID and s.size_ID=zp_ResumeJobExperience.size_ID order by exp_ID desc", con);
            ada.SelectCommand.Parameters.AddWithValue("@res_ID", resumeID);
            DataSet ds = new DataSet();
            ada.Fill(ds, "zp_ResumeJobExperience");
            ada.Dispose();
            return ds;
        }
        #endregion

        #region 根据exp_ID，得到简历ID
        //根据exp_ID，得到简历ID
        public zp_ResumeJobExperience GetResJobExpByExpID(string exp_ID)
        {
            sql = "select res_ID,exp_BeginTime,exp_EndTime,exp_CompanyName,trade_ID,pro_ID,size_ID,exp_CompanyAddress,exp_Part,exp_Job,exp_Des,exp_Reason "
            + " from zp_ResumeJobExperience where exp_ID=@exp_ID";
            SqlDataReader ret = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@exp_ID", exp_ID));
            zp_ResumeJobExperience exp = null;
            // Returns null when no row matches; otherwise only the first row is read.
            if (ret != null && ret.HasRows)
            {
                ret.Read();
                exp = new zp_ResumeJobExperience();
                // A NULL in res_ID, trade_ID, pro_ID or size_ID becomes an empty string and makes
                // Convert.ToInt32 throw. Exp_ID and User_ID are not set on the returned object.
                exp.Res_ID = Convert.ToInt32(ret["res_ID"].ToString());
                exp.Exp_BeginTime = ret["exp_BeginTime"].ToString();
                exp.Exp_EndTime = ret["exp_EndTime"].ToString();
                exp.Exp_CompanyName = ret["exp_CompanyName"].ToString();
                exp.Trade_ID = Convert.ToInt32(ret["trade_ID"].ToString());
                exp.Pro_ID = Convert.ToInt32(ret["pro_ID"].ToString());
                exp.Size_ID = Convert.ToInt32(ret["size_ID"].ToString());
                exp.Exp_CompanyAddress = ret["exp_CompanyAddress"].ToString();
                exp.Exp_Part = ret["exp_Part"].ToString();
                exp.Exp_Job = ret["exp_Job"].ToString();
                exp.Exp_Des = ret["exp_Des"].ToString();
                exp.Exp_Reason = ret["exp_Reason"].ToString();
            }
            ret.Close();
            ret.Dispose();
            return exp;
        }
        #endregion

        #region 修改工作经验
        //修改工作经验
        public bool Update_JobExperience(zp_ResumeJobExperience exp)
        {
            int rowCount = 0;
            sql = "update zp_ResumeJobExperience set res_ID=@res_ID,exp_BeginTime=@exp_BeginTime,exp_EndTime=@exp_EndTime,exp_CompanyName=@exp_CompanyName,";
            sql += "trade_ID=@trade_ID,pro_ID=@pro_ID,size_ID=@size_ID,exp_CompanyAddress=@exp_CompanyAddress,";
            sql += "exp_Part=@exp_Part,exp_Job=@exp_Job,exp_Des=@exp_Des,exp_Reason=@exp_Reason where exp_ID=@exp_ID";
            SqlParameter[] pm ={
				new SqlParameter("@res_ID",exp.Res_ID),
				new SqlParameter("@exp_BeginTime",exp.Exp_BeginTime),
				new SqlParameter("@exp_EndTime",exp.Exp_EndTime),
				new SqlParameter("@exp_CompanyName",exp.Exp_CompanyName),
				new SqlParameter("@trade_ID",exp.Trade_ID),
				new SqlParameter("@pro_ID",exp.Pro_ID),
				new SqlParameter("@size_ID",exp.Size_ID),
				new SqlParameter("@exp_CompanyAddress",exp.Exp_CompanyAddress),
				new SqlParameter("@exp_Part",exp.Exp_Part),
				new SqlParameter("@exp_Job",exp.Exp_Job),
				new SqlParameter("@exp_Des",exp.Exp_Des),
				new SqlParameter("@exp_Reason",exp.Exp_Reason),
				new SqlParameter("@exp_ID",exp.Exp_ID)
			};
            // The resume's edit time is stamped before the update, whatever the update's outcome,
            // using the incoming Res_ID. If the update moves the entry to another resume, only
            // that new resume is stamped.
            ResEditTime(exp);
            rowCount = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pm);
            return rowCount > 0;
        }
        #endregion

        #region 删除工作经验
        //删除工作经验
        public bool Delete_JobExperience(zp_ResumeJobExperience resjobexp)
        {
            int rowCount = 0;
            sql = "delete from zp_ResumeJobExperience where exp_ID=@exp_ID";
            // The argument needs Res_ID as well as Exp_ID, because the edit-time stamp is keyed on
            // Res_ID while the delete uses only Exp_ID.
            ResEditTime(resjobexp);
            SqlParameter[] pms ={
				new SqlParameter("@exp_ID",resjobexp.Exp_ID)
			};
            rowCount = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pms);
            return rowCount > 0;
        }
        #endregion

        #region 简历编辑时间
        /// <summary>
        /// Writes today's date as yyyy-MM-dd into zp_Resume.res_EditTime. The count from SqlHelper
        /// is ignored, so callers never learn that no resume matched.
        /// </summary>
        private static void ResEditTime(zp_ResumeJobExperience exp)
        {
            string sql = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] pms ={
				new SqlParameter("@res_ID",exp.Res_ID),
				new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd"))
			};
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pms);
        }
        #endregion
    }
}
