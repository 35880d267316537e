// Stand-in for SQL Server's SqlDataAdapter (System.Data.SqlClient): built from a SQL text and a
// connection string, it fills a DataSet's table from SQLite.
namespace System.Data.SqlClient
{
    public sealed class SqlDataAdapter : IDisposable
    {
        private readonly string connectionString;
        private readonly SqlCommand selectCommand = new SqlCommand();

        public SqlDataAdapter(string selectCommandText, string selectConnectionString)
        {
            selectCommand.CommandText = selectCommandText;
            connectionString = selectConnectionString;
        }

        public SqlCommand SelectCommand
        {
            get { return selectCommand; }
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                selectCommand.Connection = connection;
                using (SqlDataReader reader = selectCommand.ExecuteReader(CommandBehavior.Default))
                {
                    DataTable table = dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable);
                    return reader.Fill(table);
                }
            }
        }

        /// <summary>
        /// Empty in this stub, unlike SqlDataAdapter, which as a Component raises its Disposed
        /// event when disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
