// Stand-in for SQL Server's SqlCommand (System.Data.SqlClient): turns the command's T-SQL into
// SQLite's (TSql.ToSqlite), binds its parameters and runs it through Microsoft.Data.Sqlite.
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand
    {
        private readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlConnection Connection { get; set; }

        /// <summary>
        /// CommandType is stored but never read in this stub, so StoredProcedure text runs as plain
        /// SQL. SqlClient instead calls the procedure with that name.
        /// </summary>
        public CommandType CommandType { get; set; }

        public string CommandText { get; set; }

        public SqlParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return Run(command.ExecuteNonQuery);
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return Run(command.ExecuteScalar);
            }
        }

        public SqlDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteDataReader reader = Run(ToSqlite().ExecuteReader);
            return new SqlDataReader(reader, behavior == CommandBehavior.CloseConnection ? Connection : null);
        }

        private SqliteCommand ToSqlite()
        {
            SqliteCommand command = Connection.Inner.CreateCommand();
            command.CommandText = TSql.ToSqlite(CommandText, parameters);
            foreach (SqlParameter parameter in parameters)
            {
                if (!string.IsNullOrEmpty(parameter.ParameterName))
                {
                    command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
                }
            }
            return command;
        }

        internal static T Run<T>(Func<T> execute)
        {
            try
            {
                return execute();
            }
            catch (SqliteException ex)
            {
                throw new SqlException(ex);
            }
        }
    }
}
