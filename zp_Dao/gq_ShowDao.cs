/*
 * Stores, edits, deletes and lists exhibition recruitment records in the gq_Show table. Writes and
 * deletes go through SqlHelper with parameterized statements. The list queries fill a DataSet
 * through a SqlDataAdapter built from the connection string this object read when it was created.
 * Each query joins gq_Show to zp_Province and zp_City, so it returns province and city names
 * beside the codes. Delete_Show takes a comma-separated ID list and removes the matching gq_Show
 * and gq_StowShow rows inside one TransactionScope.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
using System.Transactions;

namespace zp_Dao
{
    public class gq_ShowDao
    {
        //------------------------------------------公共变量---------------------------------------
        private string sql = "";
        /// <summary>
        /// Read once when the object is built and used only by the DataSet-returning selects; the
        /// SqlHelper calls do not take it.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 添加一个展会招聘
        /// </summary>
        /// <param name="s">展会招聘</param>
        /// <returns></returns>
        public bool Insert_Show(gq_Show s)
        {
            // Returns true only when the insert reports at least one affected row.
            int count = 0;
            sql = "insert into gq_Show(user_ID,com_ID,s_Name,s_BDate,s_EDate,s_Exhibition,s_ZUnit,s_CUnit,s_Content,s_Area,s_Money,s_People,s_Company,province_ID,city_ID,s_Address,s_Code,s_Phone,s_Fax,s_Tel,s_Email,s_URL,s_Date) values(@user_ID,@com_ID,@s_Name,@s_BDate,@s_EDate,@s_Exhibition,@s_ZUnit,@s_CUnit,@s_Content,@s_Area,@s_Money,@s_People,@s_Company,@province_ID,@city_ID,@s_Address,@s_Code,@s_Phone,@s_Fax,@s_Tel,@s_Email,@s_URL,@s_Date)";
            SqlParameter[] prams = 
                {
                  new SqlParameter("@user_ID",s.User_ID),
                  new SqlParameter("@com_ID",s.Com_ID),
                  new SqlParameter("@s_Name",s.S_Name),
                  new SqlParameter("@s_BDate",s.S_BDate),
                  new SqlParameter("@s_EDate",s.S_EDate),
                  new SqlParameter("@s_Exhibition",s.S_Exhibition),
                  new SqlParameter("@s_ZUnit",s.S_ZUnit),
                  new SqlParameter("@s_CUnit",s.S_CUnit),
                  new SqlParameter("@s_Content",s.S_Content),
                  new SqlParameter("@s_Area",s.S_Area),
                  new SqlParameter("@s_Money",s.S_Money),
                  new SqlParameter("@s_People",s.S_People),
                  new SqlParameter("@s_Company",s.S_Company),
                  new SqlParameter("@province_ID",s.Province_ID),
                  new SqlParameter("@city_ID",s.City_ID),
                  new SqlParameter("@s_Address",s.S_Address),
                  new SqlParameter("@s_Code",s.S_Code),
                  new SqlParameter("@s_Phone",s.S_Phone),
                  new SqlParameter("@s_Fax",s.S_Fax),
                  new SqlParameter("@s_Tel",s.S_Tel),
                  new SqlParameter("@s_Email",s.S_Email),
                  new SqlParameter("@s_URL",s.S_URL),
                  new SqlParameter("@s_Date",s.S_Date)
                };
            // SqlHelper receives the parameters in the same order as the placeholders, although
            // SqlClient binds them by name.
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }

        /// <summary>
        /// 修改一个展会招聘
        /// </summary>
        /// <param name="s">展会招聘</param>
        /// <returns></returns>
        public bool Update_Show(gq_Show s)
        {
            // user_ID and com_ID are not in the SET list, so an update never moves a show to
            // another user or company.
            int count = 0;
            // The WHERE clause needs both s_ID and user_ID to match, so a caller can only change
            // its own show; a wrong owner gives zero rows and a false result.
            sql = "update gq_Show set s_Name=@s_Name,s_BDate=@s_BDate,s_EDate=@s_EDate,s_Exhibition=@s_Exhibition,s_ZUnit=@s_ZUnit,s_CUnit=@s_CUnit,s_Content=@s_Content,s_Area=@s_Area,s_Money=@s_Money,s_People=@s_People,s_Company=@s_Company,province_ID=@province_ID,city_ID=@city_ID,s_Address=@s_Address,s_Code=@s_Code,s_Phone=@s_Phone,s_Fax=@s_Fax,s_Tel=@s_Tel,s_Email=@s_Email,s_URL=@s_URL,s_Date=@s_Date where s_ID=@s_ID and user_ID=@user_ID";
            SqlParameter[] prams = 
                {
                  new SqlParameter("@s_Name",s.S_Name),
                  new SqlParameter("@s_BDate",s.S_BDate),
                  new SqlParameter("@s_EDate",s.S_EDate),
                  new SqlParameter("@s_Exhibition",s.S_Exhibition),
                  new SqlParameter("@s_ZUnit",s.S_ZUnit),
                  new SqlParameter("@s_CUnit",s.S_CUnit),
                  new SqlParameter("@s_Content",s.S_Content),
                  new SqlParameter("@s_Area",s.S_Area),
                  new SqlParameter("@s_Money",s.S_Money),
                  new SqlParameter("@s_People",s.S_People),
                  new SqlParameter("@s_Company",s.S_Company),
                  new SqlParameter("@province_ID",s.Province_ID),
                  new SqlParameter("@city_ID",s.City_ID),
                  new SqlParameter("@s_Address",s.S_Address),
                  new SqlParameter("@s_Code",s.S_Code),
                  new SqlParameter("@s_Phone",s.S_Phone),
                  new SqlParameter("@s_Fax",s.S_Fax),
                  new SqlParameter("@s_Tel",s.S_Tel),
                  new SqlParameter("@s_Email",s.S_Email),
                  new SqlParameter("@s_URL",s.S_URL),
                  new SqlParameter("@s_Date",s.S_Date),
                  new SqlParameter("@s_ID",s.S_ID),
                  new SqlParameter("@user_ID",s.User_ID)
                };
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }
        
        /// <summary>
        /// 删除一个展会招聘
        /// </summary>
        /// <param name="s_ID">展会招聘</param>
        /// <returns></returns>
        public bool Delete_ShowByID(string s_ID)
        {
            int count = 0;
            // Removes only the gq_Show row; unlike Delete_Show, it leaves any gq_StowShow rows
            // that point to this ID.
            sql = "delete from gq_Show where s_ID=@s_ID";
            SqlParameter p = new SqlParameter("@s_ID", s_ID);
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, p);
            return count > 0;
        }
        
        /// <summary>
        /// 根据展会ID查找展会
        /// </summary>
        /// <param name="s_ID">展会ID</param>
        /// <returns></returns>
        public DataSet Select_ShowByID(string s_ID)
        {
            // These are inner joins on province_Code and city_Code, so a show whose codes have no
            // match in zp_Province or zp_City is not returned. This query also leaves s_ID out of
            // its columns.
            sql = "select user_ID,com_ID,s_Name,s_BDate,s_EDate,s_Exhibition,s_ZUnit,s_CUnit,s_Content,s_Area,s_Money,s_People,s_Company,gq_Show.province_ID,p.province_Name,gq_Show.city_ID,c.city_Name,s_Address,s_Code,s_Phone,s_Fax,s_Tel,s_Email,s_URL,s_Date from gq_Show ,zp_Province p,zp_City c where gq_Show.province_ID=p.province_Code and gq_Show.city_ID=c.city_Code and s_ID=@s_ID";
            // Given a connection string, the adapter makes its own connection, and Fill opens and
            // closes it, so no connection outlives the call.
            SqlDataAdapter dapter = new SqlDataAdapter(sql, con);
            dapter.SelectCommand.Parameters.AddWithValue("@s_ID", s_ID);
            DataSet ds = new DataSet();
            // The rows go into a table named "gq_Show", which callers use to read the result.
            dapter.Fill(ds, "gq_Show");
            dapter.Dispose();
            return ds;
        }
        
        /// <summary>
        /// 根据用户ID取得所有的展会
        /// </summary>
        /// <param name="user_ID">用户ID</param>
        /// <returns></returns>
        public DataSet Select_Show(string user_ID)
        {
            // Same join rules as Select_ShowByID but filtered by owner user_ID, with s_ID included
            // so each row can be edited or deleted later.
            sql = "select s_ID,user_ID,com_ID,s_Name,s_BDate,s_EDate,s_Exhibition,s_ZUnit,s_CUnit,s_Content,s_Area,s_Money,s_People,s_Company,gq_Show.province_ID,p.province_Name,gq_Show.city_ID,c.city_Name,s_Address,s_Code,s_Phone,s_Fax,s_Tel,s_Email,s_URL,s_Date from gq_Show ,zp_Province p,zp_City c where gq_Show.province_ID=p.province_Code and gq_Show.city_ID=c.city_Code and user_ID=@user_ID";
            SqlDataAdapter dapter = new SqlDataAdapter(sql, con);
            dapter.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            dapter.Fill(ds, "gq_Show");
            dapter.Dispose();
            return ds;
        }
        
        /// <summary>
        /// 根据企业ID查找展会
        /// </summary>
        /// <param name="com_ID">企业ID</param>
        /// <returns></returns>
        public DataSet Select_ShowByCID(string com_ID)
        {
            // Filters on gq_Show.com_ID; the prefix is needed because the joined tables are named
            // in the same FROM list.
            sql = "select s_ID,user_ID,com_ID,s_Name,s_BDate,s_EDate,s_Exhibition,s_ZUnit,s_CUnit,s_Content,s_Area,s_Money,s_People,s_Company,gq_Show.province_ID,p.province_Name,gq_Show.city_ID,c.city_Name,s_Address,s_Code,s_Phone,s_Fax,s_Tel,s_Email,s_URL,s_Date from gq_Show ,zp_Province p,zp_City c where gq_Show.province_ID=p.province_Code and gq_Show.city_ID=c.city_Code and gq_Show.com_ID=@com_ID";
            SqlDataAdapter dapter = new SqlDataAdapter(sql, con);
            dapter.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            DataSet ds = new DataSet();
            dapter.Fill(ds, "gq_Show");
            dapter.Dispose();
            return ds;
        }
        
        /// <summary>
        /// 删除多个展会
        /// </summary>
        /// <param name="s_ID">展会ID</param>
        /// <returns></returns>
        public bool Delete_Show(string s_ID)
        {
            bool flag = false;
            // ReadCommitted isolation with the manager's default timeout. Required joins a
            // surrounding transaction if one exists, or else starts a new one.
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = TransactionManager.DefaultTimeout;
            
            TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options);
            
            try
            {
                SqlParameter[] prams;
                // For "3,7" this becomes "delete from gq_Show where s_ID in (@s_ID0,@s_ID1)", with
                // values "3" and "7" passed as parameters rather than spliced into the text.
                sql = "delete from gq_Show where s_ID in (" + BuildIdList(s_ID, "@s_ID", out prams) + ") ";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
                
                // BuildIdList runs again to give this statement its own new SqlParameter objects
                // with the same names, so no parameter instance is shared between the two
                // commands.
                string cSql = "delete from gq_StowShow where s_ID in (" + BuildIdList(s_ID, "@s_ID", out prams) + ")";
                SqlHelper.ExecuteNonQuery(cSql, CommandType.Text, prams);

                // Reached only if both deletes ran without an exception; row counts are not
                // checked, so IDs that match nothing still return true.
                flag = true;
                // Complete marks the work for commit. If a SqlException skips it, Dispose ends the
                // scope without completing it, and the transaction rolls back.
                ts.Complete();
            }
            catch (SqlException)
            {
                flag = false;
            }
            // The scope is disposed after the catch; the commit or rollback takes effect here.
            ts.Dispose();
            return flag;
        }

        private static string BuildIdList(string ids, string prefix, out SqlParameter[] prams)
        {
            string[] parts = (ids ?? "").Split(',');
            string[] names = new string[parts.Length];
            prams = new SqlParameter[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = prefix + i;
                prams[i] = new SqlParameter(names[i], parts[i].Trim());
            }
            return string.Join(",", names);
        }
    }
}
