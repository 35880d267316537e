/*
 * Records which companies a user follows in gq_StowCompany: adding, removing, listing, checking
 * for a duplicate, and refreshing the follow time. Callers can run IsExistStowCompany on the
 * user_ID and com_SID pair first, then either insert or refresh the date. Listing joins com_SID to
 * zp_company to show the followed company's name, and deletion accepts a comma-separated list of
 * sc_ID values bound as separate parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
using System.Transactions;

namespace zp_Dao
{
    public class gq_StowCompanyDao
    {
        //------------------------------------------公共变量---------------------------------------
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 删除企业关注
        /// </summary>
        /// <param name="sc_ID">关注ID</param>
        /// <returns></returns>
        public bool Delete_StowCompany(string sc_ID)
        {
            int count = 0;
            SqlParameter[] prams;
            // For "5,9" this becomes "in (@sc_ID0,@sc_ID1)". It returns true if at least one of
            // the listed rows was removed.
            sql = "delete from gq_StowCompany where sc_ID in (" + BuildIdList(sc_ID, "@sc_ID", out prams) + ") ";
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }

        /// <summary>
        /// 添加企业关注
        /// </summary>
        /// <param name="sc">企业关注</param>
        /// <returns></returns>
        public bool Insert_StowCompany(gq_StowCompany sc)
        {
            int count = 0;
            sql = "insert into gq_StowCompany(user_ID,com_ID,user_SID,com_SID,sc_Date) values(@user_ID,@com_ID,@user_SID,@com_SID,@sc_Date)";
            SqlParameter[] prams = 
                {
                  new SqlParameter("@user_ID",sc.User_ID),
                  new SqlParameter("@com_ID",sc.Com_ID),
                  new SqlParameter("@user_SID",sc.User_SID),
                  new SqlParameter("@com_SID",sc.Com_SID),
                  new SqlParameter("@sc_Date",sc.Sc_Date)
                };
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }

        /// <summary>
        /// 根据用户ID取得所有的企业关注
        /// </summary>
        /// <param name="user_ID">用户ID</param>
        /// <returns></returns>
        public DataSet Select_StowCompany(string user_ID)
        {
            // The followed company is found through com_SID, not com_ID, so a follow whose com_SID
            // has no zp_company row is left out.
            sql = "select s.sc_ID,s.user_ID,s.com_ID,s.user_SID,s.com_SID,c.com_Name,s.sc_Date from gq_StowCompany s,zp_company c where s.com_SID=c.com_ID and s.user_ID=@user_ID";
            SqlDataAdapter dapter = new SqlDataAdapter(sql, con);
            dapter.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            dapter.Fill(ds, "gq_StowCompany");
            dapter.Dispose();
            return ds;
        }
        
        /// <summary>
        /// 判断是否存在该企业关注
        /// </summary>
        /// <param name="sc">企业关注</param>
        /// <returns></returns>
        public bool IsExistStowCompany(gq_StowCompany sc)
        {
            // A duplicate is defined by the user_ID and com_SID pair; com_ID and user_SID play no
            // part.
            sql = "select sc_ID from gq_StowCompany where user_ID=@user_ID and com_SID=@com_SID";
            SqlParameter[] prams = 
                {
                  new SqlParameter("@user_ID",sc.User_ID),
                  new SqlParameter("@com_SID",sc.Com_SID)
                };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, prams);
            // Only the first matching row is read, and a zero sc_ID counts as not existing. The
            // reader is closed on both return paths.
            if (dr.Read())
            {
                if (Convert.ToInt32(dr["sc_ID"].ToString()) != 0)
                {
                    dr.Close();
                    dr.Dispose();
                    return true;
                }
            }
            dr.Close();
            dr.Dispose();
            return false;
        }
        
        /// <summary>
        /// 根据企业关注的ID修改关注时间
        /// </summary>
        /// <param name="sp">企业关注</param>
        /// <returns></returns>
        public bool Update_StowCompany(gq_StowCompany sp)
        {
            // The new date always comes from DateTime.Now on the application machine; any Sc_Date
            // on the passed object is ignored.
            sql = "update gq_StowCompany set sc_Date=@sc_Date where user_ID=@user_ID and sc_ID=@sc_ID";
            // The user_ID condition limits the refresh to the owner's own follow record.
            SqlParameter[] prams = 
                {
                  new SqlParameter("@sc_Date",DateTime.Now),
                  new SqlParameter("@user_ID",sp.User_ID),
                  new SqlParameter("@sc_ID",sp.Sc_ID)
                };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams) > 0;
        }

        /// <summary>
        /// Same helper as in the show DAO: trims each comma-separated part and binds it to a
        /// placeholder numbered by its position.
        /// </summary>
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
