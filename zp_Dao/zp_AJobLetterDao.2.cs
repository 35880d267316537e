/*
 * Reads and deletes rows of zp_JobLetter, each tied to a user through user_ID. GetJobLetter fills
 * a DataSet with one user's letters through a SqlDataAdapter on the con field. GetJobLetterByID
 * maps a single row into a zp_JobLetter through SqlHelper. Delete_JobLetter removes one or several
 * letters in one statement by turning a comma-separated ID list into numbered parameters with
 * BuildInParameters. The instance methods share the sql field and reassign it before each use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    public class zp_AJobLetterDao
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();

        #region 获取求职信列表
        public DataSet GetJobLetter(string user_ID)
        {
            // Returns every letter of the user, in no set order, in a table named zp_JobLetter; a
            // user with no letters gives that table with no rows.
            SqlDataAdapter ada = new SqlDataAdapter("select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where user_ID=@user_ID", con);
            ada.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            ada.Fill(ds, "zp_JobLetter");
            ada.Dispose();
            return ds;
        }
        #endregion

        #region 根据主键jl_ID获取某条求职信
        //根据主键获取某条求职信
        public zp_JobLetter GetJobLetterByID(string id)
        {
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where jl_ID=@jl_ID";
            SqlParameter[] pms ={
				new SqlParameter("@jl_ID",id)
			};
            SqlDataReader ret = SqlHelper.ExecuteReader(sql, CommandType.Text, pms);
            zp_JobLetter jobletter = new zp_JobLetter();
            // When no row matches, the method returns a new zp_JobLetter whose fields were never
            // read from the database.
            if (ret != null && ret.HasRows)
            {
                ret.Read();
                jobletter.Jl_ID = Convert.ToInt32(ret["Jl_ID"].ToString());
                jobletter.User_ID = Convert.ToInt32(ret["User_ID"].ToString());
                jobletter.Jl_Title = ret["Jl_Title"].ToString();
                jobletter.Jl_Content = ret["Jl_Content"].ToString();
                jobletter.Jl_Time = ret["Jl_Time"].ToString();
            }
            ret.Close();
            ret.Dispose();
            return jobletter;
        }
        #endregion

        #region 删除求职信息
        //删除求职信息
        public bool Delete_JobLetter(string jl_ID)
        {
            int rowCount = 0;
            List<SqlParameter> idPms = new List<SqlParameter>();
            // For "4, 9" the statement becomes delete from zp_JobLetter where jl_ID in
            // (@jl_ID0,@jl_ID1), with the values "4" and "9".
            sql = "delete from zp_JobLetter where jl_ID in (" + BuildInParameters("@jl_ID", jl_ID, idPms) + ")";
            SqlParameter[] pms ={
				new SqlParameter("@jl_ID",jl_ID),
			};
            idPms.AddRange(pms);
            rowCount = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, idPms.ToArray());
            // True when at least one listed letter was deleted; IDs that match nothing are passed
            // over, so a partly matching list still returns true.
            return rowCount > 0;
        }
        #endregion

        //把逗号分隔的ID拆成参数列表
        private static string BuildInParameters(string prefix, string ids, List<SqlParameter> pms)
        {
            // Appends one parameter per comma-separated value to pms and returns their names
            // joined by commas, ready for an IN list. Values are trimmed but stay strings. An
            // empty ids string still yields one parameter holding an empty string, because Split
            // always returns at least one element.
            string[] values = ids.Split(',');
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // Each name is the prefix plus the index, such as @jl_ID0 and @jl_ID1, so names
                // are unique within one call.
                names[i] = prefix + i;
                pms.Add(new SqlParameter(names[i], values[i].Trim()));
            }
            return string.Join(",", names);
        }
    }
}
