/*
 * Describes one posted position: its name and description, the posting user and company, creation,
 * edit and end times, and several numeric lookup references. Every member is a plain get/set over
 * its own field. References are bare ints that start at 0, while times and text start as null.
 * Nothing cross-checks these values, so Rel_EndTime can be set earlier than Rel_CreateTime without
 * any error.
 */
namespace zp_Model
{
    public class zp_ReleaseJob
    {
        private int rel_ID;
        public int Rel_ID
        {
            get { return rel_ID; }
            set { rel_ID = value; }
        }

        private string rel_Name;
        public string Rel_Name
        {
            get { return rel_Name; }
            set { rel_Name = value; }
        }

        private int user_ID;
        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }

        private int com_ID;
        public int Com_ID
        {
            get { return com_ID; }
            set { com_ID = value; }
        }

        /// <summary>
        /// The creation, edit and end times are strings, and no setter touches another field.
        /// Refreshing Rel_EditTime after a change is therefore up to the caller.
        /// </summary>
        private string rel_CreateTime;
        public string Rel_CreateTime
        {
            get { return rel_CreateTime; }
            set { rel_CreateTime = value; }
        }

        private string rel_EditTime;
        public string Rel_EditTime
        {
            get { return rel_EditTime; }
            set { rel_EditTime = value; }
        }

        private int job_ID;
        public int Job_ID
        {
            get { return job_ID; }
            set { job_ID = value; }
        }

        private int sort_ID;
        public int Sort_ID
        {
            get { return sort_ID; }
            set { sort_ID = value; }
        }

        private int jn_ID;
        public int Jn_ID
        {
            get { return jn_ID; }
            set { jn_ID = value; }
        }

        private string rel_EndTime;
        public string Rel_EndTime
        {
            get { return rel_EndTime; }
            set { rel_EndTime = value; }
        }

        /// <summary>
        /// Rel_Number is text while Rel_Count is an int, so a value such as "3-5" fits the first
        /// but not the second.
        /// </summary>
        private string rel_Number;
        public string Rel_Number
        {
            get { return rel_Number; }
            set { rel_Number = value; }
        }

        private string rel_Description;
        public string Rel_Description
        {
            get { return rel_Description; }
            set { rel_Description = value; }
        }

        private int money_ID;
        public int Money_ID
        {
            get { return money_ID; }
            set { money_ID = value; }
        }

        private string rel_Deal;
        public string Rel_Deal
        {
            get { return rel_Deal; }
            set { rel_Deal = value; }
        }

        private int exp_ID;
        public int Exp_ID
        {
            get { return exp_ID; }
            set { exp_ID = value; }
        }

        private int qua_ID;
        public int Qua_ID
        {
            get { return qua_ID; }
            set { qua_ID = value; }
        }

        private int lan_ID;
        public int Lan_ID
        {
            get { return lan_ID; }
            set { lan_ID = value; }
        }

        /// <summary>
        /// Lan_ID and Lq_ID are independent ints, and setting one neither requires nor changes the
        /// other.
        /// </summary>
        private int lq_ID;
        public int Lq_ID
        {
            get { return lq_ID; }
            set { lq_ID = value; }
        }

        private string rel_Rest;
        public string Rel_Rest
        {
            get { return rel_Rest; }
            set { rel_Rest = value; }
        }

        /// <summary>
        /// Rel_Count is a plain int with no increment helper. In an unchecked context, adding 1 to
        /// int.MaxValue wraps to int.MinValue.
        /// </summary>
        private int rel_Count;
        public int Rel_Count
        {
            get { return rel_Count; }
            set { rel_Count = value; }
        }
    }
}
