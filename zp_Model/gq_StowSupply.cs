/*
 * A plain data holder with seven get/set properties, each backed by a private field, and no
 * validation or other logic. Unset int properties read 0 and the unset date reads null.
 */
namespace zp_Model
{
    /// <summary>
    /// 供求收藏
    /// </summary>
    public class gq_StowSupply
    {
        private int ss_ID;
        /// <summary>
        /// 收藏ID
        /// </summary>
        public int Ss_ID
        {
            get { return ss_ID; }
            set { ss_ID = value; }
        }

        private int user_ID;
        /// <summary>
        /// 收藏用户ID
        /// </summary>
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }

        private int com_ID;
        /// <summary>
        /// 收藏用户的企业ID
        /// </summary>
        public int Com_ID
        {
            get { return com_ID; }
            set { com_ID = value; }
        }

        /// <summary>
        /// User_SID and Com_SID are separate from User_ID and Com_ID, and nothing here ties them
        /// together. Whoever fills the object must keep them consistent with the record being
        /// referenced.
        /// </summary>
        private int user_SID;
        /// <summary>
        /// 被收藏供求的用户ID
        /// </summary>
        public int User_SID
        {
            get { return user_SID; }
            set { user_SID = value; }
        }

        private int com_SID;
        /// <summary>
        /// 被收藏供求的企业ID
        /// </summary>
        public int Com_SID
        {
            get { return com_SID; }
            set { com_SID = value; }
        }

        /// <summary>
        /// This has the same name and int type as gq_SupplyDemand.Sd_ID, but no link between them
        /// is enforced, and 0 is the unset value.
        /// </summary>
        private int sd_ID;
        /// <summary>
        /// 供求ID
        /// </summary>
        public int Sd_ID
        {
            get { return sd_ID; }
            set { sd_ID = value; }
        }

        /// <summary>
        /// The date is stored as text, so any string is accepted as-is and no date format is
        /// checked.
        /// </summary>
        private string ss_Date;
        /// <summary>
        /// 收藏时间
        /// </summary>
        public string Ss_Date
        {
            get { return ss_Date; }
            set { ss_Date = value; }
        }
    }
}
