using System;
using System.Data;
using System.Data.OleDb;

namespace Belmeza.Database
{
    /// <summary>
    /// The warehouse database: one open OLE DB connection and the plain lookup and execute calls
    /// that the program's code makes on it.
    /// </summary>
    public partial class cWhDb
    {
        #region Fields

        private readonly OleDbConnection _connection;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Opens the database given by an OLE DB style connection string.
        /// </summary>
        public cWhDb(string connectionString)
        {
            _connection = new OleDbConnection(connectionString);
            _connection.Open();
        }

        #endregion Constructor

        #region Properties

        /// <summary>The open connection.</summary>
        public OleDbConnection connection => _connection;

        /// <summary>The transaction that commands of this database join, or null.</summary>
        public OleDbTransaction transaction { get; internal set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Creates a command on this connection (and the running transaction) with the given parameters.
        /// </summary>
        public OleDbCommand newCommand(string sql, OleDbParameter[] pars = null, CommandType type = CommandType.Text)
        {
            var cmd = new OleDbCommand(sql, _connection) { CommandType = type, Transaction = transaction };
            if (pars != null) cmd.Parameters.AddRange(pars);
            return cmd;
        }

        /// <summary>
        /// First column of the first row of the query, or defaultValue when there is no row or the value is NULL.
        /// </summary>
        public object dLookupSQL(string sql, object defaultValue)
        {
            using (var cmd = newCommand(sql))
            {
                object o = cmd.ExecuteScalar();
                return (o == null || o == DBNull.Value) ? defaultValue : o;
            }
        }

        /// <summary>
        /// First column of the first row of the query with parameters, or defaultValue.
        /// </summary>
        public object dLookupSQL(string sql, OleDbParameter[] pars, object defaultValue)
        {
            using (var cmd = newCommand(sql, pars))
            {
                object o = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return (o == null || o == DBNull.Value) ? defaultValue : o;
            }
        }

        /// <summary>
        /// Value of column (an expression) of the first row of table that matches where, or defaultValue.
        /// </summary>
        public object dLookupSQL(string column, string table, string where, object defaultValue)
        {
            return dLookupSQL(string.Format("SELECT {0} FROM {1}{2}", column, table,
                string.IsNullOrEmpty(where) ? "" : " WHERE " + where), defaultValue);
        }

        /// <summary>
        /// Value of column of the row of table whose keyColumn equals keyValue (given as a parameter), or NULL.
        /// </summary>
        public object dLookup(string column, string table, string keyColumn, object keyValue)
        {
            using (var cmd = newCommand(string.Format("SELECT {0} FROM {1} WHERE {2} = ?", column, table, keyColumn)))
            {
                cmd.Parameters.Add(new OleDbParameter(keyColumn, keyValue));
                object o = cmd.ExecuteScalar();
                return o ?? DBNull.Value;
            }
        }

        /// <summary>
        /// Largest value of column in table (rows matching where), or defaultValue when there is none.
        /// </summary>
        public object dMaxSQL(string column, string table, string where, object defaultValue, bool distinctUser)
        {
            return dLookupSQL(string.Format("MAX({0})", column), table, where, defaultValue);
        }

        /// <summary>Executes a statement and returns the number of rows it changed.</summary>
        public int execute(string sql)
        {
            return execute(sql, null, CommandType.Text, null);
        }

        /// <summary>Executes a statement with parameters and returns the number of rows it changed.</summary>
        public int execute(string sql, OleDbParameter[] pars)
        {
            return execute(sql, pars, CommandType.Text, null);
        }

        /// <summary>Executes a statement or stored procedure with parameters.</summary>
        public int execute(string sql, OleDbParameter[] pars, CommandType type)
        {
            return execute(sql, pars, type, null);
        }

        /// <summary>
        /// Executes a statement or stored procedure with parameters, in the given transaction
        /// (null: the running one, if any), and returns the number of rows it changed.
        /// </summary>
        public int execute(string sql, OleDbParameter[] pars, CommandType type, OleDbTransaction trans)
        {
            using (var cmd = newCommand(sql, pars, type))
            {
                if (trans != null) cmd.Transaction = trans;
                int n = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return n;
            }
        }

        #endregion Methods
    }
}
