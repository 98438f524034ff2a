using System.Data.SqlServerCe;
using System.IO;

namespace IxvoTro
{
	/// <summary>
	/// The style-sheet database of an older SQL Server Compact (3.5) must be upgraded before version 4.0 opens it.
	/// </summary>
	public static class SqlCeUpgrade
	{
		public static void EnsureVersion40(SqlCeEngine engine, string databasePath)
		{
			if (!File.Exists(databasePath))
			{
				return;
			}
			try
			{
				using (SqlCeConnection connection = new SqlCeConnection(engine.LocalConnectionString))
				{
					connection.Open();
				}
			}
			catch (SqlCeInvalidDatabaseFormatException)
			{
				engine.Upgrade();
			}
		}
	}
}
