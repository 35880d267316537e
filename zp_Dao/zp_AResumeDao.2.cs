/*
 * Lists a user's resumes and deletes resumes together with their education, work experience,
 * language and company-download rows. Delete_Resume turns the comma-separated id list into
 * numbered parameter names once, then builds a fresh parameter array for each of the five deletes,
 * all inside one TransactionScope so they commit together or not at all. CreateIdNames and
 * CreateIdParameters must produce the same names in the same order for the IN lists to bind.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using zp_Model;
using System.Transactions;


namespace zp_Dao
{
    /// <summary>
    /// 个人简历Dao
    /// </summary>
    public class zp_AResumeDao
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();

        #region "查找个人简历列表"
        /// <summary>
        /// 查找个人简历列表
        /// </summary>
        /// <param name="user_ID">用户ID</param>
        /// <returns></returns>
        public DataSet GetResumeByUser(string user_ID)
        {
            // Newest resumes first, by descending res_ID.
            sql = "select res_ID,user_ID, res_Name,res_Count from zp_Resume where user_ID=@user_ID order by res_ID desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Resume");
            da.Dispose();
            return ds;
        }
        #endregion

        #region "删除指定简历"
        /// <summary>
        /// 删除指定简历
        /// </summary>
        /// <param name="res_ID"></param>
        /// <returns></returns>
        public bool Delete_Resume(string res_ID)
        {
            bool flag = false;
            // Null or empty input returns false before any database work.
            if (string.IsNullOrEmpty(res_ID))
            {
                return flag;
            }
            string[] ids = res_ID.Split(',');
            // For "5,9" this is "@res_ID0,@res_ID1", reused in every statement below.
            string inList = string.Join(",", CreateIdNames(ids));

            // Scope settings: ReadCommitted isolation and the transaction manager's default
            // timeout.
            TransactionOptions transactionOption = new TransactionOptions();
            transactionOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOption.Timeout = TransactionManager.DefaultTimeout;
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, transactionOption))
            {
                try
                {
                   
                    //删除个人简历以及相关联表信息

                    sql = "delete zp_Resume where res_ID in (" + inList + ")";//删除简历
                    // Each statement gets new parameter objects because a SqlParameter already
                    // held by one command's parameter collection cannot be added to another.
                    int flags_res = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, CreateIdParameters(ids));


                    sql = "delete zp_Education where res_ID in (" + inList + ")"; //删除教育结历
                    int flags_education = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, CreateIdParameters(ids));

                    sql = "delete zp_ResumeJobExperience where res_ID in (" + inList + ")";//删除工作经验
                    int flags_jobexp = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, CreateIdParameters(ids));

                    sql = "delete zp_ResumeLanguage where res_ID in (" + inList + ")";//删除语言能力
                    int flags_language = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, CreateIdParameters(ids));

                    sql = "delete zp_CompanyResume where res_ID in (" + inList + ")";//删除企业下载简历
                    int flags_comre  = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, CreateIdParameters(ids));
                    // Reached only when all five deletes ran without error; true does not mean any
                    // row was deleted.
                    flag = true;
                    // Complete marks the scope to commit on dispose; leaving the using block
                    // without it rolls the work back.
                    scope.Complete();
                }
                catch (SqlException)
                {
                    // A SqlException skips Complete, so disposing the scope rolls back the deletes
                    // that already ran; other exception types propagate to the caller.
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// 生成简历ID参数名
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private string[] CreateIdNames(string[] ids)
        {
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                // Must match the names built in CreateIdParameters, index for index.
                names[i] = "@res_ID" + i;
            }
            return names;
        }

        /// <summary>
        /// 生成简历ID参数
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private SqlParameter[] CreateIdParameters(string[] ids)
        {
            SqlParameter[] sps = new SqlParameter[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                // Ids are trimmed, so "5, 9" binds "5" and "9".
                sps[i] = new SqlParameter("@res_ID" + i, ids[i].Trim());
            }
            return sps;
        }
        #endregion

    }
}
