/*
 * Manages zp_CompanyResume rows, which tie a resume (res_ID) to a company and job posting and
 * carry a cr_Stow value of 0 or 1. Rows with cr_Stow=0 are read per job posting and per company
 * owner, and rows with cr_Stow=1 are read per user_ID. Insert_CompanyResume creates a row, while
 * IsExistStow0 and IsExistStow1 return an existing row's fields in a model, left at defaults when
 * none exists. Update_CompanyResume rewrites a row by cr_ID, and Delete_CompanyResume removes rows
 * of one cr_Stow value by id list. ValidateCRID checks that listed rows belong to the company
 * owned by a given user. Every method overwrites the shared sql field before running it.
 */
using System;
using System.Collections.Generic;
using zp_Model;
using System.Data;
using System.Data.SqlClient;

namespace zp_Dao
{
    public class zp_CompanyResumeDao
    {
        private string sql = "";

        /// <summary>
        /// 删除个人收藏的简历
        /// </summary>
        /// <param name="cr_ID"></param>
        /// <returns></returns>
        public bool Delete_CompanyResume(string cr_ID, int cr_Stow)
        {
            int Result = 0;
            // The base text ends in "and ", so one of the branches below must append the cr_ID
            // condition; Split always returns at least one element, so one branch always runs, but
            // cr_ID itself must not be null because Split is called on it directly.
            sql = "delete from zp_CompanyResume where cr_Stow=@cr_Stow and ";
            List<SqlParameter> cmdParams = new List<SqlParameter>();
            cmdParams.Add(new SqlParameter("@cr_Stow", cr_Stow));
            string[] id = cr_ID.Split(',');
            // A single id is bound as given, without trimming; e.g. "12" yields "...
            // cr_Stow=@cr_Stow and  cr_ID=@cr_ID".
            if (id.Length == 1)
            {
                sql += " cr_ID=@cr_ID";
                cmdParams.Add(new SqlParameter("@cr_ID", cr_ID));
            }
            else if (id.Length > 1)
            {
                // Each id gets its own placeholder and a trimmed value; e.g. "4, 9" binds
                // @cr_ID0='4' and @cr_ID1='9' and ends the text with "cr_ID in (@cr_ID0,@cr_ID1)".
                string[] names = new string[id.Length];
                for (int i = 0; i < id.Length; i++)
                {
                    names[i] = "@cr_ID" + i;
                    cmdParams.Add(new SqlParameter(names[i], id[i].Trim()));
                }
                sql = sql + " cr_ID in (" + string.Join(",", names) + ")";
            }
            //sql语句
            Result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParams.ToArray());
            // True when at least one row with the given cr_Stow was deleted; ids stored under the
            // other cr_Stow value are not touched.
            return Result > 0;
        }

