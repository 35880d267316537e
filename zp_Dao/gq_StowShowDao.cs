/*
 * Saves, lists, checks, refreshes and deletes a user's saved job-fair entries in gq_StowShow. Each
 * method assigns the shared sql field right before running it. Writes and the existence check go
 * through SqlHelper with parameter arrays. The listing joins gq_Show through a SqlDataAdapter
 * built on the connection string read at construction. The existence check matches user_ID and
 * s_ID, whereas the update matches user_ID and ss_ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    public class gq_StowShowDao
    {
        public bool Delete_StowShow(string ss_ID)
        {
            int result = 0;
            SqlParameter[] cmdParams;
            // ss_ID may hold several IDs, so "4,9" becomes "in (@ss_ID0,@ss_ID1)"; the result is
            // true when at least one row was deleted.
            sql = "delete from gq_StowShow where ss_ID in (" + SqlInClause.Placeholders("@ss_ID", ss_ID, out cmdParams) + ") ";
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParams);
            return result > 0;
        }

        public bool Insert_StowShow(gq_StowShow ss)
        {
            int result = 0;
            sql = "insert into gq_StowShow(user_ID,com_ID,user_SID,com_SID,s_ID,ss_Date) values(@user_ID,@com_ID,@user_SID,@com_SID,@s_ID,@ss_Date)";
            SqlParameter[] cmdParms = {new SqlParameter("@user_ID",ss.User_ID),
                                       new SqlParameter("@com_ID",ss.Com_ID),
                                       new SqlParameter("@user_SID",ss.User_SID),
                                       new SqlParameter("@com_SID",ss.Com_SID),
                                       new SqlParameter("@s_ID",ss.S_ID),
                                       new SqlParameter("@ss_Date",ss.Ss_Date)};
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms);
            return result > 0;
        }

        /// <summary>
        /// 招聘会收藏查询
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet Select_StowShow(string user_ID)
        {
            // This is an inner join on s_ID, so a saved entry whose job fair no longer has a row
            // in gq_Show is left out of the result.
            sql = "select ss.ss_ID,ss.user_ID,ss.com_ID,user_SID,com_SID,ss.s_ID,s.s_Name,ss.ss_Date,s.s_BDate,s.s_EDate,s.s_Exhibition,s.s_ZUnit from gq_StowShow ss,gq_Show s where ss.s_ID=s.s_ID and ss.user_ID=@user_ID";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // Fill opens and closes the adapter's own connection, and the rows land in a table
            // named "gq_StowShow".
            sda.Fill(ds, "gq_StowShow");
            sda.Dispose();
            return ds;
        }

        public bool IsExistStowShow(gq_StowShow ss)
        {
            sql = "select ss_ID from gq_StowShow where user_ID=@user_ID and s_ID=@s_ID";
            SqlParameter[] cmdParms = {new SqlParameter("@user_ID",ss.User_ID),
                                              new SqlParameter("@s_ID",ss.S_ID) };
            SqlDataReader sodr = SqlHelper.ExecuteReader(sql, CommandType.Text, cmdParms);
            if (sodr.Read())
            {
                // Only the first matching row is checked, and it counts as present only when its
                // ss_ID is non-zero; the reader is closed on both return paths.
                if (Convert.ToInt32(sodr["ss_ID"].ToString()) != 0)
                {
                    sodr.Close();
                    sodr.Dispose();
                    return true;
                }
            }
            sodr.Close();
            sodr.Dispose();
            return false;
        }

        public bool Update_StowShow(gq_StowShow ss)
        {
            sql = "update gq_StowShow set ss_Date=@ss_Date where user_ID=@user_ID and ss_ID=@ss_ID";
            // The date is always the application's current time rather than ss.Ss_Date, and
            // user_ID must match as well, so a row owned by another user is not touched.
            SqlParameter[] cmdParms = {new SqlParameter("@ss_Date",DateTime.Now),
                                              new SqlParameter("@user_ID",ss.User_ID),
                                              new SqlParameter("@ss_ID",ss.Ss_ID)};
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms) > 0;
        }

        #region 全局变量
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
        #endregion
    }
}
