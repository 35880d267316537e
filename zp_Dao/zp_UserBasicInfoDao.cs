/*
 * Stores and reads a person's basic profile row in zp_UserBasicInfo, and looks up display names
 * for two of its coded fields. Writes send parameterized SQL through SqlHelper and succeed on an
 * affected-row count above zero. Reads take a SqlDataReader and copy the first row onto a model
 * object, converting the coded columns with Convert.ToInt32. An update first stamps the edit date
 * of a resume in zp_Resume and then rewrites the profile, as two separate statements. The name
 * lookups return an empty string when no row matches.
 */
using System;
using System.Linq;
using System.Data;
using zp_Model;
using System.Data.SqlClient;

namespace zp_Dao
{
    public  class zp_UserBasicInfoDao
    {
        /// <summary>
        /// Scratch SQL text, reassigned by every method before it runs.
        /// </summary>
        private string sql = "";
        
        /// <summary>
        /// 添加个人信息
        /// </summary>
        /// <param name="be"></param>
        /// <returns></returns>
        public bool Add_UserBasicInfo(zp_UserBasicInfo be)
        {
            // Columns and placeholders follow the same order and must stay aligned with paras
            // below; ub_ID is not supplied. The model property Ub_Contry feeds the ub_Country
            // column.
            sql = @"insert into zp_UserBasicInfo(user_ID,ub_Name,ub_Sex,ub_MarryState,ub_Birthday,ub_Hight,
ub_Country,mz_ID,city_CodeJZ,city_CodeHK,cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,
pol_ID,con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,con2_ID2,ub_ContactNumber3,
ub_Address,ub_Postcode,ub_HomePage) values(@user_ID,@ub_Name,@ub_Sex,@ub_MarryState,@ub_Birthday,
@ub_Hight,@ub_Country,@mz_ID,@city_CodeJZ,@city_CodeHK,@cer_ID,@ub_Certificate,@qua_ID,
@ub_GraduationTime,@pol_ID,@con1_ID,@ub_ContactNumber1,@con2_ID1,@ub_ContactNumber2,@con2_ID2,
@ub_ContactNumber3,@ub_Address,@ub_Postcode,@ub_HomePage)";
            SqlParameter[] paras = {
                                       new SqlParameter("@user_ID",be.User_ID),
                                       new SqlParameter("@ub_Name",be.Ub_Name),
                                       new SqlParameter("@ub_Sex",be.Ub_Sex),
                                       new SqlParameter("@ub_MarryState",be.Ub_MarryState),
                                       new SqlParameter("@ub_Birthday",be.Ub_Birthday),
                                       new SqlParameter("@ub_Hight",be.Ub_Hight),
                                       new SqlParameter("@ub_Country",be.Ub_Contry),
                                       new SqlParameter("@mz_ID",be.Mz_ID),
                                       new SqlParameter("@city_CodeJZ",be.City_CodeJZ),
                                       new SqlParameter("@city_CodeHK",be.City_CodeHK),
                                       new SqlParameter("@cer_ID",be.Cer_ID),
                                       new SqlParameter("@ub_Certificate",be.Ub_Certificate),
                                       new SqlParameter("@qua_ID",be.Qua_ID),
                                       new SqlParameter("@ub_GraduationTime",be.Ub_GraduationTime),
                                       new SqlParameter("@pol_ID",be.Pol_ID),
                                       new SqlParameter("@con1_ID",be.Con1_ID),
                                       new SqlParameter("@ub_ContactNumber1",be.Ub_ContactNumber1),
                                       new SqlParameter("@con2_ID1",be.Con2_ID1),
                                       new SqlParameter("@ub_ContactNumber2",be.Ub_ContactNumber2),
                                       new SqlParameter("@con2_ID2",be.Con2_ID2),
                                       new SqlParameter("@ub_ContactNumber3",be.Ub_ContactNumber3),
                                       new SqlParameter("@ub_Address",be.Ub_Address),
                                       new SqlParameter("@ub_Postcode",be.Ub_Postcode),
                                       new SqlParameter("@ub_HomePage",be.Ub_HomePage)
                                   };
            int i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            return i > 0;
        }
        /// <summary>
        /// 修改个人信息
        /// </summary>
        /// <param name="be"></param>
        /// <returns></returns>
        public bool UpDate_UserBasicInfo(zp_UserBasicInfo be,string resumeID)
        {
            // Rewrites every profile column for the row whose user_ID equals be.User_ID; resumeID
            // plays no part in this WHERE clause and only drives ResEditTime.
            sql = @"update zp_UserBasicInfo set ub_Name=@ub_Name,ub_Sex=@ub_Sex,ub_MarryState=@ub_MarryState,ub_Birthday=@ub_Birthday,
ub_Hight=@ub_Hight,ub_Country=@ub_Country,mz_ID=@mz_ID,city_CodeJZ=@city_CodeJZ,city_CodeHK=@city_CodeHK,cer_ID=@cer_ID,
ub_Certificate=@ub_Certificate,qua_ID=@qua_ID,ub_GraduationTime=@ub_GraduationTime,pol_ID=@pol_ID,con1_ID=@con1_ID,ub_ContactNumber1=@ub_ContactNumber1,
con2_ID1=@con2_ID1,ub_ContactNumber2=@ub_ContactNumber2,con2_ID2=@con2_ID2,ub_ContactNumber3=@ub_ContactNumber3,ub_Address=@ub_Address,
ub_Postcode=@ub_Postcode,ub_HomePage=@ub_HomePage where user_ID=@user_ID";
            // SqlClient binds by name, so @user_ID can come last even though it is used only in
            // the WHERE clause.
            SqlParameter[] paras = {
                                       new SqlParameter("@ub_Name",be.Ub_Name),
                                       new SqlParameter("@ub_Sex",be.Ub_Sex),
                                       new SqlParameter("@ub_MarryState",be.Ub_MarryState),
                                       new SqlParameter("@ub_Birthday",be.Ub_Birthday),
                                       new SqlParameter("@ub_Hight",be.Ub_Hight),
                                       new SqlParameter("@ub_Country",be.Ub_Contry),
                                       new SqlParameter("@mz_ID",be.Mz_ID),
                                       new SqlParameter("@city_CodeJZ",be.City_CodeJZ),
                                       new SqlParameter("@city_CodeHK",be.City_CodeHK),
                                       new SqlParameter("@cer_ID",be.Cer_ID),
                                       new SqlParameter("@ub_Certificate",be.Ub_Certificate),
                                       new SqlParameter("@qua_ID",be.Qua_ID),
                                       new SqlParameter("@ub_GraduationTime",be.Ub_GraduationTime),
                                       new SqlParameter("@pol_ID",be.Pol_ID),
                                       new SqlParameter("@con1_ID",be.Con1_ID),
                                       new SqlParameter("@ub_ContactNumber1",be.Ub_ContactNumber1),
                                       new SqlParameter("@con2_ID1",be.Con2_ID1),
                                       new SqlParameter("@ub_ContactNumber2",be.Ub_ContactNumber2),
                                       new SqlParameter("@con2_ID2",be.Con2_ID2),
                                       new SqlParameter("@ub_ContactNumber3",be.Ub_ContactNumber3),
                                       new SqlParameter("@ub_Address",be.Ub_Address),
                                       new SqlParameter("@ub_Postcode",be.Ub_Postcode),
                                       new SqlParameter("@ub_HomePage",be.Ub_HomePage),
                                       new SqlParameter("@user_ID",be.User_ID)
                                   };
            // Runs before the profile update and its result is not checked, so the resume's edit
            // date changes even when the update below matches no row or throws; the two statements
            // share no transaction here.
            ResEditTime(resumeID);
            int i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            return i > 0;
        }
        /// <summary>
        /// 修改简历最后编辑时间
        /// </summary>
        private static void ResEditTime(string resumeID)
        {
            string sqlRes = "update zp_Resume set res_EditTime=@res_EditTime where res_ID=@res_ID";
            // Stores today's date as "yyyy-MM-dd" text, dropping the time of day. A resumeID with
            // no zp_Resume row simply updates nothing, and SQL Server raises no error for an
            // update that matches no rows.
            SqlParameter[] paraRes = { new SqlParameter("@res_ID", resumeID), new SqlParameter("@res_EditTime", DateTime.Now.ToString("yyyy-MM-dd")) };
            SqlHelper.ExecuteNonQuery(sqlRes, CommandType.Text, paraRes);
        
        }

