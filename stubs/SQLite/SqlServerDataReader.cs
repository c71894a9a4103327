// Stand-in for SqlDataReader's GetOrdinal contract, which the given raw SQL relies on: for a
// column the result does not have, SqlClient throws IndexOutOfRangeException, and Entity
// Framework's Database.SqlQuery<T> then leaves that property of T unset (GRNSummaryDTO,
// TraceableAllocationsDTO, SOPickLineItemDTO, ... have more properties than their queries
// select). System.Data.SQLite's GetOrdinal returns -1 instead, which EF takes as a column and
// fails on. This reader passes everything through to the SQLite reader and only turns -1 into
// the exception. SqlServerSyntaxInterceptor wraps every SQLite reader in it.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs.SQLite
{
    /// <summary>
    /// A data reader over a SQLite reader whose GetOrdinal throws IndexOutOfRangeException for an
    /// unknown column name, as SqlDataReader does.
    /// </summary>
    public sealed class SqlServerDataReader : DbDataReader
    {
        private readonly DbDataReader _reader;

        public SqlServerDataReader(DbDataReader reader)
        {
            _reader = reader ?? throw new ArgumentNullException(nameof(reader));
        }

        /// <summary>The SQLite reader underneath.</summary>
        public DbDataReader InnerReader => _reader;

        public override int GetOrdinal(string name)
        {
            int ordinal = _reader.GetOrdinal(name);
            // Only a negative ordinal becomes IndexOutOfRangeException; anything the SQLite
            // reader's own GetOrdinal throws passes through unchanged.
            if (ordinal < 0)
            {
                throw new IndexOutOfRangeException(name);
            }
            return ordinal;
        }

        public override object this[string name] => _reader[GetOrdinal(name)];
        public override object this[int ordinal] => _reader[ordinal];
        public override int Depth => _reader.Depth;
        public override int FieldCount => _reader.FieldCount;
        public override int VisibleFieldCount => _reader.VisibleFieldCount;
        public override bool HasRows => _reader.HasRows;
        public override bool IsClosed => _reader.IsClosed;
        public override int RecordsAffected => _reader.RecordsAffected;

        public override bool GetBoolean(int ordinal) => _reader.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => _reader.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _reader.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        /// <summary>
        /// Type names here, field types and the schema table below are those the SQLite reader
        /// reports, not the SQL Server types that SqlDataReader gives.
        /// </summary>
        public override string GetDataTypeName(int ordinal) => _reader.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => _reader.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => _reader.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => _reader.GetDouble(ordinal);
        public override Type GetFieldType(int ordinal) => _reader.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => _reader.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => _reader.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => _reader.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => _reader.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => _reader.GetInt64(ordinal);
        public override string GetName(int ordinal) => _reader.GetName(ordinal);
        public override string GetString(int ordinal) => _reader.GetString(ordinal);
        public override object GetValue(int ordinal) => _reader.GetValue(ordinal);
        public override int GetValues(object[] values) => _reader.GetValues(values);
        public override bool IsDBNull(int ordinal) => _reader.IsDBNull(ordinal);
        /// <summary>
        /// Provider-specific types and values are SQLite's, where SqlDataReader gives SqlTypes such
        /// as SqlString.
        /// </summary>
        public override Type GetProviderSpecificFieldType(int ordinal) => _reader.GetProviderSpecificFieldType(ordinal);
        public override object GetProviderSpecificValue(int ordinal) => _reader.GetProviderSpecificValue(ordinal);
        public override int GetProviderSpecificValues(object[] values) => _reader.GetProviderSpecificValues(values);
        public override T GetFieldValue<T>(int ordinal) => _reader.GetFieldValue<T>(ordinal);
        public override Task<T> GetFieldValueAsync<T>(int ordinal, CancellationToken cancellationToken) => _reader.GetFieldValueAsync<T>(ordinal, cancellationToken);
        public override Task<bool> IsDBNullAsync(int ordinal, CancellationToken cancellationToken) => _reader.IsDBNullAsync(ordinal, cancellationToken);
        public override Stream GetStream(int ordinal) => _reader.GetStream(ordinal);
        public override TextReader GetTextReader(int ordinal) => _reader.GetTextReader(ordinal);
        public override DataTable GetSchemaTable() => _reader.GetSchemaTable();
        public override IEnumerator GetEnumerator() => new DbEnumerator(this, false);

        public override bool Read() => _reader.Read();
        public override Task<bool> ReadAsync(CancellationToken cancellationToken) => _reader.ReadAsync(cancellationToken);
        public override bool NextResult() => _reader.NextResult();
        public override Task<bool> NextResultAsync(CancellationToken cancellationToken) => _reader.NextResultAsync(cancellationToken);
        public override void Close() => _reader.Close();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _reader.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
