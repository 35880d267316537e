namespace zp_Model
{
    /// <summary>
    /// Associates a user with one stored photo path and an int open flag; the path is kept as
    /// given, so whether it is relative or absolute depends on the caller, and P_IsOpen starts at
    /// 0.
    /// </summary>
    public class zp_Photo
    {
        private int p_ID;

        public int P_ID
        {
            get { return p_ID; }
            set { p_ID = value; }
        }
        private int user_ID;

        public int User_ID
        {
            get { return user_ID; }
            set { user_ID = value; }
        }
        private string p_UserPhotoPath;

        public string P_UserPhotoPath
        {
            get { return p_UserPhotoPath; }
            set { p_UserPhotoPath = value; }
        }
        private int p_IsOpen;

        public int P_IsOpen
        {
            get { return p_IsOpen; }
            set { p_IsOpen = value; }
        }
    }
}
