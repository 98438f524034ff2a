// Stand-in for System.Data.SqlServerCe.SqlCeCommand (SQL Server Compact 4.0): runs its text on the SQLite
// connection behind SqlCeConnection, with its parameters copied over at each run (a data adapter sets their
// values from the row's source columns).
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private SqlCeConnection connection;

        public SqlCeCommand()
        {
            CommandText = string.Empty;
            CommandType = CommandType.Text;
            UpdatedRowSource = UpdateRowSource.None;
        }

        public SqlCeCommand(string commandText) : this()
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText)
        {
            this.connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        private SqliteCommand MakeInner()
        {
            if (connection == null || connection.Inner == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            if ((CommandText ?? string.Empty).IndexOf("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase) > -1)
                connection.RefreshInformationSchema();
            SqliteCommand inner = new SqliteCommand(CommandText, connection.Inner);
            if (DbTransaction != null)
                inner.Transaction = (SqliteTransaction)DbTransaction;
            foreach (SqlCeParameter parameter in parameters)
            {
                SqliteParameter copy = inner.CreateParameter();
                copy.ParameterName = parameter.ParameterName;
                copy.DbType = parameter.DbType;
                copy.Size = parameter.Size;
                copy.Direction = parameter.Direction;
                copy.Value = parameter.Value ?? DBNull.Value;
                inner.Parameters.Add(copy);
            }
            return inner;
        }

        public override int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand inner = MakeInner())
                    return inner.ExecuteNonQuery();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public override object ExecuteScalar()
        {
            try
            {
                using (SqliteCommand inner = MakeInner())
                    return inner.ExecuteScalar();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public new DbDataReader ExecuteReader()
        {
            return ExecuteDbDataReader(CommandBehavior.Default);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try
            {
                // the reader keeps the SQLite command alive until it is closed
                return MakeInner().ExecuteReader(behavior);
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }
    }
}
