/*
 * Carries the values that describe one outgoing message: sender address, SMTP server and login,
 * subject, body, an attachment value, a type code and a send time. It only stores values, and no
 * member connects to a server, sends mail or validates an address, so those steps belong to
 * whatever code reads this object.
 */
namespace zp_Model
{
    public class zp_Email
    {
        private int e_ID;
        /// <summary>
        /// ID
        /// </summary>
        public int E_ID
        {
            get { return e_ID; }
            set { e_ID = value; }
        }

        private string e_FEmail;
        /// <summary>
        /// 发送地址
        /// </summary>
        public string E_FEmail
        {
            get { return e_FEmail; }
            set { e_FEmail = value; }
        }

        private string e_Title;
        /// <summary>
        /// 邮件主题
        /// </summary>
        public string E_Title
        {
            get { return e_Title; }
            set { e_Title = value; }
        }

        private string e_Smtp;
        /// <summary>
        /// SMTP服务器
        /// </summary>
        public string E_Smtp
        {
            get { return e_Smtp; }
            set { e_Smtp = value; }
        }

        /// <summary>
        /// E_Login and E_Pwd are separate from E_FEmail, so the login account and the sender
        /// address can differ.
        /// </summary>
        private string e_Login;
        /// <summary>
        /// 登录账户
        /// </summary>
        public string E_Login
        {
            get { return e_Login; }
            set { e_Login = value; }
        }

        private string e_Pwd;
        /// <summary>
        /// 登录密码
        /// </summary>
        public string E_Pwd
        {
            get { return e_Pwd; }
            set { e_Pwd = value; }
        }

        private string e_Content;
        /// <summary>
        /// 邮件内容
        /// </summary>
        public string E_Content
        {
            get { return e_Content; }
            set { e_Content = value; }
        }
        /// <summary>
        /// 附件
        /// </summary>
        private string e_FuJian;

        /// <summary>
        /// E_FuJian holds a single string, and nothing here splits it into several entries.
        /// </summary>
        public string E_FuJian
        {
            get { return e_FuJian; }
            set { e_FuJian = value; }
        }

        /// <summary>
        /// Nothing restricts E_Type to the listed codes, and a new instance holds 0, which is none
        /// of them.
        /// </summary>
        private int e_Type;
        /// <summary>
        /// 类型(1激活2密码3其他)
        /// </summary>
        public int E_Type
        {
            get { return e_Type; }
            set { e_Type = value; }
        }
        /// <summary>
        /// 发送时间
        /// </summary>
        private string e_Date;

        /// <summary>
        /// E_Date is plain text, so it carries no time zone and no enforced format.
        /// </summary>
        public string E_Date
        {
            get { return e_Date; }
            set { e_Date = value; }
        }
    }
}
