// Stand-in for System.Data.SqlServerCe.SqlCeConnection (SQL Server Compact 4.0): opens the .sdf file as an
// SQLite database through Mono.Data.Sqlite. Like SQL Compact, it never creates a missing file on Open
// (SqlCeEngine.CreateDatabase does that); the password of a SQL Compact connection string is not used.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = string.Empty;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        internal SqliteConnection Inner { get; private set; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? string.Empty; }
        }

        public override string Database
        {
            get { return string.Empty; }
        }

        public override string DataSource
        {
            get { return DataSourceOf(connectionString); }
        }

        public override string ServerVersion
        {
            get { return "4.0.8876.1"; }
        }

        public override ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        // the file named by "Data Source" in a SQL Compact connection string
        internal static string DataSourceOf(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString ?? string.Empty;
            object value;
            if (builder.TryGetValue("Data Source", out value) || builder.TryGetValue("DataSource", out value))
                return Convert.ToString(value).Trim();
            return string.Empty;
        }

        internal static string SqliteConnectionString(string dataSource, bool failIfMissing)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = dataSource;
            builder.Version = 3;
            builder.FailIfMissing = failIfMissing;
            return builder.ConnectionString;
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string dataSource = DataSource;
            if (string.IsNullOrEmpty(dataSource))
                throw new ArgumentException("The connection string has no Data Source.");
            if (!System.IO.File.Exists(dataSource))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + dataSource + " ]");
            Inner = new SqliteConnection(SqliteConnectionString(dataSource, true));
            try
            {
                Inner.Open();
                // an SQLite file is only read when first used: make a file that is not a database fail here
                using (SqliteCommand probe = new SqliteCommand("SELECT count(*) FROM sqlite_master", Inner))
                    probe.ExecuteScalar();
            }
            catch (SqliteException ex)
            {
                Inner.Dispose();
                Inner = null;
                if (ex.ErrorCode == SQLiteErrorCode.NotADatabase || ex.ErrorCode == SQLiteErrorCode.Corrupt)
                    throw new SqlCeInvalidDatabaseFormatException("The database file is not a valid database of this version. [ Data Source = " + dataSource + " ]", ex);
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public override void Close()
        {
            if (Inner != null)
            {
                Inner.Close();
                Inner.Dispose();
                Inner = null;
            }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("SQL Server Compact has one database per file.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (Inner == null)
                throw new InvalidOperationException("The connection is not open.");
            return Inner.BeginTransaction();
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(string.Empty, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}
