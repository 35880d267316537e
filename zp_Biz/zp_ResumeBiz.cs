/*
 * Reads and writes resumes through the data layer: naming, intention, score and skill updates,
 * per-user and per-ID reads, counts, rankings, search, and cover-letter copies. Most methods
 * forward to a new zp_ResumeDao per call. GetResume and the three browse methods (by trade, job
 * and sort) first check that the key exists through GetResumeInfo or BasicTableBiz lookups. They
 * return null when it does not, and otherwise run the real query.
 */
using System;
using zp_Model;
using System.Data;
using zp_Dao;

namespace zp_Biz
{
    public class zp_ResumeBiz
    {
        /// <summary>
        ///  插入Rresume表的简历名称
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool Add_ResumeName(zp_Resume res )
        {
            // Adds a resume holding only its name. Select_ResumeID takes the same kind of
            // zp_Resume model and returns a resume ID as a string.
            return new zp_ResumeDao().Add_ResumeName(res);
        }

        /// <summary>
        /// 根据userID获取Ds集合  zp_Resume
        /// </summary>
        public DataSet GetResumeByUser(string user_ID)
        {
            return new zp_ResumeDao().GetResumeByUser(user_ID);
        }

        /// <summary>
        /// 返回简历ID
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public string Select_ResumeID(zp_Resume res)
        {
            return new zp_ResumeDao().Select_ResumeID(res);
        }

        /// <summary>
        /// 更新简历意向信息
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public int update_ResumeWish(zp_Resume res)
        {
            // update_ResumeWish and update_ResumeWish2 call separate DAO methods with the same
            // model. Both return the DAO's int result unchanged.
            return new zp_ResumeDao().update_ResumeWish(res);
        }


        /// <summary>
        /// 更新简历意向信息
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public int update_ResumeWish2(zp_Resume res)
        {
            return new zp_ResumeDao().update_ResumeWish2(res);
        }

        /// <summary>
        /// 更新简历目标分数
        /// </summary>
        /// <param name="resume"></param>
        /// <returns></returns>
        public int update_GoalScore(zp_Resume resume)
        {
            return new zp_ResumeDao().update_GoalScore(resume);
        }

        /// <summary>
        /// 获取用户ID简历个数
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string GetResumeCount(string UserID)
        {
            // The count comes back as a string, not a number, so callers parse it before doing
            // arithmetic.
            return new zp_ResumeDao().GetResumeCount(UserID);
        }

        /// <summary>
        /// 获取简历信息
        /// </summary>
        /// <param name="ResumeID"></param>
        /// <returns></returns>
        public DataSet GetResumeInfo(string ResumeID)
        {
            return new zp_ResumeDao().GetResumeInfo(ResumeID);
        }

        /// <summary>
        ///根据职位小类ID获取职位大类ID
        /// </summary>
        /// <param name="JobSortID"></param>
        /// <returns></returns>
        public string GetJobID(string JobSortID)
        {
            // Maps a sort ID to its parent job ID, which is returned as a string.
            return new zp_ResumeDao().GetJobID(JobSortID);
        }

        /// <summary>
        /// 更新简历教育背景、语言能力与工作经验
        /// </summary>
        /// <param name="edu"></param>
        /// <param name="resLanguage"></param>
        /// <param name="resjobexp"></param>
        /// <returns></returns>
        public int update_ResumeEduLanExp(zp_Education edu, zp_ResumeLanguage resLanguage, zp_ResumeJobExperience resjobexp)
        {
            // All three models go to a single DAO call, which returns one int for the combined
            // update.
            return new zp_ResumeDao().update_ResumeEduLanExp(edu, resLanguage, resjobexp);
        }

        /// <summary>
        /// 更新简历名称
        /// </summary>
        /// <param name="res_ID"></param>
        /// <param name="res_Name"></param>
        /// <returns></returns>
        public int update_ResumeName(string res_ID, string res_Name)
        {
            return new zp_ResumeDao().update_ResumeName(res_ID, res_Name);
        }

        /// <summary>
        /// 更新简历专业技能
        /// </summary>
        /// <param name="res_ID"></param>
        /// <param name="res_Skill"></param>
        /// <returns></returns>
        public int update_ResumeSkill(string res_ID, string res_Skill)
        {
            return new zp_ResumeDao().update_ResumeSkill(res_ID, res_Skill);
        }

        /// <summary>
        /// 删除简历
        /// </summary>
        /// <param name="resume"></param>
        /// <returns></returns>
        public bool Delete_Resume(zp_Resume resume)
        {
            return new zp_ResumeDao().Delete_Resume(resume);
        }

        /// <summary>
        /// 获取简历修改时间
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public string GetEditTime(string user_ID)
        {
            return new zp_ResumeDao().GetEditTime(user_ID);
        }

        /// <summary>
        /// 首页获取简历top20
        /// </summary>
        /// <returns></returns>
        public DataSet GetResumeTop20()
        {
            return new zp_ResumeDao().GetResumeTop20();
        }

        /// <summary>
        /// 判断简历与职位匹配度，显示前10简历
        /// </summary>
        /// <returns></returns>
        public DataSet GetResumeTop10()
        {
            return new zp_ResumeDao().GetResumeTop10();
        }

