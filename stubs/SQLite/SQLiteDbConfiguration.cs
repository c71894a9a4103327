// Stand-in for SQL Server's Entity Framework wiring (EntityFramework.SqlServer, registered by
// default for "System.Data.SqlClient"): the EF6 configuration that puts GalvavioDataContext on
// SQLite through System.Data.SQLite.EF6. The netstandard build of System.Data.SQLite reports no
// ProviderFactory for its connections on the .NET Framework, so the factories are registered
// here, and System.Data.SQLite.EF6's provider services (internal) are fetched by reflection.
// Registered by Web.config: <entityFramework codeConfigurationType="Stubs.SQLite.SQLiteDbConfiguration, Stubs" />,
// or in code with DbConfiguration.SetConfiguration(new SQLiteDbConfiguration()).
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.Reflection;

namespace Stubs.SQLite
{
    /// <summary>
    /// Entity Framework configuration for SQLite: provider factories and services for the
    /// invariant names "System.Data.SQLite" and "System.Data.SQLite.EF6", a factory resolver for
    /// SQLite and entity connections, the SQL Server functions the given SQL calls, and the
    /// rewriting of the T-SQL syntax SQLite cannot parse.
    /// </summary>
    public class SQLiteDbConfiguration : DbConfiguration
    {
        public const string AdoNetInvariantName = "System.Data.SQLite";
        public const string EF6InvariantName = "System.Data.SQLite.EF6";

        public SQLiteDbConfiguration()
        {
            SetProviderFactory(AdoNetInvariantName, SQLiteFactory.Instance);
            // The model's store provider goes through the layer that takes other providers'
            // parameters (ForeignParameters.cs).
            SetProviderFactory(EF6InvariantName, ForeignParameterFactory.Instance);

            DbProviderServices services = ProviderServices;
            SetProviderServices(AdoNetInvariantName, services);
            SetProviderServices(EF6InvariantName, new ForeignParameterServices(services));

            SetProviderFactoryResolver(new SQLiteProviderFactoryResolver());

            AddInterceptor(new SqlServerSyntaxInterceptor());

            // Once per process; every SQLite connection opened afterwards has the functions.
            SqlServerFunctions.Register();
        }

        /// <summary>
        /// System.Data.SQLite.EF6's SQLiteProviderServices is internal; its static Instance is
        /// what the provider's own factory hands out.
        /// </summary>
        public static DbProviderServices ProviderServices
        {
            get
            {
                Type type = typeof(SQLiteProviderFactory).Assembly.GetType("System.Data.SQLite.EF6.SQLiteProviderServices", true);
                FieldInfo field = type.GetField("Instance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (field == null)
                {
                    throw new InvalidOperationException("System.Data.SQLite.EF6.SQLiteProviderServices.Instance was not found.");
                }
                return (DbProviderServices)field.GetValue(null);
            }
        }

        /// <summary>
        /// Answers the provider factory of a connection: SQLiteFactory for a SQLiteConnection and
        /// EntityProviderFactory for an EntityConnection, which the netstandard SQLite build does
        /// not report itself.
        /// </summary>
        private sealed class SQLiteProviderFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                if (connection == null)
                {
                    throw new ArgumentNullException(nameof(connection));
                }
                if (connection is SQLiteConnection)
                {
                    return SQLiteFactory.Instance;
                }
                if (connection is ForeignParameterConnection)
                {
                    return ForeignParameterFactory.Instance;
                }
                if (connection is EntityConnection)
                {
                    return EntityProviderFactory.Instance;
                }
                return DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
