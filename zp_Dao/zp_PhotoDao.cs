/*
 * Reads and writes a user's photo row in zp_Photo, keyed by user_ID, with parameterized SQL sent
 * through SqlHelper. GetPhoto copies the first matching row onto a zp_Photo, and the insert,
 * update and delete methods report success as an affected-row count above zero.
 */
using System;
using System.Linq;
using System.Data;
using zp_Model;
using System.Data.SqlClient;

namespace zp_Dao
{
    public class zp_PhotoDao
    {
        /// <summary>
        /// Scratch SQL text, reassigned by every method before use.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// 查询个人头像
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public zp_Photo GetPhoto(string user_ID)
        {
            sql = "select p_ID,user_ID,p_UserPhotoPath,p_IsOpen from zp_Photo where user_ID=@user_ID";
            // Returned with default field values when the user has no photo row, so callers get an
            // object rather than null.
            zp_Photo photo = new zp_Photo();
            SqlParameter[] para = { new SqlParameter("@user_ID", user_ID) };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, para);
            if (dr.Read())
            {
                // A by-name reader lookup falls back to a case-insensitive match, so "P_ID" finds
                // the selected p_ID column. A NULL column becomes an empty string and makes
                // Convert.ToInt32 throw a FormatException.
                photo.P_ID = Convert.ToInt32(dr["P_ID"].ToString());
                photo.User_ID = Convert.ToInt32(dr["User_ID"].ToString());
                photo.P_UserPhotoPath = dr["P_UserPhotoPath"].ToString();
                photo.P_IsOpen = Convert.ToInt32(dr["P_IsOpen"].ToString());
            }
            dr.Close();
            dr.Dispose();
            return photo;
        }
        /// <summary>
        /// 添加头像信息
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        public bool Insert_Photo(zp_Photo photo)
        {
            sql = "insert into zp_Photo(user_ID,p_UserPhotoPath,p_IsOpen) values(@user_ID,@p_UserPhotoPath,@p_IsOpen)";
            SqlParameter[] para = {
                                      new SqlParameter("@user_ID",photo.User_ID),
                                      new SqlParameter("@p_UserPhotoPath",photo.P_UserPhotoPath),
                                      new SqlParameter("@p_IsOpen",photo.P_IsOpen)
                                  };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para) > 0;
        }
        /// <summary>
        /// 修改头像信息
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        public bool Update_Photo(zp_Photo photo)
        {
            // Updates every row for the user; when the user has no zp_Photo row yet nothing
            // changes and the method returns false.
            sql = "update zp_Photo set p_UserPhotoPath=@p_UserPhotoPath,p_IsOpen=@p_IsOpen where user_Id=@user_ID";
            SqlParameter[] para = {
                                      new SqlParameter("@user_ID",photo.User_ID),
                                      new SqlParameter("@p_UserPhotoPath",photo.P_UserPhotoPath),
                                      new SqlParameter("@p_IsOpen",photo.P_IsOpen)
                                  };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para) > 0;
        }
        /// <summary>
        /// 修改图像是否对企业查看
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        public bool Update_PhotoIsOpen(zp_Photo photo)
        {
            // Changes only p_IsOpen and leaves the stored path as it is.
            sql = "update zp_Photo set p_IsOpen=@p_IsOpen where user_Id=@user_ID";
            SqlParameter[] para = {
                                      new SqlParameter("@user_ID",photo.User_ID),
                                      new SqlParameter("@p_IsOpen",photo.P_IsOpen)
                                  };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para) > 0;
        }

        /// <summary>
        /// 删除头像信息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public bool Delete_Photo(string user_ID)
        {
            // Removes all rows for the user; false when none existed.
            sql = "delete from zp_Photo where user_ID=@user_ID";
            SqlParameter[] para={new SqlParameter("@user_ID",user_ID)};
            return SqlHelper.ExecuteNonQuery(sql,CommandType.Text,para)>0;        
        }
    }
}