        /// <summary>
        /// 显示所有简历
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllResume()
        {
            return new zp_ResumeDao().GetAllResume();
        }

        /// <summary>
        /// 根据条件显示简历
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet SelectResByCondition(string condition)
        {
            // The condition string reaches the DAO unchanged, so the caller builds it.
            return new zp_ResumeDao().SelectResByCondition(condition);
        }

        /// <summary>
        /// 显示符合条件的简历
        /// </summary>
        /// <param name="res_ID"></param>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetResume(string res_ID, string user_ID)
        {
            try
            {
                zp_ResumeDao resdao = new zp_ResumeDao();
                // This info query serves only as an existence test: if its ResumeInfo table has no
                // rows, the resume ID is unknown.
                DataSet dstemp = resdao.GetResumeInfo(res_ID);
                if (dstemp.Tables["ResumeInfo"].Rows.Count == 0)
                {
                    // An unknown resume is signalled by null, not an empty DataSet, so callers
                    // need a null check before reading any tables.
                    return null;
                }
                else
                {
                    // The second query takes both IDs, and the DAO decides how user_ID narrows the
                    // result.
                    return resdao.GetResume(res_ID,user_ID);
                }
            }
            catch (Exception)
            {
                // Any failure, including a missing ResumeInfo table, is replaced by a new
                // Exception with no message and no inner exception. The original cause is
                // therefore not passed up to the caller.
                throw new Exception();
            }
        }

        /// <summary>
        /// 根据行业ID，获取相应的简历
        /// </summary>
        /// <returns></returns>
        public DataSet GetResumeByTradeID(string trade_ID)
        {
            try
            {
                BasicTableBiz btbiz = new BasicTableBiz();
                // Checks the trade ID against the trade lookup, passing the column name and the
                // value, before querying any resumes.
                DataSet ds2 = btbiz.GetTradeByTradeID("trade_ID", trade_ID);
                // No trade row means an unknown ID, so null is returned and the resume query is
                // never run.
                if (ds2.Tables["zp_Trade"].Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    return new zp_ResumeDao().GetResumeByTradeID(trade_ID);
                }
            }
            catch (Exception)
            {
                // Same rewrapping as in GetResume: callers see a bare Exception.
                throw new Exception();
            }
        }

        /// <summary>
        ///  根据职位ID，获取相应的简历
        /// </summary>
        /// <returns></returns>
        public DataSet GetResumeByJob(string job_ID)
        {
            try
            {
                BasicTableBiz btbiz = new BasicTableBiz();
                // Here existence is tested through the job's sorts: GetJobSort lists the sorts
                // under job_ID. A job with no sorts therefore returns null, even if the job itself
                // exists.
                DataSet ds2 = btbiz.GetJobSort(job_ID);
                if (ds2.Tables["zp_JobSort"].Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    return new zp_ResumeDao().GetResumeByJob(job_ID);
                }
            }
            catch (Exception)
            {
                // Same rewrapping into a bare Exception as in the methods above.
                throw new Exception();
            }

        }

        /// <summary>
        /// 根据职位小类ID，获取相应的简历
        /// </summary>
        /// <param name="sort_ID"></param>
        /// <returns></returns>
        public DataSet GetResumeByJobSort(string sort_ID)
        {
            try
            {
                BasicTableBiz btbiz = new BasicTableBiz();
                // Validates sort_ID against zp_JobSort by column and value, the same way as the
                // trade check.
                DataSet ds2 = btbiz.GetJobSortBySortID("sort_ID", sort_ID);
                if (ds2.Tables["zp_JobSort"].Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    return new zp_ResumeDao().GetResumeByJobSort(sort_ID);
                }
            }
            catch (Exception)
            {
                // Same rewrapping into a bare Exception.
                throw new Exception();
            }

        }

        /// <summary>
        /// 更新简历的浏览次数
        /// </summary>
        /// <param name="res_ID"></param>
        /// <returns></returns>
        public bool ResTJ(string res_ID)
        {
            // Counts one view of the resume. GetTJ below returns resumes ordered by that
            // popularity.
            return new zp_ResumeDao().ResTJ(res_ID);
        }

        /// <summary>
        /// 简历热度排序
        /// </summary>
        /// <returns></returns>
        public DataSet GetTJ()
        {
            return new zp_ResumeDao().GetTJ();
        }

        /// <summary>
        /// 高级查询
        /// </summary>
        /// <param name="sort_ID"></param>
        /// <param name="trade_ID"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet AdvanceSearch(int sort_ID, int trade_ID, string name)
        {
            // Takes three filters and forwards them as given. The job-side AdvanceSearch in
            // zp_ReleaseJobBiz takes eight.
            return new zp_ResumeDao().AdvanceSearch(sort_ID, trade_ID, name);
        }

        /// <summary>
        /// 复制简历求职信
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobLetter(string user_ID)
        {
            // Lists the user's cover letters so one can be copied into a resume. GetJobLetterByID
            // then returns a single letter as a string.
            return new zp_ResumeDao().GetJobLetter(user_ID);
        }

        /// <summary>
        /// 复制简历求职信
        /// </summary>
        /// <param name="jl_ID"></param>
        /// <returns></returns>
        public string GetJobLetterByID(string jl_ID)
        {
            return new zp_ResumeDao().GetJobLetterByID(jl_ID);
        }

    }
}
