/*
 * Loads the zp_UserBasicInfo row whose user_ID matches and copies each column by hand into a
 * zp_UserBasicInfo model, reading through SqlHelper.ExecuteReader. When no row matches, the
 * freshly constructed model is returned unchanged, so callers always get an object and must detect
 * the empty case from its field values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    public class zp_AUserBasicInfoDao
    {
        private string sql = "";

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public zp_UserBasicInfo Select_UserBasicInfo(string userid)
        {
            // Created before the query so the no-row case still returns a model with its default
            // values.
            zp_UserBasicInfo Ubi_Model = new zp_UserBasicInfo();

            sql = "select ub_ID,user_ID,ub_Name,ub_Sex,ub_MarryState,ub_Birthday,ub_Hight,ub_Country,mz_ID,city_CodeJZ,city_CodeHK,cer_ID,ub_Certificate,qua_ID,ub_GraduationTime,pol_ID,con1_ID,ub_ContactNumber1,con2_ID1,ub_ContactNumber2,con2_ID2,ub_ContactNumber3,ub_Address,ub_Postcode,ub_HomePage from zp_UserBasicInfo where user_ID=@user_ID";

            SqlParameter param = new SqlParameter("@user_ID", userid);
            SqlParameter[] cmdParams = { param };

            // The using block disposes the reader even if a conversion below throws.
            using (SqlDataReader sdr = SqlHelper.ExecuteReader(sql, CommandType.Text, cmdParams))
            {
                // Only the first row is read; any further rows for the same user_ID are ignored.
                if (sdr.Read())
                {
                    // Numeric columns go through ToString and then Convert.ToInt32, so each must
                    // hold a number; a DBNull becomes an empty string, which Convert.ToInt32
                    // rejects with a FormatException.
                    Ubi_Model.Ub_ID = Convert.ToInt32(sdr["ub_ID"].ToString());
                    Ubi_Model.User_ID = Convert.ToInt32(sdr["user_ID"].ToString());
                    Ubi_Model.Ub_Name = sdr["ub_Name"].ToString();
                    Ubi_Model.Ub_Sex = Convert.ToInt32(sdr["ub_Sex"].ToString());
                    Ubi_Model.Ub_MarryState = Convert.ToInt32(sdr["ub_MarryState"].ToString());
                    // The date comes back as text and is parsed again with Convert.ToDateTime
                    // under the current culture.
                    Ubi_Model.Ub_Birthday = Convert.ToDateTime(sdr["ub_Birthday"].ToString());
                    Ubi_Model.Ub_Hight = sdr["ub_Hight"].ToString();
                    Ubi_Model.Ub_Contry = sdr["ub_Country"].ToString();
                    Ubi_Model.Mz_ID = Convert.ToInt32(sdr["mz_ID"].ToString());
                    Ubi_Model.City_CodeJZ = Convert.ToInt32(sdr["city_CodeJZ"].ToString());
                    Ubi_Model.City_CodeHK = Convert.ToInt32(sdr["city_CodeHK"].ToString());
                    Ubi_Model.Cer_ID = Convert.ToInt32(sdr["cer_ID"].ToString());
                    Ubi_Model.Ub_Certificate = sdr["ub_Certificate"].ToString();
                    Ubi_Model.Qua_ID = Convert.ToInt32(sdr["qua_ID"].ToString());
                    Ubi_Model.Ub_GraduationTime = sdr["ub_GraduationTime"].ToString();
                    Ubi_Model.Pol_ID = Convert.ToInt32(sdr["pol_ID"].ToString());
                    Ubi_Model.Con1_ID = Convert.ToInt32(sdr["con1_ID"].ToString());
                    Ubi_Model.Ub_ContactNumber1 = sdr["ub_ContactNumber1"].ToString();
                    Ubi_Model.Con2_ID1 = Convert.ToInt32(sdr["con2_ID1"].ToString());
                    Ubi_Model.Ub_ContactNumber2 = sdr["ub_ContactNumber2"].ToString();
                    Ubi_Model.Con2_ID2 = Convert.ToInt32(sdr["con2_ID2"].ToString());
                    Ubi_Model.Ub_ContactNumber3 = sdr["ub_ContactNumber3"].ToString();
                    Ubi_Model.Ub_Postcode = sdr["ub_Postcode"].ToString();
                    Ubi_Model.Ub_Address = sdr["ub_Address"].ToString();
                    Ubi_Model.Ub_HomePage = sdr["ub_HomePage"].ToString();
                    // Derived from the parsed birthday rather than read from the row; e.g. a
                    // birthday of 3 May 1990 gives "1990-05-03".
                    Ubi_Model.Ub_BirthdayStr = Ubi_Model.Ub_Birthday.ToString("yyyy-MM-dd");
                }
            }
            return Ubi_Model;
        }

    }
}
