/*
 * Provides a tabbed Windows Forms editor for one style sheet's rule tables, which are kept in a
 * local SQL Server Compact database, plus a tab of option settings. The constructor fills each
 * tab's test list and opens the database under the local application data folder. AddData then
 * loads one DataTable per editor mode and binds it to that tab's grid. Handlers work through the
 * current* fields that ComboBoxTestType points at the active tab's controls and table, so that
 * call must come before any code reads them. Input changes filter rows, VerifyEntry and
 * CheckTextOfEntry validate entries, and SelectFirst refreshes the Add and Remove buttons.
 * SaveButton_Click reopens the database and writes every table back through per-mode adapter
 * commands.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Styles;

namespace IxvoTro
{
	/// <summary>
	/// Dialog that reports failure through HitError: loading, filtering, adding, deleting, saving
	/// and opening help each log the exception, set HitError and close the form. DialogResult is
	/// set to OK only by a completed save or by the Close button.
	/// </summary>
	public class StyleSheetEditor : Form
	{
		/// <summary>
		/// Receives caught exceptions: a failed load goes to LogCritical, and failures in later
		/// handlers go to LogDebug.
		/// </summary>
		private readonly ILoggerService loggerService;

		/// <summary>
		/// Active editor mode. It starts from the test's editMode and afterwards changes only in
		/// ModeChanged when the tab switches; most handlers branch on it.
		/// </summary>
		private Test.EditorMode currentEditMode;

		/// <summary>
		/// When true, every grid column is made read-only, and the Add and Remove buttons are
		/// enabled only while this is false.
		/// </summary>
		public bool readOnly;

		/// <summary>
		/// Supplies the editor mode the form starts in.
		/// </summary>
		public Test oTest;

		/// <summary>
		/// Supplies CurrentStyle, which every load and save query embeds, and the first UID given
		/// to new rows.
		/// </summary>
		public Definitions oStyles;

		/// <summary>
		/// Opened in the constructor for loading and again in SaveButton_Click for writing; each
		/// opening is closed in that method's finally block.
		/// </summary>
		private SqlCeConnection connection;

		private DataSet dataSet;

		/// <summary>
		/// Replaced on every PopulateTable call and on every save pass, so it holds only the
		/// adapter of the latest table touched.
		/// </summary>
		private SqlCeDataAdapter dataAdapter;

		/// <summary>
		/// One DataTable per editor mode, filled by AddData. ComboBoxTestType copies the active one
		/// into currentTable, and RouteTable writes a newly filled table back into its field.
		/// </summary>
		private DataTable standardStyleTable;

		private DataTable replacementDictionaryTable;

		private DataTable compoundPairTable;

		private DataTable alternateStyleTable;

		private DataTable specificDictionaryTable;

		private DataTable advancedOptionsTable;

		/// <summary>
		/// Rows behind the options tab. Each row's name column selects the control it feeds, and
		/// its value column holds the stored text.
		/// </summary>
		private DataTable exactPhraseCommentsTable;

		private DataTable alternateMirrorTable;

		/// <summary>
		/// Next UID stamped on new rows, seeded from the style definitions. It is bumped every time
		/// AddToGrid builds a row, including rows that end up merged into an existing entry and, on
		/// the replacement tab, rows that fail validation.
		/// </summary>
		private int nextUid;

		/// <summary>
		/// Display name of the test whose rows the active tab shows. Filtering compares it with
		/// each row's test-name column, and GetTableTestType resolves it to a test type number.
		/// ModeChanged fixes it to one test for tabs 3 to 5.
		/// </summary>
		private string selectedTestName;

		/// <summary>
		/// Held true while LoadPunctuationList refills option lists, so
		/// CompoundFindCombo_SelectedIndexChanged ignores the selection changes that the refill
		/// raises.
		/// </summary>
		private bool populatingLists;

		/// <summary>
		/// Options offered in the active replace combo. A row's stored option index is the position
		/// of its replace text in this array.
		/// </summary>
		private string[] punctuationOptions;

		/// <summary>
		/// Set before Save triggers a pending Add, so that validation failures skip their message
		/// boxes.
		/// </summary>
		private bool suppressWarnings;

		/// <summary>
		/// Set while code copies a grid row into the input controls. PopulateGrid,
		/// DoAssortedFiltering and DisplaySelectedReplacementEntry, raised by those control
		/// changes, skip their filtering while it is set.
		/// </summary>
		private bool selectionInProgress;

		/// <summary>
		/// Set by an Up or Down key in the standard grid and consumed by the next CellEnter, so
		/// only keyboard moves load the row that is entered.
		/// </summary>
		private bool arrowKeyPressed;

		/// <summary>
		/// When false, HideRow and DisplaySelectedReplacementEntry leave row visibility alone.
		/// SelectWhenClickOrArrowKey clears it while filling the text boxes, so the filtering
		/// raised by TextChanged cannot hide the row being shown.
		/// </summary>
		private bool allowRowHiding;

		/// <summary>
		/// True from a grid cell's CellBeginEdit until its CellValidating. Validation runs only
		/// while it is true, and VerifyEntry then reads the edited cell value in place of the
		/// stored one.
		/// </summary>
		public bool blnLoaded;

		/// <summary>
		/// Aliases for the active tab's controls and table, set by ComboBoxTestType. The test
		/// combo, find and replace combos, buttons, grid and table are null for a mode that lacks
		/// them.
		/// </summary>
		private ComboBox currentTestCombo;

		private ComboBox currentFindCombo;

		private ComboBox currentReplaceCombo;

		private Button currentAddButton;

		private Button currentRemoveButton;

		private DataGridView currentGrid;

		private DataTable currentTable;

		/// <summary>
		/// Unlike the other aliases, the find and replace boxes are not cleared by
		/// ComboBoxTestType. A mode without its own box therefore keeps the box of the previous
		/// mode.
		/// </summary>
		private TextBox currentFindBox;

		private TextBox currentReplaceBox;

		private ExComboBox standardTestCombo;

		private Label standardTestLabel;

		private Button standardRemoveButton;

		private Button standardAddButton;

		private Button saveButton;

		private Button helpButton;

		private Label standardReplaceLabel;

		private Label standardFindLabel;

		private DataGridView compoundGrid;

		private ExTextBox standardReplaceBox;

		private Button closeButton;

		private CheckBox matchCaseCheckBox;

		private Label matchCaseLabel;

		private TabControl editorTabs;

		private TabPage standardTab;

		private TabPage replacementTab;

		private Label replacementTestLabel;

		private Button replacementAddButton;

		private Button replacementRemoveButton;

		private ExTextBox replacementFindBox;

		private ExComboBox replacementTestCombo;

		private Label replacementFindLabel;

		private TabPage compoundTab;

		private Label compoundTestLabel;

		private Button compoundAddButton;

		private ExComboBox compoundTestCombo;

		private Label compoundFindLabel;

		private ExComboBox compoundFindCombo;

		private ExComboBox compoundReplaceCombo;

		private Label compoundReplaceLabel;

		private TabPage alternateTab;

		private Button alternateAddButton;

		private Button alternateRemoveButton;

		private Label alternateFindLabel;

		private ExComboBox alternateReplaceCombo;

		private Label alternateReplaceLabel;

		private TabPage specificTab;

		private TabPage advancedTab;

		private ExTextBox standardFindBox;

		private ExTextBox alternateFindBox;

		private Button specificAddButton;

		private Button specificRemoveButton;

		private ExTextBox specificFindBox;

		private Label specificFindLabel;

		private ExComboBox specificReplaceCombo;

		private Label specificReplaceLabel;

		private Button advancedAddButton;

		private Button advancedRemoveButton;

		private ExTextBox advancedFindBox;

		private ExTextBox advancedReplaceBox;

		private Label advancedFindLabel;

		private Label advancedReplaceLabel;

		private Button compoundRemoveButton;

		private Label advancedTestLabel;

		private ExComboBox advancedTestCombo;

		private DataGridView standardGrid;

		private DataGridView replacementGrid;

		private DataGridView alternateGrid;

		private DataGridView specificGrid;

		private DataGridView advancedGrid;

		private ExComboBox wildcardCombo;

		private TabPage optionsTab;

		private GroupBox commentGroup;

		private GroupBox generalGroup;

		private Button resetOptionsButton;

		private ExTextBox commentExclusionBox;

		private Label commentExclusionLabel;

		private ExTextBox additionalCeBox;

		private ExTextBox additionalUsBox;

		private Label additionalCeLabel;

		private Label additionalUsLabel;

		private ExTextBox uppercaseListBox;

		private Label uppercaseListLabel;

		private CheckBox excludeParentheticalCheckBox;

		private Label excludeParentheticalLabel;

		private GroupBox spellingGroup;

		private ExTextBox customDictionariesBox;

		private Label customDictionariesLabel;

		private CheckBox unclosedQuotationsCheckBox;

		private Label unclosedQuotationsLabel;

		private Label maxProposedWordsLabel;

		private NumericUpDown maxProposedWordsUpDown;

		private TabPage mirrorTab;

		private DataGridView mirrorGrid;

		private Button mirrorAddButton;

		private Button mirrorRemoveButton;

		private ExTextBox mirrorFindBox;

		private Label mirrorFindLabel;

		private ExComboBox mirrorReplaceCombo;

		private Label mirrorReplaceLabel;

		private GroupBox generalCheckingGroup;

		private NumericUpDown maxNotesUpDown;

		private Label maxNotesLabel;

		private ExTextBox excludedDictionariesBox;

		private Label excludedDictionariesLabel;

		private Label maxReplacementsLabel;

		private NumericUpDown maxReplacementsUpDown;

		private CheckBox allowEditedEntriesCheckBox;

		private Label allowEditedEntriesLabel;

		private Label maxDeviationsLabel;

		private NumericUpDown maxDeviationsUpDown;

		/// <summary>
		/// Prepended to each error message and to the unknown-test warning.
		/// </summary>
		private string messagePrefix = string.Empty;

		/// <summary>
		/// Chooses where InsertWildcardToText appends: false targets the advanced find box and true
		/// the advanced replace box. A click on either box sets it. The last filtering handler to
		/// run also sets it, find filtering to false and replace filtering to true.
		/// </summary>
		private bool insertIntoReplaceBox = false;

		/// <summary>
		/// Raw option values as AddData read them, kept so that ResetOptionsButton_Click can
		/// restore the options tab to its loaded state.
		/// </summary>
		private string originalCommentExclusion = string.Empty;

		private string originalExcludeParenthetical = string.Empty;

		private string originalAdditionalUs = string.Empty;

		private string originalUppercaseList = string.Empty;

		private string originalAdditionalCe = string.Empty;

		private string originalCustomDictionaries = string.Empty;

		private string originalExcludedDictionaries = string.Empty;

		private string originalMaxReplacements = string.Empty;

		private string originalUnclosedQuotations = string.Empty;

		private string originalMaxProposedWords = string.Empty;

		private string originalMaxNotes = string.Empty;

		private string originalMaxDeviations = string.Empty;

		private string originalAllowEditedEntries = string.Empty;

		/// <summary>
		/// Designer component container, disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the editor for one style. It sets up every tab's controls, loads the style's
		/// tables from the database, and then renames each grid's column headers. When loading
		/// fails, HitError is set and Close is called while the form is still being built, so
		/// callers should check HitError before showing the form.
		/// </summary>
		public StyleSheetEditor(Test objTest, Definitions objStyles, ILoggerService logger, bool blnReadOnly, string strProgName)
		{
			oTest = objTest;
			oStyles = objStyles;
			loggerService = logger;
			readOnly = blnReadOnly;
			string programName = strProgName;
			// Stored before InitializeComponent, so the final ComboBoxTestType call can leave the
			// aliases on the mode the test asked for.
			currentEditMode = oTest.editMode;
			InitializeComponent();
			allowRowHiding = true;
			// First pass, which configures each mode's controls. ComboBoxTestType has to run first
			// in each pass because the null checks below test the aliases it sets.
			for (Test.EditorMode mode = Test.EditorMode.StandardStyle; mode <= Test.EditorMode.AdvancedOptions; mode++)
			{
				ComboBoxTestType(mode);
				if (currentTestCombo != null)
				{
					// Walks all 61 test types and lists only those whose TestBespoke check passes
					// for this mode and the Solriza setting. GetTableTestType and
					// CompoundFindCombo_SelectedIndexChanged use the same bound of 61 to map names
					// back to numbers.
					for (int testIndex = 0; testIndex < 61; testIndex++)
					{
						Test test = new Test(logger, (TestTypes)testIndex, TestRunTypes.Tests, string.Empty);
						test.editMode = mode;
						if (test.TestBespoke(IxvoTro.Properties.Settings.Default.Solriza))
						{
							currentTestCombo.Items.Add(test.TestType.DisplayName);
						}
					}
					// This extra last entry is the one that PopulateGrid and DoAssortedFiltering
					// treat as no filter, so choosing it shows the rows of every test.
					currentTestCombo.Items.Add(EmbeddedStrings.GetString(-1637631958));
				}
				// Add and Remove start disabled; SelectFirst decides later when each may be
				// enabled.
				if (currentAddButton != null)
				{
					currentAddButton.Enabled = false;
				}
				if (currentRemoveButton != null)
				{
					currentRemoveButton.Enabled = false;
				}
				if (currentFindCombo != null)
				{
					currentFindCombo.DropDownStyle = ComboBoxStyle.DropDownList;
				}
				if (currentReplaceCombo != null)
				{
					currentReplaceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
				}
				// Grid rows cannot be deleted with the Delete key. Removal goes only through
				// DeleteRow, which handles each table layout in its own way.
				standardGrid.AllowUserToDeleteRows = false;
				compoundGrid.AllowUserToDeleteRows = false;
				replacementGrid.AllowUserToDeleteRows = false;
				specificGrid.AllowUserToDeleteRows = false;
				advancedGrid.AllowUserToDeleteRows = false;
				mirrorGrid.AllowUserToDeleteRows = false;
				alternateGrid.AllowUserToDeleteRows = false;
				// The remove buttons of the compound, alternate, specific and mirror tabs are
				// hidden. For those modes DeleteRow resets a row's option instead of deleting the
				// row.
				compoundRemoveButton.Visible = false;
				specificRemoveButton.Visible = false;
				alternateRemoveButton.Visible = false;
				mirrorRemoveButton.Visible = false;
				// These three modes have fixed option lists that do not depend on a chosen test,
				// so their replace combos are filled once here. The compound list depends on the
				// chosen test and is rebuilt in PopulateGrid.
				if (mode == Test.EditorMode.AlternateStyle || mode == Test.EditorMode.SpecificDictionaryEditor || mode == Test.EditorMode.AlternateMirrorStyle)
				{
					LoadPunctuationList(mode);
				}
				matchCaseCheckBox.Visible = false;
				matchCaseLabel.Visible = false;
			}
			// Appends the style name, between two fixed strings, to the title set by the designer.
			this.Text = this.Text + EmbeddedStrings.GetString(-1637643589) + oStyles.CurrentStyle + EmbeddedStrings.GetString(-1637661902);
			AddWildcardMenu();
			// With Solriza set, a placeholder in the standard test label is replaced by the
			// program name and Help is hidden. Otherwise the advanced tab's test combo is set to
			// its first entry and hidden, which leaves that tab on a single test.
			if (IxvoTro.Properties.Settings.Default.Solriza)
			{
				standardTestLabel.Text = standardTestLabel.Text.Replace(EmbeddedStrings.GetString(-1637675085), programName);
				helpButton.Visible = false;
			}
			else
			{
				advancedTestCombo.SelectedIndex = 0;
				advancedTestCombo.Visible = false;
				advancedTestLabel.Visible = false;
			}
			try
			{
				// UIDs for rows added in this session continue from the value the style
				// definitions report.
				nextUid = objStyles.GetUID();
				dataSet = new DataSet();
				// The database file lives in a fixed subfolder of the user's local application
				// data folder.
				string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string path = Path.Combine(folderPath, EmbeddedStrings.GetString(-1637677254));
				string text = Path.Combine(path, EmbeddedStrings.GetString(-1637667520));
				string dataSource = text;
				SqlCeEngine engine = new SqlCeEngine(EmbeddedStrings.GetString(-1637667457) + dataSource);
				SqlCeUpgrade.EnsureVersion40(engine, dataSource);
				connection = new SqlCeConnection();
				// Prefix, path and fixed suffix form the connection string; SaveButton_Click
				// builds the identical string.
				connection.ConnectionString = EmbeddedStrings.GetString(-1637667457) + text + EmbeddedStrings.GetString(-1637667480);
				connection.Open();
				AddData();
			}
			catch (Exception exception)
			{
				logger.LogCritical(exception);
				HitError = true;
				if (connection != null)
				{
					connection.Close();
					connection.Dispose();
				}
				Close();
			}
			finally
			{
				if (connection != null)
				{
					connection.Close();
					connection.Dispose();
				}
			}
			// Second pass, run only after a successful load. It renames column headers in each
			// bound grid, and which columns are renamed depends on the column set the mode's query
			// returned.
			if (!HitError)
			{
				for (Test.EditorMode mode = Test.EditorMode.StandardStyle; mode <= Test.EditorMode.AdvancedOptions; mode++)
				{
					ComboBoxTestType(mode);
					try
					{
						currentGrid.Columns[EmbeddedStrings.GetString(-1637667892)].HeaderText = EmbeddedStrings.GetString(-1637673559);
						if (mode == Test.EditorMode.ReplacementDictionaryEditor)
						{
							currentGrid.Columns[EmbeddedStrings.GetString(-1637667443)].HeaderText = EmbeddedStrings.GetString(-1637632038);
						}
						else if (mode == Test.EditorMode.StandardStyle || mode == Test.EditorMode.AdvancedOptions)
						{
							currentGrid.Columns[EmbeddedStrings.GetString(-1637667443)].HeaderText = EmbeddedStrings.GetString(-1637667395);
							currentGrid.Columns[EmbeddedStrings.GetString(-1637667418)].HeaderText = EmbeddedStrings.GetString(-1637667504);
							currentGrid.Columns[EmbeddedStrings.GetString(-1637632055)].HeaderText = EmbeddedStrings.GetString(-1637632005);
							if (mode == Test.EditorMode.AdvancedOptions)
							{
								currentGrid.Columns[EmbeddedStrings.GetString(-1637632107)].HeaderText = EmbeddedStrings.GetString(-1637632115);
							}
						}
						else if (mode == Test.EditorMode.CompoundStandardPair || mode == Test.EditorMode.AlternateStyle || mode == Test.EditorMode.SpecificDictionaryEditor || mode == Test.EditorMode.AlternateMirrorStyle)
						{
							currentGrid.Columns[EmbeddedStrings.GetString(-1637632090)].HeaderText = EmbeddedStrings.GetString(-1637667395);
							currentGrid.Columns[EmbeddedStrings.GetString(-1637632166)].HeaderText = EmbeddedStrings.GetString(-1637667504);
							currentGrid.Columns[EmbeddedStrings.GetString(-1637632055)].HeaderText = EmbeddedStrings.GetString(-1637632005);
						}
					}
					catch (Exception ex)
					{
						HitError = true;
						logger.LogDebug(ex);
						Close();
					}
				}
				// Both passes moved the aliases through every mode, so this call returns them to
				// the starting mode.
				ComboBoxTestType(currentEditMode);
			}
			AdjustGridFont();
		}

		/// <summary>
		/// On displays above 96 DPI, scales every grid's 20-pixel row template through
		/// Utils.ScaleInt. It also widens each combo to the width of a text box: the compound
		/// combos take the replacement tab's find box width, since the compound tab has no text box
		/// of its own.
		/// </summary>
		private void AdjustGridFont()
		{
			const int rowHeight = 20;
			if (Utils.DPI > 96)
			{
				standardGrid.RowTemplate.Height = Utils.ScaleInt(rowHeight);
				compoundGrid.RowTemplate.Height = Utils.ScaleInt(rowHeight);
				replacementGrid.RowTemplate.Height = Utils.ScaleInt(rowHeight);
				alternateGrid.RowTemplate.Height = Utils.ScaleInt(rowHeight);
				specificGrid.RowTemplate.Height = Utils.ScaleInt(rowHeight);
				mirrorGrid.RowTemplate.Height = Utils.ScaleInt(rowHeight);
				advancedGrid.RowTemplate.Height = Utils.ScaleInt(rowHeight);
				standardTestCombo.Width = standardFindBox.Width;
				replacementTestCombo.Width = replacementFindBox.Width;
				compoundTestCombo.Width = replacementFindBox.Width;
				compoundFindCombo.Width = replacementFindBox.Width;
				compoundReplaceCombo.Width = replacementFindBox.Width;
				alternateReplaceCombo.Width = alternateFindBox.Width;
				specificReplaceCombo.Width = specificFindBox.Width;
				mirrorReplaceCombo.Width = mirrorFindBox.Width;
				advancedTestCombo.Width = advancedReplaceBox.Width;
			}
		}

		/// <summary>
		/// Set whenever loading, filtering, adding, deleting, saving or opening help fails; the
		/// form is closed at the same time.
		/// </summary>
		public bool HitError { get; set; }

		/// <summary>
		/// Fills the advanced tab's wildcard menu from WildcardOptions.SpecialMenu and selects item
		/// 25, the resting selection. InitializeComponent already wired SelectedIndexChanged, so
		/// this selection runs InsertWildcardToText once for item 25.
		/// </summary>
		public void AddWildcardMenu()
		{
			WildcardOptions wildcardOptions = new WildcardOptions();
			string[] array = wildcardOptions.SpecialMenu();
			for (int i = 0; i <= array.GetUpperBound(0); i++)
			{
				wildcardCombo.Items.Add(array[i]);
			}
			wildcardCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			wildcardCombo.SelectedIndex = 25;
		}

		/// <summary>
		/// Doubles every occurrence of the quote string in text, so that the style name can sit
		/// inside quote-delimited SQL literals: a name holding one quote comes back with two at
		/// that spot and is otherwise unchanged. Null or empty text, or an empty quote, is returned
		/// as it is.
		/// </summary>
		private static string EscapeSqlValue(string text, string quote)
		{
			if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(quote))
			{
				return text;
			}
			return text.Replace(quote, quote + quote);
		}

		/// <summary>
		/// Loads one table per mode, from StandardStyle through ExactPhraseComments. For each mode
		/// it builds a SELECT for the current style, fills a fresh table, stores it through
		/// RouteTable, binds it to the mode's grid, and hides or locks bookkeeping columns. The
		/// ExactPhraseComments table is not bound to a grid; its rows instead fill the option
		/// controls and the original* snapshots.
		/// </summary>
		private void AddData()
		{
			for (Test.EditorMode mode = Test.EditorMode.StandardStyle; mode <= Test.EditorMode.ExactPhraseComments; mode++)
			{
				string text = string.Empty;
				// Quote string that delimits the style name in each query; EscapeSqlValue doubles
				// it inside the name.
				string value = EmbeddedStrings.GetString(-1637667532);
				string styleName = EscapeSqlValue(oStyles.CurrentStyle, value);
				if (mode == Test.EditorMode.ReplacementDictionaryEditor)
				{
					text = EmbeddedStrings.GetString(-1637632133) + value + styleName + value + EmbeddedStrings.GetString(-1637632269);
				}
				else if (mode == Test.EditorMode.StandardStyle)
				{
					// Test type numbers are turned into text and placed between fixed query
					// fragments. StandardStyle uses 7 and 59, compound pairs use 60, 38 and 37,
					// specific uses 20 and mirror uses 42.
					string value2 = Convert.ToString(7);
					string value3 = Convert.ToString(59);
					text = EmbeddedStrings.GetString(-1637632403) + value + styleName + value + EmbeddedStrings.GetString(-1637632586) + value2 + EmbeddedStrings.GetString(-1637632814) + value3 + EmbeddedStrings.GetString(-1637632792);
				}
				else if (mode == Test.EditorMode.CompoundStandardPair)
				{
					// Without Solriza the compound query names three test types; with Solriza a
					// different fixed fragment is used.
					if (!IxvoTro.Properties.Settings.Default.Solriza)
					{
						string value4 = Convert.ToString(60);
						string value5 = Convert.ToString(38);
						string value6 = Convert.ToString(37);
						text = EmbeddedStrings.GetString(-1637632959) + value + styleName + value + EmbeddedStrings.GetString(-1637633051) + value4 + EmbeddedStrings.GetString(-1637633274) + value5 + EmbeddedStrings.GetString(-1637633274) + value6 + EmbeddedStrings.GetString(-1637633317);
					}
					else
					{
						text = EmbeddedStrings.GetString(-1637632959) + value + styleName + value + EmbeddedStrings.GetString(-1637633530);
					}
				}
				else if (mode == Test.EditorMode.AdvancedOptions)
				{
					string value7 = Convert.ToString(7);
					string value8 = Convert.ToString(59);
					// The two AdvancedOptions queries differ only in that the Solriza form adds
					// type 59 next to type 7.
					if (!IxvoTro.Properties.Settings.Default.Solriza)
					{
						text = EmbeddedStrings.GetString(-1637633766) + value + styleName + value + EmbeddedStrings.GetString(-1637633877) + value7 + EmbeddedStrings.GetString(-1637625894);
					}
					else
					{
						text = EmbeddedStrings.GetString(-1637633766) + value + styleName + value + EmbeddedStrings.GetString(-1637633877) + value7 + EmbeddedStrings.GetString(-1637625921) + value8 + EmbeddedStrings.GetString(-1637625894);
					}
				}
				else if (mode == Test.EditorMode.SpecificDictionaryEditor)
				{
					string value9 = Convert.ToString(20);
					text = EmbeddedStrings.GetString(-1637625994) + value + styleName + value + EmbeddedStrings.GetString(-1637626236) + value9 + EmbeddedStrings.GetString(-1637626328);
				}
				else if (mode == Test.EditorMode.AlternateMirrorStyle)
				{
					string value10 = Convert.ToString(42);
					text = EmbeddedStrings.GetString(-1637625994) + value + styleName + value + EmbeddedStrings.GetString(-1637626236) + value10 + EmbeddedStrings.GetString(-1637626450);
				}
				else if (mode == Test.EditorMode.AlternateStyle)
				{
					text = EmbeddedStrings.GetString(-1637625994) + value + styleName + value + EmbeddedStrings.GetString(-1637626672);
				}
				else if (mode == Test.EditorMode.ExactPhraseComments)
				{
					text = EmbeddedStrings.GetString(-1637625994) + value + styleName + value + EmbeddedStrings.GetString(-1637626858);
				}
				// ComboBoxTestType must run before PopulateTable so that currentGrid is this
				// mode's grid. currentTable is then replaced by the filled table, and RouteTable
				// copies it into the mode's field, which is still null until this point.
				ComboBoxTestType(mode);
				currentTable = PopulateTable(text);
				RouteTable(mode);
				if (mode != Test.EditorMode.ExactPhraseComments)
				{
					// A BindingSource sits between the table and the grid; HideRow later suspends
					// the CurrencyManager that the form's BindingContext returns for this source.
					BindingSource bindingSource = new BindingSource();
					bindingSource.DataSource = currentTable;
					currentGrid.DataSource = bindingSource;
					// There are two column layouts: the find/replace layout of the standard,
					// replacement and advanced tables, and the option-list layout of the compound,
					// alternate, specific and mirror tables. Each branch makes the test-name
					// column read-only and hides bookkeeping columns by their header text.
					bool standardColumns = mode != Test.EditorMode.CompoundStandardPair && mode != Test.EditorMode.AlternateStyle && mode != Test.EditorMode.SpecificDictionaryEditor && mode != Test.EditorMode.AlternateMirrorStyle;
					if (standardColumns)
					{
						foreach (DataGridViewColumn column in currentGrid.Columns)
						{
							if (column.HeaderText == EmbeddedStrings.GetString(-1637667892))
							{
								column.ReadOnly = true;
								// On the advanced tab the test-name column is also hidden unless
								// Solriza is set.
								if (mode == Test.EditorMode.AdvancedOptions)
								{
									if (!IxvoTro.Properties.Settings.Default.Solriza)
									{
										column.Visible = false;
									}
								}
							}
							else if (column.HeaderText == EmbeddedStrings.GetString(-1637667843))
							{
								column.Visible = false;
							}
							else if (column.HeaderText == EmbeddedStrings.GetString(-1637667860))
							{
								column.Visible = false;
							}
							else if (column.HeaderText == EmbeddedStrings.GetString(-1637667937))
							{
								column.Visible = false;
							}
							else if (column.HeaderText == EmbeddedStrings.GetString(-1637667957))
							{
								column.Visible = false;
							}
							// This column is shown only on the advanced tab.
							if (mode != Test.EditorMode.AdvancedOptions)
							{
								if (column.HeaderText == EmbeddedStrings.GetString(-1637632107))
								{
									column.Visible = false;
								}
							}
							// Read-only mode locks every column, on top of the per-column settings
							// above.
							if (readOnly)
							{
								column.ReadOnly = true;
							}
						}
					}
					else
					{
						foreach (DataGridViewColumn column2 in currentGrid.Columns)
						{
							if (column2.HeaderText == EmbeddedStrings.GetString(-1637632166))
							{
								column2.ReadOnly = true;
							}
							else if (column2.HeaderText == EmbeddedStrings.GetString(-1637627055))
							{
								column2.Visible = false;
							}
							else if (column2.HeaderText == EmbeddedStrings.GetString(-1637667843))
							{
								column2.Visible = false;
							}
							else if (column2.HeaderText == EmbeddedStrings.GetString(-1637627020))
							{
								column2.Visible = false;
							}
							else if (column2.HeaderText == EmbeddedStrings.GetString(-1637632090))
							{
								column2.ReadOnly = true;
							}
							else if (column2.HeaderText == EmbeddedStrings.GetString(-1637667892))
							{
								column2.ReadOnly = true;
								// Alternate, specific and mirror tables each cover a single test,
								// so their test-name column is also hidden.
								if (mode == Test.EditorMode.AlternateStyle || mode == Test.EditorMode.SpecificDictionaryEditor || mode == Test.EditorMode.AlternateMirrorStyle)
								{
									column2.Visible = false;
								}
							}
							else if (column2.HeaderText == EmbeddedStrings.GetString(-1637667937))
							{
								column2.Visible = false;
							}
							else if (column2.HeaderText == EmbeddedStrings.GetString(-1637667957))
							{
								column2.Visible = false;
							}
							if (readOnly)
							{
								column2.ReadOnly = true;
							}
						}
					}
					currentGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				}
				else
				{
					// Each options row is matched by its name column to one control. The value
					// column sets that control's state, and a raw copy is kept for
					// ResetOptionsButton_Click.
					foreach (DataRow row in exactPhraseCommentsTable.Rows)
					{
						string settingName = row[EmbeddedStrings.GetString(-1637632090)].ToString();
						string arg = row[EmbeddedStrings.GetString(-1637632166)].ToString();
						string value11 = row[EmbeddedStrings.GetString(-1637632166)].ToString();
						if (settingName == EmbeddedStrings.GetString(-1637627027))
						{
							additionalCeBox.Text = arg;
							originalAdditionalCe = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627123))
						{
							uppercaseListBox.Text = arg;
							originalUppercaseList = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627177))
						{
							additionalUsBox.Text = arg;
							originalAdditionalUs = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627145))
						{
							// Convert.ToBoolean throws FormatException on empty or non-Boolean
							// text. That exception reaches the constructor's handler and aborts
							// loading.
							bool @checked = Convert.ToBoolean(arg);
							excludeParentheticalCheckBox.Checked = @checked;
							originalExcludeParenthetical = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627257))
						{
							commentExclusionBox.Text = arg;
							originalCommentExclusion = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627310))
						{
							customDictionariesBox.Text = arg;
							originalCustomDictionaries = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627319))
						{
							excludedDictionariesBox.Text = arg;
							originalExcludedDictionaries = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627288))
						{
							if (!string.IsNullOrEmpty(arg))
							{
								// Empty values fall back to fixed defaults: 0 here, 4 for
								// deviations, 0 for proposed words and 1 for notes. NumericUpDown
								// throws if a value falls outside its Minimum and Maximum, which
								// the designer leaves at their defaults.
								maxReplacementsUpDown.Value = (decimal)Convert.ToInt32(arg);
							}
							else
							{
								maxReplacementsUpDown.Value = decimal.Zero;
							}
							originalMaxReplacements = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627378))
						{
							bool checked2 = Convert.ToBoolean(arg);
							unclosedQuotationsCheckBox.Checked = checked2;
							originalUnclosedQuotations = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627357))
						{
							bool checked3 = Convert.ToBoolean(arg);
							allowEditedEntriesCheckBox.Checked = checked3;
							originalAllowEditedEntries = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627399))
						{
							if (!string.IsNullOrEmpty(arg))
							{
								maxDeviationsUpDown.Value = (decimal)Convert.ToInt32(arg);
							}
							else
							{
								maxDeviationsUpDown.Value = new decimal(4);
							}
							originalMaxDeviations = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627508))
						{
							if (!string.IsNullOrEmpty(arg))
							{
								maxProposedWordsUpDown.Value = (decimal)Convert.ToInt32(arg);
							}
							else
							{
								maxProposedWordsUpDown.Value = decimal.Zero;
							}
							originalMaxProposedWords = string.Copy(value11);
						}
						else if (settingName == EmbeddedStrings.GetString(-1637627563))
						{
							if (!string.IsNullOrEmpty(arg))
							{
								maxNotesUpDown.Value = (decimal)Convert.ToInt32(arg);
							}
							else
							{
								maxNotesUpDown.Value = decimal.One;
							}
							originalMaxNotes = string.Copy(value11);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs one SELECT on the open connection into a new DataTable. Only the adapters that
		/// SaveButton_Click builds write data back.
		/// </summary>
		private DataTable PopulateTable(string sql)
		{
			DataTable dataTable = new DataTable();
			dataAdapter = new SqlCeDataAdapter(sql, connection);
			dataAdapter.Fill(dataTable);
			return dataTable;
		}

		/// <summary>
		/// Each test-combo handler records the chosen display name and refilters the active grid
		/// through PopulateGrid.
		/// </summary>
		private void StandardTestCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			selectedTestName = standardTestCombo.Text;
			PopulateGrid();
		}

		private void ReplacementTestCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			selectedTestName = replacementTestCombo.Text;
			PopulateGrid();
		}

		private void AdvancedTestCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			selectedTestName = advancedTestCombo.Text;
			PopulateGrid();
		}

		private void CompoundTestCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			selectedTestName = compoundTestCombo.Text;
			PopulateGrid();
		}

		/// <summary>
		/// Filters the active grid to rows of selectedTestName, or shows every row when the name is
		/// empty or is the combo's catch-all last entry. It then sets which input boxes and whether
		/// the match-case box apply to that test type. It is skipped while selectionInProgress is
		/// set, and any exception logs, sets HitError and closes the form.
		/// </summary>
		private void PopulateGrid()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (!selectionInProgress)
				{
					string text = selectedTestName;
					bool flag = false;
					bool flag2 = false;
					// The wait form is created on every call but is shown only when the grid holds
					// more than 2000 rows.
					WaitForm waitForm = new WaitForm(EmbeddedStrings.GetString(-1637627534));
					if (currentGrid.Rows.Count > 2000)
					{
						flag2 = true;
						waitForm.ResetProgress();
						waitForm.AddInstruction(EmbeddedStrings.GetString(-1637627624), string.Empty);
						waitForm.Show();
					}
					// flag marks the show-all case. A named test hides the rows of other tests,
					// while rows with an empty test name keep their current visibility.
					if (text != EmbeddedStrings.GetString(-1637631958))
					{
						if (currentFindCombo != null)
						{
							currentFindCombo.Text = string.Empty;
						}
						if (currentReplaceCombo != null)
						{
							currentReplaceCombo.Text = string.Empty;
						}
						if (!string.IsNullOrEmpty(text))
						{
							foreach (DataGridViewRow row in currentGrid.Rows)
							{
								string text2 = string.Empty;
								if (row.Cells[EmbeddedStrings.GetString(-1637667892)].Value != null)
								{
									text2 = row.Cells[EmbeddedStrings.GetString(-1637667892)].Value.ToString();
								}
								if (text2 == text)
								{
									currentGrid.Rows[row.Index].Visible = true;
								}
								else if (!string.IsNullOrEmpty(text2))
								{
									HideRow(row);
								}
							}
						}
						else
						{
							flag = true;
						}
					}
					else
					{
						flag = true;
					}
					if (flag)
					{
						foreach (DataGridViewRow row2 in currentGrid.Rows)
						{
							currentGrid.Rows[row2.Index].Visible = true;
						}
						// After show-all, a non-empty previous name clears every input and the
						// test combo text, so old find or replace text does not filter the full
						// list.
						if (!string.IsNullOrEmpty(selectedTestName))
						{
							if (currentFindCombo != null)
							{
								currentFindCombo.Text = string.Empty;
							}
							if (currentReplaceCombo != null)
							{
								currentReplaceCombo.Text = string.Empty;
							}
							if (currentFindBox != null)
							{
								currentFindBox.Text = string.Empty;
							}
							if (currentReplaceBox != null)
							{
								currentReplaceBox.Text = string.Empty;
							}
							if (currentTestCombo != null)
							{
								currentTestCombo.Text = string.Empty;
							}
						}
						if (currentEditMode == Test.EditorMode.StandardStyle || currentEditMode == Test.EditorMode.AdvancedOptions)
						{
							currentFindBox.Enabled = true;
							currentReplaceBox.Enabled = true;
							if (currentEditMode == Test.EditorMode.StandardStyle)
							{
								matchCaseCheckBox.Visible = false;
								matchCaseLabel.Visible = false;
							}
						}
					}
					else if (currentEditMode == Test.EditorMode.StandardStyle)
					{
						// For a specific test, its type decides which inputs apply: types 54 and
						// 17 take a find text only, types 35 and 6 take a replace text only, and
						// the rest take both. Match case is offered only for types 6 and 8.
						int tableTestType = GetTableTestType(string.Empty);
						if (tableTestType == 54 || tableTestType == 17)
						{
							currentFindBox.Enabled = true;
							currentReplaceBox.Enabled = false;
							currentReplaceBox.Text = string.Empty;
							matchCaseCheckBox.Visible = false;
						}
						else if (tableTestType == 35 || tableTestType == 6)
						{
							currentFindBox.Enabled = false;
							currentFindBox.Text = string.Empty;
							currentReplaceBox.Enabled = true;
							matchCaseCheckBox.Visible = false;
							if (tableTestType == 6)
							{
								matchCaseCheckBox.Visible = true;
							}
							else
							{
								matchCaseCheckBox.Visible = false;
							}
						}
						else
						{
							currentReplaceBox.Enabled = true;
							currentFindBox.Enabled = true;
							if (tableTestType == 8)
							{
								matchCaseCheckBox.Visible = true;
							}
							else
							{
								matchCaseCheckBox.Visible = false;
							}
						}
						matchCaseLabel.Visible = matchCaseCheckBox.Visible;
					}
					else if (currentEditMode == Test.EditorMode.AdvancedOptions)
					{
						currentReplaceBox.Enabled = true;
						currentFindBox.Enabled = true;
					}
					// Compound replace options depend on the selected test, so they are rebuilt on
					// every refilter.
					if (currentEditMode == Test.EditorMode.CompoundStandardPair)
					{
						LoadPunctuationList(currentEditMode);
					}
					// Only the long-grid path showed the wait form, so only that path re-enables
					// the form and hides the wait form again.
					if (flag2)
					{
						base.Enabled = true;
						waitForm.AddInstruction(EmbeddedStrings.GetString(-1637660278), string.Empty);
						waitForm.Hide();
					}
					// SelectFirst refreshes Add and Remove to suit the new filter.
					SelectFirst();
				}
			}
			catch (Exception ex)
			{
				loggerService.LogDebug(ex);
				HitError = true;
				MessageBox.Show(messagePrefix + EmbeddedStrings.GetString(-1637627708));
				Close();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Each find-box handler refilters through DoAssortedFiltering.
		/// </summary>
		private void ReplacementFindBox_TextChanged(object sender, EventArgs e)
		{
			DoAssortedFiltering();
		}

		private void SpecificFindBox_TextChanged(object sender, EventArgs e)
		{
			DoAssortedFiltering();
		}

		private void FindBox_TextChanged(object sender, EventArgs e)
		{
			DoAssortedFiltering();
		}

		/// <summary>
		/// Narrows the active grid to rows whose find column equals the find box text, ignoring
		/// case, within the selected test when the tab has a test combo. Matches are first
		/// collected in a bool array indexed by grid row index and then applied in a second pass.
		/// Any exception logs, sets HitError and closes the form.
		/// </summary>
		private void DoAssortedFiltering()
		{
			try
			{
				if (!selectionInProgress)
				{
					// Grids of 1500 rows or more are not filtered, but SelectFirst still refreshes
					// the buttons.
					if (currentGrid.Rows.Count < 1500)
					{
						string text = currentFindBox.Text;
						bool[] array = new bool[currentGrid.Rows.Count];
						bool flag = false;
						if (!string.IsNullOrEmpty(text))
						{
							text = text.ToUpper();
							// The standard, replacement and advanced grids compare against one
							// find column, and the option-list grids compare against the other.
							if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor || currentEditMode == Test.EditorMode.AdvancedOptions || currentEditMode == Test.EditorMode.StandardStyle)
							{
								foreach (DataGridViewRow row in currentGrid.Rows)
								{
									if (row.Cells[EmbeddedStrings.GetString(-1637667443)].Value != null)
									{
										string text2 = row.Cells[EmbeddedStrings.GetString(-1637667443)].Value.ToString();
										if (text2.ToUpper() == text)
										{
											array[row.Index] = true;
											flag = true;
										}
									}
								}
							}
							else if (currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
							{
								foreach (DataGridViewRow row2 in currentGrid.Rows)
								{
									if (row2.Cells[EmbeddedStrings.GetString(-1637632090)].Value != null)
									{
										string text3 = row2.Cells[EmbeddedStrings.GetString(-1637632090)].Value.ToString();
										if (text3.ToUpper() == text)
										{
											array[row2.Index] = true;
											flag = true;
										}
										else if (currentEditMode == Test.EditorMode.AlternateStyle)
										{
											if (text3.IndexOf(EmbeddedStrings.GetString(-1637627752)) > -1)
											{
												text3 = text3.Replace(EmbeddedStrings.GetString(-1637627752), EmbeddedStrings.GetString(-1637627723));
												text3 = text3.Replace(EmbeddedStrings.GetString(-1637661723), EmbeddedStrings.GetString(-1637661780));
											}
											if (text3.ToUpper() == text)
											{
												array[row2.Index] = true;
												flag = true;
											}
											else
											{
												string text4 = EmbeddedStrings.GetString(-1637627723) + text.ToLower() + EmbeddedStrings.GetString(-1637661780);
												if (text3.ToUpper() == text4)
												{
													array[row2.Index] = true;
													flag = true;
												}
											}
										}
									}
								}
							}
						}
						// Tabs without a test combo, or with no test chosen, filter on matches
						// alone; when nothing matches, every row is shown again rather than none.
						if (currentTestCombo == null || currentTestCombo.Text == string.Empty)
						{
							if (flag)
							{
								foreach (DataGridViewRow row3 in currentGrid.Rows)
								{
									if (array[row3.Index])
									{
										row3.Visible = true;
									}
									else
									{
										HideRow(row3);
									}
								}
							}
							else
							{
								foreach (DataGridViewRow row4 in currentGrid.Rows)
								{
									row4.Visible = true;
								}
							}
						}
						else
						{
							// With a test chosen, rows of other tests are hidden. Rows of the
							// chosen test, or every row for the catch-all entry, follow the match
							// result, and all of them stay visible when nothing matched.
							foreach (DataGridViewRow row5 in currentGrid.Rows)
							{
								string text5 = string.Empty;
								if (row5.Cells[EmbeddedStrings.GetString(-1637667892)].Value != null)
								{
									text5 = row5.Cells[EmbeddedStrings.GetString(-1637667892)].Value.ToString();
								}
								if (selectedTestName == text5 || selectedTestName == EmbeddedStrings.GetString(-1637631958))
								{
									if (flag)
									{
										if (array[row5.Index])
										{
											row5.Visible = true;
										}
										else
										{
											HideRow(row5);
										}
									}
									else
									{
										row5.Visible = true;
									}
								}
								else
								{
									HideRow(row5);
								}
							}
						}
					}
					SelectFirst();
				}
				// A find-side refilter sends later wildcard insertions to the find box.
				insertIntoReplaceBox = false;
			}
			catch (Exception ex)
			{
				loggerService.LogDebug(ex);
				HitError = true;
				MessageBox.Show(messagePrefix + EmbeddedStrings.GetString(-1637627708));
				Close();
			}
		}

		/// <summary>
		/// Each add handler passes currentAddButton rather than its sender, so VerifyEntry always
		/// takes its add-button path and reads the input boxes.
		/// </summary>
		private void AdvancedAddButton_Click(object sender, EventArgs e)
		{
			AddToGrid(currentAddButton);
		}

		private void MirrorAddButton_Click(object sender, EventArgs e)
		{
			AddToGrid(currentAddButton);
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			AddToGrid(currentAddButton);
		}

		/// <summary>
		/// Adds or updates an entry from the active tab's inputs. Replacement entries are appended
		/// after validation. Standard, advanced, alternate, specific and mirror entries are
		/// validated, then merged into an existing row with the same test and find text if one
		/// exists, and appended otherwise. Compound pairs never add rows; they only change the
		/// option of the row matching the find combo. Without a selected test, only a warning is
		/// shown.
		/// </summary>
		private void AddToGrid(object sender)
		{
			try
			{
				string tableTestName = selectedTestName;
				if (!string.IsNullOrEmpty(tableTestName))
				{
					int tableTestType = GetTableTestType(string.Empty);
					string value = currentFindBox.Text;
					DataRow dataRow = currentTable.NewRow();
					dataRow = currentTable.NewRow();
					// The type number and test name are filled for every mode; the other columns
					// depend on the table's layout.
					dataRow[EmbeddedStrings.GetString(-1637667843)] = tableTestType;
					dataRow[EmbeddedStrings.GetString(-1637667892)] = tableTestName;
					if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor)
					{
						dataRow[EmbeddedStrings.GetString(-1637667443)] = value;
						dataRow[EmbeddedStrings.GetString(-1637667860)] = 1;
						dataRow[EmbeddedStrings.GetString(-1637667957)] = Convert.ToString(nextUid);
						nextUid++;
						if (VerifyEntry(sender))
						{
							currentTable.Rows.Add(dataRow);
							selectedTestName = currentTestCombo.Text;
							PopulateGrid();
							currentGrid.Rows[currentGrid.Rows.Count - 1].Selected = true;
							currentAddButton.Enabled = false;
							if (!readOnly)
							{
								currentRemoveButton.Enabled = true;
							}
						}
					}
					else if (currentEditMode == Test.EditorMode.StandardStyle || currentEditMode == Test.EditorMode.AdvancedOptions || currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
					{
						if (VerifyEntry(sender))
						{
							if (currentEditMode == Test.EditorMode.StandardStyle || currentEditMode == Test.EditorMode.AdvancedOptions)
							{
								dataRow[EmbeddedStrings.GetString(-1637667443)] = value;
								dataRow[EmbeddedStrings.GetString(-1637667418)] = currentReplaceBox.Text;
								if (currentEditMode == Test.EditorMode.StandardStyle)
								{
									dataRow[EmbeddedStrings.GetString(-1637667937)] = matchCaseCheckBox.Checked;
								}
							}
							else if (currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
							{
								dataRow[EmbeddedStrings.GetString(-1637632090)] = value;
								dataRow[EmbeddedStrings.GetString(-1637632166)] = currentReplaceCombo.Text;
								if (currentEditMode == Test.EditorMode.SpecificDictionaryEditor)
								{
									dataRow[EmbeddedStrings.GetString(-1637627020)] = EmbeddedStrings.GetString(-1637627734);
								}
								else if (currentEditMode == Test.EditorMode.AlternateMirrorStyle)
								{
									dataRow[EmbeddedStrings.GetString(-1637627020)] = EmbeddedStrings.GetString(-1637627816);
								}
								// The row stores the replace combo's selected position next to the
								// option text.
								dataRow[EmbeddedStrings.GetString(-1637627055)] = Convert.ToString(currentReplaceCombo.SelectedIndex);
							}
							else if (currentEditMode == Test.EditorMode.AlternateStyle)
							{
								// Alternate entries are wrapped in a marker pair unless the text
								// already contains a particular marker string.
								if (value.IndexOf(EmbeddedStrings.GetString(-1637627789)) == -1)
								{
									value = EmbeddedStrings.GetString(-1637627723) + value + EmbeddedStrings.GetString(-1637661780);
								}
								dataRow[EmbeddedStrings.GetString(-1637632090)] = value;
								dataRow[EmbeddedStrings.GetString(-1637632166)] = currentReplaceCombo.Text;
								dataRow[EmbeddedStrings.GetString(-1637627020)] = EmbeddedStrings.GetString(-1637627802);
								dataRow[EmbeddedStrings.GetString(-1637627055)] = Convert.ToString(currentReplaceCombo.SelectedIndex);
							}
							dataRow[EmbeddedStrings.GetString(-1637667957)] = Convert.ToString(nextUid);
							nextUid++;
							bool flag = false;
							// Rows of the same test are scanned for an existing entry. Comparisons
							// ignore case, and option-list rows are compared after the same marker
							// swap that DoAssortedFiltering uses.
							value = value.ToUpper();
							foreach (DataRow row in currentTable.Rows)
							{
								try
								{
									// Deleted rows cannot be read, so they are skipped;
									// DeletedRowInaccessibleException is also caught and ignored.
									if (row.RowState == DataRowState.Deleted)
									{
										continue;
									}
									if (row[EmbeddedStrings.GetString(-1637627881)].ToString() == selectedTestName)
									{
										string text = string.Empty;
										if (currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
										{
											text = row[EmbeddedStrings.GetString(-1637632090)].ToString();
											text = text.Replace(EmbeddedStrings.GetString(-1637627752), EmbeddedStrings.GetString(-1637627723));
											text = text.Replace(EmbeddedStrings.GetString(-1637661723), EmbeddedStrings.GetString(-1637661780));
										}
										else
										{
											text = row[EmbeddedStrings.GetString(-1637667443)].ToString();
										}
										// For types 35 and 6 every row of the test is a candidate,
										// because those entries are keyed on the replace text
										// rather than the find text.
										if (text.ToUpper() == value || tableTestType == 35 || tableTestType == 6)
										{
											// For types 54, 1, 2, 17, 4 and 3, a matching find
											// text means the entry already exists, so nothing is
											// changed or added.
											if (tableTestType == 54 || tableTestType == 1 || tableTestType == 2 || tableTestType == 17 || tableTestType == 4 || tableTestType == 3)
											{
												flag = true;
												break;
											}
											if (tableTestType != 35 && tableTestType != 6)
											{
												string text2 = string.Empty;
												if (currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
												{
													text2 = row[EmbeddedStrings.GetString(-1637632166)].ToString();
												}
												else
												{
													text2 = row[EmbeddedStrings.GetString(-1637667418)].ToString();
												}
												// When the find text matches but the replace text
												// differs, the existing row's replacement is
												// overwritten instead of a second row being added.
												// Option-list tables also get the option index
												// overwritten.
												if (text2.ToUpper() != currentReplaceBox.Text.ToUpper())
												{
													if (currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
													{
														row[EmbeddedStrings.GetString(-1637632166)] = currentReplaceCombo.Text;
														row[EmbeddedStrings.GetString(-1637627055)] = Convert.ToString(currentReplaceCombo.SelectedIndex);
													}
													else
													{
														row[EmbeddedStrings.GetString(-1637667418)] = currentReplaceBox.Text;
													}
													flag = true;
													break;
												}
												// For type 8, the existing row's match-case column
												// is compared with the new row's value and, if the
												// comparison reports a difference, overwritten from
												// the check box.
												if (tableTestType == 8)
												{
													if (row[EmbeddedStrings.GetString(-1637667937)] != dataRow[EmbeddedStrings.GetString(-1637667937)])
													{
														row[EmbeddedStrings.GetString(-1637667937)] = matchCaseCheckBox.Checked;
														flag = true;
														break;
													}
												}
											}
											else
											{
												// For types 35 and 6, a row whose replace text
												// matches ignoring case has the new casing written
												// back into it.
												string text3 = row[EmbeddedStrings.GetString(-1637667418)].ToString();
												if (!string.IsNullOrEmpty(text3))
												{
													if (text3.ToUpper() == currentReplaceBox.Text.ToUpper())
													{
														row[EmbeddedStrings.GetString(-1637667418)] = currentReplaceBox.Text;
														flag = true;
														break;
													}
												}
											}
										}
									}
								}
								catch (DeletedRowInaccessibleException)
								{
								}
							}
							// The new row is appended only when no existing row was updated.
							if (!flag)
							{
								currentTable.Rows.Add(dataRow);
								if (currentTestCombo != null && !string.IsNullOrEmpty(currentTestCombo.Text))
								{
									selectedTestName = currentTestCombo.Text;
									PopulateGrid();
								}
								currentGrid.Rows[currentGrid.Rows.Count - 1].Selected = true;
							}
							currentAddButton.Enabled = false;
							if (!readOnly)
							{
								currentRemoveButton.Enabled = true;
							}
							// The inputs are cleared after any accepted entry, which refilters the
							// grid through the boxes' TextChanged handlers.
							currentFindBox.Text = string.Empty;
							currentReplaceBox.Text = string.Empty;
						}
					}
					else if (currentEditMode == Test.EditorMode.CompoundStandardPair)
					{
						// Compound pairs need both combos filled. The row matched is the first row
						// of this test type whose find text, after the marker swap, equals the
						// find combo.
						bool flag2 = false;
						string text4 = string.Empty;
						string text5 = string.Empty;
						if (currentFindCombo != null && currentReplaceCombo != null)
						{
							if (currentFindCombo.Text != string.Empty && currentReplaceCombo.Text != string.Empty)
							{
								flag2 = true;
								text4 = currentFindCombo.Text;
								text5 = currentReplaceCombo.Text;
							}
						}
						if (flag2)
						{
							foreach (DataRow row2 in currentTable.Rows)
							{
								try
								{
									if (row2.RowState == DataRowState.Deleted)
									{
										continue;
									}
									if (row2[EmbeddedStrings.GetString(-1637627900)].ToString() != Convert.ToString(tableTestType))
									{
										continue;
									}
									string text6 = row2[EmbeddedStrings.GetString(-1637632090)].ToString();
									if (text6.IndexOf(EmbeddedStrings.GetString(-1637627752)) > -1)
									{
										text6 = text6.Replace(EmbeddedStrings.GetString(-1637627752), EmbeddedStrings.GetString(-1637627723));
										text6 = text6.Replace(EmbeddedStrings.GetString(-1637661723), EmbeddedStrings.GetString(-1637661780));
									}
									if (text6 != text4)
									{
										continue;
									}
									// The option text is written first, and then its position in
									// punctuationOptions is stored as the index; text that is not
									// in the list leaves the index unchanged.
									row2[EmbeddedStrings.GetString(-1637632166)] = text5;
									for (int i = 0; i <= punctuationOptions.GetUpperBound(0); i++)
									{
										if (punctuationOptions[i] == row2[EmbeddedStrings.GetString(-1637632166)].ToString())
										{
											row2[EmbeddedStrings.GetString(-1637627055)] = i;
											// Type 13 pairs its six descriptions as mirrors:
											// position j below 3 pairs with j+3 and every other
											// position with j-3, so 1 pairs with 4 and 5 with 2.
											// The partner row is then forced to one fixed option
											// at index 3, or to the default option at index 0 when
											// this row took that fixed option itself.
											if (tableTestType == 13)
											{
												string text7 = text4;
												string arg = string.Empty;
												PunctuationSigns punctuationSigns = new PunctuationSigns();
												string[] array = punctuationSigns.BespokeStyleDescriptions(tableTestType);
												for (int j = 0; j <= array.GetUpperBound(0); j++)
												{
													if (text7 == array[j])
													{
														if (j < 3)
														{
															arg = array[j + 3];
															break;
														}
														arg = array[j - 3];
														break;
													}
												}
												foreach (DataRow row3 in currentTable.Rows)
												{
													try
													{
														if (row3.RowState != DataRowState.Deleted && row3[EmbeddedStrings.GetString(-1637627900)].ToString() == Convert.ToString(tableTestType) && row3[EmbeddedStrings.GetString(-1637632090)].ToString() == arg)
														{
															if (text5 != EmbeddedStrings.GetString(-1637647690))
															{
																row3[EmbeddedStrings.GetString(-1637632166)] = EmbeddedStrings.GetString(-1637647690);
																row3[EmbeddedStrings.GetString(-1637627055)] = 3;
															}
															else
															{
																row3[EmbeddedStrings.GetString(-1637632166)] = EmbeddedStrings.GetString(-1637627849);
																row3[EmbeddedStrings.GetString(-1637627055)] = 0;
															}
															break;
														}
													}
													catch (DeletedRowInaccessibleException)
													{
													}
												}
											}
											// Remove is enabled only when the chosen option is not
											// the first one, at index 0.
											if (i != 0 && !readOnly)
											{
												currentRemoveButton.Enabled = true;
											}
											else
											{
												currentRemoveButton.Enabled = false;
											}
											currentAddButton.Enabled = false;
											break;
										}
									}
									// Only the first matching row is updated.
									break;
								}
								catch (DeletedRowInaccessibleException)
								{
								}
							}
						}
						else if (!suppressWarnings)
						{
							MessageBox.Show(EmbeddedStrings.GetString(-1637627871));
						}
					}
				}
				else if (!suppressWarnings)
				{
					// With no test selected, a warning is shown unless warnings are suppressed.
					MessageBox.Show(EmbeddedStrings.GetString(-1637627905));
				}
			}
			catch (Exception ex)
			{
				loggerService.LogDebug(ex);
				HitError = true;
				MessageBox.Show(messagePrefix + EmbeddedStrings.GetString(-1637627708));
				Close();
			}
		}

		/// <summary>
		/// Maps a test display name to its test type number; an empty name means selectedTestName.
		/// It builds each of the 61 tests and compares their DisplayName. With no match the result
		/// is 0, which is replaced by the fixed type of the specific (20), mirror (42), alternate
		/// (19) or advanced (7) tab; other modes return 0, and CheckTextOfEntry rejects entries
		/// with it. A name that matches type 0 also takes this fallback.
		/// </summary>
		private int GetTableTestType(string testName)
		{
			int result = 0;
			if (string.IsNullOrEmpty(testName))
			{
				testName = selectedTestName;
			}
			for (int i = 0; i < 61; i++)
			{
				Test test = new Test(loggerService, (TestTypes)i, TestRunTypes.Tests, string.Empty);
				if (test.TestType.DisplayName == testName)
				{
					result = i;
					break;
				}
			}
			if (result == 0)
			{
				if (currentEditMode == Test.EditorMode.SpecificDictionaryEditor)
				{
					result = 20;
				}
				else if (currentEditMode == Test.EditorMode.AlternateMirrorStyle)
				{
					result = 42;
				}
				else if (currentEditMode == Test.EditorMode.AlternateStyle)
				{
					result = 19;
				}
				else if (currentEditMode == Test.EditorMode.AdvancedOptions)
				{
					result = 7;
				}
			}
			return result;
		}

		/// <summary>
		/// Refills the active tab's option combos. For compound pairs, the find combo gets the
		/// selected test's descriptions and the replace combo gets that test's options. The
		/// option-list tabs get fixed option lists for types 20, 42 and 19. populatingLists stays
		/// true throughout, so the find combo's SelectedIndexChanged handler ignores the refill.
		/// </summary>
		private void LoadPunctuationList(Test.EditorMode objType)
		{
			populatingLists = true;
			if (objType == Test.EditorMode.CompoundStandardPair)
			{
				int tableTestType = GetTableTestType(string.Empty);
				currentFindCombo.Items.Clear();
				currentReplaceCombo.Items.Clear();
				// A test type of 0 leaves both combos empty.
				if (tableTestType > 0)
				{
					PunctuationSigns punctuationSigns = new PunctuationSigns();
					string[] array = punctuationSigns.BespokeStyleDescriptions(tableTestType);
					for (int i = 0; i <= array.GetUpperBound(0); i++)
					{
						if (!string.IsNullOrEmpty(array[i]))
						{
							currentFindCombo.Items.Add(array[i]);
						}
					}
					// Type 14's options depend on the style that the selected grid row names. The
					// row's find text is looked up, ignoring case, in StyleObject.StyleNames, and
					// its position is passed to BespokeOptions; with no match, position 0 is used.
					if (tableTestType != 14)
					{
						punctuationOptions = punctuationSigns.BespokeOptions(tableTestType, 0);
					}
					else
					{
						selectionInProgress = true;
						int num = FindSelectedRow();
						int num2 = 0;
						string text = currentGrid.Rows[num].Cells[EmbeddedStrings.GetString(-1637632090)].Value.ToString().ToLower();
						StyleObject styleObject = new StyleObject();
						string[] array2 = styleObject.StyleNames();
						for (int j = 0; j <= array2.GetUpperBound(0); j++)
						{
							if (text == array2[j].ToLower())
							{
								num2 = j;
								break;
							}
						}
						punctuationOptions = punctuationSigns.BespokeOptions(tableTestType, num2);
						selectionInProgress = false;
					}
					for (int k = 0; k <= punctuationOptions.GetUpperBound(0); k++)
					{
						if (!string.IsNullOrEmpty(punctuationOptions[k]))
						{
							currentReplaceCombo.Items.Add(punctuationOptions[k]);
						}
					}
				}
			}
			else if (objType == Test.EditorMode.SpecificDictionaryEditor || objType == Test.EditorMode.AlternateStyle || objType == Test.EditorMode.AlternateMirrorStyle)
			{
				int num3 = 0;
				if (objType == Test.EditorMode.SpecificDictionaryEditor)
				{
					num3 = 20;
				}
				else if (objType == Test.EditorMode.AlternateMirrorStyle)
				{
					num3 = 42;
				}
				else if (objType == Test.EditorMode.AlternateStyle)
				{
					num3 = 19;
				}
				currentReplaceCombo.Items.Clear();
				if (num3 > 0)
				{
					PunctuationSigns punctuationSigns2 = new PunctuationSigns();
					punctuationOptions = punctuationSigns2.BespokeOptions(num3, 0);
					for (int l = 0; l <= punctuationOptions.GetUpperBound(0); l++)
					{
						if (!string.IsNullOrEmpty(punctuationOptions[l]))
						{
							currentReplaceCombo.Items.Add(punctuationOptions[l]);
						}
					}
				}
			}
			populatingLists = false;
		}

		private void ReplacementRemoveButton_Click(object sender, EventArgs e)
		{
			DeleteRow();
		}

		private void AdvancedRemoveButton_Click(object sender, EventArgs e)
		{
			DeleteRow();
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			DeleteRow();
		}

		/// <summary>
		/// Removes the entry the inputs describe. On the standard, replacement and advanced tabs it
		/// deletes by find text, or by replace text for types 35 and 6, when the relevant box is
		/// filled; otherwise it deletes the selected row by position. Option-list tabs never
		/// delete: the row matching the find combo is reset to the default option at index 0.
		/// Afterwards the grid is refiltered by replace text for types 35 and 6, and by find text
		/// otherwise.
		/// </summary>
		private void DeleteRow()
		{
			try
			{
				int num = -1;
				bool flag = false;
				int tableTestType = 0;
				// Option-list modes always work from the selected row, and tableTestType stays 0
				// for them.
				if (currentEditMode != Test.EditorMode.CompoundStandardPair && currentEditMode != Test.EditorMode.SpecificDictionaryEditor && currentEditMode != Test.EditorMode.AlternateStyle && currentEditMode != Test.EditorMode.AlternateMirrorStyle)
				{
					tableTestType = GetTableTestType(string.Empty);
					if (!(tableTestType == 35 || tableTestType == 6) || currentEditMode == Test.EditorMode.ReplacementDictionaryEditor)
					{
						if (!string.IsNullOrEmpty(currentFindBox.Text))
						{
							flag = true;
						}
					}
					else
					{
						if (!string.IsNullOrEmpty(currentReplaceBox.Text))
						{
							flag = true;
						}
					}
					if (!flag)
					{
						num = FindSelectedRow();
					}
				}
				else
				{
					num = FindSelectedRow();
				}
				// num2 counts the non-deleted rows visited and is compared with the selected grid
				// row index, which ties table order to grid order.
				int num2 = 0;
				foreach (DataRow row in currentTable.Rows)
				{
					try
					{
						if (row.RowState == DataRowState.Deleted)
						{
							continue;
						}
						if ((!flag && num > -1) || (flag && row[EmbeddedStrings.GetString(-1637627881)].ToString() == selectedTestName))
						{
							if (currentEditMode == Test.EditorMode.StandardStyle || currentEditMode == Test.EditorMode.ReplacementDictionaryEditor || currentEditMode == Test.EditorMode.AdvancedOptions)
							{
								if (flag)
								{
									if (!(tableTestType == 35 || tableTestType == 6) || currentEditMode == Test.EditorMode.ReplacementDictionaryEditor)
									{
										string text = row[EmbeddedStrings.GetString(-1637667443)].ToString();
										if (text.ToUpper() == currentFindBox.Text.ToUpper())
										{
											row.Delete();
											currentFindBox.Text = string.Empty;
											currentReplaceBox.Text = string.Empty;
											break;
										}
									}
									else
									{
										string text2 = row[EmbeddedStrings.GetString(-1637667418)].ToString();
										if (text2.ToUpper() == currentReplaceBox.Text.ToUpper())
										{
											row.Delete();
											currentFindBox.Text = string.Empty;
											currentReplaceBox.Text = string.Empty;
											break;
										}
									}
								}
								else if (num2 == num)
								{
									row.Delete();
									currentFindBox.Text = string.Empty;
									currentReplaceBox.Text = string.Empty;
									if (num2 == currentTable.Rows.Count - 1)
									{
										currentRemoveButton.Enabled = false;
									}
									break;
								}
							}
							else if (row[EmbeddedStrings.GetString(-1637632090)].ToString() == currentFindCombo.Text)
							{
								// Option-list rows are not deleted. Their option returns to the
								// default text at index 0, and both buttons are disabled.
								row[EmbeddedStrings.GetString(-1637632166)] = EmbeddedStrings.GetString(-1637627849);
								row[EmbeddedStrings.GetString(-1637627055)] = 0;
								currentReplaceCombo.Text = EmbeddedStrings.GetString(-1637627849);
								currentRemoveButton.Enabled = false;
								currentAddButton.Enabled = false;
								break;
							}
						}
						num2++;
					}
					catch (DeletedRowInaccessibleException)
					{
						num2--;
					}
				}
				if (tableTestType == 35 || tableTestType == 6)
				{
					DisplaySelectedReplacementEntry();
				}
				else
				{
					DoAssortedFiltering();
				}
			}
			catch (Exception ex)
			{
				loggerService.LogDebug(ex);
				HitError = true;
				MessageBox.Show(messagePrefix + EmbeddedStrings.GetString(-1637627708));
				Close();
			}
		}

		/// <summary>
		/// Recomputes the active tab's Add and Remove buttons from the inputs and the table. Add is
		/// enabled when the inputs form an entry that is new or differs from the stored one. Its
		/// caption switches between two fixed texts depending on whether the entry is already
		/// stored. Remove is enabled when a row counts as selected and the inputs name a stored
		/// entry. Neither button is enabled in read-only mode.
		/// </summary>
		private void SelectFirst()
		{
			bool flag = false;
			bool flag2 = false;
			// Option-list tabs are always evaluated; other tabs are evaluated only when a specific
			// test, not the catch-all entry, is chosen.
			if (currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
			{
				flag2 = true;
			}
			else if (!string.IsNullOrEmpty(selectedTestName) && selectedTestName != EmbeddedStrings.GetString(-1637631958))
			{
				flag2 = true;
			}
			if (flag2)
			{
				if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor || currentEditMode == Test.EditorMode.StandardStyle || currentEditMode == Test.EditorMode.AdvancedOptions)
				{
					currentAddButton.Text = EmbeddedStrings.GetString(-1637651383);
					// A replacement entry may be added only when its find text is not already in
					// the table, compared ignoring case.
					if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor)
					{
						if (!string.IsNullOrEmpty(currentFindBox.Text))
						{
							flag = true;
							string findUpper = currentFindBox.Text.ToUpper();
							foreach (DataRow row in currentTable.Rows)
							{
								try
								{
									if (row.RowState != DataRowState.Deleted)
									{
										string existing = row[EmbeddedStrings.GetString(-1637667443)].ToString();
										if (existing.ToUpper() == findUpper)
										{
											flag = false;
											break;
										}
									}
								}
								catch (DeletedRowInaccessibleException)
								{
								}
							}
						}
					}
					else
					{
						// On the other find/replace tabs, the caption switches when a row of this
						// test has the same find text, or the same replace text for types 35 and
						// 6.
						int tableTestType = GetTableTestType(string.Empty);
						if (currentTable != null)
						{
							foreach (DataRow row2 in currentTable.Rows)
							{
								try
								{
									if (row2.RowState != DataRowState.Deleted && row2[EmbeddedStrings.GetString(-1637627881)].ToString() == selectedTestName)
									{
										if (tableTestType != 35 && tableTestType != 6)
										{
											string text = row2[EmbeddedStrings.GetString(-1637667443)].ToString();
											if (text.ToUpper() == currentFindBox.Text.ToUpper())
											{
												currentAddButton.Text = EmbeddedStrings.GetString(-1637628022);
												break;
											}
										}
										else
										{
											string text2 = row2[EmbeddedStrings.GetString(-1637667418)].ToString();
											if (text2.ToUpper() == currentReplaceBox.Text.ToUpper())
											{
												currentAddButton.Text = EmbeddedStrings.GetString(-1637628022);
												break;
											}
										}
									}
								}
								catch (DeletedRowInaccessibleException)
								{
								}
							}
						}
						// Add starts enabled but needs a replace text, except for types 54, 17, 7
						// and 59. It is disabled again when a stored row of the same type has this
						// find text and the replace box is either empty or identical to the stored
						// text. For type 8, a differing match-case value enables it again.
						flag = true;
						if (tableTestType != 54 && tableTestType != 17 && tableTestType != 7 && tableTestType != 59)
						{
							if (string.IsNullOrEmpty(currentReplaceBox.Text))
							{
								flag = false;
							}
						}
						if (currentTable != null)
						{
							foreach (DataRow row3 in currentTable.Rows)
							{
								try
								{
									if (row3.RowState != DataRowState.Deleted)
									{
										if (tableTestType != 35 && tableTestType != 6)
										{
											string text3 = row3[EmbeddedStrings.GetString(-1637667443)].ToString();
											if (text3.ToUpper() == currentFindBox.Text.ToUpper())
											{
												int num = Convert.ToInt32(row3[EmbeddedStrings.GetString(-1637667843)].ToString());
												if (num == tableTestType)
												{
													string text4 = row3[EmbeddedStrings.GetString(-1637667418)].ToString();
													if (string.IsNullOrEmpty(currentReplaceBox.Text))
													{
														flag = false;
													}
													else if (text4 == currentReplaceBox.Text)
													{
														flag = false;
														if (tableTestType == 8)
														{
															string text5 = row3[EmbeddedStrings.GetString(-1637667937)].ToString();
															if (!string.IsNullOrEmpty(text5))
															{
																bool flag3 = Convert.ToBoolean(text5);
																if (flag3 != matchCaseCheckBox.Checked)
																{
																	flag = true;
																}
															}
														}
													}
													break;
												}
											}
										}
									}
								}
								catch (DeletedRowInaccessibleException)
								{
								}
							}
						}
					}
				}
				else if (currentEditMode == Test.EditorMode.CompoundStandardPair)
				{
					// Compound pairs enable Add when both combos are set and the chosen option
					// differs from the selected row's stored option.
					if (!string.IsNullOrEmpty(currentFindCombo.Text))
					{
						if (!string.IsNullOrEmpty(currentReplaceCombo.Text))
						{
							int num2 = 0;
							num2 = FindSelectedRow();
							if (num2 != -1)
							{
								string text6 = currentGrid.Rows[num2].Cells[EmbeddedStrings.GetString(-1637632166)].Value.ToString();
								if (text6 != currentReplaceCombo.Text)
								{
									flag = true;
								}
							}
						}
					}
				}
				else if (currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
				{
					// Option-list tabs enable Add when both inputs are set. Add is disabled if the
					// selected row already holds the same find text, raw or after the marker swap,
					// with the same option. A differing option with the same find text switches
					// the caption.
					if (!string.IsNullOrEmpty(currentFindBox.Text))
					{
						if (!string.IsNullOrEmpty(currentReplaceCombo.Text))
						{
							string text7 = EmbeddedStrings.GetString(-1637651383);
							int num3 = 0;
							num3 = FindSelectedRow();
							flag = true;
							if (num3 != -1)
							{
								string text8 = currentGrid.Rows[num3].Cells[EmbeddedStrings.GetString(-1637632166)].Value.ToString();
								string text9 = currentGrid.Rows[num3].Cells[EmbeddedStrings.GetString(-1637632090)].Value.ToString();
								if (currentEditMode == Test.EditorMode.AlternateStyle)
								{
									text9 = text9.Replace(EmbeddedStrings.GetString(-1637627752), EmbeddedStrings.GetString(-1637627723));
									text9 = text9.Replace(EmbeddedStrings.GetString(-1637661723), EmbeddedStrings.GetString(-1637661780));
								}
								if (text8 != currentReplaceCombo.Text)
								{
									if (currentFindBox.Text.ToUpper() == currentGrid.Rows[num3].Cells[EmbeddedStrings.GetString(-1637632090)].Value.ToString().ToUpper())
									{
										text7 = EmbeddedStrings.GetString(-1637627976);
									}
									else if (currentFindBox.Text.ToUpper() == text9.ToUpper())
									{
										text7 = EmbeddedStrings.GetString(-1637627976);
									}
								}
								else if (currentFindBox.Text.ToUpper() == currentGrid.Rows[num3].Cells[EmbeddedStrings.GetString(-1637632090)].Value.ToString().ToUpper())
								{
									flag = false;
								}
								else if (currentFindBox.Text.ToUpper() == text9.ToUpper())
								{
									flag = false;
								}
							}
							currentAddButton.Text = text7;
						}
					}
				}
			}
			if (flag && !readOnly)
			{
				currentAddButton.Enabled = true;
			}
			else
			{
				currentAddButton.Enabled = false;
			}
			// flag4 records whether a row counts as selected: a selected row, any current cell, or
			// failing those exactly one visible row.
			bool flag4 = false;
			foreach (DataGridViewRow row4 in currentGrid.Rows)
			{
				if (row4.Selected)
				{
					flag4 = true;
				}
				else if (currentGrid.CurrentCell != null)
				{
					int rowIndex = currentGrid.CurrentCell.RowIndex;
					if (rowIndex > -1)
					{
						flag4 = true;
					}
				}
			}
			int num4 = 0;
			if (!flag4)
			{
				foreach (DataGridViewRow row5 in currentGrid.Rows)
				{
					if (row5.Visible)
					{
						num4++;
					}
				}
			}
			if (num4 == 1)
			{
				flag4 = true;
			}
			if (flag4)
			{
				int tableTestType2 = GetTableTestType(string.Empty);
				bool flag5 = false;
				// Option-list tabs allow Remove when the row of this test whose find text equals
				// the input holds something other than the default option.
				if (currentEditMode == Test.EditorMode.CompoundStandardPair || currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
				{
					string text10 = string.Empty;
					if (currentEditMode == Test.EditorMode.CompoundStandardPair)
					{
						text10 = currentFindCombo.Text;
					}
					else
					{
						text10 = currentFindBox.Text;
					}
					foreach (DataRow row6 in currentTable.Rows)
					{
						try
						{
							if (row6.RowState != DataRowState.Deleted && row6[EmbeddedStrings.GetString(-1637627881)].ToString() == selectedTestName)
							{
								string text11 = row6[EmbeddedStrings.GetString(-1637632090)].ToString();
								if (text11 == text10)
								{
									text11 = row6[EmbeddedStrings.GetString(-1637632166)].ToString();
									if (text11 != EmbeddedStrings.GetString(-1637627849))
									{
										flag5 = true;
									}
									break;
								}
							}
						}
						catch (DeletedRowInaccessibleException)
						{
						}
					}
				}
				else if (!(tableTestType2 == 35 || tableTestType2 == 6) || currentEditMode == Test.EditorMode.ReplacementDictionaryEditor)
				{
					if (string.IsNullOrEmpty(currentFindBox.Text))
					{
						flag5 = true;
					}
				}
				else
				{
					if (string.IsNullOrEmpty(currentReplaceBox.Text))
					{
						flag5 = true;
					}
				}
				if (flag5 && !readOnly)
				{
					currentRemoveButton.Enabled = true;
				}
				else if (currentEditMode == Test.EditorMode.CompoundStandardPair)
				{
					currentRemoveButton.Enabled = false;
				}
				else
				{
					flag4 = false;
					foreach (DataRow row7 in currentTable.Rows)
					{
						try
						{
							if (row7.RowState != DataRowState.Deleted && row7[EmbeddedStrings.GetString(-1637627881)].ToString() == selectedTestName)
							{
								if (currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
								{
									string text12 = row7[EmbeddedStrings.GetString(-1637632090)].ToString();
									if (text12.ToUpper() == currentFindBox.Text.ToUpper())
									{
										flag4 = true;
										break;
									}
								}
								else if (!(tableTestType2 == 35 || tableTestType2 == 6) || currentEditMode == Test.EditorMode.ReplacementDictionaryEditor)
								{
									string text13 = row7[EmbeddedStrings.GetString(-1637667443)].ToString();
									if (text13.ToUpper() == currentFindBox.Text.ToUpper())
									{
										flag4 = true;
										break;
									}
								}
								else
								{
									string text14 = row7[EmbeddedStrings.GetString(-1637667418)].ToString();
									if (text14.ToUpper() == currentReplaceBox.Text.ToUpper())
									{
										flag4 = true;
										break;
									}
								}
							}
						}
						catch (DeletedRowInaccessibleException)
						{
						}
					}
					if (flag4 && !readOnly)
					{
						currentRemoveButton.Enabled = true;
					}
					else
					{
						currentRemoveButton.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Validates the options, commits any pending Add, writes every mode's table back to the
		/// database and closes with DialogResult OK. Options are first copied from their controls
		/// into the ExactPhraseComments rows. For each mode a fresh adapter gets commands whose
		/// parameters take their values from table columns by source column name. Any failure logs,
		/// sets HitError and closes the form without OK.
		/// </summary>
		private void SaveButton_Click(object sender, EventArgs e)
		{
			// HandleInvisibleTextBoxOnClose returns false when a numeric option or the custom
			// dictionaries text is invalid; the save then does nothing and the form stays open.
			if (HandleInvisibleTextBoxOnClose())
			{
				try
				{
					try
					{
						if (currentEditMode != Test.EditorMode.ExactPhraseComments)
						{
							// An enabled Add means the inputs hold an entry that is not yet in the
							// table, so it is applied silently first and gets saved too; any
							// failure in that step is ignored.
							if (currentAddButton.Enabled)
							{
								suppressWarnings = true;
								currentAddButton.PerformClick();
							}
						}
					}
					catch (Exception)
					{
					}
					string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					string path = Path.Combine(folderPath, EmbeddedStrings.GetString(-1637677254));
					string path2 = Path.Combine(path, EmbeddedStrings.GetString(-1637667520));
					connection = new SqlCeConnection();
					connection.ConnectionString = EmbeddedStrings.GetString(-1637667457) + path2 + EmbeddedStrings.GetString(-1637667480);
					connection.Open();
					for (Test.EditorMode mode = Test.EditorMode.StandardStyle; mode <= Test.EditorMode.ExactPhraseComments; mode++)
					{
						ComboBoxTestType(mode);
						dataAdapter = new SqlCeDataAdapter();
						if (mode != Test.EditorMode.ExactPhraseComments)
						{
							// Ends any edit still open in the bound grid, so the value reaches the
							// DataTable before Update runs.
							currentGrid.BindingContext[currentTable].EndCurrentEdit();
						}
						else
						{
							// The options tab has no grid, so its edits are copied from the
							// controls into each row's value column here. A row whose name matches
							// no control receives empty text.
							foreach (DataRow row in currentTable.Rows)
							{
								string settingName = row[EmbeddedStrings.GetString(-1637632090)].ToString();
								string value = string.Empty;
								if (settingName == EmbeddedStrings.GetString(-1637627027))
								{
									value = additionalCeBox.Text;
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627123))
								{
									value = uppercaseListBox.Text;
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627177))
								{
									value = additionalUsBox.Text;
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627145))
								{
									value = Convert.ToString(excludeParentheticalCheckBox.Checked);
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627257))
								{
									value = commentExclusionBox.Text;
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627310))
								{
									value = customDictionariesBox.Text;
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627319))
								{
									value = excludedDictionariesBox.Text;
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627288))
								{
									value = Convert.ToString(maxReplacementsUpDown.Value);
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627378))
								{
									value = Convert.ToString(unclosedQuotationsCheckBox.Checked);
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627508))
								{
									value = Convert.ToString(maxProposedWordsUpDown.Value);
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627563))
								{
									value = Convert.ToString(maxNotesUpDown.Value);
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627399))
								{
									value = Convert.ToString(maxDeviationsUpDown.Value);
								}
								else if (settingName == EmbeddedStrings.GetString(-1637627357))
								{
									value = Convert.ToString(allowEditedEntriesCheckBox.Checked);
								}
								if (!string.IsNullOrEmpty(value))
								{
									row[EmbeddedStrings.GetString(-1637632166)] = value;
								}
								else
								{
									row[EmbeddedStrings.GetString(-1637632166)] = string.Empty;
								}
							}
						}
						string insertSql = string.Empty;
						string updateSql = string.Empty;
						string deleteSql = string.Empty;
						string quote = EmbeddedStrings.GetString(-1637667532);
						string styleName = EscapeSqlValue(oStyles.CurrentStyle, quote);
						// Every command embeds the style name the same way the loading queries do:
						// between quote strings, with any quotes inside the name doubled.
						deleteSql = EmbeddedStrings.GetString(-1637627988) + quote + styleName + quote + EmbeddedStrings.GetString(-1637628033);
						if (mode == Test.EditorMode.StandardStyle || mode == Test.EditorMode.AdvancedOptions)
						{
							updateSql = EmbeddedStrings.GetString(-1637628118) + quote + styleName + quote + EmbeddedStrings.GetString(-1637628166);
							insertSql = EmbeddedStrings.GetString(-1637628474) + quote + styleName + quote + EmbeddedStrings.GetString(-1637628515);
						}
						else if (mode == Test.EditorMode.ReplacementDictionaryEditor)
						{
							updateSql = EmbeddedStrings.GetString(-1637628118) + quote + styleName + quote + EmbeddedStrings.GetString(-1637628698);
							insertSql = EmbeddedStrings.GetString(-1637628474) + quote + styleName + quote + EmbeddedStrings.GetString(-1637628927);
						}
						else if (mode == Test.EditorMode.CompoundStandardPair)
						{
							// Compound pairs get only an update command. DataAdapter.Update needs
							// an insert or delete command for added or deleted rows, so compound
							// rows must only ever be edited in place, as AddToGrid and DeleteRow
							// do.
							updateSql = EmbeddedStrings.GetString(-1637628118) + quote + styleName + quote + EmbeddedStrings.GetString(-1637629017);
						}
						else if (mode == Test.EditorMode.AlternateStyle || mode == Test.EditorMode.SpecificDictionaryEditor || mode == Test.EditorMode.ExactPhraseComments || mode == Test.EditorMode.AlternateMirrorStyle)
						{
							// The alternate, specific, options and mirror tables share one update
							// and insert shape, which also carries an extra text column of up to
							// 100 characters.
							updateSql = EmbeddedStrings.GetString(-1637628118) + quote + styleName + quote + EmbeddedStrings.GetString(-1637629296);
							insertSql = EmbeddedStrings.GetString(-1637628474) + quote + styleName + quote + EmbeddedStrings.GetString(-1637629446);
						}
						SqlCeCommand sqlCeCommand = new SqlCeCommand(updateSql, connection);
						// Each parameter takes its value from the named source column of the row
						// being written. Integer parameters have size 4, short text 50 or 250, and
						// comments 1500.
						sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629706), SqlDbType.Int, 4, EmbeddedStrings.GetString(-1637667843));
						sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629728), SqlDbType.NVarChar, 50, EmbeddedStrings.GetString(-1637667892));
						sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629808), SqlDbType.Int, 4, EmbeddedStrings.GetString(-1637667957));
						if (mode == Test.EditorMode.StandardStyle || mode == Test.EditorMode.ReplacementDictionaryEditor || mode == Test.EditorMode.AdvancedOptions)
						{
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629824), SqlDbType.NVarChar, 250, EmbeddedStrings.GetString(-1637667443));
							if (mode == Test.EditorMode.StandardStyle || mode == Test.EditorMode.AdvancedOptions)
							{
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629773), SqlDbType.NVarChar, 250, EmbeddedStrings.GetString(-1637667418));
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629780), SqlDbType.NVarChar, 1500, EmbeddedStrings.GetString(-1637632055));
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629863), SqlDbType.Bit, 1, EmbeddedStrings.GetString(-1637667937));
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629836), SqlDbType.NVarChar, 250, EmbeddedStrings.GetString(-1637632107));
							}
							else
							{
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629841), SqlDbType.Bit, 1, EmbeddedStrings.GetString(-1637667860));
							}
						}
						else
						{
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629927), SqlDbType.NVarChar, 50, EmbeddedStrings.GetString(-1637632090));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629892), SqlDbType.Int, 4, EmbeddedStrings.GetString(-1637627055));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637621806), SqlDbType.NVarChar, 1500, EmbeddedStrings.GetString(-1637632166));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629780), SqlDbType.NVarChar, 1500, EmbeddedStrings.GetString(-1637632055));
							if (mode == Test.EditorMode.SpecificDictionaryEditor || mode == Test.EditorMode.AlternateStyle || mode == Test.EditorMode.ExactPhraseComments || mode == Test.EditorMode.AlternateMirrorStyle)
							{
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637621774), SqlDbType.NVarChar, 100, EmbeddedStrings.GetString(-1637627020));
							}
						}
						dataAdapter.UpdateCommand = sqlCeCommand;
						// Only the find/replace tables get a delete command, keyed on the UID
						// column; the option-list tables never hold deleted rows.
						if (mode == Test.EditorMode.StandardStyle || mode == Test.EditorMode.ReplacementDictionaryEditor || mode == Test.EditorMode.AdvancedOptions)
						{
							sqlCeCommand = new SqlCeCommand(insertSql, connection);
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629706), SqlDbType.Int, 4, EmbeddedStrings.GetString(-1637667843));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629728), SqlDbType.NVarChar, 50, EmbeddedStrings.GetString(-1637667892));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629824), SqlDbType.NVarChar, 250, EmbeddedStrings.GetString(-1637667443));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629808), SqlDbType.Int, 4, EmbeddedStrings.GetString(-1637667957));
							if (mode == Test.EditorMode.StandardStyle || mode == Test.EditorMode.AdvancedOptions)
							{
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629773), SqlDbType.NVarChar, 250, EmbeddedStrings.GetString(-1637667418));
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629780), SqlDbType.NVarChar, 1500, EmbeddedStrings.GetString(-1637632055));
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629863), SqlDbType.Bit, 1, EmbeddedStrings.GetString(-1637667937));
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629836), SqlDbType.NVarChar, 250, EmbeddedStrings.GetString(-1637632107));
							}
							else
							{
								sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629841), SqlDbType.Bit, 1, EmbeddedStrings.GetString(-1637667860));
							}
							dataAdapter.InsertCommand = sqlCeCommand;
							sqlCeCommand = new SqlCeCommand(deleteSql, connection);
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629808), SqlDbType.Int, 4, EmbeddedStrings.GetString(-1637667957));
							dataAdapter.DeleteCommand = sqlCeCommand;
						}
						else if (mode != Test.EditorMode.CompoundStandardPair)
						{
							sqlCeCommand = new SqlCeCommand(insertSql, connection);
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629706), SqlDbType.Int, 4, EmbeddedStrings.GetString(-1637667843));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629728), SqlDbType.NVarChar, 50, EmbeddedStrings.GetString(-1637667892));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629808), SqlDbType.Int, 4, EmbeddedStrings.GetString(-1637667957));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629927), SqlDbType.NVarChar, 50, EmbeddedStrings.GetString(-1637632090));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629892), SqlDbType.Int, 4, EmbeddedStrings.GetString(-1637627055));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637621806), SqlDbType.NVarChar, 1500, EmbeddedStrings.GetString(-1637632166));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637629780), SqlDbType.NVarChar, 1500, EmbeddedStrings.GetString(-1637632055));
							sqlCeCommand.Parameters.Add(EmbeddedStrings.GetString(-1637621774), SqlDbType.NVarChar, 100, EmbeddedStrings.GetString(-1637627020));
							dataAdapter.InsertCommand = sqlCeCommand;
						}
						// Update sends an UPDATE for each modified row, an INSERT for each added
						// row and a DELETE for each deleted row, using the commands set above.
						dataAdapter.Update(currentTable);
					}
					connection.Close();
					connection.Dispose();
					base.DialogResult = DialogResult.OK;
					Close();
				}
				catch (Exception ex)
				{
					loggerService.LogDebug(ex);
					HitError = true;
					MessageBox.Show(messagePrefix + EmbeddedStrings.GetString(-1637627708));
					Close();
				}
				finally
				{
					connection.Close();
					connection.Dispose();
				}
			}
		}

		/// <summary>
		/// Replace-box changes on the standard and advanced tabs refilter the grid by replace text.
		/// </summary>
		private void StandardReplaceBox_TextChanged(object sender, EventArgs e)
		{
			DisplaySelectedReplacementEntry();
		}

		private void AdvancedReplaceBox_TextChanged(object sender, EventArgs e)
		{
			DisplaySelectedReplacementEntry();
		}

		/// <summary>
		/// For test types 35 and 6, which are keyed on the replace text, filters the grid by the
		/// replace box: rows of that type stay visible and rows of other types are hidden. An empty
		/// box shows the rows of that type again. Other types only refresh the buttons through
		/// SelectFirst. Afterwards, wildcard insertion targets the replace box.
		/// </summary>
		private void DisplaySelectedReplacementEntry()
		{
			try
			{
				if (!selectionInProgress)
				{
					int tableTestType = GetTableTestType(string.Empty);
					if (tableTestType == 35 || tableTestType == 6)
					{
						string text = currentReplaceBox.Text;
						bool flag = false;
						// array marks rows whose replace text matches ignoring case; array2 marks
						// rows of the current type.
						bool[] array = new bool[currentGrid.Rows.Count];
						bool[] array2 = new bool[currentGrid.Rows.Count];
						if (!string.IsNullOrEmpty(text))
						{
							foreach (DataGridViewRow row in currentGrid.Rows)
							{
								if (row.Cells[EmbeddedStrings.GetString(-1637667843)].Value != null)
								{
									string rowType = row.Cells[EmbeddedStrings.GetString(-1637667843)].Value.ToString();
									if (rowType == Convert.ToString(tableTestType))
									{
										array2[row.Index] = true;
										if (row.Cells[EmbeddedStrings.GetString(-1637667418)].Value != null)
										{
											string text2 = row.Cells[EmbeddedStrings.GetString(-1637667418)].Value.ToString();
											if (text2.ToUpper() == text.ToUpper())
											{
												array[row.Index] = true;
												flag = true;
											}
										}
									}
								}
							}
							// While row hiding is off, because a row is being copied into the
							// inputs, visibility is left alone.
							if (allowRowHiding)
							{
								foreach (DataGridViewRow row2 in currentGrid.Rows)
								{
									if (flag)
									{
										if (array[row2.Index])
										{
											row2.Visible = true;
										}
										else if (array2[row2.Index])
										{
											row2.Visible = true;
										}
										else
										{
											HideRow(row2);
										}
									}
									else if (array2[row2.Index])
									{
										row2.Visible = true;
									}
									else
									{
										// With no match, rows of other types are hidden directly
										// rather than through HideRow, and a failure to hide one
										// is ignored.
										try
										{
											row2.Visible = false;
										}
										catch
										{
										}
									}
								}
							}
						}
						else
						{
							foreach (DataGridViewRow row3 in currentGrid.Rows)
							{
								if (row3.Cells[EmbeddedStrings.GetString(-1637667843)].Value != null)
								{
									string rowType2 = row3.Cells[EmbeddedStrings.GetString(-1637667843)].Value.ToString();
									if (rowType2 == Convert.ToString(tableTestType))
									{
										row3.Visible = true;
									}
								}
							}
						}
					}
					SelectFirst();
				}
				insertIntoReplaceBox = true;
			}
			catch (Exception ex)
			{
				loggerService.LogDebug(ex);
				HitError = true;
				MessageBox.Show(messagePrefix + EmbeddedStrings.GetString(-1637627708));
				Close();
			}
		}

		/// <summary>
		/// All grid click handlers are also wired to CellContentClick, and each loads the clicked
		/// row into the inputs.
		/// </summary>
		private void StandardGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectWhenClickOrArrowKey(sender, e);
		}

		private void ReplacementGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectWhenClickOrArrowKey(sender, e);
		}

		private void AlternateGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectWhenClickOrArrowKey(sender, e);
		}

		private void SpecificGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectWhenClickOrArrowKey(sender, e);
		}

		private void MirrorGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectWhenClickOrArrowKey(sender, e);
		}

		private void AdvancedGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectWhenClickOrArrowKey(sender, e);
		}

		private void CompoundGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			SelectWhenClickOrArrowKey(sender, e);
		}

		/// <summary>
		/// Flags Up and Down so the following CellEnter knows the move came from the keyboard;
		/// mouse clicks go through CellClick instead.
		/// </summary>
		private void StandardGrid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == (int)Keys.Up || e.KeyValue == (int)Keys.Down)
			{
				arrowKeyPressed = true;
			}
		}

		/// <summary>
		/// Loads the entered row only after an arrow key, passing no event args so that
		/// FindSelectedRow supplies the row. The flag is cleared either way.
		/// </summary>
		private void StandardGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (arrowKeyPressed)
			{
				SelectWhenClickOrArrowKey(sender, null);
			}
			arrowKeyPressed = false;
		}

		/// <summary>
		/// Copies the selected grid row into the active tab's inputs. Option-list tabs set the
		/// test, find and replace controls under selectionInProgress so their change handlers do
		/// not refilter. Find/replace tabs use the clicked row index, or FindSelectedRow for
		/// keyboard moves, turn off row hiding while the boxes change, and show match case for
		/// types 8 and 6. Errors in the option-list branch are only logged.
		/// </summary>
		private void SelectWhenClickOrArrowKey(object sender, DataGridViewCellEventArgs e)
		{
			if (currentEditMode == Test.EditorMode.CompoundStandardPair || currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
			{
				try
				{
					selectionInProgress = true;
					int num = FindSelectedRow();
					if (currentTestCombo != null)
					{
						currentTestCombo.Text = currentGrid.Rows[num].Cells[EmbeddedStrings.GetString(-1637667892)].Value.ToString();
						selectedTestName = currentTestCombo.Text;
					}
					// The option list is rebuilt for the row's test before the find and replace
					// values are set, so the replace combo can show the row's value.
					LoadPunctuationList(currentEditMode);
					populatingLists = true;
					string text = currentGrid.Rows[num].Cells[EmbeddedStrings.GetString(-1637632090)].Value.ToString();
					// Stored find text that holds the first marker pair is shown with the second
					// pair, the same swap used when matching.
					if (text.IndexOf(EmbeddedStrings.GetString(-1637627752)) > -1)
					{
						text = text.Replace(EmbeddedStrings.GetString(-1637627752), EmbeddedStrings.GetString(-1637627723));
						text = text.Replace(EmbeddedStrings.GetString(-1637661723), EmbeddedStrings.GetString(-1637661780));
					}
					if (currentFindCombo != null)
					{
						currentFindCombo.Text = text;
					}
					else if (currentFindBox != null)
					{
						currentFindBox.Text = text;
					}
					int tableTestType = GetTableTestType(string.Empty);
					// Type 60 offers HighlightColors instead of its usual options when the find
					// text equals one fixed value.
					if (tableTestType == 60)
					{
						currentReplaceCombo.Items.Clear();
						PunctuationSigns punctuationSigns = new PunctuationSigns();
						if (currentFindCombo.Text != EmbeddedStrings.GetString(-1637664626))
						{
							punctuationOptions = punctuationSigns.BespokeOptions(tableTestType, 0);
						}
						else
						{
							punctuationOptions = punctuationSigns.HighlightColors();
						}
						for (int i = 0; i <= punctuationOptions.GetUpperBound(0); i++)
						{
							if (!string.IsNullOrEmpty(punctuationOptions[i]))
							{
								currentReplaceCombo.Items.Add(punctuationOptions[i]);
							}
						}
					}
					currentReplaceCombo.Text = currentGrid.Rows[num].Cells[EmbeddedStrings.GetString(-1637632166)].Value.ToString();
					selectionInProgress = false;
				}
				catch (Exception ex)
				{
					selectionInProgress = false;
					loggerService.LogDebug(ex);
				}
			}
			else
			{
				int num2 = -1;
				if (e != null)
				{
					num2 = e.RowIndex;
				}
				else
				{
					num2 = FindSelectedRow();
				}
				// A header click gives row index -1 and loads nothing, but SelectFirst still runs.
				if (num2 > -1)
				{
					allowRowHiding = false;
					currentTestCombo.Text = currentGrid.Rows[num2].Cells[EmbeddedStrings.GetString(-1637667892)].Value.ToString();
					selectedTestName = currentTestCombo.Text;
					currentFindBox.Text = currentGrid.Rows[num2].Cells[EmbeddedStrings.GetString(-1637667443)].Value.ToString();
					// When the aliased replace box is not visible, its text is left alone.
					if (currentReplaceBox.Visible)
					{
						currentReplaceBox.Text = currentGrid.Rows[num2].Cells[EmbeddedStrings.GetString(-1637667418)].Value.ToString();
					}
					try
					{
						string text2 = currentGrid.Rows[num2].Cells[EmbeddedStrings.GetString(-1637667843)].Value.ToString();
						int num3 = Convert.ToInt32(text2);
						// Match case applies only to types 8 and 6. An empty stored value shows as
						// unchecked, and a failure while reading the column is ignored.
						if (num3 == 8 || num3 == 6)
						{
							matchCaseCheckBox.Visible = true;
							matchCaseLabel.Visible = true;
							string text3 = currentGrid.Rows[num2].Cells[EmbeddedStrings.GetString(-1637667937)].Value.ToString();
							if (!string.IsNullOrEmpty(text3))
							{
								bool @checked = Convert.ToBoolean(text3);
								matchCaseCheckBox.Checked = @checked;
							}
							else
							{
								matchCaseCheckBox.Checked = false;
							}
						}
						else
						{
							matchCaseCheckBox.Visible = false;
							matchCaseLabel.Visible = false;
							matchCaseCheckBox.Checked = false;
						}
					}
					catch (Exception)
					{
					}
				}
				SelectFirst();
				allowRowHiding = true;
			}
			populatingLists = false;
		}

		/// <summary>
		/// Replace-combo and match-case changes only recompute the buttons.
		/// </summary>
		private void CompoundReplaceCombo_TextChanged(object sender, EventArgs e)
		{
			SelectFirst();
		}

		private void AlternateReplaceCombo_TextChanged(object sender, EventArgs e)
		{
			SelectFirst();
		}

		private void SpecificReplaceCombo_TextChanged(object sender, EventArgs e)
		{
			SelectFirst();
		}

		private void MirrorReplaceCombo_TextChanged(object sender, EventArgs e)
		{
			SelectFirst();
		}

		private void ReplaceCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelectFirst();
		}

		private void MatchCaseCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			SelectFirst();
		}

		/// <summary>
		/// When the user picks a description on the compound tab, this rebuilds the replace options
		/// for the test named in the test combo and shows the option stored for that description.
		/// It does nothing while LoadPunctuationList is refilling the lists.
		/// </summary>
		private void CompoundFindCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!populatingLists)
			{
				currentReplaceCombo.Items.Clear();
				int testType = 0;
				string testName = currentTestCombo.Text;
				for (int i = 0; i < 61; i++)
				{
					Test test = new Test(loggerService, (TestTypes)i, TestRunTypes.Tests, string.Empty);
					if (test.TestType.DisplayName == testName)
					{
						testType = i;
						break;
					}
				}
				if (testType > 0)
				{
					PunctuationSigns punctuationSigns = new PunctuationSigns();
					// Type 14 options depend on the chosen description: its position in
					// StyleObject.StyleNames, compared ignoring case, selects the option set, and
					// no match uses position 0.
					if (testType != 14)
					{
						punctuationOptions = punctuationSigns.BespokeOptions(testType, 0);
					}
					else
					{
						selectionInProgress = true;
						int styleIndex = 0;
						string styleName = currentFindCombo.Text.ToLower();
						StyleObject styleObject = new StyleObject();
						string[] styleNames = styleObject.StyleNames();
						for (int j = 0; j <= styleNames.GetUpperBound(0); j++)
						{
							if (styleName == styleNames[j].ToLower())
							{
								styleIndex = j;
								break;
							}
						}
						punctuationOptions = punctuationSigns.BespokeOptions(testType, styleIndex);
						selectionInProgress = false;
					}
					for (int k = 0; k <= punctuationOptions.GetUpperBound(0); k++)
					{
						if (!string.IsNullOrEmpty(punctuationOptions[k]))
						{
							currentReplaceCombo.Items.Add(punctuationOptions[k]);
						}
					}
					// The replace combo shows the stored option of the first visible row whose
					// find text equals the chosen description.
					foreach (DataGridViewRow row in currentGrid.Rows)
					{
						if (row.Visible)
						{
							if (currentEditMode == Test.EditorMode.CompoundStandardPair)
							{
								if (row.Cells[EmbeddedStrings.GetString(-1637632090)] != null)
								{
									if (row.Cells[EmbeddedStrings.GetString(-1637632090)].Value != null)
									{
										if (currentFindCombo.Text == row.Cells[EmbeddedStrings.GetString(-1637632090)].Value.ToString())
										{
											currentReplaceCombo.Text = row.Cells[EmbeddedStrings.GetString(-1637632166)].Value.ToString();
											break;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Hides a grid row when row hiding is allowed. The selection and current cell are cleared
		/// and the binding's CurrencyManager is suspended first, because a bound DataGridView
		/// refuses to hide the row at the currency manager's position. Any
		/// InvalidOperationException that still occurs is ignored, and the row stays visible.
		/// </summary>
		private void HideRow(DataGridViewRow rowToHide)
		{
			if (allowRowHiding)
			{
				currentGrid.ClearSelection();
				currentGrid.CurrentCell = null;
				CurrencyManager currencyManager = (CurrencyManager)BindingContext[currentGrid.DataSource];
				currencyManager.SuspendBinding();
				try
				{
					rowToHide.Visible = false;
				}
				catch (InvalidOperationException)
				{
				}
			}
		}

		/// <summary>
		/// Returns the current cell's row index. Without a current cell it scans the visible rows
		/// and returns the last one, but on the compound tab it stops at the first visible row
		/// whose find text equals the find combo. For visible rows 2, 5 and 7 with no such match
		/// the result is 7, and with no visible rows it is -1.
		/// </summary>
		private int FindSelectedRow()
		{
			int num = 0;
			num = currentGrid.CurrentCellAddress.Y;
			if (num == -1)
			{
				foreach (DataGridViewRow row in currentGrid.Rows)
				{
					if (row.Visible)
					{
						num = row.Index;
						if (currentEditMode == Test.EditorMode.CompoundStandardPair)
						{
							if (row.Cells[EmbeddedStrings.GetString(-1637632090)] != null)
							{
								if (row.Cells[EmbeddedStrings.GetString(-1637632090)].Value != null)
								{
									if (currentFindCombo.Text == row.Cells[EmbeddedStrings.GetString(-1637632090)].Value.ToString())
									{
										break;
									}
								}
							}
						}
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Collects the test name, find, replace and comment for CheckTextOfEntry. From the Add
		/// button they come from the inputs. From any other sender, such as grid validation, they
		/// come from the selected row, and the edited cell overrides its column by index: 3 find, 4
		/// replace, 5 comment, except in the replacement table, where 4 is find. Compound pairs
		/// always pass.
		/// </summary>
		public bool VerifyEntry(object sender)
		{
			bool result = false;
			if (currentEditMode != Test.EditorMode.CompoundStandardPair)
			{
				string text = string.Empty;
				string text2 = string.Empty;
				string text3 = string.Empty;
				string checkText = string.Empty;
				if (sender == currentAddButton)
				{
					text = selectedTestName;
					text2 = currentFindBox.Text;
					if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor || currentEditMode == Test.EditorMode.StandardStyle || currentEditMode == Test.EditorMode.AdvancedOptions)
					{
						text3 = currentReplaceBox.Text;
					}
					else if (currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
					{
						text3 = currentReplaceCombo.Text;
					}
				}
				else
				{
					int num = FindSelectedRow();
					if (num > -1)
					{
						foreach (DataGridViewRow row in currentGrid.Rows)
						{
							if (row.Index != num)
							{
								continue;
							}
							if (row.Cells[EmbeddedStrings.GetString(-1637667892)].Value != null)
							{
								text = row.Cells[EmbeddedStrings.GetString(-1637667892)].Value.ToString();
							}
							if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor || currentEditMode == Test.EditorMode.AdvancedOptions || currentEditMode == Test.EditorMode.StandardStyle)
							{
								if (row.Cells[EmbeddedStrings.GetString(-1637667443)] != null)
								{
									if (row.Cells[EmbeddedStrings.GetString(-1637667443)].Value != null)
									{
										text2 = row.Cells[EmbeddedStrings.GetString(-1637667443)].Value.ToString();
									}
								}
							}
							else
							{
								if (row.Cells[EmbeddedStrings.GetString(-1637632090)] != null)
								{
									if (row.Cells[EmbeddedStrings.GetString(-1637632090)].Value != null)
									{
										text2 = row.Cells[EmbeddedStrings.GetString(-1637632090)].Value.ToString();
									}
								}
							}
							if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor || currentEditMode == Test.EditorMode.AdvancedOptions || currentEditMode == Test.EditorMode.StandardStyle)
							{
								if (row.Cells[EmbeddedStrings.GetString(-1637667418)].Value != null)
								{
									text3 = row.Cells[EmbeddedStrings.GetString(-1637667418)].Value.ToString();
								}
							}
							else
							{
								if (row.Cells[EmbeddedStrings.GetString(-1637632166)].Value != null)
								{
									text3 = row.Cells[EmbeddedStrings.GetString(-1637632166)].Value.ToString();
								}
							}
						}
					}
					if (blnLoaded)
					{
						if (currentEditMode == Test.EditorMode.StandardStyle || currentEditMode == Test.EditorMode.AdvancedOptions)
						{
							if (currentGrid.CurrentCell.ColumnIndex == 3)
							{
								text2 = currentGrid.CurrentCell.EditedFormattedValue.ToString();
							}
							else if (currentGrid.CurrentCell.ColumnIndex == 4)
							{
								text3 = currentGrid.CurrentCell.EditedFormattedValue.ToString();
							}
							else if (currentGrid.CurrentCell.ColumnIndex == 5)
							{
								checkText = currentGrid.CurrentCell.EditedFormattedValue.ToString();
							}
						}
						else if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor)
						{
							if (currentGrid.CurrentCell.ColumnIndex == 4)
							{
								text2 = currentGrid.CurrentCell.EditedFormattedValue.ToString();
							}
						}
						else if (currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
						{
							if (currentGrid.CurrentCell.ColumnIndex == 3)
							{
								text2 = currentGrid.CurrentCell.EditedFormattedValue.ToString();
							}
							else if (currentGrid.CurrentCell.ColumnIndex == 4)
							{
								text3 = currentGrid.CurrentCell.EditedFormattedValue.ToString();
							}
							else if (currentGrid.CurrentCell.ColumnIndex == 5)
							{
								checkText = currentGrid.CurrentCell.EditedFormattedValue.ToString();
							}
						}
					}
				}
				result = CheckTextOfEntry(text, text2, text3, checkText, displayWarning: true);
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Returns whether an entry is acceptable and can show the message for the last rule
		/// broken. Entries containing wildcards are rejected outright. Required fields, the first
		/// character and per-type rules that tie the find and replace texts together are then
		/// checked.
		/// </summary>
		public bool CheckTextOfEntry(string strTestName, string strFindWord, string strReplaceWord, string strComment, bool displayWarning)
		{
			bool result = true;
			if (currentEditMode != Test.EditorMode.AdvancedOptions)
			{
				// Outside the advanced tab, find and replace are trimmed. Trim throws on null, so
				// callers pass empty strings for missing values.
				strFindWord = strFindWord.Trim();
				strReplaceWord = strReplaceWord.Trim();
			}
			string text = strFindWord ?? string.Empty;
			string text2 = string.Empty;
			int testType = GetTableTestType(strTestName);
			// For type 21 a marker is removed from the text before the wildcard test.
			if (testType == 21)
			{
				text = text.Replace(EmbeddedStrings.GetString(-1637675063), string.Empty);
			}
			TextAdjuster textAdjuster = new TextAdjuster(text);
			bool flag = false;
			if (currentEditMode != Test.EditorMode.CompoundStandardPair)
			{
				// Types 7 and 59 skip the wildcard test entirely. Types 8, 20 and 42 test only for
				// two specific substrings, and the replacement tab does not test at all.
				if (testType != 7 && testType != 59)
				{
					if (testType != 8 && testType != 20 && testType != 42)
					{
						if (currentEditMode != Test.EditorMode.ReplacementDictionaryEditor)
						{
							flag = textAdjuster.ThereAreWildcards();
						}
					}
					else
					{
						if (text.IndexOf(EmbeddedStrings.GetString(-1637667451)) > -1 || text.IndexOf(EmbeddedStrings.GetString(-1637644965)) > -1)
						{
							flag = true;
						}
					}
				}
			}
			bool flag2 = false;
			bool flag3 = false;
			bool flag4 = false;
			if (!flag)
			{
				// Type 0 means the test name did not resolve, and the message for it includes
				// messagePrefix.
				if (testType == 0)
				{
					flag2 = true;
					text2 = EmbeddedStrings.GetString(-1637621782) + messagePrefix + EmbeddedStrings.GetString(-1637621874);
				}
				else if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor)
				{
					if (string.IsNullOrEmpty(strFindWord))
					{
						flag2 = true;
						text2 = EmbeddedStrings.GetString(-1637621924);
					}
				}
				else
				{
					// Comments longer than 1500 characters are refused, matching the
					// 1500-character comment parameter used when saving.
					if (!string.IsNullOrEmpty(strComment))
					{
						if (strComment.Length > 1500)
						{
							flag2 = true;
							text2 = EmbeddedStrings.GetString(-1637621919);
						}
					}
					// A find text is required except for types 35 and 6, and a replace text except
					// for types 54, 17, 7 and 59.
					if (testType != 35 && testType != 6)
					{
						if (string.IsNullOrEmpty(strFindWord))
						{
							flag2 = true;
							text2 = EmbeddedStrings.GetString(-1637622079);
						}
					}
					if (!flag2)
					{
						if (testType != 54 && testType != 17 && testType != 7 && testType != 59)
						{
							if (string.IsNullOrEmpty(strReplaceWord))
							{
								flag2 = true;
								text2 = EmbeddedStrings.GetString(-1637622127);
							}
						}
					}
				}
				if (currentEditMode == Test.EditorMode.StandardStyle || currentEditMode == Test.EditorMode.AdvancedOptions || currentEditMode == Test.EditorMode.AlternateStyle || currentEditMode == Test.EditorMode.SpecificDictionaryEditor || currentEditMode == Test.EditorMode.AlternateMirrorStyle)
				{
					if (!flag2)
					{
						if (testType != 7 && testType != 59)
						{
							// The first character must be an English letter, a foreign letter, a
							// digit or a Greek letter as TextAdjuster classifies it, and the
							// mirror tab also accepts two particular leading characters. When find
							// is empty (types 35 and 6), the replace text's first character is
							// checked instead, without the Greek allowance.
							if (!string.IsNullOrEmpty(strFindWord))
							{
								TextAdjuster textAdjuster2 = new TextAdjuster(strFindWord.Substring(0, 1));
								if (!textAdjuster2.IsCharacterALetterInEnglish(0) && !textAdjuster2.IsCharacterForeignLetter(0) && !textAdjuster2.IsCharacterNumeric(0) && !textAdjuster2.IsCharacterGreekLetter(0))
								{
									if (!(currentEditMode == Test.EditorMode.AlternateMirrorStyle && (strFindWord.Substring(0, 1) == EmbeddedStrings.GetString(-1637648466) || strFindWord.Substring(0, 1) == EmbeddedStrings.GetString(-1637622100))))
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637622185);
									}
								}
							}
							else if (testType == 35 || testType == 6)
							{
								TextAdjuster textAdjuster3 = new TextAdjuster(strReplaceWord.Substring(0, 1));
								if (!textAdjuster3.IsCharacterALetterInEnglish(0) && !textAdjuster3.IsCharacterForeignLetter(0) && !textAdjuster3.IsCharacterNumeric(0))
								{
									flag4 = true;
									text2 = EmbeddedStrings.GetString(-1637622185);
								}
							}
						}
						string replaceStripped = string.Empty;
						string findStripped = string.Empty;
						// Identical find and replace texts are always refused; otherwise each type
						// below applies its own rule.
						if (strFindWord != strReplaceWord)
						{
							switch (testType)
							{
							// Types 1 to 4 check three marker strings, called first, second and
							// third here, in the combined text. Types 1, 2 and 3 need the first
							// marker, type 3 also needs the second, and neither text may have the
							// first marker at its final index. Type 4 needs the second and third
							// markers, and neither text may have the second marker at its final
							// index.
							case 1:
							case 2:
							case 3:
							case 4:
								if (testType != 4)
								{
									if ((strFindWord + strReplaceWord).IndexOf(EmbeddedStrings.GetString(-1637662765)) == -1)
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637622169);
									}
									else if ((strFindWord + strReplaceWord).IndexOf(EmbeddedStrings.GetString(-1637642452)) == -1 && testType == 3)
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637622229);
									}
									if (strFindWord.LastIndexOf(EmbeddedStrings.GetString(-1637662765)) == strFindWord.Length - 1 || strReplaceWord.LastIndexOf(EmbeddedStrings.GetString(-1637662765)) == strReplaceWord.Length - 1)
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637622375);
									}
								}
								else
								{
									if ((strFindWord + strReplaceWord).IndexOf(EmbeddedStrings.GetString(-1637642452)) == -1)
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637622229);
									}
									else if ((strFindWord + strReplaceWord).IndexOf(EmbeddedStrings.GetString(-1637660278)) == -1)
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637622456);
									}
									if (strFindWord.LastIndexOf(EmbeddedStrings.GetString(-1637642452)) == strFindWord.Length - 1 || strReplaceWord.LastIndexOf(EmbeddedStrings.GetString(-1637642452)) == strReplaceWord.Length - 1)
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637622467);
									}
								}
								// With all three markers removed, find and replace must be the
								// same text ignoring case: foo+first+bar and Foo+first+Bar both
								// reduce to foobar and pass. After that, types 1 and 4 must
								// contain the third marker, while types 2 and 3 must not.
								findStripped = strFindWord.Replace(EmbeddedStrings.GetString(-1637662765), string.Empty);
								replaceStripped = strReplaceWord.Replace(EmbeddedStrings.GetString(-1637662765), string.Empty);
								findStripped = findStripped.Replace(EmbeddedStrings.GetString(-1637660278), string.Empty);
								replaceStripped = replaceStripped.Replace(EmbeddedStrings.GetString(-1637660278), string.Empty);
								findStripped = findStripped.Replace(EmbeddedStrings.GetString(-1637642452), string.Empty);
								replaceStripped = replaceStripped.Replace(EmbeddedStrings.GetString(-1637642452), string.Empty);
								if (!flag4)
								{
									if (findStripped.ToUpper() != replaceStripped.ToUpper())
									{
										flag4 = true;
										if (testType == 1 || testType == 2)
										{
											text2 = EmbeddedStrings.GetString(-1637622546);
										}
										else
										{
											text2 = EmbeddedStrings.GetString(-1637622718);
										}
									}
								}
								if (!flag4)
								{
									if (testType == 1 || testType == 4)
									{
										if ((strFindWord + strReplaceWord).IndexOf(EmbeddedStrings.GetString(-1637660278)) == -1)
										{
											flag4 = true;
											if (testType == 1)
											{
												text2 = EmbeddedStrings.GetString(-1637622748);
											}
											else
											{
												text2 = EmbeddedStrings.GetString(-1637622856);
											}
										}
									}
									else
									{
										if ((strFindWord + strReplaceWord).IndexOf(EmbeddedStrings.GetString(-1637660278)) > -1)
										{
											flag4 = true;
											if (testType == 2)
											{
												text2 = EmbeddedStrings.GetString(-1637622987);
											}
											else
											{
												text2 = EmbeddedStrings.GetString(-1637623154);
											}
										}
									}
								}
								break;
							// For type 12, with one marker removed, applying RemoveAccents to the
							// accented side must give exactly the other side. If neither side has
							// accents, the entry is refused.
							case 12:
							{
								findStripped = strFindWord.Replace(EmbeddedStrings.GetString(-1637675063), string.Empty);
								replaceStripped = strReplaceWord.Replace(EmbeddedStrings.GetString(-1637675063), string.Empty);
								TextAdjuster textAdjuster4 = new TextAdjuster(findStripped);
								if (textAdjuster4.TestForAccents())
								{
									string value = textAdjuster4.RemoveAccents();
									if (replaceStripped != value)
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637623269) + value + EmbeddedStrings.GetString(-1637648473);
									}
								}
								else
								{
									textAdjuster4 = new TextAdjuster(replaceStripped);
									if (textAdjuster4.TestForAccents())
									{
										string value2 = textAdjuster4.RemoveAccents();
										if (findStripped != value2)
										{
											flag4 = true;
											text2 = EmbeddedStrings.GetString(-1637623260) + value2 + EmbeddedStrings.GetString(-1637648473);
										}
									}
									else
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637623354);
									}
								}
								break;
							}
							// Types 6 and 35 allow a find text that differs from the replacement
							// only in letter case, so email for Email passes while e-mail for
							// email is refused.
							case 6:
							case 35:
								if (!string.IsNullOrEmpty(strFindWord))
								{
									if (strFindWord.ToUpper() != strReplaceWord.ToUpper())
									{
										flag4 = true;
										text2 = EmbeddedStrings.GetString(-1637623527);
									}
								}
								break;
							// For type 21, after one marker is removed from both texts, find and
							// replace must match ignoring case.
							case 21:
								findStripped = strFindWord.Replace(EmbeddedStrings.GetString(-1637675063), string.Empty);
								replaceStripped = strReplaceWord.Replace(EmbeddedStrings.GetString(-1637675063), string.Empty);
								if (findStripped.ToUpper() != replaceStripped.ToUpper())
								{
									flag4 = true;
									text2 = EmbeddedStrings.GetString(-1637623363);
								}
								break;
							}
						}
						else
						{
							flag4 = true;
							text2 = EmbeddedStrings.GetString(-1637623572);
						}
					}
				}
			}
			else
			{
				// Any wildcard found leads to a rejection with its own message.
				flag3 = true;
				text2 = EmbeddedStrings.GetString(-1637623638);
			}
			// The message shown is the one set last, so when several rules fail only the later one
			// is reported.
			if (flag || flag2 || flag3 || flag4)
			{
				result = false;
				if (displayWarning)
				{
					if (!suppressWarnings)
					{
						MessageBox.Show(text2);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Validates a cell only after it has been edited, and cancels the change when VerifyEntry
		/// fails, which keeps the user in the cell. blnLoaded is cleared either way, so moving
		/// between unedited cells does not validate anything.
		/// </summary>
		private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (blnLoaded)
			{
				if (!VerifyEntry(sender))
				{
					e.Cancel = true;
				}
				blnLoaded = false;
			}
		}

		/// <summary>
		/// Marks that an edit began, so that the next CellValidating checks it; the specific grid
		/// has its own handler that does the same.
		/// </summary>
		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			blnLoaded = true;
		}

		private void SpecificGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			blnLoaded = true;
		}

		/// <summary>
		/// Closes with DialogResult OK without writing any table, so unsaved edits are discarded.
		/// </summary>
		private void CloseButton_Click(object sender, EventArgs e)
		{
			connection.Close();
			connection.Dispose();
			base.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Opens a help file beside the running assembly at a fixed topic, after unescaping the
		/// assembly's CodeBase URI into a file path. A failure is treated like any other error and
		/// closes the editor.
		/// </summary>
		private void HelpButton_Click(object sender, EventArgs e)
		{
			try
			{
				string assemblyFolder = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
				string helpFile = Path.Combine(assemblyFolder, EmbeddedStrings.GetString(-1637674895));
				Help.ShowHelp(this, helpFile, HelpNavigator.TopicId, EmbeddedStrings.GetString(-1637623703));
			}
			catch (Exception ex)
			{
				HitError = true;
				loggerService.LogDebug(ex);
				Close();
			}
		}

		/// <summary>
		/// Points the current* aliases at editMode's controls and table. The test, find and replace
		/// combos, buttons, grid and table are reset to null first, so a mode that lacks one leaves
		/// it null. The find and replace boxes are not reset: the replacement tab has no replace
		/// box, and the compound and options tabs have neither box, so those modes keep the
		/// previous mode's boxes. ExactPhraseComments sets only the table.
		/// </summary>
		private void ComboBoxTestType(Test.EditorMode editMode)
		{
			currentTestCombo = null;
			currentFindCombo = null;
			currentReplaceCombo = null;
			currentAddButton = null;
			currentRemoveButton = null;
			currentGrid = null;
			currentTable = null;
			switch (editMode)
			{
			case Test.EditorMode.AdvancedOptions:
				currentTestCombo = advancedTestCombo;
				currentFindBox = (TextBox)advancedFindBox;
				currentReplaceBox = (TextBox)advancedReplaceBox;
				currentAddButton = advancedAddButton;
				currentRemoveButton = advancedRemoveButton;
				currentGrid = advancedGrid;
				currentTable = advancedOptionsTable;
				break;
			case Test.EditorMode.CompoundStandardPair:
				currentTestCombo = compoundTestCombo;
				currentReplaceCombo = compoundReplaceCombo;
				currentFindCombo = compoundFindCombo;
				currentAddButton = compoundAddButton;
				currentRemoveButton = compoundRemoveButton;
				currentGrid = compoundGrid;
				currentTable = compoundPairTable;
				break;
			case Test.EditorMode.StandardStyle:
				currentTestCombo = standardTestCombo;
				currentFindBox = (TextBox)standardFindBox;
				currentReplaceBox = (TextBox)standardReplaceBox;
				currentAddButton = standardAddButton;
				currentRemoveButton = standardRemoveButton;
				currentGrid = standardGrid;
				currentTable = standardStyleTable;
				break;
			case Test.EditorMode.ReplacementDictionaryEditor:
				currentTestCombo = replacementTestCombo;
				currentFindBox = (TextBox)replacementFindBox;
				currentAddButton = replacementAddButton;
				currentRemoveButton = replacementRemoveButton;
				currentGrid = replacementGrid;
				currentTable = replacementDictionaryTable;
				break;
			case Test.EditorMode.AlternateStyle:
				currentReplaceCombo = alternateReplaceCombo;
				currentFindBox = (TextBox)alternateFindBox;
				currentAddButton = alternateAddButton;
				currentRemoveButton = alternateRemoveButton;
				currentGrid = alternateGrid;
				currentTable = alternateStyleTable;
				break;
			case Test.EditorMode.SpecificDictionaryEditor:
				currentReplaceCombo = specificReplaceCombo;
				currentFindBox = (TextBox)specificFindBox;
				currentAddButton = specificAddButton;
				currentRemoveButton = specificRemoveButton;
				currentGrid = specificGrid;
				currentTable = specificDictionaryTable;
				break;
			case Test.EditorMode.AlternateMirrorStyle:
				currentReplaceCombo = mirrorReplaceCombo;
				currentFindBox = (TextBox)mirrorFindBox;
				currentAddButton = mirrorAddButton;
				currentRemoveButton = mirrorRemoveButton;
				currentGrid = mirrorGrid;
				currentTable = alternateMirrorTable;
				break;
			case Test.EditorMode.ExactPhraseComments:
				currentTable = exactPhraseCommentsTable;
				break;
			}
		}

		/// <summary>
		/// Writes currentTable back into editMode's table field. AddData needs this because each
		/// table is created after ComboBoxTestType copied the field, which was still null at that
		/// point.
		/// </summary>
		private void RouteTable(Test.EditorMode editMode)
		{
			switch (editMode)
			{
			case Test.EditorMode.AdvancedOptions:
				advancedOptionsTable = currentTable;
				break;
			case Test.EditorMode.CompoundStandardPair:
				compoundPairTable = currentTable;
				break;
			case Test.EditorMode.StandardStyle:
				standardStyleTable = currentTable;
				break;
			case Test.EditorMode.ReplacementDictionaryEditor:
				replacementDictionaryTable = currentTable;
				break;
			case Test.EditorMode.AlternateStyle:
				alternateStyleTable = currentTable;
				break;
			case Test.EditorMode.SpecificDictionaryEditor:
				specificDictionaryTable = currentTable;
				break;
			case Test.EditorMode.AlternateMirrorStyle:
				alternateMirrorTable = currentTable;
				break;
			case Test.EditorMode.ExactPhraseComments:
				exactPhraseCommentsTable = currentTable;
				break;
			}
		}

		/// <summary>
		/// Maps the selected tab index to an editor mode, following the order in which the designer
		/// added the tabs, and then repoints the aliases. Tabs 3 to 5 have no test combo, so
		/// selectedTestName is fixed to the display name of their single test. The other tabs with
		/// a test combo take its current text, and the options tab leaves selectedTestName
		/// unchanged.
		/// </summary>
		private void ModeChanged(object sender, EventArgs e)
		{
			if (editorTabs.SelectedIndex == 0)
			{
				currentEditMode = Test.EditorMode.StandardStyle;
			}
			else if (editorTabs.SelectedIndex == 1)
			{
				currentEditMode = Test.EditorMode.ReplacementDictionaryEditor;
			}
			else if (editorTabs.SelectedIndex == 2)
			{
				currentEditMode = Test.EditorMode.CompoundStandardPair;
			}
			else if (editorTabs.SelectedIndex == 3)
			{
				currentEditMode = Test.EditorMode.AlternateStyle;
				Test test = new Test(loggerService, TestTypes.StyleAlternate, TestRunTypes.Fixes, string.Empty);
				selectedTestName = test.TestType.DisplayName;
			}
			else if (editorTabs.SelectedIndex == 4)
			{
				currentEditMode = Test.EditorMode.SpecificDictionaryEditor;
				Test test2 = new Test(loggerService, TestTypes.StyleSpecific, TestRunTypes.Fixes, string.Empty);
				selectedTestName = test2.TestType.DisplayName;
			}
			else if (editorTabs.SelectedIndex == 5)
			{
				currentEditMode = Test.EditorMode.AlternateMirrorStyle;
				Test test3 = new Test(loggerService, TestTypes.NoMirrorStyle, TestRunTypes.Fixes, string.Empty);
				selectedTestName = test3.TestType.DisplayName;
			}
			else if (editorTabs.SelectedIndex == 6)
			{
				currentEditMode = Test.EditorMode.AdvancedOptions;
			}
			else if (editorTabs.SelectedIndex == 7)
			{
				currentEditMode = Test.EditorMode.ExactPhraseComments;
			}
			ComboBoxTestType(currentEditMode);
			if (currentEditMode == Test.EditorMode.ReplacementDictionaryEditor || currentEditMode == Test.EditorMode.StandardStyle || currentEditMode == Test.EditorMode.CompoundStandardPair || currentEditMode == Test.EditorMode.AdvancedOptions)
			{
				selectedTestName = currentTestCombo.Text;
			}
		}

		/// <summary>
		/// Appends the wildcard character for the chosen menu item to the advanced find or replace
		/// box, as insertIntoReplaceBox selects. Setting the menu back to item 25 re-enters this
		/// handler once more for that item when the index was different.
		/// </summary>
		private void InsertWildcardToText(object sender, EventArgs e)
		{
			TextAdjuster textAdjuster = new TextAdjuster(string.Empty);
			string text = textAdjuster.returnWildcardCharacter((WildcardOptions.WildOptions)wildcardCombo.SelectedIndex);
			if (!insertIntoReplaceBox)
			{
				advancedFindBox.Text += text;
			}
			else
			{
				advancedReplaceBox.Text += text;
			}
			wildcardCombo.SelectedIndex = 25;
		}

		/// <summary>
		/// Checks the option values before saving and returns true when they are acceptable.
		/// Proposed words must lie in 2–20, notes in 1–30 and deviations in 4–5, and only the first
		/// failing range is reported. A stored empty proposed-words value loads as 0, so saving is
		/// refused until it is raised to at least 2.
		/// </summary>
		private bool HandleInvisibleTextBoxOnClose()
		{
			bool result = false;
			if (maxProposedWordsUpDown.Value < new decimal(2) || maxProposedWordsUpDown.Value > new decimal(20))
			{
				MessageBox.Show(EmbeddedStrings.GetString(-1637623792));
				result = true;
			}
			else if (maxNotesUpDown.Value < decimal.One || maxNotesUpDown.Value > new decimal(30))
			{
				MessageBox.Show(EmbeddedStrings.GetString(-1637623828));
				result = true;
			}
			else if (maxDeviationsUpDown.Value < new decimal(4) || maxDeviationsUpDown.Value > new decimal(5))
			{
				MessageBox.Show(EmbeddedStrings.GetString(-1637624036));
				result = true;
			}
			if (!result)
			{
				// A non-empty custom dictionaries text must contain a separator with an integer on
				// each side. For a six-character text with the separator at index 2, characters
				// 0–1 and 3–5 must each parse after trimming. Text without any separator fails
				// without a message.
				if (!string.IsNullOrEmpty(customDictionariesBox.Text))
				{
					int num = customDictionariesBox.Text.IndexOf(EmbeddedStrings.GetString(-1637662765));
					if (num == -1)
					{
						result = true;
					}
					else
					{
						try
						{
							Convert.ToInt32(customDictionariesBox.Text.Substring(num + 1, customDictionariesBox.Text.Length - num - 1).Trim());
							Convert.ToInt32(customDictionariesBox.Text.Substring(0, num).Trim());
						}
						catch
						{
							result = true;
						}
						if (result)
						{
							MessageBox.Show(EmbeddedStrings.GetString(-1637624188));
						}
					}
				}
			}
			return !result;
		}

		/// <summary>
		/// Restores every options control from the values captured at load, using the same
		/// empty-value defaults as AddData (0, 0, 1 and 4). Only the controls change; the table
		/// rows are rewritten at save time.
		/// </summary>
		private void ResetOptionsButton_Click(object sender, EventArgs e)
		{
			additionalCeBox.Text = originalAdditionalCe;
			uppercaseListBox.Text = originalUppercaseList;
			additionalUsBox.Text = originalAdditionalUs;
			bool isChecked = !string.IsNullOrEmpty(originalExcludeParenthetical) && Convert.ToBoolean(originalExcludeParenthetical);
			excludeParentheticalCheckBox.Checked = isChecked;
			commentExclusionBox.Text = originalCommentExclusion;
			isChecked = !string.IsNullOrEmpty(originalUnclosedQuotations) && Convert.ToBoolean(originalUnclosedQuotations);
			unclosedQuotationsCheckBox.Checked = isChecked;
			customDictionariesBox.Text = originalCustomDictionaries;
			excludedDictionariesBox.Text = originalExcludedDictionaries;
			maxReplacementsUpDown.Value = string.IsNullOrEmpty(originalMaxReplacements) ? decimal.Zero : (decimal)Convert.ToInt32(originalMaxReplacements);
			maxProposedWordsUpDown.Value = string.IsNullOrEmpty(originalMaxProposedWords) ? decimal.Zero : (decimal)Convert.ToInt32(originalMaxProposedWords);
			maxNotesUpDown.Value = string.IsNullOrEmpty(originalMaxNotes) ? decimal.One : (decimal)Convert.ToInt32(originalMaxNotes);
			maxDeviationsUpDown.Value = string.IsNullOrEmpty(originalMaxDeviations) ? new decimal(4) : (decimal)Convert.ToInt32(originalMaxDeviations);
			isChecked = !string.IsNullOrEmpty(originalAllowEditedEntries) && Convert.ToBoolean(originalAllowEditedEntries);
			allowEditedEntriesCheckBox.Checked = isChecked;
		}

		/// <summary>
		/// A click into the advanced find or replace box chooses where the next wildcard goes.
		/// </summary>
		private void AdvancedFindBox_Click(object sender, EventArgs e)
		{
			insertIntoReplaceBox = false;
		}

		private void AdvancedReplaceBox_Click(object sender, EventArgs e)
		{
			insertIntoReplaceBox = true;
		}

		/// <summary>
		/// Each Enter handler moves focus to the active alias box when the box being entered is not
		/// itself focused.
		/// </summary>
		private void StandardFindBox_Enter(object sender, EventArgs e)
		{
			if (!standardFindBox.Focused)
			{
				currentFindBox.Focus();
			}
		}

		private void StandardReplaceBox_Enter(object sender, EventArgs e)
		{
			if (!standardReplaceBox.Focused)
			{
				currentReplaceBox.Focus();
			}
		}

		private void SpecificFindBox_Enter(object sender, EventArgs e)
		{
			if (!specificFindBox.Focused)
			{
				currentFindBox.Focus();
			}
		}

		private void ReplacementFindBox_Enter(object sender, EventArgs e)
		{
			if (!replacementFindBox.Focused)
			{
				currentFindBox.Focus();
			}
		}

		private void AlternateFindBox_Enter(object sender, EventArgs e)
		{
			if (!alternateFindBox.Focused)
			{
				currentFindBox.Focus();
			}
		}

		private void MirrorFindBox_Enter(object sender, EventArgs e)
		{
			if (!mirrorFindBox.Focused)
			{
				currentFindBox.Focus();
			}
		}

		private void AdvancedFindBox_Enter(object sender, EventArgs e)
		{
			if (!advancedFindBox.Focused)
			{
				currentFindBox.Focus();
			}
		}

		private void AdvancedReplaceBox_Enter(object sender, EventArgs e)
		{
			if (!advancedReplaceBox.Focused)
			{
				currentReplaceBox.Focus();
			}
		}

		/// <summary>
		/// Disposes the designer components and then the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the designer controls and wires their events. The order of tabs in
		/// editorTabs fixes the index-to-mode mapping in ModeChanged. Each grid sends CellClick and
		/// CellContentClick to the same handler, and only the standard grid has the KeyDown and
		/// CellEnter pair. The specific grid uses its own begin-edit handler, and the form scales
		/// by DPI.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(IxvoTro.StyleSheetEditor));
			this.matchCaseCheckBox = new System.Windows.Forms.CheckBox();
			this.matchCaseLabel = new System.Windows.Forms.Label();
			this.compoundGrid = new System.Windows.Forms.DataGridView();
			this.standardReplaceLabel = new System.Windows.Forms.Label();
			this.standardFindLabel = new System.Windows.Forms.Label();
			this.standardTestLabel = new System.Windows.Forms.Label();
			this.standardRemoveButton = new System.Windows.Forms.Button();
			this.standardAddButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.helpButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.editorTabs = new System.Windows.Forms.TabControl();
			this.standardTab = new System.Windows.Forms.TabPage();
			this.standardGrid = new System.Windows.Forms.DataGridView();
			this.standardFindBox = new ExTextBox();
			this.standardTestCombo = new ExComboBox();
			this.standardReplaceBox = new ExTextBox();
			this.replacementTab = new System.Windows.Forms.TabPage();
			this.replacementGrid = new System.Windows.Forms.DataGridView();
			this.replacementTestLabel = new System.Windows.Forms.Label();
			this.replacementAddButton = new System.Windows.Forms.Button();
			this.replacementRemoveButton = new System.Windows.Forms.Button();
			this.replacementFindLabel = new System.Windows.Forms.Label();
			this.replacementFindBox = new ExTextBox();
			this.replacementTestCombo = new ExComboBox();
			this.compoundTab = new System.Windows.Forms.TabPage();
			this.compoundRemoveButton = new System.Windows.Forms.Button();
			this.compoundTestLabel = new System.Windows.Forms.Label();
			this.compoundAddButton = new System.Windows.Forms.Button();
			this.compoundFindLabel = new System.Windows.Forms.Label();
			this.compoundReplaceLabel = new System.Windows.Forms.Label();
			this.compoundTestCombo = new ExComboBox();
			this.compoundFindCombo = new ExComboBox();
			this.compoundReplaceCombo = new ExComboBox();
			this.alternateTab = new System.Windows.Forms.TabPage();
			this.alternateGrid = new System.Windows.Forms.DataGridView();
			this.alternateAddButton = new System.Windows.Forms.Button();
			this.alternateRemoveButton = new System.Windows.Forms.Button();
			this.alternateFindLabel = new System.Windows.Forms.Label();
			this.alternateReplaceLabel = new System.Windows.Forms.Label();
			this.alternateFindBox = new ExTextBox();
			this.alternateReplaceCombo = new ExComboBox();
			this.specificTab = new System.Windows.Forms.TabPage();
			this.specificGrid = new System.Windows.Forms.DataGridView();
			this.specificAddButton = new System.Windows.Forms.Button();
			this.specificRemoveButton = new System.Windows.Forms.Button();
			this.specificFindLabel = new System.Windows.Forms.Label();
			this.specificReplaceLabel = new System.Windows.Forms.Label();
			this.specificFindBox = new ExTextBox();
			this.specificReplaceCombo = new ExComboBox();
			this.mirrorTab = new System.Windows.Forms.TabPage();
			this.mirrorGrid = new System.Windows.Forms.DataGridView();
			this.mirrorAddButton = new System.Windows.Forms.Button();
			this.mirrorRemoveButton = new System.Windows.Forms.Button();
			this.mirrorFindLabel = new System.Windows.Forms.Label();
			this.mirrorReplaceLabel = new System.Windows.Forms.Label();
			this.mirrorFindBox = new ExTextBox();
			this.mirrorReplaceCombo = new ExComboBox();
			this.advancedTab = new System.Windows.Forms.TabPage();
			this.wildcardCombo = new ExComboBox();
			this.advancedGrid = new System.Windows.Forms.DataGridView();
			this.advancedTestLabel = new System.Windows.Forms.Label();
			this.advancedAddButton = new System.Windows.Forms.Button();
			this.advancedRemoveButton = new System.Windows.Forms.Button();
			this.advancedFindLabel = new System.Windows.Forms.Label();
			this.advancedReplaceLabel = new System.Windows.Forms.Label();
			this.advancedTestCombo = new ExComboBox();
			this.advancedFindBox = new ExTextBox();
			this.advancedReplaceBox = new ExTextBox();
			this.optionsTab = new System.Windows.Forms.TabPage();
			this.generalCheckingGroup = new System.Windows.Forms.GroupBox();
			this.maxNotesUpDown = new System.Windows.Forms.NumericUpDown();
			this.maxNotesLabel = new System.Windows.Forms.Label();
			this.spellingGroup = new System.Windows.Forms.GroupBox();
			this.allowEditedEntriesCheckBox = new System.Windows.Forms.CheckBox();
			this.allowEditedEntriesLabel = new System.Windows.Forms.Label();
			this.maxDeviationsLabel = new System.Windows.Forms.Label();
			this.maxDeviationsUpDown = new System.Windows.Forms.NumericUpDown();
			this.excludedDictionariesBox = new ExTextBox();
			this.excludedDictionariesLabel = new System.Windows.Forms.Label();
			this.maxReplacementsLabel = new System.Windows.Forms.Label();
			this.maxReplacementsUpDown = new System.Windows.Forms.NumericUpDown();
			this.maxProposedWordsLabel = new System.Windows.Forms.Label();
			this.maxProposedWordsUpDown = new System.Windows.Forms.NumericUpDown();
			this.unclosedQuotationsCheckBox = new System.Windows.Forms.CheckBox();
			this.unclosedQuotationsLabel = new System.Windows.Forms.Label();
			this.customDictionariesBox = new ExTextBox();
			this.customDictionariesLabel = new System.Windows.Forms.Label();
			this.resetOptionsButton = new System.Windows.Forms.Button();
			this.commentGroup = new System.Windows.Forms.GroupBox();
			this.commentExclusionBox = new ExTextBox();
			this.commentExclusionLabel = new System.Windows.Forms.Label();
			this.generalGroup = new System.Windows.Forms.GroupBox();
			this.excludeParentheticalCheckBox = new System.Windows.Forms.CheckBox();
			this.uppercaseListBox = new ExTextBox();
			this.uppercaseListLabel = new System.Windows.Forms.Label();
			this.additionalCeBox = new ExTextBox();
			this.additionalUsBox = new ExTextBox();
			this.additionalCeLabel = new System.Windows.Forms.Label();
			this.additionalUsLabel = new System.Windows.Forms.Label();
			this.excludeParentheticalLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)this.compoundGrid).BeginInit();
			this.editorTabs.SuspendLayout();
			this.standardTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.standardGrid).BeginInit();
			this.replacementTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.replacementGrid).BeginInit();
			this.compoundTab.SuspendLayout();
			this.alternateTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.alternateGrid).BeginInit();
			this.specificTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.specificGrid).BeginInit();
			this.mirrorTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.mirrorGrid).BeginInit();
			this.advancedTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.advancedGrid).BeginInit();
			this.optionsTab.SuspendLayout();
			this.generalCheckingGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.maxNotesUpDown).BeginInit();
			this.spellingGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.maxDeviationsUpDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.maxReplacementsUpDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.maxProposedWordsUpDown).BeginInit();
			this.commentGroup.SuspendLayout();
			this.generalGroup.SuspendLayout();
			base.SuspendLayout();
			this.matchCaseCheckBox.AutoSize = true;
			this.matchCaseCheckBox.Location = new System.Drawing.Point(344, 120);
			this.matchCaseCheckBox.Margin = new System.Windows.Forms.Padding(2);
			this.matchCaseCheckBox.Name = EmbeddedStrings.GetString(-1637624314);
			this.matchCaseCheckBox.Size = new System.Drawing.Size(18, 17);
			this.matchCaseCheckBox.TabIndex = 3;
			this.matchCaseCheckBox.UseVisualStyleBackColor = true;
			this.matchCaseCheckBox.CheckedChanged += new System.EventHandler(MatchCaseCheckBox_CheckedChanged);
			this.matchCaseLabel.AutoSize = true;
			this.matchCaseLabel.Location = new System.Drawing.Point(10, 118);
			this.matchCaseLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.matchCaseLabel.Name = EmbeddedStrings.GetString(-1637624262);
			this.matchCaseLabel.Size = new System.Drawing.Size(212, 17);
			this.matchCaseLabel.TabIndex = 10;
			this.matchCaseLabel.Text = EmbeddedStrings.GetString(-1637624355);
			this.compoundGrid.AllowUserToAddRows = false;
			this.compoundGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.compoundGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.compoundGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.compoundGrid.Location = new System.Drawing.Point(1, 155);
			this.compoundGrid.Margin = new System.Windows.Forms.Padding(2);
			this.compoundGrid.MultiSelect = false;
			this.compoundGrid.Name = EmbeddedStrings.GetString(-1637624325);
			this.compoundGrid.RowTemplate.Height = 20;
			this.compoundGrid.Size = new System.Drawing.Size(966, 322);
			this.compoundGrid.TabIndex = 7;
			this.compoundGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(Grid_CellBeginEdit);
			this.compoundGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(CompoundGrid_CellClick);
			this.compoundGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(CompoundGrid_CellClick);
			this.compoundGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(Grid_CellValidating);
			this.standardReplaceLabel.AutoSize = true;
			this.standardReplaceLabel.Location = new System.Drawing.Point(10, 84);
			this.standardReplaceLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.standardReplaceLabel.Name = EmbeddedStrings.GetString(-1637624420);
			this.standardReplaceLabel.Size = new System.Drawing.Size(247, 17);
			this.standardReplaceLabel.TabIndex = 9;
			this.standardReplaceLabel.Text = EmbeddedStrings.GetString(-1637624439);
			this.standardFindLabel.AutoSize = true;
			this.standardFindLabel.Location = new System.Drawing.Point(10, 50);
			this.standardFindLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.standardFindLabel.Name = EmbeddedStrings.GetString(-1637624487);
			this.standardFindLabel.Size = new System.Drawing.Size(223, 17);
			this.standardFindLabel.TabIndex = 8;
			this.standardFindLabel.Text = EmbeddedStrings.GetString(-1637624503);
			this.standardTestLabel.AutoSize = true;
			this.standardTestLabel.Location = new System.Drawing.Point(10, 16);
			this.standardTestLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.standardTestLabel.Name = EmbeddedStrings.GetString(-1637624547);
			this.standardTestLabel.Size = new System.Drawing.Size(239, 17);
			this.standardTestLabel.TabIndex = 7;
			this.standardTestLabel.Text = EmbeddedStrings.GetString(-1637624564);
			this.standardRemoveButton.Location = new System.Drawing.Point(578, 116);
			this.standardRemoveButton.Margin = new System.Windows.Forms.Padding(2);
			this.standardRemoveButton.Name = EmbeddedStrings.GetString(-1637667070);
			this.standardRemoveButton.Size = new System.Drawing.Size(80, 30);
			this.standardRemoveButton.TabIndex = 4;
			this.standardRemoveButton.Text = EmbeddedStrings.GetString(-1637667009);
			this.standardRemoveButton.UseVisualStyleBackColor = true;
			this.standardRemoveButton.Click += new System.EventHandler(RemoveButton_Click);
			this.standardAddButton.Location = new System.Drawing.Point(664, 116);
			this.standardAddButton.Margin = new System.Windows.Forms.Padding(2);
			this.standardAddButton.Name = EmbeddedStrings.GetString(-1637624621);
			this.standardAddButton.Size = new System.Drawing.Size(80, 30);
			this.standardAddButton.TabIndex = 5;
			this.standardAddButton.Text = EmbeddedStrings.GetString(-1637651383);
			this.standardAddButton.UseVisualStyleBackColor = true;
			this.standardAddButton.Click += new System.EventHandler(AddButton_Click);
			this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.saveButton.Location = new System.Drawing.Point(865, 536);
			this.saveButton.Margin = new System.Windows.Forms.Padding(2);
			this.saveButton.Name = EmbeddedStrings.GetString(-1637624637);
			this.saveButton.Size = new System.Drawing.Size(125, 30);
			this.saveButton.TabIndex = 1;
			this.saveButton.Text = EmbeddedStrings.GetString(-1637646352);
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(SaveButton_Click);
			this.helpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.helpButton.Location = new System.Drawing.Point(731, 536);
			this.helpButton.Margin = new System.Windows.Forms.Padding(2);
			this.helpButton.Name = EmbeddedStrings.GetString(-1637667335);
			this.helpButton.Size = new System.Drawing.Size(125, 30);
			this.helpButton.TabIndex = 2;
			this.helpButton.Text = EmbeddedStrings.GetString(-1637672865);
			this.helpButton.UseVisualStyleBackColor = true;
			this.helpButton.Click += new System.EventHandler(HelpButton_Click);
			this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.closeButton.Location = new System.Drawing.Point(598, 536);
			this.closeButton.Margin = new System.Windows.Forms.Padding(2);
			this.closeButton.Name = EmbeddedStrings.GetString(-1637669866);
			this.closeButton.Size = new System.Drawing.Size(125, 30);
			this.closeButton.TabIndex = 3;
			this.closeButton.Text = EmbeddedStrings.GetString(-1637659503);
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(CloseButton_Click);
			this.editorTabs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.editorTabs.Controls.Add(this.standardTab);
			this.editorTabs.Controls.Add(this.replacementTab);
			this.editorTabs.Controls.Add(this.compoundTab);
			this.editorTabs.Controls.Add(this.alternateTab);
			this.editorTabs.Controls.Add(this.specificTab);
			this.editorTabs.Controls.Add(this.mirrorTab);
			this.editorTabs.Controls.Add(this.advancedTab);
			this.editorTabs.Controls.Add(this.optionsTab);
			this.editorTabs.Location = new System.Drawing.Point(12, 12);
			this.editorTabs.Margin = new System.Windows.Forms.Padding(2);
			this.editorTabs.Name = EmbeddedStrings.GetString(-1637624590);
			this.editorTabs.SelectedIndex = 0;
			this.editorTabs.Size = new System.Drawing.Size(981, 512);
			this.editorTabs.TabIndex = 0;
			this.editorTabs.SelectedIndexChanged += new System.EventHandler(ModeChanged);
			this.standardTab.Controls.Add(this.standardGrid);
			this.standardTab.Controls.Add(this.standardTestLabel);
			this.standardTab.Controls.Add(this.matchCaseCheckBox);
			this.standardTab.Controls.Add(this.standardAddButton);
			this.standardTab.Controls.Add(this.matchCaseLabel);
			this.standardTab.Controls.Add(this.standardRemoveButton);
			this.standardTab.Controls.Add(this.standardFindBox);
			this.standardTab.Controls.Add(this.standardTestCombo);
			this.standardTab.Controls.Add(this.standardReplaceBox);
			this.standardTab.Controls.Add(this.standardFindLabel);
			this.standardTab.Controls.Add(this.standardReplaceLabel);
			this.standardTab.Location = new System.Drawing.Point(4, 25);
			this.standardTab.Margin = new System.Windows.Forms.Padding(2);
			this.standardTab.Name = EmbeddedStrings.GetString(-1637624599);
			this.standardTab.Padding = new System.Windows.Forms.Padding(2);
			this.standardTab.Size = new System.Drawing.Size(973, 483);
			this.standardTab.TabIndex = 0;
			this.standardTab.Text = EmbeddedStrings.GetString(-1637624699);
			this.standardTab.UseVisualStyleBackColor = true;
			this.standardGrid.AllowUserToAddRows = false;
			this.standardGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.standardGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.standardGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.standardGrid.Location = new System.Drawing.Point(1, 155);
			this.standardGrid.Margin = new System.Windows.Forms.Padding(2);
			this.standardGrid.MultiSelect = false;
			this.standardGrid.Name = EmbeddedStrings.GetString(-1637624649);
			this.standardGrid.RowTemplate.Height = 20;
			this.standardGrid.Size = new System.Drawing.Size(966, 322);
			this.standardGrid.TabIndex = 6;
			this.standardGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(Grid_CellBeginEdit);
			this.standardGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(StandardGrid_CellClick);
			this.standardGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(StandardGrid_CellClick);
			this.standardGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(StandardGrid_CellEnter);
			this.standardGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(Grid_CellValidating);
			this.standardGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(StandardGrid_KeyDown);
			this.standardFindBox.BackColor = System.Drawing.SystemColors.Window;
			this.standardFindBox.BorderColor = System.Drawing.Color.DarkGray;
			this.standardFindBox.ErrorBorder = false;
			this.standardFindBox.Location = new System.Drawing.Point(344, 48);
			this.standardFindBox.Margin = new System.Windows.Forms.Padding(2);
			this.standardFindBox.MultiLine = false;
			this.standardFindBox.Name = EmbeddedStrings.GetString(-1637624658);
			this.standardFindBox.Padding = new System.Windows.Forms.Padding(5);
			this.standardFindBox.Size = new System.Drawing.Size(399, 26);
			this.standardFindBox.TabIndex = 1;
			this.standardFindBox.TextChanged += new System.EventHandler(FindBox_TextChanged);
			this.standardFindBox.Enter += new System.EventHandler(StandardFindBox_Enter);
			this.standardTestCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.standardTestCombo.FormattingEnabled = true;
			this.standardTestCombo.ItemHeight = 15;
			this.standardTestCombo.Location = new System.Drawing.Point(344, 12);
			this.standardTestCombo.Margin = new System.Windows.Forms.Padding(2);
			this.standardTestCombo.Name = EmbeddedStrings.GetString(-1637624741);
			this.standardTestCombo.Size = new System.Drawing.Size(319, 26);
			this.standardTestCombo.TabIndex = 0;
			this.standardTestCombo.SelectedIndexChanged += new System.EventHandler(StandardTestCombo_SelectedIndexChanged);
			this.standardReplaceBox.BackColor = System.Drawing.SystemColors.Window;
			this.standardReplaceBox.BorderColor = System.Drawing.Color.DarkGray;
			this.standardReplaceBox.ErrorBorder = false;
			this.standardReplaceBox.Location = new System.Drawing.Point(344, 82);
			this.standardReplaceBox.Margin = new System.Windows.Forms.Padding(2);
			this.standardReplaceBox.MultiLine = false;
			this.standardReplaceBox.Name = EmbeddedStrings.GetString(-1637624720);
			this.standardReplaceBox.Padding = new System.Windows.Forms.Padding(5);
			this.standardReplaceBox.Size = new System.Drawing.Size(399, 26);
			this.standardReplaceBox.TabIndex = 2;
			this.standardReplaceBox.TextChanged += new System.EventHandler(StandardReplaceBox_TextChanged);
			this.standardReplaceBox.Enter += new System.EventHandler(StandardReplaceBox_Enter);
			this.replacementTab.Controls.Add(this.replacementGrid);
			this.replacementTab.Controls.Add(this.replacementTestLabel);
			this.replacementTab.Controls.Add(this.replacementAddButton);
			this.replacementTab.Controls.Add(this.replacementRemoveButton);
			this.replacementTab.Controls.Add(this.replacementFindLabel);
			this.replacementTab.Controls.Add(this.replacementFindBox);
			this.replacementTab.Controls.Add(this.replacementTestCombo);
			this.replacementTab.Location = new System.Drawing.Point(4, 25);
			this.replacementTab.Margin = new System.Windows.Forms.Padding(2);
			this.replacementTab.Name = EmbeddedStrings.GetString(-1637624727);
			this.replacementTab.Padding = new System.Windows.Forms.Padding(2);
			this.replacementTab.Size = new System.Drawing.Size(973, 483);
			this.replacementTab.TabIndex = 1;
			this.replacementTab.Text = EmbeddedStrings.GetString(-1637639812);
			this.replacementTab.UseVisualStyleBackColor = true;
			this.replacementGrid.AllowUserToAddRows = false;
			this.replacementGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.replacementGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.replacementGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.replacementGrid.Location = new System.Drawing.Point(1, 155);
			this.replacementGrid.Margin = new System.Windows.Forms.Padding(2);
			this.replacementGrid.MultiSelect = false;
			this.replacementGrid.Name = EmbeddedStrings.GetString(-1637624806);
			this.replacementGrid.RowTemplate.Height = 20;
			this.replacementGrid.Size = new System.Drawing.Size(966, 322);
			this.replacementGrid.TabIndex = 4;
			this.replacementGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(Grid_CellBeginEdit);
			this.replacementGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(ReplacementGrid_CellClick);
			this.replacementGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(ReplacementGrid_CellClick);
			this.replacementGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(Grid_CellValidating);
			this.replacementTestLabel.AutoSize = true;
			this.replacementTestLabel.Location = new System.Drawing.Point(10, 16);
			this.replacementTestLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.replacementTestLabel.Name = EmbeddedStrings.GetString(-1637670049);
			this.replacementTestLabel.Size = new System.Drawing.Size(239, 17);
			this.replacementTestLabel.TabIndex = 18;
			this.replacementTestLabel.Text = EmbeddedStrings.GetString(-1637624564);
			this.replacementAddButton.Location = new System.Drawing.Point(664, 84);
			this.replacementAddButton.Margin = new System.Windows.Forms.Padding(2);
			this.replacementAddButton.Name = EmbeddedStrings.GetString(-1637624770);
			this.replacementAddButton.Size = new System.Drawing.Size(80, 30);
			this.replacementAddButton.TabIndex = 3;
			this.replacementAddButton.Text = EmbeddedStrings.GetString(-1637651383);
			this.replacementAddButton.UseVisualStyleBackColor = true;
			this.replacementAddButton.Click += new System.EventHandler(AddButton_Click);
			this.replacementRemoveButton.Location = new System.Drawing.Point(578, 84);
			this.replacementRemoveButton.Margin = new System.Windows.Forms.Padding(2);
			this.replacementRemoveButton.Name = EmbeddedStrings.GetString(-1637624879);
			this.replacementRemoveButton.Size = new System.Drawing.Size(80, 30);
			this.replacementRemoveButton.TabIndex = 2;
			this.replacementRemoveButton.Text = EmbeddedStrings.GetString(-1637667009);
			this.replacementRemoveButton.UseVisualStyleBackColor = true;
			this.replacementRemoveButton.Click += new System.EventHandler(ReplacementRemoveButton_Click);
			this.replacementFindLabel.AutoSize = true;
			this.replacementFindLabel.Location = new System.Drawing.Point(10, 50);
			this.replacementFindLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.replacementFindLabel.Name = EmbeddedStrings.GetString(-1637653153);
			this.replacementFindLabel.Size = new System.Drawing.Size(200, 17);
			this.replacementFindLabel.TabIndex = 21;
			this.replacementFindLabel.Text = EmbeddedStrings.GetString(-1637624843);
			this.replacementFindBox.BackColor = System.Drawing.SystemColors.Window;
			this.replacementFindBox.BorderColor = System.Drawing.Color.DarkGray;
			this.replacementFindBox.ErrorBorder = false;
			this.replacementFindBox.Location = new System.Drawing.Point(344, 49);
			this.replacementFindBox.Margin = new System.Windows.Forms.Padding(2);
			this.replacementFindBox.MultiLine = false;
			this.replacementFindBox.Name = EmbeddedStrings.GetString(-1637624941);
			this.replacementFindBox.Padding = new System.Windows.Forms.Padding(5);
			this.replacementFindBox.Size = new System.Drawing.Size(399, 26);
			this.replacementFindBox.TabIndex = 1;
			this.replacementFindBox.TextChanged += new System.EventHandler(ReplacementFindBox_TextChanged);
			this.replacementFindBox.Enter += new System.EventHandler(ReplacementFindBox_Enter);
			this.replacementTestCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.replacementTestCombo.FormattingEnabled = true;
			this.replacementTestCombo.ItemHeight = 15;
			this.replacementTestCombo.Location = new System.Drawing.Point(344, 12);
			this.replacementTestCombo.Margin = new System.Windows.Forms.Padding(2);
			this.replacementTestCombo.Name = EmbeddedStrings.GetString(-1637624949);
			this.replacementTestCombo.Size = new System.Drawing.Size(319, 26);
			this.replacementTestCombo.TabIndex = 0;
			this.replacementTestCombo.SelectedIndexChanged += new System.EventHandler(ReplacementTestCombo_SelectedIndexChanged);
			this.compoundTab.Controls.Add(this.compoundGrid);
			this.compoundTab.Controls.Add(this.compoundRemoveButton);
			this.compoundTab.Controls.Add(this.compoundTestLabel);
			this.compoundTab.Controls.Add(this.compoundAddButton);
			this.compoundTab.Controls.Add(this.compoundFindLabel);
			this.compoundTab.Controls.Add(this.compoundReplaceLabel);
			this.compoundTab.Controls.Add(this.compoundTestCombo);
			this.compoundTab.Controls.Add(this.compoundFindCombo);
			this.compoundTab.Controls.Add(this.compoundReplaceCombo);
			this.compoundTab.Location = new System.Drawing.Point(4, 25);
			this.compoundTab.Margin = new System.Windows.Forms.Padding(2);
			this.compoundTab.Name = EmbeddedStrings.GetString(-1637624917);
			this.compoundTab.Padding = new System.Windows.Forms.Padding(2);
			this.compoundTab.Size = new System.Drawing.Size(973, 483);
			this.compoundTab.TabIndex = 2;
			this.compoundTab.Text = EmbeddedStrings.GetString(-1637667270);
			this.compoundTab.UseVisualStyleBackColor = true;
			this.compoundRemoveButton.Location = new System.Drawing.Point(578, 116);
			this.compoundRemoveButton.Margin = new System.Windows.Forms.Padding(2);
			this.compoundRemoveButton.Name = EmbeddedStrings.GetString(-1637625019);
			this.compoundRemoveButton.Size = new System.Drawing.Size(80, 30);
			this.compoundRemoveButton.TabIndex = 23;
			this.compoundRemoveButton.Text = EmbeddedStrings.GetString(-1637624962);
			this.compoundRemoveButton.UseVisualStyleBackColor = true;
			this.compoundRemoveButton.Click += new System.EventHandler(RemoveButton_Click);
			this.compoundTestLabel.AutoSize = true;
			this.compoundTestLabel.Location = new System.Drawing.Point(10, 15);
			this.compoundTestLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.compoundTestLabel.Name = EmbeddedStrings.GetString(-1637667237);
			this.compoundTestLabel.Size = new System.Drawing.Size(239, 17);
			this.compoundTestLabel.TabIndex = 18;
			this.compoundTestLabel.Text = EmbeddedStrings.GetString(-1637624564);
			this.compoundAddButton.Location = new System.Drawing.Point(664, 116);
			this.compoundAddButton.Margin = new System.Windows.Forms.Padding(2);
			this.compoundAddButton.Name = EmbeddedStrings.GetString(-1637624990);
			this.compoundAddButton.Size = new System.Drawing.Size(80, 30);
			this.compoundAddButton.TabIndex = 20;
			this.compoundAddButton.Text = EmbeddedStrings.GetString(-1637627976);
			this.compoundAddButton.UseVisualStyleBackColor = true;
			this.compoundAddButton.Click += new System.EventHandler(AddButton_Click);
			this.compoundFindLabel.AutoSize = true;
			this.compoundFindLabel.Location = new System.Drawing.Point(10, 50);
			this.compoundFindLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.compoundFindLabel.Name = EmbeddedStrings.GetString(-1637654351);
			this.compoundFindLabel.Size = new System.Drawing.Size(147, 17);
			this.compoundFindLabel.TabIndex = 21;
			this.compoundFindLabel.Text = EmbeddedStrings.GetString(-1637625062);
			this.compoundReplaceLabel.AutoSize = true;
			this.compoundReplaceLabel.Location = new System.Drawing.Point(10, 85);
			this.compoundReplaceLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.compoundReplaceLabel.Name = EmbeddedStrings.GetString(-1637653732);
			this.compoundReplaceLabel.Size = new System.Drawing.Size(231, 17);
			this.compoundReplaceLabel.TabIndex = 22;
			this.compoundReplaceLabel.Text = EmbeddedStrings.GetString(-1637625031);
			this.compoundTestCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.compoundTestCombo.FormattingEnabled = true;
			this.compoundTestCombo.ItemHeight = 15;
			this.compoundTestCombo.Location = new System.Drawing.Point(344, 12);
			this.compoundTestCombo.Margin = new System.Windows.Forms.Padding(2);
			this.compoundTestCombo.Name = EmbeddedStrings.GetString(-1637625151);
			this.compoundTestCombo.Size = new System.Drawing.Size(319, 26);
			this.compoundTestCombo.TabIndex = 13;
			this.compoundTestCombo.SelectedIndexChanged += new System.EventHandler(CompoundTestCombo_SelectedIndexChanged);
			this.compoundFindCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.compoundFindCombo.FormattingEnabled = true;
			this.compoundFindCombo.ItemHeight = 15;
			this.compoundFindCombo.Location = new System.Drawing.Point(344, 48);
			this.compoundFindCombo.Margin = new System.Windows.Forms.Padding(2);
			this.compoundFindCombo.Name = EmbeddedStrings.GetString(-1637625114);
			this.compoundFindCombo.Size = new System.Drawing.Size(319, 26);
			this.compoundFindCombo.TabIndex = 16;
			this.compoundFindCombo.SelectedIndexChanged += new System.EventHandler(CompoundFindCombo_SelectedIndexChanged);
			this.compoundReplaceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.compoundReplaceCombo.FormattingEnabled = true;
			this.compoundReplaceCombo.ItemHeight = 15;
			this.compoundReplaceCombo.Location = new System.Drawing.Point(344, 82);
			this.compoundReplaceCombo.Margin = new System.Windows.Forms.Padding(2);
			this.compoundReplaceCombo.Name = EmbeddedStrings.GetString(-1637625185);
			this.compoundReplaceCombo.Size = new System.Drawing.Size(319, 26);
			this.compoundReplaceCombo.TabIndex = 17;
			this.compoundReplaceCombo.SelectedIndexChanged += new System.EventHandler(ReplaceCombo_SelectedIndexChanged);
			this.compoundReplaceCombo.TextChanged += new System.EventHandler(CompoundReplaceCombo_TextChanged);
			this.alternateTab.Controls.Add(this.alternateGrid);
			this.alternateTab.Controls.Add(this.alternateAddButton);
			this.alternateTab.Controls.Add(this.alternateRemoveButton);
			this.alternateTab.Controls.Add(this.alternateFindLabel);
			this.alternateTab.Controls.Add(this.alternateReplaceLabel);
			this.alternateTab.Controls.Add(this.alternateFindBox);
			this.alternateTab.Controls.Add(this.alternateReplaceCombo);
			this.alternateTab.Location = new System.Drawing.Point(4, 25);
			this.alternateTab.Margin = new System.Windows.Forms.Padding(2);
			this.alternateTab.Name = EmbeddedStrings.GetString(-1637625167);
			this.alternateTab.Size = new System.Drawing.Size(973, 483);
			this.alternateTab.TabIndex = 3;
			this.alternateTab.Text = EmbeddedStrings.GetString(-1637627802);
			this.alternateTab.UseVisualStyleBackColor = true;
			this.alternateGrid.AllowUserToAddRows = false;
			this.alternateGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.alternateGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.alternateGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.alternateGrid.Location = new System.Drawing.Point(1, 155);
			this.alternateGrid.Margin = new System.Windows.Forms.Padding(2);
			this.alternateGrid.MultiSelect = false;
			this.alternateGrid.Name = EmbeddedStrings.GetString(-1637625181);
			this.alternateGrid.RowTemplate.Height = 20;
			this.alternateGrid.Size = new System.Drawing.Size(966, 322);
			this.alternateGrid.TabIndex = 5;
			this.alternateGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(Grid_CellBeginEdit);
			this.alternateGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(AlternateGrid_CellClick);
			this.alternateGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(AlternateGrid_CellClick);
			this.alternateGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(Grid_CellValidating);
			this.alternateAddButton.Location = new System.Drawing.Point(664, 84);
			this.alternateAddButton.Margin = new System.Windows.Forms.Padding(2);
			this.alternateAddButton.Name = EmbeddedStrings.GetString(-1637625276);
			this.alternateAddButton.Size = new System.Drawing.Size(80, 30);
			this.alternateAddButton.TabIndex = 4;
			this.alternateAddButton.Text = EmbeddedStrings.GetString(-1637651383);
			this.alternateAddButton.UseVisualStyleBackColor = true;
			this.alternateAddButton.Click += new System.EventHandler(AddButton_Click);
			this.alternateRemoveButton.Location = new System.Drawing.Point(578, 84);
			this.alternateRemoveButton.Margin = new System.Windows.Forms.Padding(2);
			this.alternateRemoveButton.Name = EmbeddedStrings.GetString(-1637625220);
			this.alternateRemoveButton.Size = new System.Drawing.Size(80, 30);
			this.alternateRemoveButton.TabIndex = 3;
			this.alternateRemoveButton.Text = EmbeddedStrings.GetString(-1637624962);
			this.alternateRemoveButton.UseVisualStyleBackColor = true;
			this.alternateRemoveButton.Click += new System.EventHandler(RemoveButton_Click);
			this.alternateFindLabel.AutoSize = true;
			this.alternateFindLabel.Location = new System.Drawing.Point(10, 16);
			this.alternateFindLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.alternateFindLabel.Name = EmbeddedStrings.GetString(-1637654000);
			this.alternateFindLabel.Size = new System.Drawing.Size(219, 17);
			this.alternateFindLabel.TabIndex = 29;
			this.alternateFindLabel.Text = EmbeddedStrings.GetString(-1637625327);
			this.alternateReplaceLabel.AutoSize = true;
			this.alternateReplaceLabel.Location = new System.Drawing.Point(10, 50);
			this.alternateReplaceLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.alternateReplaceLabel.Name = EmbeddedStrings.GetString(-1637654384);
			this.alternateReplaceLabel.Size = new System.Drawing.Size(216, 17);
			this.alternateReplaceLabel.TabIndex = 30;
			this.alternateReplaceLabel.Text = EmbeddedStrings.GetString(-1637625286);
			this.alternateFindBox.BackColor = System.Drawing.SystemColors.Window;
			this.alternateFindBox.BorderColor = System.Drawing.Color.DarkGray;
			this.alternateFindBox.ErrorBorder = false;
			this.alternateFindBox.Location = new System.Drawing.Point(344, 12);
			this.alternateFindBox.Margin = new System.Windows.Forms.Padding(2);
			this.alternateFindBox.MultiLine = false;
			this.alternateFindBox.Name = EmbeddedStrings.GetString(-1637625406);
			this.alternateFindBox.Padding = new System.Windows.Forms.Padding(5);
			this.alternateFindBox.Size = new System.Drawing.Size(399, 26);
			this.alternateFindBox.TabIndex = 0;
			this.alternateFindBox.TextChanged += new System.EventHandler(FindBox_TextChanged);
			this.alternateFindBox.Enter += new System.EventHandler(AlternateFindBox_Enter);
			this.alternateReplaceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.alternateReplaceCombo.FormattingEnabled = true;
			this.alternateReplaceCombo.ItemHeight = 15;
			this.alternateReplaceCombo.Location = new System.Drawing.Point(344, 49);
			this.alternateReplaceCombo.Margin = new System.Windows.Forms.Padding(2);
			this.alternateReplaceCombo.Name = EmbeddedStrings.GetString(-1637625369);
			this.alternateReplaceCombo.Size = new System.Drawing.Size(319, 26);
			this.alternateReplaceCombo.TabIndex = 2;
			this.alternateReplaceCombo.SelectedIndexChanged += new System.EventHandler(ReplaceCombo_SelectedIndexChanged);
			this.alternateReplaceCombo.TextChanged += new System.EventHandler(AlternateReplaceCombo_TextChanged);
			this.specificTab.Controls.Add(this.specificGrid);
			this.specificTab.Controls.Add(this.specificAddButton);
			this.specificTab.Controls.Add(this.specificRemoveButton);
			this.specificTab.Controls.Add(this.specificFindLabel);
			this.specificTab.Controls.Add(this.specificReplaceLabel);
			this.specificTab.Controls.Add(this.specificFindBox);
			this.specificTab.Controls.Add(this.specificReplaceCombo);
			this.specificTab.Location = new System.Drawing.Point(4, 25);
			this.specificTab.Margin = new System.Windows.Forms.Padding(2);
			this.specificTab.Name = EmbeddedStrings.GetString(-1637625471);
			this.specificTab.Size = new System.Drawing.Size(973, 483);
			this.specificTab.TabIndex = 4;
			this.specificTab.Text = EmbeddedStrings.GetString(-1637627734);
			this.specificTab.UseVisualStyleBackColor = true;
			this.specificGrid.AllowUserToAddRows = false;
			this.specificGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.specificGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.specificGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.specificGrid.Location = new System.Drawing.Point(1, 155);
			this.specificGrid.Margin = new System.Windows.Forms.Padding(2);
			this.specificGrid.MultiSelect = false;
			this.specificGrid.Name = EmbeddedStrings.GetString(-1637625424);
			this.specificGrid.RowTemplate.Height = 20;
			this.specificGrid.Size = new System.Drawing.Size(966, 322);
			this.specificGrid.TabIndex = 5;
			this.specificGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(SpecificGrid_CellBeginEdit);
			this.specificGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(SpecificGrid_CellClick);
			this.specificGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(SpecificGrid_CellClick);
			this.specificGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(Grid_CellValidating);
			this.specificAddButton.Location = new System.Drawing.Point(664, 84);
			this.specificAddButton.Margin = new System.Windows.Forms.Padding(2);
			this.specificAddButton.Name = EmbeddedStrings.GetString(-1637625430);
			this.specificAddButton.Size = new System.Drawing.Size(80, 30);
			this.specificAddButton.TabIndex = 4;
			this.specificAddButton.Text = EmbeddedStrings.GetString(-1637651383);
			this.specificAddButton.UseVisualStyleBackColor = true;
			this.specificAddButton.Click += new System.EventHandler(AddButton_Click);
			this.specificRemoveButton.Location = new System.Drawing.Point(578, 84);
			this.specificRemoveButton.Margin = new System.Windows.Forms.Padding(2);
			this.specificRemoveButton.Name = EmbeddedStrings.GetString(-1637625533);
			this.specificRemoveButton.Size = new System.Drawing.Size(80, 30);
			this.specificRemoveButton.TabIndex = 3;
			this.specificRemoveButton.Text = EmbeddedStrings.GetString(-1637624962);
			this.specificRemoveButton.UseVisualStyleBackColor = true;
			this.specificRemoveButton.Click += new System.EventHandler(RemoveButton_Click);
			this.specificFindLabel.AutoSize = true;
			this.specificFindLabel.Location = new System.Drawing.Point(10, 16);
			this.specificFindLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.specificFindLabel.Name = EmbeddedStrings.GetString(-1637667273);
			this.specificFindLabel.Size = new System.Drawing.Size(229, 17);
			this.specificFindLabel.TabIndex = 33;
			this.specificFindLabel.Text = EmbeddedStrings.GetString(-1637625499);
			this.specificReplaceLabel.AutoSize = true;
			this.specificReplaceLabel.Location = new System.Drawing.Point(10, 51);
			this.specificReplaceLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.specificReplaceLabel.Name = EmbeddedStrings.GetString(-1637631019);
			this.specificReplaceLabel.Size = new System.Drawing.Size(147, 17);
			this.specificReplaceLabel.TabIndex = 34;
			this.specificReplaceLabel.Text = EmbeddedStrings.GetString(-1637625586);
			this.specificFindBox.BackColor = System.Drawing.SystemColors.Window;
			this.specificFindBox.BorderColor = System.Drawing.Color.DarkGray;
			this.specificFindBox.ErrorBorder = false;
			this.specificFindBox.Location = new System.Drawing.Point(344, 12);
			this.specificFindBox.Margin = new System.Windows.Forms.Padding(2);
			this.specificFindBox.MultiLine = false;
			this.specificFindBox.Name = EmbeddedStrings.GetString(-1637625565);
			this.specificFindBox.Padding = new System.Windows.Forms.Padding(5);
			this.specificFindBox.Size = new System.Drawing.Size(399, 26);
			this.specificFindBox.TabIndex = 0;
			this.specificFindBox.TextChanged += new System.EventHandler(SpecificFindBox_TextChanged);
			this.specificFindBox.Enter += new System.EventHandler(SpecificFindBox_Enter);
			this.specificReplaceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.specificReplaceCombo.FormattingEnabled = true;
			this.specificReplaceCombo.ItemHeight = 15;
			this.specificReplaceCombo.Location = new System.Drawing.Point(344, 49);
			this.specificReplaceCombo.Margin = new System.Windows.Forms.Padding(2);
			this.specificReplaceCombo.Name = EmbeddedStrings.GetString(-1637625659);
			this.specificReplaceCombo.Size = new System.Drawing.Size(319, 26);
			this.specificReplaceCombo.TabIndex = 2;
			this.specificReplaceCombo.SelectedIndexChanged += new System.EventHandler(ReplaceCombo_SelectedIndexChanged);
			this.specificReplaceCombo.TextChanged += new System.EventHandler(SpecificReplaceCombo_TextChanged);
			this.mirrorTab.Controls.Add(this.mirrorGrid);
			this.mirrorTab.Controls.Add(this.mirrorAddButton);
			this.mirrorTab.Controls.Add(this.mirrorRemoveButton);
			this.mirrorTab.Controls.Add(this.mirrorFindLabel);
			this.mirrorTab.Controls.Add(this.mirrorReplaceLabel);
			this.mirrorTab.Controls.Add(this.mirrorFindBox);
			this.mirrorTab.Controls.Add(this.mirrorReplaceCombo);
			this.mirrorTab.Location = new System.Drawing.Point(4, 25);
			this.mirrorTab.Margin = new System.Windows.Forms.Padding(2);
			this.mirrorTab.Name = EmbeddedStrings.GetString(-1637625627);
			this.mirrorTab.Size = new System.Drawing.Size(973, 483);
			this.mirrorTab.TabIndex = 7;
			this.mirrorTab.Text = EmbeddedStrings.GetString(-1637625709);
			this.mirrorTab.UseVisualStyleBackColor = true;
			this.mirrorGrid.AllowUserToAddRows = false;
			this.mirrorGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.mirrorGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.mirrorGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.mirrorGrid.Location = new System.Drawing.Point(1, 155);
			this.mirrorGrid.Margin = new System.Windows.Forms.Padding(2);
			this.mirrorGrid.MultiSelect = false;
			this.mirrorGrid.Name = EmbeddedStrings.GetString(-1637625720);
			this.mirrorGrid.RowTemplate.Height = 20;
			this.mirrorGrid.Size = new System.Drawing.Size(966, 322);
			this.mirrorGrid.TabIndex = 5;
			this.mirrorGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(Grid_CellBeginEdit);
			this.mirrorGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(MirrorGrid_CellClick);
			this.mirrorGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(MirrorGrid_CellClick);
			this.mirrorGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(Grid_CellValidating);
			this.mirrorAddButton.Location = new System.Drawing.Point(664, 84);
			this.mirrorAddButton.Margin = new System.Windows.Forms.Padding(2);
			this.mirrorAddButton.Name = EmbeddedStrings.GetString(-1637625687);
			this.mirrorAddButton.Size = new System.Drawing.Size(80, 30);
			this.mirrorAddButton.TabIndex = 4;
			this.mirrorAddButton.Text = EmbeddedStrings.GetString(-1637651383);
			this.mirrorAddButton.UseVisualStyleBackColor = true;
			this.mirrorAddButton.Click += new System.EventHandler(MirrorAddButton_Click);
			this.mirrorRemoveButton.Location = new System.Drawing.Point(578, 84);
			this.mirrorRemoveButton.Margin = new System.Windows.Forms.Padding(2);
			this.mirrorRemoveButton.Name = EmbeddedStrings.GetString(-1637625779);
			this.mirrorRemoveButton.Size = new System.Drawing.Size(80, 30);
			this.mirrorRemoveButton.TabIndex = 3;
			this.mirrorRemoveButton.Text = EmbeddedStrings.GetString(-1637624962);
			this.mirrorRemoveButton.UseVisualStyleBackColor = true;
			this.mirrorRemoveButton.Click += new System.EventHandler(RemoveButton_Click);
			this.mirrorFindLabel.AutoSize = true;
			this.mirrorFindLabel.Location = new System.Drawing.Point(10, 16);
			this.mirrorFindLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.mirrorFindLabel.Name = EmbeddedStrings.GetString(-1637625758);
			this.mirrorFindLabel.Size = new System.Drawing.Size(157, 17);
			this.mirrorFindLabel.TabIndex = 40;
			this.mirrorFindLabel.Text = EmbeddedStrings.GetString(-1637625840);
			this.mirrorReplaceLabel.AutoSize = true;
			this.mirrorReplaceLabel.Location = new System.Drawing.Point(10, 51);
			this.mirrorReplaceLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.mirrorReplaceLabel.Name = EmbeddedStrings.GetString(-1637625808);
			this.mirrorReplaceLabel.Size = new System.Drawing.Size(147, 17);
			this.mirrorReplaceLabel.TabIndex = 41;
			this.mirrorReplaceLabel.Text = EmbeddedStrings.GetString(-1637625586);
			this.mirrorFindBox.BackColor = System.Drawing.SystemColors.Window;
			this.mirrorFindBox.BorderColor = System.Drawing.Color.DarkGray;
			this.mirrorFindBox.ErrorBorder = false;
			this.mirrorFindBox.Location = new System.Drawing.Point(344, 12);
			this.mirrorFindBox.Margin = new System.Windows.Forms.Padding(2);
			this.mirrorFindBox.MultiLine = false;
			this.mirrorFindBox.Name = EmbeddedStrings.GetString(-1637625818);
			this.mirrorFindBox.Padding = new System.Windows.Forms.Padding(5);
			this.mirrorFindBox.Size = new System.Drawing.Size(399, 26);
			this.mirrorFindBox.TabIndex = 0;
			this.mirrorFindBox.TextChanged += new System.EventHandler(FindBox_TextChanged);
			this.mirrorFindBox.Enter += new System.EventHandler(MirrorFindBox_Enter);
			this.mirrorReplaceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mirrorReplaceCombo.FormattingEnabled = true;
			this.mirrorReplaceCombo.ItemHeight = 15;
			this.mirrorReplaceCombo.Location = new System.Drawing.Point(344, 49);
			this.mirrorReplaceCombo.Margin = new System.Windows.Forms.Padding(2);
			this.mirrorReplaceCombo.Name = EmbeddedStrings.GetString(-1637617721);
			this.mirrorReplaceCombo.Size = new System.Drawing.Size(319, 26);
			this.mirrorReplaceCombo.TabIndex = 2;
			this.mirrorReplaceCombo.SelectedIndexChanged += new System.EventHandler(ReplaceCombo_SelectedIndexChanged);
			this.mirrorReplaceCombo.TextChanged += new System.EventHandler(MirrorReplaceCombo_TextChanged);
			this.advancedTab.Controls.Add(this.wildcardCombo);
			this.advancedTab.Controls.Add(this.advancedGrid);
			this.advancedTab.Controls.Add(this.advancedTestLabel);
			this.advancedTab.Controls.Add(this.advancedAddButton);
			this.advancedTab.Controls.Add(this.advancedRemoveButton);
			this.advancedTab.Controls.Add(this.advancedFindLabel);
			this.advancedTab.Controls.Add(this.advancedReplaceLabel);
			this.advancedTab.Controls.Add(this.advancedTestCombo);
			this.advancedTab.Controls.Add(this.advancedFindBox);
			this.advancedTab.Controls.Add(this.advancedReplaceBox);
			this.advancedTab.Location = new System.Drawing.Point(4, 25);
			this.advancedTab.Margin = new System.Windows.Forms.Padding(2);
			this.advancedTab.Name = EmbeddedStrings.GetString(-1637617683);
			this.advancedTab.Size = new System.Drawing.Size(973, 483);
			this.advancedTab.TabIndex = 5;
			this.advancedTab.Text = EmbeddedStrings.GetString(-1637617762);
			this.advancedTab.UseVisualStyleBackColor = true;
			this.wildcardCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.wildcardCombo.FormattingEnabled = true;
			this.wildcardCombo.ItemHeight = 15;
			this.wildcardCombo.Location = new System.Drawing.Point(759, 12);
			this.wildcardCombo.Margin = new System.Windows.Forms.Padding(2);
			this.wildcardCombo.Name = EmbeddedStrings.GetString(-1637617778);
			this.wildcardCombo.Size = new System.Drawing.Size(130, 26);
			this.wildcardCombo.TabIndex = 1;
			this.wildcardCombo.SelectedIndexChanged += new System.EventHandler(InsertWildcardToText);
			this.advancedGrid.AllowUserToAddRows = false;
			this.advancedGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.advancedGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.advancedGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.advancedGrid.Location = new System.Drawing.Point(1, 155);
			this.advancedGrid.Margin = new System.Windows.Forms.Padding(2);
			this.advancedGrid.MultiSelect = false;
			this.advancedGrid.Name = EmbeddedStrings.GetString(-1637617760);
			this.advancedGrid.RowTemplate.Height = 20;
			this.advancedGrid.Size = new System.Drawing.Size(966, 322);
			this.advancedGrid.TabIndex = 6;
			this.advancedGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(Grid_CellBeginEdit);
			this.advancedGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(AdvancedGrid_CellClick);
			this.advancedGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(AdvancedGrid_CellClick);
			this.advancedGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(Grid_CellValidating);
			this.advancedTestLabel.AutoSize = true;
			this.advancedTestLabel.Location = new System.Drawing.Point(10, 86);
			this.advancedTestLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.advancedTestLabel.Name = EmbeddedStrings.GetString(-1637617852);
			this.advancedTestLabel.Size = new System.Drawing.Size(85, 17);
			this.advancedTestLabel.TabIndex = 20;
			this.advancedTestLabel.Text = EmbeddedStrings.GetString(-1637617800);
			this.advancedAddButton.Location = new System.Drawing.Point(664, 116);
			this.advancedAddButton.Margin = new System.Windows.Forms.Padding(2);
			this.advancedAddButton.Name = EmbeddedStrings.GetString(-1637617900);
			this.advancedAddButton.Size = new System.Drawing.Size(80, 30);
			this.advancedAddButton.TabIndex = 5;
			this.advancedAddButton.Text = EmbeddedStrings.GetString(-1637651383);
			this.advancedAddButton.UseVisualStyleBackColor = true;
			this.advancedAddButton.Click += new System.EventHandler(AdvancedAddButton_Click);
			this.advancedRemoveButton.Location = new System.Drawing.Point(578, 116);
			this.advancedRemoveButton.Margin = new System.Windows.Forms.Padding(2);
			this.advancedRemoveButton.Name = EmbeddedStrings.GetString(-1637617905);
			this.advancedRemoveButton.Size = new System.Drawing.Size(80, 30);
			this.advancedRemoveButton.TabIndex = 4;
			this.advancedRemoveButton.Text = EmbeddedStrings.GetString(-1637667009);
			this.advancedRemoveButton.UseVisualStyleBackColor = true;
			this.advancedRemoveButton.Click += new System.EventHandler(AdvancedRemoveButton_Click);
			this.advancedFindLabel.AutoSize = true;
			this.advancedFindLabel.Location = new System.Drawing.Point(10, 16);
			this.advancedFindLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.advancedFindLabel.Name = EmbeddedStrings.GetString(-1637617885);
			this.advancedFindLabel.Size = new System.Drawing.Size(268, 17);
			this.advancedFindLabel.TabIndex = 17;
			this.advancedFindLabel.Text = EmbeddedStrings.GetString(-1637617967);
			this.advancedReplaceLabel.AutoSize = true;
			this.advancedReplaceLabel.Location = new System.Drawing.Point(10, 51);
			this.advancedReplaceLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.advancedReplaceLabel.Name = EmbeddedStrings.GetString(-1637617950);
			this.advancedReplaceLabel.Size = new System.Drawing.Size(247, 17);
			this.advancedReplaceLabel.TabIndex = 18;
			this.advancedReplaceLabel.Text = EmbeddedStrings.GetString(-1637624439);
			this.advancedTestCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.advancedTestCombo.FormattingEnabled = true;
			this.advancedTestCombo.ItemHeight = 15;
			this.advancedTestCombo.Location = new System.Drawing.Point(344, 82);
			this.advancedTestCombo.Margin = new System.Windows.Forms.Padding(2);
			this.advancedTestCombo.Name = EmbeddedStrings.GetString(-1637618032);
			this.advancedTestCombo.Size = new System.Drawing.Size(319, 26);
			this.advancedTestCombo.TabIndex = 3;
			this.advancedTestCombo.SelectedIndexChanged += new System.EventHandler(AdvancedTestCombo_SelectedIndexChanged);
			this.advancedFindBox.BackColor = System.Drawing.SystemColors.Window;
			this.advancedFindBox.BorderColor = System.Drawing.Color.DarkGray;
			this.advancedFindBox.ErrorBorder = false;
			this.advancedFindBox.Location = new System.Drawing.Point(344, 12);
			this.advancedFindBox.Margin = new System.Windows.Forms.Padding(2);
			this.advancedFindBox.MultiLine = false;
			this.advancedFindBox.Name = EmbeddedStrings.GetString(-1637618000);
			this.advancedFindBox.Padding = new System.Windows.Forms.Padding(5);
			this.advancedFindBox.Size = new System.Drawing.Size(399, 26);
			this.advancedFindBox.TabIndex = 0;
			this.advancedFindBox.TextChanged += new System.EventHandler(FindBox_TextChanged);
			this.advancedFindBox.Click += new System.EventHandler(AdvancedFindBox_Click);
			this.advancedFindBox.Enter += new System.EventHandler(AdvancedFindBox_Enter);
			this.advancedReplaceBox.BackColor = System.Drawing.SystemColors.Window;
			this.advancedReplaceBox.BorderColor = System.Drawing.Color.DarkGray;
			this.advancedReplaceBox.ErrorBorder = false;
			this.advancedReplaceBox.Location = new System.Drawing.Point(344, 48);
			this.advancedReplaceBox.Margin = new System.Windows.Forms.Padding(2);
			this.advancedReplaceBox.MultiLine = false;
			this.advancedReplaceBox.Name = EmbeddedStrings.GetString(-1637618089);
			this.advancedReplaceBox.Padding = new System.Windows.Forms.Padding(5);
			this.advancedReplaceBox.Size = new System.Drawing.Size(399, 26);
			this.advancedReplaceBox.TabIndex = 2;
			this.advancedReplaceBox.TextChanged += new System.EventHandler(AdvancedReplaceBox_TextChanged);
			this.advancedReplaceBox.Click += new System.EventHandler(AdvancedReplaceBox_Click);
			this.advancedReplaceBox.Enter += new System.EventHandler(AdvancedReplaceBox_Enter);
			this.optionsTab.Controls.Add(this.generalCheckingGroup);
			this.optionsTab.Controls.Add(this.spellingGroup);
			this.optionsTab.Controls.Add(this.resetOptionsButton);
			this.optionsTab.Controls.Add(this.commentGroup);
			this.optionsTab.Controls.Add(this.generalGroup);
			this.optionsTab.Location = new System.Drawing.Point(4, 25);
			this.optionsTab.Margin = new System.Windows.Forms.Padding(2);
			this.optionsTab.Name = EmbeddedStrings.GetString(-1637618057);
			this.optionsTab.Padding = new System.Windows.Forms.Padding(2);
			this.optionsTab.Size = new System.Drawing.Size(973, 483);
			this.optionsTab.TabIndex = 6;
			this.optionsTab.Text = EmbeddedStrings.GetString(-1637618077);
			this.optionsTab.UseVisualStyleBackColor = true;
			this.generalCheckingGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.generalCheckingGroup.Controls.Add(this.maxNotesUpDown);
			this.generalCheckingGroup.Controls.Add(this.maxNotesLabel);
			this.generalCheckingGroup.Location = new System.Drawing.Point(6, 415);
			this.generalCheckingGroup.Margin = new System.Windows.Forms.Padding(2);
			this.generalCheckingGroup.Name = EmbeddedStrings.GetString(-1637658713);
			this.generalCheckingGroup.Padding = new System.Windows.Forms.Padding(2);
			this.generalCheckingGroup.Size = new System.Drawing.Size(812, 58);
			this.generalCheckingGroup.TabIndex = 5;
			this.generalCheckingGroup.TabStop = false;
			this.generalCheckingGroup.Text = EmbeddedStrings.GetString(-1637618147);
			this.maxNotesUpDown.Location = new System.Drawing.Point(308, 21);
			this.maxNotesUpDown.Margin = new System.Windows.Forms.Padding(2);
			this.maxNotesUpDown.Name = EmbeddedStrings.GetString(-1637618128);
			this.maxNotesUpDown.Size = new System.Drawing.Size(51, 22);
			this.maxNotesUpDown.TabIndex = 12;
			this.maxNotesLabel.AutoSize = true;
			this.maxNotesLabel.Location = new System.Drawing.Point(5, 28);
			this.maxNotesLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.maxNotesLabel.Name = EmbeddedStrings.GetString(-1637618217);
			this.maxNotesLabel.Size = new System.Drawing.Size(215, 17);
			this.maxNotesLabel.TabIndex = 4;
			this.maxNotesLabel.Text = EmbeddedStrings.GetString(-1637627563);
			this.spellingGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.spellingGroup.Controls.Add(this.allowEditedEntriesCheckBox);
			this.spellingGroup.Controls.Add(this.allowEditedEntriesLabel);
			this.spellingGroup.Controls.Add(this.maxDeviationsLabel);
			this.spellingGroup.Controls.Add(this.maxDeviationsUpDown);
			this.spellingGroup.Controls.Add(this.excludedDictionariesBox);
			this.spellingGroup.Controls.Add(this.excludedDictionariesLabel);
			this.spellingGroup.Controls.Add(this.maxReplacementsLabel);
			this.spellingGroup.Controls.Add(this.maxReplacementsUpDown);
			this.spellingGroup.Controls.Add(this.maxProposedWordsLabel);
			this.spellingGroup.Controls.Add(this.maxProposedWordsUpDown);
			this.spellingGroup.Controls.Add(this.unclosedQuotationsCheckBox);
			this.spellingGroup.Controls.Add(this.unclosedQuotationsLabel);
			this.spellingGroup.Controls.Add(this.customDictionariesBox);
			this.spellingGroup.Controls.Add(this.customDictionariesLabel);
			this.spellingGroup.Location = new System.Drawing.Point(6, 164);
			this.spellingGroup.Margin = new System.Windows.Forms.Padding(2);
			this.spellingGroup.Name = EmbeddedStrings.GetString(-1637618235);
			this.spellingGroup.Padding = new System.Windows.Forms.Padding(2);
			this.spellingGroup.Size = new System.Drawing.Size(958, 182);
			this.spellingGroup.TabIndex = 4;
			this.spellingGroup.TabStop = false;
			this.spellingGroup.Text = EmbeddedStrings.GetString(-1637618189);
			this.allowEditedEntriesCheckBox.AutoSize = true;
			this.allowEditedEntriesCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.allowEditedEntriesCheckBox.Location = new System.Drawing.Point(786, 135);
			this.allowEditedEntriesCheckBox.Margin = new System.Windows.Forms.Padding(2);
			this.allowEditedEntriesCheckBox.Name = EmbeddedStrings.GetString(-1637618196);
			this.allowEditedEntriesCheckBox.Size = new System.Drawing.Size(18, 17);
			this.allowEditedEntriesCheckBox.TabIndex = 10;
			this.allowEditedEntriesCheckBox.UseVisualStyleBackColor = true;
			this.allowEditedEntriesLabel.AutoSize = true;
			this.allowEditedEntriesLabel.Location = new System.Drawing.Point(492, 135);
			this.allowEditedEntriesLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.allowEditedEntriesLabel.Name = EmbeddedStrings.GetString(-1637618292);
			this.allowEditedEntriesLabel.Size = new System.Drawing.Size(306, 17);
			this.allowEditedEntriesLabel.TabIndex = 19;
			this.allowEditedEntriesLabel.Text = EmbeddedStrings.GetString(-1637627357);
			this.maxDeviationsLabel.AutoSize = true;
			this.maxDeviationsLabel.Location = new System.Drawing.Point(5, 150);
			this.maxDeviationsLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.maxDeviationsLabel.Name = EmbeddedStrings.GetString(-1637618254);
			this.maxDeviationsLabel.Size = new System.Drawing.Size(253, 17);
			this.maxDeviationsLabel.TabIndex = 17;
			this.maxDeviationsLabel.Text = EmbeddedStrings.GetString(-1637627399);
			this.maxDeviationsUpDown.Location = new System.Drawing.Point(306, 149);
			this.maxDeviationsUpDown.Margin = new System.Windows.Forms.Padding(2);
			this.maxDeviationsUpDown.Name = EmbeddedStrings.GetString(-1637618272);
			this.maxDeviationsUpDown.Size = new System.Drawing.Size(51, 22);
			this.maxDeviationsUpDown.TabIndex = 8;
			this.excludedDictionariesBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.excludedDictionariesBox.BackColor = System.Drawing.SystemColors.Window;
			this.excludedDictionariesBox.BorderColor = System.Drawing.Color.DarkGray;
			this.excludedDictionariesBox.ErrorBorder = false;
			this.excludedDictionariesBox.Location = new System.Drawing.Point(306, 55);
			this.excludedDictionariesBox.Margin = new System.Windows.Forms.Padding(2);
			this.excludedDictionariesBox.MultiLine = false;
			this.excludedDictionariesBox.Name = EmbeddedStrings.GetString(-1637618342);
			this.excludedDictionariesBox.Padding = new System.Windows.Forms.Padding(5);
			this.excludedDictionariesBox.Size = new System.Drawing.Size(639, 26);
			this.excludedDictionariesBox.TabIndex = 5;
			this.excludedDictionariesLabel.AutoSize = true;
			this.excludedDictionariesLabel.Location = new System.Drawing.Point(5, 59);
			this.excludedDictionariesLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.excludedDictionariesLabel.Name = EmbeddedStrings.GetString(-1637618317);
			this.excludedDictionariesLabel.Size = new System.Drawing.Size(167, 17);
			this.excludedDictionariesLabel.TabIndex = 14;
			this.excludedDictionariesLabel.Text = EmbeddedStrings.GetString(-1637627319);
			this.maxReplacementsLabel.AutoSize = true;
			this.maxReplacementsLabel.Location = new System.Drawing.Point(5, 92);
			this.maxReplacementsLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.maxReplacementsLabel.Name = EmbeddedStrings.GetString(-1637618335);
			this.maxReplacementsLabel.Size = new System.Drawing.Size(224, 17);
			this.maxReplacementsLabel.TabIndex = 13;
			this.maxReplacementsLabel.Text = EmbeddedStrings.GetString(-1637618409);
			this.maxReplacementsUpDown.Location = new System.Drawing.Point(306, 86);
			this.maxReplacementsUpDown.Margin = new System.Windows.Forms.Padding(2);
			this.maxReplacementsUpDown.Name = EmbeddedStrings.GetString(-1637618375);
			this.maxReplacementsUpDown.Size = new System.Drawing.Size(51, 22);
			this.maxReplacementsUpDown.TabIndex = 6;
			this.maxProposedWordsLabel.AutoSize = true;
			this.maxProposedWordsLabel.Location = new System.Drawing.Point(5, 121);
			this.maxProposedWordsLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.maxProposedWordsLabel.Name = EmbeddedStrings.GetString(-1637618479);
			this.maxProposedWordsLabel.Size = new System.Drawing.Size(290, 17);
			this.maxProposedWordsLabel.TabIndex = 11;
			this.maxProposedWordsLabel.Text = EmbeddedStrings.GetString(-1637618489);
			this.maxProposedWordsUpDown.Location = new System.Drawing.Point(306, 118);
			this.maxProposedWordsUpDown.Margin = new System.Windows.Forms.Padding(2);
			this.maxProposedWordsUpDown.Name = EmbeddedStrings.GetString(-1637618541);
			this.maxProposedWordsUpDown.Size = new System.Drawing.Size(51, 22);
			this.maxProposedWordsUpDown.TabIndex = 7;
			this.unclosedQuotationsCheckBox.AutoSize = true;
			this.unclosedQuotationsCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unclosedQuotationsCheckBox.Location = new System.Drawing.Point(786, 108);
			this.unclosedQuotationsCheckBox.Margin = new System.Windows.Forms.Padding(2);
			this.unclosedQuotationsCheckBox.Name = EmbeddedStrings.GetString(-1637618509);
			this.unclosedQuotationsCheckBox.Size = new System.Drawing.Size(18, 17);
			this.unclosedQuotationsCheckBox.TabIndex = 9;
			this.unclosedQuotationsCheckBox.UseVisualStyleBackColor = true;
			this.unclosedQuotationsLabel.AutoSize = true;
			this.unclosedQuotationsLabel.Location = new System.Drawing.Point(492, 109);
			this.unclosedQuotationsLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.unclosedQuotationsLabel.Name = EmbeddedStrings.GetString(-1637618602);
			this.unclosedQuotationsLabel.Size = new System.Drawing.Size(295, 17);
			this.unclosedQuotationsLabel.TabIndex = 9;
			this.unclosedQuotationsLabel.Text = EmbeddedStrings.GetString(-1637618620);
			this.customDictionariesBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.customDictionariesBox.BackColor = System.Drawing.SystemColors.Window;
			this.customDictionariesBox.BorderColor = System.Drawing.Color.DarkGray;
			this.customDictionariesBox.ErrorBorder = false;
			this.customDictionariesBox.Location = new System.Drawing.Point(306, 22);
			this.customDictionariesBox.Margin = new System.Windows.Forms.Padding(2);
			this.customDictionariesBox.MultiLine = false;
			this.customDictionariesBox.Name = EmbeddedStrings.GetString(-1637618672);
			this.customDictionariesBox.Padding = new System.Windows.Forms.Padding(5);
			this.customDictionariesBox.Size = new System.Drawing.Size(639, 26);
			this.customDictionariesBox.TabIndex = 4;
			this.customDictionariesLabel.AutoSize = true;
			this.customDictionariesLabel.Location = new System.Drawing.Point(5, 29);
			this.customDictionariesLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.customDictionariesLabel.Name = EmbeddedStrings.GetString(-1637618676);
			this.customDictionariesLabel.Size = new System.Drawing.Size(243, 17);
			this.customDictionariesLabel.TabIndex = 4;
			this.customDictionariesLabel.Text = EmbeddedStrings.GetString(-1637618638);
			this.resetOptionsButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.resetOptionsButton.Location = new System.Drawing.Point(840, 435);
			this.resetOptionsButton.Margin = new System.Windows.Forms.Padding(2);
			this.resetOptionsButton.Name = EmbeddedStrings.GetString(-1637618746);
			this.resetOptionsButton.Size = new System.Drawing.Size(111, 30);
			this.resetOptionsButton.TabIndex = 13;
			this.resetOptionsButton.Text = EmbeddedStrings.GetString(-1637624962);
			this.resetOptionsButton.UseVisualStyleBackColor = true;
			this.resetOptionsButton.Click += new System.EventHandler(ResetOptionsButton_Click);
			this.commentGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.commentGroup.Controls.Add(this.commentExclusionBox);
			this.commentGroup.Controls.Add(this.commentExclusionLabel);
			this.commentGroup.Location = new System.Drawing.Point(6, 351);
			this.commentGroup.Margin = new System.Windows.Forms.Padding(2);
			this.commentGroup.Name = EmbeddedStrings.GetString(-1637670164);
			this.commentGroup.Padding = new System.Windows.Forms.Padding(2);
			this.commentGroup.Size = new System.Drawing.Size(958, 58);
			this.commentGroup.TabIndex = 1;
			this.commentGroup.TabStop = false;
			this.commentGroup.Text = EmbeddedStrings.GetString(-1637618704);
			this.commentExclusionBox.BackColor = System.Drawing.SystemColors.Window;
			this.commentExclusionBox.BorderColor = System.Drawing.Color.DarkGray;
			this.commentExclusionBox.ErrorBorder = false;
			this.commentExclusionBox.Location = new System.Drawing.Point(306, 20);
			this.commentExclusionBox.Margin = new System.Windows.Forms.Padding(2);
			this.commentExclusionBox.MultiLine = false;
			this.commentExclusionBox.Name = EmbeddedStrings.GetString(-1637618795);
			this.commentExclusionBox.Padding = new System.Windows.Forms.Padding(5);
			this.commentExclusionBox.Size = new System.Drawing.Size(639, 26);
			this.commentExclusionBox.TabIndex = 11;
			this.commentExclusionLabel.AutoSize = true;
			this.commentExclusionLabel.Location = new System.Drawing.Point(5, 25);
			this.commentExclusionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.commentExclusionLabel.Name = EmbeddedStrings.GetString(-1637618764);
			this.commentExclusionLabel.Size = new System.Drawing.Size(281, 17);
			this.commentExclusionLabel.TabIndex = 4;
			this.commentExclusionLabel.Text = EmbeddedStrings.GetString(-1637627257);
			this.generalGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.generalGroup.Controls.Add(this.excludeParentheticalCheckBox);
			this.generalGroup.Controls.Add(this.uppercaseListBox);
			this.generalGroup.Controls.Add(this.uppercaseListLabel);
			this.generalGroup.Controls.Add(this.additionalCeBox);
			this.generalGroup.Controls.Add(this.additionalUsBox);
			this.generalGroup.Controls.Add(this.additionalCeLabel);
			this.generalGroup.Controls.Add(this.additionalUsLabel);
			this.generalGroup.Controls.Add(this.excludeParentheticalLabel);
			this.generalGroup.Location = new System.Drawing.Point(6, 10);
			this.generalGroup.Margin = new System.Windows.Forms.Padding(2);
			this.generalGroup.Name = EmbeddedStrings.GetString(-1637675252);
			this.generalGroup.Padding = new System.Windows.Forms.Padding(2);
			this.generalGroup.Size = new System.Drawing.Size(958, 149);
			this.generalGroup.TabIndex = 0;
			this.generalGroup.TabStop = false;
			this.generalGroup.Text = EmbeddedStrings.GetString(-1637618758);
			this.excludeParentheticalCheckBox.AutoSize = true;
			this.excludeParentheticalCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.excludeParentheticalCheckBox.Location = new System.Drawing.Point(306, 119);
			this.excludeParentheticalCheckBox.Margin = new System.Windows.Forms.Padding(2);
			this.excludeParentheticalCheckBox.Name = EmbeddedStrings.GetString(-1637618849);
			this.excludeParentheticalCheckBox.Size = new System.Drawing.Size(18, 17);
			this.excludeParentheticalCheckBox.TabIndex = 3;
			this.excludeParentheticalCheckBox.UseVisualStyleBackColor = true;
			this.uppercaseListBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.uppercaseListBox.BackColor = System.Drawing.SystemColors.Window;
			this.uppercaseListBox.BorderColor = System.Drawing.Color.DarkGray;
			this.uppercaseListBox.ErrorBorder = false;
			this.uppercaseListBox.Location = new System.Drawing.Point(308, 86);
			this.uppercaseListBox.Margin = new System.Windows.Forms.Padding(2);
			this.uppercaseListBox.MultiLine = false;
			this.uppercaseListBox.Name = EmbeddedStrings.GetString(-1637618847);
			this.uppercaseListBox.Padding = new System.Windows.Forms.Padding(5);
			this.uppercaseListBox.Size = new System.Drawing.Size(638, 26);
			this.uppercaseListBox.TabIndex = 2;
			this.uppercaseListLabel.AutoSize = true;
			this.uppercaseListLabel.Location = new System.Drawing.Point(4, 88);
			this.uppercaseListLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uppercaseListLabel.Name = EmbeddedStrings.GetString(-1637618917);
			this.uppercaseListLabel.Size = new System.Drawing.Size(239, 17);
			this.uppercaseListLabel.TabIndex = 4;
			this.uppercaseListLabel.Text = EmbeddedStrings.GetString(-1637627123);
			this.additionalCeBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.additionalCeBox.BackColor = System.Drawing.SystemColors.Window;
			this.additionalCeBox.BorderColor = System.Drawing.Color.DarkGray;
			this.additionalCeBox.ErrorBorder = false;
			this.additionalCeBox.Location = new System.Drawing.Point(308, 54);
			this.additionalCeBox.Margin = new System.Windows.Forms.Padding(2);
			this.additionalCeBox.MultiLine = false;
			this.additionalCeBox.Name = EmbeddedStrings.GetString(-1637618935);
			this.additionalCeBox.Padding = new System.Windows.Forms.Padding(5);
			this.additionalCeBox.Size = new System.Drawing.Size(638, 26);
			this.additionalCeBox.TabIndex = 1;
			this.additionalUsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.additionalUsBox.BackColor = System.Drawing.SystemColors.Window;
			this.additionalUsBox.BorderColor = System.Drawing.Color.DarkGray;
			this.additionalUsBox.ErrorBorder = false;
			this.additionalUsBox.Location = new System.Drawing.Point(308, 21);
			this.additionalUsBox.Margin = new System.Windows.Forms.Padding(2);
			this.additionalUsBox.MultiLine = false;
			this.additionalUsBox.Name = EmbeddedStrings.GetString(-1637618899);
			this.additionalUsBox.Padding = new System.Windows.Forms.Padding(5);
			this.additionalUsBox.Size = new System.Drawing.Size(638, 26);
			this.additionalUsBox.TabIndex = 0;
			this.additionalCeLabel.AutoSize = true;
			this.additionalCeLabel.Location = new System.Drawing.Point(4, 58);
			this.additionalCeLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.additionalCeLabel.Name = EmbeddedStrings.GetString(-1637619007);
			this.additionalCeLabel.Size = new System.Drawing.Size(181, 17);
			this.additionalCeLabel.TabIndex = 1;
			this.additionalCeLabel.Text = EmbeddedStrings.GetString(-1637627027);
			this.additionalUsLabel.AutoSize = true;
			this.additionalUsLabel.Location = new System.Drawing.Point(4, 28);
			this.additionalUsLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.additionalUsLabel.Name = EmbeddedStrings.GetString(-1637618953);
			this.additionalUsLabel.Size = new System.Drawing.Size(172, 17);
			this.additionalUsLabel.TabIndex = 0;
			this.additionalUsLabel.Text = EmbeddedStrings.GetString(-1637627177);
			this.excludeParentheticalLabel.AutoSize = true;
			this.excludeParentheticalLabel.Location = new System.Drawing.Point(4, 118);
			this.excludeParentheticalLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.excludeParentheticalLabel.Name = EmbeddedStrings.GetString(-1637618971);
			this.excludeParentheticalLabel.Size = new System.Drawing.Size(281, 17);
			this.excludeParentheticalLabel.TabIndex = 7;
			this.excludeParentheticalLabel.Text = EmbeddedStrings.GetString(-1637627145);
			base.AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.ClientSize = new System.Drawing.Size(1005, 576);
			base.Controls.Add(this.editorTabs);
			base.Controls.Add(this.closeButton);
			base.Controls.Add(this.saveButton);
			base.Controls.Add(this.helpButton);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(EmbeddedStrings.GetString(-1637675403));
			base.KeyPreview = true;
			base.Margin = new System.Windows.Forms.Padding(2);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.MinimumSize = new System.Drawing.Size(1020, 614);
			base.Name = EmbeddedStrings.GetString(-1637618965);
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = EmbeddedStrings.GetString(-1637619072);
			((System.ComponentModel.ISupportInitialize)this.compoundGrid).EndInit();
			this.editorTabs.ResumeLayout(false);
			this.standardTab.ResumeLayout(false);
			this.standardTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.standardGrid).EndInit();
			this.replacementTab.ResumeLayout(false);
			this.replacementTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.replacementGrid).EndInit();
			this.compoundTab.ResumeLayout(false);
			this.compoundTab.PerformLayout();
			this.alternateTab.ResumeLayout(false);
			this.alternateTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.alternateGrid).EndInit();
			this.specificTab.ResumeLayout(false);
			this.specificTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.specificGrid).EndInit();
			this.mirrorTab.ResumeLayout(false);
			this.mirrorTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.mirrorGrid).EndInit();
			this.advancedTab.ResumeLayout(false);
			this.advancedTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.advancedGrid).EndInit();
			this.optionsTab.ResumeLayout(false);
			this.generalCheckingGroup.ResumeLayout(false);
			this.generalCheckingGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.maxNotesUpDown).EndInit();
			this.spellingGroup.ResumeLayout(false);
			this.spellingGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.maxDeviationsUpDown).EndInit();
			((System.ComponentModel.ISupportInitialize)this.maxReplacementsUpDown).EndInit();
			((System.ComponentModel.ISupportInitialize)this.maxProposedWordsUpDown).EndInit();
			this.commentGroup.ResumeLayout(false);
			this.commentGroup.PerformLayout();
			this.generalGroup.ResumeLayout(false);
			this.generalGroup.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
