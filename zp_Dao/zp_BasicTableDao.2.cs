/*
 * Serves lookup data: column lists from a named table, the cities of a province, and single names
 * for a city, province, qualification or contact entry. Methods returning a DataSet open their own
 * SqlDataAdapter on the conn field. Single-value methods read through SqlHelper and return an
 * empty string when nothing matches. Every method overwrites the sql field before use.
 */
using System.Data;
using System.Data.SqlClient;

namespace zp_Dao
{
    public class zp_BasicTableDao
    {
        string conn = GetConnectionStringDao.GetConn();
        string sql = "";
        #region 根据表名获取公用列表
        //根据表名获取公用列表
        public DataSet GetList(string TableZiDuan, string TableNme)
        {
            // The column list and table name are pasted into the statement as given, such as
            // "city_Code,city_Name" and "zp_City", because SQL Server does not accept identifiers
            // as parameters.
            sql = "select " + TableZiDuan + " from " + TableNme;//拼接字符串
            SqlDataAdapter ada = new SqlDataAdapter(sql, conn);
            DataSet ds = new DataSet();
            // Both generic list methods name their result table DDLList, and callers read it under
            // that name.
            ada.Fill(ds, "DDLList");
            ada.Dispose();
            return ds;
        }

        #region 获取区域列表
        //根据表名获取公用列表
        public DataSet GetListForProvince(string TableZiDuan, string TableNme, int ProvinceID)
        {
            // ProvinceID is an int, so its text is only digits with an optional minus sign; 13
            // gives where province_Code=13. The named table must have a province_Code column.
            sql = "select " + TableZiDuan + " from " + TableNme + " where province_Code=" + ProvinceID; //拼接字符串
            SqlDataAdapter ada = new SqlDataAdapter(sql, conn);
            DataSet ds = new DataSet();
            ada.Fill(ds, "DDLList");
            ada.Dispose();
            return ds;
        }

        #endregion

        #endregion
        #region 查询某省下的所有城市
        //查询某省下的所有城市
        public DataSet GetCity(string ProvinceID)
        {
            // Returns every city row of the province, in no set order, in a table named City.
            sql = "select city_Code,city_Name,province_Code from zp_City where province_Code=@province_Code";
            SqlDataAdapter ada = new SqlDataAdapter(sql, conn);
            ada.SelectCommand.Parameters.AddWithValue("@province_Code", ProvinceID);
            DataSet ds = new DataSet();
            ada.Fill(ds, "City");
            ada.Dispose();
            return ds;
        }
        #endregion
        /// <summary>
        /// Returns the province_Code of the given city as text, or "" when the city code is
        /// unknown.
        /// </summary>
        public string GetFatherID(string cityid)
        {
            string id = "";
            sql = "select province_Code from zp_City where city_Code=@city_Code";
            SqlDataReader ret = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@city_Code", cityid));
            if (ret.Read())
            {
                id = ret["province_Code"].ToString();
            }
            ret.Close();
            ret.Dispose();
            return id;
        }


        /// <summary>
        /// Looks up one city by code; the zp_City table is empty when the code is unknown.
        /// </summary>
        public DataSet GetCityByCityCode(int p)
        {
            DataSet ds = new DataSet();
            sql = "select city_Code,city_Name,province_Code from zp_City where city_Code=@p";
            SqlDataAdapter ada = new SqlDataAdapter(sql, conn);
            ada.SelectCommand.Parameters.AddWithValue("@p", p);
            ada.Fill(ds, "zp_City");
            ada.Dispose();
            return ds;
        }

        public string GetProvinceByProCode(string p)
        {
            DataSet ds = new DataSet();
            sql = "select province_Code,province_Name from zp_Province where province_Code=@p";
            SqlDataAdapter ada = new SqlDataAdapter(sql, conn);
            ada.SelectCommand.Parameters.AddWithValue("@p", p);
            ada.Fill(ds, "zp_Province");
            ada.Dispose();
            // A match is required: with no province row, Rows[0] throws IndexOutOfRangeException.
            return ds.Tables["zp_Province"].Rows[0]["province_Name"].ToString();
        }

        /// <summary>
        /// Returns qua_Name from zp_Qualification for the ID, or "" when no row matches.
        /// </summary>
        public string GetQuaName(int p)
        {
            string name = "";
            sql = "select qua_ID,qua_Name from zp_Qualification where qua_ID=@qua_ID";//学历
            SqlDataReader ret = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@qua_ID", p));
            if (ret.Read())
            {
                name = ret["qua_Name"].ToString();
            }
            ret.Close();
            ret.Dispose();
            return name;
        }
        /// <summary>
        /// Returns the con1_Number column of the zp_Contact1 row with that ID, or "" when no row
        /// matches.
        /// </summary>
        public string GetConName(int p)
        {
            string name = "";//联系方式1
            sql = "select con1_ID,con1_Number from zp_Contact1 where con1_ID=@con1_ID";
            SqlDataReader ret = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@con1_ID", p));
            if (ret.Read())
            {
                name = ret["con1_Number"].ToString();
            }
            ret.Close();
            ret.Dispose();
            return name;
        }
    }
}
