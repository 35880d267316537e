/*
 * Holds one account: its ID, email, name and password text, an activation flag, a user type,
 * registration and last-login times as strings, and a login counter. All members are plain get/set
 * pairs, and nothing here hashes, checks or links them. A new instance therefore reads User_IsOpen
 * 0 and User_Type 0, which the notes on those properties list as not activated and as a personal
 * user.
 */
namespace zp_Model
{
    public class zp_User
    {
        private int user_ID;
        /// <summary>
        /// 用户ID    
        /// </summary>
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }

        private string user_Email;
        /// <summary>
        /// 用户的Email
        /// </summary>
        public string User_Email
        {
            get { return user_Email; }
            set { user_Email = value; }
        }

        /// <summary>
        /// User_IsOpen is an int, not a bool, so values other than 0 and 1 are accepted without
        /// error.
        /// </summary>
        private int user_IsOpen;
        /// <summary>
        /// 用户状态(0未激活 1是激活)
        /// </summary>
        public int User_IsOpen
        {
            get { return user_IsOpen; }
            set { user_IsOpen = value; }
        }

        private string user_Name;
        /// <summary>
        /// 用户名
        /// </summary>
        public string User_Name
        {
            get { return user_Name; }
            set { user_Name = value; }
        }

        /// <summary>
        /// User_Pwd is returned exactly as it was assigned, and the setter applies no
        /// transformation.
        /// </summary>
        private string user_Pwd;
        /// <summary>
        /// 密码
        /// </summary>
        public string User_Pwd
        {
            get { return user_Pwd; }
            set { user_Pwd = value; }
        }

        private int user_Type;
        /// <summary>
        /// 个人用户：0    企业用户：1
        /// </summary>
        public int User_Type
        {
            get { return user_Type; }
            set { user_Type = value; }
        }

        private string user_RegistTime;
        /// <summary>
        /// 用户注册时间
        /// </summary>
        public string User_RegistTime
        {
            get { return user_RegistTime; }
            set { user_RegistTime = value; }
        }

        private string user_LastLoginTime;
        /// <summary>
        /// 用户最后登录时间
        /// </summary>
        public string User_LastLoginTime
        {
            get { return user_LastLoginTime; }
            set { user_LastLoginTime = value; }
        }

        /// <summary>
        /// Neither User_LoginNum nor User_LastLoginTime updates the other, so recording a login
        /// means setting both.
        /// </summary>
        private int user_LoginNum;
        /// <summary>
        /// 登录次数
        /// </summary>
        public int User_LoginNum
        {
            get { return user_LoginNum; }
            set { user_LoginNum = value; }
        }
    }
}
