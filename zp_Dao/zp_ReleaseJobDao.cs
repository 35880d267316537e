/*
 * Reads and writes job postings in the zp_ReleaseJob table and runs read-only listings and
 * searches that join postings to their company and lookup tables. Insert, update, the
 * single-posting read and the delete go through SqlHelper with parameter arrays. The listing
 * methods build their own SqlDataAdapter on the con connection string and return a DataSet whose
 * table is always named zp_ReleaseJob. Each public method stores its statement in the shared sql
 * field before running it. Deletion removes dependent zp_CompanyResume rows before the postings,
 * inside one transaction scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using zp_Model;

using System.Transactions;

namespace zp_Dao
{
    public class zp_ReleaseJobDao
    {
        /// <summary>
        /// Shared scratch field for statement text; each public method assigns it before executing,
        /// so no call runs a statement left over from an earlier one.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Read once when the instance is built; only the SqlDataAdapter-based listing methods pass
        /// it, while the SqlHelper calls never receive it.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
        /// <summary>
        /// Adds one posting. rel_ID is not in the column list, so its value is left to the
        /// database. Both rel_CreateTime and rel_EditTime come from the server clock as yyyy-MM-dd
        /// text, and any times already on reljob are ignored.
        /// </summary>
        public bool Insert_ReleaseJob(zp_ReleaseJob reljob)
        {
            sql = "insert into zp_ReleaseJob(rel_Name,user_ID,com_ID,rel_CreateTime,rel_EditTime,job_ID,sort_ID,jn_ID,rel_EndTime,rel_Number,rel_Description,money_ID,rel_Deal,exp_ID,qua_ID,lan_ID,lq_ID,rel_Rest) values(@rel_Name,@user_ID,@com_ID,@rel_CreateTime,@rel_EditTime,@job_ID,@sort_ID,@jn_ID,@rel_EndTime,@rel_Number,@rel_Description,@money_ID,@rel_Deal,@exp_ID,@qua_ID,@lan_ID,@lq_ID,@rel_Rest)";
            SqlParameter[] p ={
                                  new SqlParameter("@rel_Name", reljob.Rel_Name),
                                  new SqlParameter("@user_ID", reljob.User_ID),
                                  new SqlParameter("@com_ID", reljob.Com_ID),
                                  new SqlParameter("@rel_CreateTime",DateTime.Now.ToString("yyyy-MM-dd")),
                                  new SqlParameter("@rel_EditTime", DateTime.Now.ToString("yyyy-MM-dd")),
                                  new SqlParameter("@job_ID", reljob.Job_ID),
                                  new SqlParameter("@sort_ID", reljob.Sort_ID),
                                  new SqlParameter("@jn_ID", reljob.Jn_ID),
                                  new SqlParameter("@rel_EndTime", reljob.Rel_EndTime),
                                  new SqlParameter("@rel_Number", reljob.Rel_Number),
                                  new SqlParameter("@rel_Description", reljob.Rel_Description),
                                  new SqlParameter("@money_ID", reljob.Money_ID),
                                  new SqlParameter("@rel_Deal", reljob.Rel_Deal),
                                  new SqlParameter("@exp_ID", reljob.Exp_ID),
                                  new SqlParameter("@qua_ID", reljob.Qua_ID),
                                  new SqlParameter("@lan_ID", reljob.Lan_ID),
                                  new SqlParameter("@lq_ID", reljob.Lq_ID),
                                  new SqlParameter("@rel_Rest", reljob.Rel_Rest)
                              };
            // The affected-row count decides the result, so a statement that inserts nothing
            // returns false rather than throwing.
            int ret = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, p);
            return ret > 0;
        }
        /// <summary>
        /// Overwrites every editable column of the posting matched by both user_ID and rel_ID, so a
        /// posting stored under another user_ID is untouched and the method returns false. user_ID
        /// and rel_CreateTime never change, and rel_EditTime is reset to today, which moves the
        /// posting up in the edit-time ordered listings.
        /// </summary>
        public bool Update_ReleaseJob(zp_ReleaseJob reljob)
        {
            sql = "update zp_ReleaseJob set rel_Name=@rel_Name,com_ID=@com_ID,rel_EditTime=@rel_EditTime,job_ID=@job_ID,sort_ID=@sort_ID,jn_ID=@jn_ID,rel_EndTime=@rel_EndTime,rel_Number=@rel_Number,rel_Description=@rel_Description,money_ID=@money_ID,rel_Deal=@rel_Deal,exp_ID=@exp_ID,qua_ID=@qua_ID,lan_ID=@lan_ID,lq_ID=@lq_ID,rel_Rest=@rel_Rest where user_ID=@user_ID and rel_ID=@rel_ID";
            SqlParameter[] p ={
                                  new SqlParameter("@rel_Name", reljob.Rel_Name),
                                  new SqlParameter("@com_ID", reljob.Com_ID),
                                  new SqlParameter("@rel_EditTime", DateTime.Now.ToString("yyyy-MM-dd")),
                                  new SqlParameter("@job_ID", reljob.Job_ID),
                                  new SqlParameter("@sort_ID", reljob.Sort_ID),
                                  new SqlParameter("@jn_ID", reljob.Jn_ID),
                                  new SqlParameter("@rel_EndTime", reljob.Rel_EndTime),
                                  new SqlParameter("@rel_Number", reljob.Rel_Number),
                                  new SqlParameter("@rel_Description", reljob.Rel_Description),
                                  new SqlParameter("@money_ID", reljob.Money_ID),
                                  new SqlParameter("@rel_Deal", reljob.Rel_Deal),
                                  new SqlParameter("@exp_ID", reljob.Exp_ID),
                                  new SqlParameter("@qua_ID", reljob.Qua_ID),
                                  new SqlParameter("@lan_ID", reljob.Lan_ID),
                                  new SqlParameter("@lq_ID", reljob.Lq_ID),
                                  new SqlParameter("@rel_Rest", reljob.Rel_Rest),
                                  new SqlParameter("@user_ID", reljob.User_ID),
                                  new SqlParameter("@rel_ID", reljob.Rel_ID)
                              };
            int ret = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, p);
            return ret > 0;
        }
        /// <summary>
        /// Loads at most one posting matching both User_ID and Rel_ID of the argument. When nothing
        /// matches, the freshly constructed object comes back with its default values rather than
        /// null. job_ID is not in the select list, so Job_ID on the result always keeps its
        /// default.
        /// </summary>
        public zp_ReleaseJob GetOneReleaseJob(zp_ReleaseJob reljob)
        {
            zp_ReleaseJob trel = new zp_ReleaseJob();
                sql = "select rel_ID,rel_Name,user_ID,com_ID,rel_CreateTime,rel_EditTime,sort_ID,jn_ID,rel_EndTime,rel_Number,rel_Description,money_ID,rel_Deal,exp_ID,qua_ID,lan_ID,lq_ID,rel_Rest from zp_ReleaseJob where user_ID=@user_ID and rel_ID=@rel_ID";
                SqlParameter[] p ={
                                      new SqlParameter("@user_ID", reljob.User_ID),
                                      new SqlParameter("@rel_ID", reljob.Rel_ID)
                                  };

                SqlDataReader sdr = SqlHelper.ExecuteReader(sql, CommandType.Text, p);
                if (sdr.Read())
                {

                    // Integer columns pass through ToString and Convert.ToInt32, so a NULL in any
                    // of them arrives as an empty string and throws FormatException, whereas NULL
                    // text columns simply become empty strings.
                    trel.Rel_ID = Convert.ToInt32(sdr["rel_ID"].ToString());
                    trel.Rel_Name = sdr["rel_Name"].ToString();
                    trel.User_ID = Convert.ToInt32(sdr["user_ID"].ToString());
                    trel.Com_ID = Convert.ToInt32(sdr["com_ID"].ToString());
                    trel.Rel_CreateTime = sdr["rel_CreateTime"].ToString();
                    trel.Rel_EditTime = sdr["rel_EditTime"].ToString();
                    trel.Sort_ID = Convert.ToInt32(sdr["sort_ID"].ToString());
                    trel.Jn_ID = Convert.ToInt32(sdr["jn_ID"].ToString());
                    trel.Rel_EndTime = sdr["rel_EndTime"].ToString();
                    trel.Rel_Number = sdr["rel_Number"].ToString();
                    trel.Rel_Description = sdr["rel_Description"].ToString();
                    trel.Money_ID = Convert.ToInt32(sdr["money_ID"].ToString());
                    trel.Rel_Deal = sdr["rel_Deal"].ToString();
                    trel.Exp_ID = Convert.ToInt32(sdr["exp_ID"].ToString());
                    trel.Qua_ID = Convert.ToInt32(sdr["qua_ID"].ToString());
                    trel.Lan_ID = Convert.ToInt32(sdr["lan_ID"].ToString());
                    trel.Lq_ID = Convert.ToInt32(sdr["lq_ID"].ToString());
                    trel.Rel_Rest = sdr["rel_Rest"].ToString();
                }
                sdr.Close();
                sdr.Dispose();
            return trel;
        }
        /// <summary>
        /// Deletes one or several postings owned by reljob.User_ID, given as a comma-separated id
        /// string such as "5,7", together with their zp_CompanyResume rows. On a SqlException it
        /// returns false and neither delete takes effect. Other exception types are not caught and
        /// propagate.
        /// </summary>
        public bool Delete_ReleaseJob(zp_ReleaseJob reljob, string rel_ID)
        {
                bool result = false;
                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = TransactionManager.DefaultTimeout;
                // Connections opened inside this scope enlist in the ambient transaction by
                // default, which is what makes the two deletes succeed or fail together.
                TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options);

                try
                {
                    sql = "delete from zp_ReleaseJob where user_ID=@user_ID";
                    SqlParameter pu = new SqlParameter("@user_ID", reljob.User_ID);
                    SqlParameter pr = new SqlParameter();
                    // String.Split always yields at least one element, so the two branches below
                    // cover every non-null input; an empty string gives a single empty id.
                    string[] ids = rel_ID.Split(',');
                    List<SqlParameter> p = new List<SqlParameter>();
                    p.Add(pu);
                    if (ids.Length == 1)
                    {
                        // A single id is bound as-is, without trimming, under the name @rel_ID.
                        sql += " and rel_ID=@rel_ID";
                        pr = new SqlParameter("@rel_ID", rel_ID);
                        p.Add(pr);
                    }
                    else if (ids.Length > 1)
                    {
                        // Several ids become one named parameter each: "5, 7" yields in
                        // (@rel_ID0,@rel_ID1) with values "5" and "7".
                        sql = sql + " and rel_ID in (" + BuildIdList(ids, p) + ")";
                    }
                    // The resume delete gets its own parameter list, including a second @user_ID,
                    // because one SqlParameter instance can belong to only one command's
                    // collection at a time. BuildIdList is used here even for a single id.
                    List<SqlParameter> cp = new List<SqlParameter>();
                    cp.Add(new SqlParameter("@user_ID", reljob.User_ID));
                    // The subquery limits resume deletion to postings that still belong to this
                    // user in zp_ReleaseJob. That is why this statement runs before the posting
                    // delete: once the postings are gone, the subquery would match nothing.
                    string csql = "delete from zp_CompanyResume where rel_ID in (" + BuildIdList(ids, cp) + ") and rel_ID in (select rel_ID from zp_ReleaseJob where user_ID=@user_ID)";
                    SqlHelper.ExecuteNonQuery(csql, CommandType.Text, cp.ToArray());
                    SqlHelper.ExecuteNonQuery(sql, CommandType.Text, p.ToArray());

                    result = true;
                    // Reached only when both statements ran without throwing; it marks the scope
                    // to commit.
                    scope.Complete();
                }
                catch (SqlException)
                {
                    result = false;
                }
                // Dispose commits if Complete was called and otherwise rolls both deletes back.
                scope.Dispose();
                return result;
        }

        private string BuildIdList(string[] ids, List<SqlParameter> p)
        {
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < ids.Length; i++)
            {
                if (i > 0)
                {
                    names.Append(",");
                }
                names.Append("@rel_ID" + i);
                p.Add(new SqlParameter("@rel_ID" + i, ids[i].Trim()));
            }
            return names.ToString();
        }

        //查询
        public DataSet GetReleaseJob(string user_ID)
        {
            // Unlike GetOneReleaseJob, this includes rel_Count. rel_EditTime is written as
            // yyyy-MM-dd, so the descending order puts the newest edits first whether the column
            // sorts as text or as a date. The order among postings edited on the same day is not
            // fixed.
            sql = "select rel_ID,rel_Name,user_ID,com_ID,rel_CreateTime,rel_EditTime,sort_ID,jn_ID,rel_EndTime,rel_Number,rel_Description,money_ID,rel_Deal,exp_ID,qua_ID,lan_ID,lq_ID,rel_Rest,rel_Count from zp_ReleaseJob where user_ID=@user_ID order by rel_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            // Fill opens and closes the connection itself when it starts closed, so none of these
            // listing methods manage the connection directly.
            da.Dispose();
            return ds;
        }
        //首页top20，20家企业名称
        public DataSet GetReleaseJobTop20Com()
        {
            // Joins companies to users of user_type 1 and to their postings. The join gives one
            // row per posting, and the group by folds these into one row per company (with its
            // user's last login time in the key). Companies with no posting never appear, and the
            // list is ordered newest com_date first.
            sql = "select top 20 c.com_Name,c.com_ID,c.com_date from zp_Company c , zp_User u,zp_ReleaseJob r where u.user_type=1 and c.user_ID=u.user_ID  and r.com_ID=c.com_ID group by  u.user_LastLoginTime,com_Name,c.com_ID ,c.com_date order by c.com_date desc ";
            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }
        //查询某企业最新发布的4条记录
        public DataSet GetTop4RelNameByComID(string com_ID)
        {
            // The inner join to zp_JobExperience drops postings whose exp_ID has no row there;
            // ties on the same edit date leave which four come back unspecified.
            sql = "select top 4 rel_ID,com_ID,rel_Name,j.exp_ID,j.exp_Name,rel_Number,rel_EditTime,rel_EndTime from   zp_ReleaseJob,zp_JobExperience j where com_ID=@com_ID and j.exp_ID= zp_ReleaseJob.exp_ID order by rel_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }
        //企业更新前搜索已发布职位
        public DataSet GetRelNameByComID(string com_ID)
        {
            // Same query as GetTop4RelNameByComID without the top 4 limit, so every matching
            // posting of the company is returned.
            sql = "select rel_ID,com_ID,rel_Name,j.exp_ID,j.exp_Name,rel_Number,rel_EditTime,rel_EndTime from   zp_ReleaseJob,zp_JobExperience j where com_ID=@com_ID and j.exp_ID= zp_ReleaseJob.exp_ID order by rel_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }

        //查询某个企业的某个发布职位信息
        public DataSet GetOneRelJobByComIDRelID(string com_ID, string rel_ID)
        {
            zp_ReleaseJob rel = new zp_ReleaseJob();
                // Inner joins across ten tables: if any lookup for the posting or its company is
                // missing, the table is empty rather than partly filled. This covers experience,
                // qualification, size, job nature, language, language qualification, salary and
                // sort. Both com_ID and rel_ID must match, so a rel_ID belonging to another
                // company returns no row.
                sql = "select  r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,rel_EndTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name,j.jn_Name,l.lan_Name,lq.lq_Name,m.money_Name,js.sort_Name,r.rel_Deal,r.rel_Rest from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s,zp_JobNature j,zp_Language l,zp_LanguageQualification lq ,zp_JobMoney m,zp_JobSort js where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID and r.com_ID=@com_ID and r.rel_ID=@rel_ID and j.jn_ID=r.jn_ID and l.lan_ID=r.lan_ID and lq.lq_ID=r.lq_ID and m.money_ID=r.money_ID and js.sort_ID=r.sort_ID";
                SqlDataAdapter da = new SqlDataAdapter(sql,con);
                da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
                da.SelectCommand.Parameters.AddWithValue("@rel_ID", rel_ID);
                DataSet ds = new DataSet();
                da.Fill(ds, "zp_ReleaseJob");
                da.Dispose();
                return ds;
        }


        //首页最新发布的20条记录（含Rel_ID）
        public DataSet GetReleaseJobTop20()
        {   
            // Postings lacking an experience, qualification, company or company size row are left
            // out by the joins; apart from the top count this equals GetReleaseJobTop10.
            sql = "select top 20 r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID order by r.rel_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }

        //首页最新发布的10条记录（含Rel_ID）

        public DataSet GetReleaseJobTop10()
        {   
            // Same query as GetReleaseJobTop20 but limited to ten rows.
            sql = "select top 10 r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID order by r.rel_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }        

        //根据行业查询
        public DataSet GetReleaseJobByTradeID(string trade_ID)
        {
                // Filters on the trade of the posting's company, not on any column of the posting
                // itself.
                sql = "select r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID and c.trade_ID=@trade_ID order by r.rel_EditTime desc";
                SqlDataAdapter da = new SqlDataAdapter(sql,con);
                da.SelectCommand.Parameters.AddWithValue("@trade_ID", trade_ID);
                DataSet ds = new DataSet();
                da.Fill(ds, "zp_ReleaseJob");
                da.Dispose();
                return ds;
        }
        
        //根据职位分类
        public DataSet GetReleaseJobByJobID(string job_ID)
        {
                // Same shape as the trade search but filters on the posting's own job_ID.
                sql = "select r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and r.job_ID=@job_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID order by r.rel_EditTime desc";
                SqlDataAdapter da = new SqlDataAdapter(sql,con);
                da.SelectCommand.Parameters.AddWithValue("@job_ID", job_ID);
                DataSet ds = new DataSet();
                da.Fill(ds, "zp_ReleaseJob");
                da.Dispose();
                return ds;
        }
        
        //根据职位类型
        public DataSet GetReleaseJobBySortID(string sort_ID)
        {
                // Same shape again, filtering on the posting's own sort_ID.
                sql = "select r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q ,zp_Company c,zp_CompanySize s where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and r.sort_ID=@sort_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID order by r.rel_EditTime desc";
                SqlDataAdapter da = new SqlDataAdapter(sql,con);
                da.SelectCommand.Parameters.AddWithValue("@sort_ID", sort_ID);
                DataSet ds = new DataSet();
                da.Fill(ds, "zp_ReleaseJob");
                da.Dispose();
                return ds;
        }

        //发布页面搜索函数
        public DataSet SelectRelByCondition(string condition)
        {
                // A posting matches when the text occurs anywhere in either its own name or its
                // company's name.
                sql = "select r.rel_ID,r.rel_Name,je.exp_ID,je.exp_Name,q.qua_Name,r.rel_EditTime,c.com_Name,r.rel_Number,r.rel_Description,c.com_ID,s.size_Name  from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q ,zp_Company c, zp_CompanySize s where (r.rel_Name like @condition or  c.com_Name like @condition) and r.com_ID=c.com_Id and r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID order by r.rel_EditTime desc";
                SqlDataAdapter da = new SqlDataAdapter(sql,con);
                // The wildcards are wrapped around the value, so a null or empty condition becomes
                // %% and matches every non-null name, and any % or _ typed by the user still acts
                // as a LIKE wildcard.
                da.SelectCommand.Parameters.AddWithValue("@condition", "%" + condition + "%");
                DataSet ds = new DataSet();
                da.Fill(ds, "zp_ReleaseJob");
                da.Dispose();
                return ds;
        }
        //列出所有职位信息
        public DataSet GetAllReleaseJob()
        {
            // Returns every posting that has all four lookups present, newest edit date first,
            // with no row limit.
            sql = "select r.rel_ID,r.rel_Name,je.exp_Name,q.qua_Name,r.rel_EditTime,r.rel_Number,r.rel_Description,c.com_ID,c.com_Name,s.size_Name from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q,zp_Company c,zp_CompanySize s where r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID order by r.rel_EditTime desc";
            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }
        //查询热门的10条职位分类
        public DataSet GetHotSort()
        {
            //排序：Rel_Count
            sql = "select top 10 b.job_ID, j.sort_ID,j.sort_Name from zp_JobSort j,zp_ReleaseJob r,zp_Job b where r.sort_ID=j.sort_ID and j.sort_id!=1 and j.job_ID=b.job_ID group by b.job_ID,j.sort_ID,j.sort_Name order by max(r.rel_Count) desc";
            // The query above groups postings by sort, skips sort_id 1, and ranks each sort by the
            // highest rel_Count among its postings. It returns the top ten together with the
            // job_ID each sort belongs to.
            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;
        }
        //查询所有的职位信息行业分类
        public DataSet GetHotTrade()
        {

            // Lists each trade that at least one company uses, excluding trade_ID 1; distinct
            // removes repeats from companies sharing a trade, and no posting data is read.
            sql = "select distinct t.trade_ID,t.trade_Name  from zp_Trade t ,zp_Company c where c.trade_ID=t.trade_ID and t.trade_ID!=1";

            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_ReleaseJob");
            da.Dispose();
            return ds;

        }
        //高级搜索
        public DataSet AdvanceSearch(int sort_ID, int trade_ID, string name, int qua_ID, int exp_ID, int money_ID, int date, int jn_ID)
        {
            // Collects extra AND clauses for a fixed join. For sort, trade, qualification,
            // experience and salary, the value 1 means no filter, and a date of 0 means no filter.
            // Integer filters are formatted straight into the text, while the free-text name goes
            // through the @name parameter.
            StringBuilder strb = new StringBuilder();
            if (sort_ID != 1)
            {
                strb.AppendFormat(" and r.sort_ID={0}", sort_ID);
            }
            if (trade_ID != 1)
            {
                strb.AppendFormat(" and c.trade_ID={0}", trade_ID);
            }
            // A blank name, or one equal to the fixed prompt string, adds no name clause. useName
            // is kept so that @name is added below only when the clause refers to it.
            bool useName = !string.IsNullOrEmpty(name) && !name.Equals("请输入职位或企业名");
            if (useName)
            {
                strb.Append(" and ( r.rel_Name like @name or c.com_Name like @name)");
            }

            if (qua_ID != 1)
            {
                strb.AppendFormat(" and q.qua_ID={0}", qua_ID);
            }
            if (exp_ID != 1)
            {
                strb.AppendFormat(" and je.exp_ID={0}", exp_ID);
            }
            if (money_ID != 1)
            {
                strb.AppendFormat(" and r.money_ID={0}", money_ID);
            }
            // date picks a look-back window: 1, 2 and 3 mean that many days, 4 is 7, 5 is 14, 6 is
            // 30, 7 is 60 and 8 is 90 days. Any other nonzero value leaves dt empty inside the
            // between clause.
            if (date != 0)
            {
                string dt = "";
                if (date == 1)
                {
                    TimeSpan ts = new TimeSpan(1, 0, 0, 0);
                    DateTime mydt = DateTime.Now.Subtract(ts);
                    dt = mydt.ToString("yyyy-MM-dd");
                }
                if (date == 2)
                {
                    TimeSpan ts = new TimeSpan(2, 0, 0, 0);
                    DateTime mydt = DateTime.Now.Subtract(ts);
                    dt = mydt.ToString("yyyy-MM-dd");
                }
                if (date == 3)
                {
                    TimeSpan ts = new TimeSpan(3, 0, 0, 0);
                    DateTime mydt = DateTime.Now.Subtract(ts);
                    dt = mydt.ToString("yyyy-MM-dd");
                }
                if (date == 4)
                {
                    TimeSpan ts = new TimeSpan(7, 0, 0, 0);
                    DateTime mydt = DateTime.Now.Subtract(ts);
                    dt = mydt.ToString("yyyy-MM-dd");
                }
                if (date == 5)
                {
                    TimeSpan ts = new TimeSpan(14, 0, 0, 0);
                    DateTime mydt = DateTime.Now.Subtract(ts);
                    dt = mydt.ToString("yyyy-MM-dd");
                }
                if (date == 6)
                {
                    TimeSpan ts = new TimeSpan(30, 0, 0, 0);
                    DateTime mydt = DateTime.Now.Subtract(ts);
                    dt = mydt.ToString("yyyy-MM-dd");
                }
                if (date == 7)
                {
                    TimeSpan ts = new TimeSpan(60, 0, 0, 0);
                    DateTime mydt = DateTime.Now.Subtract(ts);
                    dt = mydt.ToString("yyyy-MM-dd");
                }
                if (date == 8)
                {
                    TimeSpan ts = new TimeSpan(90, 0, 0, 0);
                    DateTime mydt = DateTime.Now.Subtract(ts);
                    dt = mydt.ToString("yyyy-MM-dd");
                }
                // between is inclusive at both ends and compares yyyy-MM-dd strings, so with date
                // 4 the range runs from seven days ago through today, covering eight calendar
                // dates.
                strb.AppendFormat(" and rel_EditTime between '{0}' and '{1}' ", dt, DateTime.Now.ToString("yyyy-MM-dd"));
            }
            // Unlike the other filters, jn_ID is appended on every call with no value meaning
            // "any", so callers must always pass the job nature to match.
            strb.AppendFormat(" and jn_ID={0}", jn_ID);

            string swhere = strb.ToString();
                // swhere begins with " and", so it attaches directly after the last join condition
                // and before the ordering.
                sql = "select r.rel_ID,r.rel_Name,je.exp_ID,je.exp_Name,q.qua_Name,r.rel_EditTime,c.com_Name,r.rel_Number,r.rel_Description,c.com_ID,s.size_Name  from zp_ReleaseJob r ,zp_JobExperience je ,zp_Qualification q ,zp_Company c, zp_CompanySize s where r.com_ID=c.com_Id and r.exp_ID=je.exp_ID and r.qua_ID=q.qua_ID and c.com_ID=r.com_ID and s.size_ID=c.size_ID " + swhere + " order by r.rel_EditTime desc";
                SqlDataAdapter da = new SqlDataAdapter(sql,con);
                if (useName)
                {
                    da.SelectCommand.Parameters.AddWithValue("@name", "%" + name + "%");
                }
                DataSet ds = new DataSet();
                da.Fill(ds, "zp_ReleaseJob");
                da.Dispose();

                return ds;

        }
    }
}
