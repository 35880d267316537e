/*
 * Manages account rows in zp_User. It registers users, checks logins by name, password and type,
 * tests whether a name is taken, updates password, e-mail and the subscription flag, reads full
 * profiles, counts logins and looks up a type by name. Each method builds named parameters and
 * hands the statement to SqlHelper, closing any reader itself after the first row. Reads never
 * return null: they return a new zp_User or 0 with fields left unset when nothing matches, so
 * callers must inspect the values to detect a miss. Times are written as local-time text in
 * yyyy-MM-dd HH:mm:ss form.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    public class zp_UserDao
    {
        /// <summary>
        /// Shared by all methods and reassigned at the start of each; Update_ResumeNumAndTime uses
        /// a local of the same name instead.
        /// </summary>
        string sql = "";

        /// <summary>
        /// 注册用户
        /// </summary>
        /// <param name="user">实体对象</param>
        /// <returns></returns>
        public bool User_Register(zp_User user)
        {
            // Parameters bind by name, so it does not matter that their order differs from the
            // column list; the password is stored exactly as supplied.
            sql = "insert into zp_User(user_Email,user_Name,user_Pwd,user_Type,user_RegistTime) values(@user_Email,@user_Name,@user_Pwd,@user_Type,@user_RegistTime)";
            SqlParameter[] parameters ={ 
                                new SqlParameter("@user_Email",user.User_Email),
                                new SqlParameter("@user_Name",user.User_Name),
                                new SqlParameter("@user_Pwd",user.User_Pwd),
                                new SqlParameter("@user_RegistTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                new SqlParameter("@user_Type",user.User_Type)
                              };
            // True when the insert reports a positive count. This method does no lookup for an
            // existing name; User_Repeat does that.
            int result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
            return result > 0;
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="u">实体对象</param>
        /// <returns></returns>
        public zp_User User_Login(zp_User u)
        {
            zp_User user = new zp_User();
            // Name, password and user_Type must all match, so the same name under a different type
            // does not log in.
            sql = "select user_ID,user_Name,user_Type from zp_User where user_Name=@user_Name and user_Pwd=@user_Pwd and user_Type=@user_Type";
            SqlParameter[] parameters ={ 
                                new SqlParameter("@user_Name",u.User_Name),
                                new SqlParameter("@user_Pwd",u.User_Pwd),
                                new SqlParameter("@user_Type",u.User_Type)
                              };
            SqlDataReader rdr = SqlHelper.ExecuteReader(sql, CommandType.Text, parameters);
            // Only the first row is used; with no match, the new zp_User comes back without these
            // three fields set.
            if (rdr.Read())
            {
                user.User_ID = Convert.ToInt32(rdr["user_ID"].ToString());
                user.User_Name = rdr["user_Name"].ToString();
                user.User_Type = Convert.ToInt32(rdr["user_Type"].ToString());
            }
            rdr.Close();
            rdr.Dispose();
            return user;
        }

        /// <summary>
        /// 判断用户名是否已存在
        /// </summary>
        /// <param name="user">实体对象</param>
        /// <returns></returns>
        public bool User_Repeat(zp_User user)
        {
            sql = "select user_ID from zp_User where user_Name=@user_Name";
            SqlParameter[] parameters ={ 
                                new SqlParameter("@user_Name",user.User_Name)
                              };
            SqlDataReader rdr = SqlHelper.ExecuteReader(sql, CommandType.Text, parameters);
            // Any row with the name counts as taken, whatever its user_Type.
            if (rdr.Read())
            {
                rdr.Close();
                rdr.Dispose();
                return true;
            }
            else
            {
                rdr.Close();
                rdr.Dispose();
                return false;
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="user">实体对象</param>
        /// <returns></returns>
        public bool User_UpdatePwd(zp_User user)
        {
            // Replaces the password of the given user_ID with the value exactly as supplied;
            // returns false when no user has that id.
            sql = "update zp_User set user_Pwd=@user_Pwd where user_ID=@user_ID";
            SqlParameter[] parameters ={ 
                                new SqlParameter("@user_ID",user.User_ID),
                                new SqlParameter("@user_Pwd",user.User_Pwd)
                              };
            int result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
            return result > 0;
        }

        /// <summary>
        /// 设置邮箱和开关
        /// </summary>
        /// <param name="user">实体对象</param>
        /// <returns></returns>
        public bool User_UpdateEmail(zp_User user)
        {
            // Sets the address and the user_IsOpen flag together, so callers must fill both;
            // User_UpdateEmailOpen changes only the flag.
            sql = "update zp_User set user_Email=@user_Email ,user_IsOpen=@user_IsOpen where user_ID=@user_ID";
            SqlParameter[] parameters ={ 
                                new SqlParameter("@user_ID",user.User_ID),
                                new SqlParameter("@user_IsOpen",user.User_IsOpen),
                                new SqlParameter("@user_Email",user.User_Email)
                              };
            int result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
            return result > 0;
        }
        /// <summary>
        /// 获取登陆用户所有信息
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <returns></returns>
        public zp_User GetUserAllInfo(string userID)
        {
            zp_User user = new zp_User();
            sql = "select user_ID,user_Email,user_IsOpen,user_Name,user_Pwd,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_ID=@user_ID ";
            SqlParameter parm = new SqlParameter("@user_ID", userID);
            SqlDataReader rdr = SqlHelper.ExecuteReader(sql, CommandType.Text, parm);
            if (rdr.Read())
            {
                // A NULL in user_IsOpen or user_LoginNum becomes an empty string and makes
                // Convert.ToInt32 throw, while NULL text columns simply become empty strings.
                user.User_ID = Convert.ToInt32(rdr["user_ID"].ToString());
                user.User_Email = rdr["user_Email"].ToString();
                user.User_IsOpen = Convert.ToInt32(rdr["user_IsOpen"].ToString());
                user.User_Name = rdr["user_Name"].ToString();
                user.User_Pwd = rdr["user_Pwd"].ToString();
                user.User_Type = Convert.ToInt32(rdr["user_Type"].ToString());
                user.User_RegistTime = rdr["user_RegistTime"].ToString();
                user.User_LastLoginTime = rdr["user_LastLoginTime"].ToString();
                user.User_LoginNum = Convert.ToInt32(rdr["user_LoginNum"].ToString());

            }
            rdr.Close();
            rdr.Dispose();
            return user;
        }
        /// <summary>
        /// 更新登陆次数和登陆时间
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public bool Update_ResumeNumAndTime(string user_ID)
        {
            // The count is incremented inside the SQL rather than read and written back; if
            // user_LoginNum is NULL, NULL+1 leaves it NULL.
            string sql = "update zp_User set user_LastLoginTime=@user_LastLoginTime,user_LoginNum=user_LoginNum+1 where user_ID=@user_ID";
            SqlParameter[] parm ={
                                new SqlParameter("@user_ID",user_ID),
                                new SqlParameter("@user_LastLoginTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
            };
            int result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parm);
            return result > 0;
        }

        /// <summary>
        /// 开启/关闭邮箱电话订阅
        /// </summary>
        /// <param name="user">实体对象</param>
        /// <returns></returns>
        public bool User_UpdateEmailOpen(zp_User user)
        {
            // Leaves user_Email untouched and writes only the flag.
            sql = "update zp_User set user_IsOpen=@user_IsOpen where user_ID=@user_ID";
            SqlParameter[] parameters ={ 
                                new SqlParameter("@user_ID",user.User_ID),
                                new SqlParameter("@user_IsOpen",user.User_IsOpen)
                              };
            int result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
            return result > 0;
        }
        /// <summary>
        /// 根据用户名得到用户类型
        /// </summary>
        /// <param name="user_Name"></param>
        /// <returns></returns>
        public int GetUserType(string user_Name)
        {
            // Stays 0 when no user has this name, which callers cannot tell apart from a stored
            // type of 0.
            int user_type = 0;
            sql = "select user_Type from zp_User where user_Name=@user_Name ";
            SqlParameter parm = new SqlParameter("@user_Name", user_Name);
            SqlDataReader rdr = SqlHelper.ExecuteReader(sql, CommandType.Text, parm);
            if (rdr.Read())
            {
                user_type = Convert.ToInt32(rdr["user_Type"].ToString());
            }
            rdr.Close();
            rdr.Dispose();
            return user_type;
        }
    }
}
