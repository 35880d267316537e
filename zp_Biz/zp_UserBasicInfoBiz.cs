using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    /// <summary>
    /// Business-layer front for personal basic info, such as ethnic group and political status
    /// lookups.
    /// </summary>
    public class zp_UserBasicInfoBiz
    {
        /// <summary>
        /// 插入基本信息相应的信息
        /// </summary>
        /// <param name="be"></param>
        /// <returns></returns>
        public bool Add_UserBasicInfo(zp_UserBasicInfo be)
        {
            return new zp_UserBasicInfoDao().Add_UserBasicInfo(be);
        }

        /// <summary>
        /// 查询基本信息相应的信息
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public zp_UserBasicInfo Select_UserBasicInfo(string userid)
        {
            return new zp_UserBasicInfoDao().Select_UserBasicInfo(userid);
        }

        /// <summary>
        /// 根据简历ID更新基本信息
        /// </summary>
        /// <param name="be"></param>
        /// <param name="resumeID"></param>
        /// <returns></returns>
        public bool UpDate_UserBasicInfo(zp_UserBasicInfo be,string resumeID)
        {
            // The update is keyed by resume ID, while the select above is keyed by user ID.
            return new zp_UserBasicInfoDao().UpDate_UserBasicInfo(be,resumeID);
        }

        /// <summary>
        /// 根据民族id获取名称
        /// </summary>
        /// <param name="mz_ID"></param>
        /// <returns></returns>
        public string GetMinZuByID(int mz_ID)
        {
           // Maps an ethnic group ID to its name through the data layer.
           return new zp_UserBasicInfoDao().GetMinZuByID(mz_ID);
        }

        /// <summary>
        /// 根据政治面貌id获取名称
        /// </summary>
        /// <param name="pol_ID"></param>
        /// <returns></returns>
        public string GetPoliticalByID(int pol_ID)
        {
            return new zp_UserBasicInfoDao().GetPoliticalByID(pol_ID);
        }
    }
}
