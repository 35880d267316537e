/*
 * Reads and writes rows of gq_StowProduct. It can delete rows by a comma-separated sp_ID list,
 * insert one row from a gq_StowProduct model, list a user's rows joined with gq_IssueProduct and
 * zp_Company, test whether a user_ID/ip_ID pair already has a row, and refresh a row's sp_Date.
 * Writes and the existence test go through SqlHelper, while the listing opens its own
 * SqlDataAdapter on the connection string held in con. Every method overwrites the shared sql
 * field just before running it, so the field only holds the text of the latest call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;

namespace zp_Dao
{
    public class gq_StowProductDao
    {
        private string sql = "";
        /// <summary>
        /// Read once when the object is constructed; only Select_StowProduct uses it, since the
        /// other methods go through SqlHelper.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();


        /// <summary>
        /// 删除我的求职收藏夹信息
        /// </summary>
        /// <param name="sp_ID"></param>
        /// <returns></returns>
        public bool Delete_StowProduct(string sp_ID)
        {
            int Result = 0;
            // A null sp_ID is treated as empty, which still splits into one element, so the IN
            // list always has at least one placeholder; e.g. "3, 7" binds @sp_ID0='3' and
            // @sp_ID1='7'.
            string[] ids = (sp_ID ?? "").Split(',');
            string[] names = new string[ids.Length];

            //参数列表
            SqlParameter[] cmdParams = new SqlParameter[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                // Each id gets its own placeholder, so only generated names are joined into the
                // SQL text and the id values themselves travel as parameters.
                names[i] = "@sp_ID" + i;
                cmdParams[i] = new SqlParameter(names[i], ids[i].Trim());
            }
            sql = "delete from gq_StowProduct where sp_ID in (" + string.Join(",", names) + ") ";
            //sql语句
            Result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParams);
            // True when at least one row was deleted; a list in which no id matches gives false.
            return Result > 0;
        }

        /// <summary>
        /// 插入求职收藏夹数据
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public bool Insert_StowProduct(gq_StowProduct sp)
        {
            int Result = 0;
            sql = " insert into gq_StowProduct(user_ID,com_ID,user_SID,com_SID,ip_ID,sp_Date)" +
                     "values(@user_ID,@com_ID,@user_SID,@com_SID,@ip_ID,@sp_Date) ";
            //参数列表
            SqlParameter[] cmdParams =
			{ 
					new SqlParameter("@user_ID", sp.User_ID),          
					new SqlParameter("@com_ID", sp.Com_ID),  
					new SqlParameter("@user_SID", sp.User_SID),        
					new SqlParameter("@com_SID", sp.Com_SID),   
					new SqlParameter("@ip_ID", sp.Ip_ID),
                    new SqlParameter("@sp_Date", sp.Sp_Date)
			};
            //sql 语句
            Result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParams);
            return Result > 0;
        }

        /// <summary>
        /// 获取求职收藏夹数据
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet Select_StowProduct(string user_ID)
        {
            // The comma joins are inner joins on com_SID=c.com_ID and ip_ID=ip.ip_ID, so a row
            // whose com_SID or ip_ID has no match in those tables is left out of the result.
            sql = "select sp_ID,gq_StowProduct.user_ID,gq_StowProduct.com_ID,user_SID,com_SID,c.com_Name,gq_StowProduct.ip_ID,ip.ip_Title,sp_Date from gq_StowProduct ,gq_IssueProduct ip,zp_Company c where gq_StowProduct.user_ID=@user_ID and gq_StowProduct.com_SID=c.com_ID and gq_StowProduct.ip_ID=ip.ip_ID";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            sda.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);

            DataSet MyList = new DataSet();
            // Fill opens and closes the connection itself; callers read the result from the table
            // named "gq_StowProduct".
            sda.Fill(MyList, "gq_StowProduct");
            sda.Dispose();

            return MyList;
        }

        /// <summary>
        /// 判断是否存在该求职信息
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public bool IsExistStowProduct(gq_StowProduct sp)
        {
            sql = "select sp_ID from gq_StowProduct where user_ID=@user_ID and ip_ID=@ip_ID";
            //参数对象..
            SqlParameter[] cmdParams = 
				{ 
					new SqlParameter("@user_ID", sp.User_ID),          
					new SqlParameter("@ip_ID", sp.Ip_ID)         
				};
            //执行sql语句
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, cmdParams);
            // Only the first matching row is examined.
            if (dr.Read())
            {
                //判断是否已经存在该信息
                if (Convert.ToInt32(dr["sp_ID"].ToString()) != 0)
                {
                    // The reader is not in a using block, so it is closed and disposed by hand on
                    // each return path.
                    dr.Close();
                    dr.Dispose();
                    return true;
                }

            }
            dr.Close();
            dr.Dispose();
            return false;
        }

        /// <summary>
        /// 更新求职收藏夹信息
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public bool Update_StowProduct(gq_StowProduct sp)
        {
            int Result = 0;
            // sp_Date is set to the current local time of this process, not to sp.Sp_Date, and the
            // user_ID condition means a row is only touched when it belongs to that user.
            sql = "update gq_StowProduct set sp_Date=@sp_Date where user_ID=@user_ID and sp_ID=@sp_ID";

            //参数列表
            SqlParameter[] cmdParams =
				{
                        new SqlParameter("@sp_Date", DateTime.Now),           
                        new SqlParameter("@user_ID", sp.User_ID),    
                        new SqlParameter("@sp_ID", sp.Sp_ID)         
				};
            //执行
            Result = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, cmdParams);
            // False when no row matches both sp_ID and user_ID.
            return Result > 0;
        }
    }
}
