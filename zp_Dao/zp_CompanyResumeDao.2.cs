/*
 * Manages zp_CompanyResume rows, which link a résumé and a job letter to a company and a posted
 * job. cr_Stow separates the rows listed by GetCompanyResume (0) from those listed by
 * GetCompanyResumeStow (1). Insert_CompanyResume adds a row stamped with today's date,
 * IsExistStow0 and IsExistStow1 fetch an existing row or an empty object, and Update_CompanyResume
 * rewrites a row by cr_ID. Delete_CompanyResume removes rows by ID, and ValidateCRID checks that
 * rows belong to the user's company. Comma-separated ID lists become numbered parameters through
 * BuildInParameters, and every method reassigns the shared sql field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
namespace zp_Dao
{
    public class zp_CompanyResumeDao
    {
        string sql = "";

        //删除或收藏简历
        public bool Delete_CompanyResume(string cr_ID, int cr_Stow)
        {
            // Only rows whose cr_Stow equals the given value are deleted, so the same IDs passed
            // with the other flag delete nothing.
            int rowCount = 0;
            sql = "delete from zp_CompanyResume where cr_Stow=@cr_Stow and ";
            SqlParameter pm = new SqlParameter();
            List<SqlParameter> idPms = new List<SqlParameter>();
            // Split always returns at least one element, so an empty cr_ID takes the single-ID
            // branch and is compared as an empty string.
            string[] strArray = cr_ID.Split(',');
            if (strArray.Length == 1)
            {
                sql = sql + " cr_ID=@cr_ID";
                pm = new SqlParameter("@cr_ID", cr_ID);
            }
            else if (strArray.Length > 1)
            {
                // For "12,15" this appends cr_ID in (@cr_ID0,@cr_ID1) with the values "12" and
                // "15".
                sql = sql + " cr_ID in (" + BuildInParameters("@cr_ID", cr_ID, idPms) + ")";
                pm = new SqlParameter("@cr_ID", cr_ID);
            }
            SqlParameter[] pms ={
				new SqlParameter("@cr_Stow",cr_Stow),
				pm
			};
            // The list holds the numbered ID parameters first, when there are any, then @cr_Stow
            // and the single-ID parameter.
            idPms.AddRange(pms);
            rowCount = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, idPms.ToArray());

            // True when any row was removed.
            return rowCount > 0;
        }
        //查看该简历是否已经收藏或投递
        public bool ValidateCRID(string user_ID, string cr_ID, zp_CompanyResume comres)
        {
            // Returns true only when the lookup finds at least one row and every row's com_ID
            // equals the company of user_ID; no rows gives false.
            bool result = false;
            string comid1 = "";
            sql = "select com_ID from zp_Company where user_ID=@user_ID";
            SqlDataReader userret = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
            // Takes the first company of the user. If there is none, comid1 stays "" and can only
            // equal a row whose com_ID is NULL, because a NULL also becomes "" as text.
            if (userret.Read())
            {
                comid1 = userret["com_ID"].ToString();
            }
            List<SqlParameter> idPms = new List<SqlParameter>();
            // The IDs come from the cr_ID argument and the flag from comres.Cr_Stow; for "3,4" the
            // filter is cr_ID in (@cr_ID0,@cr_ID1).
            sql = "select com_ID from zp_CompanyResume where cr_ID in (" + BuildInParameters("@cr_ID", cr_ID, idPms) + ") and cr_Stow=@cr_Stow";
            SqlDataAdapter da = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            da.SelectCommand.Parameters.AddRange(idPms.ToArray());
            da.SelectCommand.Parameters.AddWithValue("@cr_ID", comres.Cr_ID);
            da.SelectCommand.Parameters.AddWithValue("@cr_Stow", comres.Cr_Stow);
            DataSet ds = new DataSet();
            da.Fill(ds, "myTable");
            // Worked case: for company 7, rows with com_ID 7 and 7 give true, while rows with 7
            // and 9 stop at the second row with false.
            for (int i = 0; i < ds.Tables["myTable"].Rows.Count; i++)
            {
                string comid2 = ds.Tables["myTable"].Rows[i]["com_ID"].ToString();
                if (comid1 != comid2)
                {
                    result = false;
                    break;
                }
                result = true;
            }
            // userret stays open through the DataSet fill and is closed only here.
            userret.Close();
            userret.Dispose();
            return result;
        }
        //显示公司简历列表
        public DataSet GetCompanyResume(string user_ID)
        {
            // Lists rows with cr_Stow 0 for jobs of companies owned by user_ID, joined to the
            // applicant's profile, qualification, work time, job title and letter.
            sql = "select res.user_ID,cr.cr_ID,cr.com_ID ,cr.rel_ID ,cr.res_ID , ub.ub_Name,rj.rel_Name,cr.cr_Time,ub.ub_Sex,qua.qua_Name ,w.wt_Name,j.jl_ID,j.jl_Title";
            sql += " from zp_JobLetter j, zp_ReleaseJob rj,zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Company com ,zp_Qualification qua, "
            + " zp_WorkTime w where ";
            sql += " rj.rel_ID in (";
            sql += "select cr.rel_ID from zp_CompanyResume cr,zp_Company com where cr.com_ID=com.com_ID and com.user_Id=@user_ID";
            sql += ") and ub.user_ID =res.user_ID ";
            // All joins are inner joins written in the where clause, so a row missing its profile,
            // qualification, work time, job or letter is left out.
            sql += "and res.res_ID=cr.res_ID and cr.com_ID=com.com_ID and com.user_ID=@user_ID and ub.qua_ID=qua.qua_ID and w.wt_ID=res.WorkTime_ID and cr.rel_ID=rj.rel_ID and cr.cr_Stow=0 and ";
            sql += "cr.jl_ID=j.jl_ID";
            // Insert and update write cr_Time as a day-only date, so rows from the same day come
            // back in no set order.
            sql += " order by cr_Time desc";
            SqlDataAdapter da = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            // One parameter serves both @user_ID references in the statement.
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_CompanyResume");
            da.Dispose();
            return ds;
        }
        //显示收藏简历
        public DataSet GetCompanyResumeStow(string user_ID)
        {
            // 获取收藏的简历
            sql = "select res.user_ID ,cr.cr_ID ,cr.res_ID ,ub.ub_Name,ub.ub_Sex,qua.qua_Name,w.wt_Name,cr.cr_Time ";
            // Lists rows with cr_Stow 1 whose own user_ID is the given user. GetCompanyResume
            // instead goes through company ownership, and this query has no job or letter join.
            sql += "from zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Qualification qua, ";
            sql += "zp_WorkTime w where ";
            sql += " ub.user_ID =res.user_ID  and res.res_ID=cr.res_ID ";
            sql += "  and ub.qua_ID=qua.qua_ID and w.wt_ID=res.WorkTime_ID and cr.cr_Stow=1 and cr.user_ID=@user_ID  order by cr_Time desc ";
            SqlDataAdapter da = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_CompanyResume");
            da.Dispose();
            return ds;
        }
        //投递简历
        public bool Insert_CompanyResume(zp_CompanyResume comres)
        {
            // cr_Time is today's date as yyyy-MM-dd text. Every other value comes from comres,
            // including cr_Stow, which decides the list the row appears in.
            sql = "insert into zp_CompanyResume (user_ID,com_ID,rel_ID,cr_Time,puser_ID,res_ID,cr_Stow,jl_ID)";
            sql += " values(@user_ID,@com_ID,@rel_ID,@cr_Time,@puser_ID,@res_ID,@cr_Stow,@jl_ID)";
            SqlParameter[] pms ={
				new SqlParameter("@user_ID",comres.User_ID),             
				new SqlParameter("@com_ID",comres.Com_ID),				
				new SqlParameter("@rel_ID",comres.Rel_ID),                
				new SqlParameter("@cr_Time",System.DateTime.Now.ToString("yyyy-MM-dd")),                
				new SqlParameter("@puser_ID",comres.Puser_ID),				
				new SqlParameter("@res_ID",comres.Res_ID),				
				new SqlParameter("@cr_Stow",comres.Cr_Stow),
				new SqlParameter("@jl_ID",comres.Jl_ID)
			};
            // The insert runs without checking for an existing row for the same résumé;
            // IsExistStow0 and IsExistStow1 are the lookups for that.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pms) > 0;
        }
        //查询是否存在收藏过的简历
        public zp_CompanyResume IsExistStow1(zp_CompanyResume comres)
        {
            zp_CompanyResume resume = new zp_CompanyResume();
            // Matches on user and résumé with cr_Stow 1; if several rows match, whichever is read
            // first is returned, in no set order.
            sql = "select cr_ID,cr_Time from zp_CompanyResume where user_ID=@user_ID and res_ID=@res_ID and cr_Stow=1";
            SqlParameter[] pms ={
				new SqlParameter("@user_ID",comres.User_ID),             
				new SqlParameter("@res_ID",comres.Res_ID)
			};
            SqlDataReader cr = SqlHelper.ExecuteReader(sql, CommandType.Text, pms);
            // With no match, the method returns a new object with no field read from the database.
            if (cr.Read())
            {
                resume.Cr_ID = Convert.ToInt32(cr["cr_ID"].ToString());
                resume.Cr_Time = cr["cr_Time"].ToString();
            }
            cr.Close();
            cr.Dispose();
            return resume;
        }
        //查询是否存在已投递过简历
        public zp_CompanyResume IsExistStow0(zp_CompanyResume comres)
        {
            zp_CompanyResume resume = new zp_CompanyResume();
            // Matches on job and résumé with cr_Stow 0, whatever the company, and copies every
            // selected field; user_ID and puser_ID are not read.
            sql = "select cr_ID,com_ID,rel_ID,cr_Time,res_ID,cr_Stow,jl_ID from zp_CompanyResume where rel_ID=@rel_ID and res_ID=@res_ID and cr_Stow=0";
            SqlParameter[] pms ={
				new SqlParameter("@rel_ID",comres.Rel_ID),             
				new SqlParameter("@res_ID",comres.Res_ID)
			};
            SqlDataReader cr = SqlHelper.ExecuteReader(sql, CommandType.Text, pms);
            if (cr.Read())
            {
                resume.Cr_ID = Convert.ToInt32(cr["cr_ID"].ToString());
                resume.Com_ID = Convert.ToInt32(cr["com_ID"].ToString());
                resume.Rel_ID = Convert.ToInt32(cr["rel_ID"].ToString());
                resume.Cr_Time = cr["cr_Time"].ToString();
                resume.Res_ID = Convert.ToInt32(cr["res_ID"].ToString());
                resume.Cr_Stow = Convert.ToInt32(cr["cr_Stow"].ToString());
                resume.Jl_ID = Convert.ToInt32(cr["jl_ID"].ToString());
            }
            cr.Close();
            cr.Dispose();
            return resume;
        }
        #region 更新已投递过的简历信息
        //更新已投递过的简历信息
        public bool Update_CompanyResume(zp_CompanyResume c)
        {
            // Sets cr_Time to today and replaces the résumé and letter of the row with c.Cr_ID,
            // while company, job and cr_Stow stay as they were.
            sql = "update zp_CompanyResume set cr_Time=@cr_Time,res_ID=@res_ID,jl_ID=@jl_ID where cr_ID=@cr_ID";
            SqlParameter[] pms ={
				new SqlParameter("@cr_Time",System.DateTime.Now.ToString("yyyy-MM-dd")),
				new SqlParameter("@res_ID",c.Res_ID),
				new SqlParameter("@jl_ID",c.Jl_ID),
				new SqlParameter("@cr_ID",c.Cr_ID)
			};
            // False when no row has that cr_ID.
            bool ret = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pms) > 0;
            return ret;
        }
        #endregion

        //把逗号分隔的ID拆成参数列表
        private static string BuildInParameters(string prefix, string ids, List<SqlParameter> pms)
        {
            // Same helper as in zp_AJobLetterDao: each trimmed value becomes parameter
            // prefix+index, appended to pms, and the names come back joined by commas.
            string[] values = ids.Split(',');
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                names[i] = prefix + i;
                pms.Add(new SqlParameter(names[i], values[i].Trim()));
            }
            return string.Join(",", names);
        }
    }
}
