/*
 * Supplies lookup data for drop-down lists and code-to-name resolution over provinces, cities,
 * qualifications and zp_Contact1 numbers. List methods fill a DataSet through an SqlDataAdapter on
 * the conn string read at construction, naming the table "DDLList", "City" or after the source
 * table. Single-value lookups read one row through SqlHelper.ExecuteReader and return an empty
 * string when nothing matches. Each call rewrites the shared sql field first.
 */
using System.Data;
using System.Data.SqlClient;
namespace zp_Dao
{
    public class zp_BasicTableDao
    {
        private string conn = GetConnectionStringDao.GetConn();

        private string sql = "";

        /// <summary>
        /// 获取基础表
        /// </summary>
        /// <param name="TableZiDuan"></param>
        /// <param name="TableNme"></param>
        /// <returns></returns>
        public DataSet GetList(string TableZiDuan, string TableNme)
        {
            // The column list and table name are placed into the SQL text exactly as passed; e.g.
            // ("city_Code,city_Name", "zp_City") gives "select city_Code,city_Name from zp_City".
            sql = "select " + TableZiDuan + " from " + TableNme;
            SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
            DataSet MyList = new DataSet();
            // Callers bind to the table named "DDLList", which both GetList and GetListForProvince
            // use.
            sda.Fill(MyList, "DDLList");
            sda.Dispose();
            return MyList;
        }

        public DataSet GetListForProvince(string TableZiDuan, string TableNme, int ProvinceID)
        {
            // ProvinceID is an int, so the concatenation adds only digits, e.g. 5 gives "where
            // province_Code=5"; the named table must have a province_Code column.
            sql = "select " + TableZiDuan + " from " + TableNme + " where province_Code=" + ProvinceID;
            SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
            DataSet MyList = new DataSet();
            sda.Fill(MyList, "DDLList");
            sda.Dispose();
            return MyList;
        }

        /// <summary>
        /// 获取城市
        /// </summary>
        /// <param name="ProvinceID"></param>
        /// <returns></returns>
        public DataSet GetCity(string ProvinceID)
        {
            // Returns the same zp_City rows as GetListForProvince would, but with fixed columns, a
            // bound parameter and the result table named "City".
            sql = "select city_Code,city_Name,province_Code from zp_City where province_Code=@province_Code";
            SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
            sda.SelectCommand.Parameters.AddWithValue("@province_Code", ProvinceID);
            DataSet MyList = new DataSet();
            sda.Fill(MyList, "City");
            sda.Dispose();
            return MyList;
        }

        /// <summary>
        /// 根据二级项的ID找到一级项的ID
        /// </summary>
        /// <param name="cityid"></param>
        /// <returns></returns>
        public string GetFatherID(string cityid)
        {
            // Stays empty when cityid matches no zp_City row.
            string city_id = "";
            sql = "select province_Code from zp_City where city_Code=@city_Code";
            using (SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@city_Code", cityid)))
            {
                if (dr.Read())
                {
                    city_id = dr["province_Code"].ToString();
                }
            }
            return city_id;
        }

        /// <summary>
        /// 根据城市ID找到城市信息
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public DataSet GetCityByCityCode(int p)
        {
            DataSet myds = new DataSet();
            sql = "select city_Code,city_Name,province_Code from zp_City where city_Code=@p";
            SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
            sda.SelectCommand.Parameters.AddWithValue("@p", p);
            sda.Fill(myds, "zp_City");
            sda.Dispose();
            return myds;
        }

        /// <summary>
        /// / 根据省份自动编号找省份的名称
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string GetProvinceByProCode(string p)
        {
            // Unlike the other single-value lookups here, this one fills a DataSet rather than
            // using a reader.
            DataSet myds = new DataSet();
            sql = "select province_Code,province_Name from zp_Province where province_Code=@p";
            SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
            sda.SelectCommand.Parameters.AddWithValue("@p", p);
            sda.Fill(myds, "zp_Province");
            sda.Dispose();
            // Rows[0] requires a match: if p matches no province this throws, instead of returning
            // an empty string as GetFatherID and GetQuaName do.
            return myds.Tables["zp_Province"].Rows[0]["province_Name"].ToString();
        }

        /// <summary>
        /// 根据学历ID获取学历名称
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string GetQuaName(int p)
        {
            // Returned empty when no qualification has the given qua_ID.
            string qua_Name = "";
            sql = "select qua_ID,qua_Name from zp_Qualification where qua_ID=@qua_ID";

            using (SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@qua_ID", p)))
            {
                if (dr.Read())
                {
                    qua_Name = dr["qua_Name"].ToString();
                }
            }
            return qua_Name;
        }
        /// <summary>
        /// 获取区号
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string GetConName(int p)
        {
            string com_name = "";
            sql = "select con1_ID,con1_Number from zp_Contact1 where con1_ID=@con1_ID";
            using (SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@con1_ID", p)))
            {
                if (dr.Read())
                {
                    // Returns the con1_Number column of the matching zp_Contact1 row, or an empty
                    // string when none matches.
                    com_name = dr["con1_Number"].ToString();
                }
            }
            return com_name;
        }
    }
}
