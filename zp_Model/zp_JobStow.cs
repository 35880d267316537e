namespace zp_Model
{
    /// <summary>
    /// Records one saved position for a user, holding the user, the company account, the position
    /// and the time it was saved. Each object is independent, so nothing in the class stops the
    /// same user and position from being recorded twice.
    /// </summary>
    public class zp_JobStow
    {
        private int js_ID;
        /// <summary>
        /// 收藏职位ID
        /// </summary>
        public int Js_ID
        {
            get { return js_ID; }
            set { js_ID = value; }
        }

        private int user_ID;
        /// <summary>
        /// 收藏职位用户ID
        /// </summary>
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }

        private int cuser_ID;
        /// <summary>
        /// 收藏职位公司ID
        /// </summary>
        public int Cuser_ID
        {
            get { return cuser_ID; }
            set { cuser_ID = value; }
        }
        private int rel_ID;
        /// <summary>
        /// 收藏的职位ID
        /// </summary>
        public int Rel_ID
        {
            get { return rel_ID; }
            set { rel_ID = value; }
        }
        /// <summary>
        /// 收藏时间
        /// </summary>
        private string js_StowTime;

        /// <summary>
        /// Js_StowTime is plain text with no format imposed.
        /// </summary>
        public string Js_StowTime
        {
            get { return js_StowTime; }
            set { js_StowTime = value; }
        }
    }
}
