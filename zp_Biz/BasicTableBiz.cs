using System.Data;
using System.Data.SqlClient;

namespace zp_Biz
{
    /// <summary>
    /// Lookup lists used to validate IDs elsewhere. Unlike the other Biz classes, it keeps one
    /// BasicTableDao for the life of the instance.
    /// </summary>
    public class BasicTableBiz
    {
        //声明一个BasicTableDao的类的对象
        private zp_Dao.BasicTableDao btdao = new zp_Dao.BasicTableDao();


        /// <summary>
        /// 分类信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetTrade()
        {
            return btdao.GetTrade();
        }

        /// <summary>
        /// 行业列表显示
        /// </summary>
        /// <returns></returns>
        public DataSet GetTradeList()
        {
            return btdao.GetTradeList();
        }

        /// <summary>
        /// 根据个分类ID获取相应的分类集合  Trade表
        /// </summary>
        /// <param name="tradeid"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetTradeByTradeID(string tradeid, string id)
        {
            // The first argument is the column name to filter on, such as "trade_ID". The second
            // is the value.
            return btdao.GetTradeByTradeID(tradeid, id);
        }

        public DataSet GetJob()
        {
            return btdao.GetJob();
        }
                /// <summary>
        /// 获取职位大类别
        /// </summary>
        /// <returns></returns>
        public DataSet GetWishJob()
        {
            return btdao.GetWishJob();
        }

        /// <summary>
        /// 根据职位id，获取相应的职位小类
        /// </summary>
        /// <param name="job_id"></param>
        /// <returns></returns>
        public DataSet GetJobSort(string job_id)
        {
            // Returns the sort rows under a job. GetResumeByJob treats no rows as an invalid job
            // ID.
            return btdao.GetJobSort(job_id);
        }

        /// <summary>
        /// 根据职位小类分类ID获取相应的分类集合  zp_JobSort表
        /// </summary>
        /// <param name="sort_ID"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetJobSortBySortID(string sort_ID, string id)
        {
            // Callers pass "sort_ID" as the column name. When the table "zp_JobSort" has no rows,
            // the ID is read as invalid.
            return btdao.GetJobSortBySortID(sort_ID, id);
        }

        /// <summary>
        ///获取职称信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetJobLevel()
        {
           return btdao.GetJobLevel();
        }

        /// <summary>
        /// 根据职称信息ID获取相应的职称信息   JobLevel表
        /// </summary>
        /// <param name="jl_ID"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetJobLevelByJLID(string jl_ID, string id)
        {
            return btdao.GetJobLevelByJLID(jl_ID, id);
        }

        /// <summary>
        /// 获取工作时限信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetWorkTime()
        {
            // Forwards to the DAO method named GeWorkTime.
            return btdao.GeWorkTime();
        }

        /// <summary>
        /// 根据工作时限信息ID获取相应的工作时限信息
        /// </summary>
        /// <returns></returns>
        public DataSet GeWorkTimeByID(string wt_ID, string id)
        {
            // Takes a column-name and value pair like the other *ByID lookups.
            return btdao.GeWorkTimeByID(wt_ID, id);
        }

        /// <summary>
        /// 获取地区信息（省）
        /// </summary>
        /// <returns></returns>
        public DataSet GetProvince()
        {
            return btdao.GetProvince();
        }

        /// <summary>
        /// Passes through to the data layer's GetProvince1.
        /// </summary>
        public DataSet GetProvince1()
        {
            return btdao.GetProvince1();
        }

        /// <summary>
        ///获取地区信息（市）
        /// </summary>
        /// <param name="province_Code"></param>
        /// <returns></returns>
        public DataSet GetCity(string province_Code)
        {
            return btdao.GetCity(province_Code);
        }

        /// <summary>
        /// 获取岗位性质ID
        /// </summary>
        /// <returns></returns>
        public DataSet GetDaoGang()
        {
            return btdao.GetDaoGang();
        }

        /// <summary>
        /// Same column-name and value pattern as the other *ByID lookups.
        /// </summary>
        public DataSet GetDaoGangByID(string dg_ID, string id)
        {
            return btdao.GetDaoGangByID(dg_ID,id);
        }

        /// <summary>
        /// 获取工作性质信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetJobNature()
        {
            return btdao.GetJobNature();
        }

        /// <summary>
        /// 根据工作性质信息ID获取相应的工作性质信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetJobNatureByID(string jn_ID, string id)
        {
            return btdao.GetJobNatureByID(jn_ID, id);
        }

        /// <summary>
        ///获取专业信息（大类ID）
        /// </summary>
        /// <returns></returns>
        public DataSet GetProfessional()
        {
            return btdao.GetProfessional();
        }

        /// <summary>
        ///获取学历等级
        /// </summary>
        /// <returns></returns>
        public DataSet GetQualification()
        {
            return btdao.GetQualification();
        }

        /// <summary>
        ///获取语言类别
        /// </summary>
        /// <returns></returns>
        public DataSet GetLanguage()
        {
            return btdao.GetLanguage();
        }

        /// <summary>
        /// 获取语言等级
        /// </summary>
        /// <returns></returns>
        public DataSet GetLanguageQualification()
        {
            return btdao.GetLanguageQualification();
        }

        /// <summary>
        /// 获取公司类别
        /// </summary>
        /// <returns></returns>
        public DataSet GetCompanyPorperty()
        {
            return btdao.GetCompanyPorperty();
        }

        /// <summary>
        /// 获取公司规模
        /// </summary>
        /// <returns></returns>
        public DataSet GetCompanySize()
        {
            return btdao.GetCompanySize();
        }

        /// <summary>
        /// 获取职位月薪
        /// </summary>
        /// <returns></returns>
        public DataSet GetJobMoney()
        {
            return btdao.GetJobMoney();
        }

        /// <summary>
        /// 工作经验
        /// </summary>
        /// <returns></returns>
        public DataSet GetJobExperience()
        {
           return btdao.GetJobExperience();
        }

        /// <summary>
        /// 根据职位ID获取职位信息
        /// </summary>
        /// <param name="job_ID"></param>
        /// <param name="jid"></param>
        /// <returns></returns>
        internal DataSet GetJobByJobID(string job_ID, string jid)
        {
            // Internal, used by zp_ReleaseJobBiz.IsExistJobID. Callers read the result from the
            // table "zp_Job".
            return btdao.GetJobByJobID(job_ID, jid);
        }

        /// <summary>
        /// 获取热门行业
        /// </summary>
        /// <returns></returns>
        public DataSet GetHotTrade()
        {
            return btdao.GetHotTrade();
        }

        /// <summary>
        /// 获取电子邮件的类型
        /// </summary>
        /// <returns></returns>
        public DataSet GetEmailType()
        {
           return btdao.GetEmailType();
        }

        /// <summary>
        /// 获取高清职位
        /// </summary>
        /// <returns></returns>
        public DataSet GetGQJob()
        {
           return btdao.GetGQJob();
        }

        /// <summary>
        /// 获取高清小类
        /// </summary>
        /// <returns></returns>
        public DataSet GetGQJobSort(string t_ID)
        {
           // Returns the sub-categories for the given ID.
           return btdao.GetGQJobSort(t_ID);
        }

    }
}
