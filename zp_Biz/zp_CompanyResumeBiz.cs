/*
 * Records that a resume has been marked for a company, either as stowed (Cr_Stow 1) or as not yet
 * sent (any other value), and reads and deletes those records. Insert_CompanyResume first asks the
 * DAO for an existing record, then inserts, updates or leaves it alone. It uses CRTime to skip
 * updating records whose time falls after the start of yesterday. Each method creates its own
 * zp_CompanyResumeDao.
 */
using System;
using zp_Model;
using zp_Dao;
using System.Data;

namespace zp_Biz
{
    public class zp_CompanyResumeBiz
    {
        /// <summary>
        /// 插入可不可以投递
        /// </summary>
        /// <param name="comres"></param>
        public bool Insert_CompanyResume(zp_CompanyResume comres)
        {
            zp_CompanyResumeDao crdao = new zp_CompanyResumeDao();
            zp_CompanyResume cr;       
            // A stowed mark is added only once. An existing record (non-zero Cr_ID) counts as
            // success without any write, and a failed insert falls through to false.
            if (comres.Cr_Stow == 1)
            {
                //直接添加
                if (crdao.IsExistStow1(comres).Cr_ID == 0)
                {
                    if (crdao.Insert_CompanyResume(comres))
                    {
                        return true;
                    }
                }
                else
                    return true;
            }
            else//添加未投
            {
                cr = new zp_CompanyResume();
                cr = crdao.IsExistStow0(comres);
                // The found ID is copied onto the incoming object so that Update_CompanyResume
                // targets that existing row. When nothing was found it is 0 and the insert path
                // runs instead.
                comres.Cr_ID = cr.Cr_ID;
                if (cr.Cr_ID == 0)
                {
                    if (crdao.Insert_CompanyResume(comres))
                    {
                        return true;
                    }
                }
                else
                {
                    // A record whose Cr_Time CRTime judges recent is reported as success and left
                    // unchanged. Only older records get their status and time rewritten.
                    if (CRTime(cr.Cr_Time))//判断是否可以改变状态和时间
                    {
                        return true;
                    }
                    if (crdao.Update_CompanyResume(comres))
                    {
                        return true;
                    }
                }
            }
            // Reached only when the chosen insert or update reports failure, because every success
            // path has already returned.
            return false;
        }

        /// <summary>
        /// 判断操作时间
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool CRTime(string t)
        {
            // Measures from today's midnight, since the current time is cut to its date, back to
            // t. For example, t at yesterday 09:00 gives 15 hours, Days 0, so true; t at yesterday
            // 00:00 gives exactly one day, so false; any time today gives a negative span, so
            // true.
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

        /// <summary>
        /// 删除相应的未投或已投的简历
        /// </summary>
        /// <param name="cr_ID"></param>
        /// <param name="cr_Stow"></param>
        /// <returns></returns>
        public bool Delete_CompanyResume(string cr_ID, int cr_Stow)
        {
            return new zp_CompanyResumeDao().Delete_CompanyResume(cr_ID, cr_Stow);
        }

        /// <summary>
        /// 根据用户ID查找相应的Cr_ID
        /// </summary>
        /// <returns></returns>
        public bool ValidateCRID(string user_ID, string cr_ID, zp_CompanyResume comres)
        {
            return new zp_CompanyResumeDao().ValidateCRID(user_ID, cr_ID, comres);
        }

        /// <summary>
        /// 根据用户ID查找可投的简历
        /// </summary>
        /// <returns></returns>
        public DataSet GetCompanyResume(string user_ID)
        {
            return new zp_CompanyResumeDao().GetCompanyResume(user_ID);
        }

        /// <summary>
        /// 根据用户ID查找不可投的简历
        /// </summary>
        /// <returns></returns> 
        public DataSet GetCompanyResumeStow(string user_ID)
        {
           return new zp_CompanyResumeDao().GetCompanyResumeStow(user_ID);
        }

    }
}
