/*
 * Holds one work-history entry linked to a user and a resume. It has start and end times, several
 * text fields about the employer and the role, and numeric Trade_ID, Pro_ID and Size_ID
 * references. It only stores what it is given, and none of its properties validate, trim or
 * convert values.
 */
namespace zp_Model
{
    /// <summary>
    /// 工作经验实体
    /// </summary>
    public class zp_ResumeJobExperience
    {
        private int exp_ID;

        public int Exp_ID
        {
            get { return exp_ID; }
            set { exp_ID = value; }
        }
        private int user_ID;

        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }
        private int res_ID;

        public int Res_ID
        {
            get { return res_ID; }
            set { res_ID = value; }
        }
        /// <summary>
        /// Exp_BeginTime and Exp_EndTime are independent strings. The end can be left null or
        /// empty, and no check ensures that it falls after the start.
        /// </summary>
        private string exp_BeginTime;

        public string Exp_BeginTime
        {
            get { return exp_BeginTime; }
            set { exp_BeginTime = value; }
        }
        private string exp_EndTime;

        public string Exp_EndTime
        {
            get { return exp_EndTime; }
            set { exp_EndTime = value; }
        }
        private string exp_CompanyName;

        public string Exp_CompanyName
        {
            get { return exp_CompanyName; }
            set { exp_CompanyName = value; }
        }
        /// <summary>
        /// Trade_ID, Pro_ID and Size_ID mirror the three int references on zp_Company by name.
        /// Nothing here copies values between the two classes.
        /// </summary>
        private int trade_ID;

        public int Trade_ID
        {
            get { return trade_ID; }
            set { trade_ID = value; }
        }
        private int pro_ID;

        public int Pro_ID
        {
            get { return pro_ID; }
            set { pro_ID = value; }
        }
        private int size_ID;

        public int Size_ID
        {
            get { return size_ID; }
            set { size_ID = value; }
        }
        private string exp_CompanyAddress;

        public string Exp_CompanyAddress
        {
            get { return exp_CompanyAddress; }
            set { exp_CompanyAddress = value; }
        }
        private string exp_Part;

        public string Exp_Part
        {
            get { return exp_Part; }
            set { exp_Part = value; }
        }
        private string exp_Job;

        public string Exp_Job
        {
            get { return exp_Job; }
            set { exp_Job = value; }
        }
        private string exp_Des;

        public string Exp_Des
        {
            get { return exp_Des; }
            set { exp_Des = value; }
        }
        /// <summary>
        /// Exp_Reason accepts any string, including null or empty.
        /// </summary>
        private string exp_Reason;

        public string Exp_Reason
        {
            get { return exp_Reason; }
            set { exp_Reason = value; }
        }
    }
}
