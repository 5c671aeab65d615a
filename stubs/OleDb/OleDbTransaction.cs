// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// a transaction, handing on to an NpgsqlTransaction.
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    /// <summary>Transaction of an <see cref="OleDbConnection"/>.</summary>
    public sealed class OleDbTransaction : DbTransaction
    {
        #region Fields
        private readonly OleDbConnection _connection;
        internal readonly NpgsqlTransaction npgsql;
        #endregion

        #region Constructor
        internal OleDbTransaction(OleDbConnection connection, NpgsqlTransaction transaction)
        {
            _connection = connection;
            npgsql = transaction;
        }
        #endregion

        #region Properties
        public new OleDbConnection Connection => _connection;

        protected override DbConnection DbConnection => _connection;

        public override IsolationLevel IsolationLevel => npgsql.IsolationLevel;
        #endregion

        #region Methods
        public override void Commit()
        {
            npgsql.Commit();
        }

        public override void Rollback()
        {
            npgsql.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                npgsql.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
