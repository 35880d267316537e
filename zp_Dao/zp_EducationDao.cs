/*
 * Reads and writes education entries in the zp_Education table, each tied to a resume by res_ID
 * and to lookup tables by pro_ID and qua_ID. Insert, update and delete each first stamp the owning
 * resume's res_EditTime through ResEditTime as a separate statement, then run their own statement.
 * The stamp therefore lands even when the main statement changes nothing. Most methods go through
 * SqlHelper with named parameters, and single-row readers are closed and disposed before
 * returning. The list query alone builds its own adapter on the connection string field.
 */
using System;
using System.Linq;
using System.Data;
using zp_Model;
using System.Data.SqlClient;

namespace zp_Dao
{
    public class zp_EducationDao
    {
        /// <summary>
        /// Shared scratch field: every method assigns its own statement here right before executing
        /// it, so no value carries from one call to the next.
        /// </summary>
        string sql = "";//定义sql语句
        /// <summary>
        /// Read once per instance and used only by GetEducationByResID, which builds a
        /// SqlDataAdapter directly instead of calling SqlHelper.
        /// </summary>
        string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 添加教育背景信息
        /// </summary>
        /// <param name="edu">教育背景实体类</param>
        /// <returns>成功标识</returns>
        public bool Insert_Education(zp_Education edu)
        {
            int res = 0;
            sql = "insert into zp_Education(user_ID,res_ID,edu_BeginTime,edu_EndTime,edu_School,edu_SchoolAddress,pro_ID,edu_ProName,qua_ID,edu_ProRemark) values(@user_ID,@res_ID,@edu_BeginTime,@edu_EndTime,@edu_School,@edu_SchoolAddress,@pro_ID,@edu_ProName,@qua_ID,@edu_ProRemark)";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@user_ID",edu.User_ID),
                    new SqlParameter("@res_ID",edu.Res_ID),    new SqlParameter("@edu_BeginTime",edu.Edu_BeginTime),
                    new SqlParameter("@edu_EndTime",edu.Edu_EndTime),    new SqlParameter("@edu_School",edu.Edu_School),
                    new SqlParameter("@edu_SchoolAddress",edu.Edu_SchoolAddress),    new SqlParameter("@pro_ID",edu.Pro_ID),
                    new SqlParameter("@edu_ProName",edu.Edu_ProName),    new SqlParameter("@qua_ID",edu.Qua_ID),
                    new SqlParameter("@edu_ProRemark",edu.Edu_ProRemark)
            };
            // The resume stamp runs before the insert and outside any transaction, so a failed or
            // zero-row insert still leaves the resume's edit time changed.
            ResEditTime(edu);
            res = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            return res > 0;
        }

        /// <summary>
        /// 修改教育背景信息
        /// </summary>
        /// <param name="edu">教育背景实体类</param>
        /// <returns>成功标识</returns>
        public bool Update_Education(zp_Education edu)
        {
            int res = 0;
            sql = "update zp_Education set edu_BeginTime=@edu_BeginTime,edu_EndTime=@edu_EndTime,edu_School=@edu_School,edu_SchoolAddress=@edu_SchoolAddress,pro_ID=@pro_ID,edu_ProName=@edu_ProName,qua_ID=@qua_ID,edu_ProRemark=@edu_ProRemark where edu_ID=@edu_ID";
            SqlParameter[] paras = new SqlParameter[] { 
                    new SqlParameter("@edu_BeginTime",edu.Edu_BeginTime),new SqlParameter("@edu_EndTime",edu.Edu_EndTime),
                    new SqlParameter("@edu_School",edu.Edu_School),    new SqlParameter("@edu_SchoolAddress",edu.Edu_SchoolAddress),
                    new SqlParameter("@pro_ID",edu.Pro_ID),    new SqlParameter("@edu_ProName",edu.Edu_ProName),
                    new SqlParameter("@qua_ID",edu.Qua_ID),    new SqlParameter("@edu_ProRemark",edu.Edu_ProRemark),
                    new SqlParameter("@edu_ID",edu.Edu_ID)
            };
            // The row is found by edu_ID alone and user_ID and res_ID are not changed, yet
            // ResEditTime keys on edu.Res_ID, so the caller must fill both ids or no resume gets
            // stamped.
            ResEditTime(edu);
            res = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            return res > 0;
        }

