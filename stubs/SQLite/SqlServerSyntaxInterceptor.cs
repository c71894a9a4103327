// Stand-in for two pieces of SQL Server syntax that the given raw SQL uses and SQLite cannot
// parse, so no SQLite function or schema object can supply them:
//  * ISNULL(a, b): ISNULL is a keyword in SQLite (the postfix "x ISNULL"), so "ISNULL(" is a
//    syntax error; the name is quoted, "ISNULL"(a, b), which calls the SQLite function ISNULL
//    that SqlServerFunctions registers.
//  * The default schema dbo ("dbo.BSMTransaction", "[dbo].[SOP_ITEM]"): SQLite has one schema
//    per database file, so the qualifier is dropped.
// The SQL in the code stays as written; this rewrites the command text on its way to SQLite.
// String literals are left untouched. It also hands Entity Framework each SQLite reader wrapped
// in SqlServerDataReader (SqlClient's GetOrdinal contract). Registered by SQLiteDbConfiguration.
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text;
using System.Text.RegularExpressions;

namespace Stubs.SQLite
{
    /// <summary>
    /// Rewrites the T-SQL forms SQLite cannot parse in every command, and wraps the readers it
    /// returns in SqlServerDataReader. Only SQLiteDbConfiguration registers it, so every command
    /// it sees goes to SQLite (directly or through a wrapping command).
    /// </summary>
    public sealed class SqlServerSyntaxInterceptor : IDbCommandInterceptor
    {
        private static readonly Regex IsNullCall = new Regex(@"(?<![\w""\[\.])ISNULL(?=\s*\()", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex DboQualifier = new Regex(@"(\[dbo\]|(?<![\w\]\.""])dbo)\s*\.\s*(?=[\[\w""])", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) => Rewrite(command);
        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }
        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) => Rewrite(command);
        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            DbDataReader reader = interceptionContext.Result;
            if (reader != null && !(reader is SqlServerDataReader))
            {
                interceptionContext.Result = new SqlServerDataReader(reader);
            }
        }
        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) => Rewrite(command);
        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }

        private static void Rewrite(DbCommand command)
        {
            if (!string.IsNullOrEmpty(command.CommandText))
            {
                command.CommandText = RewriteSql(command.CommandText);
            }
        }

        /// <summary>
        /// Returns sql with ISNULL( quoted and dbo. qualifiers dropped outside string literals.
        /// </summary>
        public static string RewriteSql(string sql)
        {
            if (sql.IndexOf("isnull", System.StringComparison.OrdinalIgnoreCase) < 0
                && sql.IndexOf("dbo", System.StringComparison.OrdinalIgnoreCase) < 0)
            {
                return sql;
            }

            var result = new StringBuilder(sql.Length + 8);
            int start = 0;
            while (start < sql.Length)
            {
                int quote = sql.IndexOf('\'', start);
                int end = quote < 0 ? sql.Length : quote;
                result.Append(RewriteCode(sql.Substring(start, end - start)));
                if (quote < 0)
                {
                    break;
                }

                // Copy the literal as it is; '' inside it is an escaped quote.
                int close = quote + 1;
                while (close < sql.Length)
                {
                    if (sql[close] == '\'')
                    {
                        if (close + 1 < sql.Length && sql[close + 1] == '\'')
                        {
                            close += 2;
                            continue;
                        }
                        break;
                    }
                    close++;
                }
                int literalEnd = close < sql.Length ? close + 1 : sql.Length;
                result.Append(sql, quote, literalEnd - quote);
                start = literalEnd;
            }
            return result.ToString();
        }

        private static string RewriteCode(string code)
        {
            code = IsNullCall.Replace(code, "\"ISNULL\"");
            return DboQualifier.Replace(code, string.Empty);
        }
    }
}
