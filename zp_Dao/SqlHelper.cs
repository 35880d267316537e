/*
 * Runs SQL against one shared connection string and returns a row count, a single value or an open
 * reader. Every public method gets its command from GetCommand, which attaches the parameters and
 * opens a new connection. ExecuteNonQuery and ExecuteScalar close that connection in finally.
 * ExecuteReader leaves the connection to the reader, so callers must close every reader they
 * receive.
 */
using System.Data;
using System.Data.SqlClient;

namespace zp_Dao
{
    /// <summary>
    /// 数据访问帮助类
    /// </summary> 
    public class SqlHelper
    {
        #region 定义数据库连接字符串

        /// <summary>
        /// 数据库连接字符串<br />
        /// 将其设置为静态变量可以避免重新执行SqlConnection构造函数，节省了验证客户端连接池成员身份的开销
        /// </summary>
        private static string connectionString = GetConnectionStringDao.GetConn();

        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return connectionString;
            }
        }
        #endregion

        #region 重载ExecuteNonQuery方法
        /// <summary>
        /// 执行指定SQL命令，返回受影响的行数
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="commandtype">命令类型</param>
        /// <param name="parameters">参数数组</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string sql, CommandType commandtype, params SqlParameter[] parameters)
        {
            SqlCommand cmd = GetCommand(sql, commandtype, parameters);
            try
            {
                int rows = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's SqlParameter objects from this command, so they
                // can be added to another command. A parameter still held in one collection cannot
                // be added to a second.
                cmd.Parameters.Clear();
                return rows;
            }
            finally
            {
                // Runs on success and on exception alike, so the connection GetCommand opened gets
                // closed either way.
                cmd.Connection.Close();
            }
        }
        #endregion

        #region 获取命令对象
        private static SqlCommand GetCommand(string sql, CommandType commandtype, params SqlParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new SqlConnection(connectionString);
            cmd.CommandType = commandtype;
            cmd.CommandText = sql;

            // A null array adds no parameters; with no arguments at all the params array is empty,
            // with the same effect.
            if (parameters!=null)
            {
                foreach (SqlParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
            }

            // The connection is already open when the command is returned, so each caller is
            // responsible for closing it.
            cmd.Connection.Open();
            return cmd;
        }
        #endregion

        #region 重载ExecuteScalar方法
        /// <summary>
        /// 执行指定SQL命令，返回第一列数据
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="commandtype">命令类型</param>
        /// <param name="parameters">参数数组</param>
        /// <returns></returns>
        public static object ExecuteScalar(string sql, CommandType commandtype, params SqlParameter[] parameters)
        {
            SqlCommand cmd = GetCommand(sql, commandtype, parameters);
            try
            {
                // Returns the first column of the first row, or null when the query yields no
                // rows.
                object obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return obj;
            }
            finally
            {
                cmd.Connection.Close();
            }
        }
        #endregion

        #region 重载ExecuteReader方法
        /// <summary>
        /// 执行指定SQL命令，返回数据读取器
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="commandtype">命令类型</param>
        /// <param name="parameters">参数数组</param>
        /// <returns></returns>
        public static SqlDataReader ExecuteReader(string sql, CommandType commandtype, params SqlParameter[] parameters)
        {
            SqlCommand cmd = GetCommand(sql, commandtype, parameters);
            SqlDataReader reader;
            try
            {
                // CloseConnection ties the connection to the reader, so closing the reader closes
                // the connection.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // The connection is closed here only on failure; on success it stays open for the
                // reader.
                cmd.Connection.Close();
                throw;
            }
            cmd.Parameters.Clear();
            
            return reader;
        }
        #endregion
    }

}
