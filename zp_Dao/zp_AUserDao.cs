/*
 * Reads and writes zp_User rows and, when deleting users, also clears their rows from many
 * dependent tables. List queries fill a DataSet table named zp_User through a SqlDataAdapter built
 * on the con connection string. Single-row reads, updates and deletes go through SqlHelper with
 * named parameters. Every method overwrites the shared sql field before use, so one instance
 * should not serve two calls at once. Registration and login deal only with user_Type 2, the value
 * GetAllUser leaves out and GetManagerUser selects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using zp_Model;
using System.Transactions;
namespace zp_Dao
{
    public class zp_AUserDao
    {
        /// <summary>
        /// Scratch text that nearly every method overwrites before running its statement; its value
        /// between calls means nothing.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Read once when the instance is built; only the SqlDataAdapter queries use it, since the
        /// SqlHelper calls are not given a connection.
        /// </summary>
        string con = zp_Dao.GetConnectionStringDao.GetConn();

        #region 管理用户
        /// <summary>
        /// 查询所有类型的用户
        /// </summary>
        public DataSet GetAllUser()
        {
            // Returns every user whose type is not 2. Fill opens and closes the adapter's own
            // connection, and names the result table zp_User so it can be reached as
            // ds.Tables["zp_User"].
            sql = @"select user_ID,user_Email, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_type!=2";
            SqlDataAdapter da = new SqlDataAdapter(sql,con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 查询个人用户
        /// </summary>
        public DataSet GetPersonalUser()
        {
            // Same columns as GetAllUser, narrowed to type 0 rows.
            sql = @"select user_ID,user_Email, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_type=0 ";
            SqlDataAdapter da=new SqlDataAdapter(sql,con);            
            DataSet ds=new DataSet();
            da.Fill(ds,"zp_User");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 查询企业用户
        /// </summary>
        public DataSet GetCompanyUser()
        {
            // Same columns again, narrowed to type 1 rows.
            sql = @"select user_ID,user_Email, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_type=1 ";
            SqlDataAdapter da=new SqlDataAdapter(sql,con);
            DataSet ds=new DataSet();
            da.Fill(ds,"zp_User");
            da.Dispose();
            return ds;
        }

        public DataSet GetManagerUser()
        {
            // Unlike the other lists, user_Email is not selected, so the resulting table has no
            // such column.
            sql = @"select user_ID, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_type=2 ";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// Returns a freshly constructed zp_User, never null, when no row matches. Only User_ID and
        /// User_Name are copied, although more columns are read.
        /// </summary>
        public zp_User GetManagerUserByID(string uid)
        {
            zp_User user = new zp_User();
            sql = @"select user_ID, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_ID=@user_ID ";
            SqlDataReader read = SqlHelper.ExecuteReader(sql, CommandType.Text,new SqlParameter("@user_ID",uid));
            if (read.Read())
            {
                // Going through ToString turns a NULL column into an empty string, and
                // Convert.ToInt32 then throws FormatException.
                user.User_ID = Convert.ToInt32(read["user_ID"].ToString());
                user.User_Name = read["user_Name"].ToString();
            }
            read.Close();
            read.Dispose();
            return user;
        }

        /// <summary>
        /// Copies every column, including user_Pwd exactly as stored, into a new zp_User. With no
        /// match the caller gets the object as freshly constructed.
        /// </summary>
        public zp_Model.zp_User GetUserAllInfo(string userID)
        {
            zp_User user = new zp_User();
            sql =
            @"select user_ID,user_Email,user_IsOpen,user_Name,user_Pwd,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User where user_ID=@user_ID ";
            SqlDataReader read = SqlHelper.ExecuteReader(sql,CommandType.Text,new SqlParameter("@user_ID",userID));
            if (read.Read())
            {
                user.User_ID = Convert.ToInt32(read["user_ID"].ToString());
                user.User_Email = read["user_Email"].ToString();
                // user_IsOpen, user_Type and user_LoginNum must hold non-null integers or
                // Convert.ToInt32 throws. The two time columns are kept as text.
                user.User_IsOpen=Convert.ToInt32(read["user_IsOpen"].ToString());
                user.User_Name = read["user_Name"].ToString();
                user.User_Pwd = read["user_Pwd"].ToString();
                user.User_Type = Convert.ToInt32(read["user_Type"].ToString());
                user.User_RegistTime = read["user_RegistTime"].ToString();
                user.User_LastLoginTime = read["user_LastLoginTime"].ToString();
                user.User_LoginNum = Convert.ToInt32(read["user_LoginNum"].ToString());
            }
            read.Close();
            read.Dispose();
            return user;
        }

        /// <summary>
        /// Overwrites user_Pwd with the given text for one user. Returns false when no row changed,
        /// for example for an unknown user_ID.
        /// </summary>
        public bool ResetPassword(string user_ID,string pwd)
        {
            sql = @"update zp_User set user_Pwd=@user_Pwd where user_ID=@user_ID";
            SqlParameter[] para ={
                                    new SqlParameter("@user_Pwd",pwd),
                                    new SqlParameter("@user_ID",user_ID)
                                 };
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para) > 0;
        }

        /// <summary>
        /// Removes only the zp_User row, without the dependent-table deletes that Delete_User
        /// performs.
        /// </summary>
        public bool Delete_Manager(string user_ID)
        {
            string sql = @"delete zp_User where user_ID =@user_ID ";
            int n = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter ("@user_ID",user_ID));
            return n > 0;
        }

        /// <summary>
        /// 更新密码
        /// </summary>
        public bool User_UpdatePwd(zp_User user)
        {
            // Same statement as ResetPassword, but both values come from a zp_User, and User_ID is
            // bound as an int instead of a string.
            sql=@"update zp_User set user_Pwd=@user_Pwd where user_ID=@user_ID";
            SqlParameter[] para ={
                                    new SqlParameter("@user_ID",user.User_ID),
                                    new SqlParameter("@user_Pwd",user.User_Pwd)                                     
                                 };
            int n = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            return n > 0;
        }


        /// <summary>
        /// Takes a comma-separated id list and deletes those users plus their dependent rows under
        /// one TransactionScope. Returns true only when at least one zp_User row went and no
        /// SqlException occurred.
        /// </summary>
        public bool Delete_User(string user_ID)
        {
         //多条语句要用事务
            bool result = false;
            // ReadCommitted with the default timeout; if the work runs past that timeout, the
            // transaction is aborted.
            TransactionOptions ts = new TransactionOptions();
            ts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            ts.Timeout = TransactionManager.DefaultTimeout;
            // Connections opened while this scope is current enlist in it by default, so no delete
            // is committed until Complete runs.
            TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, ts);

            try
            {
            // The ids are spliced into the IN lists as text, so they are first reduced to
            // integers, for example " 3, x,12" becomes "3,12". If nothing survives, "in ()" is a
            // syntax error, the SqlException is caught and the method returns false.
            user_ID = SafeIdList(user_ID);
            string  sql = "delete zp_User where user_ID in (" + user_ID + ")";
            // Only this count decides the result; the later deletes may remove zero rows without
            // affecting it.
            int userRows = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete zp_UserBasicInfo where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text,new SqlParameter("@user_ID",user_ID));

            sql = "delete zp_Resume where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text,new SqlParameter("@user_ID",user_ID));

            sql = "delete zp_JobStow where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete zp_JobApply where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete zp_JobLetter where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete zp_Photo where  user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete zp_Education where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text,new SqlParameter("@user_ID",user_ID));

            sql = "delete zp_ResumeJobExperience where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete zp_ResumeLanguage where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            // zp_CompanyResume, zp_JobApply and zp_JobStow are each cleared twice, once by user_ID
            // and once by puser_ID or cuser_ID, so rows go whichever column holds the deleted id.
            sql = "delete zp_CompanyResume where puser_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete zp_Company where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text,new SqlParameter("@user_ID",user_ID));

            sql = "delete zp_ReleaseJob where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text,new SqlParameter("@user_ID",user_ID));

            sql = "delete zp_CompanyResume where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text,new SqlParameter("@user_ID",user_ID));

            sql = "delete zp_JobApply where cuser_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete zp_JobStow where cuser_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete gq_SupplyDemand where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text,new SqlParameter("@user_ID",user_ID));

            sql = "delete gq_IssueProduct where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));

            sql = "delete gq_Show where user_ID in (" + user_ID + ")";
            SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
            result = userRows > 0;
            // Reached only if every statement ran; any exception before it leaves the scope
            // uncompleted.
            scope.Complete();
            }
            catch (SqlException)
            {
                // A failed statement becomes false instead of an exception; the uncompleted scope
                // rolls back every delete when disposed.
                result = false;
            }
            // Dispose commits when Complete was called and rolls back otherwise.
            scope.Dispose();
            return result;
        }

        /// <summary>
        /// 只保留逗号分隔列表中的整数ID
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // Each part is trimmed, parsed and re-printed from the int, so "007" becomes "7".
            // Duplicates are kept, and null or input with no valid part yields an empty string.
            List<string> list = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                        list.Add(id.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// 查找非管理用户的个人名字
        /// </summary>
        public DataSet SelectPerByCon(string condition)
        {
            // Inner-joins type 0 users with zp_UserBasicInfo and matches ub_name containing the
            // text anywhere; users without a basic-info row never appear.
            sql = @"select zp_User.user_ID,b.ub_name, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User,zp_UserBasicInfo b where user_type=0 and b.user_ID=zp_User.user_ID and b.ub_name like @condition ";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            // The wildcards are added on the client, so % or _ in the input also act as wildcards.
            // A null or empty condition becomes "%%" and matches every non-null name.
            da.SelectCommand.Parameters.AddWithValue("@condition", "%" + condition + "%");
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 查找非管理用户的公司名字
        /// </summary>
        public DataSet SelectComByCon(string condition)
        {
            // Same search against zp_Company.com_name for type 1 users; users without a company
            // row never appear.
            sql = @"select zp_User.user_ID,c.com_name, user_Name,user_Type,user_RegistTime,user_LastLoginTime,user_LoginNum from zp_User,zp_Company c where user_type=1 and c.user_ID=zp_User.user_ID and c.com_name like @condition";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddWithValue("@condition", "%" + condition + "%");
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }

        #endregion

        #region 登录注册

        public bool User_Register(zp_User user)
        {
            // Always inserts user_Type 2, whatever User_Type the caller set, and stores User_Pwd
            // as given. Nothing here rejects a duplicate name; User_Repeat performs that check.
            sql = @"insert into zp_User(user_Name,user_Pwd,user_Type,user_RegistTime) values(@user_Name,@user_Pwd,@user_Type,@user_RegistTime)";
            SqlParameter[] para ={
                                    new SqlParameter("@user_Name",user.User_Name),
                                    new SqlParameter("@user_Pwd",user.User_Pwd),
                                    new SqlParameter("@user_RegistTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                    new SqlParameter("@user_Type",2)                                    
                                 };
            int n = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            return n > 0;
        }

        /// <summary>
        /// Matches name and password exactly against type 2 rows only. On no match the returned
        /// zp_User is the freshly constructed one, so failure shows as untouched properties.
        /// </summary>
        public zp_User User_Login(zp_User u)
        {
            zp_User user = new zp_User();
            sql = @"select top 1 user_ID,user_Name,user_Type from zp_User where user_Name=@user_Name and user_Pwd=@user_Pwd and user_Type=2";
            SqlParameter[] para ={
                                    new SqlParameter("@user_Name",u.User_Name),
                                    new SqlParameter("@user_Pwd",u.User_Pwd)
                                 };

            SqlDataReader read = SqlHelper.ExecuteReader(sql, System.Data.CommandType.Text, para);
            if (read.Read())
            {
                user.User_ID = Convert.ToInt32(read["user_ID"].ToString());
                user.User_Name = read["user_Name"].ToString();
                user.User_Type = Convert.ToInt32(read["user_Type"].ToString());
            }
            read.Close();
            read.Dispose();
            return user;
        }

        public bool Update_Login(string user_ID)
        {
            // The increment happens inside the database in the same statement as the timestamp. A
            // NULL user_LoginNum stays NULL, because NULL + 1 is NULL.
            string sql = @"update zp_User set user_LastLoginTime=@user_LastLoginTime,user_LoginNum=user_LoginNum+1 where user_ID=@user_ID";
            SqlParameter[] para ={
                                    new SqlParameter("@user_ID", user_ID),
                                    new SqlParameter("@user_LastLoginTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                 };

            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, para) > 0;
        }

        //检查注册用户名是否重复
        public bool User_Repeat(string name)
        {
            // True when any row of any type already uses the name.
            sql = @"select user_ID from zp_User where user_Name=@user_Name";

            SqlDataReader read= SqlHelper.ExecuteReader(sql,CommandType.Text,new SqlParameter("@user_Name",name));
            if (read.Read())
            {
                read.Close();
                read.Dispose();
                return true;
            }
            else
            {
                read.Close();
                read.Dispose();
                return false;
            }
        }

        
        #endregion


        /// <summary>
        /// 查询原密码是否正确
        /// </summary>
        public bool SelectOldPwd(string pwd, string id)
        {
            // True only when the database finds a row with this user_ID whose user_Pwd equals the
            // given text.
            bool result = false;
            sql = "select user_Name from zp_User where user_Pwd=@user_Pwd and user_ID=@user_ID";
            SqlParameter[] para ={
                                    new SqlParameter("@user_Pwd",pwd),
                                    new SqlParameter("@user_ID",id)
                                 };

            SqlDataReader read = SqlHelper.ExecuteReader(sql, CommandType.Text, para);
            if (read.Read())
            { result = true; }
            read.Close();
            read.Dispose();
            return result;
        }
    }
}
