/*
 * Maps zp_Company rows to and from the zp_Company model. Writes and single-row lookups go through
 * SqlHelper, and DataSet queries go through SqlDataAdapter on con. The three model lookups (by the
 * model's user ID, by company ID and by a user ID string) share one column list and one
 * row-to-model mapping. Each returns a freshly constructed model when no row matches. Profile
 * updates are keyed by user_ID, refresh and recommendation updates by com_ID, and GetTJ reads back
 * what RelTJ marks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
/// <summary>
///zp_CompanyDao 的摘要说明
/// </summary>
namespace zp_Dao
{
    public class zp_CompanyDao
    {
        //添加一个公司
        public bool Insert_Company(zp_Model.zp_Company company)
        {
            // No com_ID is supplied. The method returns true only when at least one row is
            // reported as inserted.
            sql = "insert into zp_Company(user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code) values(@user_ID,@com_Name,@com_Address,@com_Phone,@com_People,@com_Info,@pro_ID,@size_ID,@com_URL,@trade_ID,@city_Code)";
            SqlParameter[] param ={ new SqlParameter("@user_ID",company.User_ID), new SqlParameter("@com_Name",company.Com_Name), new SqlParameter("@com_Address",company.Com_Address),
                                  new SqlParameter("@com_Phone",company.Com_Phone), new SqlParameter("@com_People",company.Com_People), new SqlParameter("@com_Info",company.Com_Info),
                                  new SqlParameter("@pro_ID",company.Pro_ID), new SqlParameter("@size_ID",company.Size_ID), new SqlParameter("@com_URL",company.Com_URL), 
                                  new SqlParameter("@trade_ID",company.Trade_ID), new SqlParameter("@city_Code",company.City_Code)
                                  };
            int i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);
            return i > 0;
        }
        /// <summary>
        /// 按会员Id获取公司信息
        /// </summary>
        public zp_Model.zp_Company GetCompany(zp_Model.zp_Company com)
        {
            // This fresh model is returned unchanged when no row matches, so callers must inspect
            // its fields to tell "not found" from a real company.
            zp_Model.zp_Company company = new zp_Model.zp_Company();
            sql = "select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code from zp_Company where user_ID=@user_ID";
            SqlParameter[] param ={ new SqlParameter("@user_ID",com.User_ID)};
            // Only the first row is read. A user with several company rows gets whichever one the
            // server returns first.
            SqlDataReader sqldr = SqlHelper.ExecuteReader(sql, CommandType.Text, param);
            if (sqldr.Read())
            {
                // The indexer names differ in case from the select list, and SqlDataReader falls
                // back to a case-insensitive match. Integers go through ToString and
                // Convert.ToInt32, so a NULL, which prints as "", cannot be converted.
                company.Com_ID = Convert.ToInt32(sqldr["Com_ID"].ToString());
                company.User_ID = Convert.ToInt32(sqldr["User_ID"].ToString());
                company.Com_Name = sqldr["Com_Name"].ToString();
                company.Com_Address = sqldr["Com_Address"].ToString();
                company.Com_Phone = sqldr["Com_Phone"].ToString();
                company.Com_People = sqldr["Com_People"].ToString();
                company.Com_Info = sqldr["Com_Info"].ToString();
                // A NULL pro_ID or trade_ID becomes 1, and a NULL city_Code becomes 100000.
                // size_ID has no such fallback and must be non-NULL.
                company.Pro_ID = String.IsNullOrEmpty(sqldr["Pro_ID"].ToString()) ? 1 : Convert.ToInt32(sqldr["Pro_ID"].ToString());
                company.Size_ID = Convert.ToInt32(sqldr["Size_ID"].ToString());
                company.Com_URL = sqldr["Com_URL"].ToString();
                company.Trade_ID = String.IsNullOrEmpty(sqldr["Trade_ID"].ToString()) ? 1 : Convert.ToInt32(sqldr["Trade_ID"].ToString());
                company.City_Code = String.IsNullOrEmpty(sqldr["City_Code"].ToString()) ? 100000 : Convert.ToInt32(sqldr["City_Code"].ToString());
            }
            sqldr.Close();
            sqldr.Dispose();
            return company;
        }
        /// <summary>
        /// 更新公司
        /// </summary>
        public bool Update_Company(zp_Model.zp_Company company)
        {
            // The match is on user_ID, not com_ID, so the model's Com_ID is ignored and every
            // company row of that user gets these values. It returns false when the user has no
            // company row.
            sql = "update zp_Company set com_Name=@com_Name,com_Address=@com_Address,com_Phone=@com_Phone,com_People=@com_People,com_Info=@com_Info,pro_ID=@pro_ID,size_ID=@size_ID,com_URL=@com_URL,trade_ID=@trade_ID,city_Code=@city_Code where user_ID=@user_ID";
            SqlParameter[] param ={ new SqlParameter("@user_ID",company.User_ID), new SqlParameter("@com_Name",company.Com_Name), new SqlParameter("@com_Address",company.Com_Address),
                                  new SqlParameter("@com_Phone",company.Com_Phone), new SqlParameter("@com_People",company.Com_People), new SqlParameter("@com_Info",company.Com_Info),
                                  new SqlParameter("@pro_ID",company.Pro_ID), new SqlParameter("@size_ID",company.Size_ID), new SqlParameter("@com_URL",company.Com_URL), 
                                  new SqlParameter("@trade_ID",company.Trade_ID), new SqlParameter("@city_Code",company.City_Code)};
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0;
        }
        /// <summary>
        /// 根据公司ID查找
        /// </summary>
        public zp_Model.zp_Company GetCompanyByComID(string com_ID)
        {
            zp_Model.zp_Company company = new zp_Model.zp_Company();
            // Same mapping as GetCompany, but keyed by a company ID passed as a string. SQL Server
            // converts the parameter to the column's type when comparing.
            sql = "select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code from zp_Company where com_ID=@com_ID";
            SqlParameter[] param ={ new SqlParameter("@com_ID",com_ID)};
            SqlDataReader sqldr = SqlHelper.ExecuteReader(sql, CommandType.Text, param);
            if (sqldr.Read())
            {
                company.Com_ID = Convert.ToInt32(sqldr["Com_ID"].ToString());
                company.User_ID = Convert.ToInt32(sqldr["User_ID"].ToString());
                company.Com_Name = sqldr["Com_Name"].ToString();
                company.Com_Address = sqldr["Com_Address"].ToString();
                company.Com_Phone = sqldr["Com_Phone"].ToString();
                company.Com_People = sqldr["Com_People"].ToString();
                company.Com_Info = sqldr["Com_Info"].ToString();
                company.Pro_ID = String.IsNullOrEmpty(sqldr["Pro_ID"].ToString()) ? 1 : Convert.ToInt32(sqldr["Pro_ID"].ToString());
                company.Size_ID = Convert.ToInt32(sqldr["Size_ID"].ToString());
                company.Com_URL = sqldr["Com_URL"].ToString();
                company.Trade_ID = String.IsNullOrEmpty(sqldr["Trade_ID"].ToString()) ? 1 : Convert.ToInt32(sqldr["Trade_ID"].ToString());
                company.City_Code = String.IsNullOrEmpty(sqldr["City_Code"].ToString()) ? 100000 : Convert.ToInt32(sqldr["City_Code"].ToString());
            }
            sqldr.Close();
            sqldr.Dispose();
            return company;
        }
        /// <summary>
        /// 按公司ID查公司信息（DataSet）
        /// </summary>
        public DataSet GetCompanyDS(string com_ID)
        {
            // The comma join is an inner join. The company appears only when its pro_ID, size_ID,
            // trade_ID and city_Code each match a lookup row. Otherwise the table is empty, unlike
            // the model lookups, which substitute defaults for NULLs.
            sql = "select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,p.pro_Name,s.size_Name,com_URL,t.trade_ID,t.trade_Name,c.city_Code,c.city_Name from zp_Company ,zp_Trade t,zp_CompanyPorperty p ,zp_CompanySize s,zp_city c where zp_Company.trade_ID=t.trade_ID and com_ID=@com_ID and zp_Company.pro_ID=p.pro_ID and zp_Company.size_ID=s.size_ID and c.city_code=zp_Company.city_code";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            DataSet ds = new DataSet();
            // The result table is named zp_Company.
            da.Fill(ds, "zp_Company");
            da.Dispose();
            return ds;
        }
        /// <summary>
        /// 更新公司刷新时间
        /// </summary>
        public bool Update_ComDate(int com_ID)
        {
            sql = "update zp_Company set com_Date=@com_Date where com_ID=@com_ID";
            // The application server's current local time is sent as a 24-hour "yyyy-MM-dd
            // HH:mm:ss" string, not the database clock.
            SqlParameter[] param = { new SqlParameter("@com_Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), new SqlParameter("@com_ID", com_ID) };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0;
        }
        /// <summary>
        /// 推荐一个公司
        /// </summary>
        public bool RelTJ(string com_ID)
        {
            // Recommending the same company again restamps com_TJDate, which moves it back to the
            // front of GetTJ.
            sql = "update zp_Company set com_TJ=1 , com_TJDate=@com_TJDate where com_ID=@com_ID";
            SqlParameter[] param = { new SqlParameter("@com_TJDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), new SqlParameter("@com_ID", com_ID) };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0;
        }
        /// <summary>
        /// 获取推荐公司10条
        /// </summary>
        public DataSet GetTJ()
        {
            // Returns at most ten recommended companies, newest recommendation first.
            sql = "select top 10 com_ID,com_Name from zp_Company where com_TJ=1 order by com_TJDate desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Company");
            da.Dispose();
            return ds;
        }
        /// <summary>
        /// Same lookup and NULL defaults as GetCompany, but it takes the raw user_ID string instead
        /// of a model.
        /// </summary>
        public zp_Model.zp_Company GetCompanyByUserID(string user_ID)
        {
            zp_Model.zp_Company company = new zp_Model.zp_Company();
            sql = "select com_ID,user_ID,com_Name,com_Address,com_Phone,com_People,com_Info,pro_ID,size_ID,com_URL,trade_ID,city_Code from zp_Company where user_ID=@user_ID";
            SqlParameter[] param ={ new SqlParameter("@user_ID",user_ID)};
            SqlDataReader sqldr = SqlHelper.ExecuteReader(sql, CommandType.Text, param);
            if (sqldr.Read())
            {
                company.Com_ID = Convert.ToInt32(sqldr["Com_ID"].ToString());
                company.User_ID = Convert.ToInt32(sqldr["User_ID"].ToString());
                company.Com_Name = sqldr["Com_Name"].ToString();
                company.Com_Address = sqldr["Com_Address"].ToString();
                company.Com_Phone = sqldr["Com_Phone"].ToString();
                company.Com_People = sqldr["Com_People"].ToString();
                company.Com_Info = sqldr["Com_Info"].ToString();
                company.Pro_ID = String.IsNullOrEmpty(sqldr["Pro_ID"].ToString()) ? 1 : Convert.ToInt32(sqldr["Pro_ID"].ToString());
                company.Size_ID = Convert.ToInt32(sqldr["Size_ID"].ToString());
                company.Com_URL = sqldr["Com_URL"].ToString();
                company.Trade_ID = String.IsNullOrEmpty(sqldr["Trade_ID"].ToString()) ? 1 : Convert.ToInt32(sqldr["Trade_ID"].ToString());
                company.City_Code = String.IsNullOrEmpty(sqldr["City_Code"].ToString()) ? 100000 : Convert.ToInt32(sqldr["City_Code"].ToString());
            }
            sqldr.Close();
            sqldr.Dispose();
            return company;
        }
        /// <summary>
        /// Shared by all methods. Each method assigns it before use, so its value matters only
        /// within one call.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Read from the "conStr" configuration entry when the DAO is constructed. Only the
        /// adapter-based methods use it.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
    }
}
