// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// a data reader, handing on to an NpgsqlDataReader.
using System.Collections;
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    /// <summary>Forward-only reader over a command's result.</summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        #region Fields
        /// <summary>
        /// Passes reads through to an NpgsqlDataReader; column names, booleans and Close act
        /// otherwise than in System.Data.OleDb, as noted below.
        /// </summary>
        private readonly NpgsqlDataReader _reader;
        private readonly NpgsqlCommand _command;
        private readonly string _sourceText;
        #endregion

        #region Constructor
        /// <param name="sourceText">The command text as the code wrote it, for the case of the column names.</param>
        internal OleDbDataReader(NpgsqlDataReader reader, NpgsqlCommand command, string sourceText)
        {
            _reader = reader;
            _command = command;
            _sourceText = sourceText;
        }
        #endregion

        #region Properties
        public override int Depth => _reader.Depth;

        public override int FieldCount => _reader.FieldCount;

        public override bool HasRows => _reader.HasRows;

        public override bool IsClosed => _reader.IsClosed;

        public override int RecordsAffected => _reader.RecordsAffected;

        public override object this[int ordinal] => _reader[ordinal];

        public override object this[string name] => _reader[name];
        #endregion

        #region Methods
        public override bool Read()
        {
            return _reader.Read();
        }

        public override bool NextResult()
        {
            return _reader.NextResult();
        }

        public override void Close()
        {
            _reader.Close();
            // Unlike System.Data.OleDb's reader, which leaves its command alone, Close here also
            // disposes the Npgsql command the result came from.
            _command.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        public override DataTable GetSchemaTable()
        {
            return _reader.GetSchemaTable();
        }

        /// <summary>The column name in the case the command text wrote it (see cTSqlRewriter.nameAsWritten).</summary>
        public override string GetName(int ordinal)
        {
            // Unlike System.Data.OleDb, which returns the provider's name as is, the name is
            // re-cased here; a name not written as a whole word in the text comes back as
            // PostgreSQL folded it.
            return cTSqlRewriter.nameAsWritten(_sourceText, _reader.GetName(ordinal));
        }

        public override int GetOrdinal(string name)
        {
            return _reader.GetOrdinal(name);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return _reader.GetDataTypeName(ordinal);
        }

        public override Type GetFieldType(int ordinal)
        {
            return _reader.GetFieldType(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            return _reader.GetValue(ordinal);
        }

        public override int GetValues(object[] values)
        {
            return _reader.GetValues(values);
        }

        public override bool IsDBNull(int ordinal)
        {
            return _reader.IsDBNull(ordinal);
        }

        /// <summary>Bit columns are integer in PostgreSQL: any number reads as a boolean (not 0).</summary>
        public override bool GetBoolean(int ordinal)
        {
            // Unlike System.Data.OleDb, which throws InvalidCastException for a non-boolean
            // column, an integer 2 gives true here and 0 gives false.
            return Convert.ToBoolean(_reader.GetValue(ordinal));
        }

        public override byte GetByte(int ordinal)
        {
            return _reader.GetByte(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override char GetChar(int ordinal)
        {
            return _reader.GetChar(ordinal);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return _reader.GetDateTime(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return _reader.GetDecimal(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return _reader.GetDouble(ordinal);
        }

        public override float GetFloat(int ordinal)
        {
            return _reader.GetFloat(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return _reader.GetGuid(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return _reader.GetInt16(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return _reader.GetInt32(ordinal);
        }

        public override long GetInt64(int ordinal)
        {
            return _reader.GetInt64(ordinal);
        }

        public override string GetString(int ordinal)
        {
            return _reader.GetString(ordinal);
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }
        #endregion
    }
}
