/*
 * Loads one user's basic profile from zp_UserBasicInfo into a zp_UserBasicInfo object.
 * Select_UserBasicInfo runs a parameterized query through SqlHelper and converts each column by
 * turning it into text and then into an int or a date. It also derives a yyyy-MM-dd birthday
 * string from the parsed date. The sql field is rebuilt on every call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    public class zp_AUserBasicInfoDao
    {
        string sql = "";
        #region 查询个人基本信息
        public zp_UserBasicInfo Select_UserBasicInfo(string userid)
        {
            zp_UserBasicInfo returnID = new zp_UserBasicInfo();
            // The first part ends with a comma after pol_ID and the second continues the column
            // list, so edits must keep exactly one comma at the join.
            sql = "select ub_ID,user_ID,ub_Name,ub_Sex,ub_MarryState,ub_Birthday,ub_Hight,ub_Country,mz_ID,city_CodeJZ,city_CodeHK,cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,pol_ID,";
            sql += "con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,con2_ID2,ub_ContactNumber3,ub_Address,ub_Postcode,ub_HomePage from zp_UserBasicInfo where user_ID=@user_ID";
            SqlDataReader ret = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", userid));
            // Only the first row is read, and any further rows for the user are ignored. With no
            // row, the method returns a new object with no field read from the database.
            if (ret.Read())
            {
                returnID.Ub_ID = Convert.ToInt32(ret["ub_ID"].ToString());
                returnID.User_ID = Convert.ToInt32(ret["user_ID"].ToString());
                returnID.Ub_Name = ret["ub_Name"].ToString();
                // Every numeric column must hold a value: a NULL becomes an empty string, and
                // Convert.ToInt32 throws FormatException on it.
                returnID.Ub_Sex = Convert.ToInt32(ret["ub_Sex"].ToString());
                returnID.Ub_MarryState = Convert.ToInt32(ret["ub_MarryState"].ToString());
                // The birthday goes to text and is parsed back under the current culture. A NULL
                // birthday becomes an empty string and throws FormatException.
                returnID.Ub_Birthday = Convert.ToDateTime(ret["ub_Birthday"].ToString());//datatime类型
                returnID.Ub_Hight = ret["ub_Hight"].ToString();
                returnID.Ub_Contry = ret["ub_Country"].ToString();
                returnID.Mz_ID = Convert.ToInt32(ret["mz_ID"].ToString());
                returnID.City_CodeJZ = Convert.ToInt32(ret["city_CodeJZ"].ToString());
                returnID.City_CodeHK = Convert.ToInt32(ret["city_CodeHK"].ToString());
                returnID.Cer_ID = Convert.ToInt32(ret["cer_ID"].ToString());
                returnID.Ub_Certificate = ret["ub_Certificate"].ToString();
                returnID.Qua_ID = Convert.ToInt32(ret["qua_ID"].ToString());
                returnID.Ub_GraduationTime = ret["ub_GraduationTime"].ToString();
                returnID.Pol_ID = Convert.ToInt32(ret["pol_ID"].ToString());
                returnID.Con1_ID = Convert.ToInt32(ret["con1_ID"].ToString());
                returnID.Ub_ContactNumber1 = ret["ub_ContactNumber1"].ToString();
                returnID.Con2_ID1 = Convert.ToInt32(ret["con2_ID1"].ToString());
                returnID.Ub_ContactNumber2 = ret["ub_ContactNumber2"].ToString();
                returnID.Con2_ID2 = Convert.ToInt32(ret["con2_ID2"].ToString());
                returnID.Ub_ContactNumber3 = ret["ub_ContactNumber3"].ToString();
                returnID.Ub_Postcode = ret["ub_Postcode"].ToString();
                returnID.Ub_Address = ret["ub_Address"].ToString();
                returnID.Ub_HomePage = ret["ub_HomePage"].ToString();
                // Derived from the parsed birthday with the time of day dropped: a birthday of
                // 1990-03-05 00:00 gives "1990-03-05".
                returnID.Ub_BirthdayStr = returnID.Ub_Birthday.ToString("yyyy-MM-dd");
            }
            ret.Close();
            ret.Dispose();
            return returnID;
        }
        #endregion
    }
}
