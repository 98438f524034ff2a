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
                // SQL Compact lists its tables and columns in INFORMATION_SCHEMA: an in-memory copy beside the file
                using (SqliteCommand schema = new SqliteCommand("ATTACH DATABASE ':memory:' AS INFORMATION_SCHEMA; " +
                    "CREATE TABLE INFORMATION_SCHEMA.TABLES (TABLE_NAME nvarchar(128), TABLE_TYPE nvarchar(30)); " +
                    "CREATE TABLE INFORMATION_SCHEMA.COLUMNS (TABLE_NAME nvarchar(128), COLUMN_NAME nvarchar(128), DATA_TYPE nvarchar(30), ORDINAL_POSITION int)", Inner))
                    schema.ExecuteNonQuery();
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

        // fill INFORMATION_SCHEMA from SQLite's own catalogue before a command reads it
        internal void RefreshInformationSchema()
        {
            using (SqliteCommand refresh = new SqliteCommand("DELETE FROM INFORMATION_SCHEMA.TABLES; DELETE FROM INFORMATION_SCHEMA.COLUMNS; " +
                "INSERT INTO INFORMATION_SCHEMA.TABLES SELECT name, 'TABLE' FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'; " +
                "INSERT INTO INFORMATION_SCHEMA.COLUMNS SELECT m.name, p.name, lower(p.type), p.cid + 1 FROM main.sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite_%'", Inner))
                refresh.ExecuteNonQuery();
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
