using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Biz;
using zp_Dao;
using zp_Model;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zp_Tests
{
    /// <summary>
    /// Each test starts from a fresh database, made from the schema script.
    /// </summary>
    public abstract class DbTest
    {
        protected DbTest()
        {
            zp_Example.Program.CreateFreshDatabase();
        }

        /// <summary>
        /// Inserts one row, its values bound as parameters.
        /// </summary>
        protected static void Insert(string table, string columns, params object[] values)
        {
            List<string> names = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            for (int i = 0; i < values.Length; i++)
            {
                names.Add("@p" + i);
                parameters.Add(new SqlParameter("@p" + i, values[i]));
            }
            SqlHelper.ExecuteNonQuery("insert into " + table + "(" + columns + ") values(" + string.Join(",", names) + ")", CommandType.Text, parameters.ToArray());
        }

        protected static int Exec(string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// The first column of the first row of a query, as text.
        /// </summary>
        protected static string Scalar(string sql, params SqlParameter[] parameters)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar(sql, CommandType.Text, parameters));
        }

        /// <summary>
        /// One row in every lookup table under ID 2 (1 stands for "any" where the code says so).
        /// </summary>
        protected static void Lookups()
        {
            string[] rows =
            {
                "zp_Trade|trade_ID,trade_Name|1|不限", "zp_Trade|trade_ID,trade_Name|2|计算机", "zp_Job|job_ID,job_Name|2|技术",
                "zp_JobSort|sort_ID,sort_Name,job_ID|2|程序员|2", "zp_JobLevel|jl_ID,jl_Name|2|初级", "zp_WorkTime|wt_ID,wt_Name|2|一年",
                "zp_Province|province_Code,province_Name|100000|全国", "zp_Province|province_Code,province_Name|110000|北京",
                "zp_City|city_Code,city_Name,province_Code|110100|北京市|110000", "zp_DaoGang|dg_ID,dg_DaoGang|2|随时",
                "zp_JobNature|jn_ID,jn_Name|2|全职", "zp_Professional|pro_ID,pro_Name|2|计算机科学", "zp_Qualification|qua_ID,qua_Name|2|本科",
                "zp_Language|lan_ID,lan_Name|2|英语", "zp_LanguageQualification|lq_ID,lq_Name|2|良好", "zp_CompanyPorperty|pro_ID,pro_Name|2|民营",
                "zp_CompanySize|size_ID,size_Name|2|50人", "zp_JobMoney|money_ID,money_Name|2|5000", "zp_JobExperience|exp_ID,exp_Name|2|三年",
                "zp_EmailType|et_ID,et_Name|1|全部", "zp_EmailType|et_ID,et_Name|2|职位", "zp_MinZu|mz_ID,mz_Name|2|汉族",
                "zp_Political|pol_ID,pol_Name|2|团员", "zp_Contact1|con1_ID,con1_Number|2|010", "gq_Trade|t_ID,t_Name|2|机械",
                "gq_TradeSort|sort_ID,sort_Name,t_ID|2|机床|2"
            };
            foreach (string row in rows)
            {
                string[] parts = row.Split('|');
                object[] values = new object[parts.Length - 2];
                Array.Copy(parts, 2, values, 0, values.Length);
                Insert(parts[0], parts[1], values);
            }
        }

        protected static string Today
        {
            get { return DateTime.Now.ToString("yyyy-MM-dd"); }
        }

        /// <summary>
        /// An account of the given type, password "pwd", e-mail name@example.com.
        /// </summary>
        protected static zp_User Account(string name, int type)
        {
            zp_User user = new zp_User();
            user.User_Name = name;
            user.User_Pwd = "pwd";
            user.User_Email = name + "@example.com";
            user.User_Type = type;
            return user;
        }

        /// <summary>
        /// Registers a user of the given type and returns its ID.
        /// </summary>
        protected static int NewUser(string name, int type)
        {
            zp_User user = Account(name, type);
            new zp_UserBiz().User_Register(user);
            return new zp_UserBiz().User_Login(user).User_ID;
        }

        /// <summary>
        /// Personal details whose lookups are the rows of Lookups().
        /// </summary>
        protected static zp_UserBasicInfo BasicInfo(int userID, string name)
        {
            zp_UserBasicInfo be = new zp_UserBasicInfo();
            be.User_ID = userID;
            be.Ub_Name = name;
            be.Ub_Birthday = new DateTime(1990, 5, 1);
            be.Mz_ID = 2;
            be.Pol_ID = 2;
            be.Qua_ID = 2;
            be.City_CodeJZ = 110100;
            be.Ub_ContactNumber1 = "13800000000";
            return be;
        }

        /// <summary>
        /// A user with personal details and a resume whose job wish uses the rows of Lookups();
        /// returns the resume's ID.
        /// </summary>
        protected static int NewResume(int userID, string resumeName)
        {
            new zp_UserBasicInfoBiz().Add_UserBasicInfo(BasicInfo(userID, "张" + userID));
            zp_ResumeBiz biz = new zp_ResumeBiz();
            zp_Resume res = new zp_Resume();
            res.User_ID = userID;
            res.Res_Name = resumeName;
            biz.Add_ResumeName(res);
            res.Res_ID = Convert.ToInt32(biz.Select_ResumeID(res));
            res.Trade_ID = 2;
            res.Sort_ID = 2;
            res.Jl_ID = 2;
            res.WorkTime_ID = 2;
            res.Jn_ID = 2;
            res.Jw_DaoGang = 2;
            res.Jw_Trade = "计算机";
            res.Jw_JobSort = "程序员";
            res.Jw_Remark = "";
            res.Res_GoalScore = "";
            biz.update_ResumeWish(res);
            return res.Res_ID;
        }

        /// <summary>
        /// A company of the given employer, its lookups the rows of Lookups(); returns its ID.
        /// </summary>
        protected static int NewCompany(int userID, string name)
        {
            zp_Company company = new zp_Company { User_ID = userID, Com_Name = name, Pro_ID = 2, Size_ID = 2, Trade_ID = 2, City_Code = 110100 };
            new zp_CompanyBiz().Insert_Company(company);
            return new zp_CompanyBiz().GetCompanyByUserID(userID.ToString()).Com_ID;
        }

        /// <summary>
        /// A job posting of the company, its lookups the rows of Lookups(); returns its ID.
        /// </summary>
        protected static int NewPosting(int userID, int comID, string name)
        {
            zp_ReleaseJob job = new zp_ReleaseJob { User_ID = userID, Com_ID = comID, Rel_Name = name, Job_ID = 2, Sort_ID = 2, Jn_ID = 2, Money_ID = 2, Exp_ID = 2, Qua_ID = 2, Lan_ID = 2, Lq_ID = 2 };
            new zp_ReleaseJobBiz().Insert_ReleaseJob(job);
            return Convert.ToInt32(Scalar("select max(rel_ID) from zp_ReleaseJob"));
        }

        protected static int Rows(DataSet ds)
        {
            return ds.Tables[0].Rows.Count;
        }
    }
}
