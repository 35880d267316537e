/*
 * Stores and reads product supply-and-demand rows in the gq_IssueProduct table through ADO.NET.
 * The insert, the update and the single delete send parameterized SQL through SqlHelper and report
 * success as an affected-row count above zero. The four lookups fill a DataSet with
 * SqlDataAdapter, using the connection string held in con. Every lookup joins the company, trade,
 * trade-sort and catena tables so their names come back beside the ids. The batch delete runs two
 * statements inside one TransactionScope, so rows in gq_IssueProduct and gq_StowProduct are
 * removed together or not at all.
 */
using System;
using System.Linq;
using zp_Model;
using System.Data.SqlClient;
using System.Data;
using System.Transactions;

namespace zp_Dao
{
    /// <summary>
    /// 产品供求信息操作
    /// </summary>
    public class gq_IssueProductDao
    {
        /// <summary>
        /// Connection string read once when the instance is built; only the SqlDataAdapter lookups
        /// use it, since the SqlHelper calls here take no connection argument.
        /// </summary>
        string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// Scratch SQL text shared by all methods; each method assigns it before running, so
        /// nothing carries over from one call to the next.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// 发布产品供求信息
        /// </summary>
        /// <param name="ip">Ip_Title,ip_Key,ip_Spec,ip_Brand,trade,ip_Content,ip_Photo,ip_FDate</param>
        /// <returns></returns>
        public  bool Insert_IssueProduct(gq_IssueProduct ip)
        {
            int i = 0;
            // The column list and the values list must stay in the same order, and every
            // placeholder needs a matching entry in paras below; ip_ID is not supplied by this
            // insert.
            sql = @"insert into gq_IssueProduct(user_ID,com_ID,ip_Title,ip_Key,ip_Spec,ip_Brand,ip_Address,t_ID,sort_ID,
ip_Content,ip_Photo,ip_Count,ip_Price,c_ID,ip_FDate) values 
(@user_ID,@com_ID,@ip_Title,@ip_Key,@ip_Spec,@ip_Brand,@ip_Address,@t_ID,@sort_ID,@ip_Content,@ip_Photo,@ip_Count,@ip_Price,@c_ID,@ip_FDate)";
            SqlParameter[] paras ={ 
                                      new SqlParameter("@user_ID",ip.User_ID),
                                      new SqlParameter("@com_ID",ip.Com_ID),
                                      new SqlParameter("@ip_Title",ip.Ip_Title),
                                      new SqlParameter("@ip_Key",ip.Ip_Key),
                                      new SqlParameter("@ip_Spec",ip.Ip_Spec),
                                      new SqlParameter("@ip_Brand",ip.Ip_Brand),
                                      new SqlParameter("@ip_Address",ip.Ip_Address),
                                      new SqlParameter("@t_ID",ip.T_ID),
                                      new SqlParameter("@sort_ID",ip.Sort_ID),
                                      new SqlParameter("@ip_Content",ip.Ip_Content),
                                      new SqlParameter("@ip_Photo",ip.Ip_Photo),
                                      new SqlParameter("@ip_Count",ip.Ip_Count),
                                      new SqlParameter("@ip_Price",ip.Ip_Price),
                                      new SqlParameter("@c_ID",ip.C_ID),
                                      new SqlParameter("@ip_FDate",ip.Ip_FDate)
                                  };

            i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            // Any positive affected-row count counts as success.
            return i > 0;
        }

