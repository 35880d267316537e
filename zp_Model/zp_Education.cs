/*
 * Holds one education entry tied to both a user and a resume through User_ID and Res_ID, with
 * start and end times, school details and qualification references. All members are plain get/set
 * pairs over private fields with no checks, so an end time earlier than the start time, or a
 * Res_ID belonging to a different user, is stored without complaint.
 */
namespace zp_Model
{
    /// <summary>
    /// 教育经历
    /// </summary>
    public class zp_Education
    {
        private int edu_ID;

        public int Edu_ID
        {
            get { return edu_ID; }
            set { edu_ID = value; }
        }
        private int user_ID;

        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }
        private int res_ID;

        public int Res_ID
        {
            get { return res_ID; }
            set { res_ID = value; }
        }
        /// <summary>
        /// Begin and end times are separate strings with no shared format, and comparing them as
        /// text orders correctly only when both are zero-padded the same way, since "9" sorts after
        /// "10" as text.
        /// </summary>
        private string edu_BeginTime;

        public string Edu_BeginTime
        {
            get { return edu_BeginTime; }
            set { edu_BeginTime = value; }
        }
        private string edu_EndTime;

        public string Edu_EndTime
        {
            get { return edu_EndTime; }
            set { edu_EndTime = value; }
        }
        private string edu_School;

        public string Edu_School
        {
            get { return edu_School; }
            set { edu_School = value; }
        }
        private string edu_SchoolAddress;

        public string Edu_SchoolAddress
        {
            get { return edu_SchoolAddress; }
            set { edu_SchoolAddress = value; }
        }
        /// <summary>
        /// Pro_ID and Qua_ID are bare ints that sit beside the free-text Edu_ProName, and the class
        /// does not keep the number and the text in step.
        /// </summary>
        private int pro_ID;

        public int Pro_ID
        {
            get { return pro_ID; }
            set { pro_ID = value; }
        }
        private string edu_ProName;

        public string Edu_ProName
        {
            get { return edu_ProName; }
            set { edu_ProName = value; }
        }
        private int qua_ID;

        public int Qua_ID
        {
            get { return qua_ID; }
            set { qua_ID = value; }
        }
        private string edu_ProRemark;

        public string Edu_ProRemark
        {
            get { return edu_ProRemark; }
            set { edu_ProRemark = value; }
        }
    }
}
