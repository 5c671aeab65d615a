// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// the connection. It takes an OLE DB style connection string and maps its keys to Npgsql's.
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    /// <summary>Connection to the database, handing on to an NpgsqlConnection.</summary>
    public sealed class OleDbConnection : DbConnection
    {
        #region Fields
        private string _connectionString = "";
        internal readonly NpgsqlConnection npgsql = new NpgsqlConnection();
        #endregion

        #region Constructors
        public OleDbConnection()
        {
            npgsql.StateChange += (sender, e) => OnStateChange(e);
        }

        public OleDbConnection(string connectionString) : this()
        {
            ConnectionString = connectionString;
        }
        #endregion

        #region Properties
        /// <summary>
        /// OLE DB style, e.g. <c>Provider=SQLOLEDB;Data Source=127.0.0.1;Initial Catalog=belmeza;User ID=belmeza;Password=belmeza</c>.
        /// </summary>
        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                _connectionString = value ?? "";
                npgsql.ConnectionString = toNpgsql(_connectionString);
            }
        }

        public override string Database => npgsql.Database;

        public override string DataSource => npgsql.Host;

        public override string ServerVersion => npgsql.ServerVersion;

        public override ConnectionState State => npgsql.State;

        public override int ConnectionTimeout => npgsql.ConnectionTimeout;
        #endregion

        #region Methods
        public override void Open()
        {
            npgsql.Open();
        }

        public override void Close()
        {
            npgsql.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            npgsql.ChangeDatabase(databaseName);
        }

        public new OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(this, npgsql.BeginTransaction());
        }

        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return new OleDbTransaction(this, npgsql.BeginTransaction(isolationLevel));
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction(isolationLevel);
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                npgsql.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps the OLE DB keys to Npgsql's: Data Source (host, optionally "host,port") -> Host/Port,
        /// Initial Catalog -> Database, User ID -> Username, Password -> Password. Provider and any
        /// other key are left out.
        /// </summary>
        private static string toNpgsql(string oleDbConnectionString)
        {
            DbConnectionStringBuilder oleDb = new DbConnectionStringBuilder { ConnectionString = oleDbConnectionString };
            NpgsqlConnectionStringBuilder pg = new NpgsqlConnectionStringBuilder();
            if (oleDb.TryGetValue("Data Source", out object dataSource))
            {
                string[] hostPort = dataSource.ToString().Split(',', ':');
                pg.Host = hostPort[0].Trim();
                if (hostPort.Length > 1)
                    pg.Port = int.Parse(hostPort[1].Trim());
            }
            if (oleDb.TryGetValue("Initial Catalog", out object database))
                pg.Database = database.ToString();
            if (oleDb.TryGetValue("User ID", out object userName))
                pg.Username = userName.ToString();
            if (oleDb.TryGetValue("Password", out object password))
                pg.Password = password.ToString();
            return pg.ConnectionString;
        }
        #endregion
    }
}
