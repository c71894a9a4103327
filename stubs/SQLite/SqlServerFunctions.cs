// Stand-in for the SQL Server built-in functions that the given raw SQL calls: getdate()
// (GalvavioDataContext.GetDateTime, GalvavioEntityModel.GetDateTime) and ISNULL(a, b)
// (BillOfMaterialsBLL, BSMTraceableItemBLL, SOPOrderBLL). They are SQLite functions of the same
// names, registered once per process by SQLiteDbConfiguration, so every SQLite connection has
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
}
