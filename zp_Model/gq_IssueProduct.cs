/*
 * Holds one product supply or demand listing as a plain mutable object: each private field is read
 * and written only through its matching public property, with no checks, conversions or defaults
 * beyond the language ones. Integer IDs carry the listing's identity and its posting user and
 * company, while industry, subcategory and category are separate integer IDs that this class does
 * not relate to one another. Descriptive values, including quantity, price and posting time, are
 * kept as free text, so any parsing or formatting is left to the code that fills or reads the
 * object.
 */
namespace zp_Model
{
    /// <summary>
    /// 产品供求信息
    /// </summary>
    public class gq_IssueProduct
    {
        /// <summary>
        /// Starts at 0 until set, so a zero ID cannot be told apart from one that was never
        /// assigned.
        /// </summary>
        private int ip_ID;
        /// <summary>
        /// 产品ID
        /// </summary>
        public int Ip_ID
        {
            get { return ip_ID; }
            set { ip_ID = value; }
        }

        private int user_ID;
        /// <summary>
        /// 发布用户ID
        /// </summary>
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }

        private int com_ID;
        /// <summary>
        /// 发布企业ID
        /// </summary>
        public int Com_ID
        {
            get { return com_ID; }
            set { com_ID = value; }
        }

        private string ip_Title;
        /// <summary>
        /// 产品标题
        /// </summary>
        public string Ip_Title
        {
            get { return ip_Title; }
            set { ip_Title = value; }
        }

        private string ip_Key;
        /// <summary>
        /// 关键字
        /// </summary>
        public string Ip_Key
        {
            get { return ip_Key; }
            set { ip_Key = value; }
        }

        private string ip_Spec;
        /// <summary>
        /// 规格
        /// </summary>
        public string Ip_Spec
        {
            get { return ip_Spec; }
            set { ip_Spec = value; }
        }

        private string ip_Brand;
        /// <summary>
        /// 品牌
        /// </summary>
        public string Ip_Brand
        {
            get { return ip_Brand; }
            set { ip_Brand = value; }
        }

        private string ip_Address;
        /// <summary>
        /// 产地
        /// </summary>
        public string Ip_Address
        {
            get { return ip_Address; }
            set { ip_Address = value; }
        }

        private int t_ID;
        /// <summary>
        /// 行业ID
        /// </summary>
        public int T_ID
        {
            get { return t_ID; }
            set { t_ID = value; }
        }

        private int sort_ID;
        /// <summary>
        /// 行业小类ID
        /// </summary>
        public int Sort_ID
        {
            get { return sort_ID; }
            set { sort_ID = value; }
        }

        private string ip_Content;
        /// <summary>
        /// 产品介绍
        /// </summary>
        public string Ip_Content
        {
            get { return ip_Content; }
            set { ip_Content = value; }
        }

        private string ip_Photo;
        /// <summary>
        /// 产品图片
        /// </summary>
        public string Ip_Photo
        {
            get { return ip_Photo; }
            set { ip_Photo = value; }
        }

        /// <summary>
        /// Quantity is text rather than a number, so any text is accepted and stored as given, and
        /// nothing here checks that it is numeric or non-negative.
        /// </summary>
        private string ip_Count;
        /// <summary>
        /// 数量
        /// </summary>
        public string Ip_Count
        {
            get { return ip_Count; }
            set { ip_Count = value; }
        }

        /// <summary>
        /// Price is also text, with no currency, precision or rounding rule applied, and an unset
        /// price reads back as null.
        /// </summary>
        private string ip_Price;
        /// <summary>
        /// 价格
        /// </summary>
        public string Ip_Price
        {
            get { return ip_Price; }
            set { ip_Price = value; }
        }

        private int c_ID;
        /// <summary>
        /// 分类ID
        /// </summary>
        public int C_ID
        {
            get { return c_ID; }
            set { c_ID = value; }
        }

        /// <summary>
        /// The posting time is a string with no enforced format, so ordering or comparing listings
        /// by this value depends on how callers write it.
        /// </summary>
        private string ip_FDate;
        /// <summary>
        /// 发布时间
        /// </summary>
        public string Ip_FDate
        {
            get { return ip_FDate; }
            set { ip_FDate = value; }
        }
    }
}
