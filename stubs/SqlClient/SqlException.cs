// Stand-in for SQL Server's SqlException (System.Data.SqlClient): carries SQLite's errors, so the
// DAOs' catch blocks see a database error as they would on SQL Server.
using System.Data.Common;

namespace System.Data.SqlClient
{
    public sealed class SqlException : DbException
    {
        internal SqlException(Exception inner) : base(inner.Message, inner)
        {
        }
    }
}
