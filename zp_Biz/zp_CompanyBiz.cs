/*
 * Passes company records between callers and the data layer: inserting, updating and reading a
 * company as a zp_Company model or as a DataSet, refreshing its date, and counting and listing
 * views. Each method builds a new zp_CompanyDao for that one call, so nothing is kept between
 * calls. IsExistComID is the only method that adds logic of its own on top of a DAO result.
 */
using System.Data;
using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    public class zp_CompanyBiz
    {
        /// <summary>
        /// 插入公司
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public bool Insert_Company(zp_Company company)
        {
            return new zp_CompanyDao().Insert_Company(company);
        }

        /// <summary>
        /// 根据userid getcompany
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public zp_Company GetCompany(zp_Company company)
        {
            // The whole model is handed to the DAO, so any field it uses as the lookup key must be
            // set before the call.
            return new zp_CompanyDao().GetCompany(company);
        }

        /// <summary>
        /// 更新公司信息
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public bool Update_Company(zp_Company company)
        {
            return new zp_CompanyDao().Update_Company(company);
        }

        /// <summary>
        /// 根据comid获取公司信息company
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public zp_Company GetCompanyByComID(string com_ID)
        {
            return new zp_CompanyDao().GetCompanyByComID(com_ID);
        }

        /// <summary>
        /// Reports whether a company exists by loading it and testing its Com_ID. A company that is
        /// not found is expected to come back with Com_ID 0, so 0 gives false and any other value
        /// gives true.
        /// </summary>
        public bool IsExistComID(string com_ID)
        {

            zp_CompanyDao comDao = new zp_CompanyDao();
            zp_Model.zp_Company com = comDao.GetCompanyByComID(com_ID);

            if (com.Com_ID != 0)
            {
                return true;
            }
            else
            {
                return false;
            }


        }
        /// <summary>
        /// 获取公司信息
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public DataSet GetCompanyDS(string com_ID)
        {
            return new zp_CompanyDao().GetCompanyDS(com_ID);
        }

        /// <summary>
        /// 更新公司日期
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public bool Update_ComDate(int com_ID)
        {
            return new zp_CompanyDao().Update_ComDate(com_ID);
        }

        /// <summary>
        /// 更新公司浏览次数
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public bool RelTJ(string com_ID)
        {
            // Counts one view of the company. GetTJ below reads the matching ranking back as a
            // DataSet, and both go straight to the DAO with no checks.
            return new zp_CompanyDao().RelTJ(com_ID);
        }

        public DataSet GetTJ()
        {
            return new zp_CompanyDao().GetTJ();
        }
        /// <summary>
        /// 根据userID获取公司信息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public zp_Company GetCompanyByUserID(string user_ID)
        {
            // Returns the same kind of zp_Company as GetCompanyByComID, but keyed on the user's ID
            // instead of the company's.
            return new zp_CompanyDao().GetCompanyByUserID(user_ID);
        }
    }
}
