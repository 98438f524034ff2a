namespace TorvoTor.PerfectIt.Core.PerfectItTests.Tables
{
	public partial class TablePunctuation
	{
		// Marks the ends of the column-heading texts kept for each table.
		private const string pstrStringEndingMarker = "¬";

		// Where a cell's text stands, as kept with the cell.
		private const string PITableMacroText = "Table heading";
		private const string PITableRowText = "Table row";
		private const string PITableColumnText = "Table column";

		// The punctuation a cell gets (or loses) when it is fixed: a full stop at its end.
		private const string PITableFixMarker = ".";
		private const string PIBlankSymbol = ".";

		// Pieces of the result summary.
		private const string PILocation = " entry";
		private const string PILocations = " entries";
		private const string PITable = " in a table";
		private const string PITables = " in tables";
	}
}