        /// <summary>
        /// 更改修改时间
        /// </summary>
        /// <param name="edu">教育背景实体类</param>
        private static void ResEditTime(zp_Education edu)
        {
            // Stamps the resume that owns the entry; a res_ID with no match updates zero rows, and
            // that goes unnoticed because the affected count is not checked.
            string resEditSql = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] resEditParas = new SqlParameter[] { 
                new SqlParameter("@res_ID", edu.Res_ID),
                new SqlParameter("@res_EditTime", DateTime.Now.ToString("yyyy-MM-dd"))
            };
            SqlHelper.ExecuteNonQuery(resEditSql, CommandType.Text, resEditParas);
        }

        /// <summary>
        /// 删除教育背景信息
        /// </summary>
        /// <param name="edu">教育背景实体类</param>
        /// <returns>成功标识</returns>
        public bool Delete_Education(zp_Education edu)
        {
            int res = 0;
            sql = "delete from zp_Education where edu_ID=@edu_ID";
            // Called before the delete, so edu.Res_ID must be set as well as Edu_ID; the stamp
            // happens even if edu_ID matches nothing.
            ResEditTime(edu);
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@edu_ID", edu.Edu_ID) };
            res = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            return res > 0;
        }

        /// <summary>
        /// 查询教育背景编号
        /// </summary>
        /// <param name="edu">教育背景实体类</param>
        /// <returns>教育背景编号</returns>
        public string Select_EducationID(zp_Education edu)
        {
            string eduid = "";
            // Picks the largest edu_id for the resume; with several entries only the highest comes
            // back, and with none eduid stays the empty string.
            sql = "select top 1 edu_id from zp_Education where res_ID=@res_ID order by edu_id desc";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@res_ID", edu.Res_ID) };
            SqlDataReader sdr = SqlHelper.ExecuteReader(sql, CommandType.Text, paras);
            if (sdr.Read())
            {
                eduid = sdr["edu_id"].ToString();
            }
            sdr.Close();
            sdr.Dispose();
            return eduid;
        }

        /// <summary>
        /// 根据简历编号获取教育背景
        /// </summary>
        /// <param name="resumeID">简历编号</param>
        /// <returns>数据库集</returns>
        public DataSet GetEducationByResID(string resumeID)
        {
            // The comma joins are inner joins, so an entry whose qua_ID or pro_ID has no row in
            // its lookup table is left out of the result; rows come back sorted by qua_ID
            // ascending.
            SqlDataAdapter myda = new SqlDataAdapter("select e.user_ID, e.edu_ID,e.res_ID ,e.edu_BeginTime ,e.edu_EndTime,e.edu_School,e.edu_SchoolAddress ,e.pro_ID ,p.pro_Name,e.edu_ProName ,e.qua_ID ,e.edu_ProRemark,q.qua_Name,edu_ProRemark from zp_Education e ,zp_Qualification q ,zp_Professional p where e.res_ID=@res_ID and q.qua_ID=e.qua_ID and p.pro_ID=e.pro_Id order by e.qua_ID asc", con);
            myda.SelectCommand.Parameters.AddWithValue("@res_ID", resumeID);
            DataSet ds = new DataSet();
            // Fill opens and closes the connection itself when it starts closed, and names the
            // result table "zp_Education" for callers that look it up by name.
            myda.Fill(ds, "zp_Education");
            myda.Dispose(); 
            return ds;
        }

        /// <summary>
        /// 根据教育背景编号获取此教育背景
        /// </summary>
        /// <param name="edu_ID">教育背景编号</param>
        /// <returns>教育背景实体类</returns>
        public zp_Education GetEducationByEduID(string edu_ID)
        {
            sql = "select edu_ID,res_ID ,edu_BeginTime ,edu_EndTime,edu_School,edu_SchoolAddress ,pro_ID ,edu_ProName ,qua_ID ,edu_ProRemark from zp_Education where edu_ID=@edu_ID";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@edu_ID", edu_ID) };
            SqlDataReader sdr = SqlHelper.ExecuteReader(sql, CommandType.Text, paras);
            // Stays null when edu_ID matches nothing, so callers must check for null.
            zp_Education edu = null;
            if (sdr != null && sdr.HasRows)
            {
                sdr.Read();
                edu = new zp_Education();
                // Id columns go through ToString and Convert.ToInt32, so a NULL there becomes an
                // empty string and throws FormatException; NULL text columns become the empty
                // string.
                edu.Edu_ID = Convert.ToInt32(sdr["edu_ID"].ToString());
                edu.Res_ID = Convert.ToInt32(sdr["res_ID"].ToString());
                edu.Edu_BeginTime = sdr["edu_BeginTime"].ToString();
                edu.Edu_EndTime = sdr["edu_EndTime"].ToString();
                edu.Edu_School = sdr["edu_School"].ToString();
                edu.Edu_SchoolAddress = sdr["edu_SchoolAddress"].ToString();
                edu.Pro_ID = Convert.ToInt32(sdr["pro_ID"].ToString());
                edu.Edu_ProName = sdr["edu_ProName"].ToString();
                edu.Qua_ID = Convert.ToInt32(sdr["qua_ID"].ToString());
                edu.Edu_ProRemark = sdr["edu_ProRemark"].ToString();
            }
            sdr.Close();
            sdr.Dispose();
            return edu;
        }
    }
}
