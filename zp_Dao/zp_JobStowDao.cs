/*
 * Saved-job handling on the user-facing site: save, check, refresh, list and delete entries in
 * zp_JobStow. IsExistJobStow and Update_JobStow both match on the user_ID and rel_ID pair, so a
 * caller can test for an existing entry and refresh its date instead of inserting another. Deletes
 * are limited to the given user's rows and take one ID or a comma-separated list. Dates are stored
 * as yyyy-MM-dd text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace zp_Dao
{
    public class zp_JobStowDao
    {
        public bool Delete_JobStow(zp_Model.zp_JobStow jobstow, string js_ID)
        {
            int result = 0;
            // The user_ID filter is always applied, so entries owned by other users are not
            // removed.
            sql = "delete from zp_JobStow where user_ID=@user_ID";
            SqlParameter sp1 = new SqlParameter("@user_ID", jobstow.User_ID);
            SqlParameter sp2 = new SqlParameter();
            SqlParameter[] inParms = new SqlParameter[0];
            // js_ID must not be null, and Split yields at least one element. For example, "9" runs
            // the equality branch, while "2,5" runs the IN branch with @js_ID0 and @js_ID1.
            string[] jsID = js_ID.Split(new char[] { ',' });
            if (jsID.Length == 1)
            {
                sql = sql + " and js_ID=@js_ID";
                sp2 = new SqlParameter("@js_ID", js_ID);
            }
            else if (jsID.Length > 1)
            {
                sql = sql + " and js_ID in (" + SqlInClause.Placeholders("@js_ID", js_ID, out inParms) + ")";
                sp2 = new SqlParameter("@js_ID", js_ID);
            }
            // The numbered parameters follow sp1 and sp2; for a single ID the array is empty and
            // nothing is added.
            List<SqlParameter> cmdParms = new List<SqlParameter>(new SqlParameter[] { sp1, sp2 });
            cmdParms.AddRange(inParms);
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms.ToArray());
            return result > 0;
        }

        public bool Insert_JobStow(zp_Model.zp_JobStow jobstow)
        {
            sql = "insert into zp_JobStow (user_ID,cuser_ID,rel_ID,js_StowTime) values(@user_ID,@cuser_ID,@rel_ID,@js_StowTime)";
            SqlParameter[] cmdParms = {new SqlParameter("@user_ID",jobstow.User_ID),
                                       new SqlParameter("@cuser_ID",jobstow.Cuser_ID),
                                       new SqlParameter("@rel_ID",jobstow.Rel_ID),
                                       new SqlParameter("@js_StowTime",DateTime.Now.ToString("yyyy-MM-dd"))};
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms) > 0;
        }

        public bool IsExistJobStow(zp_Model.zp_JobStow jobstow)
        {
            sql = "select js_ID,user_ID,rel_ID,js_StowTime from zp_JobStow where user_ID=@user_ID and rel_ID=@rel_ID";
            SqlParameter[] cmdParms = { new SqlParameter("@user_ID", jobstow.User_ID),
                                        new SqlParameter("@rel_ID", jobstow.Rel_ID)};
            SqlDataReader sodr = SqlHelper.ExecuteReader(sql, CommandType.Text, cmdParms);
            if (sodr.Read())
            {
                // A row counts only when its js_ID is non-zero, and the reader is closed on both
                // return paths.
                if (Convert.ToInt32(sodr["js_ID"].ToString()) != 0)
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

        public bool Update_JobStow(zp_Model.zp_JobStow jobstow)
        {
            // The update is keyed by user and posting rather than js_ID, so every saved row for
            // that pair gets today's date.
            sql = "update zp_JobStow set js_StowTime=@js_StowTime where user_ID=@user_ID and rel_ID=@rel_ID";
            SqlParameter[] cmdParms = {new SqlParameter("@js_StowTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                       new SqlParameter("@user_ID",jobstow.User_ID),
                                       new SqlParameter("@rel_ID",jobstow.Rel_ID)};
            return SqlHelper.ExecuteNonQuery(sql,CommandType.Text,cmdParms)>0;
        }


        public DataSet GetJobStow(string user_ID)
        {
            // Inner joins drop entries whose posting or company no longer exists. The newest save
            // comes first, but with date-only values, entries from the same day come back in no
            // set order.
            sql = "select stow.js_ID,stow.user_ID,com.com_ID,com.com_Name,rel.rel_ID,rel.rel_Name,stow.js_StowTime,rel.rel_EndTime from zp_Company com,zp_ReleaseJob rel,zp_JobStow stow where stow.user_ID=@user_ID and stow.rel_ID=rel.rel_ID and com.com_ID=rel.com_ID order by js_StowTime desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            sda.Fill(ds, "zp_JobStow");
            sda.Dispose();
            return ds;
        }

        #region 全局变量
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
        #endregion
    }
}
