using zp_Dao;
using zp_Model;
using System.Data;

namespace zp_Biz
{
    /// <summary>
    /// Business-layer front for cover letters. Each call makes a new zp_JobLetterDao.
    /// </summary>
    public class zp_JobLetterBiz
    {
        /// <summary>
        /// 根据用户ID获取jobletter集合
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobLetter(string user_ID)
        {
            return new zp_JobLetterDao().GetJobLetter(user_ID);
        }


        /// <summary>
        /// 插入jobletter 数据
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public bool Insert_JobLetter(zp_JobLetter jobletter)
        {
            return new zp_JobLetterDao().Insert_JobLetter(jobletter);
        }

        /// <summary>
        /// 根据jobletterID 获取jobletter对象
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public zp_JobLetter GetJobLetterByID(zp_JobLetter jobletter)
        {
            // Takes a whole object and looks it up by its ID. Compare GetJobLetterByJLID, which
            // takes a plain string.
            return new zp_JobLetterDao().GetJobLetterByID(jobletter);
        }

        /// <summary>
        /// 更新jobletter 数据
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public bool Update_JobLetter(zp_JobLetter jobletter)
        {
            return new zp_JobLetterDao().Update_JobLetter(jobletter);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="jobletter"></param>
        /// <returns></returns>
        public bool Delete_JobLetter(zp_JobLetter jobletter)
        {
            // The data layer decides which of the object's fields pick the row to delete.
            return new zp_JobLetterDao().Delete_JobLetter(jobletter);
        }

        /// <summary>
        /// 根据本ID查找一份简历求职信
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public zp_JobLetter GetJobLetterByJLID(string id)
        {
            // Looks up by a plain string ID, not by a zp_JobLetter object.
            return new zp_JobLetterDao().GetJobLetterByJLID(id);
        }
    }
}
