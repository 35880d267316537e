/*
 * Gives callers access to posted jobs: insert, update, delete, single and per-company reads,
 * front-page and ranking lists, browsing by trade, job or sort, and free-form and advanced search.
 * Almost every method forwards to a new zp_ReleaseJobDao. The three IsExist methods instead check
 * an ID against a lookup table through BasicTableBiz. They return the entry's name, or an empty
 * string when the ID is unknown, so the name doubles as a validity flag.
 */
using System.Data;
using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    public class zp_ReleaseJobBiz
    {
        /// <summary>
        /// 插入ReleaseJob
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public bool Insert_ReleaseJob(zp_ReleaseJob reljob)
        {
            return new zp_ReleaseJobDao().Insert_ReleaseJob(reljob);
        }

        /// <summary>
        /// 更新ReleaseJob
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public bool Update_ReleaseJob(zp_ReleaseJob reljob)
        {
            return new zp_ReleaseJobDao().Update_ReleaseJob(reljob);
        }

        /// <summary>
        /// 获取ReleaseJob
        /// </summary>
        /// <param name="reljob"></param>
        /// <returns></returns>
        public zp_ReleaseJob GetOneReleaseJob(zp_ReleaseJob reljob)
        {
            // The whole model goes to the DAO, so whatever field it reads as the key must be set.
            // A single zp_ReleaseJob comes back rather than a DataSet.
            return new zp_ReleaseJobDao().GetOneReleaseJob(reljob);
        }

        /// <summary>
        /// 获取ReleaseJob
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetReleaseJob(string user_ID)
        {
            return new zp_ReleaseJobDao().GetReleaseJob(user_ID);
        }

        /// <summary>
        /// 删除ReleaseJob
        /// </summary>
        /// <returns></returns>
        public bool Delete_ReleaseJob(zp_ReleaseJob reljob, string rel_ID)
        {
            // Both the model and rel_ID reach the DAO, which decides how they pick the row to
            // delete.
            return new zp_ReleaseJobDao().Delete_ReleaseJob(reljob,rel_ID);
        }

        /// <summary>
        /// 首页获取职位信息20个
        /// </summary>
        /// <returns></returns>
        public DataSet GetReleaseJobTop20Com()
        {
            // Calls GetReleaseJobTop20Com on the DAO. This is a different query from
            // GetReleaseJobTop20 below, even though both carry the same summary.
            return new zp_ReleaseJobDao().GetReleaseJobTop20Com();
        }

        /// <summary>
        /// 获取单个职位信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetOneRelJobByComIDRelID(string com_ID, string rel_ID)
        {
            return new zp_ReleaseJobDao().GetOneRelJobByComIDRelID(com_ID, rel_ID);
        }

        /// <summary>
        /// 首页获取职位信息20个
        /// </summary>
        /// <returns></returns>
        public DataSet GetReleaseJobTop20()
        {
            return new zp_ReleaseJobDao().GetReleaseJobTop20();
        }

        /// <summary>
        /// 获取与职位名相近的4个职位名
        /// </summary>
        /// <returns></returns>
        public DataSet GetTop4RelNameByComID(string com_ID)
        {
            return new zp_ReleaseJobDao().GetTop4RelNameByComID(com_ID);
        }

        /// <summary>
        /// 显示该公司的所有职位
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public DataSet GetRelNameByComID(string com_ID)
        {
            return new zp_ReleaseJobDao().GetRelNameByComID(com_ID);
        }


        /// <summary>
        /// 发布职位排序热度，显示前十
        /// </summary>
        /// <returns></returns>
        public DataSet GetReleaseJobTop10()
        {
            return new zp_ReleaseJobDao().GetReleaseJobTop10();
        }

        /// <summary>
        /// 按行业获取职位
        /// </summary>
        /// <param name="trade_ID"></param>
        /// <returns></returns>
        public DataSet GetReleaseJobByTradeID(string trade_ID)
        {
            return new zp_ReleaseJobDao().GetReleaseJobByTradeID(trade_ID);
        }

        /// <summary>
        /// 按大类获取职位
        /// </summary>
        /// <param name="job_ID"></param>
        /// <returns></returns>
        public DataSet GetReleaseJobByJobID(string job_ID)
        {
            return new zp_ReleaseJobDao().GetReleaseJobByJobID(job_ID);
        }

        /// <summary>
        /// 根据职位小类获取相应的发布职位
        /// </summary>
        /// <param name="sort_ID"></param>
        /// <returns></returns>
        public DataSet GetReleaseJobBySortID(string sort_ID)
        {
            return new zp_ReleaseJobDao().GetReleaseJobBySortID(sort_ID);
        }

        /// <summary>
        /// 按条件查找职位
        /// </summary>
        /// <returns></returns>
        public DataSet SelectRelByCondition(string condition)
        {
            // The condition string is forwarded unchanged, so building it is entirely up to the
            // caller.
            return new zp_ReleaseJobDao().SelectRelByCondition(condition);
        }

        /// <summary>
        /// 显示所有职位
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllReleaseJob()
        {
            return new zp_ReleaseJobDao().GetAllReleaseJob();
        }

        /// <summary>
        /// 排序最热门前20个小类
        /// </summary>
        /// <returns></returns>
        public DataSet GetHotSort()
        {
            return new zp_ReleaseJobDao().GetHotSort();
        }

        /// <summary>
        /// 显示最热门前10个行业
        /// </summary>
        /// <returns></returns>
        public DataSet GetHotTrade()
        {
            // This goes to zp_ReleaseJobDao, while BasicTableBiz has its own GetHotTrade backed by
            // BasicTableDao. The two are separate queries.
            return new zp_ReleaseJobDao().GetHotTrade();
        }

        /// <summary>
        /// 验证行业ID是否合法
        /// </summary>
        /// <param name="tid"></param>
        /// <returns></returns>
        public string IsExistTradeID(string tid)
        {
          // The lookup passes the column name "trade_ID" together with the value tid. The result
          // is then read from the table named zp_Trade, so that name must match the table the data
          // layer fills.
          BasicTableBiz bt= new BasicTableBiz();
          DataSet ds = bt.GetTradeByTradeID("trade_ID",tid);
          try
                      {
                          // Returns the first matching row's trade_Name. An unknown ID yields "",
                          // which callers can test instead of a boolean.
                          if (ds.Tables["zp_Trade"].Rows.Count != 0)
                              return ds.Tables["zp_Trade"].Rows[0]["trade_Name"].ToString();
                          else
                              return "";
                      }
                      finally
                      {
                          // The finally block runs after the return value has already been read
                          // out as a string, so disposing the table does not affect what is
                          // returned.
                          ds.Tables["zp_Trade"].Dispose();
                      }
        }

        /// <summary>
        /// 验证职位ID是否合法
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public string IsExistJobID(string jid)
        {
            BasicTableBiz bt = new BasicTableBiz();
            // GetJobByJobID is internal in BasicTableBiz, and this call compiles because both
            // classes share an assembly.
            DataSet ds = bt.GetJobByJobID("job_ID", jid);
            try
            {
                // Same pattern as IsExistTradeID, here on table zp_Job and column job_Name.
                if (ds.Tables["zp_Job"].Rows.Count != 0)
                    return ds.Tables["zp_Job"].Rows[0]["job_Name"].ToString();
                else
                    return "";
            }
            finally
            {
                ds.Tables["zp_Job"].Dispose();
            }
        }

        /// <summary>
        /// 验证职位小类ID是否合法
        /// </summary>
        /// <param name="sid"></param>
        /// <returns></returns>
        public string IsExistSortID(string sid)
        {
            BasicTableBiz bt = new BasicTableBiz();
            DataSet ds = bt.GetJobSortBySortID("sort_ID", sid);
            try
            {
                // Same pattern again, here on table zp_JobSort and returning sort_Name.
                if (ds.Tables["zp_JobSort"].Rows.Count != 0)
                    return ds.Tables["zp_JobSort"].Rows[0]["sort_Name"].ToString();
                else
                    return "";
            }
            finally
            {
                ds.Tables["zp_JobSort"].Dispose();
            }
        }

        /// <summary>
        /// 高级查询
        /// </summary>
        /// <param name="sort_ID"></param>
        /// <param name="trade_ID"></param>
        /// <param name="name"></param>
        /// <param name="qua_ID"></param>
        /// <param name="exp_ID"></param>
        /// <param name="money_ID"></param>
        /// <param name="date"></param>
        /// <param name="jn_ID"></param>
        /// <returns></returns>
        public DataSet AdvanceSearch(int sort_ID, int trade_ID, string name, int qua_ID, int exp_ID, int money_ID, int date, int jn_ID)
        {
           // The eight filters go to the DAO exactly as given. How zero or empty values are
           // treated is decided there.
           return new zp_ReleaseJobDao().AdvanceSearch(sort_ID, trade_ID, name, qua_ID, exp_ID, money_ID, date, jn_ID);
        }


    }
}
