/*
 * Admin-side resume handling that lists a user's resumes and deletes resumes together with their
 * dependent rows. The delete issues five statements inside one transaction scope, each built from
 * the same ID list. The listing reads through a SqlDataAdapter on the connection string fetched at
 * construction.
 */
using System.Data.SqlClient;
using System.Data;

namespace zp_Dao
{
    /// <summary>
    /// 该文件（zp_AResumeDao）为管理后台使用，从Dao/zp_ResumeDao复制方法过来。
    /// </summary>
    public class zp_AResumeDao
    {
        /// <summary>
        /// 根据用户ID检察简历
        /// </summary>
        /// <param name="user_ID">用户ID</param>
        /// <returns></returns>
        public DataSet GetResumeByUser(string user_ID)
        {
            // Results are sorted by res_ID in descending order, and only this user's resumes are
            // returned.
            sql = "select res_ID,user_ID, res_Name,res_Count from zp_Resume where user_ID=@user_ID order by res_ID desc";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            sda.Fill(ds, "zp_Resume");
            sda.Dispose();
            return ds;
        }

        /// <summary>
        /// 根据简历ID删除用户简历
        /// </summary>
        /// <param name="res_ID">简历ID</param>
        /// <returns></returns>
        public bool Delete_Resume(string res_ID)
        {
            bool result = false;
            System.Transactions.TransactionOptions OptionsReadCommitted;
            // The transaction uses ReadCommitted with the manager's default timeout. Required
            // joins an ambient transaction if the caller already has one instead of starting a
            // separate one.
            OptionsReadCommitted = new System.Transactions.TransactionOptions{
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = System.Transactions.TransactionManager.DefaultTimeout};
            using (System.Transactions.TransactionScope tran = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, OptionsReadCommitted))
            {
                try
                {
                    // Each statement gets its own parameter array because a SqlParameter can
                    // belong to only one command's parameter collection at a time, and reusing one
                    // array may throw.
                    SqlParameter[] uparms;
                    // The resume row goes first, then its education, work experience, language and
                    // company-resume rows. Row counts are not checked, so an ID with no rows still
                    // counts as success.
                    string usql = "delete zp_Resume where res_ID in (" + SqlInClause.Placeholders("@res_ID", res_ID, out uparms) + ")";
                    SqlHelper.ExecuteNonQuery(usql, CommandType.Text, uparms);
                    SqlParameter[] eparms;
                    string esql = "delete zp_Education where res_ID in (" + SqlInClause.Placeholders("@res_ID", res_ID, out eparms) + ")";
                    SqlHelper.ExecuteNonQuery(esql, CommandType.Text, eparms);
                    SqlParameter[] wparms;
                    string wsql = "delete zp_ResumeJobExperience where res_ID in (" + SqlInClause.Placeholders("@res_ID", res_ID, out wparms) + ")";
                    SqlHelper.ExecuteNonQuery(wsql, CommandType.Text, wparms);
                    SqlParameter[] psparms;
                    string pssql = "delete zp_ResumeLanguage where res_ID in (" + SqlInClause.Placeholders("@res_ID", res_ID, out psparms) + ")";
                    SqlHelper.ExecuteNonQuery(pssql, CommandType.Text, psparms);
                    SqlParameter[] cparms;
                    string csql = "delete zp_CompanyResume where res_ID in (" + SqlInClause.Placeholders("@res_ID", res_ID, out cparms) + ")";
                    SqlHelper.ExecuteNonQuery(csql, CommandType.Text, cparms);
                    result= true;
                    // Complete is reached only after all five statements return. A SqlException
                    // skips it, so the method returns false and the scope rolls the work back on
                    // disposal; other exception types propagate to the caller.
                    tran.Complete();
                }
                catch (SqlException)
                {
                    result= false;
                }
                tran.Dispose();
            }
            return result;
        }


        #region 全局变量
        /// <summary>
        /// 公用sql变量
        /// </summary>
        private string sql = "";

        /// <summary>
        /// 公用数据库连接
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
        #endregion

    }
}
