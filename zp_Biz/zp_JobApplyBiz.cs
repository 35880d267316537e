/*
 * Adds, lists and deletes a user's job applications. Insert_JobApply asks the DAO whether the
 * application already exists and then chooses between a fresh insert, an update of the apply time,
 * and no write at all, using the same one-day test as CRTime.
 */
using zp_Dao;
using zp_Model;
using System.Data;
using System;

namespace zp_Biz
{
    public class zp_JobApplyBiz
    {
        /// <summary>
        /// Reassigned with a new DAO at the start of each method that uses it, so no state carries
        /// across calls. GetJobApply uses its own instance instead.
        /// </summary>
        zp_JobApplyDao jadao;

        /// <summary>
        /// 删除求职申请
        /// </summary>
        /// <param name="jobapply"></param>
        /// <param name="ja_ID"></param>
        /// <returns></returns>
        public bool Delete_JobApply(zp_JobApply jobapply, string ja_ID)
        {
             jadao = new zp_JobApplyDao();
            return jadao.Delete_JobApply(jobapply, ja_ID);
        }

        /// <summary>
        /// 插入求职申请
        /// </summary>
        /// <param name="jobapply"></param>
        /// <returns></returns>
        public bool Insert_JobApply(zp_JobApply jobapply)
        {
             jadao = new zp_JobApplyDao();
            // The DAO returns the existing application's ID, or 0 when there is none.
            int Ja_ID = jadao.IsExistJobApply(jobapply);
            if (Ja_ID == 0)
            {
                if (jadao.Insert_JobApply(jobapply))
                {
                    return true;
                }
            }
            else
            {
                // The time tested here is the Ja_ApplyTime on the incoming object, not a stored
                // value. If it falls after the start of yesterday, the call succeeds without
                // writing.
                if (CRTime(jobapply.Ja_ApplyTime))
                {
                   return true;
                }
                //更新申请时间
                jobapply.Ja_ID = Ja_ID;
                // Ja_ID was set on the line above, so this update lands on the existing row rather
                // than creating a new one.
                if (jadao.Update_JobApply(jobapply))
                {
                    return true;
                }
            }

            // Reached only when the insert or update reports failure.
            return false;
        }

        /// <summary>
        /// 显示求职申请信息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobApply(string user_ID)
        {
            return new zp_JobApplyDao().GetJobApply(user_ID);
        }

        /// <summary>
        /// 判断操作时间，不能重复申请职位
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool CRTime(string t)
        {
            // Same rule as CRTime in zp_CompanyResumeBiz: the span runs from today's midnight back
            // to t, and the result is true when its Days part is below 1.
            DateTime dt = DateTime.Parse(t);
            DateTime now = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
            TimeSpan elapsed = now - dt;
            if (elapsed.Days < 1)
            {
                return true;
            }
            else
                return false;
        }
    }
}