        /// <summary>
        /// 修改产品供求信息
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public bool Update_IssueProduct(gq_IssueProduct ip)
        {
            int i = 0;

            // Matching on both ip_ID and user_ID means only the posting user's own row changes: a
            // wrong id, or an id belonging to another user, matches nothing and the method returns
            // false. user_ID is used only for matching and com_ID is not touched.
            sql = @"update gq_IssueProduct set ip_Title=@ip_Title,ip_Key=@ip_Key,ip_Spec=@ip_Spec,ip_Brand=@ip_Brand,ip_Address=@ip_Address,
t_ID=@t_ID,sort_ID=@sort_ID,ip_Content=@ip_Content,ip_Photo=@ip_Photo,ip_Count=@ip_Count,ip_Price=@ip_Price,
c_ID=@c_ID,ip_FDate=@ip_FDate where ip_ID=@ip_ID and user_ID=@user_ID";
            // SqlClient binds parameters by name, not position, so @user_ID and @ip_ID can sit at
            // the end of the array.
            SqlParameter[] paras = {
                                       new SqlParameter("@ip_Title",ip.Ip_Title),
                                       new SqlParameter("@ip_Key",ip.Ip_Key),
                                       new SqlParameter("@ip_Spec",ip.Ip_Spec),
                                       new SqlParameter("@ip_Brand",ip.Ip_Brand),
                                       new SqlParameter("@ip_Address",ip.Ip_Address),
                                       new SqlParameter("@t_ID",ip.T_ID),
                                       new SqlParameter("@sort_ID",ip.Sort_ID),
                                       new SqlParameter("@ip_Content",ip.Ip_Content),
                                       new SqlParameter("@ip_Photo",ip.Ip_Photo),
                                       new SqlParameter("@ip_Count",ip.Ip_Count),
                                       new SqlParameter("@ip_Price",ip.Ip_Price),
                                       new SqlParameter("@c_ID",ip.C_ID),
                                       new SqlParameter("@ip_FDate",ip.Ip_FDate),
                                       new SqlParameter("@user_ID",ip.User_ID),
                                       new SqlParameter("@ip_ID",ip.Ip_ID)
                                   };
            i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, paras);
            return i > 0;
        }

        /// <summary>
        /// 删除供求信息
        /// </summary>
        /// <param name="ip_ID"></param>
        /// <returns></returns>
        public bool Delete_IssueProductByID(string ip_ID)
        {
            int i = 0;
            // Touches gq_IssueProduct alone; the comma-list variant Delete_IssueProduct also
            // clears gq_StowProduct inside a transaction.
            sql = "delete from gq_IssueProduct where ip_ID=@ip_ID";
            SqlParameter[] para = { new SqlParameter("@ip_ID", ip_ID) };
            i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            return i>0;
        }

        /// <summary>
        /// 根据编号查询供求信息
        /// </summary>
        /// <param name="ip_ID"></param>
        /// <returns></returns>
        public DataSet Select_IssueProductByID(string ip_ID)
        {
            // The comma-separated FROM with join conditions in WHERE acts as inner joins, so a
            // posting whose com_ID, t_ID, sort_ID or c_ID has no match in its lookup table is left
            // out even when ip_ID matches.
            sql = @"select ip_ID,gq_IssueProduct.user_ID,gq_IssueProduct.com_ID,c.com_Name,ip_Title,ip_Key,ip_Spec,ip_Brand,ip_Address,
            gq_IssueProduct.t_ID,t.t_Name,gq_IssueProduct.sort_ID,so.sort_Name,ip_Content,ip_Photo,ip_Count,ip_Price,gq_IssueProduct.c_ID,ca.c_Name,ip_FDate
            from gq_IssueProduct ,zp_company c,gq_Trade t ,gq_Tradesort so,gq_Catena ca where gq_IssueProduct.com_ID=c.com_ID and ip_ID=@ip_ID
            and gq_IssueProduct.t_ID=t.t_Id and gq_IssueProduct.sort_ID=so.sort_ID and gq_IssueProduct.c_ID=ca.c_ID";
            // Fill opens the connection itself and closes it again because it was closed on entry;
            // the filled table is named gq_IssueProduct and is empty when nothing matches.
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@ip_ID", ip_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "gq_IssueProduct");
            da.Dispose();
            return ds;
        
        }

        /// <summary>
        /// 根据用户编号查询供求信息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet Select_SupplyDemand(string user_ID)
        {
            // Same projection and joins as Select_IssueProductByID, filtered by the posting user
            // instead of the posting id, so it can return many rows.
            sql = @"select ip_ID,gq_IssueProduct.user_ID,gq_IssueProduct.com_ID,c.com_Name,ip_Title,ip_Key,ip_Spec,ip_Brand,ip_Address,
            gq_IssueProduct.t_ID,t.t_Name,gq_IssueProduct.sort_ID,so.sort_Name,ip_Content,ip_Photo,ip_Count,ip_Price,gq_IssueProduct.c_ID,ca.c_Name,ip_FDate
            from gq_IssueProduct ,zp_company c,gq_Trade t ,gq_Tradesort so,gq_Catena ca where gq_IssueProduct.com_ID=c.com_ID and 
            gq_IssueProduct.t_ID=t.t_Id and gq_IssueProduct.sort_ID=so.sort_ID and gq_IssueProduct.c_ID=ca.c_ID and gq_IssueProduct.user_ID=@user_ID";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "gq_IssueProduct");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 根据企业编号查询供求信息
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public DataSet Select_IssueProductByCID(string com_ID)
        {
            // Same query shape filtered by company; gq_IssueProduct.com_ID is qualified because
            // zp_company also has a com_ID column.
            sql = @"select ip_ID,gq_IssueProduct.user_ID,gq_IssueProduct.com_ID,c.com_Name,ip_Title,ip_Key,ip_Spec,ip_Brand,ip_Address,
            gq_IssueProduct.t_ID,t.t_Name,gq_IssueProduct.sort_ID,so.sort_Name,ip_Content,ip_Photo,ip_Count,ip_Price,gq_IssueProduct.c_ID,ca.c_Name,ip_FDate
            from gq_IssueProduct ,zp_company c,gq_Trade t ,gq_Tradesort so,gq_Catena ca where gq_IssueProduct.com_ID=c.com_ID and gq_IssueProduct.com_ID=@com_ID
            and gq_IssueProduct.t_ID=t.t_Id and gq_IssueProduct.sort_ID=so.sort_ID and gq_IssueProduct.c_ID=ca.c_ID";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@com_ID", com_ID);
            DataSet ds = new DataSet();
            da.Fill(ds, "gq_IssueProduct");
            da.Dispose();
            return ds;

        }

        /// <summary>
        ///  根据产品标题查询供求信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataSet Select_IssueProductByKey(string key)
        {
            sql = @"select ip_ID,gq_IssueProduct.user_ID,gq_IssueProduct.com_ID,c.com_Name,ip_Title,ip_Key,ip_Spec,ip_Brand,ip_Address,
            gq_IssueProduct.t_ID,t.t_Name,gq_IssueProduct.sort_ID,so.sort_Name,ip_Content,ip_Photo,ip_Count,ip_Price,gq_IssueProduct.c_ID,ca.c_Name,ip_FDate
            from gq_IssueProduct ,zp_company c,gq_Trade t ,gq_Tradesort so,gq_Catena ca where gq_IssueProduct.com_ID=c.com_ID 
             and gq_IssueProduct.t_ID=t.t_Id and gq_IssueProduct.sort_ID=so.sort_ID and gq_IssueProduct.c_ID=ca.c_ID and ip_Title like @key";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            // The search text is wrapped in % on both sides, so it matches anywhere in ip_Title:
            // key "pump" becomes "%pump%". A null key concatenates to "%%" and matches every
            // non-null title, and %, _ or [ typed inside key keep their LIKE meaning.
            da.SelectCommand.Parameters.AddWithValue("@key", "%"+key+"%");
            DataSet ds = new DataSet();
            da.Fill(ds, "gq_IssueProduct");
            da.Dispose();
            return ds;

        }

        /// <summary>
        /// 删除多条供求信息
        /// </summary>
        /// <param name="ip_ID"></param>
        /// <returns></returns>
        public bool Delete_IssueProduct(string ip_ID)
        {
            // Stays false unless both deletes finish; also false when a SqlException is caught.
            bool result = false;
            TransactionOptions transactionOption = new TransactionOptions();
            transactionOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOption.Timeout = TransactionManager.DefaultTimeout;
            // Required joins an ambient transaction if one exists or starts a new one, at
            // ReadCommitted with the default timeout; connections opened inside the scope enlist
            // in it by default, which ties the two deletes together.
            TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, transactionOption);
            try
            {
                // Splits a comma list and drops empty pieces: "3, 7,,9" gives "3", " 7" and "9",
                // trimmed below to 3, 7 and 9. A null argument becomes an empty list.
                string[] ids = (ip_ID ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string inList = "";
                // Two arrays with identical names and values, because a SqlParameter can belong to
                // only one parameter collection at a time and each delete needs its own set.
                SqlParameter[] para1 = new SqlParameter[ids.Length];
                SqlParameter[] para = new SqlParameter[ids.Length];
                for (int n = 0; n < ids.Length; n++)
                {
                    // Builds numbered placeholders so the ids stay parameters: for three ids
                    // inList ends as "@ip_ID0,@ip_ID1,@ip_ID2". With no ids the list stays empty
                    // and the statement becomes "in ()", which SQL Server rejects as invalid
                    // syntax.
                    inList += (n > 0 ? "," : "") + "@ip_ID" + n;
                    para1[n] = new SqlParameter("@ip_ID" + n, ids[n].Trim());
                    para[n] = new SqlParameter("@ip_ID" + n, ids[n].Trim());
                }
                // Only placeholder names are concatenated into the SQL text; the id values travel
                // as parameters.
                sql = "delete from gq_IssueProduct where ip_ID in (" + inList + ") ";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para1);
                sql = "delete from gq_StowProduct where ip_ID in (" + inList + ")";
                SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para);
                result = true;
                // Marks the scope to commit when it is disposed; reached only when neither delete
                // threw.
                ts.Complete();
            }
            catch (SqlException)
            {
                result = false;
            }
            // Disposing without Complete rolls the transaction back, so a SqlException from the
            // second delete also undoes the first.
            ts.Dispose();
            return result;
        }
    }
}
