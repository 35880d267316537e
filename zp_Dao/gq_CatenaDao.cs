/*
 * Data access for a user's product categories in gq_Catena: add, rename, delete, list by user, and
 * test whether a name already exists for a user and company. Writes and the existence check go
 * through SqlHelper with parameters, while the list is filled through a SqlDataAdapter on the
 * connection string read when the object is created. Insert does no duplicate check itself, so
 * callers that need unique names call IsExistName first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
using System.Transactions;

namespace zp_Dao
{
    public class gq_CatenaDao
    {
        //------------------------------------------公共变量---------------------------------------
        private string sql = "";
        /// <summary>
        /// Read once when the DAO is constructed; only Select_Catena uses it directly, and every
        /// method reassigns sql before use.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 添加一个分类
        /// </summary>
        /// <param name="c">分类</param>
        /// <returns></returns>
        public bool Insert_Catena(gq_Catena c)
        {
            int count = 0;
            sql = "insert into gq_Catena(user_ID,com_ID,c_Name) values(@user_ID,@com_ID,@c_Name)";
            SqlParameter[] prams = 
                {
                  new SqlParameter("@user_ID",c.User_ID),
                  new SqlParameter("@com_ID",c.Com_ID),
                  new SqlParameter("@c_Name",c.C_Name)
                };
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            // True when at least one row was inserted.
            return count > 0;
        }

        /// <summary>
        /// 修改一个分类
        /// </summary>
        /// <param name="c">分类</param>
        /// <returns></returns>
        public bool Update_Catena(gq_Catena c)
        {
            int count = 0;
            // Matching user_ID as well as c_ID means a rename for the wrong owner affects no rows
            // and returns false.
            sql = "update gq_Catena set c_Name=@c_Name where c_ID=@c_ID and user_ID=@user_ID";
            SqlParameter[] prams = 
                {
                  new SqlParameter("@c_Name",c.C_Name),
                  new SqlParameter("@c_ID",c.C_ID),
                  new SqlParameter("@user_ID",c.User_ID)
                };
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, prams);
            return count > 0;
        }

        /// <summary>
        /// 删除一个分类
        /// </summary>
        /// <param name="c_ID">分类ID</param>
        /// <returns></returns>
        public bool Delete_Catena(string c_ID)
        {
            int count = 0;
            // Deletes by id alone, without checking the owner.
            sql = "delete from gq_Catena where c_ID=@c_ID";
            SqlParameter c = new SqlParameter("@c_ID", c_ID);
            count = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, c);
            return count > 0;
        }

        /// <summary>
        /// 根据用户ID取得所有的分类
        /// </summary>
        /// <param name="user_ID">用户ID</param>
        /// <returns></returns>
        public DataSet Select_Catena(string user_ID)
        {
            // Returns a DataSet with one table named gq_Catena; a user with no categories gets
            // that table with no rows.
            sql = "select c_id,user_ID,com_ID,c_Name from gq_Catena where user_ID=@user_ID ";
            SqlDataAdapter dapter = new SqlDataAdapter(sql, con);
            dapter.SelectCommand.Parameters.AddWithValue("@user_ID", user_ID);
            DataSet ds = new DataSet();
            dapter.Fill(ds, "gq_Catena");
            dapter.Dispose();
            return ds;
        }
        
        /// <summary>
        /// 判断是否存在该分类
        /// </summary>
        /// <param name="c">分类</param>
        /// <returns></returns>
        public bool IsExistName(gq_Catena c)
        {
            // The name must match exactly for the same user and company; the same name under
            // another company does not count.
            sql = "select c_id from gq_Catena where user_ID=@user_ID and com_ID=@com_ID and c_Name=@c_Name";
            SqlParameter[] prams = 
                {
                  new SqlParameter("@user_ID",c.User_ID),
                  new SqlParameter("@com_ID",c.Com_ID),
                  new SqlParameter("@c_Name",c.C_Name)
                };
            SqlDataReader dr = SqlHelper.ExecuteReader(sql, CommandType.Text, prams);
            if (dr.Read())
            {
                // A row whose c_id is 0 counts as not found; the reader is closed on both return
                // paths.
                if (Convert.ToInt32(dr["c_id"].ToString()) != 0)
                {
                    dr.Close();
                    dr.Dispose();
                    return true;
                }
            }
            dr.Close();
            dr.Dispose();
            return false;
        }
    }
}
