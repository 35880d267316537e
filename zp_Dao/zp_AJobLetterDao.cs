/*
 * Reads and deletes job letters in zp_JobLetter. The list query fills a DataSet through a
 * SqlDataAdapter on con. The detail lookup maps one reader row into a zp_JobLetter. The delete
 * expands a comma-separated ID list into a parameterized IN clause.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    public class zp_AJobLetterDao
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();

        #region 

        /// <summary>
        /// 根据ID显示来信
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobLetter(string user_ID)
        {
            // Returns every letter of the user. There is no ordering clause, so rows arrive in
            // whatever order the server gives.
            SqlDataAdapter da = new SqlDataAdapter("select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where user_ID=@user_ID", con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_JobLetter");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 根据ID显示来信详细信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public zp_JobLetter GetJobLetterByID(string id)
        {
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where jl_ID=@jl_ID";
            SqlParameter[] param ={ 
                                    new SqlParameter("@jl_ID", id)
                                  };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, param);
            // The object is created before the read, so an unknown ID returns a zp_JobLetter with
            // default fields rather than null.
            zp_JobLetter jletter = new zp_JobLetter();
            if (dr != null && dr.HasRows)
            {
                dr.Read();
                // These names differ in case from the SELECT list. SqlDataReader name lookup falls
                // back to a case-insensitive match, so they still resolve. Jl_Time is kept as the
                // value's string form.
                jletter.Jl_ID = Convert.ToInt32(dr["Jl_ID"].ToString());
                jletter.User_ID = Convert.ToInt32(dr["User_ID"].ToString());
                jletter.Jl_Title = dr["Jl_Title"].ToString();
                jletter.Jl_Content = dr["Jl_Content"].ToString();
                jletter.Jl_Time = dr["Jl_Time"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return jletter;
        }

        /// <summary>
        /// 删除来信
        /// </summary>
        /// <param name="jl_ID"></param>
        /// <returns></returns>
        public bool Delete_JobLetter(string jl_ID)
        {
            int result = 0;
            // For example, "2, 6" becomes @jl_ID0="2" and @jl_ID1="6" in the clause in
            // (@jl_ID0,@jl_ID1); null becomes a single empty entry. Returns true if any row was
            // removed.
            string[] parts = (jl_ID ?? "").Split(',');
            SqlParameter[] pa = new SqlParameter[parts.Length];
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = "@jl_ID" + i;
                pa[i] = new SqlParameter(names[i], parts[i].Trim());
            }
            sql = "delete from zp_JobLetter where jl_ID in (" + string.Join(",", names) + ")";
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pa);
            return result > 0;
        }

        #endregion
    }
}
