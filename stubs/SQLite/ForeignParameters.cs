// Part of the stand-in for SQL Server (the database replacement on SQLite): a thin layer between
// Entity Framework and System.Data.SQLite. Every call is handed on to System.Data.SQLite; the
// only change is that a DbParameter of another provider (the SqlParameter objects that given raw
// SQL passes to Database.SqlQuery) becomes a SQLiteParameter with the same name, value and type,
// where System.Data.SQLite alone would throw InvalidCastException.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SQLite;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs.SQLite
{
    public sealed class ForeignParameterFactory : DbProviderFactory
    {
        public static readonly ForeignParameterFactory Instance = new ForeignParameterFactory();

        /// <summary>
        /// Each connection made here wraps a fresh SQLiteConnection, and that connection's
        /// DbProviderFactory points back to this factory, so commands built from it are wrapped as
        /// well.
        /// </summary>
        public override DbConnection CreateConnection() => new ForeignParameterConnection(new SQLiteConnection());
        public override DbCommand CreateCommand() => new ForeignParameterCommand(new SQLiteCommand(), null);
        public override DbParameter CreateParameter() => new SQLiteParameter();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new SQLiteConnectionStringBuilder();
    }

    public sealed class ForeignParameterServices : DbProviderServices
    {
        private readonly DbProviderServices inner;

        public ForeignParameterServices(DbProviderServices inner)
        {
            this.inner = inner;
        }

        private static DbConnection Unwrap(DbConnection connection) => (connection as ForeignParameterConnection)?.Inner ?? connection;

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
            => new Definition(inner.CreateCommandDefinition(providerManifest, commandTree));

        public override DbCommandDefinition CreateCommandDefinition(DbCommand prototype)
            => new Definition(inner.CreateCommandDefinition(((ForeignParameterCommand)prototype).Inner));

        protected override string GetDbProviderManifestToken(DbConnection connection) => inner.GetProviderManifestToken(Unwrap(connection));
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => inner.GetProviderManifest(manifestToken);
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => inner.DatabaseExists(Unwrap(connection), commandTimeout, storeItemCollection);
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            => inner.CreateDatabase(Unwrap(connection), commandTimeout, storeItemCollection);
        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
            => inner.SetParameterValue(parameter, parameterType, value);

        private sealed class Definition : DbCommandDefinition
        {
            private readonly DbCommandDefinition innerDefinition;

            public Definition(DbCommandDefinition innerDefinition)
            {
                this.innerDefinition = innerDefinition;
            }

            public override DbCommand CreateCommand() => new ForeignParameterCommand((SQLiteCommand)innerDefinition.CreateCommand(), null);
        }
    }

    public sealed class ForeignParameterConnection : DbConnection
    {
        internal readonly SQLiteConnection Inner;

        public ForeignParameterConnection(SQLiteConnection inner)
        {
            Inner = inner;
            // The inner connection's state changes are raised again on the wrapper, so listeners
            // attached to the wrapper see the opens and closes.
            Inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
        public override int ConnectionTimeout => Inner.ConnectionTimeout;
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        protected override DbProviderFactory DbProviderFactory => ForeignParameterFactory.Instance;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override Task OpenAsync(CancellationToken cancellationToken) => Inner.OpenAsync(cancellationToken);
        public override void Close() => Inner.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new Transaction(this, Inner.BeginTransaction(isolationLevel));
        protected override DbCommand CreateDbCommand() => new ForeignParameterCommand(Inner.CreateCommand(), this);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }

        internal sealed class Transaction : DbTransaction
        {
            private readonly ForeignParameterConnection connection;
            internal readonly DbTransaction Inner;

            public Transaction(ForeignParameterConnection connection, DbTransaction inner)
            {
                this.connection = connection;
                Inner = inner;
            }

            protected override DbConnection DbConnection => connection;
            public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
            public override void Commit() => Inner.Commit();
            public override void Rollback() => Inner.Rollback();

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    Inner.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }

    public sealed class ForeignParameterCommand : DbCommand, ICloneable
    {
        internal readonly SQLiteCommand Inner;
        private DbConnection connection;
        private DbTransaction transaction;
        private readonly ParameterCollection parameters;

        public ForeignParameterCommand(SQLiteCommand inner, ForeignParameterConnection connection)
        {
            Inner = inner;
            this.connection = connection;
            parameters = new ParameterCollection(inner.Parameters);
        }

        public override string CommandText { get => Inner.CommandText; set => Inner.CommandText = value; }
        public override int CommandTimeout { get => Inner.CommandTimeout; set => Inner.CommandTimeout = value; }
        public override CommandType CommandType { get => Inner.CommandType; set => Inner.CommandType = value; }
        public override bool DesignTimeVisible { get => Inner.DesignTimeVisible; set => Inner.DesignTimeVisible = value; }
        public override UpdateRowSource UpdatedRowSource { get => Inner.UpdatedRowSource; set => Inner.UpdatedRowSource = value; }
        protected override DbParameterCollection DbParameterCollection => parameters;

        protected override DbConnection DbConnection
        {
            get => connection;
            set
            {
                connection = value;
                Inner.Connection = (value as ForeignParameterConnection)?.Inner ?? (SQLiteConnection)value;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set
            {
                transaction = value;
                // A wrapped transaction hands on its SQLiteTransaction, and null clears the inner
                // one. Any other transaction that is not a SQLiteTransaction fails the cast.
                Inner.Transaction = (SQLiteTransaction)((value as ForeignParameterConnection.Transaction)?.Inner ?? value);
            }
        }

        public override void Cancel() => Inner.Cancel();
        public override void Prepare() => Inner.Prepare();
        public override int ExecuteNonQuery() => Inner.ExecuteNonQuery();
        public override object ExecuteScalar() => Inner.ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Inner.ExecuteReader(behavior);
        protected override DbParameter CreateDbParameter() => Inner.CreateParameter();
        public object Clone() => new ForeignParameterCommand((SQLiteCommand)Inner.Clone(), connection as ForeignParameterConnection);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// System.Data.SQLite's collection, taking any provider's DbParameter.
        /// </summary>
        private sealed class ParameterCollection : DbParameterCollection
        {
            private readonly SQLiteParameterCollection inner;

            public ParameterCollection(SQLiteParameterCollection inner)
            {
                this.inner = inner;
            }

            /// <summary>
            /// SQL Server takes a parameter name with or without its "@"; SQLite needs it.
            /// </summary>
            private static SQLiteParameter Translate(object value)
            {
                if (value is SQLiteParameter sqliteParameter)
                {
                    return sqliteParameter;
                }
                // Only the name, DbType, Value, Direction and IsNullable carry over. Size,
                // Precision, Scale and SourceColumn keep SQLiteParameter's defaults. The caller's
                // object is not the one stored, so later changes to it do not reach the command.
                var parameter = (DbParameter)value;
                var name = parameter.ParameterName;
                // A name without a leading @, : or $ gets "@" in front, so "Id" becomes "@Id".
                // "@Id", ":Id" and "$Id" stay as they are, and an empty or null name is passed on
                // unchanged.
                if (!string.IsNullOrEmpty(name) && "@:$".IndexOf(name[0]) < 0)
                {
                    name = "@" + name;
                }
                return new SQLiteParameter(name, parameter.DbType)
                {
                    Value = parameter.Value ?? DBNull.Value,
                    Direction = parameter.Direction,
                    IsNullable = parameter.IsNullable
                };
            }

            public override int Count => inner.Count;
            public override object SyncRoot => inner.SyncRoot;

            public override int Add(object value) => inner.Add(Translate(value));

            public override void AddRange(Array values)
            {
                foreach (var value in values)
                {
                    Add(value);
                }
            }

            public override void Insert(int index, object value) => inner.Insert(index, Translate(value));
            protected override void SetParameter(int index, DbParameter value) => inner[index] = Translate(value);
            protected override void SetParameter(string parameterName, DbParameter value) => inner[parameterName] = Translate(value);
            protected override DbParameter GetParameter(int index) => inner[index];
            protected override DbParameter GetParameter(string parameterName) => inner[parameterName];
            public override void Clear() => inner.Clear();
            /// <summary>
            /// The object is handed on as given, not translated, so a foreign parameter is not
            /// matched against the copy that Add stored. The same holds for IndexOf(object) and
            /// Remove(object).
            /// </summary>
            public override bool Contains(object value) => inner.Contains(value);
            public override bool Contains(string value) => inner.Contains(value);
            public override void CopyTo(Array array, int index) => inner.CopyTo(array, index);
            public override IEnumerator GetEnumerator() => inner.GetEnumerator();
            public override int IndexOf(object value) => inner.IndexOf(value);
            public override int IndexOf(string parameterName) => inner.IndexOf(parameterName);
            public override void Remove(object value) => inner.Remove(value);
            public override void RemoveAt(int index) => inner.RemoveAt(index);
            public override void RemoveAt(string parameterName) => inner.RemoveAt(parameterName);
        }
    }
}
