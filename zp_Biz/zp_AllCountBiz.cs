using zp_Dao;

namespace zp_Biz
{
    /// <summary>
    /// Business-layer front for view counters on companies, trades, job postings and resumes. Each
    /// call makes a new zp_AllCountDao.
    /// </summary>
    public class zp_AllCountBiz
    {
        /// <summary>
        /// 更新公司浏览次数
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public bool ComCount(string com_ID)
        {
            // The returned bool is the data layer's report of whether the counter row was updated.
            return new zp_Dao.zp_AllCountDao().ComCount(com_ID);
        }

         /// <summary>
        /// 更新类别的浏览次数
        /// </summary>
        /// <param name="trade_ID"></param>
        /// <returns></returns>
        public bool TradeCount(string trade_ID)
        {
            return new zp_Dao.zp_AllCountDao().TradeCount(trade_ID);
        }

        /// <summary>
        /// 更新职位信息的浏览次数
        /// </summary>
        /// <param name="rel_ID"></param>
        /// <returns></returns>
        public bool RelCount(string rel_ID)
        {
            return new zp_Dao.zp_AllCountDao().RelCount(rel_ID);
        }

        /// <summary>
        /// 更新简历浏览次数
        /// </summary>
        /// <param name="res_ID"></param>
        /// <returns></returns>
        public bool ResCount(string res_ID)
        {
            return new zp_Dao.zp_AllCountDao().ResCount(res_ID);
        }

   }
}
