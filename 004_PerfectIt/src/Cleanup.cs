/*
 * Runs a cleanup dialog that lets the user choose which cleanup tasks to apply to the active Word
 * document, driven by the settings table of a chosen style sheet. The constructor loads
 * preferences, rebuilds the style list when the style database was copied or upgraded, picks the
 * current style sheet, fills the style and highlight-colour combos, and ticks the boxes from the
 * sheet's settings. On Perform Cleanup, the code checks the document, hides tracked changes and
 * rulers where preferences require it, writes the box states back into oStyles.arrSettings, and
 * hands the document range to a WildcardFR run that reports progress through UpdateProgress.
 * Results are formatted by Test.PresentResults. Failures are routed to an exception dialog built
 * from the log and ErrorInfo. oStyles.arrSettings is the shared state that FillCheckboxes,
 * SelectAllCheckBoxes and the cleanup run all read or write.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using ObroVik.WD;
using Word = Microsoft.Office.Interop.Word;

using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.PerfectIt.Styles;
using TorvoTor.Licensing.Core;
using TorvoTor.Logging;

using IxvoTro.Properties;

namespace IxvoTro
{
    public partial class Cleanup : Form
    {
        /// <summary>
        /// Win32 message that asks the window which part of it lies under the cursor. WndProc
        /// rewrites the default answer to it.
        /// </summary>
        private const int WM_NCHITTEST = 0x84;
        /// <summary>
        /// HTLEFT (10) and HTBOTTOMRIGHT (17) bound the contiguous block of Win32 hit-test codes
        /// for the four sizing edges and four sizing corners. Any answer in 10..17 would start a
        /// resize drag.
        /// </summary>
        private const int HTLEFT = 10;
        private const int HTBOTTOMRIGHT = 17;
        /// <summary>
        /// Reported in place of any sizing code. A plain border area gives no resize cursor and no
        /// drag.
        /// </summary>
        private const int HTBORDER = 18;

        /// <summary>
        /// Logger passed in by the caller. It is handed on to Definitions, Test, WildcardFR and the
        /// style editor. LoggerRedirect also uses it to find the log file that
        /// ShowErrorFormAndContinue reads back.
        /// </summary>
        private readonly ILoggerService log;
        /// <summary>
        /// Passed unchanged to StyleSheetEditor when the user edits the selected style sheet.
        /// </summary>
        public bool readOnly;
        /// <summary>
        /// Replaced by a new Test on every cleanup run. It receives WildcardFR's count and string
        /// results and formats them through PresentResults.
        /// </summary>
        public Test oTest;
        /// <summary>
        /// Style sheet definitions shared by the whole form. In arrSettings, column 0 holds a
        /// setting name and column 1 its value: "Yes" or "No" for tasks, and an index string for
        /// LinespacingResult. The cleanup run overwrites column 1 in place, so later reads see the
        /// user's last choices.
        /// </summary>
        public Definitions oStyles;
        /// <summary>
        /// Replaced in the constructor and re-read on every run and on every style change.
        /// Revision-mode, warning and start-state fields are written back through Write.
        /// </summary>
        private UserPreferences oPrefs = new UserPreferences();

        private bool blnHitError;
        /// <summary>
        /// Set from the style editor's own flag or when opening the editor throws. It is copied
        /// into WildcardFR before a run.
        /// </summary>
        public bool HitError
        {
            get
            {
                return blnHitError;
            }
            set
            {
                blnHitError = value;
            }
        }

        /// <summary>
        /// Document being cleaned. It is refreshed from WordApp.ActiveDocument at the start of
        /// every run, and stays null if no document could be obtained.
        /// </summary>
        public Word.Document docTesting;
        /// <summary>
        /// Must be assigned by the caller before the cleanup button is used, because
        /// cmdCleanup_Click reads ActiveDocument and Selection from it without a null check.
        /// </summary>
        public Word.Application WordApp;
        /// <summary>
        /// Range the run processes. It starts as the whole document and is narrowed to the Word
        /// selection only when the user answers Yes to the selection prompt.
        /// </summary>
        private Word.Range rSelection;
        /// <summary>
        /// Progress window created per run. AddToProgress forwards bar increments to it, and it is
        /// hidden on every exit path of the run.
        /// </summary>
        private WaitForm frmWait;
        /// <summary>
        /// Set by checkForRevisions when tracked changes and rulers are hidden for a run. It stays
        /// set between runs so a later run does not overwrite the saved original display state. It
        /// also drives the restore in Cleanup_FormClosing, is logged by ErrorInfo and is passed to
        /// WildcardFR.blnSelectionSearch.
        /// </summary>
        private bool selectionBool;

        /// <summary>
        /// Number of bar units that setRate proportions are scaled to. ResetProgressTracking sets
        /// it to 50, and the cleanup run raises it to 100 so a rate of 40 means 40 percent of the
        /// full bar.
        /// </summary>
        private decimal TotalProgressBar = 50;
        /// <summary>
        /// Item count of the current progress stage, as given to setRate. It is the divisor for
        /// ProgressCSteiner.
        /// </summary>
        private int ProgressCounterTop;
        /// <summary>
        /// Bar units allotted to the current stage: proportion / 100 * TotalProgressBar.
        /// </summary>
        private decimal ProgressCounterRate;
        /// <summary>
        /// Fractional bar position. AddValue forwards only the whole-unit change in its rounded
        /// value, so fractions accumulate until they cross a unit.
        /// </summary>
        private decimal CurrentProgress;
        /// <summary>
        /// Bar units added per counted item, ProgressCounterRate divided by ProgressCounterTop.
        /// </summary>
        private decimal ProgressCSteiner;

        /// <summary>
        /// Order matters here: oStyles must exist before InitializeComponent and before Combo1.Text
        /// is set below, because the designer's SelectedIndexChanged handler assigns
        /// oStyles.CurrentStyle and calls FillCheckboxes.
        /// </summary>
        public Cleanup(ILoggerService logger)
        {
            log = logger;
            oStyles = new Definitions(logger);

            InitializeComponent();

            oPrefs = new UserPreferences();
            // Loads the saved preferences so DoWeCopyDB and the style lookups below work from
            // stored values rather than defaults.
            oPrefs.Read(false);

            bool boolUpgraded = false;
            string[] arrToCheck = { string.Empty };

            // DoWeCopyDB reports through the ref flag whether the style database was copied or
            // upgraded. Only then is the style list rebuilt and saved.
            oPrefs.DoWeCopyDB(logger, ref boolUpgraded);

            if (boolUpgraded)
            {
                logger.LogInfo("Copying database");
                LoggerRedirect.RedirectLogger(logger);
                // A fresh Definitions is created after the copy so it reads the new database
                // before AutoUpgradeStyles runs.
                oStyles = new Definitions(logger);
                oStyles.CheckDatabases = true;
                oStyles.AutoUpgradeStyles();

                string[] arrTables = oStyles.GetTables(string.Empty, string.Empty);

                bool foundBespoke = false;
                // Scans the table names for "Bespoke". When none matches, the schema for it is
                // created, so the rebuilt list below always contains that table.
                for (var i = 0; i <= arrTables.GetUpperBound(0); i++)
                {
                    if (arrTables[i] == "Bespoke")
                        foundBespoke = true;
                }
                if (!foundBespoke)
                    oStyles.DatabaseDo(Definitions.DataBaseAction.DBACreateSchema, "Bespoke", string.Empty);

                // Read again after the possible schema creation, so a newly created Bespoke table
                // is included in the saved list.
                arrToCheck = oStyles.GetTables(string.Empty, string.Empty);

                string toCheckString = string.Empty;
                for (var i = 0; i <= arrToCheck.GetUpperBound(0); i++)
                {
                    // Joins the names with a trailing pipe, so tables {"A","B"} give "A|B|" before
                    // the last character is trimmed to "A|B". The trim relies on at least one
                    // table name having been appended.
                    toCheckString += arrToCheck[i] + "|";
                }
                toCheckString = toCheckString.Substring(0, toCheckString.Length - 1);

                // Persists the pipe-joined table list that Split reads back a few lines below.
                oPrefs.ListOfStyles = toCheckString;
                oPrefs.Write();
            }

            // Splitting "A|B" gives ["A","B"]. An empty stored list gives one empty entry, which
            // the Combo1 fill loop skips.
            arrToCheck = oPrefs.ListOfStyles.Split('|');

            // Precedence for the starting sheet: the saved current style if non-blank, otherwise
            // the saved default style if non-blank, otherwise the hard-coded fallback name.
            if (!string.IsNullOrEmpty(oPrefs.CurrentStyle))
            {
                if (!string.IsNullOrEmpty(oPrefs.CurrentStyle.Trim()))
                    oStyles.CurrentStyle = oPrefs.CurrentStyle;
            }
            else if (!string.IsNullOrEmpty(oPrefs.DefaultStyle))
            {
                if (!string.IsNullOrEmpty(oPrefs.DefaultStyle.Trim()))
                {
                    oStyles.CurrentStyle = oPrefs.DefaultStyle;
                }
            }
            else
            {
                // In the fallback case the combo list comes from GetStyleNames instead of the
                // stored pipe-joined list.
                oStyles.CurrentStyle = "Microsoft";
                arrToCheck = oStyles.GetStyleNames();
            }

            PunctuationSigns pSymbols = new PunctuationSigns();
            // One combo item is added per highlight colour name, paired with the image list entry
            // at the same index. The designer sets key names for image indexes 0 through 17, and
            // the list must hold at least as many images as there are colours.
            string[] arrItems = pSymbols.HighlightColors();

            for (var i = 0; i <= arrItems.GetUpperBound(0) + 2; i++)
            {
                ComboxExtended.ComboBoxItem cboItem = new ComboxExtended.ComboBoxItem();
                if (i <= arrItems.GetUpperBound(0))
                {
                    cboItem.Value = arrItems[i];
                    cboItem.Image = imageList1.Images[i];
                    ImagedComboBox1.Items.Add(cboItem);
                }
            }

            // Only non-empty names are added. foundStyle records whether the chosen sheet is among
            // them, so a saved style that no longer exists falls back to the hard-coded name.
            Combo1.Items.Clear();
            bool foundStyle = false;
            for (var j = 0; j <= arrToCheck.GetUpperBound(0); j++)
            {
                if (!string.IsNullOrEmpty(arrToCheck[j]))
                {
                    Combo1.Items.Add(arrToCheck[j]);
                    if (oStyles.CurrentStyle == arrToCheck[j]) foundStyle = true;
                }
            }
            // On a drop-down-list combo, setting Text selects the matching item. That raises
            // SelectedIndexChanged, whose designer handler re-reads preferences, sets
            // oStyles.CurrentStyle and refills the boxes.
            if (foundStyle)
                Combo1.Text = oStyles.CurrentStyle;
            else
                Combo1.Text = "Microsoft";

            // Ticks the boxes and the highlight colour for the sheet now current in oStyles.
            FillCheckboxes();
        }

        protected override void WndProc(ref Message m)
        {
            // The default handler runs first so m.Result already holds Windows' own hit-test
            // answer to inspect.
            base.WndProc(ref m);

            if (m.Msg == WM_NCHITTEST)
            {
                // Report the sizing edges as a plain border so the form cannot be resized.
                int lResult = m.Result.ToInt32();
                // Pointing at the bottom-right corner returns 17, which is rewritten to 18.
                // Caption and client answers lie outside 10..17 and pass through unchanged, so
                // dragging and clicking still work.
                if ((lResult >= HTLEFT) && (lResult <= HTBOTTOMRIGHT))
                {
                    m.Result = (IntPtr)HTBORDER;
                }
            }

        }

        /// <summary>
        /// Copies the current sheet's settings table onto the controls. A setting value of "Yes"
        /// ticks its box, and the LinespacingResult row chooses the highlight colour index. Any
        /// control without a matching non-empty row keeps its previous state.
        /// </summary>
        public void FillCheckboxes()
        {
            StyleResults oStyle = new StyleResults();
            oStyles.CheckDatabases = true;
            oStyle.BespokeExists = oStyles.BespokeExists(60);
            if (oStyles.arrFindReplace != null)
                oStyle.FindReplace = oStyles.arrFindReplace;
            if (oStyles.arrSettings != null)
                oStyle.Settings = oStyles.arrSettings;
            oStyle.Exclude = oStyles.strExclude;
            //For all possible checkboxes
            for (var y = 0; y <= oStyles.arrSettings.GetUpperBound(0); y++)
            {
                // Rows with an empty value are skipped entirely, so the corresponding box is left
                // as it was.
                if (!string.IsNullOrEmpty(oStyles.arrSettings[y, 1]))
                {
                    bool isTicked = false;
                    // Only the exact string "Yes" ticks a box. "No", "yes" or any other value
                    // unticks it.
                    if (oStyles.arrSettings[y, 1] == "Yes") isTicked = true;
                    string strSetting = oStyles.arrSettings[y, 0];
                    // Names match case-sensitively against the fixed list below. A setting name
                    // not listed here has no box and is ignored.
                    switch (strSetting)
                    {
                        case "Allrangesofcurlyquotationmarks":
                            C18108.Checked = isTicked;
                            break;
                        case "Allrangesofstraightquotationmarks":
                            C18109.Checked = isTicked;
                            break;
                        case "Allhyphennatedwords":
                            C19903.Checked = isTicked;
                            break;
                        case "Checklistdistancefromtext":
                            C18149.Checked = isTicked;
                            break;
                        case "Checklistpunctuation":
                            C18148.Checked = isTicked;
                            break;
                        case "Linespacing":
                            C18300.Checked = isTicked;
                            break;
                        case "Checknonbreakingspaces":
                            C18125.Checked = isTicked;
                            break;
                        case "Montetaper":
                            C18130.Checked = isTicked;
                            break;
                        case "Checknumbersections":
                            C18112.Checked = isTicked;
                            break;
                        case "Checkinterword":
                            C20318.Checked = isTicked;
                            break;
                        case "Ellipsisesposingasrangedash":
                            C20333.Checked = isTicked;
                            break;
                        case "Checksmarttrackedchanges":
                            C18121.Checked = isTicked;
                            break;
                        case "Checkdecimalsanddigitgrouping":
                            C18150.Checked = isTicked;
                            break;
                        case "Checknumberstoendofpara":
                            C18113.Checked = isTicked;
                            break;
                        case "Checkurls":
                            C18139.Checked = isTicked;
                            break;
                        case "Allcamelcasedwords":
                            C20317.Checked = isTicked;
                            break;
                        case "Allcitationtemplates":
                            C18114.Checked = isTicked;
                            break;
                        case "Checkcrossreferencing":
                            C18140.Checked = isTicked;
                            break;
                        case "Checkitemspunctuation":
                            C18104.Checked = isTicked;
                            break;
                        case "Checkacronymsatfirstmention":
                            C18141.Checked = isTicked;
                            break;
                        case "Checkstetdoubleconsistency":
                            C18103.Checked = isTicked;
                            break;
                        case "Enumeratedlists":
                            C18137.Checked = isTicked;
                            break;
                        case "Checkinitialcapitals":
                            C17770.Checked = isTicked;
                            break;
                        case "Allrangesofcitationtemplates":
                            C18115.Checked = isTicked;
                            break;
                        case "Checkdatemonthformatandlocalization":
                            C18126.Checked = isTicked;
                            break;
                        case "Checknumberstomillionandbillion":
                            C18136.Checked = isTicked;
                            break;
                        case "Addbackmoveupordowninstructions":
                            C18129.Checked = isTicked;
                            break;
                        case "Checksplitinfinitive":
                            C18110.Checked = isTicked;
                            break;
                        case "Allinitialbullets":
                            C18135.Checked = isTicked;
                            break;
                        case "Addbackvariantspelling":
                            C18124.Checked = isTicked;
                            break;
                        case "Allbullets":
                            C18128.Checked = isTicked;
                            break;
                        case "LinespacingResult":
                            {
                                // LinespacingResult holds the highlight colour for automatic lists
                                // as a combo index, not a Yes/No flag.
                                TextAdjuster adjuster = new TextAdjuster(oStyles.arrSettings[y, 1]);
                                if (!string.IsNullOrEmpty(oStyles.arrSettings[y, 1]) && adjuster.IsNumeric())
                                {
                                    // A value of "5" selects item 5. A numeric value must be a
                                    // valid item index, because the SelectedIndex setter throws
                                    // ArgumentOutOfRangeException otherwise.
                                    int index = Convert.ToInt32(oStyles.arrSettings[y, 1]);
                                    ImagedComboBox1.SelectedIndex = index;
                                }
                                else
                                    ImagedComboBox1.SelectedIndex = 17;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a cleanup may start. It needs an active document that is unprotected or
        /// protected for revisions only, and whose full text is not empty. It sets rSelection to
        /// the whole document as a side effect, shows a message for each refusal, and returns false
        /// to stop the run.
        /// </summary>
        private bool CheckForSelectedText()
        {
            bool blnContinue = true;
            if (docTesting == null)
            {
                try
                {
                    // ActiveDocument throws when Word has no document open. The exception is
                    // swallowed so docTesting stays null and the else branch reports it.
                    docTesting = WordApp.ActiveDocument;
                }
                catch (Exception)
                {
                }
            }

            if (docTesting != null)
            {
                Word.WdProtectionType unprotectedType = unprotectedType = docTesting.ProtectionType;
                // Only no protection and allow-only-revisions let the run continue. Read-only,
                // comments-only and form protection all stop it with a message.
                switch (unprotectedType)
                {
                    case Word.WdProtectionType.wdNoProtection:
                    case Word.WdProtectionType.wdAllowOnlyRevisions:
                        break;
                    default:
                        blnContinue = false;
                        NewMsgBox("This document is protected. Unprotect the document using the normal process, and then start a Cleanup again.", string.Empty, false);
                        break;
                }
                if (blnContinue)
                {
                    // Tests the whole document's text even when only part is selected. Narrowing
                    // to the selection happens later in cmdCleanup_Click.
                    rSelection = docTesting.Range();
                    if (rSelection.Text.Length < 1)
                    {
                        blnContinue = false;
                        // In multi-document mode the empty-document message is suppressed, but the
                        // method still returns false.
                        if (!IxvoTro.Properties.Settings.Default.MultiDoc)
                            NewMsgBox("There is no text to cleanup", string.Empty, false);
                    }
                }
            }
            else
            {
                blnContinue = false;
                NewMsgBox("You must select some text to cleanup or put the cursor into the document to select the whole document", string.Empty, false);
            }
            return blnContinue;
        }

        /// <summary>
        /// Shows the custom modal message box centred on this form and returns the button the user
        /// closed it with. cmdCleanup_Click compares that result with Yes and Cancel.
        /// </summary>
        private DialogResult NewMsgBox(string message, string location, bool twoButtons)
        {
            Msgbox oForm = new Msgbox(message, location, twoButtons);
            oForm.StartPosition = FormStartPosition.CenterParent;
            oForm.ShowDialog();
            return oForm.DialogResult;
        }

        /// <summary>
        /// Decides, from the revisions preference and the document state, whether this run works
        /// with tracked changes and rulers hidden, and records that in selectionBool. When hiding,
        /// it saves the original display state once, hides both items and may warn first. When a
        /// previous run hid them but this one does not, it restores them.
        /// </summary>
        private void checkForRevisions()
        {
            //Tracking revissions / selection.
            bool blnBooleanToReset = false;
            // Captures whether an earlier run already hid the display. That earlier run's saved
            // start state must not be overwritten, and it is restored if this run turns hiding
            // off.
            if (selectionBool)
            {
                blnBooleanToReset = true;
            }

            // Never: hiding always happens, whatever the document contains.
            if (oPrefs.RevMode == UserPreferences.RevisionsMode.Never)
            {
                selectionBool = true;
            }
            else if (oPrefs.RevMode == UserPreferences.RevisionsMode.Tracking)
            {
                // Tracking: the non-short-circuit | evaluates both sides, so hiding happens if the
                // range has any revisions or change tracking is on.
                if (rSelection.Revisions.Count > 0 | docTesting.TrackRevisions) selectionBool = true;
            }
            else if (oPrefs.RevMode == UserPreferences.RevisionsMode.Always)
            {
                // Always: starts from not hiding, and switches to hiding only when the user
                // confirms in the dialog below.
                selectionBool = false;
                // Six revisions with revisions shown prompt the user, while five do not unless
                // change tracking is on.
                if (rSelection.Revisions.Count > 5 | docTesting.TrackRevisions)
                {

                    if (docTesting.ShowRevisions)
                    {
                        using (var viewTrackChanges = new ConfirmBox(false, "Some changes were marked as tracked changes.\r\n\r\nWhilst performing some tests, PerfectIt\r\nhides tracked changes. If you have any\r\ntracked changes in your document, PerfectIt\r\nmay select a lot of potential issues for another\r\ntest to process, which is why PerfectIt may\r\ntake a long time to complete a test.\r\n\r\nYou can change this setting in the Settings tab.\r\nDo you want to start a cleanup anyway?\r\nAnswering \"No\" turns tracked changes on.", true, "Tracked Changes found during PerfectIt processing", false, string.Empty, string.Empty))
                        {
                            viewTrackChanges.StartPosition = FormStartPosition.CenterParent;
                            DialogResult viewTrackChangesResult = viewTrackChanges.ShowDialog();

                            // OK permanently switches the preference to Tracking and saves it, so
                            // later runs decide without prompting.
                            if (viewTrackChangesResult == DialogResult.OK)
                            {
                                oPrefs.RevMode = UserPreferences.RevisionsMode.Tracking;
                                oPrefs.Write();
                                selectionBool = true;
                            }
                        }
                    }
                }
            }

            if (selectionBool)
            {
                // The start state is saved only on the first hiding run. Otherwise a second run
                // would record the already-hidden state as the original.
                if (!blnBooleanToReset)
                {
                    oPrefs.StartedWithRevisions = docTesting.ShowRevisions;
                    oPrefs.StartedWithRulers = WordApp.ActiveWindow.DisplayRulers;
                }

                // Hiding is applied in Never mode, or whenever revisions were visible at the
                // start. In Tracking mode with revisions already hidden there is nothing to hide.
                if (oPrefs.RevMode == UserPreferences.RevisionsMode.Never | oPrefs.StartedWithRevisions)
                {
                    if (oPrefs.RevisionsModeWarning)
                    {
                        using (var revisionsModeWarning = new ConfirmBox(true, "PerfectIt will temporarily hide tracked changes and rulers.\r\nIt will restore tracked changes and rulers at the end of each test.\r\nAre you OK to proceed?", false, "PerfectIt will Hide Tracked Changes and Rulers Temporarily", false, string.Empty, string.Empty))
                        {
                            revisionsModeWarning.StartPosition = FormStartPosition.CenterParent;
                            DialogResult viewRevisionsModeWarningResult = revisionsModeWarning.ShowDialog();

                            if (viewRevisionsModeWarningResult == DialogResult.OK)
                            {
                                // Ticking the stop-showing box clears RevisionsModeWarning, so
                                // later runs skip this warning.
                                oPrefs.RevisionsModeWarning = !revisionsModeWarning.StopShowingCheckbox;
                                oPrefs.Write();
                            }
                        }
                    }
                    selectionBool = true;
                    // Both items are hidden here and restored by Cleanup_FormClosing or by the
                    // else branch below, using the saved start state.
                    docTesting.ShowRevisions = false;
                    WordApp.ActiveWindow.DisplayRulers = false;
                }
            }
            else if (blnBooleanToReset)
            {
                using (new Msgbox("Restart PerfectIt when you want to turn tracked changes back on again.\r\nYou may experience problems searching this document unless you exit PerfectIt.", string.Empty, false)) { }
                // Only items that were visible at the start are turned back on.
                if (oPrefs.StartedWithRevisions) docTesting.ShowRevisions = true;
                if (oPrefs.StartedWithRulers) WordApp.ActiveWindow.DisplayRulers = true;
            }
        }

        private void ContextMenu_Word_Clean_Click(object Sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a multi-line diagnostic block with product, Word and Windows versions, test type,
        /// caller tag, UI language, document, style sheet and revision-hiding flag. A failure
        /// reading Word's or Windows' version is logged and that line is left out. Any other
        /// failure returns whatever text was built so far.
        /// </summary>
        public string ErrorInfo(string senderString)
        {
            string strFile = string.Empty;
            try
            {
                Assembly assemInfo = Assembly.GetExecutingAssembly();
                AssemblyName assemName = assemInfo.GetName();

                strFile += "PerfectIt Version: " + assemName.Version.Major.ToString() + "." + assemName.Version.Minor.ToString() + "." + assemName.Version.Build.ToString() + "." + assemName.Version.Revision.ToString() + Environment.NewLine;
                try
                {
                    if (WordApp != null)
                        strFile += "Word Version: " + Convert.ToString(WordApp.Version) + Environment.NewLine;
                }
                catch (Exception err)
                {
                    log.LogCritical("Word Version not retrievable.");
                    log.LogCritical(err);
                    LoggerRedirect.RedirectLogger(log);
                }
                try
                {
                    strFile += "Windows Version: " + Environment.OSVersion.Version.ToString() + Environment.NewLine;
                }
                catch (Exception)
                {
                    log.LogCritical("Windows Version not retrievable.");
                    LoggerRedirect.RedirectLogger(log);
                }

                // Writes the Cleanup enum member's integer value, not its name.
                strFile += "Test type: " + Convert.ToString((int)TorvoTor.PerfectIt.Core.Configuration.TestTypes.Cleanup) + Environment.NewLine;
                strFile += "Error sender: " + senderString + Environment.NewLine;
                System.Globalization.CultureInfo currCult = System.Globalization.CultureInfo.InstalledUICulture;
                // InstalledUICulture "en-US" is written as "EN-US".
                strFile += "Language: " + currCult.Name.ToUpper() + Environment.NewLine;

                if (docTesting != null)
                    strFile += "Document name: " + docTesting.Name + Environment.NewLine;

                if (oStyles != null)
                {
                    if (!string.IsNullOrEmpty(oStyles.CurrentStyle))
                        strFile += "Style sheet name: " + oStyles.CurrentStyle + Environment.NewLine;
                }

                // Written as "True" or "False" from selectionBool.
                strFile += "Selection type: " + selectionBool.ToString() + Environment.NewLine;
            }
            catch (Exception)
            {
            }
            return strFile;
        }

        /// <summary>
        /// Shows the exception dialog with the log text and returns whether the caller should carry
        /// on. The text comes from the redirected log file when that file is non-empty, otherwise
        /// from strLogText. In multi-document mode no dialog is shown and the result is always
        /// true. Any failure closes this form and returns false.
        /// </summary>
        public bool ShowErrorFormAndContinue(string strLogText, bool blnShowContinue)
        {
            bool blnContinueWithNextTest = false;
            try
            {
                // RedirectLogger returns the log file path. Non-empty file content replaces the
                // argument passed in.
                string fileName = LoggerRedirect.RedirectLogger(log);
                StreamReader reader = new StreamReader(fileName);
                string tempString = reader.ReadToEnd();
                reader.Close();
                if (!string.IsNullOrEmpty(tempString)) strLogText = string.Copy(tempString);

                try
                {
                    // The "Word Version: " line marks text that already contains an ErrorInfo
                    // block, so a second block is not appended.
                    if (strLogText.IndexOf("Word Version: ") == -1)
                    {
                        strLogText += this.ErrorInfo("Cleanup 1544");
                    }
                }
                catch (Exception)
                {
                }

                // Add the log in the right order (newest first).
                if (!string.IsNullOrEmpty(strLogText))
                {
                    // Keeps only the text after the last Date/Time marker, dropping 17 characters
                    // counted from the marker's start. A marker at index 0, or none at all, leaves
                    // the text whole.
                    int iLen1 = strLogText.LastIndexOf("Date/Time: ");
                    if (iLen1 > 0) strLogText = strLogText.Substring(iLen1 + 17, strLogText.Length - iLen1 - 17);
                    // Rotates the version block to the front. "abc" followed by the version marker
                    // and "xyz" becomes the marker and "xyz", a newline, then "abc". A marker at
                    // index 0 needs no rotation.
                    int iLen2 = strLogText.IndexOf("PerfectIt Version: ");
                    if (iLen2 > 0)
                    {
                        string strBits = strLogText.Substring(iLen2, strLogText.Length - iLen2);

                        strBits += Environment.NewLine + strLogText.Substring(0, iLen2);
                        strLogText = string.Copy(strBits);
                    }

                    // Replace strips each listed token everywhere it occurs in the text.
                    strLogText = strLogText.Replace("End", string.Empty);
                    strLogText = strLogText.Replace("SpellCheckOnly", string.Empty);
                    strLogText = strLogText.Replace("SingleFile", string.Empty);
                    strLogText = strLogText.Replace("WholeProcess", string.Empty);
                    strLogText = strLogText.Replace("Default", string.Empty);
                    strLogText = strLogText.Replace("None", string.Empty);
                }

                if (!IxvoTro.Properties.Settings.Default.MultiDoc)
                {
                    using (ExceptionForm ef = new ExceptionForm(strLogText, blnShowContinue))
                    {
                        ef.StartPosition = FormStartPosition.CenterParent;

                        // OK means continue with the next test. Any other way of closing the
                        // dialog stops.
                        if (ef.ShowDialog() == DialogResult.OK)
                            blnContinueWithNextTest = true;
                        else
                            blnContinueWithNextTest = false;
                    }
                }
                else
                    blnContinueWithNextTest = true;

                // Turns screen updating back on, since an error may have left it off during the
                // run.
                if (WordApp != null)
                    WordApp.ScreenUpdating = true;
            }
            catch (Exception)
            {
                this.Close();
            }
            return blnContinueWithNextTest;
        }

        /// <summary>
        /// Handler for the progress events of Test and WildcardFR. Each positive argument triggers
        /// its own step, in a fixed order. AddValue runs before setRate, so a new rate passed in
        /// the same call applies only to later calls.
        /// </summary>
        private void UpdateProgress(int topValue, int progressValue, int progressRate, int progressMessage)
        {
            if (topValue > 0)
            {
                AddValue(topValue);
            }
            if (progressValue > 0 && progressRate > 0)
            {
                setRate(progressValue, progressRate);
            }
            if (progressMessage > 0)
            {
                AddToProgress(progressMessage);
            }
        }

        private void AddToProgress(int inProgress)
        {
            // frmWait is set only during a cleanup run, so this handler relies on events arriving
            // while the wait form exists.
            frmWait.AddToProgress(inProgress);
        }

        /// <summary>
        /// With TotalProgressBar 100, setRate(200, 50) gives a rate of 50 / 100 * 100 = 50 units
        /// and ProgressCSteiner = 50 / 200 = 0.25 units per item.
        /// </summary>
        public void setRate(int topValue, decimal proportionOfBar)
        {
            ProgressCounterTop = topValue;
            ProgressCounterRate = (decimal)proportionOfBar / 100 * TotalProgressBar;
            ProgressCSteiner = ProgressCounterRate / ProgressCounterTop;
        }

        /// <summary>
        /// With 0.25 per item and progress at 0, AddValue(3) moves it to 0.75, which rounds to 1,
        /// so 1 unit is sent. A following AddValue(2) reaches 1.25, which still rounds to 1, so
        /// nothing is sent. Math.Round uses banker's rounding, so 2.5 rounds to 2.
        /// </summary>
        public void AddValue(int count)
        {
            int Initial = (int)Math.Round(CurrentProgress);
            CurrentProgress += count * ProgressCSteiner;
            int Final = (int)Math.Round(CurrentProgress);
            int DiffProgress = Final - Initial;
            if (DiffProgress >= 1)
            {
                AddToProgress(DiffProgress);
            }
        }

        /// <summary>
        /// Call this before starting a process that calls <see cref="AddValue"/>.
        /// </summary>
        public void ResetProgressTracking()
        {
            // Restores the 50-unit default scale and zeroes position, rate and per-item step.
            // ProgressCounterTop keeps its last value until the next setRate.
            TotalProgressBar = 50;
            CurrentProgress = 0;
            ProgressCSteiner = 0;
            ProgressCounterRate = 0;
        }

        /// <summary>
        /// Restores what the cleanup run changed in Word: rulers, the find match-case and wildcard
        /// options saved before the run, and revision display. It acts only when selectionBool
        /// shows that the display was hidden. Any failure talking to Word is swallowed so closing
        /// always proceeds.
        /// </summary>
        private void Cleanup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (selectionBool)
            {
                try
                {
                    if (WordApp != null)
                    {
                        if (oPrefs.StartedWithRulers) WordApp.ActiveWindow.DisplayRulers = true;
                        if (WordApp.Selection != null)
                        {
                            // Restores the find options saved from the Selection just before
                            // checkForRevisions ran.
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

        private void Help_Click(object sender, EventArgs e)
        {
            // CodeBase is a URI. UriBuilder.Path keeps escapes such as "%20", so it is unescaped
            // before taking the directory that holds the help file.
            string strPath = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Path));
            string strSub = System.IO.Path.Combine(strPath, "WordPerfectIt.chm");
            // Opens the help file next to the assembly at a fixed topic ID.
            System.Windows.Forms.Help.ShowHelp(this, strSub, HelpNavigator.TopicId, Convert.ToString(336));
        }

        private void Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonEditSelectedStyle_Click(object sender, EventArgs e)
        {
            // A Cleanup-type Test in edit mode tells the editor which test's settings to show.
            Test selectorTest = new Test(log, TestTypes.Cleanup, TestRunTypes.SingleFile, string.Empty);
            selectorTest.editMode = Test.EditorMode.EditTests;
            string strProduct = ProgramProperties.PerfectItName(IxvoTro.Properties.Settings.Default.Solriza);

            try
            {
                // The shared oStyles instance is passed in, so edits saved by the editor are
                // visible to FillCheckboxes afterwards.
                using (StyleSheetEditor frmStyleEdit = new StyleSheetEditor(selectorTest, oStyles, this.log, readOnly, strProduct))
                {
                    // The dialog is owned by the window returned from WinAPI.GetOwnerWindow. On
                    // OK, the boxes are refilled from the edited settings.
                    if (frmStyleEdit.ShowDialog(WinAPI.GetOwnerWindow()) == DialogResult.OK)
                    {
                        FillCheckboxes();
                    }
                    this.HitError = frmStyleEdit.HitError;
                }
            }
            catch (Exception exButton)
            {
                // Any failure opening or running the editor is logged, flagged through HitError,
                // and closes this form.
                log.LogDebug(exButton);
                this.HitError = true;
                this.Close();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
        }

        private void cmdSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllCheckBoxes(true);
        }

        /// <summary>
        /// Sets every box to one state, but only for settings that have a non-empty row in the
        /// current sheet. Boxes without such a row keep their state, matching what FillCheckboxes
        /// would touch.
        /// </summary>
        private void SelectAllCheckBoxes(bool blnSelectAllOrDeselectAll)
        {
            for (var y = 0; y <= oStyles.arrSettings.GetUpperBound(0); y++)
            {
                if (!string.IsNullOrEmpty(oStyles.arrSettings[y, 1]))
                {
                    string strSetting = oStyles.arrSettings[y, 0];
                    switch (strSetting)
                    {
                        case "Allrangesofcurlyquotationmarks":
                            C18108.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Allrangesofstraightquotationmarks":
                            C18109.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Allhyphennatedwords":
                            C19903.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checklistdistancefromtext":
                            C18149.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checklistpunctuation":
                            C18148.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Linespacing":
                            C18300.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checknonbreakingspaces":
                            C18125.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Montetaper":
                            C18130.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checknumbersections":
                            C18112.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checkinterword":
                            C20318.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Ellipsisesposingasrangedash":
                            C20333.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checksmarttrackedchanges":
                            C18121.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checkdecimalsanddigitgrouping":
                            C18150.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checknumberstoendofpara":
                            C18113.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checkurls":
                            C18139.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Allcamelcasedwords":
                            C20317.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Allcitationtemplates":
                            C18114.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checkcrossreferencing":
                            C18140.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checkitemspunctuation":
                            C18104.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checkacronymsatfirstmention":
                            C18141.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checkstetdoubleconsistency":
                            C18103.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Enumeratedlists":
                            C18137.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checkinitialcapitals":
                            C17770.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Allrangesofcitationtemplates":
                            C18115.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checkdatemonthformatandlocalization":
                            C18126.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checknumberstomillionandbillion":
                            C18136.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Addbackmoveupordowninstructions":
                            C18129.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Checksplitinfinitive":
                            C18110.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Allinitialbullets":
                            C18135.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Addbackvariantspelling":
                            C18124.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "Allbullets":
                            C18128.Checked = blnSelectAllOrDeselectAll;
                            break;
                        case "LinespacingResult":
                            // The highlight colour follows the same switch: Deselect all picks
                            // index 0 and Select all picks index 17.
                            if (!blnSelectAllOrDeselectAll)
                                ImagedComboBox1.SelectedIndex = 0;
                            else
                                ImagedComboBox1.SelectedIndex = 17;
                            break;
                    }
                }
            }
        }

        private void cmdDeselectAll_Click(object sender, EventArgs e)
        {
            SelectAllCheckBoxes(false);
        }

        /// <summary>
        /// Runs the whole cleanup. It validates the document, saves Word's find options, decides on
        /// hiding revisions, narrows the range to the selection if the user asks, writes the box
        /// states into oStyles.arrSettings, and runs WildcardFR.RunCleanupList with a progress
        /// window. Finally it shows the results report and closes this form, or shows a message or
        /// the error dialog.
        /// </summary>
        private void cmdCleanup_Click(object sender, EventArgs e)
        {

            try
            {
                // Re-read on every click because the user may have switched documents since the
                // form opened. If the call fails, the previous document is kept.
                docTesting = WordApp.ActiveDocument;
            }
            catch (Exception)
            {
            }
            bool blnContinue = false;
            blnContinue = CheckForSelectedText();
            if (blnContinue)
            {
                string strProduct = ProgramProperties.PerfectItName(IxvoTro.Properties.Settings.Default.Solriza);
                // Re-read so revision-mode and warning choices saved from elsewhere apply to this
                // run.
                oPrefs.Read(false);

                // The form stays disabled while the run lasts. It is re-enabled at the end, except
                // on the early return after the error dialog, where the form is hidden instead.
                this.Enabled = false;
                // Saved before the run changes them, so Cleanup_FormClosing can restore the user's
                // find options.
                oPrefs.StartedSearchMatchCase = WordApp.Selection.Find.MatchCase;
                oPrefs.StartedSearchMatchWild = WordApp.Selection.Find.MatchWildcards;
                // checkForRevisions counts revisions in rSelection, so the range must be set to
                // the whole document before that call.
                rSelection = docTesting.Range();

                checkForRevisions();

                //Text selection
                if (WordApp.Selection.End - WordApp.Selection.Start > 2)
                {
                    // The prompt appears only when more than two characters are selected: Start
                    // 100, End 102 gives 2, so the whole document is used. Yes narrows the range
                    // to the selection, No keeps the whole document and Cancel stops the run.
                    var selectionConfirmResult = NewMsgBox("Would you like to run this test on the current text selection? Click 'Yes' to run this test on the selected text. Click 'No' to run this test on the entire document. Click 'Cancel' if do not wish to proceed with the test.", "Selected Text found", true);

                    if (selectionConfirmResult == DialogResult.Yes)
                    {
                        rSelection.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                    }
                    else if (selectionConfirmResult == DialogResult.Cancel)
                        blnContinue = false;
                }

                if (blnContinue)
                {
                    string strCheckForError = string.Empty;

                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    int testtype = (int)TestTypes.Cleanup;
                    TestTypes oneTestType = (TestTypes)testtype;
                    // A fresh Test for every run. Its description text labels the wait window, and
                    // its results are presented at the end.
                    oTest = new Test(log, oneTestType, TestRunTypes.SingleFile, string.Empty);

                    frmWait = new WaitForm(string.Empty);

                    // Reset sets the scale to 50, so the scale is raised to 100 only after the
                    // reset. Reversing the two steps would halve every later rate.
                    ResetProgressTracking();
                    TotalProgressBar = 100;
                    frmWait.Show(WinAPI.GetOwnerWindow());
                    frmWait.AddInstruction(oTest.TestDescriptionForSelector(oneTestType, true), "Checking ...");
                    frmWait.ResetProgress();

                    // The wait window is shown again if it did not become visible, with this form
                    // kept disabled.
                    if (!frmWait.Visible) { this.Enabled = false; frmWait.Show(); }
                    frmWait.Refresh();

                    StyleResults oStyle = new StyleResults();
                    oStyles.CheckDatabases = true;
                    oStyle.BespokeExists = oStyles.BespokeExists(testtype);

                    if (oStyles.arrFindReplace != null)
                        oStyle.FindReplace = oStyles.arrFindReplace;

                    // Becomes true when any task row is ticked, or when the colour row is written.
                    bool boolSettingsChanged = false;

                    //For all possible checkboxes
                    if (oStyles.arrSettings != null)
                    {
                        // Writes each box back into column 1 as "Yes" or "No" in the shared table.
                        // A row whose name has no box and is not LinespacingResult is therefore
                        // set to "No". Rows with an empty value are left as they are.
                        for (var y = 0; y <= oStyles.arrSettings.GetUpperBound(0); y++)
                        {
                            if (!string.IsNullOrEmpty(oStyles.arrSettings[y, 1]))
                            {
                                bool isTicked = false;
                                string strSetting = oStyles.arrSettings[y, 0];
                                switch (strSetting)
                                {
                                    case "Allrangesofcurlyquotationmarks":
                                        if (C18108.Checked) isTicked = true;
                                        break;
                                    case "Allrangesofstraightquotationmarks":
                                        if (C18109.Checked) isTicked = true;
                                        break;
                                    case "Allhyphennatedwords":
                                        if (C19903.Checked) isTicked = true;
                                        break;
                                    case "Checklistdistancefromtext":
                                        if (C18149.Checked) isTicked = true;
                                        break;
                                    case "Checklistpunctuation":
                                        if (C18148.Checked) isTicked = true;
                                        break;
                                    case "Linespacing":
                                        if (C18300.Checked) isTicked = true;
                                        break;
                                    case "Checknonbreakingspaces":
                                        if (C18125.Checked) isTicked = true;
                                        break;
                                    case "Montetaper":
                                        if (C18130.Checked) isTicked = true;
                                        break;
                                    case "Checknumbersections":
                                        if (C18112.Checked) isTicked = true;
                                        break;
                                    case "Checkinterword":
                                        if (C20318.Checked) isTicked = true;
                                        break;
                                    case "Ellipsisesposingasrangedash":
                                        if (C20333.Checked) isTicked = true;
                                        break;
                                    case "Checksmarttrackedchanges":
                                        if (C18121.Checked) isTicked = true;
                                        break;
                                    case "Checkdecimalsanddigitgrouping":
                                        if (C18150.Checked) isTicked = true;
                                        break;
                                    case "Checknumberstoendofpara":
                                        if (C18113.Checked) isTicked = true;
                                        break;
                                    case "Checkurls":
                                        if (C18139.Checked) isTicked = true;
                                        break;
                                    case "Allcamelcasedwords":
                                        if (C20317.Checked) isTicked = true;
                                        break;
                                    case "Allcitationtemplates":
                                        if (C18114.Checked) isTicked = true;
                                        break;
                                    case "Checkcrossreferencing":
                                        if (C18140.Checked) isTicked = true;
                                        break;
                                    case "Checkitemspunctuation":
                                        if (C18104.Checked) isTicked = true;
                                        break;
                                    case "Checkacronymsatfirstmention":
                                        if (C18141.Checked) isTicked = true;
                                        break;
                                    case "Checkstetdoubleconsistency":
                                        if (C18103.Checked) isTicked = true;
                                        break;
                                    case "Enumeratedlists":
                                        if (C18137.Checked) isTicked = true;
                                        break;
                                    case "Checkinitialcapitals":
                                        if (C17770.Checked) isTicked = true;
                                        break;
                                    case "Allrangesofcitationtemplates":
                                        if (C18115.Checked) isTicked = true;
                                        break;
                                    case "Checkdatemonthformatandlocalization":
                                        if (C18126.Checked) isTicked = true;
                                        break;
                                    case "Checknumberstomillionandbillion":
                                        if (C18136.Checked) isTicked = true;
                                        break;
                                    case "Addbackmoveupordowninstructions":
                                        if (C18129.Checked) isTicked = true;
                                        break;
                                    case "Checksplitinfinitive":
                                        if (C18110.Checked) isTicked = true;
                                        break;
                                    case "Allinitialbullets":
                                        if (C18135.Checked) isTicked = true;
                                        break;
                                    case "Addbackvariantspelling":
                                        if (C18124.Checked) isTicked = true;
                                        break;
                                    case "Allbullets":
                                        if (C18128.Checked) isTicked = true;
                                        break;
                                    default:
                                        break;
                                }
                                if (oStyles.arrSettings[y, 0] != "LinespacingResult")
                                {
                                    if (isTicked)
                                    {
                                        oStyles.arrSettings[y, 1] = "Yes";
                                        boolSettingsChanged = true;
                                    }
                                    else
                                        oStyles.arrSettings[y, 1] = "No";
                                }
                                else
                                {
                                    // Stores the colour as the combo's index string, for example
                                    // "3". It is "-1" when nothing is selected.
                                    oStyles.arrSettings[y, 1] = Convert.ToString(ImagedComboBox1.SelectedIndex);
                                    if (oStyles.arrSettings[y, 1] != "No")
                                        boolSettingsChanged = true;
                                }
                            }
                        }
                        oStyle.Settings = oStyles.arrSettings;
                    }
                    oStyle.Exclude = oStyles.strExclude;

                    //Now set up the event to watch for progress
                    oTest.UpdateForm += new Test.UpdateFormHandler(this.UpdateProgress);

                    // Passes the chosen range's start and end to WildcardFR.
                    SectionsOfDocument odocSections = new SectionsOfDocument();
                    odocSections.StartPoint = rSelection.Start;
                    odocSections.EndPoint = rSelection.End;
                    bool SaveAsADraft = false;
                    int[] arrExpected = { 0 };
                    // The result tables have one row per settings row and four columns. WildcardFR
                    // fills them and they are then copied to oTest.
                    string[,] arrStringResults = new string[oStyles.arrSettings.GetUpperBound(0) + 1, 4];
                    int[,] arrCountResults = new int[oStyles.arrSettings.GetUpperBound(0) + 1, 4];
                    Word.Range[,] arrMainMatches = new Word.Range[1, 1];

                    WildcardFR wildTest = new WildcardFR(log);
                    try
                    {

                        wildTest.UpdateForm += new WildcardFR.UpdateFormHandler(this.UpdateProgress);
                        wildTest.HitError = HitError;
                        wildTest.blnSelectionSearch = selectionBool;
                        wildTest.WordApp = WordApp;
                        wildTest.docTesting = docTesting;
                        wildTest.oStyle = oStyle;
                        wildTest.arrExpected = arrExpected;
                        wildTest.oPrefs = oPrefs;
                        wildTest.oSections = odocSections;
                        wildTest.arrMainMatches = arrMainMatches;
                        wildTest.arrStringResults = arrStringResults;
                        wildTest.arrCountResults = arrCountResults;
                        // A fixed value passed as-is into WildcardFR.gbLngWordVer.
                        wildTest.gbLngWordVer = 12;
                        wildTest.docRange = rSelection;

                        // Screen updating is off for the run. The finally block turns it back on
                        // even when RunCleanupList throws.
                        WordApp.ScreenUpdating = false;

                        wildTest.RunCleanupList(strProduct);

                        oTest.arrResultsCount = wildTest.arrCountResults;
                        oTest.arrResultsString = wildTest.arrStringResults;

                        //Print output
                        strCheckForError += oTest.PresentResults(TestRunTypes.SingleFile, oTest, IxvoTro.Properties.Settings.Default.Solriza, string.Empty);

                        if (frmWait != null) frmWait.Hide();

                    }
                    catch (Exception exCleanup1)
                    {
                        string strLogText = ErrorInfo("Cleanup 1824");
                        log.LogCritical(strLogText, exCleanup1);

                        // Marks the run as failed so the error dialog is shown below. It also
                        // blocks the success report.
                        SaveAsADraft = true;
                    }
                    finally
                    {
                        if (WordApp != null)
                            WordApp.ScreenUpdating = true;
                    }
                    // Success path, reached only with no test error and no exception. Changed
                    // settings show the report and close this form. Otherwise a message says
                    // nothing was saved.
                    if (!wildTest.HitError & !SaveAsADraft)
                    {
                        if (boolSettingsChanged)
                        {
                            if (string.IsNullOrEmpty(strCheckForError)) strCheckForError = "The settings were saved.";
                            // Newlines become paragraph tags because ReportDisplay renders the
                            // text as HTML.
                            ReportDisplay rd1 = new ReportDisplay(strCheckForError.Replace("\n", "<p>"), "PerfectIt Cleanup - Cleanup Settings Saved");
                            rd1.ShowDialog();
                            this.Close();
                        }
                        else
                            NewMsgBox("No options were selected. The settings were not saved.", string.Empty, false);
                    }
                    // A test-level error is logged with diagnostics and suppresses the error
                    // dialog that an exception would otherwise show.
                    if (wildTest.HitError)
                    {
                        string strLogText = ErrorInfo("Cleanup 1897");
                        log.LogDebug(strLogText);
                        SaveAsADraft = false;
                    }

                    if (SaveAsADraft)
                    {
                        // When the user declines to continue, the form and the wait window are
                        // hidden and the method returns before re-enabling the form.
                        if (ShowErrorFormAndContinue(log.ToString(), true) == false)
                        {
                            this.Hide();
                            if (frmWait != null) frmWait.Hide();
                            return;
                        }
                    }
                }

            }
            // Re-enabled on every path that did not return early, including validation failure and
            // Cancel at the selection prompt.
            this.Enabled = true;
            if (frmWait != null) frmWait.Hide();
        }

    }
}
