// Stand-in for System.Data.SqlServerCe.SqlCeEngine (SQL Server Compact 4.0): creates the database file
// (an empty SQLite database), checks it, and "upgrades" it: an SQLite file is already of the current
// format, anything else cannot be converted here.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine()
        {
            LocalConnectionString = string.Empty;
        }

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString ?? string.Empty;
        }

        public string LocalConnectionString { get; set; }

        private string DataSource
        {
            get
            {
                string dataSource = SqlCeConnection.DataSourceOf(LocalConnectionString);
                if (string.IsNullOrEmpty(dataSource))
                    throw new ArgumentException("The connection string has no Data Source.");
                return dataSource;
            }
        }

        public void CreateDatabase()
        {
            string dataSource = DataSource;
            if (File.Exists(dataSource))
                throw new SqlCeException("The database file already exists. [ Data Source = " + dataSource + " ]");
            try
            {
                using (SqliteConnection connection = new SqliteConnection(SqlCeConnection.SqliteConnectionString(dataSource, false)))
                {
                    connection.Open();
                    // write the header now so that the new file is a database even while it holds no table
                    using (SqliteCommand command = new SqliteCommand("PRAGMA user_version = 40", connection))
                        command.ExecuteNonQuery();
                }
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public bool Verify()
        {
            using (SqlCeConnection connection = new SqlCeConnection(LocalConnectionString))
            {
                connection.Open();
                using (SqlCeCommand command = new SqlCeCommand("PRAGMA integrity_check", connection))
                    return Convert.ToString(command.ExecuteScalar()) == "ok";
            }
        }

        public void Upgrade()
        {
            // opening proves the file is an SQLite database of the current format; otherwise it throws
            using (SqlCeConnection connection = new SqlCeConnection(LocalConnectionString))
                connection.Open();
        }

        public void Dispose()
        {
        }
    }
}
