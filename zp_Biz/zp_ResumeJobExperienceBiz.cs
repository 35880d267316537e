/*
 * Inserts, reads, updates and deletes the work-experience entries of a resume. Each method builds
 * a new zp_ResumeJobExperienceDao and returns its result unchanged, so the class adds no checks of
 * its own. The zp_ResumeJobExperience model carries the data for insert, update, delete and ID
 * lookup, while reads by resume or by entry take a string ID.
 */
using zp_Model;
using zp_Dao;
using System.Data;

namespace zp_Biz
{
    public class zp_ResumeJobExperienceBiz
    {
        /// <summary>
        /// 插入zp_ResumeJobExperience的数据
        /// </summary>
        /// <param name="resJobExp"></param>
        /// <returns></returns>
        public bool Insert_JobExperience(zp_ResumeJobExperience resJobExp)
        {
            return new zp_ResumeJobExperienceDao().Insert_JobExperience(resJobExp);
        }


        /// <summary>
        /// 返回zp_ResumeJobExperience表的工作经验ID
        /// </summary>
        /// <param name="resJobExp"></param>
        /// <returns></returns>
        public string Select_ResExperienceID(zp_ResumeJobExperience resJobExp)
        {
            // The entry's ID is returned as a string, looked up from the model passed in.
            return new zp_ResumeJobExperienceDao().Select_ResExperienceID(resJobExp);
        }

        /// <summary>
        /// 根据简历ID获取Ds集合
        /// </summary>
        /// <param name="resumeID"></param>
        /// <returns></returns>
        public DataSet GetResJobExpByResID(string resumeID)
        {
            // Returns all entries for one resume as a DataSet, whereas GetResJobExpByExpID returns
            // a single entry as a model.
            return new zp_ResumeJobExperienceDao().GetResJobExpByResID(resumeID);
        }

        /// <summary>
        /// 根据简历工作经验ID得到工作经验信息
        /// </summary>
        /// <param name="exp_ID"></param>
        /// <returns></returns>
        public zp_ResumeJobExperience GetResJobExpByExpID(string exp_ID)
        {
            return new zp_ResumeJobExperienceDao().GetResJobExpByExpID(exp_ID);
        }

        /// <summary>
        /// 更新zp_ResumeJobExperience表的工作经验信息
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public bool Update_JobExperience(zp_ResumeJobExperience exp)
        {
            // The model goes to the DAO whole, and nothing here checks that the entry exists
            // before the update.
            return new zp_ResumeJobExperienceDao().Update_JobExperience(exp);
        }

        /// <summary>
        /// 删除zp_ResumeJobExperience信息
        /// </summary>
        /// <param name="resjobexp"></param>
        /// <returns></returns>
        public bool Delete_JobExperience(zp_ResumeJobExperience resjobexp)
        {
            // The whole model is handed to the DAO, so whatever field it uses to pick the row must
            // be set.
            return new zp_ResumeJobExperienceDao().Delete_JobExperience(resjobexp);
        }

    }
}
