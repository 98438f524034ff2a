// Stand-in for System.Data.SqlServerCe.SqlCeException and SqlCeInvalidDatabaseFormatException
// (SQL Server Compact 4.0): the errors of the database, carrying SQLite's error as the inner exception.
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message)
        {
        }

        public SqlCeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class SqlCeInvalidDatabaseFormatException : SqlCeException
    {
        public SqlCeInvalidDatabaseFormatException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
