// Stand-in for SQL Server's SqlDataReader (System.Data.SqlClient): reads SQLite's rows, finding
// columns by name without regard to case, as SqlDataReader does.
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;
        private readonly SqlConnection connection;

        internal SqlDataReader(SqliteDataReader inner, SqlConnection connection)
        {
            this.inner = inner;
            this.connection = connection;
        }

        public bool HasRows
        {
            get { return inner.HasRows; }
        }

        public object this[string name]
        {
            get
            {
                for (int i = 0; i < inner.FieldCount; i++)
                {
                    if (string.Equals(inner.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    {
                        return inner.GetValue(i);
                    }
                }
                throw new IndexOutOfRangeException(name);
            }
        }

        public bool Read()
        {
            return SqlCommand.Run(inner.Read);
        }

        /// <summary>
        /// Adds the rows to table; a column name met twice gets a number, as SqlDataAdapter does.
        /// </summary>
        internal int Fill(DataTable table)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < inner.FieldCount; i++)
            {
                string name = inner.GetName(i);
                for (int n = 1; names.Contains(name); n++)
                {
                    name = inner.GetName(i) + n;
                }
                names.Add(name);
                if (!table.Columns.Contains(name))
                {
                    // Every column is typed object in this stub. SqlDataAdapter gives each column
                    // the CLR type of its data, such as int or string.
                    table.Columns.Add(name, typeof(object));
                }
            }
            int rows = 0;
            while (Read())
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < names.Count; i++)
                {
                    row[names[i]] = inner.GetValue(i);
                }
                table.Rows.Add(row);
                rows++;
            }
            return rows;
        }

        public void Close()
        {
            inner.Dispose();
            if (connection != null)
            {
                connection.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
