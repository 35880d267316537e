/*
 * Reads and writes rows of zp_Resume and a few related tables (zp_JobSort, zp_JobLetter), passing
 * each outside value as a SQL parameter except the two integer filters of AdvanceSearch. Writes
 * and single-value reads go through SqlHelper, which returns affected-row counts or a
 * SqlDataReader. List and detail reads build a SqlDataAdapter on the connection string in con and
 * fill a DataSet. The shared sql field is overwritten by each method before use, so no text
 * carries between calls. Add_ResumeName does not return the new id; Select_ResumeID reads the
 * user's highest res_ID, the same insert-then-select pattern that update_ResumeEduLanExp uses with
 * the other DAOs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Transactions;

namespace zp_Dao
{
    /// <summary>
    /// Holds no state beyond the connection string and the scratch sql text, and each method builds
    /// its own command or adapter.
    /// </summary>
    public class zp_ResumeDao
    {
        public zp_ResumeDao()
        { }

        //定义变量
        private string sql = "";
        /// <summary>
        /// Set by the field initializer when an instance is constructed. Only the
        /// SqlDataAdapter-based queries use it; the SqlHelper calls are not given it.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();

        //写操作方法
        public bool Add_ResumeName(zp_Model.zp_Resume res)
        {
            // Creation and edit dates get the same value: today's date written as yyyy-MM-dd text,
            // so the time of day is dropped. res_Name, user_ID and res_State come from the model.
            sql = "insert into zp_Resume(res_Name,user_ID,res_State,res_CreartTime,res_EditTime) values(@res_Name,@user_ID,@res_State,@res_CreartTime,@res_EditTime)";
            SqlParameter[] pams ={
                                     new SqlParameter("@res_Name",res.Res_Name),
                                     new SqlParameter("@user_ID",res.User_ID),
                                     new SqlParameter("@res_State",res.Res_State),
                                     new SqlParameter("@res_CreartTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                     new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd"))
                                 };
            int count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams);
            // True when at least one row was inserted; the new res_ID is not returned.
            return count > 0;
        }

        //获取某个用户的简历列表
        public DataSet GetResumeByUser(string user_ID)
        {
            // Reads only the four listed columns, highest res_ID first; an unknown user gives a
            // DataSet whose zp_Resume table has no rows.
            sql = "select res_ID,user_ID, res_Name,res_Count from zp_Resume where user_ID=@user_ID order by res_ID desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            //加入查询参数
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // Fill opens the connection itself when it is closed and closes it again afterwards,
            // so no explicit Open or Close is needed. Callers find the rows under the table name
            // zp_Resume.
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }
        /// <summary>
        /// Returns the largest res_ID among the user's resumes as text, or an empty string when the
        /// user has none; only User_ID is read from the model.
        /// </summary>
        public string Select_ResumeID(zp_Model.zp_Resume res)
        {
            string res_ID = "";
            //查询当前用户的简历ID
            sql = "select top 1 res_ID from zp_Resume where user_ID=@user_ID order by res_ID desc";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", res.User_ID));
            //返回ID
            if (dr.Read())
            {
                res_ID = dr["res_ID"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return res_ID;
        }

        /// <summary>
        /// 更新$求职意向
        /// </summary>
        public int update_ResumeWish(zp_Model.zp_Resume res)
        {
            // Overwrites every listed column for one resume from the model, including
            // Res_GoalScore, and stamps today's date. A caller must fill all these properties,
            // because none is skipped. A property left null makes the statement fail with a
            // missing-parameter error, since SqlClient does not send a parameter whose Value is
            // null.
            sql = "update zp_Resume set Trade_ID=@Trade_ID ,Sort_ID=@Sort_ID,Jl_ID =@Jl_ID,WorkTime_ID=@WorkTime_ID ,Jw_ForeignWork=@Jw_ForeignWork ,Jw_CurrentMoney=@Jw_CurrentMoney ,Jn_ID=@Jn_ID ,Jw_Trade=@Jw_Trade ,Jw_JobSort=@Jw_JobSort,Jw_CityName=@Jw_CityName ,Jw_WillMoney=@Jw_WillMoney ,Jw_DaoGang=@Jw_DaoGang ,Jw_Remark=@Jw_Remark ,Res_GoalScore=@Res_GoalScore ,res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] pams ={
                                     new SqlParameter("@Trade_ID",res.Trade_ID),
                                     new SqlParameter("@Sort_ID",res.Sort_ID),
                                     new SqlParameter("@Jl_ID",res.Jl_ID),
                                     new SqlParameter("@WorkTime_ID",res.WorkTime_ID),
                                     new SqlParameter("@Jw_ForeignWork",res.Jw_ForeignWork),
                                     new SqlParameter("@Jw_CurrentMoney",res.Jw_CurrentMoney),
                                     new SqlParameter("@Jn_ID",res.Jn_ID),
                                     new SqlParameter("@Jw_Trade",res.Jw_Trade),
                                     new SqlParameter("@Jw_JobSort",res.Jw_JobSort),
                                     new SqlParameter("@Jw_CityName",res.Jw_CityName),
                                     new SqlParameter("@Jw_WillMoney",res.Jw_WillMoney),
                                     new SqlParameter("@Jw_DaoGang",res.Jw_DaoGang),
                                     new SqlParameter("@Jw_Remark",res.Jw_Remark),
                                     new SqlParameter("@Res_GoalScore",res.Res_GoalScore),
                                     new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                     new SqlParameter("@res_ID",res.Res_ID)
                                 };
            int count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams);
            // Number of rows changed: 1 when res_ID matches a resume, 0 when none does.
            return count;//成功返回：1
        }
        //修改求职意向(不修改目标)
        public int update_ResumeWish2(zp_Model.zp_Resume res)
        {
            // Same update as update_ResumeWish without Res_GoalScore, so a stored goal score is
            // left untouched.
            sql = "update zp_Resume set Trade_ID=@Trade_ID ,Sort_ID=@Sort_ID,Jl_ID =@Jl_ID,WorkTime_ID=@WorkTime_ID ,Jw_ForeignWork=@Jw_ForeignWork ,Jw_CurrentMoney=@Jw_CurrentMoney ,Jn_ID=@Jn_ID ,Jw_Trade=@Jw_Trade ,Jw_JobSort=@Jw_JobSort,Jw_CityName=@Jw_CityName ,Jw_WillMoney=@Jw_WillMoney ,Jw_DaoGang=@Jw_DaoGang ,Jw_Remark=@Jw_Remark,res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] pams ={
                                     new SqlParameter("@Trade_ID",res.Trade_ID),
                                     new SqlParameter("@Sort_ID",res.Sort_ID),
                                     new SqlParameter("@Jl_ID",res.Jl_ID),
                                     new SqlParameter("@WorkTime_ID",res.WorkTime_ID),
                                     new SqlParameter("@Jw_ForeignWork",res.Jw_ForeignWork),
                                     new SqlParameter("@Jw_CurrentMoney",res.Jw_CurrentMoney),
                                     new SqlParameter("@Jn_ID",res.Jn_ID),
                                     new SqlParameter("@Jw_Trade",res.Jw_Trade),
                                     new SqlParameter("@Jw_JobSort",res.Jw_JobSort),
                                     new SqlParameter("@Jw_CityName",res.Jw_CityName),
                                     new SqlParameter("@Jw_WillMoney",res.Jw_WillMoney),
                                     new SqlParameter("@Jw_DaoGang",res.Jw_DaoGang),
                                     new SqlParameter("@Jw_Remark",res.Jw_Remark),
                                     new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                     new SqlParameter("@res_ID",res.Res_ID)
                                 };
            int count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams);
            return count;//成功返回：1
        }
        /// <summary>
        /// 更新目标及目标分数
        /// </summary>
        public int update_GoalScore(zp_Model.zp_Resume resume)
        {
            // Changes only the goal score, the goal name and the edit date; the preference columns
            // written by update_ResumeWish2 stay as they are.
            sql = "update zp_Resume set Res_GoalScore=@Res_GoalScore ,Res_GoalName=@Res_GoalName,res_EditTime=@res_EditTime  where res_ID=@res_ID";
            SqlParameter[] pams ={
                                     new SqlParameter("@Res_GoalScore",resume.Res_GoalScore),
                                     new SqlParameter("@Res_GoalName",resume.Res_GoalName),
                                     new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                     new SqlParameter("@res_ID",resume.Res_ID)
                                 };
            // Returns the affected-row count, which is 0 for an unknown res_ID.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams);
        }
        //获取简历记录数量
        /// <summary>
        /// 获取简历记录数量
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string GetResumeCount(string UserID)
        {
            string count = "";
            //查询当前用户的简历数量
            sql = "select count(res_ID) count from zp_Resume where user_ID=@user_ID";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", UserID));
            //返回数量
            if (dr.Read())
            {
                count = dr["count"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return count;
        }

        /// <summary>
        /// 获取简历信息
        /// </summary>
        /// <param name="ResumeID"></param>
        /// <returns></returns>
        public DataSet GetResumeInfo(string ResumeID)
        {
            // Reads one resume by id with its raw id columns (Trade_ID, Sort_ID and so on) rather
            // than joined names. Unlike GetResume, it neither checks the owner nor joins lookup
            // tables, so a resume with missing lookup rows still comes back. The table is named
            // ResumeInfo, not zp_Resume.
            SqlDataAdapter da = new SqlDataAdapter("select res_ID,res_Name,User_ID ,Trade_ID ,Sort_ID,Jl_ID,WorkTime_ID ,Jw_ForeignWork ,Jw_CurrentMoney ,Jn_ID ,Jw_Trade,Jw_JobSort,Jw_CityName,Jw_WillMoney ,Jw_DaoGang ,Jw_Remark ,Res_GoalScore,Res_GoalName,res_Skill,res_CreartTime,res_EditTime from zp_Resume where res_ID=@res_ID", con);
            da.SelectCommand.Parameters.AddWithValue("@res_ID", ResumeID);
            DataSet ds = new DataSet();
            da.Fill(ds, "ResumeInfo");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 查询职位的ID
        /// </summary>
        /// <param name="JobSortID"></param>
        /// <returns></returns>
        public string GetJobID(string JobSortID)
        {
            // Maps a sort_ID to its job_ID in zp_JobSort and returns an empty string for an
            // unknown sort. GetResumeByJob does the same mapping in SQL with a subquery.
            string JobID = "";
            //查询职位细类所属的职位ID
            sql = "select job_ID from zp_JobSort where sort_ID=@sort_ID";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@sort_ID", JobSortID));
            //返回ID
            if (dr.Read())
            {
                JobID = dr["job_ID"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return JobID;
        }


        #region 已弃用方法
        /// <summary>
        /// 写入个人简历的教育背景，语言能力，工作经验	
        /// </summary>
        /// <param name="edu"></param>
        /// <param name="resLanguage"></param>
        /// <param name="resjobexp"></param>
        /// <returns></returns>
        public int update_ResumeEduLanExp(zp_Model.zp_Education edu, zp_Model.zp_ResumeLanguage resLanguage, zp_Model.zp_ResumeJobExperience resjobexp)
        {
            // Inserts an education, a language and a job-experience record through their own DAOs
            // inside one transaction, reading each new id back after its insert. Returns 1 when
            // the final check passes, otherwise 0.
            int result = 0;
            //创建事务
            TransactionOptions t = new TransactionOptions();
            // ReadCommitted isolation with the transaction manager's default timeout.
            t.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            t.Timeout = TransactionManager.DefaultTimeout;
            // Required joins an ambient transaction when the caller already has one, so in that
            // case the outer scope decides the final commit.
            TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, t);
            try
            {
                // Connections that the three DAOs open inside the scope enlist in it by default,
                // so their inserts commit or roll back together.
                zp_Dao.zp_EducationDao resEduDao = new zp_EducationDao();
                zp_Dao.zp_ResumeLanguageDao resLanguageDao = new zp_ResumeLanguageDao();
                zp_Dao.zp_ResumeJobExperienceDao resjobDao = new zp_ResumeJobExperienceDao();
                // Each id is read back only when its insert reports success; a failed insert
                // leaves that model's id as it was.
                if (resEduDao.Insert_Education(edu))
                {
                    edu.Edu_ID = Convert.ToInt32(resEduDao.Select_EducationID(edu));
                }
                if (resLanguageDao.Insert_ResumeLanguage(resLanguage))
                {
                    resLanguage.Rl_ID = Convert.ToInt32(resLanguageDao.Select_ResumeLanguageID(resLanguage));
                }
                if (resjobDao.Insert_JobExperience(resjobexp))
                {
                    resjobexp.Exp_ID = Convert.ToInt32(resjobDao.Select_ResExperienceID(resjobexp));
                }
                 if (!string.IsNullOrEmpty(edu.Edu_ID.ToString()) && !string.IsNullOrEmpty(resLanguage.Rl_ID.ToString()) && !string.IsNullOrEmpty(resjobexp.Exp_ID.ToString()))
                {
                    result = 1;
                }
            }
            catch (SqlException ex)
            {
                // Only the message survives; the SqlException type and stack are dropped. Because
                // the throw skips scope.Complete, nothing done inside the scope is committed.
                throw new Exception(ex.Message);
            }
            //提交事务，释放连接池
            scope.Complete();
            // Complete marked the work for commit, and Dispose then commits it, or passes the vote
            // to an outer scope.
            scope.Dispose();
            return result;//成功返回：1
        }
        #endregion
        /// <summary>
        /// 更新简历名称	
        /// </summary>
        public int update_ResumeName(string res_ID, string res_Name)
        {
            // Renames one resume and stamps today's date; returns 0 when res_ID matches nothing.
            sql = "update zp_Resume set res_Name=@res_Name,res_EditTime=@res_EditTime where res_ID=@res_ID";
            // Parameters are matched by name, so their order in this array does not need to follow
            // the SQL text.
            SqlParameter[] pams ={
                                     new SqlParameter("@res_Name",res_Name),
                                     new SqlParameter("@res_ID",res_ID),
                                      new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                 };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams);
        }

        /// <summary>
        /// 更新简历技能	
        /// </summary>
        public int update_ResumeSkill(string res_ID, string res_Skill)
        {
            // Replaces the whole skill text for one resume and stamps today's date.
            sql = "update zp_Resume set res_Skill=@res_Skill,res_EditTime=@res_EditTime where res_ID=@res_ID";
            SqlParameter[] pams ={
                                     new SqlParameter("@res_ID",res_ID),
                                     new SqlParameter("@res_Skill",res_Skill),
                                     new SqlParameter("@res_EditTime",DateTime.Now.ToString("yyyy-MM-dd"))
                                 };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams);
        }
        //删除简历
        public bool Delete_Resume(zp_Model.zp_Resume resume)
        {
            // Removes a resume and its rows in three dependent tables as one unit. Either all four
            // deletes commit, or on a SqlException none do, and the method then returns false
            // instead of throwing.
            bool result = false;
            //创建事务
            TransactionOptions t = new TransactionOptions();
            t.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            t.Timeout = TransactionManager.DefaultTimeout;
            TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, t);
            try
            {
                //删除简历信息
                sql = "delete zp_Resume where res_ID=@res_ID";
                // The delete counts are ignored, so deleting an id that does not exist still
                // returns true.
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@res_ID", resume.Res_ID));

                //删除教育背景
                sql = "delete zp_Education where res_ID=@res_ID";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@res_ID", resume.Res_ID));

                //删除工作经验
                sql = "delete zp_ResumeJobExperience where res_ID=@res_ID";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@res_ID", resume.Res_ID));

                //删除语言能力
                sql = "delete zp_ResumeLanguage where res_ID=@res_ID";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@res_ID", resume.Res_ID));
                // Reached only when all four statements ran without error; Complete below then
                // marks the scope for commit.
                result = true;
                //提交事务，释放连接池
                scope.Complete();
            }
            catch (SqlException)
            {
                // Complete is not reached on this path, so Dispose rolls back all four deletes,
                // including those that had already run.
                result = false;
            }
            scope.Dispose();
            return result;
        }
        /// <summary>
        /// 获取最近的简历修改时间
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public string GetEditTime(string user_ID)
        {
            // Returns the newest edit date across all the user's resumes as text, or an empty
            // string when the user has none. Dates are written year first as yyyy-MM-dd, so the
            // descending order finds the latest date even when compared as text. Resumes edited on
            // the same day tie.
            string res_EditTime = "";
            //查询当前用户最近的简历修改时间
            sql = "select top 1 res_EditTime from zp_Resume where user_ID=@user_ID order by res_EditTime desc";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
            //返回修改时间
            if (dr.Read())
            {
                res_EditTime = dr["res_EditTime"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return res_EditTime;
        }

        //获取最新简历top
        public DataSet GetResumeTop20()
        {
            // The joins are written in the WHERE clause, so a resume appears only if its user, job
            // sort and work time, and the user's qualification, all have matching rows. Returns
            // the 20 such resumes edited most recently.
            sql = "select top 20 zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID order by res_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }
        //获取最新简历(top=10)
        public DataSet GetResumeTop10()
        {
            // Same joins and order as GetResumeTop20, but limited to 10 rows and also returning
            // jw_WillMoney.
            sql = "select top 10 zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID order by res_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }
        //获取简历列表
        public DataSet GetAllResume()
        {
            // Same columns, joins and order as GetResumeTop10 without a row limit, so the whole
            // matching set is loaded into the DataSet at once.
            sql = "select zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID order by res_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }
        /// <summary>
        ///审查简历
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public DataSet SelectResByCondition(string condition)
        {
            // A row matches when any one of eleven columns contains condition. Resumes lacking a
            // trade, qualification, job sort or work time row are removed by the joins before
            // matching.
            sql = "select zp_UserBasicInfo.user_ID, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_Trade.Trade_name ,zp_Qualification.qua_name,zp_JobSort.Sort_name,WorkTime_ID,zp_WorkTime.wt_Name ,Jw_CurrentMoney  ,Jw_Trade,Jw_JobSort,Jw_WillMoney,res_Skill,res_EditTime from zp_Resume,zp_UserBasicInfo,zp_Trade ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Trade.trade_ID=zp_Resume.trade_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID  and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID  and (zp_UserBasicInfo.ub_name like @condition or ub_Sex like @condition or trade_name like @condition or sort_name like @condition or wt_Name like @condition  or jw_Trade like @condition or jw_JobSort like @condition  or jw_Remark like @condition or res_GoalScore like @condition or res_GoalName like @condition or res_Skill like @condition) order by res_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            // One parameter serves every LIKE. Wildcards the caller includes, such as % or _, keep
            // their LIKE meaning. Example: condition "java" becomes "%java%" and matches any
            // listed column containing java anywhere.
            da.SelectCommand.Parameters.AddWithValue("@condition", "%" + condition + "%");
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 获取简历详细信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetResume(string res_ID, string user_ID)
        {
            // Joins the resume with its owner's basic info and nine lookup tables, and requires
            // both res_ID and user_ID to match, so the pair must belong together. Any missing
            // lookup row, such as no zp_City row for city_CodeJZ, makes the result table empty
            // instead of returning partial data.
            sql = "select res_ID,res_Name,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_City.city_name,zp_Political.pol_name,zp_Minzu.mz_name,ub_MarryState,ub_ContactNumber1,zp_Trade.Trade_name ,zp_JobSort.Sort_name,zp_JobLevel.Jl_name,zp_WorkTime.wt_Name,Jw_ForeignWork ,Jw_CurrentMoney ,zp_JobNature.Jn_name ,Jw_Trade,Jw_JobSort,Jw_CityName,Jw_WillMoney ,zp_DaoGang.dg_DaoGang ,Jw_Remark ,Res_GoalScore,Res_GoalName,res_Skill,res_CreartTime,res_EditTime from zp_Resume,zp_UserBasicInfo,zp_Trade ,zp_JobSort,zp_JobLevel,zp_WorkTime,zp_JobNature,zp_DaoGang,zp_City,zp_Political,zp_Minzu  where res_ID=@res_ID and zp_Resume.user_ID=@user_ID and zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_Trade.trade_ID=zp_Resume.trade_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_JobLevel.jl_ID=zp_Resume.jl_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_JobNature.jn_ID=zp_Resume.jn_ID and zp_DaoGang.dg_ID=zp_Resume.jw_DaoGang and zp_City.city_Code=zp_UserBasicInfo.city_CodeJZ and zp_Political.pol_ID=zp_UserBasicInfo.pol_ID and zp_Minzu.mz_ID=zp_UserBasicInfo.mz_ID";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@res_ID", res_ID);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 根据行业ID获取简历列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetResumeByTradeID(string trade_ID)
        {
            // GetAllResume's query with an extra filter on trade_ID, in the same order by edit
            // date.
            sql = "select zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and  trade_ID=@trade_ID order by res_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@trade_ID", trade_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 根据职位类别ID获取简历列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetResumeByJob(string job_ID)
        {
            // Selects resumes whose sort_ID is any sort listed under job_ID in zp_JobSort;
            // GetResumeByJobSort instead matches one sort_ID exactly.
            sql = "select zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Resume.sort_ID in (select sort_ID from zp_JobSort where job_ID=@job_ID) order by res_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@job_ID", job_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 根据职位细类ID获取简历列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetResumeByJobSort(string sort_ID)
        {
            sql = "select zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_UserBasicInfo.ub_Birthday,zp_Qualification.qua_name,zp_JobSort.Sort_name,zp_WorkTime.wt_Name ,Jw_Trade,Jw_JobSort,jw_WillMoney,res_EditTime,res_Skill from zp_Resume,zp_UserBasicInfo ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Resume.sort_ID=@sort_ID order by res_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@sort_ID", sort_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 推荐简历
        /// </summary>
        /// <param name="res_ID"></param>
        /// <returns></returns>
        public bool ResTJ(string res_ID)
        {
            // Sets res_TJ to 1 and records a full timestamp that includes the time of day, unlike
            // the date-only edit stamps. This lets GetTJ order resumes flagged on the same day.
            sql = "update zp_Resume set res_TJ=1 , res_TJDate=@res_TJDate where res_ID=@res_ID";
            SqlParameter[] pams ={
                                new SqlParameter("@res_TJDate",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                     new SqlParameter("@res_ID",res_ID)
                                 };
            // True when the id matched a resume; flagging it again only refreshes res_TJDate.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams) > 0;
        }
        public DataSet GetTJ()
        {
            // The ten flagged resumes with the latest res_TJDate first; the joins drop any whose
            // user or qualification row is missing.
            sql = "select top 10 zp_Resume.user_id, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_Qualification.qua_name,jw_JobSort,res_TJDate from zp_Resume,zp_UserBasicInfo ,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID   and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Resume.res_TJ=1 order by res_TJDate desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }
        //简历搜索
        public DataSet AdvanceSearch(int sort_ID, int trade_ID, string name)
        {
            // Builds extra WHERE clauses from whichever filters are active, and a value of 1 for
            // sort_ID or trade_ID adds no filter. Example: sort_ID 5, trade_ID 1 and name "li"
            // give " and zp_Resume.sort_ID=5 and (... like @name or ... like @name)", with @name
            // set to "%li%".
            StringBuilder conditions = new StringBuilder();
            bool hasName = false;
            if (sort_ID != 1)
            {
                // The ids are ints, so formatting them into the text produces only digits.
                conditions.AppendFormat(" and zp_Resume.sort_ID={0}", sort_ID);
            }
            if (trade_ID != 1)
            {
                conditions.AppendFormat(" and zp_Resume.trade_ID={0}", trade_ID);
            }
            // A null or empty name, or one equal to that fixed text, adds no name filter.
            if (!string.IsNullOrEmpty(name) && !name.Equals("请输入姓名或简历名"))
            {
                conditions.Append(" and (zp_UserBasicInfo.ub_name like @name or zp_Resume.res_Name like @name)");
                // The @name parameter is added below only when this clause refers to it.
                hasName = true;
            }
            string sql_str = conditions.ToString();
            // With no active filter the plain query below runs and returns every resume that
            // survives the joins.
            if (sql_str.Length > 0)
            {
                sql = "select zp_UserBasicInfo.user_ID, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_Trade.Trade_name ,zp_Qualification.qua_name,zp_JobSort.Sort_name,WorkTime_ID,zp_WorkTime.wt_Name ,Jw_CurrentMoney  ,Jw_Trade,Jw_JobSort,Jw_WillMoney,res_Skill,res_EditTime from zp_Resume,zp_UserBasicInfo,zp_Trade ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Trade.trade_ID=zp_Resume.trade_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID  and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID  " + sql_str + "order by res_EditTime desc";
            }
            else
            {
                sql = "select zp_UserBasicInfo.user_ID, res_ID,zp_UserBasicInfo.ub_name,zp_UserBasicInfo.ub_Sex,zp_Trade.Trade_name ,zp_Qualification.qua_name,zp_JobSort.Sort_name,WorkTime_ID,zp_WorkTime.wt_Name ,Jw_CurrentMoney  ,Jw_Trade,Jw_JobSort,Jw_WillMoney,res_Skill,res_EditTime from zp_Resume,zp_UserBasicInfo,zp_Trade ,zp_JobSort,zp_WorkTime,zp_Qualification where zp_UserBasicInfo.user_ID=zp_Resume.user_ID and zp_UserBasicInfo.qua_ID=zp_Qualification.qua_ID and zp_Trade.trade_ID=zp_Resume.trade_ID and zp_JobSort.sort_ID=zp_Resume.sort_ID  and zp_WorkTime.wt_ID=zp_Resume.WorkTime_ID  order by res_EditTime desc";
            }
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            if (hasName)
            {
                da.SelectCommand.Parameters.AddWithValue("@name", "%" + name + "%");
            }
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }

        //----------------------换工作----------------------
        /// <summary>
        ///获取用户的求职信列表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetJobLetter(string user_ID)
        {
            // Lists the user's job letters oldest first, ordered by jl_Time ascending.
            sql = "select jl_ID,user_ID,jl_Title,jl_Content,jl_Time from zp_JobLetter where user_ID=@user_ID order by jl_Time asc ";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            //加入查询参数
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_JobLetter");
            da.Dispose();
            return ds;
        }
        /// <summary>
        ///获取用户的求职信
        /// </summary>
        /// <param name="jl_ID"></param>
        /// <returns></returns>
        public string GetJobLetterByID(string jl_ID)
        {
            // Returns the letter body for one jl_ID, or an empty string when no letter has that
            // id. It does not check which user owns the letter.
            string content = "";
            //查询求职信信息
            sql = "select jl_Content from zp_JobLetter where jl_ID=@jl_ID";
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@jl_ID", jl_ID));
            //返回内容
            if (dr.Read())
            {
                content = dr["jl_Content"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return content;
        }
    }
}
