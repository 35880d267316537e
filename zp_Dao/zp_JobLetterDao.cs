/*
 * Stores, lists, reads, edits and deletes a user's cover letters in zp_JobLetter. Lookups by
 * letter ID return a freshly built model whose fields stay at their defaults when no row matches.
 * Edits and deletes require both jl_ID and user_ID, so a letter changes only when the owner's ID
 * is supplied. Writes go through SqlHelper, and the listing uses an adapter on the connection
 * string read at construction.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace zp_Dao
{
    public class zp_JobLetterDao
    {
        /// <summary>
        /// 求职信检索
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobLetter(string user_ID)
        {
            // There is no ORDER BY, so rows come back in whatever order the database returns them.
            SqlDataAdapter sda = new SqlDataAdapter("select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where user_ID=@user_ID", con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            sda.Fill(ds, "zp_JobLetter");
            sda.Dispose();
            return ds;
        }

        /// <summary>
        /// 求职信添加
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns> 
        public bool Insert_JobLetter(zp_Model.zp_JobLetter jobletter)
        {
            int result = 0;
            // jl_Time is taken from the caller's model as given; no current date is filled in
            // here.
            sql = "insert into zp_JobLetter(user_ID,jl_Title,jl_Content,jl_Time) values(@user_ID,@jl_Title,@jl_Content,@jl_Time)";
            SqlParameter[] cmdParms = {new SqlParameter("@user_ID",jobletter.User_ID),
                                     new SqlParameter("@jl_Title",jobletter.Jl_Title),
                                     new SqlParameter("@jl_Content",jobletter.Jl_Content),
                                     new SqlParameter("@jl_Time",jobletter.Jl_Time)};
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms);
            return result > 0;
        }

        /// <summary>
        /// 根据ID检索求职信
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public zp_Model.zp_JobLetter GetJobLetterByID(zp_Model.zp_JobLetter jobletter)
        {
            // Both the letter ID and the user ID must match, so asking for another user's letter
            // yields an empty model.
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where jl_ID=@jl_ID and user_ID=@user_ID";
            SqlParameter[] cmdParms = {new SqlParameter("@jl_ID",jobletter.Jl_ID),
                                       new SqlParameter("@user_ID",jobletter.User_ID)};
            SqlDataReader sodr = SqlHelper.ExecuteReader(sql, CommandType.Text, cmdParms);
            zp_Model.zp_JobLetter jobletters = new zp_Model.zp_JobLetter();
            // HasRows guards the single Read. When it is false the new object is returned with
            // default values, which callers can detect because Jl_ID stays at its default.
            if (sodr != null && sodr.HasRows)
            {
                sodr.Read();
                // These column names differ in case from the SELECT list; the reader's indexer
                // falls back to a case-insensitive match, so "Jl_ID" finds jl_ID.
                jobletters.Jl_ID = Convert.ToInt32(sodr["Jl_ID"].ToString());
                // Numeric columns go through their text form. A NULL becomes an empty string,
                // which would make Convert.ToInt32 throw a FormatException.
                jobletters.User_ID = Convert.ToInt32(sodr["User_ID"].ToString());
                jobletters.Jl_Title = sodr["Jl_Title"].ToString();
                jobletters.Jl_Content = sodr["Jl_Content"].ToString();
                jobletters.Jl_Time = sodr["Jl_Time"].ToString();
            }
            //释放资源
            sodr.Close();
            sodr.Dispose();
            return jobletters;
        }

        /// <summary>
        /// 根据ID更新求职信
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public bool Update_JobLetter(zp_Model.zp_JobLetter jobletter)
        {
            int result = 0;
            // Only the title and content change. jl_Time keeps its stored value, and no row is
            // updated unless user_ID matches.
            sql = "update zp_JobLetter set jl_Title=@jl_Title,jl_Content=@jl_Content where user_ID=@user_ID and jl_ID=@jl_ID";
            SqlParameter[] cmdParms = {new SqlParameter("@jl_Title",jobletter.Jl_Title),
                                       new SqlParameter("@jl_Content",jobletter.Jl_Content),
                                       new SqlParameter("@user_ID",jobletter.User_ID),
                                       new SqlParameter("@jl_ID",jobletter.Jl_ID)};
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms);
            return result > 0;
        }

        /// <summary>
        /// 根据ID删除求职信
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public bool Delete_JobLetter(zp_Model.zp_JobLetter jobletter)
        {
            int result = 0;
            // The result is false when the letter does not exist or belongs to a different user.
            sql = "delete from zp_JobLetter where jl_ID=@jl_ID and user_ID=@user_ID";
            SqlParameter[] cmdParms = {new SqlParameter("@jl_ID",jobletter.Jl_ID),
                                       new SqlParameter("@user_ID",jobletter.User_ID)};
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParms);
            return result > 0;
        }




        /// <summary>
        /// 根据职信检索求职信
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>求职信</returns>
        public zp_Model.zp_JobLetter GetJobLetterByJLID(string id)
        {
            // This matches on jl_ID only, without the user_ID check that GetJobLetterByID applies;
            // the mapping below is the same.
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where jl_ID=@jl_ID ";
            SqlParameter[] cmdParms = {new SqlParameter("@jl_ID",id)};
            SqlDataReader sodr = SqlHelper.ExecuteReader(sql, CommandType.Text, cmdParms);
            zp_Model.zp_JobLetter jobletters = new zp_Model.zp_JobLetter();
            if (sodr != null && sodr.HasRows)
            {
                sodr.Read();
                jobletters.Jl_ID = Convert.ToInt32(sodr["Jl_ID"].ToString());
                jobletters.User_ID = Convert.ToInt32(sodr["User_ID"].ToString());
                jobletters.Jl_Title = sodr["Jl_Title"].ToString();
                jobletters.Jl_Content = sodr["Jl_Content"].ToString();
                jobletters.Jl_Time = sodr["Jl_Time"].ToString();
            }
            sodr.Close();
            sodr.Dispose();
            return jobletters;
        }

        #region 全局变量
        private string sql = "";
        string con = GetConnectionStringDao.GetConn();
        #endregion
    }
}
