/*
 * Loads the company owned by a given user from zp_Company into a zp_Company model. It sends
 * user_ID as a parameter through SqlHelper.ExecuteReader and closes the reader at the end, which
 * also closes its connection.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    /// <summary>
    /// 后台管理企业账户数据访问类
    /// </summary>
    public class zp_ACompanyDao
    {
        string sql = "";
        string con=GetConnectionStringDao.GetConn();
        /// <summary>
        /// 根据会员ID得到该会员的公司信息
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public zp_Company GetCompany(zp_Company com)
        {
            zp_Company company = new zp_Company(); 
            sql = "select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code from zp_Company where user_ID=@user_ID";
            SqlParameter[] parm ={
                                new SqlParameter("@user_ID",com.User_ID)
            };
            SqlDataReader rdr = SqlHelper.ExecuteReader(sql, CommandType.Text, parm);
            // Only the first matching row is read. If none matches, the caller gets a new
            // zp_Company with default values.
            if (rdr.Read())
            {
                company.Com_ID = Convert.ToInt32(rdr["Com_ID"].ToString());
                company.User_ID = Convert.ToInt32(rdr["User_ID"].ToString());
                company.Com_Name = rdr["Com_Name"].ToString();
                company.Com_Address = rdr["Com_Address"].ToString();
                company.Com_Phone = rdr["Com_Phone"].ToString();
                company.Com_People = rdr["Com_People"].ToString();
                company.Com_Info = rdr["Com_Info"].ToString();
                // A null column reads as empty text through ToString. Empty text falls back to 1
                // for Pro_ID and Trade_ID and to 100000 for City_Code. Size_ID has no fallback, so
                // a null size makes Convert.ToInt32 throw.
                company.Pro_ID = string.IsNullOrEmpty(rdr["Pro_ID"].ToString()) ? 1 : Convert.ToInt32(rdr["Pro_ID"].ToString());
                company.Size_ID = Convert.ToInt32(rdr["Size_ID"].ToString());
                company.Com_URL = rdr["Com_URL"].ToString();
                company.Trade_ID = string.IsNullOrEmpty(rdr["Trade_ID"].ToString()) ? 1 : Convert.ToInt32(rdr["Trade_ID"].ToString());
                company.City_Code = string.IsNullOrEmpty(rdr["City_Code"].ToString()) ? 100000 : Convert.ToInt32(rdr["City_Code"].ToString());
            }
            rdr.Close();
            rdr.Dispose();
            return company;
        }
    }
}
