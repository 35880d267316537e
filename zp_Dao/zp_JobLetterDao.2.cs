/*
 * Reads, adds, edits and deletes a job seeker's cover letters in zp_JobLetter. The list and the
 * owner-checked read, update and delete all filter on user_ID, the last three also on jl_ID, while
 * GetJobLetterByJLID reads by id alone. Both single-letter reads map the first row onto a new
 * zp_JobLetter and return that object with default values when nothing matches, so a miss is told
 * apart by its Jl_ID rather than by null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    /// <summary>
    /// 求职信操作
    /// </summary>
    public class zp_JobLetterDao
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
        #region "读取求职信"
        /// <summary>
        ///读取求职信
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobLetter(string user_ID)
        {
            // There is no order by, so the letters come back in whatever order the database
            // returns.
            SqlDataAdapter da = new SqlDataAdapter("select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where user_ID=@user_ID", con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds,"zp_JobLetter");
            da.Dispose();
            return ds;
        }
        #endregion

        #region "添加求职信"
        /// <summary>
        /// 添加求职信
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public bool Insert_JobLetter(zp_JobLetter jobletter)
        {
            int flag = 0;
            // jl_Time is taken from the caller rather than set here.
            sql = "insert into zp_JobLetter(user_ID,jl_Title,jl_Content,jl_Time) values(@user_ID,@jl_Title,@jl_Content,@jl_Time)";
            SqlParameter[] sps ={
                                   new SqlParameter("@user_ID",jobletter.User_ID),
                                   new SqlParameter("@jl_Title",jobletter.Jl_Title),
                                   new SqlParameter("@jl_Content",jobletter.Jl_Content),
                                   new SqlParameter("@jl_Time",jobletter.Jl_Time)
                                };
            flag = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps);
            // True when a row was inserted.
            return flag > 0;
        }
        #endregion

        #region "根据求职信ID号检索详细信息"
        /// <summary>
        /// 根据求职信ID号检索详细信息
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public zp_JobLetter GetJobLetterByID(zp_JobLetter jobletter)
        {
            // Both the id and the owner must match, so another user's letter id yields an empty
            // object.
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where jl_ID=@jl_ID and user_ID=@user_ID";
            SqlParameter[] sps ={
                                    new SqlParameter("@jl_ID",jobletter.Jl_ID),
                                    new SqlParameter("@user_ID",jobletter.User_ID)
                               };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, sps);
            zp_JobLetter zjobletter = new zp_JobLetter();
            // Only the first row is read.
            if (dr != null && dr.HasRows)
            {
                dr.Read();
                // These column names differ in case from the select list; the SqlDataReader
                // indexer falls back to a case-insensitive match, so they still resolve.
                zjobletter.Jl_ID = Convert.ToInt32(dr["Jl_ID"].ToString());
                zjobletter.User_ID = Convert.ToInt32(dr["User_ID"].ToString());
                zjobletter.Jl_Title = dr["Jl_Title"].ToString();
                zjobletter.Jl_Content = dr["Jl_Content"].ToString();
                zjobletter.Jl_Time = dr["Jl_Time"].ToString();
            }
            dr.Close();
            dr.Dispose();
            // When no row matched, the returned object carries only default values.
            return zjobletter;
        }
        #endregion

        #region "修改求职信"
        /// <summary>
        /// 修改求职信
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public bool Update_JobLetter(zp_JobLetter jobletter)
        {
            int flag = 0;
            // An edit leaves jl_Time unchanged, and a wrong owner updates nothing and returns
            // false.
            sql = "update zp_JobLetter set jl_Title=@jl_Title,jl_Content=@jl_Content where user_ID=@user_ID and jl_ID=@jl_ID";
            SqlParameter[] sps ={
                                   new SqlParameter("@jl_Title",jobletter.Jl_Title),
                                   new SqlParameter("@jl_Content",jobletter.Jl_Content),
                                   new SqlParameter("@user_ID",jobletter.User_ID),
                                   new SqlParameter("@jl_ID",jobletter.Jl_ID)
                                };
            flag =Convert.ToInt32( SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps));
            return flag > 0;
        }
        #endregion

        #region "删除求职信"
        /// <summary>
        /// 删除求职信
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public bool Delete_JobLetter(zp_JobLetter jobletter)
        {
            int flag=0;
            // Deletes only when the letter belongs to the given user; otherwise returns false.
            sql = "delete from zp_JobLetter where jl_ID=@jl_ID and user_ID=@user_ID";
            SqlParameter[] sps ={
                               new SqlParameter("@jl_ID",jobletter.Jl_ID),
                               new SqlParameter("@user_ID",jobletter.User_ID)
                              };
            flag=SqlHelper.ExecuteNonQuery(sql, CommandType.Text, sps);
            return flag > 0;
        }
        #endregion

        #region"根据求职信ID检索详细"
        /// <summary>
        /// 根据求职信ID检索详细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public zp_JobLetter GetJobLetterByJLID(string id)
        {
            // No user filter, so any letter can be read by its id; a missing id gives an object
            // with default values, as in GetJobLetterByID.
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where jl_ID=@jl_ID ";
            SqlParameter[] sps ={
                                    new SqlParameter("@jl_ID",id)
                                };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, sps);
            zp_JobLetter zjobletter = new zp_JobLetter();
            if (dr != null && dr.HasRows)
            {
                dr.Read();
                // Column lookups rely on the same case-insensitive fallback as in
                // GetJobLetterByID.
                zjobletter.Jl_ID = Convert.ToInt32(dr["Jl_ID"].ToString());
                zjobletter.User_ID = Convert.ToInt32(dr["User_ID"].ToString());
                zjobletter.Jl_Title = dr["Jl_Title"].ToString();
                zjobletter.Jl_Content = dr["Jl_Content"].ToString();
                zjobletter.Jl_Time = dr["Jl_Time"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return zjobletter;
        }
        #endregion
    }
}
