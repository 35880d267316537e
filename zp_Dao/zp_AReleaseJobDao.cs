/*
 * Reads a company's posted jobs from zp_ReleaseJob and deletes postings together with their
 * zp_CompanyResume rows. GetReleaseJob fills a DataSet with every posting for one user_ID.
 * Delete_ReleaseJob takes a comma-separated ID list and turns it into named parameters with
 * ToInParams. It then runs both deletes inside one transaction scope and reports success as a
 * bool.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System.Collections.Generic;
/// <summary>
///zp_ReleaseJobDao 的摘要说明
/// </summary>
namespace zp_Dao
{
    public class zp_AReleaseJobDao
    {
        /// <summary>
        /// 查出公司已经发布的职位
        /// </summary>
        public DataSet GetReleaseJob(string user_ID)
        {
            // This overwrites the shared sql field. Fill opens and closes its own connection from
            // con.
            sql = "select rel_ID,rel_Name,user_ID,com_ID,rel_CreateTime,rel_EditTime,sort_ID,jn_ID,rel_EndTime,rel_Number,rel_Description,money_ID,rel_Deal,exp_ID,qua_ID,lan_ID,lq_ID,rel_Rest,rel_Count from zp_ReleaseJob where user_ID=@user_ID";
            SqlDataAdapter sqlsda = new SqlDataAdapter(sql,con);
            sqlsda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            // The result table is named zp_ReleaseJob, so callers read ds.Tables["zp_ReleaseJob"].
            // When nothing matches, the table is empty.
            sqlsda.Fill(ds,"zp_ReleaseJob");
            sqlsda.Dispose();           
            return ds;  
        }
        

        /// <summary>
        /// 根据职位发布的ID删除职位  
        /// </summary>
        public bool Delete_ReleaseJob(string rel_ID)
        {
            bool flag = false;
            TransactionOptions transactionOption = new TransactionOptions();
            transactionOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOption.Timeout = TransactionManager.DefaultTimeout;
            // Both deletes run under one ReadCommitted scope. Complete is reached only after both
            // statements return, so if either throws, the scope is disposed without being
            // completed.
            TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOption);
            List<SqlParameter> param1 = new List<SqlParameter>();
            // This local sql hides the field. For rel_ID "4, 9" the statement ends in "in
            // (@id0,@id1)" with values "4" and "9".
            string sql = "delete from zp_ReleaseJob where rel_ID in (" + ToInParams(rel_ID, param1) + ")";
            try
            {
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param1.ToArray());
                // Fresh parameter objects with the same names are built for the second statement,
                // so it does not reuse the objects already given to the first command.
                List<SqlParameter> param2 = new List<SqlParameter>();
                sql = "delete from zp_CompanyResume where rel_ID in (" + ToInParams(rel_ID, param2) + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param2.ToArray());
                flag =  true;
                scope.Complete();
            }
            catch (SqlException)
            {
                // A SqlException becomes a false result, and Complete is never called.
                flag = false;
            }
            // The scope is disposed only on this path, so an exception other than SqlException
            // skips Dispose.
            scope.Dispose();
            return flag;

        }
        /// <summary>
        /// 把逗号分隔的ID转换成参数列表
        /// </summary>
        private static string ToInParams(string ids, List<SqlParameter> param)
        {
            // A null list is treated like "", which still yields one parameter @id0 with value "".
            // Each ID is trimmed, but duplicates are kept.
            string[] s = (ids ?? "").Split(',');
            string names = "";
            for (int i = 0; i < s.Length; i++)
            {
                names = names + (i > 0 ? "," : "") + "@id" + i;
                param.Add(new SqlParameter("@id" + i, s[i].Trim()));
            }
            return names;
        }
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();
    }
}
