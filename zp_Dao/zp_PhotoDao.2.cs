/*
 * Stores photo records in zp_Photo, each a file path plus a visibility flag p_IsOpen, with every
 * read and write keyed by user_ID rather than by p_ID. Reads fill a fresh zp_Photo, and each write
 * returns whether the database reported at least one affected row.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using zp_Model;


namespace zp_Dao
{
    public class zp_PhotoDao
    {
        /// <summary>
        /// Each method overwrites this with its own statement before running it.
        /// </summary>
        string sql = "";

        /// <summary>
        /// 得到用户的照片
        /// </summary>
        /// <param name="user_ID">用户 id</param>
        /// <returns>照片</returns>
        public zp_Photo GetPhoto(string user_ID)
        {
            sql = "select p_ID,user_ID,p_UserPhotoPath,p_IsOpen from zp_Photo where user_ID=@user_ID";
            // Created up front, so the method never returns null; a user with no row gets an
            // object with default values, which callers must tell apart from a real record.
            zp_Photo photo = new zp_Photo();
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@user_ID", user_ID) };
            SqlDataReader sdr = SqlHelper.ExecuteReader(sql, CommandType.Text, paras);
            if (sdr.Read())
            {
                // The reader resolves column names without regard to case, so "P_ID" finds p_ID;
                // only the first matching row is read.
                photo.P_ID = Convert.ToInt32(sdr["P_ID"].ToString());
                photo.User_ID = Convert.ToInt32(sdr["User_ID"].ToString());
                photo.P_UserPhotoPath = sdr["P_UserPhotoPath"].ToString();
                photo.P_IsOpen = Convert.ToInt32(sdr["P_IsOpen"].ToString());
            }
            sdr.Close();
            sdr.Dispose();
            return photo;
        }

        /// <summary>
        /// 添加个人照片信息
        /// </summary>
        /// <param name="photo">个人照片信息对象实体</param>
        /// <returns>操作标示</returns>
        public bool Insert_Photo(zp_Photo photo)
        {
            sql = "insert into zp_Photo(user_ID,p_UserPhotoPath,p_IsOpen) values(@user_ID,@p_UserPhotoPath,@p_IsOpen)";
            SqlParameter[] paras = new SqlParameter[] { 
                      new SqlParameter("@user_ID",photo.User_ID),
                      new SqlParameter("@p_UserPhotoPath",photo.P_UserPhotoPath),
                      new SqlParameter("@p_IsOpen",photo.P_IsOpen)
            };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras) > 0;
        }

        /// <summary>
        /// 修改个人信息
        /// </summary>
        /// <param name="photo">个人照片信息对象实体</param>
        /// <returns>操作标示</returns>
        public bool Update_Photo(zp_Photo photo)
        {
            // Keyed on user_ID, so every photo row of that user is changed; a user without a row
            // makes this return false and nothing is inserted.
            sql = "update zp_Photo set p_UserPhotoPath=@p_UserPhotoPath,p_IsOpen=@p_IsOpen where user_Id=@user_ID";
            SqlParameter[] paras = new SqlParameter[] { 
                         new SqlParameter("@user_ID",photo.User_ID),
                         new SqlParameter("@p_UserPhotoPath",photo.P_UserPhotoPath),
                         new SqlParameter("@p_IsOpen",photo.P_IsOpen)
            };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras) > 0;
        }

        /// <summary>
        /// 修改个人照片的可视性
        /// </summary>
        /// <param name="photo">个人照片信息对象实体</param>
        /// <returns>操作标示</returns>
        public bool Update_PhotoIsOpen(zp_Photo photo)
        {
            // Touches only p_IsOpen and leaves the stored path as it is.
            sql = "update zp_Photo set p_IsOpen=@p_IsOpen where user_Id=@user_ID";
            SqlParameter[] paras = new SqlParameter[] { 
                         new SqlParameter("@user_ID",photo.User_ID),                        
                         new SqlParameter("@p_IsOpen",photo.P_IsOpen)
            };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras) > 0;
        }

        /// <summary>
        /// 删除个人照片信息
        /// </summary>
        /// <param name="user_ID">用户ID</param>
        /// <returns>操作标示</returns>
        public bool Delete_Photo(string user_ID)
        {
            sql = "delete from zp_Photo where user_ID=@user_ID";
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@user_ID", user_ID) };
            // Removes all photo rows for the user; false means none existed.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras) > 0;
        }
    }
}
