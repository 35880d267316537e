/*
 * Holds one company's profile as plain mutable properties, each backed by its own private field
 * with no validation, conversion or change tracking, so whatever a caller assigns is read back
 * unchanged. Numeric references such as Pro_ID, Size_ID, Trade_ID and City_Code are plain ints
 * that start at 0 on a new instance, and every text value starts as null until assigned.
 */
namespace zp_Model
{
    public class zp_Company
    {
        /// <summary>
        /// Com_ID and User_ID are independent ints, and setting one never updates the other, so a
        /// caller that links a company to its account must assign both.
        /// </summary>
        private int com_ID;
        /// <summary>
        /// 企业ID
        /// </summary>
        public int Com_ID
        {
            get { return com_ID; }
            set { com_ID = value; }
        }
        private int user_ID;
        /// <summary>
        /// 企业用户
        /// </summary>
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }
        private string com_Name;
        /// <summary>
        /// 企业名称
        /// </summary>
        public string Com_Name
        {
            get { return com_Name; }
            set { com_Name = value; }
        }
        private string com_Address;
        /// <summary>
        /// 企业地址
        /// </summary>
        public string Com_Address
        {
            get { return com_Address; }
            set { com_Address = value; }
        }
        private string com_Phone;
        /// <summary>
        /// 企业电话
        /// </summary>
        public string Com_Phone
        {
            get { return com_Phone; }
            set { com_Phone = value; }
        }
        private string com_People;
        /// <summary>
        /// 企业联系人
        /// </summary>
        public string Com_People
        {
            get { return com_People; }
            set { com_People = value; }
        }
        private string com_Info;
        /// <summary>
        /// 企业简介
        /// </summary>
        public string Com_Info
        {
            get { return com_Info; }
            set { com_Info = value; }
        }
        /// <summary>
        /// 企业性质
        /// </summary>
        private int pro_ID;

        /// <summary>
        /// Pro_ID, Size_ID and Trade_ID hold bare numbers, and nothing here checks them against any
        /// list, so an unassigned one stays 0.
        /// </summary>
        public int Pro_ID
        {
            get { return pro_ID; }
            set { pro_ID = value; }
        }
        private int size_ID;

        public int Size_ID
        {
            get { return size_ID; }
            set { size_ID = value; }
        }
        private string com_URL;

        /// <summary>
        /// Com_URL is kept as free text with no format check, so an empty string or null passes
        /// through as is.
        /// </summary>
        public string Com_URL
        {
            get { return com_URL; }
            set { com_URL = value; }
        }
        private int trade_ID;

        public int Trade_ID
        {
            get { return trade_ID; }
            set { trade_ID = value; }
        }
        private int city_Code;

        /// <summary>
        /// City_Code is an int, so if text such as "0571" is parsed into it, the value read back is
        /// 571 and the leading zero is lost.
        /// </summary>
        public int City_Code
        {
            get { return city_Code; }
            set { city_Code = value; }
        }
    }
}
