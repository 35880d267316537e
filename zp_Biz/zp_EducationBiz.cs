using System.Data;
using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    /// <summary>
    /// Business-layer front for education rows. It reuses one zp_EducationDao per instance, not one
    /// per call.
    /// </summary>
    public class zp_EducationBiz
    {
        zp_EducationDao edudao = new zp_EducationDao();
       

        /// <summary>
        /// 插入zp_Education的数据
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public bool Insert_Education(zp_Education edu)
        {
            return edudao.Insert_Education(edu);
        }

        /// <summary>
        /// 更新zp_Education的数据
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public bool Update_Education(zp_Education edu)
        {
            return edudao.Update_Education(edu);
        }

        /// <summary>
        /// 返回zp_Education表的教育ID
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public string Select_EducationID(zp_Education edu)
        {
            // Returns the education ID as a string.
            return edudao.Select_EducationID(edu);
        }

        /// <summary>
        /// 根据简历ID获取Ds集合
        /// </summary>
        /// <param name="resumeID"></param>
        /// <returns></returns>
        public DataSet GetEducationByResID(string resumeID)
        {
            // Returns all education rows for one resume in a DataSet.
            return edudao.GetEducationByResID(resumeID);
        }

        /// <summary>
        /// 根据简历教育ID得到教育信息
        /// </summary>
        /// <param name="edu_ID"></param>
        /// <returns></returns>
        public zp_Education GetEducationByEduID(string edu_ID)
        {
            return edudao.GetEducationByEduID(edu_ID);
        }

        /// <summary>
        /// 删除zp_Education信息
        /// </summary>
        /// <param name="edu"></param>
        /// <returns></returns>
        public bool Delete_Education(zp_Education edu)
        {
            return edudao.Delete_Education(edu);
        }
    }
}
