/*
 * Describes one exhibition posting as a plain mutable object whose properties each store and
 * return one private field unchanged, with no validation or conversion. The posting user and
 * company IDs tie the record to its publisher, and province and city are integer codes, while the
 * street address, postcode and all contact details are free text. Start, end and posting dates,
 * floor area and fee are also strings, so the class checks neither that the end follows the start
 * nor that any value is numeric; such rules belong to the code that fills or reads it.
 */
namespace zp_Model
{
    /// <summary>
    /// 展会招聘
    /// </summary>
    public class gq_Show
    {
        /// <summary>
        /// Defaults to 0 until assigned, so zero cannot be told apart from a record whose ID was
        /// never set.
        /// </summary>
        private int s_ID;
        /// <summary>
        /// 展会ID
        /// </summary>
        public int S_ID
        {
            get { return s_ID; }
            set { s_ID = value; }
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

        private string s_Name;
        /// <summary>
        /// 展会名称
        /// </summary>
        public string S_Name
        {
            get { return s_Name; }
            set { s_Name = value; }
        }

        /// <summary>
        /// Stored as text with no format rule, so comparing it with the end time or sorting shows
        /// by it only works if callers use one consistent, sortable format.
        /// </summary>
        private string s_BDate;
        /// <summary>
        /// 开始时间
        /// </summary>
        public string S_BDate
        {
            get { return s_BDate; }
            set { s_BDate = value; }
        }

        /// <summary>
        /// Nothing here checks that this end time falls on or after the start time.
        /// </summary>
        private string s_EDate;
        /// <summary>
        /// 结束时间
        /// </summary>
        public string S_EDate
        {
            get { return s_EDate; }
            set { s_EDate = value; }
        }

        private string s_Exhibition;
        /// <summary>
        /// 展馆
        /// </summary>
        public string S_Exhibition
        {
            get { return s_Exhibition; }
            set { s_Exhibition = value; }
        }

        private string s_ZUnit;
        /// <summary>
        /// 主办单位
        /// </summary>
        public string S_ZUnit
        {
            get { return s_ZUnit; }
            set { s_ZUnit = value; }
        }

        private string s_CUnit;
        /// <summary>
        /// 承办单位
        /// </summary>
        public string S_CUnit
        {
            get { return s_CUnit; }
            set { s_CUnit = value; }
        }

        private string s_Content;
        /// <summary>
        /// 展会内容
        /// </summary>
        public string S_Content
        {
            get { return s_Content; }
            set { s_Content = value; }
        }

        /// <summary>
        /// Kept as a string, so the units and the number are whatever the caller wrote, and no
        /// numeric check is made.
        /// </summary>
        private string s_Area;
        /// <summary>
        /// 展会面积
        /// </summary>
        public string S_Area
        {
            get { return s_Area; }
            set { s_Area = value; }
        }

        /// <summary>
        /// The fee is text as well, with no currency or rounding applied.
        /// </summary>
        private string s_Money;
        /// <summary>
        /// 费用
        /// </summary>
        public string S_Money
        {
            get { return s_Money; }
            set { s_Money = value; }
        }

        private string s_People;
        /// <summary>
        /// 联系人
        /// </summary>
        public string S_People
        {
            get { return s_People; }
            set { s_People = value; }
        }

        private string s_Company;
        /// <summary>
        /// 联系单位
        /// </summary>
        public string S_Company
        {
            get { return s_Company; }
            set { s_Company = value; }
        }

        /// <summary>
        /// Province and city are independent integers that default to 0, and this class does not
        /// check that the city belongs to the province.
        /// </summary>
        private int province_ID;
        /// <summary>
        /// 省份编号
        /// </summary>
        public int Province_ID
        {
            get { return province_ID; }
            set { province_ID = value; }
        }

        private int city_ID;
        /// <summary>
        /// 城市编号
        /// </summary>
        public int City_ID
        {
            get { return city_ID; }
            set { city_ID = value; }
        }

        private string s_Address;
        /// <summary>
        /// 地址
        /// </summary>
        public string S_Address
        {
            get { return s_Address; }
            set { s_Address = value; }
        }

        private string s_Code;
        /// <summary>
        /// 邮编
        /// </summary>
        public string S_Code
        {
            get { return s_Code; }
            set { s_Code = value; }
        }

        /// <summary>
        /// Mobile, fax, landline and email are all unchecked strings that read back as null until
        /// set.
        /// </summary>
        private string s_Phone;
        /// <summary>
        /// 手机
        /// </summary>
        public string S_Phone
        {
            get { return s_Phone; }
            set { s_Phone = value; }
        }

        private string s_Fax;
        /// <summary>
        /// 传真
        /// </summary>
        public string S_Fax
        {
            get { return s_Fax; }
            set { s_Fax = value; }
        }

        private string s_Tel;
        /// <summary>
        /// 电话
        /// </summary>
        public string S_Tel
        {
            get { return s_Tel; }
            set { s_Tel = value; }
        }

        private string s_Email;
        /// <summary>
        /// 邮箱
        /// </summary>
        public string S_Email
        {
            get { return s_Email; }
            set { s_Email = value; }
        }

        private string s_URL;
        /// <summary>
        /// 网址
        /// </summary>
        public string S_URL
        {
            get { return s_URL; }
            set { s_URL = value; }
        }

        /// <summary>
        /// The start and end times describe the event itself, while this value marks when the
        /// listing was published.
        /// </summary>
        private string s_Date;
        /// <summary>
        /// 发布时间
        /// </summary>
        public string S_Date
        {
            get { return s_Date; }
            set { s_Date = value; }
        }
    }
}
