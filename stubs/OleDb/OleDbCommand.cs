// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// a command. Its T-SQL text is rewritten by cTSqlRewriter and run as an NpgsqlCommand.
using System.Collections.Generic;
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    /// <summary>SQL text or stored procedure call, with positional parameters.</summary>
    public sealed class OleDbCommand : DbCommand
    {
        #region Fields
        private string _commandText = "";
        private bool _prepared;
        private NpgsqlCommand _running;
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();
        #endregion

        #region Constructors
        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText)
        {
            Connection = connection;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection)
        {
            Transaction = transaction;
        }
        #endregion

        #region Properties
        public override string CommandText
        {
            get => _commandText;
            set => _commandText = value ?? "";
        }

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public new OleDbConnection Connection { get; set; }

        protected override DbConnection DbConnection
        {
            get => Connection;
            set => Connection = (OleDbConnection)value;
        }

        public new OleDbParameterCollection Parameters => _parameters;

        protected override DbParameterCollection DbParameterCollection => _parameters;

        public new OleDbTransaction Transaction { get; set; }

        protected override DbTransaction DbTransaction
        {
            get => Transaction;
            set => Transaction = (OleDbTransaction)value;
        }

        public override bool DesignTimeVisible { get; set; } = true;

        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;
        #endregion

        #region Execute
        public override int ExecuteNonQuery()
        {
            using (NpgsqlCommand cmd = prepareRun(false))
                return cmd.CommandText.Length == 0 ? 0 : cmd.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (NpgsqlCommand cmd = prepareRun(false))
                return cmd.CommandText.Length == 0 ? null : cmd.ExecuteScalar();
        }

        public new OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            NpgsqlCommand cmd = prepareRun((behavior & CommandBehavior.SchemaOnly) != 0);
            return new OleDbDataReader(cmd.ExecuteReader(behavior), cmd, CommandText);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        /// <summary>The Npgsql command is prepared on the server at each run (the connection need not be open now).</summary>
        public override void Prepare()
        {
            // This only sets a flag and checks nothing; the OleDb class throws when Prepare is
            // called while the connection is not open.
            _prepared = true;
        }

        /// <summary>Cancels the Npgsql command last started by this command.</summary>
        public override void Cancel()
        {
            _running?.Cancel();
        }

        public new OleDbParameter CreateParameter()
        {
            return new OleDbParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        /// <summary>
        /// Builds the Npgsql command of the rewritten text with the input parameters (p1, p2 ... by
        /// position). The batch's <c>SELECT ? = ...</c> steps run first and fill their output
        /// parameters, unless only the schema is asked for.
        /// </summary>
        private NpgsqlCommand prepareRun(bool schemaOnly)
        {
            string text;
            List<KeyValuePair<int, string>> outputSteps = new List<KeyValuePair<int, string>>();
            List<int> inputIndexes = new List<int>();
            for (int i = 0; i < _parameters.Count; i++)
            {
                ParameterDirection d = _parameters[i].Direction;
                if (d == ParameterDirection.Input || d == ParameterDirection.InputOutput)
                    inputIndexes.Add(i);
            }
            if (CommandType == CommandType.StoredProcedure)
                text = cTSqlRewriter.procedureCall(CommandText, inputIndexes);
            else
            {
                cTSqlRewriter r = cTSqlRewriter.rewrite(CommandText);
                text = r.text;
                outputSteps = r.outputSteps;
            }

            if (!schemaOnly)
            {
                // Output parameters get their values before the main command runs; the OleDb class
                // sets them only after the command has completed and its reader is closed.
                foreach (KeyValuePair<int, string> step in outputSteps)
                {
                    using (NpgsqlCommand stepCmd = npgsqlCommand(step.Value, inputIndexes))
                    {
                        OleDbParameter output = _parameters[step.Key];
                        output.Value = OleDbParameter.convert(stepCmd.ExecuteScalar(), output.outputClrType());
                    }
                }
            }
            return npgsqlCommand(text, inputIndexes);
        }

        private NpgsqlCommand npgsqlCommand(string text, List<int> inputIndexes)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(text, Connection?.npgsql, Transaction?.npgsql) { CommandTimeout = CommandTimeout };
            foreach (int i in inputIndexes)
                cmd.Parameters.Add(_parameters[i].toNpgsql(cTSqlRewriter.parameterName(i)));
            if (_prepared && text.Length > 0)
                cmd.Prepare();
            _running = cmd;
            return cmd;
        }
        #endregion
    }
}
