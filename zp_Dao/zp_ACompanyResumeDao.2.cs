/*
 * Reads and deletes zp_CompanyResume rows for the company owned by a given user. The two read
 * methods join resume, applicant info, released job and company tables. They differ in which
 * cr_Stow flag they select, 0 or 1, and both list the newest cr_Time first. The delete builds one
 * parameter per id from a comma-separated list and runs the statement through SqlHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    /// <summary>
    /// 后台管理公司简历数据访问类
    /// </summary>
    public class zp_ACompanyResumeDao
    {
        string sql = "";
        /// <summary>
        /// 获得会员投递简历的公司简历列表
        /// </summary>
        /// <param name="user_ID">公司编号</param>
        /// <returns></returns>
        public DataSet GetCompanyResume(string user_ID)
        {
            // Besides the join on com.user_ID, rel_ID must appear in a subquery over this
            // company's rows. The inner join to zp_JobLetter on jl_ID drops rows without a
            // matching letter.
            sql = "select cr.user_ID,cr.cr_ID,cr.com_ID ,cr.rel_ID ,cr.res_ID ,cr.puser_ID,cr.res_ID, ub.ub_Name,rj.rel_Name,cr.cr_Time,ub.ub_Sex,j.jl_ID,j.jl_Title from zp_JobLetter j, zp_ReleaseJob rj,zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Company com  where rj.rel_ID in (select cr.rel_ID from zp_CompanyResume cr,zp_Company com where cr.com_ID=com.com_ID and com.user_Id=@user_ID) and ub.user_ID =res.user_ID and res.res_ID=cr.res_ID and cr.com_ID=com.com_ID and com.user_ID=@user_ID and cr.rel_ID=rj.rel_ID and cr.cr_Stow=0 and cr.jl_ID=j.jl_ID order by cr_Time desc";
            SqlDataAdapter ada = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            ada.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            ada.Fill(ds, "zp_CompanyResume");
            ada.Dispose();
            return ds;
        }
        /// <summary>
        /// 获得会员投递简历的公司简历列表（已留存）
        /// </summary>
        /// <param name="user_ID">公司编号</param>
        /// <returns></returns>
        public DataSet GetCompanyResumeStow(string user_ID)
        {
            // Unlike GetCompanyResume, this query does not join zp_JobLetter, so stowed rows come
            // back with or without a letter.
            sql = "select cr.user_ID,cr.cr_ID,cr.com_ID  ,cr.res_ID , cr.puser_ID, ub.ub_Name,ub.ub_Sex,cr.cr_Time from zp_ReleaseJob rj,zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Company com  where  ub.user_ID =res.user_ID and res.res_ID=cr.res_ID and cr.com_ID=com.com_ID and com.user_ID=@user_ID and cr.rel_ID=rj.rel_ID and cr.cr_Stow=1 order by cr_Time desc";
            SqlDataAdapter ada = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            ada.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            ada.Fill(ds, "zp_CompanyResume");
            ada.Dispose();
            return ds;
        }

        /// <summary>
        /// 删除公司投递简历
        /// </summary>
        /// <param name="cr_ID">投递简历编号(多选)</param>
        /// <returns></returns>
        public bool Delete_CompanyResume(string cr_ID)
        {
            int tmp = 0;
            // Empty entries are dropped, so "3,,5," gives two ids; a null argument is treated as
            // empty.
            string[] ids = (cr_ID ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> names = new List<string>();
            List<SqlParameter> parms = new List<SqlParameter>();
            for (int i = 0; i < ids.Length; i++)
            {
                string name = "@cr_ID" + i;
                names.Add(name);
                // Each id gets its own parameter with spaces and single quotes trimmed. "'3', '5'"
                // becomes @cr_ID0="3" and @cr_ID1="5", giving cr_ID in (@cr_ID0,@cr_ID1).
                parms.Add(new SqlParameter(name, ids[i].Trim(' ', '\'')));
            }
            if (names.Count == 0)
            {
                // With no ids, no statement is sent.
                return false;
            }
            sql = "delete from zp_CompanyResume where  cr_ID in (" + string.Join(",", names) + ") ";
            tmp = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, parms.ToArray());
            // True when at least one row was deleted; ids that match nothing only lower the count.
            return tmp > 0;
        }
    }
}
