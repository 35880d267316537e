namespace zp_Model
{
    /// <summary>
    /// Stores one text entry owned by a user: a title, a body and the time it was added, each held
    /// as a plain string behind a get/set pair with no length or null checks.
    /// </summary>
    public class zp_JobLetter
    {
        private int jl_ID;
        /// <summary>
        /// 自我描述ID
        /// </summary>
        public int Jl_ID
        {
            get { return jl_ID; }
            set { jl_ID = value; }
        }

        private int user_ID;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }

        private string jl_Title;
        /// <summary>
        /// 职位简介
        /// </summary>
        public string Jl_Title
        {
            get { return jl_Title; }
            set { jl_Title = value; }
        }

        /// <summary>
        /// This class sets no length limit on Jl_Content, so an empty string, null or very long
        /// text is kept exactly as assigned.
        /// </summary>
        private string jl_Content;
        /// <summary>
        /// 描述内容
        /// </summary>
        public string Jl_Content
        {
            get { return jl_Content; }
            set { jl_Content = value; }
        }

        private string jl_Time;
        /// <summary>
        /// 描述添加时间
        /// </summary>
        public string Jl_Time
        {
            get { return jl_Time; }
            set { jl_Time = value; }
        }
    }
}
