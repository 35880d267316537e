using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Dao;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zp_Tests
{
    /// <summary>
    /// Each test starts from a fresh database, made from the schema script.
    /// </summary>
    public abstract class DbTest
    {
        protected DbTest()
        {
            zp_Example.Program.CreateFreshDatabase();
        }

        /// <summary>
        /// Inserts one row, its values bound as parameters.
        /// </summary>
        protected static void Insert(string table, string columns, params object[] values)
        {
            List<string> names = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            for (int i = 0; i < values.Length; i++)
            {
                names.Add("@p" + i);
                parameters.Add(new SqlParameter("@p" + i, values[i]));
            }
            SqlHelper.ExecuteNonQuery("insert into " + table + "(" + columns + ") values(" + string.Join(",", names) + ")", CommandType.Text, parameters.ToArray());
        }

        /// <summary>
        /// The first column of the first row of a query, as text.
        /// </summary>
        protected static string Scalar(string sql, params SqlParameter[] parameters)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar(sql, CommandType.Text, parameters));
        }

        protected static int Rows(DataSet ds)
        {
            return ds.Tables[0].Rows.Count;
        }
    }
}
