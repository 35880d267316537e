/*
 * A plain data holder for one listing, with sixteen get/set properties over private fields and no
 * validation, defaults or behaviour. The ID fields are ints that read 0 until set, and the dates,
 * count and price are strings that read null until set. Values are stored exactly as given, so any
 * checking or conversion happens outside this class.
 */
namespace zp_Model
{
    /// <summary>
    /// 供求信息
    /// </summary>
    public class gq_SupplyDemand
    {
        private int sd_ID;
        /// <summary>
        /// 供求ID
        /// </summary>
        public int Sd_ID
        {
            get { return sd_ID; }
            set { sd_ID = value; }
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

        /// <summary>
        /// The setter accepts any int, and only 1 and 2 carry the meanings listed below. An object
        /// whose type was never set reads 0, which matches neither.
        /// </summary>
        private int st_ID;
        /// <summary>
        /// 供求类型（1供应，2求购）
        /// </summary>
        public int St_ID
        {
            get { return st_ID; }
            set { st_ID = value; }
        }

        private string sd_Title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Sd_Title
        {
            get { return sd_Title; }
            set { sd_Title = value; }
        }

        private string sd_Brand;
        /// <summary>
        /// 品牌
        /// </summary>
        public string Sd_Brand
        {
            get { return sd_Brand; }
            set { sd_Brand = value; }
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

        /// <summary>
        /// Sort_ID and T_ID are independent ints, and nothing here checks that the subcategory
        /// belongs to the chosen category.
        /// </summary>
        private int sort_ID;
        /// <summary>
        /// 行业小类ID
        /// </summary>
        public int Sort_ID
        {
            get { return sort_ID; }
            set { sort_ID = value; }
        }

        /// <summary>
        /// Both dates are unparsed text, so nothing stops Sd_JDate from being earlier than Sd_GDate
        /// or from holding a string that is not a date.
        /// </summary>
        private string sd_GDate;
        /// <summary>
        /// 发布日期
        /// </summary>
        public string Sd_GDate
        {
            get { return sd_GDate; }
            set { sd_GDate = value; }
        }

        private string sd_JDate;
        /// <summary>
        /// 截止日期
        /// </summary>
        public string Sd_JDate
        {
            get { return sd_JDate; }
            set { sd_JDate = value; }
        }

        private string sd_Key;
        /// <summary>
        /// 关键字
        /// </summary>
        public string Sd_Key
        {
            get { return sd_Key; }
            set { sd_Key = value; }
        }

        private string sd_Content;
        /// <summary>
        /// 内容
        /// </summary>
        public string Sd_Content
        {
            get { return sd_Content; }
            set { sd_Content = value; }
        }

        /// <summary>
        /// This is a single string, and the class does not determine whether it names one image,
        /// several, or something else.
        /// </summary>
        private string sd_Photo;
        /// <summary>
        /// 图片
        /// </summary>
        public string Sd_Photo
        {
            get { return sd_Photo; }
            set { sd_Photo = value; }
        }

        private string sd_Spec;
        /// <summary>
        /// 规格
        /// </summary>
        public string Sd_Spec
        {
            get { return sd_Spec; }
            set { sd_Spec = value; }
        }

        /// <summary>
        /// Count and price are strings rather than numbers, so text such as a unit or a range is
        /// kept unchanged. Any arithmetic or numeric comparison on them requires parsing first.
        /// </summary>
        private string sd_Count;
        /// <summary>
        /// 数量
        /// </summary>
        public string Sd_Count
        {
            get { return sd_Count; }
            set { sd_Count = value; }
        }

        private string sd_Price;
        /// <summary>
        /// 价格
        /// </summary>
        public string Sd_Price
        {
            get { return sd_Price; }
            set { sd_Price = value; }
        }
    }
}
