/*
 * Stores and manages a user's saved supply/demand entries in gq_StowSupply. Inserts, updates,
 * deletes and the existence check go through SqlHelper with parameter arrays. The two list queries
 * instead fill a DataSet through a SqlDataAdapter on con, joining each saved row to its post and
 * that post's company. Each method rebuilds the shared sql field before it runs, so no call order
 * is required.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    public class gq_StowSupplyDao
    {
        /// <summary>
        /// Every method overwrites this before use, so it only ever holds the statement of the
        /// latest call.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Read once per instance. Only the SqlDataAdapter queries use it; the SqlHelper calls here
        /// pass no connection string.
        /// </summary>
        string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 将供求信息添加到收藏夹
        /// </summary>
        /// <param name="ss"></param>
        /// <returns></returns>
        public bool Insert_StowSupply(gq_StowSupply ss)
        {
            sql = "insert into gq_StowSupply (user_ID,com_ID,user_SID,com_SID,sd_ID,ss_Date) values(@user_ID,@com_ID,@user_SID,@com_SID,@sd_ID,@ss_Date)";
            SqlParameter[] param ={ 
                                    new SqlParameter("@user_ID", ss.User_ID),
                                    new SqlParameter("@com_ID", ss.Com_ID),
                                    new SqlParameter("@user_SID", ss.User_SID),
                                    new SqlParameter("@com_SID", ss.Com_SID),
                                    new SqlParameter("@sd_ID", ss.Sd_ID),
                                    new SqlParameter("@ss_Date", ss.Ss_Date)
                                  };
            // Succeeds when at least one row was inserted. Duplicates are not checked here;
            // IsExistStowSupply answers that separately.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0;
        }
        /// <summary>
        /// 根据用户ID获取收藏的供求信息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet Select_StowSupply1(string user_ID)
        {
            // Inner joins drop a saved row whose post or company row is missing. Only posts with
            // st_ID 1 are listed. The company name comes from the post's com_ID, not the saved
            // row's com_ID.
            sql = "select s.ss_ID, s.user_ID,s.com_ID,s.user_SID,s.com_SID,c.com_Name,s.sd_ID,sd.sd_Title, s.ss_Date from gq_StowSupply s,gq_SupplyDemand sd,zp_company c where s.user_ID=@user_ID and s.sd_Id=sd.sd_ID and sd.com_ID=c.com_ID and sd.st_ID=1";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // Fill opens and closes the connection itself; the result table is named
            // gq_StowSupply.
            da.Fill(ds, "gq_StowSupply");
            da.Dispose();
            return ds;
        }
        public DataSet Select_StowSupply2(string user_ID)
        {
            // Identical to Select_StowSupply1 except that the st_ID filter value is 2.
            sql = "select s.ss_ID, s.user_ID,s.com_ID,s.user_SID,s.com_SID,c.com_Name,s.sd_ID,sd.sd_Title, s.ss_Date from gq_StowSupply s,gq_SupplyDemand sd,zp_company c where s.user_ID=@user_ID and s.sd_Id=sd.sd_ID and sd.com_ID=c.com_ID and sd.st_ID=2";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "gq_StowSupply");
            da.Dispose();
            return ds;
        }
        #region 搜索收藏夹里是否存在信息
        /// <summary>
        /// 搜索收藏夹里是否存在信息
        /// </summary>
        /// <param name="ss">收藏信息（用户ID和供求ID）</param>
        /// <returns>true存在，false不存在</returns>
        public bool IsExistStowSupply(gq_StowSupply ss)
        {
            sql = "select ss_ID from gq_StowSupply where user_ID=@user_ID and sd_ID=@sd_ID";
            SqlParameter[] param ={ 
                                    new SqlParameter("@user_ID", ss.User_ID),
                                    new SqlParameter("@sd_ID", ss.Sd_ID)
                                  };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, param);
            // Only the first matching row is read. The result is true when that row has a nonzero
            // ss_ID, and false when no row matches.
            if (dr.Read())
            {
                if (Convert.ToInt32(dr["ss_ID"].ToString()) != 0)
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
        #endregion
        #region //修改收藏
        public bool Update_StowSupply(gq_StowSupply ss)
        {
            // The stored date becomes this process's local time, not ss.Ss_Date. Also matching on
            // user_ID means the row changes only if it belongs to that user.
            sql = "update gq_StowSupply set ss_Date=@ss_Date where user_ID=@user_ID and ss_ID=@ss_ID";
            SqlParameter[] param ={ 
                                    new SqlParameter("@ss_Date", DateTime.Now),
                                    new SqlParameter("@user_ID", ss.User_ID),
                                    new SqlParameter("@ss_ID", ss.Ss_ID)
                                  };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0;
        }
        #endregion
        #region 删除收藏夹
        public bool Delete_StowSupply(string ss_ID)
        {
            int result = 0;
            // Takes a comma-separated list. For example, "4, 9" gives @ss_ID0="4" and @ss_ID1="9"
            // and the clause in (@ss_ID0,@ss_ID1), so values are trimmed and kept out of the SQL
            // text. A null input becomes one empty entry instead of failing in Split.
            string[] parts = (ss_ID ?? "").Split(',');
            SqlParameter[] pa = new SqlParameter[parts.Length];
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = "@ss_ID" + i;
                pa[i] = new SqlParameter(names[i], parts[i].Trim());
            }
            sql = "delete from gq_StowSupply where ss_ID in (" + string.Join(",", names) + ") ";
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pa);
            // True if any listed ID was deleted; IDs with no matching row are simply skipped.
            return result > 0;
        }
        #endregion

    }
}
