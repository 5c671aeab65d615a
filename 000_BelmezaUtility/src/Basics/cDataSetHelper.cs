using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Belmeza.Database;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Connects the tables of a DataSet with the database: one data adapter per opened table, for
    /// filling it and writing its changes back.
    /// </summary>
    public partial class cDataSetHelper
    {
        #region Types

        /// <summary>An opened table: its adapter and, unless read-only, its command builder.</summary>
        public class cOpenTable
        {
            public DataTable table;
            public OleDbDataAdapter adp;
            public OleDbCommandBuilder builder;
            public string keyColumn;
        }

        #endregion Types

        #region Fields

        private readonly cWhDb _db;
        private readonly DataSet _ds;
        private readonly List<cOpenTable> _tables = new List<cOpenTable>();
        private readonly bool _enforceConstraints;

        #endregion Fields

        #region Constructor

        public cDataSetHelper(cWhDb db, DataSet ds) : this(db, ds, true) { }

        /// <summary>
        /// A helper for the DataSet; without enforceConstraints the DataSet's constraints are not enforced while filling.
        /// </summary>
        public cDataSetHelper(cWhDb db, DataSet ds, bool enforceConstraints)
        {
            _db = db;
            _ds = ds;
            _enforceConstraints = enforceConstraints;
        }

        #endregion Constructor

        #region Properties

        /// <summary>The database the tables are read from and written to.</summary>
        public cWhDb database => _db;

        #endregion Properties

        #region Adapters

        /// <summary>The adapter of the table, or null while the table is not opened.</summary>
        public OleDbDataAdapter adp(DataTable t) => find(t)?.adp;

        /// <summary>The adapter of the index-th opened table.</summary>
        public OleDbDataAdapter adp(int index) => _tables[index].adp;

        /// <summary>Forgets the table's adapter (the next open creates a new one).</summary>
        public void removeAdp(DataTable t)
        {
            cOpenTable o = find(t);
            if (o != null) _tables.Remove(o);
        }

        private cOpenTable find(DataTable t)
        {
            foreach (cOpenTable o in _tables) if (o.table == t) return o;
            return null;
        }

        /// <summary>
        /// Opens the table over a query or stored procedure with the given parameters: creates its
        /// adapter (and, unless readOnly, the commands to write the table back; keyColumn names the
        /// key that the database gives new rows) and fills the table unless noFill.
        /// </summary>
        public cOpenTable openTableSp(DataTable t, string cmd, OleDbParameter[] pars, string keyColumn = null,
            CommandType type = CommandType.Text, bool readOnly = false, bool noFill = false)
        {
            removeAdp(t);
            var o = new cOpenTable { table = t, keyColumn = keyColumn, adp = new OleDbDataAdapter(_db.newCommand(cmd, pars, type)) };
            o.adp.MissingSchemaAction = MissingSchemaAction.Add;
            if (!readOnly) o.builder = new OleDbCommandBuilder(o.adp);
            _tables.Add(o);
            if (!noFill) fillTable(t, true);
            return o;
        }

        /// <summary>Opens (creating it when missing) the DataSet's table of that name over the query and fills it.</summary>
        public cOpenTable openTableSp(string tableName, string sql)
        {
            DataTable t = _ds.Tables.Contains(tableName) ? _ds.Tables[tableName] : _ds.Tables.Add(tableName);
            return openTableSp(t, sql, null);
        }

        #endregion Adapters

        #region Fill

        /// <summary>
        /// Fills the opened table through its adapter; returns the rows read. The rows it holds stay
        /// (rows read again are updated by their key) unless clear empties it first.
        /// </summary>
        public int fillTable(DataTable t, bool clear = false)
        {
            cOpenTable o = find(t);
            if (o == null) throw new InvalidOperationException("table " + t.TableName + " is not opened");
            o.adp.SelectCommand.Transaction = _db.transaction;
            return fill(o.adp, t, clear);
        }

        /// <summary>Fills the table once from the query, without keeping an adapter.</summary>
        public int fillTableOnly(string sql, DataTable t, bool clear)
        {
            return fillTableOnly(t, sql, null, clear, CommandType.Text);
        }

        /// <summary>Fills the table once from the query or procedure with parameters, without keeping an adapter.</summary>
        public int fillTableOnly(DataTable t, string sql, OleDbParameter[] pars, bool clear, CommandType type)
        {
            using (var a = new OleDbDataAdapter(_db.newCommand(sql, pars, type)))
            {
                int n = fill(a, t, clear);
                a.SelectCommand.Parameters.Clear();
                return n;
            }
        }

        /// <summary>Fills the DataSet's table of that name (created when missing) once from the query; returns the rows read.</summary>
        public int fillTableOnly(string tableName, string sql, OleDbParameter[] pars, CommandType type)
        {
            DataTable t = _ds.Tables.Contains(tableName) ? _ds.Tables[tableName] : _ds.Tables.Add(tableName);
            return fillTableOnly(t, sql, pars, true, type);
        }

        private int fill(OleDbDataAdapter a, DataTable t, bool clear)
        {
            bool enforce = _ds.EnforceConstraints;
            if (!_enforceConstraints) _ds.EnforceConstraints = false;
            try
            {
                if (clear) t.Clear();
                return a.Fill(t);
            }
            finally
            {
                if (!_enforceConstraints) _ds.EnforceConstraints = enforce;
            }
        }

        #endregion Fill

        #region Update

        /// <summary>Writes the changes of the table to the database; returns the rows written.</summary>
        public int update(DataTable t) => prepareUpdate(t).Update(t);

        /// <summary>Writes the changes of one row to the database.</summary>
        public int update(DataRow row) => prepareUpdate(row.Table).Update(new[] { row });

        /// <summary>Writes the changes of every opened, writable table.</summary>
        public int save()
        {
            int n = 0;
            foreach (cOpenTable o in _tables.ToArray())
                if (o.builder != null) n += update(o.table);
            return n;
        }

        private OleDbDataAdapter prepareUpdate(DataTable t)
        {
            cOpenTable o = find(t);
            if (o == null || o.builder == null) throw new InvalidOperationException("table " + t.TableName + " is not opened for writing");
            if (o.adp.InsertCommand == null)
            {
                // a table read through a stored procedure is written to the table of its name
                OleDbCommandBuilder b = o.adp.SelectCommand.CommandType != CommandType.StoredProcedure ? o.builder
                    : new OleDbCommandBuilder(new OleDbDataAdapter(_db.newCommand("SELECT * FROM " + t.TableName)));
                o.adp.InsertCommand = b.GetInsertCommand();
                o.adp.UpdateCommand = b.GetUpdateCommand();
                o.adp.DeleteCommand = b.GetDeleteCommand();
            }
            foreach (OleDbCommand c in new[] { o.adp.SelectCommand, o.adp.InsertCommand, o.adp.UpdateCommand, o.adp.DeleteCommand })
                c.Transaction = _db.transaction;
            return o.adp;
        }

        #endregion Update

        #region Transactions

        public void beginTrans() => _db.transaction = _db.connection.BeginTransaction();

        public void commit()
        {
            _db.transaction.Commit();
            _db.transaction = null;
        }

        public void rollBack()
        {
            _db.transaction?.Rollback();
            _db.transaction = null;
        }

        #endregion Transactions
    }
}
