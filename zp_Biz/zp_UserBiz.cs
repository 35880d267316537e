using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    /// <summary>
    /// Business-layer front for user accounts. Every call goes straight to a new zp_UserDao, adding
    /// no checks.
    /// </summary>
    public class zp_UserBiz
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool User_Register(zp_User user)
        {
            return new zp_UserDao().User_Register(user);
        }

        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public zp_User User_Login(zp_User user)
        {
            // Login is decided in the data layer. This method only passes on the user object it
            // returns.
            return new zp_UserDao().User_Login(user);          
        }

        /// <summary>
        /// 重新发送激活email
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool User_Repeat(zp_User user)
        {
            // Passes the user on so the data layer can act on it to resend the activation email.
            return new zp_UserDao().User_Repeat(user);     
        }

        /// <summary>
        /// 获取个人信息
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public zp_User GetUserAllInfo(string userID)
        {
            return new zp_UserDao().GetUserAllInfo(userID);
        }

        /// <summary>
        /// 更新简历数目与时间
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public bool Update_ResumeNumAndTime(string user_ID)
        {
            // Only the user ID is passed. How the count and time change is left to the data layer.
            return new zp_UserDao().Update_ResumeNumAndTime(user_ID);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool User_UpdatePwd(zp_User user)
        {
            return new zp_UserDao().User_UpdatePwd(user);
        }

        /// <summary>
        /// 修改email
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool User_UpdateEmail(zp_User user)
       {
            return new zp_UserDao().User_UpdateEmail(user);
        }

        /// <summary>
        /// 更新是否公开email
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool User_UpdateEmailOpen(zp_User user)
        {
            return new zp_UserDao().User_UpdateEmailOpen(user);
        }

        /// <summary>
        /// 根据用户名获取用户类型ID
        /// </summary>
        /// <param name="user_Name"></param>
        /// <returns></returns>
        public int GetUserType(string user_Name)
        {
            // Looks the type up by user name, not ID, and passes back the data layer's int as is.
            return new zp_UserDao().GetUserType(user_Name);
        }
    }
}
