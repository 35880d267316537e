/*
 * Reads the recruitment database's lookup tables into DataSets, each result going into a named
 * DataTable. Most public methods pass a fixed column list, table name and result-table name to
 * GetList, sometimes with an extra filter, or pass a fixed column list and table plus a caller's
 * key column and value to GetInfoByID. The rest build their own parameterized queries. Every
 * method overwrites the instance field sql, and most also assign the field ds, so successive calls
 * on one instance share that state.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace zp_Dao
{
    /// <summary>
    /// 对后台添加的基础数据 相当于zd表的数据进行增删改查
    /// </summary>
    public class BasicTableDao
    {
        /// <summary>
        /// Holds the text of the latest query built on this instance; each method overwrites it
        /// before creating its adapter.
        /// </summary>
        string sql = "";
        /// <summary>
        /// GetList, GetInfoByID, GetJobSort, GetCity and GetGQJobSort assign a fresh DataSet here
        /// and return that reference. A later call replaces the field but leaves a DataSet already
        /// handed out untouched.
        /// </summary>
        DataSet ds = null;
        /// <summary>
        /// Read once per instance; adapters get it as text, and Fill opens and closes the
        /// connection itself.
        /// </summary>
        string con=GetConnectionStringDao.GetConn();

        /// <summary>
        /// 基础类的信息列表
        /// </summary>
        /// <param name="TableZiDuan">表字段</param>
        /// <param name="TableName">表名</param>
        /// <param name="tbName">返回数据集的表名</param>
        /// <param name="condition">其他表查询条件sql语句,比如,"and dg_ID!=1"</param>
        /// <returns></returns>
        public DataSet GetList(string TableZiDuan,string TableName,string tbName,string condition)
        {
            // The where 1=1 lets condition be null or begin with and. With null, GetTrade runs
            // "select trade_ID , trade_Name from zp_Trade where 1=1 ", while GetTradeList appends
            // "and trade_Id!=1". Columns, table and condition are spliced in as text, so each must
            // be a valid SQL fragment.
            sql = "select "+TableZiDuan+" from "+TableName+" where 1=1 "+condition+"";
            SqlDataAdapter ada = new SqlDataAdapter(sql, con);
            ds = new DataSet();
            // The result table takes the name tbName, so GetTrade and GetTradeList read the same
            // source table under different table names.
            ada.Fill(ds, tbName);
            ada.Dispose();
            return ds;
        }

        /// <summary>
        /// 根据id来返回基础类的对象
        /// </summary>
        /// <param name="TableZiDuan">表字段</param>
        /// <param name="TableName">表名</param>
        /// <param name="condition1">比较的条件，比如：dg_ID或jn_ID等</param>
        /// <param name="condition2">比较的值，比如：''</param>
        /// <returns></returns>
        public DataSet GetInfoByID(string TableZiDuan,string TableName, string condition1,string condition2)
        {
            // The key column goes through QuoteIdentifier, while the compared value travels as
            // @condition_value. For example, GetTradeByTradeID("trade_ID","5") runs "select
            // trade_ID,trade_Name from zp_Trade where [trade_ID]=@condition_value" with value "5".
            sql = "select " + TableZiDuan + " from " + TableName + " where " + QuoteIdentifier(condition1) + "=@condition_value";
            SqlDataAdapter ada = new SqlDataAdapter(sql, con);
            // The value is added as a string, so SQL Server must convert it when the key column is
            // numeric; a value that cannot convert makes Fill throw.
            ada.SelectCommand.Parameters.AddWithValue("@condition_value", condition2);
            ds = new DataSet();
            ada.Fill(ds, TableName);
            ada.Dispose();
            return ds;
        }

        /// <summary>
        /// Wraps each dot-separated part in square brackets and doubles any closing bracket inside
        /// it. For example, "cr.user_ID" becomes "[cr].[user_ID]" and "a]b" becomes "[a]]b]". Null
        /// or blank input yields "[]", an empty identifier that makes the query fail.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            string[] parts = (name ?? "").Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "[" + parts[i].Trim().Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// 获取行业
        /// </summary>
        /// <returns></returns>
        public DataSet GetTrade()
        {
            // A null condition returns every row, including trade_ID 1, which GetTradeList leaves
            // out.
            return  GetList("trade_ID , trade_Name", "zp_Trade", "zp_Trade",null);
        }

        /// <summary>
        /// 获得行业列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetTradeList()
        {
            // Same columns as GetTrade, but excluding trade_Id 1 and stored under zp_Trade2, so
            // the two results keep distinct table names.
            return GetList("trade_ID , trade_Name", "zp_Trade", "zp_Trade2", "and trade_Id!=1" );
        }
        /// <summary>
        /// 根据行业编号获得行业对象
        /// </summary>
        /// <param name="trade_ID">表字段</param>
        /// <param name="id">比较的值，比如：''</param>
        /// <returns></returns>
        public DataSet GetTradeByTradeID(string trade_ID,string id)
        {
            // trade_ID is the name of the key column, not a value; id is the value compared
            // against it.
            return GetInfoByID("trade_ID,trade_Name", "zp_Trade", trade_ID, id);
        }

        /// <summary>
        /// 获取职位表
        /// </summary>
        /// <returns></returns>
        public DataSet GetJob()
        {
            return GetList("job_ID , job_Name", "zp_Job","zp_Job" ,null);
        }

        /// <summary>
        /// 获取求职意向职位表
        /// </summary>
        /// <returns></returns>
        public DataSet GetWishJob()
        {
            return GetList("job_ID , job_Name", "zp_Job", "zp_Job2", "and job_ID!=1");
        }
        /// <summary>
        /// 根据职业类别编号获得职业类别对象
        /// </summary>
        /// <param name="job_ID">表字段</param>
        /// <param name="id">比较的值，比如：''</param>
        /// <returns></returns>
        public DataSet GetJobByJobID(string job_ID, string id)
        {
            return GetInfoByID("job_ID,job_Name", "zp_Job", job_ID, id);
        }

        /// <summary>
        /// 根据职位编号返回职位类型列表
        /// </summary>
        /// <param name="job_id">职位编号</param>
        /// <returns></returns>
        public DataSet GetJobSort(string job_id)
        {
            // Joins zp_JobSort to zp_job on job_Id, so only sorts of the given job return. An
            // unknown job_id gives an empty zp_JobSort table, not an error.
            sql = "select zp_JobSort.sort_ID,zp_JobSort.sort_Name from zp_JobSort, zp_job where zp_JobSort.job_Id=zp_job.job_id and zp_job.job_id=@job_id";
            SqlDataAdapter ada = new SqlDataAdapter(sql, con);
            ada.SelectCommand.Parameters.AddWithValue("@job_id", job_id);
            ds = new DataSet();
            ada.Fill(ds, "zp_JobSort");
            ada.Dispose();
            return ds;
        }
        
        /// <summary>
        ///根据职业分类编号获得职业分类对象
        /// </summary>
        /// <param name="sort_ID">表字段</param>
        /// <param name="id">比较的值，比如：''</param>
        /// <returns></returns>
        public DataSet GetJobSortBySortID(string sort_ID, string id)
        {
            return GetInfoByID("sort_ID,sort_Name", "zp_JobSort", sort_ID, id);
        }

        /// <summary>
        /// 获得职位级别表
        /// </summary>
        /// <returns></returns>
        public DataSet GetJobLevel()
        {
            return GetList("jl_ID , jl_Name", "zp_JobLevel", "zp_JobLevel", null);
        }
        /// <summary>
        /// 根据职位级别编号获得职位级别对象
        /// </summary>
        /// <param name="jl_ID">表字段</param>
        /// <param name="id">比较的值，比如：''</param>
        /// <returns></returns>
        public DataSet GetJobLevelByJLID(string jl_ID, string id)
        {
            return GetInfoByID("jl_ID , jl_Name", "zp_JobLevel", jl_ID, id);
        }

        /// <summary>
        /// 获得工作时限表
        /// </summary>
        /// <returns></returns>
        public DataSet GeWorkTime()
        {
            return GetList("wt_ID , wt_Name", "zp_WorkTime","zp_WorkTime", null);
        }
        /// <summary>
        /// 根据工作时限编号获得工作时限对象
        /// </summary>
        /// <param name="wt_ID">表字段</param>
        /// <param name="id">比较的值，比如：''</param>
        /// <returns></returns>
        public DataSet GeWorkTimeByID(string wt_ID, string id)
        {   
            return GetInfoByID("wt_ID , wt_Name", "zp_WorkTime", wt_ID, id);
        }

        /// <summary>
        /// 获得省市区表
        /// </summary>
        /// <returns></returns>
        public DataSet GetProvince()
        {
            // Leaves out province_Code 100000, the code zp_ACompanyDao uses as its fallback
            // City_Code; GetProvince1 returns every row.
            return GetList("province_Code , province_Name", "zp_Province","zp_Province", " and province_Code!=100000");
        }
        /// <summary>
        /// 获得省市区表包括全国
        /// </summary>
        /// <returns></returns>
        public DataSet GetProvince1()
        {
            return GetList("province_Code , province_Name", "zp_Province", "zp_Province", null);
        }

        /// <summary>
        /// 根据省编号返回该省的市列表
        /// </summary>
        /// <param name="province_Code">省编号</param>
        /// <returns></returns>
        public DataSet GetCity(string province_Code)
        {
            // A province with no cities gives an empty zp_City table.
            sql = "select city_Code , city_Name from zp_City where  province_Code=@province_Code";
            SqlDataAdapter ada = new SqlDataAdapter(sql,con);
            ada.SelectCommand.Parameters.AddWithValue("@province_Code", province_Code);
            ds = new DataSet();
            ada.Fill(ds, "zp_City");
            ada.Dispose();
            return ds;
        }

        /// <summary>
        /// 获得岗位表
        /// </summary>
        /// <returns></returns>
        public DataSet GetDaoGang()
        {
            return GetList("dg_ID,dg_DaoGang", "zp_DaoGang","zp_DaoGang", null);
        }

        /// <summary>
        /// 根据岗位编号获得岗位对象
        /// </summary>
        /// <param name="dg_ID">表字段</param>
        /// <param name="id">比较的值，比如：''</param>
        /// <returns></returns>
        public DataSet GetDaoGangByID(string dg_ID, string id)
        {
            return GetInfoByID("dg_ID,dg_DaoGang","zp_DaoGang",dg_ID, id);
        }

        /// <summary>
        /// 获得工作性质
        /// </summary>
        /// <returns></returns>
        public DataSet GetJobNature()
        {
            return GetList("jn_ID , jn_Name", "zp_JobNature", "zp_JobNature", null);
        }
        /// <summary>
        /// 根据工作性质编号获得工作性质对象
        /// </summary>
        /// <param name="jn_ID">表字段</param>
        /// <param name="id">比较的值，比如：''</param>
        /// <returns></returns>
        public DataSet GetJobNatureByID(string jn_ID, string id)
        {
            return GetInfoByID("jn_ID , jn_Name", "zp_JobNature", jn_ID, id);
        }

        /// <summary>
        /// 获得职业资格表
        /// </summary>
        /// <returns></returns>
        public DataSet GetProfessional()
        {
            return GetList("pro_ID , pro_Name", "zp_Professional", "zp_Professional", null);
        }

        /// <summary>
        /// 获得职业资格表
        /// </summary>
        /// <returns></returns>
        public DataSet GetQualification()
        {
            return GetList("qua_ID , qua_Name", "zp_Qualification", "zp_Qualification", null);
        }

        /// <summary>
        /// 获得外语语种表
        /// </summary>
        /// <returns></returns>
        public DataSet GetLanguage()
        {
            return GetList("lan_ID , lan_Name", "zp_Language", "zp_Language", null);
        }

        /// <summary>
        /// 获得外语水平表
        /// </summary>
        /// <returns></returns>
        public DataSet GetLanguageQualification()
        {
            return GetList("lq_ID , lq_Name", "zp_LanguageQualification", "zp_LanguageQualification", null);
        }

        /// <summary>
        /// 获得企业性质表
        /// </summary>
        /// <returns></returns>
        public DataSet GetCompanyPorperty()
        {
            return GetList("pro_ID , pro_Name", "zp_CompanyPorperty", "zp_CompanyPorperty", null);
        }

        /// <summary>
        /// 获得企业规模表
        /// </summary>
        /// <returns></returns>
        public DataSet GetCompanySize()
        {
            return GetList("size_ID , size_Name", "zp_CompanySize", "zp_CompanySize", null);
        }

        /// <summary>
        /// 获得月收入表
        /// </summary>
        /// <returns></returns>
        public DataSet GetJobMoney()
        {
            return GetList("money_ID,money_Name", "zp_JobMoney", "zp_JobMoney", null);
        }

        /// <summary>
        /// 获得工作经验表
        /// </summary>
        /// <returns></returns>
        public DataSet GetJobExperience()
        {
            return GetList("exp_ID,exp_Name", "zp_JobExperience", "zp_JobExperience", null);
        }

        /// <summary>
        /// 获得热门行业表
        /// </summary>
        /// <returns></returns>
        public DataSet GetHotTrade()
        {
            // Sorts by trade_Count descending with no row limit, so every trade is returned, most
            // counted first. The local ds shadows the field, so the field keeps its old value
            // while sql is still overwritten.
            sql = "select trade_ID,trade_Name,trade_Count from zp_Trade order by trade_Count desc";
            SqlDataAdapter ada = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            ada.Fill(ds, "zp_Trade");
            ada.Dispose();
            return ds;
        }

        /// <summary>
        /// 获得邮箱类型表
        /// </summary>
        /// <returns></returns>
        public DataSet GetEmailType()
        {
            // Excludes et_ID 1. Like GetHotTrade, it fills a local DataSet and leaves the field ds
            // unchanged.
            sql = "select et_ID,et_Name from zp_EmailType where et_ID!=1";
            SqlDataAdapter ada = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            ada.Fill(ds, "zp_EmailType");
            ada.Dispose();
            return ds;
        }

        /// <summary>
        /// 获得gq职位表
        /// </summary>
        /// <returns></returns>
        public DataSet GetGQJob()
        {
            return GetList("t_ID , t_Name", "gq_Trade", "gq_Trade", null);
        }

        /// <summary>
        ///根据gq职位编号返回gq职位类型列表
        /// </summary>
        /// <param name="t_ID">gq职位编号</param>
        /// <returns></returns>
        public DataSet GetGQJobSort(string t_ID)
        {
            // Same join pattern as GetJobSort, applied to gq_TradeSort and gq_Trade on t_ID; an
            // unknown t_ID gives an empty table.
            sql = "select gq_TradeSort.sort_ID,gq_TradeSort.sort_Name from gq_TradeSort, gq_Trade where gq_TradeSort.t_ID=gq_Trade.t_ID and gq_Trade.t_ID=@t_ID";
            SqlDataAdapter ada = new SqlDataAdapter(sql, con);
            ada.SelectCommand.Parameters.AddWithValue("@t_ID", t_ID);
            ds = new DataSet();
            ada.Fill(ds, "gq_TradeSort");
            ada.Dispose();
            return ds;
        }
    }
}
