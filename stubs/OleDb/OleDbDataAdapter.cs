// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// the data adapter. Fill and Update are those of DbDataAdapter, running the OleDbCommands.
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>Fills DataTables from its SelectCommand and writes their changes back.</summary>
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        #region Constructors
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }
        #endregion

        #region Properties
        public new OleDbCommand SelectCommand
        {
            get => (OleDbCommand)base.SelectCommand;
            set => base.SelectCommand = value;
        }

        public new OleDbCommand InsertCommand
        {
            get => (OleDbCommand)base.InsertCommand;
            set => base.InsertCommand = value;
        }

        public new OleDbCommand UpdateCommand
        {
            get => (OleDbCommand)base.UpdateCommand;
            set => base.UpdateCommand = value;
        }

        public new OleDbCommand DeleteCommand
        {
            get => (OleDbCommand)base.DeleteCommand;
            set => base.DeleteCommand = value;
        }
        #endregion

        #region Events
        /// <summary>Raised before a row's command runs in Update; the command builder hooks in here.</summary>
        public event EventHandler<RowUpdatingEventArgs> RowUpdating;

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            RowUpdating?.Invoke(this, value);
        }
        #endregion
    }
}
