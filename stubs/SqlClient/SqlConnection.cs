// Stand-in for SQL Server's SqlConnection (System.Data.SqlClient): SQL Server can't run here, so
// this opens a SQLite database through Microsoft.Data.Sqlite. Only the members the DAOs call.
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            try
            {
                Inner.Open();
                // SQL Server lets a writer pass a reader that a DAO left open; SQLite's default
                // journal does not, its write-ahead log does.
                using (SqliteCommand wal = Inner.CreateCommand())
                {
                    wal.CommandText = "PRAGMA journal_mode=WAL";
                    wal.ExecuteNonQuery();
                }
            }
            catch (SqliteException ex)
            {
                throw new SqlException(ex);
            }
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}
