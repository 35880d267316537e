/*
 * Pairs a user and a resume with two int references, Lan_ID and Qua_ID, as one row. Several
 * objects with the same Res_ID can exist, since nothing here prevents repeats.
 */
namespace zp_Model
{
    public class zp_ResumeLanguage
    {
        private int rl_ID;

        public int Rl_ID
        {
            get { return rl_ID; }
            set { rl_ID = value; }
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
        private int lan_ID;

        public int Lan_ID
        {
            get { return lan_ID; }
            set { lan_ID = value; }
        }
        private int qua_ID;

        public int Qua_ID
        {
            get { return qua_ID; }
            set { qua_ID = value; }
        }
    }
}
