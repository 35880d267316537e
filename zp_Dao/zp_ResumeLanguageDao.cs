/*
 * Inserts, reads, updates and deletes the language entries that belong to a resume in
 * zp_ResumeLanguage. Every write first runs ResEditTime, which stamps the owning zp_Resume row
 * with today's date, and only then changes zp_ResumeLanguage, as two separate statements. Reads
 * return either a DataSet joined with the language and qualification lookup tables or single
 * values read through SqlHelper. The sql field is scratch state that each call overwrites.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    public class zp_ResumeLanguageDao
    {
        string sql = "";
        /// <summary>
        /// Used only by the SqlDataAdapter in GetResLanByResID; the SqlHelper calls are not given
        /// it.
        /// </summary>
        string con = zp_Dao.GetConnectionStringDao.GetConn();

        #region 简历系
        //插入简历语言
        public bool Insert_ResumeLanguage(zp_ResumeLanguage  resLanguage)
        {
            int n = 0;
            sql = "insert into zp_ResumeLanguage(user_ID,res_ID,lan_ID,qua_ID) values(@user_ID,@res_ID,@lan_ID,@qua_ID)";
            SqlParameter[] para ={
                               new SqlParameter("@user_ID",resLanguage.User_ID),
                               new SqlParameter("@res_ID",resLanguage.Res_ID),
                               new SqlParameter("@lan_ID",resLanguage.Lan_ID),
                               new SqlParameter("@qua_ID",resLanguage.Qua_ID)
                           };
            // The edit time is written before the insert and on its own, so it changes even when
            // the insert throws or adds no row.
            ResEditTime(resLanguage);
            n = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            return n > 0;
        }

        //查询简历语言表中的ID
        public string Select_ResumeLanguageID(zp_ResumeLanguage resLanguage)
        {
            string result = "";
            // Returns the largest rl_ID recorded for the resume, or an empty string when the
            // resume has no language rows.
            sql = "select top 1 rl_ID from zp_ResumeLanguage where res_ID=@res_ID order by rl_ID desc";
            SqlDataReader read = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@res_ID", resLanguage.Res_ID));
            if (read.Read())
            { result = read["rl_ID"].ToString(); }
            read.Close();
            read.Dispose();
            return result;
        }

        //查询简历语言
        public DataSet GetResLanByResID(string resumeID)
        {
            // The inner joins drop entries whose lan_ID or qua_ID has no lookup row; qua_ID is
            // matched against lq_ID.
            SqlDataAdapter da = new SqlDataAdapter("select la.lan_ID,la.lan_Name,laq.lq_Name,laq.lq_ID,rla.rl_ID,rla.res_ID from zp_ResumeLanguage rla ,zp_Language la,zp_LanguageQualification laq where la.lan_ID=rla.lan_ID and laq.lq_ID=rla.qua_ID and res_ID=@resumeID order by la.lan_ID desc", con);
            da.SelectCommand.Parameters.AddWithValue("@resumeID", resumeID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ResumeLanguage");
            da.Dispose();
            return ds;
        }

        //修改简历语言
        public bool Update_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            int n = 0;
            // The row is chosen by Rl_ID; User_ID is never changed here.
            sql = "update zp_ResumeLanguage set res_ID=@res_ID,lan_ID=@lan_ID,qua_ID=@qua_ID where rl_ID=@rl_ID";
            SqlParameter[] para ={
                              new SqlParameter("@res_ID",resLanguage.Res_ID),
                              new SqlParameter("@lan_ID",resLanguage.Lan_ID),
                              new SqlParameter("@qua_ID",resLanguage.Qua_ID),
                              new SqlParameter("@rl_ID",resLanguage.Rl_ID)
                          };
            ResEditTime(resLanguage);
            n = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            return n > 0;
        }

        /// <summary>
        /// Returns null, not an empty object, when no row has that rl_ID; HasRows is checked before
        /// the single Read.
        /// </summary>
        public zp_ResumeLanguage GetResLanByRLID(string rl_ID)
        {
            sql = "select rl_ID,res_ID,lan_ID,qua_ID from zp_ResumeLanguage where rl_ID=@rl_ID";
            SqlDataReader read = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@rl_ID", rl_ID));
            zp_ResumeLanguage reslan=null;
            if (read != null && read.HasRows)
            {
                read.Read();
                 reslan= new zp_ResumeLanguage();
                reslan.Rl_ID= Convert.ToInt32(read["rl_ID"].ToString());
                reslan.Res_ID= Convert.ToInt32(read["res_ID"].ToString());
                reslan.Lan_ID= Convert.ToInt32(read["lan_ID"].ToString());
                reslan.Qua_ID= Convert.ToInt32(read["qua_ID"].ToString());
            }
            read.Close();
            read.Dispose();
            return reslan;
        }

        //删除简历语言表的某项简历语言
        public bool Delete_ResumeLanguage(zp_ResumeLanguage  resLanguage)
        {
            int n = 0;
            sql = "delete from zp_ResumeLanguage where rl_ID=@rl_ID";
            // ResEditTime needs Res_ID, so the object must carry it as well as Rl_ID, even though
            // only Rl_ID picks the row to delete.
            ResEditTime(resLanguage);
            n = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@rl_ID", resLanguage.Rl_ID));
            return n > 0;
        }

        /// <summary>
        /// 修改简历编辑时间
        /// </summary>
        private static void ResEditTime(zp_ResumeLanguage resLanguage)
        {
            // Only the date is stored, so several edits on one day leave the same value. The
            // affected-row count is ignored.
            string sql = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] para ={
                                     new SqlParameter("@res_ID",resLanguage.Res_ID),
                                     new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd"))                                   
                                 };
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para);
        }
        #endregion
    }
}
