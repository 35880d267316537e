/*
 * Holds one user's personal details for a resume. These cover name, sex, marital state, birthday,
 * height, a country string, several lookup ints, two city codes, certificate and qualification
 * data, graduation time, three contact numbers each beside its own int, address, postcode and home
 * page. The System import provides DateTime for the birthday. Every member is an independent
 * get/set pair. Ints start at 0, the birthday at DateTime.MinValue, and strings at null until
 * assigned.
 */
using System;

namespace zp_Model
{
    public  class zp_UserBasicInfo
    {
        private int ub_ID;
        /// <summary>
        /// 基本信息ID
        /// </summary>
        public int Ub_ID
        {
            get { return ub_ID; }
            set { ub_ID = value; }
        }
        /// <summary>
        /// 简历用户ID
        /// </summary>
        private int user_ID;

        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }
        /// <summary>
        ///姓名
        /// </summary>
        private string ub_Name;

        public string Ub_Name
        {
            get { return ub_Name; }
            set { ub_Name = value; }
        }
        private int ub_Sex;

        public int Ub_Sex
        {
            get { return ub_Sex; }
            set { ub_Sex = value; }
        }
        private int ub_MarryState;

        public int Ub_MarryState
        {
            get { return ub_MarryState; }
            set { ub_MarryState = value; }
        }
        /// <summary>
        /// Ub_Birthday and Ub_BirthdayStr have separate backing fields, and setting the DateTime
        /// does not fill the string or the reverse. Code that shows one and saves the other must
        /// copy between them itself.
        /// </summary>
        private DateTime ub_Birthday;

        public DateTime Ub_Birthday
        {
            get { return ub_Birthday; }
            set { ub_Birthday = value; }
        }
        private string ub_BirthdayStr;

        public string Ub_BirthdayStr
        {
            get { return ub_BirthdayStr; }
            set { ub_BirthdayStr = value; }
        }
        /// <summary>
        /// Ub_Hight is a string, so both "175" and "175cm" are accepted, and no numeric comparison
        /// applies.
        /// </summary>
        private string ub_Hight;

        public string Ub_Hight
        {
            get { return ub_Hight; }
            set { ub_Hight = value; }
        }
        private string ub_Contry;

        public string Ub_Contry
        {
            get { return ub_Contry; }
            set { ub_Contry = value; }
        }
        /// <summary>
        /// Mz_ID, Cer_ID, Qua_ID and Pol_ID are bare ints, and nothing here checks them against any
        /// list.
        /// </summary>
        private int mz_ID;

        public int Mz_ID
        {
            get { return mz_ID; }
            set { mz_ID = value; }
        }
        /// <summary>
        /// City_CodeJZ and City_CodeHK are two separate ints, and the class does not require them
        /// to differ or to match.
        /// </summary>
        private int city_CodeJZ;

        public int City_CodeJZ
        {
            get { return city_CodeJZ; }
            set { city_CodeJZ = value; }
        }
        private int city_CodeHK;

        public int City_CodeHK
        {
            get { return city_CodeHK; }
            set { city_CodeHK = value; }
        }
        private int cer_ID;

        public int Cer_ID
        {
            get { return cer_ID; }
            set { cer_ID = value; }
        }
        private string ub_Certificate;

        public string Ub_Certificate
        {
            get { return ub_Certificate; }
            set { ub_Certificate = value; }
        }
        private int qua_ID;

        public int Qua_ID
        {
            get { return qua_ID; }
            set { qua_ID = value; }
        }
        private string ub_GraduationTime;

        public string Ub_GraduationTime
        {
            get { return ub_GraduationTime; }
            set { ub_GraduationTime = value; }
        }
        private int pol_ID;

        public int Pol_ID
        {
            get { return pol_ID; }
            set { pol_ID = value; }
        }
        /// <summary>
        /// Contact details come in three slots, each an int next to a string: Con1_ID with
        /// Ub_ContactNumber1, Con2_ID1 with Ub_ContactNumber2, and Con2_ID2 with Ub_ContactNumber3.
        /// The pairing follows declaration order only, as no code ties them.
        /// </summary>
        private int con1_ID;

        public int Con1_ID
        {
            get { return con1_ID; }
            set { con1_ID = value; }
        }
        /// <summary>
        /// Contact numbers are strings, so leading zeros and symbols such as + or - are kept, which
        /// an int would drop or reject.
        /// </summary>
        private string ub_ContactNumber1;

        public string Ub_ContactNumber1
        {
            get { return ub_ContactNumber1; }
            set { ub_ContactNumber1 = value; }
        }
        private int con2_ID1;

        public int Con2_ID1
        {
            get { return con2_ID1; }
            set { con2_ID1 = value; }
        }
        private string ub_ContactNumber2;

        public string Ub_ContactNumber2
        {
            get { return ub_ContactNumber2; }
            set { ub_ContactNumber2 = value; }
        }
        private int con2_ID2;

        public int Con2_ID2
        {
            get { return con2_ID2; }
            set { con2_ID2 = value; }
        }
        private string ub_ContactNumber3;

        public string Ub_ContactNumber3
        {
            get { return ub_ContactNumber3; }
            set { ub_ContactNumber3 = value; }
        }
        private string ub_Address;

        public string Ub_Address
        {
            get { return ub_Address; }
            set { ub_Address = value; }
        }
        /// <summary>
        /// Ub_Postcode is text, so a code beginning with 0 keeps that digit.
        /// </summary>
        private string ub_Postcode;

        public string Ub_Postcode
        {
            get { return ub_Postcode; }
            set { ub_Postcode = value; }
        }
        /// <summary>
        /// Ub_HomePage is stored as given, with no URL parsing or format check.
        /// </summary>
        private string ub_HomePage;

        public string Ub_HomePage
        {
            get { return ub_HomePage; }
            set { ub_HomePage = value; }
        }
    }
}
