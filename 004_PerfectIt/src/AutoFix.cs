/*
 * Hosts a Word auto-fix dialog: it loads the chosen style sheet's checks from a local SQL Server
 * Compact database into a grid and, on Fix, runs a wildcard find-and-replace pass over the active
 * document. The constructor picks the current style from user preferences, then ShowStylesTable
 * reads that style's table through GetDataTable. btnFix_Click runs BasicChecks, then
 * CheckSelection, then optionally narrows the range to the selection, then hands the range,
 * bookmark sections and shared result arrays to WildcardFR. Progress events from the test and the
 * search reach oTest_UpdateForm, which scales them onto the wait form's bar. FormClosing restores
 * the Word view and search settings that CheckSelection and btnFix_Click changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Word = Microsoft.Office.Interop.Word;
using System.Data.SqlServerCe;
using System.Data;
using System.Reflection;
using ProgressODoom;
using System.Globalization;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Styles;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.Logging;
using Microsoft.Office.Interop.Word;

namespace IxvoTro
{
    public partial class AutoFix : Form
    {
        #region "constructor and variables"
        private readonly ILoggerService logger;
        public Definitions oStyles; 
        public bool readOnly;
        /// <summary>
        /// Set when loading the grid, editing a style or running a search fails; the constructor
        /// skips renaming grid headers once it is set.
        /// </summary>
        public bool blnHitError = false;

        SqlCeConnection sqlConnection;
        DataSet StyleDS;
        SqlCeDataAdapter StyleDA;
        DataTable StyleTable;

        /// <summary>
        /// Replaced by a fresh instance in the constructor and on every style change, so settings
        /// written by one instance are only seen after a later Read.
        /// </summary>
        UserPreferences oPrefs = new UserPreferences();

        public Test oTest;
        public Word.Document docTesting;
        public Word.Application WordApp;
        /// <summary>
        /// Range the search runs over; BasicChecks and btnFix_Click reset it to the whole document
        /// before it may be narrowed to the selection.
        /// </summary>
        Word.Range rngTesting;

        string strCurrentStyle = string.Empty;
 
        WaitForm wf;
        /// <summary>
        /// True while revisions are being worked around; CheckSelection sets it, and FormClosing
        /// uses it to decide whether the Word view must be restored.
        /// </summary>
        private bool blnSelectionSearch = false;
        /// <summary>
        /// Progress scaling state: setRate fills the allocation fields, AddValue accumulates into
        /// decRemainder, and ResetProgressTracking clears them before each run.
        /// </summary>
        private int intTotalUpdateProgress;
        /// <summary>
        /// Bar units the current run may use; ResetProgressTracking sets it to 50 and btnFix_Click
        /// raises it to 100 right after.
        /// </summary>
        private decimal decMaxBarProgress = 50;
        private decimal decAllocatedProgress;
        private decimal decAllocatedPerItem;
        private decimal decRemainder;

        /// <summary>
        /// Reads preferences, rebuilds the stored list of style tables when the database is to be
        /// copied, picks the current style, fills the combo and loads the grid.
        /// </summary>
        public AutoFix(ILoggerService logger)
        {
            this.logger = logger;
            oStyles = new Definitions(logger);

            this.InitializeComponent();

            string ProductName = ProgramProperties.PerfectItName(Properties.Settings.Default.Solriza);

            oPrefs = new UserPreferences();
            oPrefs.Read(false);

            bool blnCopy = false;
            string[] arrStyles = new string[1];

            // DoWeCopyDB reports through the ref flag whether the style database must be upgraded
            // and the style list rebuilt.
            oPrefs.DoWeCopyDB(logger, ref blnCopy);

            if (blnCopy == true)
            {
                logger.LogInfo("Will copy database");

                LoggerRedirect.RedirectLogger(logger);

                this.oStyles = new Definitions(logger);
                this.oStyles.CheckDatabases = true;
                this.oStyles.AutoUpgradeStyles();

                // check if Styleinfo table exists
                string[] tables = this.oStyles.GetTables(string.Empty, string.Empty);
                bool blnStyles = false;
                for (int i = 0; i <= tables.GetUpperBound(0); i++)
                {
                    if (tables[i] == "Styleinfo") blnStyles = true;
                }
                if (blnStyles == false) this.oStyles.DatabaseDo(Definitions.DataBaseAction.Create, "PerfectIt", string.Empty);

                // Tables are joined with a trailing pipe, which Substring then removes; for tables
                // A and B the stored list is "A|B".
                arrStyles = oStyles.GetTables(string.Empty, string.Empty);
                string strStyles = string.Empty;
                for (int i = 0; i <= arrStyles.GetUpperBound(0); i++)
                {
                    strStyles = strStyles + arrStyles[i] + "|";
                }
                strStyles = strStyles.Substring(0, strStyles.Length - 1);
                oPrefs.ListOfStyles = strStyles;
                oPrefs.Write();
            }

            // The pipe-separated list from preferences is the combo's source unless neither a
            // current nor a default style is set.
            arrStyles = oPrefs.ListOfStyles.Split('|');

            // Current style wins over default style; a current style that is only whitespace
            // leaves oStyles.CurrentStyle unchanged and the default is not consulted.
            if (!string.IsNullOrEmpty(oPrefs.CurrentStyle))
            {
                if (!string.IsNullOrEmpty(oPrefs.CurrentStyle.Trim())) this.oStyles.CurrentStyle = oPrefs.CurrentStyle;
            }
            else if (!string.IsNullOrEmpty(oPrefs.DefaultStyle))
            {
                if (!string.IsNullOrEmpty(oPrefs.DefaultStyle.Trim())) this.oStyles.CurrentStyle = oPrefs.DefaultStyle;
            }
            else
            {
                // With no saved style at all, the built-in style is used and the list comes from
                // the database's style names instead of preferences.
                this.oStyles.CurrentStyle = "PerfectIt";

                arrStyles = this.oStyles.GetStyleNames();
            }
          
            cboStyles.Items.Clear();

            bool blnFound = false;
            // Empty entries, such as those left by doubled pipes, are skipped; blnFound notes
            // whether the current style is among the listed ones.
            for (int i = 0; i <= arrStyles.GetUpperBound(0); i++)
            {
                if (!string.IsNullOrEmpty(arrStyles[i]))
                {
                    cboStyles.Items.Add(arrStyles[i]);
                    if (this.oStyles.CurrentStyle == arrStyles[i]) blnFound = true;
                }
            }
            // A current style missing from the list falls back to the built-in style name in the
            // combo.
            if (blnFound) cboStyles.Text = oStyles.CurrentStyle; else cboStyles.Text = "PerfectIt";

            ShowStylesTable();

            // Headers are renamed only if the grid loaded; a missing column makes the lookup fail,
            // which logs and closes the form.
            if (!blnHitError)
            {
                try
                {
                    dgStyles.Columns["Description"].HeaderText = "Check Name:";
                    dgStyles.Columns["Value"].HeaderText = "Check Enabled:";
                }
                catch (Exception businessEx)
                {
                    blnHitError = true;
                    logger.LogDebug(businessEx);
                    Close();
                }
            }
        }

        /// <summary>
        /// Loads the current style's checks into dgStyles; errors are logged as critical and set
        /// blnHitError instead of propagating, and the connection is always closed afterwards.
        /// </summary>
        private void ShowStylesTable()
        {
            try
            {
                StyleDS = new DataSet();

                // The database file sits under the user's local application data folder.
                string strSource = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string SourceFolder = Path.Combine(strSource, "Example Software Labs");
                string DBFile = Path.Combine(SourceFolder, "PerfectIt3.sdf");
                string DBPath = DBFile;

                // The file is brought to the 4.0 format before the connection opens, because the
                // connection string expects it.
                using (var dbEngine = new SqlCeEngine("Data Source=" + DBPath))
                {
                    SqlCeUpgrade.EnsureVersion40(dbEngine, DBPath);
                }

                sqlConnection = new SqlCeConnection();
                sqlConnection.ConnectionString = "Data Source=" + DBFile + ";Password=\"<database-password>\"";

                sqlConnection.Open();

                string selectStatement = string.Empty;

                // The style name is used as the table name; doubling each closing bracket keeps a
                // name containing ] inside the bracketed identifier. The filter leaves out rows
                // numbered 1 through 59.
                selectStatement = "SELECT CheckNumber, CheckType, CheckGroup, Description, [Value], CheckCouldApply, CheckToConsider, CheckWarning, CheckReview,  CheckWhatReplacing, CheckInsteadOf, CheckWhyConsistent, CheckAsWellAs, CheckExamples FROM [" + (this.oStyles.CurrentStyle ?? string.Empty).Replace("]", "]]") + "] WHERE (CheckNumber < 1 OR CheckNumber > 59)  ";

                // The table is filled while the connection is open and stays in memory after the
                // finally block closes it, so the grid binding keeps working.
                StyleTable = GetDataTable(selectStatement);

                BindingSource bindingSource1 = new BindingSource();

                bindingSource1.DataSource = StyleTable;

                dgStyles.DataSource = bindingSource1;

                // Some columns are hidden by header text; whichever branch runs, the last
                // statement makes every column read-only.
                foreach (DataGridViewColumn col in dgStyles.Columns)
                {
                    if (col.HeaderText == "Description")
                        col.ReadOnly = true;
                    else if (col.HeaderText == "Check Type")
                        col.Visible = false;
                    else if (col.HeaderText == "Group")
                        col.Visible = false;
                    else if (col.HeaderText == "CheckWarning")
                        col.Visible = false;
                    else if (col.HeaderText == "CheckReview")
                        col.Visible = false;
                    col.ReadOnly = true;
                }

                // Each visible column is set to half the grid's width, so two visible columns fill
                // it.
                int intWidth = dgStyles.Width;

                foreach (DataGridViewColumn column in dgStyles.Columns)
                {
                    if (column.Visible) column.Width = intWidth / 2;
                }

            }
            catch (Exception businessEx)
            {
                logger.LogCritical(businessEx);
                blnHitError = true;
            }
            finally
            {
                if (sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs the query on the sqlConnection field, which the caller must already have opened;
        /// StyleDA is replaced on each call.
        /// </summary>
        private DataTable GetDataTable(string selectStatement)
        {
            DataTable dataTable = new DataTable();

            StyleDA = new SqlCeDataAdapter(selectStatement, sqlConnection);

            // Fill the DataTable.
            StyleDA.Fill(dataTable);

            return dataTable;
        }
        #endregion


        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// base.WndProc runs first so m.Result holds the default hit-test code before it is
        /// inspected and overridden.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == 0x84) // WM_NCHITTEST 
            {
                var pos = m.Result.ToInt32();
                if (pos >= 10 && pos <= 17) // LEFT || RIGHT || TOP || BOTTOM || (all four combinations)
                    m.Result = (IntPtr)18; // HTBORDER: no resizing
            }
        }

        /// <summary>
        /// Returns true only when there is a document with no protection and with text, showing a
        /// message for each failing case; it also resets rngTesting to the whole document.
        /// </summary>
        private bool BasicChecks()
        {
            bool returnValue = true;

            // ActiveDocument throws when Word has no open document; the swallowed exception leaves
            // docTesting null, which leads to the NoDoc message.
            if (docTesting == null)
            {
                try
                {
                    docTesting = WordApp.ActiveDocument;
                }
                catch (Exception)
                {
                }
            }

            if (docTesting != null)
            {
                Word.WdProtectionType protection = docTesting.ProtectionType;

                // Any protection type other than none stops the run.
                if ((int)protection != -1)
                {
                    switch (protection)
                    {
                        case WdProtectionType.wdNoProtection:
                            break;
                        default:

                            returnValue = false;
                            InformationForm(Properties.Resources.DocProtection, string.Empty, false);
                            break;
                    }
                }

                if (returnValue)
                {
                    rngTesting = docTesting.Range();

                    if (rngTesting.Text.Length < 1)
                    {
                        returnValue = false;

                        // The empty-document message is suppressed when the MultiDoc setting is
                        // on, but the check still fails.
                        if (!Properties.Settings.Default.MultiDoc) InformationForm(Properties.Resources.DocNoText, string.Empty, false);
                    }
                }
            }
            else
            {

                returnValue = false;

                InformationForm(Properties.Resources.NoDoc, string.Empty, false);
            }


            return returnValue;
        }

        /// <summary>
        /// Rereads preferences, switches the style to the combo's text and reloads the grid for it.
        /// </summary>
        private void cboStyles_SelectedIndexChanged(object sender, EventArgs e)
        {
            oPrefs = new UserPreferences();
            oPrefs.Read(false);
            this.oStyles.CurrentStyle = cboStyles.Text;
            ShowStylesTable();
        }

        /// <summary>
        /// Shows the message box modally over this form and returns the button the user chose; with
        /// blnQuestion true the caller checks Yes, No and Cancel.
        /// </summary>
        private DialogResult InformationForm(String Message, String SubText, bool blnQuestion)
        {
            Msgbox message = new Msgbox(Message, SubText, blnQuestion);
            message.StartPosition = FormStartPosition.CenterParent;
            message.ShowDialog();
            return message.DialogResult;
        }

        /// <summary>
        /// Runs the auto-fix pass: checks the document, handles revisions and the selection, runs
        /// WildcardFR over the range with progress shown, then shows the report and closes, or
        /// shows the error form on failure.
        /// </summary>
        private void btnFix_Click(object sender, EventArgs e)
        {
            try
            {
                // The active document is fetched on every click so a document switched to after
                // the dialog opened is the one checked.
                docTesting = WordApp.ActiveDocument;
            }
            catch (Exception)
            {
            }

            bool returnValue = BasicChecks();

            if (returnValue)
            {
                DialogResult result;

                oPrefs.Read(false);

                // The form stays disabled for the whole run; it is re-enabled at the end of the
                // method unless the error form says not to continue.
                Enabled = false;

                // The selection's find options are saved here so FormClosing can put them back
                // after the search has changed them.
                oPrefs.StartedSearchMatchCase = WordApp.Selection.Find.MatchCase;
                oPrefs.StartedSearchMatchWild = WordApp.Selection.Find.MatchWildcards;

                rngTesting = docTesting.Range();

                // CheckSelection must run before the selection test, because it may hide revisions
                // and change what is displayed.
                CheckSelection();

                // A selection longer than two characters prompts: Yes narrows rngTesting to it, No
                // keeps the whole document, Cancel ends the run.
                if (WordApp.Selection.End - WordApp.Selection.Start > 2)
                {
                    result = InformationForm(Properties.Resources.SelectedText, Properties.Resources.DoYouWantToLimit, true);

                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        rngTesting.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                    }
                    else if (result == System.Windows.Forms.DialogResult.No)
                    {
                    }
                    else if (result == System.Windows.Forms.DialogResult.Cancel)
                        returnValue = false;
                }
            }

            if (returnValue)
            {
                String strReport = string.Empty;

                Cursor.Current = Cursors.WaitCursor;


                oTest = new Test(logger, TestTypes.Spelling, TestRunTypes.SingleFile, string.Empty);

                wf = new WaitForm(string.Empty);

                #region Progress RE-Set

                // ResetProgressTracking sets the bar maximum to 50, so raising it to 100 has to
                // come after the reset.
                ResetProgressTracking();
                decMaxBarProgress = 100;

                #endregion


                wf.Show(WinAPI.GetOwnerWindow());

                wf.AddInstruction(oTest.TestDescriptionForSelector(TestTypes.Spelling, true), "Looking for autofixable spelling issues...");
                wf.ResetProgress();

                if (!wf.Visible)
                {
                    Enabled = false;
                    wf.Show();
                }
                wf.Refresh();

                StyleResults oStyle = new StyleResults();

                this.oStyles.CheckDatabases = true;

                // The style results carry the style's find/replace and settings arrays, copied
                // only when the style object has them, plus its exclude list.
                oStyle.BespokeExists = this.oStyles.BespokeExists((int)TestTypes.Spelling);

                if (this.oStyles.arrFindReplace != null) oStyle.FindReplace = this.oStyles.arrFindReplace;
                if (this.oStyles.arrSettings != null) oStyle.Settings = this.oStyles.arrSettings;
                oStyle.Exclude = this.oStyles.strExclude;

                // Both the test and WildcardFR report progress through the same handler, so their
                // updates add up on one bar.
                oTest.UpdateForm += oTest_UpdateForm;

                SectionsOfDocument sections = new SectionsOfDocument();

                sections.StartPoint = rngTesting.Start;
                sections.EndPoint = rngTesting.End;

                int startPoint = 0, endPoint = 0;

                // Start and end bookmarks are paired in document order into arrBookmarkRanges; the
                // array is sized to the bookmark count, which bounds the number of pairs.
                if (docTesting.Bookmarks.Count > 0)
                {
                    if (sections == null) sections = new SectionsOfDocument();
                    sections.arrBookmarkRanges = new int[docTesting.Bookmarks.Count, 2];

                    int count1 = 0;

                    foreach (Bookmark item in docTesting.Bookmarks)
                    {
                        try
                        {
                            string sBookmarkName = item.Name.ToUpper();

                            int BookmarkTagLength = sBookmarkName.Length;

                            // Names are upper-cased and their first six or four characters are
                            // compared with the start and end tags from the resources.
                            if (BookmarkTagLength >= 6 && sBookmarkName.Substring(0, 6) == Properties.Resources.StartPerfectItTag)
                            {
                                startPoint = item.Start;
                            }
                            else if (BookmarkTagLength >= 4 && sBookmarkName.Substring(0, 4) == Properties.Resources.EndPerfectItTag)
                                endPoint = item.End;

                            // A pair is stored once both ends are set, then both are reset for the
                            // next pair; a bookmark at position 0 counts as unset.
                            if (startPoint > 0 && endPoint > 0)
                            {
                                sections.arrBookmarkRanges[count1, 0] = startPoint;
                                sections.arrBookmarkRanges[count1, 1] = endPoint;
                                count1 += 1;
                                startPoint = 0;
                                endPoint = 0;
                            }
                        }
                        catch (Exception) { }
                    }
                    // With no complete pair the ranges are set to null rather than left as an
                    // all-zero array.
                    if (count1 == 0) sections.arrBookmarkRanges = null;
                }

                bool ignoreErrorFromPrevious = false;
                int[] arrExpected = new int[1];
                string[,] arrStringResults = new string[1, 1];
                int[,] arrCountResults = new int[1, 1];
                Word.Range[,] arrMainMatches = new Word.Range[1, 1];

                WildcardFR findWild = new WildcardFR(logger);

                try
                {
                    findWild.UpdateForm += oTest_UpdateForm;

                    // WildcardFR receives the run's shared state and arrays; the results are read
                    // back from its properties after FindMatches, not from the locals passed in.
                    findWild.HitError = blnHitError;
                    findWild.blnSelectionSearch = blnSelectionSearch;
                    findWild.WordApp = WordApp;
                    findWild.docTesting = docTesting;
                    findWild.oStyle = oStyle;
                    findWild.arrExpected = arrExpected;
                    findWild.oPrefs = oPrefs;
                    findWild.oSections = sections;
                    findWild.arrMainMatches = arrMainMatches;
                    findWild.arrStringResults = arrStringResults;
                    findWild.arrCountResults = arrCountResults;
                    findWild.gbLngWordVer = 12;
                    findWild.docRange = rngTesting;

                    // Screen updating is off during the search; the finally block turns it back on
                    // even when the search throws.
                    WordApp.ScreenUpdating = false;

                    findWild.FindMatches(false, chkTrackTime.Checked, strCurrentStyle);
                    oTest.arrResultsCount = findWild.arrCountResults;
                    oTest.arrResultsString = findWild.arrStringResults;


                    // The report is built from the result arrays just copied onto oTest.
                    strReport += oTest.PresentResults(TestRunTypes.SingleFile, oTest, Properties.Settings.Default.Solriza, string.Empty);

                    if (wf != null) wf.Hide();
                }
                catch (Exception businessEx)
                {
                    string ErrorMsg = ErrorInfo("btnCheckAll_Click");
                    logger.LogCritical(ErrorMsg, businessEx);
                    ignoreErrorFromPrevious = true;
                }
                finally
                {
                    if (WordApp != null) WordApp.ScreenUpdating = true;
                }

                // Uses the non-short-circuit &, so both flags are read; a clean run shows the
                // report and closes the form whatever button ends the report.
                if (!findWild.HitError & !ignoreErrorFromPrevious)
                {
                    if (string.IsNullOrEmpty(strReport))
                        strReport = "No findings present in this document.";

                    // The report's table-of-contents block is hidden by adding an inline
                    // display:none style.
                    ReportDisplay reportPresent = new ReportDisplay(strReport.Replace("<div class=\"toc\">", "<div class=\"toc\" style=\"display: none\">"), "AutoFix");

                    if (reportPresent.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                    }
                    else
                    {
                    }

                    this.Close();
                }

                if (findWild.HitError)
                {
                    string ErrorMsg = ErrorInfo("AutoFix");
                    logger.LogDebug(ErrorMsg);
                    ignoreErrorFromPrevious = true;
                }

                // On failure the error form decides: if the user does not continue, the form is
                // hidden and the method returns, leaving it disabled.
                if (ignoreErrorFromPrevious)
                {
                    if (!ShowErrorFormAndContinue(logger.ToString(), true))
                    {
                        Hide();

                        if (wf != null)
                            wf.Hide();
                        return; // End Script (no continue)
                    }
                }
            }

            Enabled = true;
            if (wf != null) wf.Hide();
        }

        /// <summary>
        /// Decides from the revisions mode preference whether revisions must be hidden for the
        /// search, records the original view once, and restores it when the mode no longer needs
        /// hiding.
        /// </summary>
        private void CheckSelection()
        {
            bool blnRevised = false;

            // blnRevised records whether an earlier run in this dialog had already hidden
            // revisions.
            if (blnSelectionSearch == true)
            {
                blnRevised = true;
            }

            if (oPrefs.RevMode == UserPreferences.RevisionsMode.MakeChanges)
                blnSelectionSearch = true;
            else if (oPrefs.RevMode == UserPreferences.RevisionsMode.Appropriate)
            {
                // In the Appropriate mode, revisions hidden only when the range has revisions or
                // tracking is on.
                if (rngTesting.Revisions.Count > 0 | docTesting.TrackRevisions == true) blnSelectionSearch = true;
            }
            else if (oPrefs.RevMode == UserPreferences.RevisionsMode.Altogether)
            {
                blnSelectionSearch = false;

                // More than five revisions, or tracking on, with revisions shown prompts the user;
                // OK switches the saved mode to Appropriate and hides revisions for this run.
                if (rngTesting.Revisions.Count > 5 | docTesting.TrackRevisions == true)
                {
                    if (docTesting.ShowRevisions == true)
                    {
                        using (var confirmMessageForm = new ConfirmBox(false, Properties.Resources.ThereAreRevisionsInStartMessage1, true, "Don't show this again", false, string.Empty, string.Empty))
                        {
                            confirmMessageForm.StartPosition = FormStartPosition.CenterParent;
                            if (confirmMessageForm.ShowDialog() == DialogResult.OK)
                            {
                                oPrefs.RevMode = UserPreferences.RevisionsMode.Appropriate;
                                oPrefs.Write();
                                blnSelectionSearch = true;
                            }
                        }
                    }
                }
            }

            if (blnSelectionSearch)
            {
                // The original revision and ruler display is saved only on the first switch, so a
                // later run does not record the already hidden state as the original.
                if (blnRevised == false)
                {
                    oPrefs.StartedWithRevisions = docTesting.ShowRevisions;
                    oPrefs.StartedWithRulers = WordApp.ActiveWindow.DisplayRulers;
                }
                if (oPrefs.RevMode == UserPreferences.RevisionsMode.MakeChanges | oPrefs.StartedWithRevisions)
                {
                    if (oPrefs.RevisionsModeWarning== true)
                    {
                        using (var confirmMessageForm = new ConfirmBox(true, Properties.Resources.RevisionsModeWarning, false, "Don't show this again", false, string.Empty, string.Empty))
                        {
                            confirmMessageForm.StartPosition = FormStartPosition.CenterParent;
                            if (confirmMessageForm.ShowDialog() == DialogResult.OK)
                            {
                                // The warning is shown again next time only if the user left the
                                // stop-showing box unchecked.
                                oPrefs.RevisionsModeWarning = !confirmMessageForm.StopShowingCheckbox;
                                oPrefs.Write();
                            }
                        }
                    }
                    blnSelectionSearch = true;

                    docTesting.ShowRevisions = false;
                    WordApp.ActiveWindow.DisplayRulers = false;
                }
            }
            else if (blnRevised)
            {
                using (Msgbox showInfo = new Msgbox(Properties.Resources.StatusBarCleanup, string.Empty, false))
                {
                }

                if (oPrefs.StartedWithRevisions) docTesting.ShowRevisions = true;

                if (oPrefs.StartedWithRulers) WordApp.ActiveWindow.DisplayRulers = true;
            }
        }



        /// <summary>
        /// Builds a diagnostic block of assembly, Word, Windows, culture, document, style and
        /// revisions flag lines; any failure returns whatever was built so far.
        /// </summary>
        public string ErrorInfo(string senderString)
        {
            string errString = string.Empty;

            try
            {
                Assembly code = Assembly.GetExecutingAssembly();
                AssemblyName assemblyName = code.GetName();

                // The version is written as four dot-separated parts, for example 3.2.1.0.
                errString += "Assembly: " + assemblyName.Version.Major.ToString() + "." + assemblyName.Version.Minor.ToString() + "." + assemblyName.Version.Build.ToString() + "." + assemblyName.Version.Revision.ToString() + Environment.NewLine;

                // The Word and Windows lines each have their own try so a failure there still
                // leaves the later lines in the block.
                try
                {
                    if (WordApp != null) errString += "Word: " + Convert.ToString(WordApp.Version) + Environment.NewLine;
                }
                catch (Exception ex) {
                    logger.LogCritical("Catch 5410");
                    logger.LogCritical(ex);
                    LoggerRedirect.RedirectLogger(logger);
                }

                try
                {
                    errString += "Windows: " + Environment.OSVersion.Version.ToString() + Environment.NewLine;
                }
                catch (Exception) { 
                    logger.LogCritical("Catch 5420");
                    LoggerRedirect.RedirectLogger(logger);
                    }

                errString += "Trial version: " + Convert.ToString(59) + Environment.NewLine;
                errString += "Sender: " + senderString + Environment.NewLine;

                CultureInfo ci = CultureInfo.InstalledUICulture;
                errString += "Installed UI Culture: " + ci.Name.ToUpper() + Environment.NewLine;

                if (docTesting != null) errString += "Document: " + docTesting.Name + Environment.NewLine;

                if (oStyles != null)
                {
                    if (!string.IsNullOrEmpty(oStyles.CurrentStyle)) errString += "Style: " + oStyles.CurrentStyle + Environment.NewLine;
                }

                errString += "From system: " + blnSelectionSearch.ToString() + Environment.NewLine;
            }
            catch (Exception) { }

            return errString;
        }

        /// <summary>
        /// Reads the log file, adds diagnostics when missing, reorders and trims the text and shows
        /// it in the error form; it returns true when the user continues or when MultiDoc is set,
        /// and false otherwise.
        /// </summary>
        public bool ShowErrorFormAndContinue(string strLogText, bool blnShowContinue)
        {
            bool blnContinue = false;

            try
            {
                string filePathReal = LoggerRedirect.RedirectLogger(logger);

                StreamReader sr = new StreamReader(filePathReal);
                string log = sr.ReadToEnd();
                sr.Close();

                // A non-empty log file replaces the text passed in.
                if (!string.IsNullOrEmpty(log)) strLogText = string.Copy(log);
                
                try
                {
                    // The absence of "Word: " is used as a sign that ErrorInfo's block is not in
                    // the text yet, so it is appended once.
                    if (strLogText.IndexOf("Word: ") == -1)
                    {
                        strLogText += ErrorInfo("Not detected");
                    }
                }
                catch (Exception) { }

                if (!string.IsNullOrEmpty(strLogText))
                {
                    int startlocation = strLogText.LastIndexOf("Log File Follows>> Visit");

                    if (startlocation > 0) strLogText = strLogText.Substring(startlocation + 17, strLogText.Length - startlocation - 17);

                    // Text from "Assembly: " onward is moved to the front; "abcAssembly: x"
                    // becomes "Assembly: x", a newline, then "abc". At position 0 nothing moves.
                    int iLoc = strLogText.IndexOf("Assembly: ");

                    if (iLoc > 0)
                    {
                        string copyString = strLogText.Substring(iLoc, strLogText.Length - iLoc);
                        copyString += Environment.NewLine + strLogText.Substring(0, iLoc);

                        strLogText = string.Copy(copyString);

                        if (strLogText.IndexOf("DocSize:Trial") > -1) strLogText = "Trial" + strLogText;
                    }
                    strLogText = strLogText.Replace("Filecount117Activecount117Finalcount117", string.Empty);

                    strLogText = strLogText.Replace(" - Addin: 117", string.Empty);
                    strLogText = strLogText.Replace("117", string.Empty);

                    strLogText = strLogText.Replace("20675_Off", string.Empty);
                    strLogText = strLogText.Replace("20675_On", string.Empty);
                    strLogText = strLogText.Replace("Logging: Off", string.Empty);
                }

                // With MultiDoc set no dialog is shown and the run always continues.
                if (!Properties.Settings.Default.MultiDoc)
                {
                    using (ExceptionForm errorForm = new ExceptionForm(strLogText, blnShowContinue))
                    {
                        errorForm.StartPosition = FormStartPosition.CenterParent;
                        if (errorForm.ShowDialog() == DialogResult.OK)
                            blnContinue = true;
                        else
                            blnContinue = false;
                    }
                }
                else
                    blnContinue = true;

                if (WordApp != null) WordApp.ScreenUpdating = true;
            }
            catch (Exception)
            {
                Close();
            }

            return blnContinue;
        }

        /// <summary>
        /// Handles progress events: value advances the bar, topValue and proportionOfBar set a new
        /// rate, and the last argument adds raw units; value is applied before a rate sent in the
        /// same call.
        /// </summary>
        void oTest_UpdateForm(int value, int topValue, int proportionOfBar, int onceFormLoadedAddProgress)
        {
            if (value > 0) AddValue(value); // This calculates the right amount to progress on the progress bar by rational number estimation
            if (topValue > 0 && proportionOfBar > 0) setRate(topValue, proportionOfBar);
            if (onceFormLoadedAddProgress > 0)
            {
                addProgress(onceFormLoadedAddProgress);
            }
        }

        /// <summary>
        /// Requires wf, which only btnFix_Click creates.
        /// </summary>
        void addProgress(int progressNumber)
        {
            wf.AddToProgress(progressNumber);
        }

        /// <summary>
        /// Gives topValue items proportionOfBar percent of decMaxBarProgress; with a maximum of
        /// 100, topValue 200 and proportion 30, each item is worth 0.15 units. topValue must be
        /// non-zero.
        /// </summary>
        public void setRate(int topValue, decimal proportionOfBar)
        {
            intTotalUpdateProgress = topValue;

            decAllocatedProgress = (proportionOfBar / 100) * (decMaxBarProgress);
            decAllocatedPerItem = decAllocatedProgress / intTotalUpdateProgress;
        }

        /// <summary>
        /// Adds count items at the current rate and advances the bar only by whole units gained
        /// after rounding, keeping fractions in decRemainder. At 0.15 per item, two calls with 3
        /// move 0 to 0.45 (no step) and then to 0.90 (one step).
        /// </summary>
        public void AddValue(int count) // This causes the total to increase
        {
            // Math.Round on a decimal rounds midpoints to even, so 0.5 rounds to 0 and 1.5 to 2.
            int intValue1 = (int)Math.Round(decRemainder);

            decRemainder += count * decAllocatedPerItem;

            int intValue2 = (int)Math.Round(decRemainder);

            int intValue3 = intValue2 - intValue1;

            if (intValue3 >= 1) addProgress(intValue3);
        }

        /// <summary>
        /// Clears the accumulated fractions and rate and puts the maximum back at 50.
        /// </summary>
        public void ResetProgressTracking()
        {
            decMaxBarProgress = 50;

            decRemainder = 0;
            decAllocatedPerItem = 0;
            decAllocatedProgress = 0;
        }

        /// <summary>
        /// Puts back rulers, find options and revision display only when revisions were hidden;
        /// exceptions are swallowed so the form still closes if Word's window is gone.
        /// </summary>
        private void AutoFix_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (blnSelectionSearch)
            {
                try
                {
                    if (WordApp != null)
                    {
                        if (oPrefs.StartedWithRulers) WordApp.ActiveWindow.DisplayRulers = true;

                        if (WordApp.Selection != null)
                        {
                            WordApp.Selection.Find.MatchCase = oPrefs.StartedSearchMatchCase;
                            WordApp.Selection.Find.MatchWildcards = oPrefs.StartedSearchMatchWild;

                            if (oPrefs.StartedWithRevisions) docTesting.ShowRevisions = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoFix));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnFix = new System.Windows.Forms.Button();
            this.grpStyles = new System.Windows.Forms.GroupBox();
            this.lblStyle = new System.Windows.Forms.Label();
            this.cboStyles = new ExComboBox();
            this.dgStyles = new System.Windows.Forms.DataGridView();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lblBlurb = new System.Windows.Forms.Label();
            this.gpStyleSheets = new System.Windows.Forms.GroupBox();
            this.chkTrackTime = new System.Windows.Forms.CheckBox();
            this.grpStyles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStyles)).BeginInit();
            this.gpStyleSheets.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(184, 413);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(82, 24);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Cl&ose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(97, 413);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(2);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(82, 24);
            this.btnHelp.TabIndex = 12;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler((object Sender, EventArgs e)  =>
            {
                string strPath1 = System.IO.Path.GetDirectoryName(System.Uri.UnescapeDataString((new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase)).Path));
                string HelpPath = System.IO.Path.Combine(strPath1, "ToolTipHelp.htm");

                Help.ShowHelp(this, HelpPath, HelpNavigator.TopicId, Convert.ToString(335));
            });
            // 
            // btnFix
            // 
            this.btnFix.Location = new System.Drawing.Point(270, 413);
            this.btnFix.Margin = new System.Windows.Forms.Padding(2);
            this.btnFix.Name = "btnFix";
            this.btnFix.Size = new System.Drawing.Size(82, 24);
            this.btnFix.TabIndex = 13;
            this.btnFix.Text = "Fi&x";
            this.btnFix.UseVisualStyleBackColor = true;
            this.btnFix.Click += new System.EventHandler(this.btnFix_Click);
            // 
            // grpStyles
            // 
            this.grpStyles.Controls.Add(this.lblStyle);
            this.grpStyles.Controls.Add(this.cboStyles);
            this.grpStyles.Controls.Add(this.dgStyles);
            this.grpStyles.Location = new System.Drawing.Point(9, 94);
            this.grpStyles.Margin = new System.Windows.Forms.Padding(2);
            this.grpStyles.Name = "grpStyles";
            this.grpStyles.Padding = new System.Windows.Forms.Padding(2);
            this.grpStyles.Size = new System.Drawing.Size(344, 285);
            this.grpStyles.TabIndex = 11;
            this.grpStyles.TabStop = false;
            this.grpStyles.Text = "Style sheet";
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.Location = new System.Drawing.Point(4, 19);
            this.lblStyle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(90, 13);
            this.lblStyle.TabIndex = 17;
            this.lblStyle.Text = "Applied to this file";
            // 
            // cboStyles
            // 
            this.cboStyles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStyles.FormattingEnabled = true;
            this.cboStyles.Location = new System.Drawing.Point(123, 16);
            this.cboStyles.Margin = new System.Windows.Forms.Padding(2);
            this.cboStyles.Name = "cboStyles";
            this.cboStyles.Size = new System.Drawing.Size(217, 21);
            this.cboStyles.TabIndex = 16;
            this.cboStyles.SelectedIndexChanged += new System.EventHandler(this.cboStyles_SelectedIndexChanged);
            // 
            // dgStyles
            // 
            this.dgStyles.AllowUserToAddRows = false;
            this.dgStyles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgStyles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgStyles.Location = new System.Drawing.Point(4, 45);
            this.dgStyles.Margin = new System.Windows.Forms.Padding(2);
            this.dgStyles.MultiSelect = false;
            this.dgStyles.Name = "dgStyles";
            this.dgStyles.RowTemplate.Height = 24;
            this.dgStyles.Size = new System.Drawing.Size(336, 236);
            this.dgStyles.TabIndex = 7;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(10, 413);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(82, 24);
            this.btnEdit.TabIndex = 15;
            this.btnEdit.Text = "Edi&t";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler((object sender, EventArgs e)  =>
            {
                Test oTestEdit = new Test(logger, TestTypes.Spelling, TestRunTypes.SingleFile, string.Empty);
                oTestEdit.editMode = Test.EditorMode.EditStyle;

                try
                {
                    using (StyleSheetEditor edit = new StyleSheetEditor(oTestEdit, oStyles, logger, readOnly, strCurrentStyle))
                    {
                        if (edit.ShowDialog(WinAPI.GetOwnerWindow()) == System.Windows.Forms.DialogResult.OK)
                        {
                            ShowStylesTable();
                        }
                        blnHitError = edit.HitError;
                    }
                }
                catch (Exception businessEx)
                {
                    logger.LogDebug(businessEx);
                    blnHitError = true;
                    Close();
                }
                });
            // 
            // lblBlurb
            // 
            this.lblBlurb.Location = new System.Drawing.Point(7, 19);
            this.lblBlurb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBlurb.Name = "lblBlurb";
            this.lblBlurb.Size = new System.Drawing.Size(333, 51);
            this.lblBlurb.TabIndex = 18;
            this.lblBlurb.Text = "PerfectIt can use spell-check for Word, Outlook or MacOS.  That spell-checker is u" +
    "sed for all tests as well as the auto-fix rules here.";
            // 
            // gpStyleSheets
            // 
            this.gpStyleSheets.Controls.Add(this.lblBlurb);
            this.gpStyleSheets.Location = new System.Drawing.Point(9, 11);
            this.gpStyleSheets.Margin = new System.Windows.Forms.Padding(2);
            this.gpStyleSheets.Name = "gpStyleSheets";
            this.gpStyleSheets.Padding = new System.Windows.Forms.Padding(2);
            this.gpStyleSheets.Size = new System.Drawing.Size(344, 77);
            this.gpStyleSheets.TabIndex = 16;
            this.gpStyleSheets.TabStop = false;
            this.gpStyleSheets.Text = "AutoFix";
            // 
            // chkTrackTime
            // 
            this.chkTrackTime.AutoSize = true;
            this.chkTrackTime.Location = new System.Drawing.Point(13, 386);
            this.chkTrackTime.Margin = new System.Windows.Forms.Padding(2);
            this.chkTrackTime.Name = "chkTrackTime";
            this.chkTrackTime.Size = new System.Drawing.Size(111, 17);
            this.chkTrackTime.TabIndex = 17;
            this.chkTrackTime.Text = "Track Timing";
            this.chkTrackTime.UseVisualStyleBackColor = true;
            // 
            // AutoFix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(362, 447);
            this.Controls.Add(this.chkTrackTime);
            this.Controls.Add(this.gpStyleSheets);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnFix);
            this.Controls.Add(this.grpStyles);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoFix";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AutoFix";
            this.Deactivate += new System.EventHandler((object sender, EventArgs e) => {
            });
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoFix_FormClosing);
            this.grpStyles.ResumeLayout(false);
            this.grpStyles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStyles)).EndInit();
            this.gpStyleSheets.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private Button btnClose;
        private Button btnHelp;
        private Button btnFix;
        private GroupBox grpStyles;
        /// <summary>
        /// Its checked state is passed to FindMatches on each run.
        /// </summary>
        private System.Windows.Forms.CheckBox chkTrackTime;
        private Button btnEdit;
        private Label lblStyle;
        /// <summary>
        /// Drop-down list of style names; selecting an entry reloads the grid for that style.
        /// </summary>
        private ExComboBox cboStyles;
        /// <summary>
        /// Bound to the table from ShowStylesTable through a BindingSource; rebinding replaces the
        /// columns, so the constructor renames headers after it.
        /// </summary>
        private DataGridView dgStyles;
        private Label lblBlurb;
        private GroupBox gpStyleSheets;
    }
}
