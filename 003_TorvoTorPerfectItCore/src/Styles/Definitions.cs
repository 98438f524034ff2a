using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Styles
{
    /// <summary>
    /// The style sheets: the database PerfectIt3.sdf under the local application data folder, in which each
    /// style sheet is a table named after it (schema StyleSheetSchema.sql, first style sheet
    /// DefaultStyleSheet.sql, both shipped beside the add-in). Reads the current style sheet's entries for a
    /// test into StyleResults, adds entries, and imports, exports, combines and deletes style sheets.
    /// </summary>
    public class Definitions
    {
        public enum DataBaseAction
        {
            Create,
            Drop,
            Remove,
            DBACreateSchema,
            MakeSureWeHavePartiallyBannedWordForSuggestions
        }

        public const string strOLD_PERFECTIT_BASELINE_EXTN = ".xml";
        public const string strPERFECTIT_BASELINE_EXTN = ".pib";
        public const string strPERFECTIT_WORDBASELINE_EXTN = ".pwb";

        public const string strFOLDER = "Example Software Labs";
        public const string strDATABASE = "PerfectIt3.sdf";
        public const string strSCHEMA_FILE = "StyleSheetSchema.sql";
        public const string strDEFAULT_STYLE_FILE = "DefaultStyleSheet.sql";
        public const string strSTYLE_PLACEHOLDER = "{StyleSheet}";

        // the root of a style sheet file: <STYLE NAME="..." FORMAT="PerfectIt3">, a ROW per entry
        public const string strXML_ROOT = "STYLE";
        public const string strXML_FORMAT = "PerfectIt3";
        // a version 1 style sheet file: <PerfectItStyle version="1" parent="...">
        public const string strXML_V1_ROOT = "PerfectItStyle";

        // the settings of the style sheet itself are rows of this CheckNumber (the editor's own options are 0)
        public const int intSTYLE_PROPERTIES = -1;
        private const string strREADONLY = "ReadOnly";
        private const string strSUPPLIED = "SuppliedRows";
        private const string strPARTIALLY_BANNED = "PartiallyBannedWordForSuggestions";

        private readonly ILoggerService logger;
        private List<string[]> lstVersionOneRows;

        public Definitions(ILoggerService logger)
        {
            this.logger = logger;
            CurrentStyle = string.Empty;
            strExclude = string.Empty;
            styleToIgnore = string.Empty;
            blnIgnoreReferences = true;
            blnCheckSectionsWithDoNotCheckSpelling = true;
            ignoreQuotesOff = true;
        }

        public string CurrentStyle { get; set; }
        public bool HitError { get; set; }
        public bool CheckDatabases { get; set; }
        public bool readOnly;
        public bool solriZa;
        public bool innoData;

        // what BespokeExists read for the test: find/replace rows (find, replace, comment, match case, format),
        // settings (name, value, comment) and the words to leave alone
        public string[,] arrFindReplace;
        public string[,] arrSettings;
        public string strExclude;

        // the text to exclude (TextToExclude)
        public bool blnIgnoreReferences;
        public bool blnCheckSectionsWithDoNotCheckSpelling;
        public string styleToIgnore;
        public bool checkFootnotes;
        public bool ignoreItalics;
        public bool ignoreQuotesOff;
        public bool ignoreStraightSingle;
        public bool ignoreStraightDouble;
        public bool ignoreSmartSingle;
        public bool ignoreSmartDouble;
        public bool ignoreGuillemet;

        public static string DatabaseFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), strFOLDER); }
        }

        public static string DatabaseFile
        {
            get { return Path.Combine(DatabaseFolder, strDATABASE); }
        }

        // the schema and the default style sheet ship beside the add-in's assemblies (where they were loaded
        // from: a host may run shadow copies)
        public static string ShippedFile(string strName)
        {
            return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Definitions).Assembly.CodeBase).LocalPath), strName);
        }

        #region database

        /// <summary>
        /// Makes PerfectIt3.sdf with the default style sheet. Returns false if it was already there.
        /// </summary>
        public bool CreateDatabase()
        {
            if (File.Exists(DatabaseFile)) return false;
            string strSchema = File.ReadAllText(ShippedFile(strSCHEMA_FILE));
            string strDefault = File.ReadAllText(ShippedFile(strDEFAULT_STYLE_FILE));
            Directory.CreateDirectory(DatabaseFolder);
            using (SqlCeEngine engine = new SqlCeEngine("Data Source=" + DatabaseFile))
            {
                engine.CreateDatabase();
            }
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    CreateStyleTable(connection, AppDefaultStyle, strSchema, strDefault);
                }
            }
            catch (Exception)
            {
                File.Delete(DatabaseFile);
                throw;
            }
            logger.LogInfo("Created the style sheet database " + DatabaseFile);
            return true;
        }

        private static string AppDefaultStyle
        {
            get { return AppSettings.strDEFAULT_STYLESHEET_NAME; }
        }

        private SqlCeConnection OpenConnection()
        {
            if (CheckDatabases && !File.Exists(DatabaseFile)) CreateDatabase();
            SqlCeConnection connection = new SqlCeConnection("Data Source=" + DatabaseFile);
            connection.Open();
            return connection;
        }

        private static string Table(string strStyle)
        {
            return "[" + strStyle.Replace("]", "]]") + "]";
        }

        private static IEnumerable<string> Statements(string strScript, string strStyle)
        {
            StringBuilder sbScript = new StringBuilder();
            foreach (string strLine in strScript.Replace("\r\n", "\n").Split('\n'))
            {
                if (!strLine.TrimStart().StartsWith("--")) sbScript.AppendLine(strLine);
            }
            foreach (string strStatement in Regex.Split(sbScript.ToString(), @";\s*(?:\n|$)"))
            {
                if (!string.IsNullOrEmpty(strStatement.Trim()))
                    yield return strStatement.Trim().Replace("[" + strSTYLE_PLACEHOLDER + "]", Table(strStyle));
            }
        }

        private static int Execute(SqlCeConnection connection, string strSql, params object[] arrParams)
        {
            using (SqlCeCommand command = new SqlCeCommand(strSql, connection))
            {
                for (int i = 0; i < arrParams.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, arrParams[i] ?? DBNull.Value);
                return command.ExecuteNonQuery();
            }
        }

        private static DataTable Select(SqlCeConnection connection, string strSql, params object[] arrParams)
        {
            DataTable table = new DataTable();
            using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(strSql, connection))
            {
                for (int i = 0; i < arrParams.Length; i++)
                    adapter.SelectCommand.Parameters.AddWithValue("@p" + i, arrParams[i] ?? DBNull.Value);
                adapter.Fill(table);
            }
            return table;
        }

        private static List<string> TableNames(SqlCeConnection connection)
        {
            List<string> lstTables = new List<string>();
            foreach (DataRow row in Select(connection, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'TABLE' ORDER BY TABLE_NAME").Rows)
                lstTables.Add(Convert.ToString(row[0]));
            return lstTables;
        }

        private static bool TableExists(SqlCeConnection connection, string strStyle)
        {
            return TableNames(connection).Contains(strStyle);
        }

        private static void CreateStyleTable(SqlCeConnection connection, string strStyle, string strSchema, string strRows)
        {
            foreach (string strStatement in Statements(strSchema, strStyle))
                Execute(connection, strStatement);
            if (!string.IsNullOrEmpty(strRows))
            {
                foreach (string strStatement in Statements(strRows, strStyle))
                    Execute(connection, strStatement);
            }
            MarkSupplied(connection, strStyle);
        }

        // what the style sheet held as it was made, so that IsUnmodifiedStyle can tell a changed one
        private static void MarkSupplied(SqlCeConnection connection, string strStyle)
        {
            Execute(connection, "DELETE FROM " + Table(strStyle) + " WHERE CheckNumber = @p0 AND Description = @p1", intSTYLE_PROPERTIES, strSUPPLIED);
            string strState = SheetState(connection, strStyle);
            Execute(connection, "INSERT INTO " + Table(strStyle) + " (UID, CheckNumber, Description, [Value]) VALUES (@p0, @p1, @p2, @p3)", NextUID(connection, strStyle), intSTYLE_PROPERTIES, strSUPPLIED, strState);
        }

        // the number of entries and the highest key, leaving out the SuppliedRows row itself
        private static string SheetState(SqlCeConnection connection, string strStyle)
        {
            DataTable table = Select(connection, "SELECT COUNT(*), MAX(UID) FROM " + Table(strStyle) + " WHERE NOT (CheckNumber = @p0 AND Description = @p1)", intSTYLE_PROPERTIES, strSUPPLIED);
            return Convert.ToString(table.Rows[0][0]) + "|" + Convert.ToString(table.Rows[0][1]);
        }

        private static int NextUID(SqlCeConnection connection, string strStyle)
        {
            DataTable table = Select(connection, "SELECT MAX(UID) FROM " + Table(strStyle));
            return table.Rows[0][0] == DBNull.Value ? 1 : Convert.ToInt32(table.Rows[0][0]) + 1;
        }

        private void Fail(Exception ex)
        {
            HitError = true;
            logger.LogCritical(ex);
        }

        #endregion

        #region style sheet list

        /// <summary>
        /// The tables of the database (each a style sheet) whose names start with strStart, leaving out strSkip.
        /// </summary>
        public string[] GetTables(string strStart, string strSkip)
        {
            List<string> lstTables = new List<string>();
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    foreach (string strTable in TableNames(connection))
                    {
                        if (!string.IsNullOrEmpty(strStart) && !strTable.StartsWith(strStart, StringComparison.OrdinalIgnoreCase)) continue;
                        if (!string.IsNullOrEmpty(strSkip) && strTable == strSkip) continue;
                        lstTables.Add(strTable);
                    }
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
            return lstTables.ToArray();
        }

        /// <summary>
        /// The style sheets to offer, the default style sheet first.
        /// </summary>
        public string[] GetStyleNames()
        {
            List<string> lstNames = new List<string>(GetTables(string.Empty, string.Empty));
            if (lstNames.Remove(AppDefaultStyle)) lstNames.Insert(0, AppDefaultStyle);
            return lstNames.ToArray();
        }

        public void MakeSureMyStyleExists()
        {
            if (string.IsNullOrEmpty(CurrentStyle)) return;
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    if (!TableExists(connection, CurrentStyle))
                        CreateStyleTable(connection, CurrentStyle, File.ReadAllText(ShippedFile(strSCHEMA_FILE)), File.ReadAllText(ShippedFile(strDEFAULT_STYLE_FILE)));
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        public void CheckIfReadOnly()
        {
            readOnly = false;
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    if (TableExists(connection, CurrentStyle))
                        readOnly = ReadSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, strREADONLY) == "True";
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        public bool IsUnmodifiedStyle(string strStyle)
        {
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    if (!TableExists(connection, strStyle)) return false;
                    string strSupplied = ReadSetting(connection, strStyle, intSTYLE_PROPERTIES, strSUPPLIED);
                    return strSupplied != null && strSupplied == SheetState(connection, strStyle);
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
            return false;
        }

        /// <summary>
        /// The next free key of the current style sheet (the style sheet editor numbers its new rows from it).
        /// </summary>
        public int GetUID()
        {
            using (SqlCeConnection connection = OpenConnection())
            {
                return NextUID(connection, CurrentStyle);
            }
        }

        public void DatabaseDo(DataBaseAction action, string strStyle, string strSource)
        {
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    bool blnExists = TableExists(connection, strStyle);
                    string strSchema = File.ReadAllText(ShippedFile(strSCHEMA_FILE));
                    switch (action)
                    {
                        case DataBaseAction.Create:
                            // a new style sheet starts as the default one, or as a copy of strSource
                            if (blnExists) break;
                            if (!string.IsNullOrEmpty(strSource) && TableExists(connection, strSource))
                            {
                                CreateStyleTable(connection, strStyle, strSchema, null);
                                Execute(connection, "DELETE FROM " + Table(strStyle) + " WHERE CheckNumber = @p0 AND Description = @p1", intSTYLE_PROPERTIES, strSUPPLIED);
                                Execute(connection, "INSERT INTO " + Table(strStyle) + " SELECT * FROM " + Table(strSource) + " WHERE NOT (CheckNumber = @p0 AND Description = @p1)", intSTYLE_PROPERTIES, strSUPPLIED);
                                MarkSupplied(connection, strStyle);
                            }
                            else
                                CreateStyleTable(connection, strStyle, strSchema, File.ReadAllText(ShippedFile(strDEFAULT_STYLE_FILE)));
                            break;
                        case DataBaseAction.DBACreateSchema:
                            if (!blnExists) CreateStyleTable(connection, strStyle, strSchema, null);
                            break;
                        case DataBaseAction.Drop:
                            Execute(connection, "DROP TABLE " + Table(strStyle));
                            break;
                        case DataBaseAction.Remove:
                            if (blnExists) Execute(connection, "DROP TABLE " + Table(strStyle));
                            break;
                        case DataBaseAction.MakeSureWeHavePartiallyBannedWordForSuggestions:
                            // every style sheet gets the default style sheet's setting for phrases to avoid
                            foreach (string strTable in TableNames(connection))
                                AddMissingSettings(connection, strTable, strPARTIALLY_BANNED);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        /// <summary>
        /// Adds the columns of the shipped schema that a style sheet made by an older version lacks.
        /// </summary>
        public void AutoUpgradeStyles()
        {
            try
            {
                Dictionary<string, string> dicColumns = SchemaColumns(File.ReadAllText(ShippedFile(strSCHEMA_FILE)));
                using (SqlCeConnection connection = OpenConnection())
                {
                    DataTable columns = Select(connection, "SELECT TABLE_NAME, COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS");
                    foreach (string strTable in TableNames(connection))
                    {
                        foreach (KeyValuePair<string, string> column in dicColumns)
                        {
                            bool blnFound = false;
                            foreach (DataRow row in columns.Rows)
                            {
                                if (Convert.ToString(row[0]) == strTable && string.Equals(Convert.ToString(row[1]), column.Key, StringComparison.OrdinalIgnoreCase))
                                {
                                    blnFound = true;
                                    break;
                                }
                            }
                            if (!blnFound)
                            {
                                logger.LogInfo("Adding column " + column.Key + " to style sheet " + strTable);
                                Execute(connection, "ALTER TABLE " + Table(strTable) + " ADD [" + column.Key + "] " + column.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        // column name and type of each line "name type," of the CREATE TABLE
        private static Dictionary<string, string> SchemaColumns(string strSchema)
        {
            Dictionary<string, string> dicColumns = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(strSchema, @"^\s*\[?(\w+)\]?\s+(\w+(?:\(\d+\))?)[^,\n]*,?\s*$", RegexOptions.Multiline))
            {
                if (m.Groups[1].Value.ToUpperInvariant() != "CREATE" && m.Groups[1].Value.ToUpperInvariant() != "INSERT")
                    dicColumns[m.Groups[1].Value] = m.Groups[2].Value;
            }
            return dicColumns;
        }

        /// <summary>
        /// Gives every style sheet the settings rows of the default style sheet that it lacks.
        /// </summary>
        public void AddRowsForSettingsToAllStyles()
        {
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    foreach (string strTable in TableNames(connection))
                        AddMissingSettings(connection, strTable, null);
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        // the settings of DefaultStyleSheet.sql (the tests' and the editor's options: all, or the one named) that the style sheet has not got
        private void AddMissingSettings(SqlCeConnection connection, string strStyle, string strOnly)
        {
            const string strTemp = "DefaultStyleSheetRows";
            if (TableExists(connection, strTemp)) Execute(connection, "DROP TABLE " + Table(strTemp));
            CreateStyleTable(connection, strTemp, File.ReadAllText(ShippedFile(strSCHEMA_FILE)), File.ReadAllText(ShippedFile(strDEFAULT_STYLE_FILE)));
            try
            {
                foreach (DataRow row in Select(connection, "SELECT CheckNumber, TestName, Description, [Value], CheckType, CheckGroup FROM " + Table(strTemp) + " WHERE CheckNumber >= 0 AND Description IS NOT NULL").Rows)
                {
                    string strName = Convert.ToString(row["Description"]);
                    if (!string.IsNullOrEmpty(strOnly) && strName != strOnly) continue;
                    int intCheck = Convert.ToInt32(row["CheckNumber"]);
                    if (ReadSetting(connection, strStyle, intCheck, strName) != null) continue;
                    Execute(connection, "INSERT INTO " + Table(strStyle) + " (UID, CheckNumber, TestName, Description, [Value], CheckType, CheckGroup) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                        NextUID(connection, strStyle), intCheck, row["TestName"], strName, row["Value"], row["CheckType"], row["CheckGroup"]);
                }
            }
            finally
            {
                Execute(connection, "DROP TABLE " + Table(strTemp));
            }
        }

        #endregion

        #region entries

        private static string ReadSetting(SqlCeConnection connection, string strStyle, int intCheck, string strName)
        {
            DataTable table = Select(connection, "SELECT [Value] FROM " + Table(strStyle) + " WHERE CheckNumber = @p0 AND Description = @p1", intCheck, strName);
            if (table.Rows.Count == 0) return null;
            return Convert.ToString(table.Rows[0][0]);
        }

        private static void WriteSetting(SqlCeConnection connection, string strStyle, int intCheck, string strTestName, string strName, string strValue)
        {
            if (Execute(connection, "UPDATE " + Table(strStyle) + " SET [Value] = @p0 WHERE CheckNumber = @p1 AND Description = @p2", strValue, intCheck, strName) == 0)
                Execute(connection, "INSERT INTO " + Table(strStyle) + " (UID, CheckNumber, TestName, Description, [Value]) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    NextUID(connection, strStyle), intCheck, strTestName, strName, strValue);
        }

        private static string TestName(int intTest)
        {
            return intTest > 0 && intTest < GlobalVar.TestHighestNumber ? ((TestTypes)intTest).DisplayName : null;
        }

        /// <summary>
        /// Adds to the style sheet, for the test: a preferred form (strFind to be replaced by strReplace), or
        /// a word to leave alone (strWord), or a setting (strDescription = strValue, replacing the old value).
        /// </summary>
        public void AddItem(int intTest, string strStyle, string strFind, string strReplace, string strWord, string strDescription, string strValue)
        {
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    if (!TableExists(connection, strStyle))
                        CreateStyleTable(connection, strStyle, File.ReadAllText(ShippedFile(strSCHEMA_FILE)), File.ReadAllText(ShippedFile(strDEFAULT_STYLE_FILE)));
                    string strTestName = TestName(intTest);
                    if (!string.IsNullOrEmpty(strFind))
                    {
                        Execute(connection, "INSERT INTO " + Table(strStyle) + " (UID, CheckNumber, TestName, Find, ReplaceWith, Wildcards) VALUES (@p0, @p1, @p2, @p3, @p4, 0)",
                            NextUID(connection, strStyle), intTest, strTestName, strFind, strReplace ?? string.Empty);
                    }
                    if (!string.IsNullOrEmpty(strWord))
                    {
                        if (Select(connection, "SELECT UID FROM " + Table(strStyle) + " WHERE CheckNumber = @p0 AND Find = @p1 AND COALESCE(ReplaceWith, '') = ''", intTest, strWord).Rows.Count == 0)
                            Execute(connection, "INSERT INTO " + Table(strStyle) + " (UID, CheckNumber, TestName, Find, ReplaceWith, Wildcards) VALUES (@p0, @p1, @p2, @p3, '', 0)",
                                NextUID(connection, strStyle), intTest, strTestName, strWord);
                    }
                    if (!string.IsNullOrEmpty(strDescription))
                        WriteSetting(connection, strStyle, intTest, strTestName, strDescription, strValue ?? string.Empty);
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        // the tests whose checks read the words to leave alone between "¬", the others between "|"
        private static string ExcludeSeparator(int intTest)
        {
            return (intTest >= GlobalVar.TestAbbrevInTwoForms && intTest <= GlobalVar.TestCapOfHeadings) || intTest == GlobalVar.TestCapInTbls ? "¬" : "|";
        }

        /// <summary>
        /// Reads the current style sheet's entries for the test into arrFindReplace, arrSettings and strExclude;
        /// true if it has any.
        /// </summary>
        public bool BespokeExists(int intTest)
        {
            arrFindReplace = null;
            arrSettings = null;
            strExclude = string.Empty;
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    if (!TableExists(connection, CurrentStyle)) return false;
                    DataTable table = Select(connection, "SELECT Find, ReplaceWith, Comment, Wildcards, Format, Description, [Value] FROM " + Table(CurrentStyle) + " WHERE CheckNumber = @p0 ORDER BY UID", intTest);
                    if (table.Rows.Count == 0) return false;
                    List<string[]> lstFind = new List<string[]>();
                    List<string[]> lstSettings = new List<string[]>();
                    StringBuilder sbExclude = new StringBuilder();
                    string strSeparator = ExcludeSeparator(intTest);
                    foreach (DataRow row in table.Rows)
                    {
                        string strFind = Convert.ToString(row["Find"]);
                        string strReplace = Convert.ToString(row["ReplaceWith"]);
                        if (!string.IsNullOrEmpty(strFind))
                        {
                            lstFind.Add(new string[] { strFind, strReplace, Convert.ToString(row["Comment"]), row["Wildcards"] == DBNull.Value ? "False" : Convert.ToString(Convert.ToBoolean(row["Wildcards"])), Convert.ToString(row["Format"]) });
                            if (string.IsNullOrEmpty(strReplace)) sbExclude.Append(strFind).Append(strSeparator);
                        }
                        if (!string.IsNullOrEmpty(Convert.ToString(row["Description"])))
                            lstSettings.Add(new string[] { Convert.ToString(row["Description"]), Convert.ToString(row["Value"]), Convert.ToString(row["Comment"]) });
                    }
                    arrFindReplace = ToArray(lstFind, 5);
                    arrSettings = ToArray(lstSettings, 3);
                    strExclude = sbExclude.ToString();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
            return false;
        }

        private static string[,] ToArray(List<string[]> lstRows, int intColumns)
        {
            string[,] arrOut = new string[lstRows.Count, intColumns];
            for (int i = 0; i < lstRows.Count; i++)
                for (int j = 0; j < intColumns; j++)
                    arrOut[i, j] = lstRows[i][j];
            return arrOut;
        }

        /// <summary>
        /// Reads the style sheet's own settings (read-only, text to exclude) into the definitions and the results.
        /// </summary>
        public void UpdateStyleDefinitionsFromDatabase(ref Definitions definitions, ref StyleResults styleResults)
        {
            definitions.CheckIfReadOnly();
            definitions.GetTextSections();
            styleResults.Name = definitions.CurrentStyle;
            styleResults.Id = definitions.CurrentStyle;
            styleResults.Exclude = definitions.strExclude;
            TextSectionPreferences textSections = styleResults.TextSectionPreferences;
            textSections.IgnoreReferences = definitions.blnIgnoreReferences;
            textSections.IgnoreSectionsWithDoNotCheckSpelling = !definitions.blnCheckSectionsWithDoNotCheckSpelling;
            textSections.StyleToIgnore = definitions.styleToIgnore;
            textSections.IgnoreFootnotes = !definitions.checkFootnotes;
            textSections.IgnoreItalics = definitions.ignoreItalics;
            textSections.IgnoreQuotesOff = definitions.ignoreQuotesOff;
            textSections.IgnoreStraightSingle = definitions.ignoreStraightSingle;
            textSections.IgnoreStraightDouble = definitions.ignoreStraightDouble;
            textSections.IgnoreSmartSingle = definitions.ignoreSmartSingle;
            textSections.IgnoreSmartDouble = definitions.ignoreSmartDouble;
            textSections.IgnoreGuillemet = definitions.ignoreGuillemet;
        }

        /// <summary>
        /// Everything a test reads from the style sheet, into the results it is given.
        /// </summary>
        public void FillPreferences(ref Definitions definitions, ref StyleResults styleResults, int intTest)
        {
            styleResults.BespokeExists = definitions.BespokeExists(intTest);
            if (definitions.arrFindReplace != null) styleResults.FindReplace = definitions.arrFindReplace;
            if (definitions.arrSettings != null) styleResults.Settings = definitions.arrSettings;
            UpdateStyleDefinitionsFromDatabase(ref definitions, ref styleResults);
            styleResults.GetQuoteMarks();
        }

        #endregion

        #region text to exclude

        public void GetTextSections()
        {
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    if (!TableExists(connection, CurrentStyle)) return;
                    blnIgnoreReferences = ReadFlag(connection, "IgnoreReferences", blnIgnoreReferences);
                    blnCheckSectionsWithDoNotCheckSpelling = ReadFlag(connection, "CheckSectionsWithDoNotCheckSpelling", blnCheckSectionsWithDoNotCheckSpelling);
                    styleToIgnore = ReadSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, "StyleToIgnore") ?? styleToIgnore;
                    checkFootnotes = ReadFlag(connection, "CheckFootnotes", checkFootnotes);
                    ignoreItalics = ReadFlag(connection, "IgnoreItalics", ignoreItalics);
                    ignoreQuotesOff = ReadFlag(connection, "IgnoreQuotesOff", ignoreQuotesOff);
                    ignoreStraightSingle = ReadFlag(connection, "IgnoreStraightSingle", ignoreStraightSingle);
                    ignoreStraightDouble = ReadFlag(connection, "IgnoreStraightDouble", ignoreStraightDouble);
                    ignoreSmartSingle = ReadFlag(connection, "IgnoreSmartSingle", ignoreSmartSingle);
                    ignoreSmartDouble = ReadFlag(connection, "IgnoreSmartDouble", ignoreSmartDouble);
                    ignoreGuillemet = ReadFlag(connection, "IgnoreGuillemet", ignoreGuillemet);
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        private bool ReadFlag(SqlCeConnection connection, string strName, bool blnDefault)
        {
            string strValue = ReadSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, strName);
            return string.IsNullOrEmpty(strValue) ? blnDefault : Convert.ToBoolean(strValue);
        }

        public void WriteTextSections()
        {
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    if (!TableExists(connection, CurrentStyle))
                        CreateStyleTable(connection, CurrentStyle, File.ReadAllText(ShippedFile(strSCHEMA_FILE)), File.ReadAllText(ShippedFile(strDEFAULT_STYLE_FILE)));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "IgnoreReferences", Convert.ToString(blnIgnoreReferences));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "CheckSectionsWithDoNotCheckSpelling", Convert.ToString(blnCheckSectionsWithDoNotCheckSpelling));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "StyleToIgnore", styleToIgnore ?? string.Empty);
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "CheckFootnotes", Convert.ToString(checkFootnotes));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "IgnoreItalics", Convert.ToString(ignoreItalics));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "IgnoreQuotesOff", Convert.ToString(ignoreQuotesOff));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "IgnoreStraightSingle", Convert.ToString(ignoreStraightSingle));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "IgnoreStraightDouble", Convert.ToString(ignoreStraightDouble));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "IgnoreSmartSingle", Convert.ToString(ignoreSmartSingle));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "IgnoreSmartDouble", Convert.ToString(ignoreSmartDouble));
                    WriteSetting(connection, CurrentStyle, intSTYLE_PROPERTIES, null, "IgnoreGuillemet", Convert.ToString(ignoreGuillemet));
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        #endregion

        #region files

        private static readonly string[] arrFileColumns = { "CheckNumber", "TestName", "Find", "ReplaceWith", "Comment", "Wildcards", "Format", "BothWays", "Description", "Value", "CheckType", "CheckGroup" };

        /// <summary>
        /// Writes the style sheet to a file: &lt;STYLE NAME="..." FORMAT="PerfectIt3"&gt; with a ROW per entry.
        /// The other format leaves out the style sheet's own settings, for combining into another style sheet.
        /// </summary>
        public void Export(string strStyle, string strFile, bool blnOtherFormat, string strParentDocument)
        {
            try
            {
                using (SqlCeConnection connection = OpenConnection())
                {
                    string strWhere = blnOtherFormat ? " WHERE CheckNumber <> " + intSTYLE_PROPERTIES : " WHERE NOT (CheckNumber = " + intSTYLE_PROPERTIES + " AND Description = '" + strSUPPLIED + "')";
                    DataTable table = Select(connection, "SELECT * FROM " + Table(strStyle) + strWhere + " ORDER BY UID");
                    XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
                    using (XmlWriter writer = XmlWriter.Create(strFile, settings))
                    {
                        writer.WriteStartElement(strXML_ROOT);
                        writer.WriteAttributeString("NAME", strStyle);
                        writer.WriteAttributeString("FORMAT", strXML_FORMAT);
                        if (!string.IsNullOrEmpty(strParentDocument)) writer.WriteAttributeString("PARENT", strParentDocument);
                        foreach (DataRow row in table.Rows)
                        {
                            writer.WriteStartElement("ROW");
                            foreach (string strColumn in arrFileColumns)
                            {
                                if (row[strColumn] != DBNull.Value)
                                    writer.WriteElementString(strColumn, row[strColumn] is bool ? Convert.ToString((bool)row[strColumn] ? 1 : 0) : Convert.ToString(row[strColumn], CultureInfo.InvariantCulture));
                            }
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        /// <summary>
        /// Adds the entries of a style sheet file to strStyle, as a new style sheet (blnNew) or into the existing
        /// one (leaving out entries it already has). False if the file is not a style sheet.
        /// </summary>
        public bool Combine(bool blnNew, string strStyle, string strFile)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(strFile);
                if (document.DocumentElement == null || document.DocumentElement.Name != strXML_ROOT || document.DocumentElement.GetAttribute("FORMAT") != strXML_FORMAT) return false;
                List<Dictionary<string, string>> lstRows = new List<Dictionary<string, string>>();
                foreach (XmlNode node in document.DocumentElement.SelectNodes("ROW"))
                {
                    Dictionary<string, string> dicRow = new Dictionary<string, string>();
                    foreach (XmlNode field in node.ChildNodes)
                    {
                        if (field.NodeType == XmlNodeType.Element && Array.IndexOf(arrFileColumns, field.Name) > -1) dicRow[field.Name] = field.InnerText;
                    }
                    if (dicRow.ContainsKey("CheckNumber")) lstRows.Add(dicRow);
                }
                using (SqlCeConnection connection = OpenConnection())
                {
                    if (blnNew)
                    {
                        if (TableExists(connection, strStyle)) Execute(connection, "DROP TABLE " + Table(strStyle));
                        CreateStyleTable(connection, strStyle, File.ReadAllText(ShippedFile(strSCHEMA_FILE)), null);
                    }
                    else if (!TableExists(connection, strStyle))
                        return false;
                    foreach (Dictionary<string, string> dicRow in lstRows)
                        InsertFileRow(connection, strStyle, dicRow, !blnNew);
                    if (blnNew) MarkSupplied(connection, strStyle);
                }
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
            return false;
        }

        private static void InsertFileRow(SqlCeConnection connection, string strStyle, Dictionary<string, string> dicRow, bool blnSkipKnown)
        {
            string strValue;
            int intCheck = Convert.ToInt32(dicRow["CheckNumber"]);
            if (blnSkipKnown)
            {
                if (dicRow.TryGetValue("Description", out strValue) && !string.IsNullOrEmpty(strValue))
                {
                    // a setting the style sheet has keeps its value; its own properties are not taken over
                    if (intCheck == intSTYLE_PROPERTIES || ReadSetting(connection, strStyle, intCheck, strValue) != null) return;
                }
                else if (dicRow.TryGetValue("Find", out strValue))
                {
                    string strReplace;
                    dicRow.TryGetValue("ReplaceWith", out strReplace);
                    if (Select(connection, "SELECT UID FROM " + Table(strStyle) + " WHERE CheckNumber = @p0 AND Find = @p1 AND COALESCE(ReplaceWith, '') = @p2", intCheck, strValue, strReplace ?? string.Empty).Rows.Count > 0) return;
                }
            }
            List<string> lstColumns = new List<string> { "UID" };
            List<object> lstValues = new List<object> { NextUID(connection, strStyle) };
            foreach (string strColumn in arrFileColumns)
            {
                if (!dicRow.TryGetValue(strColumn, out strValue)) continue;
                lstColumns.Add("[" + strColumn + "]");
                if (strColumn == "CheckNumber" || strColumn == "CheckType") lstValues.Add(Convert.ToInt32(strValue));
                else if (strColumn == "Wildcards" || strColumn == "BothWays") lstValues.Add(strValue == "1" || strValue == "True");
                else lstValues.Add(strValue);
            }
            string[] arrNames = new string[lstValues.Count];
            for (int i = 0; i < arrNames.Length; i++) arrNames[i] = "@p" + i;
            Execute(connection, "INSERT INTO " + Table(strStyle) + " (" + string.Join(", ", lstColumns.ToArray()) + ") VALUES (" + string.Join(", ", arrNames) + ")", lstValues.ToArray());
        }

        /// <summary>
        /// True if the text is a version 1 style sheet (&lt;PerfectItStyle version="1" parent="..."&gt; with Item
        /// elements), giving its parent document and version; its entries are kept for UpgradeVersionOneStyle.
        /// </summary>
        public bool blnVerifyPerfectItOldFile(string strXml, ref string strParentDoc, ref string strVersion)
        {
            lstVersionOneRows = null;
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(strXml);
                if (document.DocumentElement == null || document.DocumentElement.Name != strXML_V1_ROOT) return false;
                strParentDoc = document.DocumentElement.GetAttribute("parent");
                strVersion = document.DocumentElement.GetAttribute("version");
                lstVersionOneRows = new List<string[]>();
                foreach (XmlElement item in document.DocumentElement.GetElementsByTagName("Item"))
                    lstVersionOneRows.Add(new string[] { item.GetAttribute("test"), item.GetAttribute("find"), item.GetAttribute("replace"), item.GetAttribute("description"), item.GetAttribute("value") });
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes a style sheet of the current format from the version 1 file last verified: the default style
        /// sheet (blnFromDefault) or an empty one, with the file's entries added.
        /// </summary>
        public void UpgradeVersionOneStyle(string strStyle, bool blnFromDefault, string strParentDocument)
        {
            if (lstVersionOneRows == null)
            {
                Fail(new InvalidOperationException("No version 1 style sheet has been read for " + strStyle));
                return;
            }
            DatabaseDo(blnFromDefault ? DataBaseAction.Create : DataBaseAction.DBACreateSchema, strStyle, string.Empty);
            if (HitError) return;
            foreach (string[] arrRow in lstVersionOneRows)
            {
                int intTest;
                if (!int.TryParse(arrRow[0], out intTest)) continue;
                AddItem(intTest, strStyle, arrRow[1], arrRow[2], string.Empty, arrRow[3], arrRow[4]);
            }
        }

        #endregion
    }
}