        /// <summary>
        /// 查询个人信息
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public zp_UserBasicInfo Select_UserBasicInfo(string userid)
        {
            // Returned with default values when no row matches userid, so a missing profile shows
            // up as an object with zero ids and empty strings rather than null.
            zp_UserBasicInfo be = new zp_UserBasicInfo();
            sql = @"select ub_ID,user_ID,ub_Name,ub_Sex,ub_MarryState,ub_Birthday,ub_Hight,
ub_Country,mz_ID,city_CodeJZ,city_CodeHK,cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,
pol_ID,con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,con2_ID2,ub_ContactNumber3,ub_Address,ub_Postcode,ub_HomePage from 
zp_UserBasicInfo where user_ID=@user_ID";
            SqlParameter[] paras = { new SqlParameter("@user_ID", userid) };
            // The reader comes back open; it is closed and disposed below only after the row has
            // been copied.
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, paras);
            // Only the first row is read. Each Convert call throws a FormatException if its column
            // is NULL, since DBNull turns into an empty string before conversion.
            if (dr.Read())
            {
                be.Ub_ID = Convert.ToInt32(dr["ub_ID"].ToString());
                be.User_ID = Convert.ToInt32(dr["user_ID"].ToString());
                be.Ub_Name = dr["ub_Name"].ToString();
                be.Ub_Sex = Convert.ToInt32(dr["ub_Sex"].ToString());
                be.Ub_MarryState = Convert.ToInt32(dr["ub_MarryState"].ToString());
                // The date goes through its string form and back, so both the text and the parse
                // follow the current culture's date format.
                be.Ub_Birthday = Convert.ToDateTime(dr["ub_Birthday"].ToString());
                be.Ub_Hight = dr["ub_Hight"].ToString();
                be.Ub_Contry = dr["ub_Country"].ToString();
                be.Mz_ID = Convert.ToInt32(dr["mz_ID"].ToString());
                be.City_CodeJZ = Convert.ToInt32(dr["city_CodeJZ"].ToString());
                be.City_CodeHK = Convert.ToInt32(dr["city_CodeHK"].ToString());
                be.Cer_ID = Convert.ToInt32(dr["cer_ID"].ToString());
                be.Ub_Certificate = dr["ub_Certificate"].ToString();
                be.Qua_ID = Convert.ToInt32(dr["qua_ID"].ToString());
                be.Ub_GraduationTime = dr["ub_GraduationTime"].ToString();
                be.Pol_ID = Convert.ToInt32(dr["pol_ID"].ToString());
                be.Con1_ID = Convert.ToInt32(dr["con1_ID"].ToString());
                be.Ub_ContactNumber1 = dr["ub_ContactNumber1"].ToString();
                be.Con2_ID1 = Convert.ToInt32(dr["con2_ID1"].ToString());
                be.Ub_ContactNumber2 = dr["ub_ContactNumber2"].ToString();
                be.Con2_ID2 = Convert.ToInt32(dr["con2_ID2"].ToString());
                be.Ub_ContactNumber3 = dr["ub_ContactNumber3"].ToString();
                be.Ub_Postcode = dr["ub_Postcode"].ToString();
                be.Ub_Address = dr["ub_Address"].ToString();
                be.Ub_HomePage = dr["ub_HomePage"].ToString();
                // Ub_BirthdayStr holds the same date as year-month-day digits with no time part,
                // ready for display or form fields.
                be.Ub_BirthdayStr = be.Ub_Birthday.ToString("yyyy-MM-dd");
            }
            dr.Close();
            dr.Dispose();
            return be;
        }

        /// <summary>
        /// 查询民族名称
        /// </summary>
        /// <param name="mz_ID"></param>
        /// <returns></returns>
        public string GetMinZuByID(int mz_ID)
        {
            // Stays empty when mz_ID has no row in zp_MinZu, so callers get "" instead of null.
            string mzName = "";
            sql = "select mz_Name from zp_MinZu where mz_ID=@mz_ID";
            SqlParameter[] para = { new SqlParameter("@mz_ID", mz_ID) };
            // Only the first matching row is read; any further rows for the same id are ignored.
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, para);
            if (dr.Read())
            { 
                mzName=dr["mz_Name"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return mzName;
        }
        /// <summary>
        /// 查询政治面貌
        /// </summary>
        /// <param name="pol_ID"></param>
        /// <returns></returns>
        public string GetPoliticalByID(int pol_ID)
        {
            // Stays empty when pol_ID has no row in zp_Political.
            string polName = "";
            sql = "select pol_Name from zp_Political where pol_ID=@pol_ID";
            SqlParameter[] para = { new SqlParameter("@pol_ID", pol_ID) };
            // Same single-row read as GetMinZuByID; the reader is closed once the name is copied.
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, para);
            if (dr.Read())
            {
                polName = dr["pol_Name"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return polName;
        }
    }
}
