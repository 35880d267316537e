/*
 * Gathers one resume's header data and job-seeking preferences: its name and owner, skill text,
 * trade, category and city references, two float amounts, and state and count values. Edu_ID,
 * Exp_ID and Rl_ID share their names with the key properties of zp_Education,
 * zp_ResumeJobExperience and zp_ResumeLanguage. Each member is an independent get/set pair with no
 * validation. Ints and floats start at 0 and strings start at null.
 */
namespace zp_Model
{
    public class zp_Resume
    {
        private int res_ID;

        public int Res_ID
        {
            get { return res_ID; }
            set { res_ID = value; }
        }
        private string res_Name;

        public string Res_Name
        {
            get { return res_Name; }
            set { res_Name = value; }
        }
        private int user_ID;

        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }
        /// <summary>
        /// Only a single int per entry type fits here, while zp_Education, zp_ResumeJobExperience
        /// and zp_ResumeLanguage each also carry their own Res_ID. The link can therefore be read
        /// from either side, and nothing keeps the two sides in step.
        /// </summary>
        private int edu_ID;

        public int Edu_ID
        {
            get { return edu_ID; }
            set { edu_ID = value; }
        }
        private int exp_ID;

        public int Exp_ID
        {
            get { return exp_ID; }
            set { exp_ID = value; }
        }
        private int rl_ID;

        public int Rl_ID
        {
            get { return rl_ID; }
            set { rl_ID = value; }
        }
        private string res_Skill;

        public string Res_Skill
        {
            get { return res_Skill; }
            set { res_Skill = value; }
        }
        private int trade_ID;

        public int Trade_ID
        {
            get { return trade_ID; }
            set { trade_ID = value; }
        }
        private int sort_ID;

        public int Sort_ID
        {
            get { return sort_ID; }
            set { sort_ID = value; }
        }
        private int jl_ID;

        public int Jl_ID
        {
            get { return jl_ID; }
            set { jl_ID = value; }
        }
        private int workTime_ID;

        public int WorkTime_ID
        {
            get { return workTime_ID; }
            set { workTime_ID = value; }
        }
        private int jw_ForeignWork;

        public int Jw_ForeignWork
        {
            get { return jw_ForeignWork; }
            set { jw_ForeignWork = value; }
        }
        /// <summary>
        /// Jw_CurrentMoney and Jw_WillMoney are float, which holds whole numbers exactly only up to
        /// 16777216. Assigning 16777217 reads back as 16777216, and fractions such as 0.1 are
        /// stored approximately.
        /// </summary>
        private float jw_CurrentMoney;

        public float Jw_CurrentMoney
        {
            get { return jw_CurrentMoney; }
            set { jw_CurrentMoney = value; }
        }
        private int jn_ID;

        public int Jn_ID
        {
            get { return jn_ID; }
            set { jn_ID = value; }
        }
        /// <summary>
        /// Jw_Trade, Jw_JobSort and Jw_CityName are free text next to the numeric Trade_ID and
        /// Sort_ID, and the class keeps no link between a number and its text.
        /// </summary>
        private string jw_Trade;

        public string Jw_Trade
        {
            get { return jw_Trade; }
            set { jw_Trade = value; }
        }
        private string jw_JobSort;

        public string Jw_JobSort
        {
            get { return jw_JobSort; }
            set { jw_JobSort = value; }
        }
        private string jw_CityName;

        public string Jw_CityName
        {
            get { return jw_CityName; }
            set { jw_CityName = value; }
        }
        private float jw_WillMoney;

        public float Jw_WillMoney
        {
            get { return jw_WillMoney; }
            set { jw_WillMoney = value; }
        }
        /// <summary>
        /// Jw_DaoGang, like Jw_ForeignWork, is an int rather than an enum or bool, so any value is
        /// accepted and a new instance reads 0.
        /// </summary>
        private int jw_DaoGang;

        public int Jw_DaoGang
        {
            get { return jw_DaoGang; }
            set { jw_DaoGang = value; }
        }
        private string jw_Remark;

        public string Jw_Remark
        {
            get { return jw_Remark; }
            set { jw_Remark = value; }
        }
        private string res_GoalScore;

        public string Res_GoalScore
        {
            get { return res_GoalScore; }
            set { res_GoalScore = value; }
        }
        private string res_GoalName;

        public string Res_GoalName
        {
            get { return res_GoalName; }
            set { res_GoalName = value; }
        }
        /// <summary>
        /// Res_State is an unchecked int, and this class fixes no meaning for any particular
        /// number.
        /// </summary>
        private int res_State;

        public int Res_State
        {
            get { return res_State; }
            set { res_State = value; }
        }
        /// <summary>
        /// Res_CreartTime and Res_EditTime are strings, and neither setter updates the other, so
        /// refreshing the edit time on a change falls to the caller.
        /// </summary>
        private string res_CreartTime;

        public string Res_CreartTime
        {
            get { return res_CreartTime; }
            set { res_CreartTime = value; }
        }
        private string res_EditTime;

        public string Res_EditTime
        {
            get { return res_EditTime; }
            set { res_EditTime = value; }
        }
        /// <summary>
        /// Res_Count is a plain int with no increment method, so any counting happens outside this
        /// class.
        /// </summary>
        private int res_Count;

        public int Res_Count
        {
            get { return res_Count; }
            set { res_Count = value; }
        }
    }
}
