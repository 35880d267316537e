/*
 * Builds an empty database and then registers and logs in one job seeker to show the user business
 * layer at work. CreateFreshDatabase must run first, because it deletes whatever file the
 * connection string names and replays zp_Schema.sql. Main then passes the same zp_User object to
 * User_Register and to User_Login, so login uses the name and password just stored.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using zp_Biz;
using zp_Dao;
using zp_Model;

namespace zp_Example
{
    /// <summary>
    /// 示例：新建数据库，注册一个用户并登录
    /// </summary>
    public class Program
    {
        static void Main()
        {
            CreateFreshDatabase();

            zp_UserBiz userBiz = new zp_UserBiz();
            zp_User user = new zp_User();
            user.User_Name = "zhangsan";
            user.User_Pwd = "123456";
            user.User_Email = "zhangsan@example.com";
            user.User_Type = 0;
            Console.WriteLine("注册: " + userBiz.User_Register(user));

            zp_User login = userBiz.User_Login(user);
            Console.WriteLine("登录: user_ID=" + login.User_ID + ", user_Name=" + login.User_Name);
        }

        /// <summary>
        /// 删除conStr所指的数据库文件，再用zp_Schema.sql建一个新的
        /// </summary>
        public static void CreateFreshDatabase()
        {
            DbConnectionStringBuilder conStr = new DbConnectionStringBuilder();
            conStr.ConnectionString = GetConnectionStringDao.GetConn();
            // The file path comes from the connection string's Data Source key, so the example
            // clears whatever database the application is configured to use.
            string file = conStr["Data Source"].ToString();
            // SQLite keeps a database's write-ahead log and shared memory beside it in files
            // ending in -wal and -shm. They are deleted with the main file so that stale pages
            // cannot be applied to the new database. File.Delete does not throw when a file is
            // absent.
            foreach (string part in new string[] { "", "-wal", "-shm" })
            {
                File.Delete(file + part);
            }
            // The schema script is read from the output directory, so zp_Schema.sql must be copied
            // there at build time.
            SqlHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "zp_Schema.sql")), CommandType.Text);
        }
    }
}