        /// <summary>
        /// 判断求职信是否属于该公司
        /// </summary>
        /// <param name="comres"></param>
        /// <returns></returns>
        public bool ValidateCRID(string user_ID, string cr_ID, zp_CompanyResume comres)
        {
            bool result = false;
            string com_ID = "";
            // Only the first company row for this user is used; if the user owns no company,
            // com_ID stays an empty string.
            sql = "select com_ID from zp_Company where user_ID=@user_ID";
            using (SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID)))
            {
                if (dr.Read())
                {
                    com_ID = dr["com_ID"].ToString();
                }

            }

            // A null cr_ID is treated as empty, which still yields one placeholder, bound to an
            // empty string.
            string[] ids = (cr_ID ?? "").Split(',');
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = "@cr_ID" + i;
            }
            sql = "select com_ID from zp_CompanyResume where cr_ID in (" + string.Join(",", names) + ") and cr_Stow=@cr_Stow";
            SqlDataAdapter sda = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            sda.SelectCommand.Parameters.AddWithValue("@cr_ID", comres.Cr_ID);
            // Limits the check to rows having comres.Cr_Stow, so ids stored under the other value
            // return no row.
            sda.SelectCommand.Parameters.AddWithValue("@cr_Stow", comres.Cr_Stow);
            for (int i = 0; i < ids.Length; i++)
            {
                sda.SelectCommand.Parameters.AddWithValue(names[i], ids[i].Trim());
            }
            DataSet MyList = new DataSet();
            sda.Fill(MyList, "myTable");
            // The result is true only if every returned row carries the user's com_ID: with
            // company "5", rows 5,5 give true, while rows 5,8 give false at the second row and
            // stop the loop. No rows at all leaves the result false. Ids that match no row add
            // nothing, so a list with some unknown ids still passes when the rows that do match
            // belong to the company.
            for (int i = 0; i < MyList.Tables["myTable"].Rows.Count; i++)
            {
                string rowComID = MyList.Tables["myTable"].Rows[i]["com_ID"].ToString();
                if (com_ID != rowComID)
                {
                    result = false;
                    break;
                }
                else
                    result = true;
            }
            return result;
        }
        /// <summary>
        /// 获取求职信件表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetCompanyResume(string user_ID)
        {
            // Returns the cr_Stow=0 rows of the company owned by user_ID, joined to the resume
            // owner's basic info, qualification, work time, job posting and zp_JobLetter, newest
            // cr_Time first. Because these are inner joins, a row missing any of those related
            // rows is dropped. The rel_ID subquery keeps only postings that already have
            // zp_CompanyResume rows for this user's company.
            sql = " select res.user_ID,cr.cr_ID,cr.com_ID ,cr.rel_ID ,cr.res_ID , ub.ub_Name,rj.rel_Name,cr.cr_Time,ub.ub_Sex,qua.qua_Name ,w.wt_Name,j.jl_ID,j.jl_Title " +
                "from zp_JobLetter j, zp_ReleaseJob rj,zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Company com ,zp_Qualification qua, zp_WorkTime w " +
                "where rj.rel_ID in (select cr.rel_ID from zp_CompanyResume cr,zp_Company com where cr.com_ID=com.com_ID and com.user_Id=@user_ID)" +
                " and ub.user_ID =res.user_ID and res.res_ID=cr.res_ID and cr.com_ID=com.com_ID and com.user_ID=@user_ID and ub.qua_ID=qua.qua_ID " +
                "and w.wt_ID=res.WorkTime_ID and cr.rel_ID=rj.rel_ID and cr.cr_Stow=0 and cr.jl_ID=j.jl_ID order by cr_Time desc";

            SqlDataAdapter sda = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet MyList = new DataSet();
            sda.Fill(MyList, "zp_CompanyResume");
            sda.Dispose();

            return MyList;
        }

        /// <summary>
        /// 获取招聘者收藏简历的信息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetCompanyResumeStow(string user_ID)
        {
            // Rows with cr_Stow=1 are matched on cr.user_ID directly rather than through
            // zp_Company, and no job posting or letter is joined, so those columns are absent from
            // this result.
            sql = "select res.user_ID ,cr.cr_ID ,cr.res_ID ,ub.ub_Name,ub.ub_Sex,qua.qua_Name,w.wt_Name,cr.cr_Time " +
                    "from zp_UserBasicInfo ub ,zp_Resume res,zp_CompanyResume cr,zp_Qualification qua, zp_WorkTime w " +
                    "where  ub.user_ID =res.user_ID and res.res_ID=cr.res_ID  and ub.qua_ID=qua.qua_ID " +
                    "and w.wt_ID=res.WorkTime_ID and cr.cr_Stow=1 and cr.user_ID=@user_ID order by cr_Time desc";

            SqlDataAdapter sda = new SqlDataAdapter(sql, GetConnectionStringDao.GetConn());
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet MyList = new DataSet();
            sda.Fill(MyList, "zp_CompanyResume");
            sda.Dispose();

            return MyList;
        }

        /// <summary>
        /// 插入求职信件信息
        /// </summary>
        /// <param name="comres"></param>
        /// <returns></returns>
        public bool Insert_CompanyResume(zp_CompanyResume comres)
        {
            // cr_Time is always today's date formatted as yyyy-MM-dd, so the time of day is
            // dropped and any value in comres for it is not used.
            sql = "insert into zp_CompanyResume (user_ID,com_ID,rel_ID,cr_Time,puser_ID,res_ID,cr_Stow,jl_ID)" +
                        "values(@user_ID,@com_ID,@rel_ID,@cr_Time,@puser_ID,@res_ID,@cr_Stow,@jl_ID)";
            //参数列表
            SqlParameter[] cmdParams ={
                                         new SqlParameter("@user_ID", comres.User_ID),
                                         new SqlParameter("@com_ID", comres.Com_ID),
                                         new SqlParameter("@rel_ID",comres.Rel_ID),
                                         new SqlParameter("@cr_Time",DateTime.Now.ToString("yyyy-MM-dd")),
                                         new SqlParameter("@puser_ID", comres.Puser_ID),
                                         new SqlParameter("@res_ID",comres.Res_ID),
                                         new SqlParameter("@cr_Stow",comres.Cr_Stow),
                                         new SqlParameter("@jl_ID",comres.Jl_ID)
                                     };
            //sql语句
            int Result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParams);
            return Result > 0;
        }
        /// <summary>
        /// 判断没有下载的简历是否存在
        /// </summary>
        /// <param name="comres"></param>
        /// <returns></returns>
        public zp_CompanyResume IsExistStow1(zp_CompanyResume comres)
        {
            zp_CompanyResume c = new zp_CompanyResume();
            // Keyed on user_ID and res_ID among cr_Stow=1 rows.
            sql = "select cr_ID,cr_Time from zp_CompanyResume where user_ID=@user_ID and res_ID=@res_ID and cr_Stow=1";
            //参数对象
            SqlParameter[] cmdParams = {
                                           new SqlParameter("@user_ID",comres.User_ID),
                                           new SqlParameter("@res_ID",comres.Res_ID)
                                       };
            //执行sql语句
            using (SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, cmdParams))
            {
                // Only the first match is read; when none exists, c keeps the values of a newly
                // constructed zp_CompanyResume, which is how callers can tell there was no row.
                if (dr.Read())
                {
                    //返回信息
                    c.Cr_ID = Convert.ToInt32(dr["cr_ID"].ToString());
                    c.Cr_Time = dr["cr_Time"].ToString();
                }
            }
            return c;
        }

        /// <summary>
        /// 判断下载的简历是否存在
        /// </summary>
        /// <param name="comres"></param>
        /// <returns></returns>
        public zp_CompanyResume IsExistStow0(zp_CompanyResume comres)
        {
            zp_CompanyResume c = new zp_CompanyResume();
            // Keyed on rel_ID and res_ID among cr_Stow=0 rows, without filtering on company or
            // user.
            sql = "select cr_ID,com_ID,rel_ID,cr_Time,res_ID,cr_Stow,jl_ID from zp_CompanyResume where rel_ID=@rel_ID and res_ID=@res_ID and cr_Stow=0";
            //参数对象
            SqlParameter[] cmdParams = {
                                           new SqlParameter("@rel_ID",comres.Rel_ID),
                                           new SqlParameter("@res_ID",comres.Res_ID)
                                       };
            //执行sql语句
            using (SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, cmdParams))
            {
                if (dr.Read())
                {
                    //返回信息
                    c.Cr_ID = Convert.ToInt32(dr["cr_ID"].ToString());
                    c.Com_ID = Convert.ToInt32(dr["com_ID"].ToString());
                    c.Rel_ID = Convert.ToInt32(dr["rel_ID"].ToString());
                    c.Cr_Time = dr["cr_Time"].ToString();
                    c.Res_ID = Convert.ToInt32(dr["res_ID"].ToString());
                    c.Cr_Stow = Convert.ToInt32(dr["cr_Stow"].ToString());
                    c.Jl_ID = Convert.ToInt32(dr["jl_ID"].ToString());
                }
            }
            return c;
        }
        /// <summary>
        /// 更新同类信件
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public bool Update_CompanyResume(zp_CompanyResume c)
        {
            // Only cr_Time, res_ID and jl_ID change; com_ID, rel_ID, user_ID and cr_Stow keep
            // their stored values, and cr_Time is reset to today's yyyy-MM-dd date.
            sql = " update zp_CompanyResume set cr_Time=@cr_Time,res_ID=@res_ID,jl_ID=@jl_ID where cr_ID=@cr_ID";
            //参数列表
            SqlParameter[] cmdParams ={
                                         new SqlParameter("@cr_Time",DateTime.Now.ToString("yyyy-MM-dd")),
                                         new SqlParameter("@res_ID",c.Res_ID),
                                         new SqlParameter("@jl_ID",c.Jl_ID),
                                         new SqlParameter("@cr_ID",c.Cr_ID)
                                     };
            // True when a row with c.Cr_ID exists and was updated.
            bool Result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParams) > 0;
            return Result;
        }
    }
}
