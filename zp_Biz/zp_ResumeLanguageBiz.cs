/*
 * Inserts, reads, updates and deletes the language entries of a resume. Each call is forwarded to
 * a new zp_ResumeLanguageDao and its result is returned as is. Reads come back either as a DataSet
 * of all a resume's entries or as one zp_ResumeLanguage looked up by its own ID.
 */
using zp_Model;
using zp_Dao;
using System.Data;

namespace zp_Biz
{
    public class zp_ResumeLanguageBiz
    {
        /// <summary>
        /// 插入zp_ResumeLanguage的数据
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public bool Insert_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            return new zp_ResumeLanguageDao().Insert_ResumeLanguage(resLanguage);
        }

        /// <summary>
        /// 根据简历ID获取Ds集合
        /// </summary>
        /// <param name="resumeID"></param>
        /// <returns></returns>
        public DataSet GetResLanByResID(string resumeID)
        {
            return new zp_ResumeLanguageDao().GetResLanByResID(resumeID);
        }

        /// <summary>
        /// 更新zp_ResumeLanguage的数据
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public bool Update_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            // The model passed in identifies the row to update, and this class does not check that
            // the row exists first.
            return new zp_ResumeLanguageDao().Update_ResumeLanguage(resLanguage);
        }

        /// <summary>
        /// 根据简历语言信息ID得到语言信息
        /// </summary>
        /// <param name="rl_ID"></param>
        /// <returns></returns>
        public zp_ResumeLanguage GetResLanByRLID(string rl_ID)
        {
            return new zp_ResumeLanguageDao().GetResLanByRLID(rl_ID);
        }

        /// <summary>
        /// 删除zp_ResumeLanguage信息
        /// </summary>
        /// <param name="resLanguage"></param>
        /// <returns></returns>
        public bool Delete_ResumeLanguage(zp_ResumeLanguage resLanguage)
        {
            // The whole model goes to the DAO, so the field it uses to select the row must be set
            // before the call.
            return new zp_ResumeLanguageDao().Delete_ResumeLanguage(resLanguage);
        }

    }
}
