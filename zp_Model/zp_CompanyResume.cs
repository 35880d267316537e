namespace zp_Model
{
    /// <summary>
    /// Records one resume submission as a set of linked ints plus a text timestamp: the submitting
    /// user, the target company and position, the resume and the letter used, and a favourite flag.
    /// Each property is a plain get/set over its own field, so keeping these references consistent
    /// with each other is left to whoever fills the object.
    /// </summary>
    public class zp_CompanyResume
    {
        private int cr_ID;
        /// <summary>
        /// 投简历ID
        /// </summary>
        public int Cr_ID
        {
            get { return cr_ID; }
            set { cr_ID = value; }
        }

        private int user_ID;
        /// <summary>
        /// 投简历的用户ID
        /// </summary>
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }

        private int com_ID;
        /// <summary>
        /// 发重复发简历的公司ID
        /// </summary>
        public int Com_ID
        {
            get { return com_ID; }
            set { com_ID = value; }
        }

        private int rel_ID;
        /// <summary>
        /// 职位ID
        /// </summary>
        public int Rel_ID
        {
            get { return rel_ID; }
            set { rel_ID = value; }
        }

        /// <summary>
        /// Cr_Time is a string, not a DateTime, so no parsing applies, and sorting by it compares
        /// text, which matches time order only when every value uses one zero-padded layout.
        /// </summary>
        private string cr_Time;
        /// <summary>
        /// 投简历的时间
        /// </summary>
        public string Cr_Time
        {
            get { return cr_Time; }
            set { cr_Time = value; }
        }

        private int puser_ID;
        /// <summary>
        /// 中间人ID
        /// </summary>
        public int Puser_ID
        {
            get { return puser_ID; }
            set { puser_ID = value; }
        }
        /// <summary>
        /// 简历ＩＤ
        /// </summary>
        private int res_ID;

        public int Res_ID
        {
            get { return res_ID; }
            set { res_ID = value; }
        }

        /// <summary>
        /// Cr_Stow is an int rather than a bool, so any number is accepted, and a new instance
        /// reads 0.
        /// </summary>
        private int cr_Stow;
        /// <summary>
        /// 是否收藏
        /// </summary>
        public int Cr_Stow
        {
            get { return cr_Stow; }
            set { cr_Stow = value; }
        }

        private int jl_ID;
        /// <summary>
        /// 求职信ID
        /// </summary>
        public int Jl_ID
        {
            get { return jl_ID; }
            set { jl_ID = value; }
        }
    }
}
