/*
 * Reads and deletes the resumes that job seekers sent to the company owned by a given user, in
 * zp_CompanyResume. Rows with cr_Stow 0 and cr_Stow 1 are returned by separate queries, each
 * joined to the applicant's basic info and sorted newest first. Each call fetches the connection
 * string itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
using System.Transactions;

namespace zp_Dao
{
    public class zp_ACompanyResumeDao
    {
        //------------------------------------------公共变量---------------------------------------
        private string sql = "";

        public DataSet GetCompanyResume(string user_ID)
        {
            // Only rows with cr_Stow=0 that have a matching zp_JobLetter row through jl_ID are
            // returned. The subquery limits positions to those the user's company has received
            // resumes for.
            sql = "select cr.user_ID,cr.cr_ID,cr.com_ID ,cr.rel_ID ,cr.res_ID ,cr.puser_ID,cr.res_ID, ub.ub_Name,rj.rel_Name,cr.cr_Time,ub.ub_Sex,j.jl_ID,j.jl_Title from zp_JobLetter j, zp_ReleaseJob rj,zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Company com  where rj.rel_ID in (select cr.rel_ID from zp_CompanyResume cr,zp_Company com where cr.com_ID=com.com_ID and com.user_Id=@user_ID) and ub.user_ID =res.user_ID and res.res_ID=cr.res_ID and cr.com_ID=com.com_ID and com.user_ID=@user_ID and cr.rel_ID=rj.rel_ID and cr.cr_Stow=0 and cr.jl_ID=j.jl_ID order by cr_Time desc";
            SqlDataAdapter dapter = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            dapter.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            dapter.Fill(ds, "zp_CompanyResume");
            dapter.Dispose();
            return ds;
        }

        public DataSet GetCompanyResumeStow(string user_ID)
        {
            // Lists cr_Stow=1 rows; unlike the query above, it does not join zp_JobLetter, so
            // these rows need no jl_ID match.
            sql = "select cr.user_ID,cr.cr_ID,cr.com_ID  ,cr.res_ID , cr.puser_ID, ub.ub_Name,ub.ub_Sex,cr.cr_Time from zp_ReleaseJob rj,zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Company com  where  ub.user_ID =res.user_ID and res.res_ID=cr.res_ID and cr.com_ID=com.com_ID and com.user_ID=@user_ID and cr.rel_ID=rj.rel_ID and cr.cr_Stow=1 order by cr_Time desc";
            SqlDataAdapter dapter = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            dapter.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            dapter.Fill(ds, "zp_CompanyResume");
            dapter.Dispose();
            return ds;
        }

        public bool Delete_CompanyResume(string cr_ID)
        {
            int count = 0;
            SqlParameter[] prams;
            // A comma-separated cr_ID list such as "4,8" becomes "in (@cr_ID0,@cr_ID1)". The
            // result is true if any row was deleted.
            sql = "delete from zp_CompanyResume where  cr_ID in (" + BuildIdList(cr_ID, "@cr_ID", out prams) + ") ";
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }

        private static string BuildIdList(string ids, string prefix, out SqlParameter[] prams)
        {
            string[] parts = (ids ?? "").Split(',');
            string[] names = new string[parts.Length];
            prams = new SqlParameter[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = prefix + i;
                prams[i] = new SqlParameter(names[i], parts[i].Trim());
            }
            return string.Join(",", names);
        }
    }
}
