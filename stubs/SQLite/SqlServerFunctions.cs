// Stand-in for the SQL Server built-in functions that the given raw SQL calls: getdate()
// (GalvavioDataContext.GetDateTime, GalvavioEntityModel.GetDateTime) and ISNULL(a, b)
// (BillOfMaterialsBLL, BSMTraceableItemBLL, SOPOrderBLL), and the aggregate BigCount that EF
// writes for LongCount (StockController's paged list; COUNT_BIG on SQL Server). They are SQLite
// functions of the same names, registered once per process by SQLiteDbConfiguration, so every SQLite connection has
// them. ISNULL is also a keyword in SQLite's grammar, so the call is reached through
// SqlServerSyntaxInterceptor, which quotes the name.
using System;
using System.Data.SQLite;

namespace Stubs.SQLite
{
    /// <summary>Registers the SQL Server functions with System.Data.SQLite.</summary>
    public static class SqlServerFunctions
    {
        private static readonly object Sync = new object();
        private static bool _registered;

        public static void Register()
        {
            lock (Sync)
            {
                if (_registered)
                {
                    return;
                }
                SQLiteFunction.RegisterFunction(typeof(GetDateFunction));
                SQLiteFunction.RegisterFunction(typeof(IsNullFunction));
                SQLiteFunction.RegisterFunction(typeof(BigCountFunction));
                _registered = true;
            }
        }
    }

    /// <summary>
    /// getdate(): the server's local date and time. The value goes back as a DateTime, which
    /// System.Data.SQLite writes in the connection's date format, so it reads back as a DateTime
    /// and compares with stored dates.
    /// </summary>
    [SQLiteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
    public sealed class GetDateFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return DateTime.Now;
        }
    }

    /// <summary>
    /// ISNULL(check, replacement): the replacement when check is NULL, otherwise check.
    /// </summary>
    [SQLiteFunction(Name = "ISNULL", Arguments = 2, FuncType = FunctionType.Scalar)]
    public sealed class IsNullFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            object check = args[0];
            return check == null || check is DBNull ? args[1] : check;
        }
    }

    /// <summary>
    /// BigCount(expr): the number of rows, as COUNT counts them (rows whose expr is not NULL).
    /// </summary>
    [SQLiteFunction(Name = "BigCount", Arguments = -1, FuncType = FunctionType.Aggregate)]
    public sealed class BigCountFunction : SQLiteFunction
    {
        public override void Step(object[] args, int stepNumber, ref object contextData)
        {
            bool counted = args.Length == 0 || !(args[0] == null || args[0] is DBNull);
            contextData = (long)(contextData ?? 0L) + (counted ? 1L : 0L);
        }

        public override object Final(object contextData)
        {
            return contextData ?? 0L;
        }
    }
}
