/*
 * Links a user, a company account and a position with an application time, stored as four ints and
 * one string behind unchecked property pairs. A new instance has every ID at 0 and a null time.
 */
namespace zp_Model
{
    /// <summary>
    /// 使用简历职位记录表
    /// </summary>
    public class zp_JobApply
    {
        private int ja_ID;
        /// <summary>
        /// 使用简历ID
        /// </summary>
        public int Ja_ID
        {
            get { return ja_ID; }
            set { ja_ID = value; }
        }

        private int user_ID;
        /// <summary>
        /// 使用简历用户ID
        /// </summary>
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }

        /// <summary>
        /// Cuser_ID is a separate int from User_ID, and both are needed to tie a record to its two
        /// sides. Nothing here requires the two values to differ.
        /// </summary>
        private int cuser_ID;
        /// <summary>
        /// 使用简历公司ID
        /// </summary>
        public int Cuser_ID
        {
            get { return cuser_ID; }
            set { cuser_ID = value; }
        }

        private int rel_ID;
        /// <summary>
        /// 使用简历职位ID
        /// </summary>
        public int Rel_ID
        {
            get { return rel_ID; }
            set { rel_ID = value; }
        }

        private string ja_ApplyTime;
        /// <summary>
        /// 使用简历的时间
        /// </summary>
        public string Ja_ApplyTime
        {
            get { return ja_ApplyTime; }
            set { ja_ApplyTime = value; }
        }
    }
}
