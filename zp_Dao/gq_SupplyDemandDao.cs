/*
 * Reads and writes supply/demand posts in gq_SupplyDemand. Single-row insert, update and delete go
 * through SqlHelper with fixed parameter arrays. The list queries fill a DataSet through a
 * SqlDataAdapter, joining each post to its trade, company and sort names. Delete_SupplyDemand
 * removes several posts and their saved entries in gq_StowSupply inside one TransactionScope. It
 * uses GetInParameters to turn a comma-separated ID list into a parameterized IN clause. The
 * shared sql field is reassigned by each method before it runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using zp_Model;
namespace zp_Dao
{
    public class gq_SupplyDemandDao
    {
        /// <summary>
        /// Scratch field for statement text; each method assigns it first, so it only reflects the
        /// latest call.
        /// </summary>
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 添加供求信息
        /// </summary>
        /// <param name="sd"></param>
        /// <returns></returns>
        public bool Insert_SupplyDemand(gq_SupplyDemand sd)
        {
            int result = 0;
            // sd_ID is not in the column list, so its value is left to the table. The caller gets
            // back only a success flag, not the new ID.
            sql = "insert into gq_SupplyDemand(user_ID,com_ID,st_ID,sd_Title,sd_Brand,t_ID,sort_ID,sd_GDate,sd_JDate,sd_Key,sd_Content,sd_Photo,sd_Spec,sd_Count,sd_Price) values(@user_ID,@com_ID,@st_ID,@sd_Title,@sd_Brand,@t_ID,@sort_ID,@sd_GDate,@sd_JDate,@sd_Key,@sd_Content,@sd_Photo,@sd_Spec,@sd_Count,@sd_Price)";
            SqlParameter[] param ={ 
                                    new SqlParameter("@user_ID",sd.User_ID), 
                                    new SqlParameter("@com_ID", sd.Com_ID),
                                    new SqlParameter("@st_ID",sd.St_ID ),
                                    new SqlParameter("@sd_Title",sd.Sd_Title ),
                                    new SqlParameter("@sd_Brand",sd.Sd_Brand),
                                    new SqlParameter("@t_ID",sd.T_ID ),
                                    new SqlParameter("@sort_ID",sd.Sort_ID ),
                                    new SqlParameter("@sd_GDate",sd.Sd_GDate ),
                                    new SqlParameter("@sd_JDate",sd.Sd_JDate ),
                                    new SqlParameter("@sd_Key",sd.Sd_Key ),
                                    new SqlParameter("@sd_Content", sd.Sd_Content),
                                    new SqlParameter("@sd_Photo", sd.Sd_Photo),
                                    new SqlParameter("@sd_Spec", sd.Sd_Spec),
                                    new SqlParameter("@sd_Count", sd.Sd_Count),
                                    new SqlParameter("@sd_Price", sd.Sd_Price) 
                                  };
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);
            return result > 0;
        }

        /// <summary>
        /// 修改供求信息
        /// </summary>
        /// <param name="sd"></param>
        /// <returns></returns>
        public bool Update_SupplyDemand(gq_SupplyDemand sd)
        {
            int result = 0;
            // Every column is rewritten from sd, including user_ID and com_ID, so the caller must
            // pass a fully loaded object. Any field left at its default overwrites the stored
            // value. Returns false when no row has that sd_ID.
            sql = "update gq_SupplyDemand set user_ID=@user_ID,com_ID=@com_ID,st_ID=@st_ID,sd_Title=@sd_Title,sd_Brand=@sd_Brand,t_ID=@t_ID,sort_ID=@sort_ID,sd_GDate=@sd_GDate,sd_JDate=@sd_JDate,sd_Key=@sd_Key,sd_Content=@sd_Content,sd_Photo=@sd_Photo,sd_Spec=@sd_Spec,sd_Count=@sd_Count,sd_Price=@sd_Price where sd_ID=@sd_ID";
            SqlParameter[] param ={ 
                                    new SqlParameter("@user_ID",sd.User_ID ), 
                                    new SqlParameter("@com_ID", sd.Com_ID),
                                    new SqlParameter("@st_ID",sd.St_ID ),
                                    new SqlParameter("@sd_Title",sd.Sd_Title ),
                                    new SqlParameter("@sd_Brand",sd.Sd_Brand ),
                                    new SqlParameter("@t_ID",sd.T_ID ),
                                    new SqlParameter("@sort_ID",sd.Sort_ID ),
                                    new SqlParameter("@sd_GDate",sd.Sd_GDate ),
                                    new SqlParameter("@sd_JDate",sd.Sd_JDate ),
                                    new SqlParameter("@sd_Key",sd.Sd_Key ),
                                    new SqlParameter("@sd_Content", sd.Sd_Content),
                                    new SqlParameter("@sd_Photo", sd.Sd_Photo),
                                    new SqlParameter("@sd_Spec", sd.Sd_Spec),
                                    new SqlParameter("@sd_Count", sd.Sd_Count),
                                    new SqlParameter("@sd_Price", sd.Sd_Price),
                                    new SqlParameter("@sd_ID", sd.Sd_ID)
                                  };
            result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);
            return result > 0;
        }

        /// <summary>
        /// 删除供求信息
        /// </summary>
        /// <param name="sd_ID"></param>
        /// <returns></returns>
        public bool Delete_SupplyDemandByID(string sd_ID)
        {
            int result = 0;
            // Removes a single post only. Unlike Delete_SupplyDemand, it leaves gq_StowSupply rows
            // for that sd_ID in place.
            sql = "delete from gq_SupplyDemand where sd_ID=@sd_ID";
                SqlParameter[] val = { new SqlParameter("@sd_ID", sd_ID) } ;
                result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, val);
            return result > 0;
        }

        /// <summary>
        /// 根据供求信息ID获取供求信息
        /// </summary>
        /// <param name="sd_ID"></param>
        /// <returns></returns>
        public DataSet Select_SupplyDemandByID(string sd_ID)
        {
            // Inner joins: a post is left out if its t_ID, com_ID or sort_ID has no row in
            // gq_Trade, zp_Company or gq_TradeSort.
            sql = "select s.sd_ID,s.user_ID,s.com_ID,c.com_Name,s.st_ID,s.sd_Title,s.sd_Brand,s.t_ID,t.t_Name,s.sort_ID,ts.sort_Name,s.sd_GDate,s.sd_JDate,s.sd_Key,s.sd_Content,s.sd_Photo,s.sd_Spec,s.sd_Count,s.sd_Price from gq_SupplyDemand s ,gq_Trade t,zp_Company c,gq_TradeSort ts where t.t_ID=s.t_ID and s.com_ID=c.com_ID and s.sort_ID=ts.sort_ID and s.sd_ID=@sd_ID";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@sd_ID", sd_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "gq_SupplyDemand");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 查看供求信息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <param name="st_ID"></param>
        /// <returns></returns>
        public DataSet Select_SupplyDemand(string user_ID, string st_ID)
        {
            // Uses the same joins as Select_SupplyDemandByID, but filters by owner and st_ID
            // instead of by post ID.
            sql = "select s.sd_ID,s.user_ID,s.com_ID,c.com_Name,s.st_ID,s.sd_Title,s.sd_Brand,s.t_ID,t.t_Name,s.sort_ID,ts.sort_Name,s.sd_GDate,s.sd_JDate,s.sd_Key,s.sd_Content,s.sd_Photo,s.sd_Spec,s.sd_Count,s.sd_Price from gq_SupplyDemand s ,gq_Trade t,zp_Company c,gq_TradeSort ts where t.t_ID=s.t_ID and s.com_ID=c.com_ID and s.sort_ID=ts.sort_ID and s.user_ID=@user_ID and s.st_Id=@st_ID";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            da.SelectCommand.Parameters.AddWithValue("@st_ID", st_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "gq_SupplyDemand");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// Lists one company's posts with the same joins.
        /// </summary>
        public DataSet Select_SupplyDemandByCID(string com_ID)
        {
            sql = "select s.sd_ID,s.user_ID,s.com_ID,c.com_Name,s.st_ID,s.sd_Title,s.sd_Brand,s.t_ID,t.t_Name,s.sort_ID,ts.sort_Name,s.sd_GDate,s.sd_JDate,s.sd_Key,s.sd_Content,s.sd_Photo,s.sd_Spec,s.sd_Count,s.sd_Price from gq_SupplyDemand s ,gq_Trade t,zp_Company c,gq_TradeSort ts where t.t_ID=s.t_ID and s.com_ID=c.com_ID and s.sort_ID=ts.sort_ID and s.com_ID=@com_ID";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "gq_SupplyDemand");
            da.Dispose();
            return ds;
        }

        //删除供求对应的收藏供求
        public bool Delete_SupplyDemand(string sd_ID)
        {
            bool Result = false;
            // Uses ReadCommitted with the transaction manager's default timeout. Required joins an
            // ambient transaction if the caller already has one; otherwise it starts a new one.
            TransactionOptions txOption = new TransactionOptions();
            txOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOption.Timeout = System.Transactions.TransactionManager.DefaultTimeout;
            TransactionScope txScope = new TransactionScope(System.Transactions.TransactionScopeOption.Required, txOption);
            try
            {
                string names;
                // For example, "5,8" yields names "@sd_ID0,@sd_ID1" and two parameters. The same
                // names text is reused in the second statement.
                SqlParameter[] pa = GetInParameters(sd_ID, "@sd_ID", out names);
                sql = "delete from gq_SupplyDemand where sd_ID in (" + names + ") ";
                // The affected row counts of both deletes are ignored.
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pa);
                string sql1 = "delete from gq_StowSupply where sd_ID in (" + names + ")";
                // A fresh parameter array is built because an ADO.NET SqlParameter can belong to
                // only one parameter collection at a time, and pa was already given to the first
                // command.
                SqlHelper.ExecuteNonQuery(sql1, CommandType.Text, GetInParameters(sd_ID, "@sd_ID", out names));

                // Set once both statements ran without a SqlException, even if no row matched
                // either delete.
                Result = true;
                txScope.Complete();//将整个过程作为一个整体进行提交
            }
            catch (SqlException)
            {
                // Complete was never called, so disposing the scope rolls back the work enlisted
                // in it. This includes the first delete when the second one failed.
                Result = false;
            }
            txScope.Dispose(); //释放资源


            return Result;
        }

        //将逗号分隔的ID列表转换为参数
        private static SqlParameter[] GetInParameters(string ids, string prefix, out string names)
        {
            // Splits on commas and trims each part; a null list becomes one empty entry. Each
            // parameter name gets its index as a suffix, so names stay unique within one command.
            string[] parts = (ids ?? "").Split(',');
            SqlParameter[] param = new SqlParameter[parts.Length];
            string[] keys = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                keys[i] = prefix + i;
                param[i] = new SqlParameter(keys[i], parts[i].Trim());
            }
            // names is the text placed inside in (...); the values themselves travel only as
            // parameters.
            names = string.Join(",", keys);
            return param;
        }

    }
}
