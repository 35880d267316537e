// Part of SQL Server's stand-in (System.Data.SqlClient): turns the few T-SQL forms that the DAOs
// and the schema use, and that SQLite reads otherwise, into SQLite's.
using System.Text.RegularExpressions;

namespace System.Data.SqlClient
{
    internal static class TSql
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase;
        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s", Options);
        private static readonly Regex Len = new Regex(@"\blen\s*\(", Options);
        private static readonly Regex DeleteWhere = new Regex(@"\bdelete\s+(?!from\b)(\w+)\s+where\b", Options);
        private static readonly Regex Identity = new Regex(@"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s+primary\s+key\b", Options);
        private static readonly Regex NumberThenWord = new Regex(@"(?<![\w@.])(\d+)(?=[A-Za-z_])");
        private static readonly Regex EmptyIn = new Regex(@"\bin\s*\(\s*\)", Options);
        private static readonly Regex ColumnPlusParameter = new Regex(@"(\w+)\s*\+\s*(@\w+)");

        internal static string ToSqlite(string sql, SqlParameterCollection parameters)
        {
            // T-SQL refuses an empty IN list, where SQLite would read it as false.
            if (EmptyIn.IsMatch(sql))
            {
                throw new SqlException(new InvalidOperationException("Incorrect syntax near ')'."));
            }
            // "select top N ..." -> "select ... limit N"
            Match top = Top.Match(sql);
            if (top.Success)
            {
                sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
            }
            sql = Len.Replace(sql, "length(");
            sql = DeleteWhere.Replace(sql, "delete from $1 where");
            sql = Identity.Replace(sql, "integer primary key autoincrement");
            // T-SQL ends a number where a word begins ("=3order by"); SQLite wants a space.
            sql = NumberThenWord.Replace(sql, "$1 ");
            // SQL Server's + joins a string column and a string; SQLite's would add numbers.
            return ColumnPlusParameter.Replace(sql, m => IsString(parameters, m.Groups[2].Value) ? m.Groups[1].Value + "||" + m.Groups[2].Value : m.Value);
        }

        private static bool IsString(SqlParameterCollection parameters, string name)
        {
            SqlParameter parameter = parameters.Find(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase));
            return parameter != null && parameter.Value is string;
        }
    }
}
