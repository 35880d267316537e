using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    /// <summary>
    /// Business-layer front for the personal photo. Every call makes its own zp_PhotoDao and adds
    /// no checks.
    /// </summary>
    public class zp_PhotoBiz
    {
        /// <summary>
        /// 根据個人ID获取
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public zp_Model.zp_Photo GetPhoto(string user_ID)
        {
            // Photos are looked up by user ID, not by a photo ID, so each user is read as having
            // one photo.
            return new zp_Dao.zp_PhotoDao().GetPhoto(user_ID);
        }

        /// <summary>
        /// 插入个人头像到数据库
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        public bool Insert_Photo(zp_Photo photo)
        {
            return new zp_PhotoDao().Insert_Photo(photo);
        }

        /// <summary>
        /// Writes the photo record through a new DAO. It adds no logic of its own.
        /// </summary>
        public bool Update_Photo(zp_Photo photo)
        {
            return new zp_PhotoDao().Update_Photo(photo);
        }

        /// <summary>
        /// 更新个人头像公开
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        public bool Update_PhotoIsOpen(zp_Photo photo)
        {
            // Changes only whether the photo is public, kept apart from the full update above.
            return new zp_PhotoDao().Update_PhotoIsOpen(photo);
        }

        /// <summary>
        /// 删除个人头像
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public bool Delete_Photo(string user_ID)
        {
            return new zp_PhotoDao().Delete_Photo(user_ID);
        }
    }
}
