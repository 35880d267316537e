/*
 * Records one product bookmark as a plain object whose properties store and return private fields
 * unchanged, linking the bookmarking user and company to the product and to the user and company
 * that own it.
 */
namespace zp_Model
{
    /// <summary>
    /// 产品收藏
    /// </summary>
    public class gq_StowProduct
    {
        private int sp_ID;
        /// <summary>
        /// 收藏ID
        /// </summary>
        public int Sp_ID
        {
            get { return sp_ID; }
            set { sp_ID = value; }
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
        /// The SID fields name the product's owner, not the bookmarker; as plain ints they default
        /// to 0, and nothing here checks that they match the owner of the product ID below.
        /// </summary>
        private int user_SID;
        /// <summary>
        /// 被收藏产品的用户ID
        /// </summary>
        public int User_SID
        {
            get { return user_SID; }
            set { user_SID = value; }
        }

        private int com_SID;
        /// <summary>
        /// 被收藏产品的企业ID
        /// </summary>
        public int Com_SID
        {
            get { return com_SID; }
            set { com_SID = value; }
        }

        private int ip_ID;
        /// <summary>
        /// 产品ID
        /// </summary>
        public int Ip_ID
        {
            get { return ip_ID; }
            set { ip_ID = value; }
        }

        /// <summary>
        /// The bookmark time is free text with no format rule.
        /// </summary>
        private string sp_Date;
        /// <summary>
        /// 收藏时间
        /// </summary>
        public string Sp_Date
        {
            get { return sp_Date; }
            set { sp_Date = value; }
        }
    }
}
