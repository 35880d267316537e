/*
 * Records that one user, through their company, follows another company, as a plain object whose
 * properties store and return private fields unchanged.
 */
namespace zp_Model
{
    /// <summary>
    /// 企业关注
    /// </summary>
    public class gq_StowCompany
    {
        private int sc_ID;
        /// <summary>
        /// 关注ID
        /// </summary>
        public int Sc_ID
        {
            get { return sc_ID; }
            set { sc_ID = value; }
        }

        /// <summary>
        /// The unsuffixed IDs describe who follows and the SID pair further down describes who is
        /// followed; because all four are ints, swapping them compiles without error.
        /// </summary>
        private int user_ID;
        /// <summary>
        /// 关注用户ID
        /// </summary>
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }

        private int com_ID;
        /// <summary>
        /// 关注用户的企业ID
        /// </summary>
        public int Com_ID
        {
            get { return com_ID; }
            set { com_ID = value; }
        }

        private int user_SID;
        /// <summary>
        /// 被关注企业的用户ID
        /// </summary>
        public int User_SID
        {
            get { return user_SID; }
            set { user_SID = value; }
        }

        private int com_SID;
        /// <summary>
        /// 被关注企业ID
        /// </summary>
        public int Com_SID
        {
            get { return com_SID; }
            set { com_SID = value; }
        }

        /// <summary>
        /// The follow time is stored as text with no enforced format and is null until set.
        /// </summary>
        private string sc_Date;
        /// <summary>
        /// 关注时间
        /// </summary>
        public string Sc_Date
        {
            get { return sc_Date; }
            set { sc_Date = value; }
        }
    }
}
