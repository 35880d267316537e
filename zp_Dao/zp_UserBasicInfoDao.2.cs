/*
 * Maintains a user's profile row in zp_UserBasicInfo, keyed by user_ID, and looks up display names
 * for mz_ID and pol_ID in zp_MinZu and zp_Political. Adding writes all 24 columns; updating
 * rewrites every column but user_ID after stamping a resume's res_EditTime through ResEditTime, so
 * the caller passes the resume id separately from the profile. Select_UserBasicInfo fills a new
 * entity field by field from the reader, and the two lookups return the empty string for an
 * unknown id. Every reader is closed and disposed before its method returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    public class zp_UserBasicInfoDao
    {
        /// <summary>
        /// Scratch field that each method overwrites with its own statement before running it.
        /// </summary>
        string sql = "";

        /// <summary>
        /// 添加个人资料信息
        /// </summary>
        /// <param name="be">个人资料实体类</param>
        /// <returns>操作标识</returns>
        public bool Add_UserBasicInfo(zp_UserBasicInfo be)
        {
            // Every profile field goes in one statement; ub_ID is not supplied here, so its value
            // comes from the database side.
            sql = "insert into zp_UserBasicInfo(user_ID,ub_Name,ub_Sex,ub_MarryState,ub_Birthday,ub_Hight,ub_Country,mz_ID,city_CodeJZ,city_CodeHK,cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,pol_ID,con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,con2_ID2,ub_ContactNumber3,ub_Address,ub_Postcode,ub_HomePage) values(@user_ID,@ub_Name,@ub_Sex,@ub_MarryState,@ub_Birthday,@ub_Hight,@ub_Country,@mz_ID,@city_CodeJZ,@city_CodeHK,@cer_ID,@ub_Certificate,@qua_ID,@ub_GraduationTime,@pol_ID,@con1_ID,@ub_ContactNumber1,@con2_ID1,@ub_ContactNumber2,@con2_ID2,@ub_ContactNumber3,@ub_Address,@ub_Postcode,@ub_HomePage)";
            SqlParameter[] paras = new SqlParameter[]{ new SqlParameter("@user_ID",be.User_ID),
                    new SqlParameter("@ub_Name",be.Ub_Name),    new SqlParameter("@ub_Sex",be.Ub_Sex),
                    new SqlParameter("@ub_MarryState",be.Ub_MarryState),    new SqlParameter("@ub_Birthday",be.Ub_Birthday),
                    new SqlParameter("@ub_Hight",be.Ub_Hight),    new SqlParameter("@ub_Country",be.Ub_Contry),
                    new SqlParameter("@mz_ID",be.Mz_ID),    new SqlParameter("@city_CodeJZ",be.City_CodeJZ),
                    new SqlParameter("@city_CodeHK",be.City_CodeHK),    new SqlParameter("@cer_ID",be.Cer_ID),
                    new SqlParameter("@ub_Certificate",be.Ub_Certificate),    new SqlParameter("@qua_ID",be.Qua_ID),
                    new SqlParameter("@ub_GraduationTime",be.Ub_GraduationTime),    new SqlParameter("@pol_ID",be.Pol_ID),
                    new SqlParameter("@con1_ID",be.Con1_ID),    new SqlParameter("@ub_ContactNumber1",be.Ub_ContactNumber1),
                    new SqlParameter("@con2_ID1",be.Con2_ID1),    new SqlParameter("@ub_ContactNumber2",be.Ub_ContactNumber2),
                    new SqlParameter("@con2_ID2",be.Con2_ID2),    new SqlParameter("@ub_ContactNumber3",be.Ub_ContactNumber3),
                    new SqlParameter("@ub_Address",be.Ub_Address),    new SqlParameter("@ub_Postcode",be.Ub_Postcode),
                    new SqlParameter("@ub_HomePage",be.Ub_HomePage)
                };
            // True when at least one row was written.
            int res = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            return res > 0;
        }

        /// <summary>
        /// 修改个人资料信息
        /// </summary>
        /// <param name="be">个人资料实体类</param>
        /// <param name="resumeID">简历编号</param>
        /// <returns>操作标识</returns>
        public bool UpDate_UserBasicInfo(zp_UserBasicInfo be, string resumeID)
        {
            // The WHERE clause uses be.User_ID, not resumeID; resumeID only chooses which resume
            // gets its edit time stamped.
            sql = "update zp_UserBasicInfo set ub_Name=@ub_Name,ub_Sex=@ub_Sex,ub_MarryState=@ub_MarryState,ub_Birthday=@ub_Birthday,ub_Hight=@ub_Hight,ub_Country=@ub_Country,mz_ID=@mz_ID,city_CodeJZ=@city_CodeJZ,city_CodeHK=@city_CodeHK,cer_ID=@cer_ID,ub_Certificate=@ub_Certificate,qua_ID=@qua_ID,ub_GraduationTime=@ub_GraduationTime,pol_ID=@pol_ID,con1_ID=@con1_ID,ub_ContactNumber1=@ub_ContactNumber1,con2_ID1=@con2_ID1,ub_ContactNumber2=@ub_ContactNumber2,con2_ID2=@con2_ID2,ub_ContactNumber3=@ub_ContactNumber3,ub_Address=@ub_Address,ub_Postcode=@ub_Postcode,ub_HomePage=@ub_HomePage where user_ID=@user_ID";
            // Parameters are matched by name, so their order here need not follow the column order
            // in the statement.
            SqlParameter[] paras = new SqlParameter[] { 
                    new SqlParameter("@ub_Name",be.Ub_Name),new SqlParameter("@ub_Sex",be.Ub_Sex),
                    new SqlParameter("@ub_MarryState",be.Ub_MarryState),new SqlParameter("@ub_Birthday",be.Ub_Birthday),
                    new SqlParameter("@ub_Hight",be.Ub_Hight),new SqlParameter("@ub_Country",be.Ub_Contry),
                    new SqlParameter("@mz_ID",be.Mz_ID),new SqlParameter("@city_CodeJZ",be.City_CodeJZ),
                    new SqlParameter("@city_CodeHK",be.City_CodeHK),new SqlParameter("@cer_ID",be.Cer_ID),
                    new SqlParameter("@ub_Certificate",be.Ub_Certificate),new SqlParameter("@qua_ID",be.Qua_ID),
                    new SqlParameter("@ub_GraduationTime",be.Ub_GraduationTime),new SqlParameter("@pol_ID",be.Pol_ID),
                    new SqlParameter("@con1_ID",be.Con1_ID),new SqlParameter("@ub_ContactNumber1",be.Ub_ContactNumber1),
                    new SqlParameter("@con2_ID1",be.Con2_ID1),new SqlParameter("@ub_ContactNumber2",be.Ub_ContactNumber2),
                    new SqlParameter("@con2_ID2",be.Con2_ID2),new SqlParameter("@ub_ContactNumber3",be.Ub_ContactNumber3),
                    new SqlParameter("@ub_Address",be.Ub_Address),new SqlParameter("@ub_Postcode",be.Ub_Postcode),
                    new SqlParameter("@ub_HomePage",be.Ub_HomePage), new SqlParameter("@user_ID",be.User_ID)
                };
            // Stamping comes first and is not undone if the update then changes no row, for
            // example when no profile exists yet for that user.
            ResEditTime(resumeID);
            int res = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            return res > 0;
        }

        /// <summary>
        /// 更改修改时间
        /// </summary>
        /// <param name="resumeID">简历编号</param>
        private static void ResEditTime(string resumeID)
        {
            // Sets the resume's res_EditTime to today's date, the same stamp the education entries
            // use.
            string resEditSql = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] resEditParas = new SqlParameter[2] {
                      new SqlParameter("@res_ID",resumeID),
                      new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd"))
                };
            SqlHelper.ExecuteNonQuery(resEditSql, CommandType.Text, resEditParas);
        }

        /// <summary>
        /// 获取个人资料基本信息
        /// </summary>
        /// <param name="userid">用户编号</param>
        /// <returns>个人资料实体类</returns>
        public zp_UserBasicInfo Select_UserBasicInfo(string userid)
        {
            // Created before the query so the result is never null; with no matching row every
            // field keeps its default and Ub_BirthdayStr is left unset.
            zp_UserBasicInfo be = new zp_UserBasicInfo();
            sql = "select ub_ID,user_ID,ub_Name,ub_Sex,ub_MarryState,ub_Birthday,ub_Hight,ub_Country,mz_ID,city_CodeJZ,city_CodeHK,cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,pol_ID,con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,con2_ID2,ub_ContactNumber3,ub_Address,ub_Postcode,ub_HomePage from zp_UserBasicInfo where user_ID=@user_ID";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@user_ID", userid) };
            SqlDataReader sdr = SqlHelper.ExecuteReader(sql, CommandType.Text, paras);
            // Only the first row is read; each int field goes through ToString and
            // Convert.ToInt32, so a NULL in any of those columns becomes an empty string and
            // throws FormatException.
            if (sdr.Read())
            {
                be.Ub_ID = Convert.ToInt32(sdr["ub_ID"].ToString());
                be.User_ID = Convert.ToInt32(sdr["user_ID"].ToString());
                be.Ub_Name = sdr["ub_Name"].ToString();
                be.Ub_Sex = Convert.ToInt32(sdr["ub_Sex"].ToString());
                be.Ub_MarryState = Convert.ToInt32(sdr["ub_MarryState"].ToString());
                // The birthday is turned into text and parsed back, both steps using the current
                // culture's date format.
                be.Ub_Birthday = Convert.ToDateTime(sdr["ub_Birthday"].ToString());
                be.Ub_Hight = sdr["ub_Hight"].ToString();
                be.Ub_Contry = sdr["ub_Country"].ToString();
                be.Mz_ID = Convert.ToInt32(sdr["mz_ID"].ToString());
                be.City_CodeJZ = Convert.ToInt32(sdr["city_CodeJZ"].ToString());
                be.City_CodeHK = Convert.ToInt32(sdr["city_CodeHK"].ToString());
                be.Cer_ID = Convert.ToInt32(sdr["cer_ID"].ToString());
                be.Ub_Certificate = sdr["ub_Certificate"].ToString();
                be.Qua_ID = Convert.ToInt32(sdr["qua_ID"].ToString());
                be.Ub_GraduationTime = sdr["ub_GraduationTime"].ToString();
                be.Pol_ID = Convert.ToInt32(sdr["pol_ID"].ToString());
                be.Con1_ID = Convert.ToInt32(sdr["con1_ID"].ToString());
                be.Ub_ContactNumber1 = sdr["ub_ContactNumber1"].ToString();
                be.Con2_ID1 = Convert.ToInt32(sdr["con2_ID1"].ToString());
                be.Ub_ContactNumber2 = sdr["ub_ContactNumber2"].ToString();
                be.Con2_ID2 = Convert.ToInt32(sdr["con2_ID2"].ToString());
                be.Ub_ContactNumber3 = sdr["ub_ContactNumber3"].ToString();
                be.Ub_Postcode = sdr["ub_Postcode"].ToString();
                be.Ub_Address = sdr["ub_Address"].ToString();
                be.Ub_HomePage = sdr["ub_HomePage"].ToString();
                // Set last because it is derived from the parsed Ub_Birthday; a birthday with a
                // time part yields only its date part here.
                be.Ub_BirthdayStr = be.Ub_Birthday.ToString("yyyy-MM-dd");
            }
            sdr.Close();
            sdr.Dispose();
            return be;
        }

        /// <summary>
        /// 根据传进来的ID返回名族名称
        /// </summary>
        /// <param name="mz_ID">名族ID</param>
        /// <returns>名族名称</returns>
        public string GetMinZuByID(int mz_ID)
        {
            // Stays empty when mz_ID has no row, so the empty string also means "not found".
            string mzName = "";
            sql = "select mz_Name from zp_MinZu where mz_ID=@mz_ID";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@mz_ID", mz_ID) };
            SqlDataReader sdr = SqlHelper.ExecuteReader(sql, CommandType.Text, paras);
            // If several rows share the id, only the first name read is used.
            if (sdr.Read())
            {
                mzName = sdr["mz_Name"].ToString();
            }
            sdr.Close();
            sdr.Dispose();
            return mzName;
        }

        /// <summary>
        /// 根据传进来的ID返回政治面貌名称
        /// </summary>
        /// <param name="pol_ID">政治面貌ID</param>
        /// <returns>政治面貌名称</returns>
        public string GetPoliticalByID(int pol_ID)
        {
            // Stays empty when pol_ID has no row in zp_Political, so callers cannot tell an
            // unknown id from a blank name.
            string polName = "";
            sql = "select pol_Name from zp_Political where pol_ID=@pol_ID";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@pol_ID", pol_ID) };
            SqlDataReader sdr = SqlHelper.ExecuteReader(sql, CommandType.Text, paras);
            if (sdr.Read())
            {
                polName = sdr["pol_Name"].ToString();
            }
            sdr.Close();
            sdr.Dispose();
            return polName;
        }
    }
}
