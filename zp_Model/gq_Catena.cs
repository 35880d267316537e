/*
 * Holds one product category: its ID, the owning user and company, and a name, each kept in a
 * private field behind a plain get/set property with no checks.
 */
namespace zp_Model
{
    /// <summary>
    /// 产品分类
    /// </summary>
    public class gq_Catena
    {
        private int c_ID;
        /// <summary>
        /// 分类ID
        /// </summary>
        public int C_ID
        {
            get { return c_ID; }
            set { c_ID = value; }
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

        private int com_ID;
        /// <summary>
        /// 企业ID
        /// </summary>
        public int Com_ID
        {
            get { return com_ID; }
            set { com_ID = value; }
        }

        /// <summary>
        /// Starts as null until it is set, unlike the int fields, which start at 0.
        /// </summary>
        private string c_Name;
        /// <summary>
        /// 分类名称
        /// </summary>
        public string C_Name
        {
            get { return c_Name; }
            set { c_Name = value; }
        }
    }
}
