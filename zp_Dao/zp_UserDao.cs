/*
 * Gives the back end its reads and writes on zp_User. It registers users, checks a login, tests
 * whether a name exists, changes password, e-mail and mail preference, loads a full profile,
 * counts logins and reads a user's type. Every statement goes through SqlHelper with named
 * parameters, and inserts and updates succeed when it returns a positive count. Lookups return a
 * fresh zp_User or 0 instead of null, so an unknown name or id shows only as unset fields or a
 * zero type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    /// <summary>
    /// 后台用户数据访问类
    /// </summary>
    public class zp_UserDao
    {
        /// <summary>
        /// Each method reassigns this before use; Update_ResumeNumAndTime declares its own local
        /// instead.
        /// </summary>
        private string sql = "";

        /// <summary>
        /// 注册用户
        /// </summary>
        /// <param name="user">用户</param>
        /// <returns></returns>
        public bool User_Register(zp_User user)
        {
            // user_RegistTime is the current local time formatted as text; because binding is by
            // name, the parameter order does not matter.
            sql = "insert into zp_User(user_Email,user_Name,user_Pwd,user_Type,user_RegistTime) values(@user_Email,@user_Name,@user_Pwd,@user_Type,@user_RegistTime)";
            SqlParameter[] prams = 
                {
                  new SqlParameter("@user_Email",user.User_Email),
                  new SqlParameter("@user_Name",user.User_Name),
                  new SqlParameter("@user_Pwd",user.User_Pwd),
                  new SqlParameter("@user_RegistTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                  new SqlParameter("@user_Type",user.User_Type)
                };
            // Registers without first looking for an existing name; User_Repeat performs that
            // check.
            int count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }
        /// <summary>
        /// 用户登录判断
        /// </summary>
        /// <param name="u">用户</param>
        /// <returns></returns>
        public zp_User User_Login(zp_User u)
        {
            zp_User user = new zp_User();
            // A row must match name, password and user_Type together, and the password is compared
            // exactly as passed in.
            sql = "select user_ID,user_Name,user_Type from zp_User where user_Name=@user_Name and user_Pwd=@user_Pwd and user_Type=@user_Type";
            SqlParameter[] prams = 
                {
                    new SqlParameter("@user_Name",u.User_Name),
                    new SqlParameter("@user_Pwd",u.User_Pwd),
                    new SqlParameter("@user_Type",u.User_Type)
                };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, prams);
            // When nothing matches, the returned object has none of these three properties set by
            // this method.
            if (dr.Read())
            {
                user.User_ID = Convert.ToInt32(dr["user_ID"].ToString());
                user.User_Name = dr["user_Name"].ToString();
                user.User_Type = Convert.ToInt32(dr["user_Type"].ToString());
            }
            dr.Close();
            dr.Dispose();
            return user;
        }
        /// <summary>
        /// 判断是否存在该用户
        /// </summary>
        /// <param name="user">用户</param>
        /// <returns></returns>
        public bool User_Repeat(zp_User user)
        {
            sql = "select user_ID from zp_User where user_Name=@user_Name";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_Name", user.User_Name));
            // True as soon as one row is found; the name alone decides, whatever the type.
            if (dr.Read())
            {
                dr.Close();
                dr.Dispose();
                return true;
            }
            dr.Close();
            dr.Dispose();
            return false;
        }
        /// <summary>
        /// 根据用户ID修改密码
        /// </summary>
        /// <param name="user">用户</param>
        /// <returns></returns>
        public bool User_UpdatePwd(zp_User user)
        {
            sql = "update zp_User set user_Pwd=@user_Pwd where user_ID=@user_ID";
            SqlParameter[] prams = 
                {
                    new SqlParameter("@user_ID",user.User_ID),
                    new SqlParameter("@user_Pwd",user.User_Pwd)
                };
            // False when no user has the given User_ID.
            int count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }
        /// <summary>
        /// 根据用户ID修改邮件
        /// </summary>
        /// <param name="user">用户</param>
        /// <returns></returns>
        public bool User_UpdateEmail(zp_User user)
        {
            // Writes both the address and user_IsOpen in one statement, so the entity must carry
            // both values.
            sql = "update zp_User set user_Email=@user_Email ,user_IsOpen=@user_IsOpen where user_ID=@user_ID";
            SqlParameter[] prams = 
                {
                    new SqlParameter("@user_ID",user.User_ID),
                    new SqlParameter("@user_IsOpen",user.User_IsOpen),
                    new SqlParameter("@user_Email",user.User_Email)
                };
            int count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }
        /// <summary>
        /// 根据用户ID查找用户的详细信息
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <returns></returns>
        public zp_User GetUserAllInfo(string userID)
        {
            zp_User user = new zp_User();
            sql = "select user_ID,user_Email,user_IsOpen,user_Name,user_Pwd,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_ID=@user_ID ";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", userID));
            if (dr.Read())
            {
                // The stored password is copied along with the rest of the row; a NULL in
                // user_IsOpen or user_LoginNum makes Convert.ToInt32 throw on the empty string.
                user.User_ID = Convert.ToInt32(dr["user_ID"].ToString());
                user.User_Email = dr["user_Email"].ToString();
                user.User_IsOpen = Convert.ToInt32(dr["user_IsOpen"].ToString());
                user.User_Name = dr["user_Name"].ToString();
                user.User_Pwd = dr["user_Pwd"].ToString();
                user.User_Type = Convert.ToInt32(dr["user_Type"].ToString());
                user.User_RegistTime = dr["user_RegistTime"].ToString();
                user.User_LastLoginTime = dr["user_LastLoginTime"].ToString();
                user.User_LoginNum = Convert.ToInt32(dr["user_LoginNum"].ToString());
            }
            dr.Close();
            dr.Dispose();
            return user;
        }
        //更新最后登录时间和次数
        public bool Update_ResumeNumAndTime(string user_ID)
        {
            // user_LoginNum is raised inside the statement, so its old value is never read here; a
            // NULL count stays NULL.
            string sql = "update zp_User set user_LastLoginTime=@user_LastLoginTime,user_LoginNum=user_LoginNum+1 where user_ID=@user_ID";
            SqlParameter[] prams = 
                {
                    new SqlParameter("@user_ID",user_ID),
                    new SqlParameter("@user_LastLoginTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams) > 0;
        }
        /// <summary>
        /// 根据用户ID修改是否接收邮件
        /// </summary>
        /// <param name="user">用户</param>
        /// <returns></returns>
        public bool User_UpdateEmailOpen(zp_User user)
        {
            // Leaves the e-mail address untouched, unlike User_UpdateEmail.
            sql = "update zp_User set user_IsOpen=@user_IsOpen where user_ID=@user_ID";
            SqlParameter[] prams = 
                {
                    new SqlParameter("@user_ID",user.User_ID),
                    new SqlParameter("@user_IsOpen",user.User_IsOpen)
                };
            int count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }
        /// <summary>
        /// 判断用户类型
        /// </summary>
        /// <param name="user_Name">用户名</param>
        /// <returns></returns>
        public int GetUserType(string user_Name)
        {
            // Returned unchanged when the name is unknown, so 0 means either no such user or a
            // stored type of 0.
            int userType = 0;
            sql = "select user_Type from zp_User where user_Name=@user_Name ";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_Name", user_Name));
            if (dr.Read())
            {
                userType = Convert.ToInt32(dr["user_Type"].ToString());
            }
            dr.Close();
            dr.Dispose();
            return userType;
        }
    }
}
