// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// the command builder. DbCommandBuilder writes INSERT/UPDATE/DELETE for a one-table SELECT with
// ? markers; an INSERT into a table with a column id returns the new id into the row.
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>Generates the update commands of an <see cref="OleDbDataAdapter"/> from its SelectCommand.</summary>
    public sealed class OleDbCommandBuilder : DbCommandBuilder
    {
        #region Fields
        // The INSERT command built here (handed out by GetInsertCommand or made for a row in Update).
        private IDbCommand _insertCommand;
        #endregion

        #region Constructors
        /// <summary>Names are quoted as PostgreSQL does ("name"), exactly as the schema reports them.</summary>
        public OleDbCommandBuilder()
        {
            QuotePrefix = "\"";
            QuoteSuffix = "\"";
        }

        public OleDbCommandBuilder(OleDbDataAdapter adapter) : this()
        {
            DataAdapter = adapter;
        }
        #endregion

        #region Properties
        public new OleDbDataAdapter DataAdapter
        {
            get => (OleDbDataAdapter)base.DataAdapter;
            set => base.DataAdapter = value;
        }
        #endregion

        #region Commands
        /// <summary>The INSERT command; in Update it returns the new id (see rowUpdating).</summary>
        public new OleDbCommand GetInsertCommand()
        {
            OleDbCommand cmd = (OleDbCommand)base.GetInsertCommand();
            _insertCommand = cmd;
            return cmd;
        }

        public new OleDbCommand GetUpdateCommand()
        {
            return (OleDbCommand)base.GetUpdateCommand();
        }

        public new OleDbCommand GetDeleteCommand()
        {
            return (OleDbCommand)base.GetDeleteCommand();
        }
        #endregion

        #region DbCommandBuilder
        /// <summary>The parameter's type follows the column's type in the database (so a bool row value goes into an integer bit column as 0/1).</summary>
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            ((OleDbParameter)parameter).OleDbType = OleDbParameter.oleDbTypeOf((Type)row[SchemaTableColumn.DataType]);
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return "p" + parameterOrdinal;
        }

        protected override string GetParameterName(string parameterName)
        {
            return parameterName;
        }

        /// <summary>Positional ? markers, as OLE DB has them.</summary>
        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return "?";
        }

        /// <summary>Hooks into the adapter's RowUpdating (the base calls it again to unhook).</summary>
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            if (adapter == base.DataAdapter)
                ((OleDbDataAdapter)adapter).RowUpdating -= rowUpdating;
            else
                ((OleDbDataAdapter)adapter).RowUpdating += rowUpdating;
        }

        /// <summary>
        /// Lets the base build the row's command; the INSERT built here, into a table with a column id,
        /// gets <c>RETURNING id</c>, and the returned record is written into the row.
        /// </summary>
        private void rowUpdating(object sender, RowUpdatingEventArgs e)
        {
            bool built = e.Command == null;
            RowUpdatingHandler(e);
            if (built && e.StatementType == StatementType.Insert)
                _insertCommand = e.Command;
            if (e.StatementType == StatementType.Insert && e.Command != null && e.Command == _insertCommand
                && e.Row.Table.Columns.Contains("id") && !e.Command.CommandText.EndsWith(" RETURNING id"))
            {
                e.Command.CommandText += " RETURNING id";
                e.Command.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
            }
        }
        #endregion
    }
}
