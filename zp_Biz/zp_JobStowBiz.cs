/*
 * Saves, lists and deletes jobs a user has stowed without applying. Insert_JobStow works as an
 * upsert: it asks the DAO whether the stow exists, then updates or inserts. Each method creates a
 * new zp_JobStowDao.
 */
using zp_Dao;
using zp_Model;
using System.Data;

namespace zp_Biz
{
    public class zp_JobStowBiz
    {

        /// <summary>
        /// 删除默认未投
        /// </summary>
        /// <param name="jobstow"></param>
        /// <param name="js_ID"></param>
        /// <returns></returns>
        public bool Delete_JobStow(zp_JobStow jobstow, string js_ID)
        {
            // Both the model and js_ID go to the DAO, which decides how they select the row to
            // delete.
            return new zp_JobStowDao().Delete_JobStow(jobstow,js_ID);
        }

        /// <summary>
        /// 更改未投保存状态
        /// </summary>
        /// <param name="jobstow"></param>
        /// <returns></returns>
        public bool Insert_JobStow(zp_JobStow jobstow)
        {
            zp_JobStowDao jsdao = new zp_JobStowDao();
            // An existing stow is updated rather than duplicated. The result is true only when the
            // one write chosen here reports success.
            if (jsdao.IsExistJobStow(jobstow))
            {
                if (jsdao.Update_JobStow(jobstow))
                {
                    return true;
                }
            }
            else
            {
                if (jsdao.Insert_JobStow(jobstow))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据用户ID查找已收藏未投递的职位
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobStow(string user_ID)
        {
            return new zp_JobStowDao().GetJobStow(user_ID);
        }
    }
}
