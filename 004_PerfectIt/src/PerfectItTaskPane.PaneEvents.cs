/*
 * Runs batch test, fix and paragraph-dump passes over the active Word document and appends their
 * output to the shared errorSummary string. It also handles pane lifecycle, menu and ribbon
 * events, and keeps the chosen style the same across the pane's combo box, the ribbon drop-down
 * and the command bar drop-down. The batch routines reset FunctionChooser and continueTesting and
 * call SetUpEssentials first. They do their work only when arrCountResults is non-null; otherwise
 * they just store the active document in docTesting. Style changes flow through
 * UpdateStyleDropDowns and then SaveStyleSettings, which writes userPreferences. OnPaneLoaded and
 * RestoreWordSettings share a data file and the isUpdating flag.
 */
namespace IxvoTro
{
    using ObroVik.MSO;
    using ObroVik.WD;

    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Diagnostics;
    using TorvoTor.PerfectIt.Core;
    using TorvoTor.PerfectIt.Core.Configuration;
    using TorvoTor.Logging;
    using Word = Microsoft.Office.Interop.Word;
    using TorvoTor.PerfectIt.Core.Wrappers;

    public partial class PerfectItTaskPane : OBDELIXWordTaskPane, ITaskPane
    {
        /// <summary>
        /// Appends one summary entry per test index to errorSummary, walking FunctionChooser from 0
        /// up to 57. Each entry is the row count of arrCountResults followed by a list built from
        /// its rows. The first pass uses the results SetUpEssentials left behind, and each later
        /// pass calls RunSelectedTests for the current index before reading the array again.
        /// </summary>
        private void CollectCountResults()
        {
            FunctionChooser = 0;
            continueTesting = false;
            SetUpEssentials();

            // A null result array means there is nothing to summarise, so only the active document
            // is remembered for later runs.
            if (!(arrCountResults == null))
            {
                // An upper bound of -1 means the array has no rows, and then nothing is appended.
                if (arrCountResults.GetUpperBound(0) > -1)
                {
                    // temp starts from a fixed opening string, and comparing against that string
                    // later tells whether any row was added.
                    string temp = EmbeddedStrings.GetString(-1637643589);
                    for (int i = 0; i <= arrCountResults.GetUpperBound(0); i++)
                    {
                        if (FunctionChooser == 25 | FunctionChooser == 31)
                        {
                            temp = temp + (arrCountResults[i, 0] + arrCountResults[i, 1] - 1);
                        }
                        else
                        {
                            // Column 0 is always written, and column 1 follows after a separator
                            // only when it is positive. For example, row {4, 2} gives 4, the
                            // separator, 2, then the item separator.
                            temp = temp + arrCountResults[i, 0];
                            if (arrCountResults[i, 1] > 0) temp = temp + EmbeddedStrings.GetString(-1637657848) + arrCountResults[i, 1];
                        }
                        temp = temp + EmbeddedStrings.GetString(-1637658066);
                    }
                    // The last character is cut only when something was appended after the opening
                    // string, which removes the tail of the trailing item separator.
                    if (temp != EmbeddedStrings.GetString(-1637643589)) temp = temp.Substring(0, temp.Length - 1);
                    temp = temp + EmbeddedStrings.GetString(-1637638672);
                    // The count is the upper bound plus one. For example, two rows add "2" ahead
                    // of the built list.
                    errorSummary = errorSummary + (arrCountResults.GetUpperBound(0) + 1) + temp;
                    // Resets the on-screen point to -1 before the next test index is run.
                    PointInFunctionOnScreen = -1;
                    FunctionChooser++;

                    // The checks against 57 are repeated before and after RunSelectedTests. If the
                    // index reaches 57 during that call, no further entry is written and the loop
                    // ends.
                    while (FunctionChooser < 57)
                    {
                        // Repaints the pane between tests so progress shows during the batch run.
                        this.Refresh();
                        if (FunctionChooser < 57) RunSelectedTests();
                        if (FunctionChooser < 57)
                        {
                            temp = EmbeddedStrings.GetString(-1637643589);
                            for (int i = 0; i <= arrCountResults.GetUpperBound(0); i++)
                            {
                                // Unlike the first pass, later passes skip rows whose first column
                                // is zero or negative.
                                if (arrCountResults[i, 0] > 0)
                                {
                                    // Test 25 writes column 0 plus column 1 minus 1, so row {10,
                                    // 3} gives 12. Test 31 writes column 1 plus 1, so the same row
                                    // gives 4.
                                    if (FunctionChooser == 25)
                                    {
                                        temp = temp + (arrCountResults[i, 0] + arrCountResults[i, 1] - 1);
                                    }
                                    else if (FunctionChooser == 31)
                                    {
                                        temp = temp + (arrCountResults[i, 1] + 1);
                                    }
                                    else
                                    {
                                        temp = temp + arrCountResults[i, 0];
                                        if (arrCountResults[i, 1] > 0) temp = temp + EmbeddedStrings.GetString(-1637657848) + arrCountResults[i, 1];
                                    }
                                    temp = temp + EmbeddedStrings.GetString(-1637658066);
                                }
                            }
                            if (temp != EmbeddedStrings.GetString(-1637643589)) temp = temp.Substring(0, temp.Length - 1);
                            temp = temp + EmbeddedStrings.GetString(-1637638672);
                            // The count prefix is still the full row count, including rows skipped
                            // by the filter above.
                            errorSummary = errorSummary + (arrCountResults.GetUpperBound(0) + 1) + temp;
                            PointInFunctionOnScreen = -1;
                            FunctionChooser++;
                        }
                    }
                }
            }
            else
            {
                docTesting = wordApp.ActiveDocument;
            }
        }

        /// <summary>
        /// For each test index, selects every item in the active match list in turn and applies the
        /// first button's action. The Word selection text before and after that action goes into
        /// errorSummary. With the MultiDoc setting on, it also records a fix result and may apply
        /// the second button's action, recording its outcome as the undone text. This method never
        /// increments FunctionChooser itself; the loop ends only when the calls inside it move the
        /// index to 57.
        /// </summary>
        private void RunFixesForAllTests(EventArgs e)
        {
            FunctionChooser = 0;
            continueTesting = false;
            SetUpEssentials();

            if (!(arrCountResults == null))
            {
                if (arrCountResults.GetUpperBound(0) > -1)
                {
                    while (FunctionChooser < 57)
                    {
                        // Two passes run when the lower radio button is visible, one for each
                        // location, and only one pass runs when it is hidden.
                        int iTotal = 2;
                        if (!GetFixPane().lowerRadioButton.Visible) iTotal = 1;
                        for (int m = 0; m < iTotal; m++)
                        {
                            // Pass 0 keeps the current list, while pass 1 checks the lower radio
                            // button and reloads the list boxes so FifthListBox holds the matches
                            // for that location.
                            string multiLocation = EmbeddedStrings.GetString(-1637638661);
                            if (m == 1)
                            {
                                multiLocation = EmbeddedStrings.GetString(-1637638676);
                                GetFixPane().lowerRadioButton.Checked = true;
                                UpdateMatchListboxes();
                            }

                            ListBox listBoxToUse;
                            // FifthListBox is used only when the lower radio button is both
                            // visible and checked; every other case uses FourthListBox.
                            if (GetFixPane().lowerRadioButton.Visible)
                            {
                                if (GetFixPane().lowerRadioButton.Checked) listBoxToUse = GetTaskListPane().FifthListBox;
                                else listBoxToUse = GetTaskListPane().FourthListBox;
                            }
                            else listBoxToUse = GetTaskListPane().FourthListBox;
                            for (int i = 0; i < listBoxToUse.Items.Count; i++)
                            {
                                // Any exception for one item is swallowed, and the loop moves on
                                // to the next item. If the exception comes before the log append,
                                // that item leaves no log line.
                                try
                                {
                                    string context = string.Empty;
                                    if (Properties.Settings.Default.MultiDoc)
                                    {
                                        // The context text comes from FourthListBox in pass 0 and
                                        // from FifthListBox in pass 1, at the same index i.
                                        context = m == 0 ? GetTaskListPane().FourthListBox.Items[i].ToString() : GetTaskListPane().FifthListBox.Items[i].ToString();
                                    }

                                    // The selection text is read right after selecting the item
                                    // and again after the first button's action, so the pair shows
                                    // what that action changed.
                                    listBoxToUse.SelectedIndex = i;
                                    string textBeforeChange = wordApp.Selection.Text;
                                    if (GetTaskListPane().FirstButton.Enabled) ApplyListboxChanges(GetTaskListPane().FirstButton, e); // becomes an ignore
                                    string textAfterChange = wordApp.Selection.Text;
                                    // Each log line holds the document name, test index, location
                                    // label, point, text before and text after. The fields are
                                    // joined by one separator and closed by a terminator string.
                                    var loggingForTesting = docTesting.Name + EmbeddedStrings.GetString(-1637667451) + FunctionChooser + EmbeddedStrings.GetString(-1637667451) + multiLocation + EmbeddedStrings.GetString(-1637667451) + PointInFunctionOnScreen + EmbeddedStrings.GetString(-1637667451) + textBeforeChange + EmbeddedStrings.GetString(-1637667451) + textAfterChange + EmbeddedStrings.GetString(-1637668998);
                                    errorSummary += loggingForTesting;

                                    if (Properties.Settings.Default.MultiDoc)
                                    {
                                        // The fix record keeps the context, the original text and
                                        // the fixed text. Undone is filled only when the second
                                        // button is enabled and has been applied.
                                        var fixResultItem = new MultiDoc.Results.DefinitionFixResultItem
                                        {
                                            Context = context,
                                            Original = textBeforeChange,
                                            Fixed = textAfterChange

                                        };
                                        if (GetTaskListPane().SecondButton.Enabled)
                                        {
                                            ApplyListboxChanges(GetTaskListPane().SecondButton, e);

                                            fixResultItem.Undone = wordApp.Selection.Text;
                                        }
                                        // The location type is m + 1, so pass 0 is recorded as
                                        // value 1 and pass 1 as value 2. The test type is the
                                        // current FunctionChooser cast to TestTypes.
                                        MultiDocWriter.AddFixResult((TestTypes)FunctionChooser, PointInFunctionOnScreen, (LocationTypes)(m+1), fixResultItem);

                                    }

                                }
                                catch (Exception) { }
                            }
                        }
                        // Once every item is handled, matches for the current point are loaded
                        // while the index is still below 57, feeding the next loop pass.
                        if (FunctionChooser < 57) LoadMatchesForCurrentPoint();
                        this.Refresh();
                    }

                }
            }
            else
            {
                docTesting = wordApp.ActiveDocument;
            }
        }

        /// <summary>
        /// Appends one line per paragraph to errorSummary: the document name, the paragraph index,
        /// the expected paragraph type and the paragraph text. The text is cleaned first when it
        /// contains either of two marker strings.
        /// </summary>
        private void ExportParagraphDump(EventArgs e)
        {
            FunctionChooser = 0;
            continueTesting = false;
            SetUpEssentials();

            if (!(arrCountResults == null))
            {

                // Everything goes into a StringBuilder and is added to errorSummary only at the
                // end. An exception part-way through therefore leaves errorSummary unchanged.
                try
                {
                    StringBuilder sb = new StringBuilder();
                    // Index 0 is skipped, and the loop runs up to the last index of the
                    // expected-type array.
                    for (int i = 1; i <= gatherInfo.arrExpectedParaTypes.GetUpperBound(0); i++)
                    {
                        // Paragraphs beyond the end of the paragraph-string array are skipped, so
                        // a shorter text array limits the output.
                        if (i <= gatherInfo.arrParagraphStrings.GetUpperBound(0))
                        {
                            // Null entries are replaced in gatherInfo itself, so later readers of
                            // the array also see empty strings.
                            if (gatherInfo.arrParagraphStrings[i] == null) gatherInfo.arrParagraphStrings[i] = string.Empty;
                            else
                            {
                                // The non-short-circuit | runs both searches. Matching text is
                                // rewritten in place with the cleaned version.
                                if (gatherInfo.arrParagraphStrings[i].IndexOf(EmbeddedStrings.GetString(-1637668998)) > -1 | gatherInfo.arrParagraphStrings[i].IndexOf(EmbeddedStrings.GetString(-1637668447)) > -1)
                                {
                                    TextAdjuster oAdjuster = new TextAdjuster(gatherInfo.arrParagraphStrings[i]);
                                    gatherInfo.arrParagraphStrings[i] = oAdjuster.CleanUpParaText();
                                }
                            }
                            sb.Append(Convert.ToString(docTesting.Name + EmbeddedStrings.GetString(-1637667451) + i + EmbeddedStrings.GetString(-1637667451) + gatherInfo.arrExpectedParaTypes[i] + EmbeddedStrings.GetString(-1637667451) + gatherInfo.arrParagraphStrings[i] + EmbeddedStrings.GetString(-1637657543)));
                        }
                    }

                    errorSummary += sb.ToString(); //append as log string in one go

                }
                catch (Exception) { }
            }
            else
            {
                docTesting = wordApp.ActiveDocument;
            }
        }

        /// <summary>
        /// Event handler with an empty body.
        /// </summary>
        private void OnPlaceholderClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event handler with an empty body.
        /// </summary>
        private void OnPaneShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When isUpdating was set by RestoreWordSettings, writes the current document name to the
        /// shared data file, which RestoreWordSettings empties on close. It then captures the Word
        /// application object and adjusts the pane to the window's usable height. Every exception
        /// is swallowed.
        /// </summary>
        private void OnPaneLoaded(object sender, EventArgs e)
        {
            try
            {
                if (isUpdating)
                {
                    string dataFilePathForSinglePerfectIt = IxvoTro.Helpers.FileHelper.FullFilePath(EmbeddedStrings.GetString(-1637677456));
                    try
                    {
                        // StreamWriter on a path creates or overwrites the file, so it holds only
                        // this document name.
                        using (StreamWriter sw = new StreamWriter(dataFilePathForSinglePerfectIt))
                        {
                            sw.Write(docTesting.Name);
                        }
                    }
                    catch (Exception) { }
                }
                // Cleared even when the write failed, so the name is written at most once per
                // update cycle.
                isUpdating = false;
                wordApp = this.WordAppObj as Word.Application;
                if (this.Item != null)
                {
                    // The window checks run only when a task pane item exists and Word has at
                    // least one window open.
                    if (wordApp.Windows.Count > 0)
                    {
                        // A right-hand pane stores the usable height. For any other position, a
                        // usable height below 100 minimizes the pane; for example, 80 minimizes it
                        // and 100 does not.
                        if (this.Item.Position == ObroVik.WD.OBDELIXWordTaskPanePosition.Right) savedUsableHeight = wordApp.ActiveWindow.UsableHeight;
                        else
                        {
                            if (wordApp.ActiveWindow.UsableHeight < 100) this.RegionState = ObroVik.WD.OBDELIXRegionState.Minimized;
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Hands the show event to the shared add-in handler with the Word application and this
        /// pane; any exception is ignored.
        /// </summary>
        private void OnBeforeTaskPaneShow(object sender, OBDELIXBeforeTaskPaneShowEventArgs e)
        {
            try
            {
                global::IxvoTro.AddinModule.CommonProcessOBDELIXBeforeTaskPaneShow(this.WordAppObj as Word._Application, this);
            }
            catch (Exception) { }
        }

        #region GENERAL PURPOSE FUNCTIONS. ALSO FUNCTIONS CALLED FROM MENU COMMAND

        /// <summary>
        /// GETS NAME OF THE ACTIVE DOC
        /// </summary>
        /// <returns></returns>
        public string DocName()
        {
            // Returns an empty string when there is no Word application or reading the document
            // raises a COM or null-reference error. As a side effect, it refreshes wordApp and
            // docTesting.
            string functionReturnValue = string.Empty;
            wordApp = this.WordAppObj as Microsoft.Office.Interop.Word.Application;
            try
            {
                if (wordApp != null)
                {
                    docTesting = wordApp.ActiveDocument;
                    functionReturnValue = docTesting.Name;
                }
            }
            catch (System.Runtime.InteropServices.COMException) { }
            catch (System.NullReferenceException) { }
            return functionReturnValue;
        }

        public OBDELIXWordTaskPane TaskPane()
        {
            return this;
        }

        /// <summary>
        /// Decides whether the current test is worth running, based on the expected paragraph
        /// types. Because &amp; binds tighter than |, index 44 always uses the first list, while 45
        /// to 47 use it only when continueTesting is set. The same pattern holds for 48/49 and 50
        /// to 52.
        /// </summary>
        private bool IsTestApplicable()
        {
            int[] wantedParaTypes = null;
            if (FunctionChooser == 44 | continueTesting & (FunctionChooser == 45 | FunctionChooser == 46 | FunctionChooser == 47))
                wantedParaTypes = new int[] { 6, 31, 7, 41, 34, 35 };
            else if (FunctionChooser == 48 | continueTesting & FunctionChooser == 49)
                wantedParaTypes = new int[] { 16, 33, 31, 12, 41, 32, 9 };
            else if (FunctionChooser == 50 | continueTesting & (FunctionChooser == 51 | FunctionChooser == 52))
                wantedParaTypes = new int[] { 16, 33, 31, 12, 41, 32, 9, 30, 8 };

            // With no list for this index, or no expected types, the test counts as applicable.
            // For example, index 49 with continueTesting false returns true here.
            if (wantedParaTypes == null || gatherInfo.arrExpectedParaTypes.GetUpperBound(0) < 0) return true;

            // Returns true on the first expected type found in the wanted list. For example, index
            // 48 with types {2, 9} returns true because 9 is listed.
            foreach (int paraType in gatherInfo.arrExpectedParaTypes)
            {
                if (Array.IndexOf(wantedParaTypes, paraType) > -1) return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the custom message box modally, centred on its parent, and returns the result the
        /// box set when it closed.
        /// </summary>
        private DialogResult ShowMessageBox(string message, string caption, bool option)
        {
            Msgbox oBox = new Msgbox(message, caption, option);
            oBox.StartPosition = FormStartPosition.CenterParent;
            oBox.ShowDialog();
            return oBox.DialogResult;
        }
        #endregion

        /// <summary>
        /// Opens the advanced settings dialog. On OK, it adopts the dialog's style set, syncs
        /// preferences, reloads definitions and rebuilds the style lists. If the dialog reports an
        /// error and the error form does not continue, the pane is flagged to close and hidden.
        /// </summary>
        public void advancedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool hitError = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                styleDefinitions.MakeSureMyStyleExists();
                styleDefinitions.CheckIfReadOnly();
                using (AdvancedForm oForm = new AdvancedForm(styleDefinitions, logger, userPreferences.DefaultStyle, userPreferences, documentName, FunctionChooser))
                {
                    oForm.StartPosition = FormStartPosition.CenterParent;
                    oForm.readOnly = styleDefinitions.readOnly;
                    if (oForm.ShowDialog() == DialogResult.OK)
                    {
                        if (styleDefinitions.CurrentStyle != oForm.oStyles.CurrentStyle)
                        {
                            // Switching style while a test index from 1 to 56 is active shows a
                            // notice; the change is still applied.
                            if (FunctionChooser > 0 && FunctionChooser < 57)
                            {
                                ShowMessageBox(EmbeddedStrings.GetString(-1637638891), string.Empty, false);
                            }
                        }
                        styleDefinitions = oForm.oStyles;
                        styleDefinitions.CheckIfReadOnly();
                        userPreferences.DefaultStyle = styleDefinitions.CurrentStyle;
                        userPreferences.CurrentStyle = styleDefinitions.CurrentStyle;
                        // Both arguments are passed by reference, so the call may replace
                        // styleDefinitions and styleResults.
                        styleDefinitions.UpdateStyleDefinitionsFromDatabase(ref styleDefinitions, ref styleResults);
                        userPreferences.Write();
                        GetStartOptionsPane().ChoiceComboBox.Text = styleDefinitions.CurrentStyle;
                        // Test 25 also needs its bespoke flag and settings array refreshed from
                        // the new definitions. The settings are copied only when they are
                        // non-null.
                        if (FunctionChooser == 25)
                        {
                            styleResults.BespokeExists = styleDefinitions.BespokeExists(FunctionChooser);
                            if (styleDefinitions.arrSettings != null) styleResults.Settings = styleDefinitions.arrSettings;

                        }
                    }
                    Cursor.Current = Cursors.Default;
                    // hitError stays false when an exception is thrown before this point; the
                    // catch block reports such errors instead.
                    hitError = oForm.HitError;
                }

                // Rebuilds the lists from the current definitions, which also writes the joined
                // names to preferences.
                FillListOfStyles(false);
            }
            catch (Exception er)
            {
                HandleError(er, sender, true);
                Cursor.Current = Cursors.Default;
            }

            if (hitError)
            {

                if (!ShowErrorFormAndContinue(logger.ToString(), true))
                {
                    blnMustClose = true;
                    Hide();
                }
            }
        }


        /// <summary>
        /// Fills the pane combo box and both ribbon-style drop-downs with style names, then selects
        /// the current style, or the fallback style name when the current style is not in the list.
        /// The names come either from the stored pipe-split preference string or fresh from
        /// styleDefinitions, which are then saved back.
        /// </summary>
        public void FillListOfStyles(bool restoreFromTextfile)
        {
            string[] arrStyles;
            bool matchTrouble;
            if (restoreFromTextfile)
            {
                arrStyles = userPreferences.ListOfStyles.Split('|');
                // A null or empty default falls back to the fixed style name. A default that is
                // only whitespace leaves the current style unchanged.
                if (!string.IsNullOrEmpty(userPreferences.DefaultStyle))
                {
                    if (!string.IsNullOrEmpty(userPreferences.DefaultStyle.Trim())) styleDefinitions.CurrentStyle = userPreferences.DefaultStyle;
                }
                else styleDefinitions.CurrentStyle = EmbeddedStrings.GetString(-1637673616);

            }
            else
            {
                arrStyles = styleDefinitions.GetStyleNames();
                string temp = string.Empty;
                // Each name is followed by the separator string, and then the last character is
                // cut off.
                for (int x = 0; x <= arrStyles.GetUpperBound(0); x++)
                {
                    temp = temp + arrStyles[x] + EmbeddedStrings.GetString(-1637667451);
                }
                // Requires at least one style name: with none, temp is empty and Substring throws.
                temp = temp.Substring(0, temp.Length - 1);
                userPreferences.ListOfStyles = temp;
                userPreferences.Write();
            }

            GetStartOptionsPane().ChoiceComboBox.Items.Clear();
            UpdateStyleDropDowns(DropDownMethod.emptyARibbonStyleDropDownBox, string.Empty);
            // matchTrouble ends up true only when the current style is among the non-empty names
            // added.
            matchTrouble = false;
            for (int x = 0; x <= arrStyles.GetUpperBound(0); x++)
            {
                // Empty entries, such as those from a trailing or doubled separator, are not
                // added.
                if (!string.IsNullOrEmpty(arrStyles[x]))
                {
                    GetStartOptionsPane().ChoiceComboBox.Items.Add(arrStyles[x]);
                    UpdateStyleDropDowns(DropDownMethod.fillARibbonStyleDropDownBox, arrStyles[x]);
                    if (styleDefinitions.CurrentStyle == arrStyles[x]) matchTrouble = true;
                }
            }
            if (matchTrouble)
            {
                GetStartOptionsPane().ChoiceComboBox.Text = styleDefinitions.CurrentStyle;
                UpdateStyleDropDowns(DropDownMethod.selectARibbonStyleDropDown, styleDefinitions.CurrentStyle);
            }
            else
            {
                GetStartOptionsPane().ChoiceComboBox.Text = EmbeddedStrings.GetString(-1637673616);
                UpdateStyleDropDowns(DropDownMethod.selectARibbonStyleDropDown, EmbeddedStrings.GetString(-1637673616));
            }
        }

        /// <summary>
        /// Applies one of three actions (empty, add or select) to the style drop-down in the ribbon
        /// group with a given caption, and to the drop-down list on the command bar. Controls are
        /// matched by their runtime type name string. Nothing happens when the ribbon object is
        /// null.
        /// </summary>
        private void UpdateStyleDropDowns(DropDownMethod methodType, string extraVar)
        {
            if (perfectItRibbon != null)
            {
                foreach (ObroVik.MSO.OBDELIXRibbonGroup oGroup in perfectItRibbon.PerfectItOwnRibbon.Controls)
                {
                    if (oGroup.Caption == EmbeddedStrings.GetString(-1637672471))
                    {
                        foreach (object oRibbonControl in oGroup.Controls)
                        {
                            if (oRibbonControl.GetType().ToString() == EmbeddedStrings.GetString(-1637639011))
                            {
                                var dropDown = ((OBDELIXRibbonDropDown)oRibbonControl);

                                if (methodType == DropDownMethod.emptyARibbonStyleDropDownBox)
                                    dropDown.Items.Clear();
                                else if (methodType == DropDownMethod.fillARibbonStyleDropDownBox)
                                {
                                    // The new item's Id is a fixed prefix plus the item count
                                    // before adding. The first item gets index 0, the third gets
                                    // index 2, and so on.
                                    int itemNumberInCollection = dropDown.Items.Count;
                                    OBDELIXRibbonItem myDynamicItem = new OBDELIXRibbonItem();
                                    myDynamicItem.Caption = extraVar;
                                    myDynamicItem.Id = EmbeddedStrings.GetString(-1637639004) + Convert.ToString(itemNumberInCollection);
                                    myDynamicItem.ImageTransparentColor = System.Drawing.Color.Transparent;
                                    dropDown.Items.Add(myDynamicItem);
                                }
                                else if (methodType == DropDownMethod.selectARibbonStyleDropDown)
                                {
                                    // Selection is by caption; if no caption matches, the selected
                                    // item is left unchanged.
                                    foreach (OBDELIXRibbonItem oItem in dropDown.Items)
                                    {
                                        if (oItem.Caption == extraVar)
                                        {
                                            dropDown.SelectedItemId = oItem.Id;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (var oCommandBar in perfectItRibbon.PerfectIt3OwnCommandbar.Controls)
                {
                    if (oCommandBar.GetType().ToString() == EmbeddedStrings.GetString(-1637639085))
                    {
                        ObroVik.MSO.OBDELIXCommandBarDropDownList dropDown = (ObroVik.MSO.OBDELIXCommandBarDropDownList)oCommandBar;
                        if (methodType == DropDownMethod.emptyARibbonStyleDropDownBox)
                            dropDown.Items.Clear();
                        else if (methodType == DropDownMethod.fillARibbonStyleDropDownBox)
                            dropDown.Items.Add(extraVar);
                        else if (methodType == DropDownMethod.selectARibbonStyleDropDown)
                        {
                            // ListIndex is counted from 1 here, so the second list entry sets
                            // ListIndex to 2. An unmatched name leaves the index unchanged.
                            int itemNumber = 1;
                            foreach (string oItem in dropDown.Items)
                            {
                                if (oItem == extraVar)
                                {
                                    dropDown.ListIndex = itemNumber;
                                    break;
                                }
                                itemNumber++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the combo box text into the current style, mirrors it to the ribbon and command
        /// bar, then saves the preferences.
        /// </summary>
        private void OnStyleSelectionChanged(object sender, EventArgs e)
        {
            if (styleDefinitions.CurrentStyle != GetStartOptionsPane().ChoiceComboBox.Text) styleDefinitions.CurrentStyle = GetStartOptionsPane().ChoiceComboBox.Text;
            UpdateStyleDropDowns(DropDownMethod.selectARibbonStyleDropDown, styleDefinitions.CurrentStyle);
            SaveStyleSettings();
        }

        /// <summary>
        /// Handles a style picked from the ribbon drop-down. It warns when a test from 1 to 56 is
        /// active and the style differs, then syncs the ribbon, the combo box and the saved
        /// preferences.
        /// </summary>
        public void OBDELIXDropdownStyleChanged(string newStyle)
        {
            if (styleDefinitions.CurrentStyle != newStyle)
            {
                if (FunctionChooser > 0 && FunctionChooser < 57)
                {
                    ShowMessageBox(EmbeddedStrings.GetString(-1637638891), string.Empty, false);
                }
            }

            styleDefinitions.CurrentStyle = newStyle;
            UpdateStyleDropDowns(DropDownMethod.selectARibbonStyleDropDown, styleDefinitions.CurrentStyle);
            GetStartOptionsPane().ChoiceComboBox.Text = newStyle;
            SaveStyleSettings();
        }

        /// <summary>
        /// Writes the current style as both the current and the default preference, reloads
        /// definitions and saves preferences. Any style other than the fallback also sets a tracked
        /// flag. Failures are logged and rethrown to the caller.
        /// </summary>
        private void SaveStyleSettings()
        {
            try
            {
                userPreferences.CurrentStyle = styleDefinitions.CurrentStyle;
                userPreferences.DefaultStyle = styleDefinitions.CurrentStyle;
                styleDefinitions.UpdateStyleDefinitionsFromDatabase(ref styleDefinitions, ref styleResults);
                userPreferences.Write();
                if (userPreferences.CurrentStyle != EmbeddedStrings.GetString(-1637673616))
                    userPreferences.TrackedItems.Set(EmbeddedStrings.GetString(-1637639070), true);
            }
            catch (Exception err)
            {
                logger.LogInfo(EmbeddedStrings.GetString(-1637639163));
                throw err;
            }
        }
        private void OnHelpClick(object sender, EventArgs e)
        {

            try
            {
                // CodeBase is a file URI. UriBuilder.Path takes its path part, and
                // UnescapeDataString turns escapes such as %20 back into characters before the
                // folder is taken.
                string assemblyFolder = System.IO.Path.GetDirectoryName(
                System.Uri.UnescapeDataString(
                new System.UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
                string helpPath = System.IO.Path.Combine(assemblyFolder, EmbeddedStrings.GetString(-1637674895));
                // Opens the help file next to the add-in assembly at a fixed topic ID.
                Help.ShowHelp(this, helpPath, HelpNavigator.TopicId, EmbeddedStrings.GetString(-1637639121));
            }
            catch (Exception er)
            {
                HandleError(er, sender, true);
            }
        }

        /// <summary>
        /// Hides the pane and returns it to its starting screen.
        /// </summary>
        private void OnHideClick(object sender, EventArgs e)
        {
            Visible = false;
            ResetScreen();
        }

        /// <summary>
        /// Same as OnHideClick: hides the pane and resets the screen.
        /// </summary>
        private void OnPanelHideClick(object sender, EventArgs e)
        {
            Visible = false;
            ResetScreen();
        }

        /// <summary>
        /// Setting the index to 0 before MakeScreen makes the screen be rebuilt for the no-test
        /// state, and focus is then put on the upper start button.
        /// </summary>
        private void ResetScreen()
        {
            FunctionChooser = 0;
            MakeScreen();
            GetStartButtonsPane().UpperButton.Focus();
        }

        private void OnGettingStartedClick(object sender, EventArgs e)
        {
            try
            {
                RibbonFunctions.GettingStarted();
            }
            catch (Exception er)
            {
                HandleError(er, sender, true);
            }
        }

        private void OnWebsiteLinkClick(object sender, EventArgs e)
        {
            // Both link handlers open the same fixed address; the sender is used only for error
            // reporting.
            OpenExternalLink(sender);
        }

        private void OnSupportLinkClick(object sender, EventArgs e)
        {
            OpenExternalLink(sender);
        }

        /// <summary>
        /// Starts the fixed address through the shell.
        /// </summary>
        private void OpenExternalLink(object source)
        {
            string weblist = EmbeddedStrings.GetString(-1637651981);
            try
            {
                Process.Start(weblist);
            }
            catch (System.ComponentModel.Win32Exception woe)
            {
                // Only this error code shows its message to the user; any other Win32Exception is
                // dropped without notice.
                if (woe.ErrorCode == -2147467259) ShowMessageBox(woe.Message, string.Empty, false);
            }
            catch (Exception er)
            {
                HandleError(er, source, true);
            }
        }

        /// <summary>
        /// Shows the help topic; errors go to HandleError.
        /// </summary>
        private void OnRunClick(object sender, EventArgs e)
        {
            try
            {
                ShowHelpTopic();
            }
            catch (Exception er)
            {
                HandleError(er, sender, true);
            }
        }



        /// <summary>
        /// Shows the about dialog with the licence registration.
        /// </summary>
        private void OnAboutClick(object sender, EventArgs e)
        {
            RibbonFunctions.AboutPerfectIt(licenseRegistration);
        }

        /// <summary>
        /// RESTORES THE WORD SETTINGS THAT HAVE BEEN CHANGED
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void RestoreWordSettings(object e, EventArgs m)
        {
            // Restoring Word search, ruler and revision settings happens only after a selection
            // search was started. These steps only switch rulers and revisions back on, never off.
            // Only COMException is caught in this block, so other exceptions leave the method.
            if (blnSelectionSearch)
            {
                try
                {
                    if (wordApp != null)
                    {
                        if (userPreferences.StartedWithRulers) wordApp.ActiveWindow.DisplayRulers = true;
                        if (wordApp.Selection != null)
                        {

                            wordApp.Selection.Find.MatchCase = userPreferences.StartedSearchMatchCase;
                            // The Find options are set back to the values saved when the run
                            // started.
                            wordApp.Selection.Find.MatchWildcards = userPreferences.StartedSearchMatchWild;

                            if (userPreferences.StartedWithRevisions) docTesting.ShowRevisions = true;

                        }
                    }
                }
                catch (COMException) { }
            }
            try
            {
                // Disables the ribbon controls, ignoring any error.
                SetRibbonEnabled(false);
            }
            catch (Exception) { }

            // create file just saying that we have closed

            try
            {
                // Overwrites the data file with an empty string, clearing the document name
                // OnPaneLoaded wrote.
                string dataFilePathForSinglePerfectIt = IxvoTro.Helpers.FileHelper.FullFilePath(EmbeddedStrings.GetString(-1637677456));
                using (StreamWriter sw = new StreamWriter(dataFilePathForSinglePerfectIt))
                {
                    sw.Write(string.Empty);
                }
                // Unless the pane is being forced closed, the next OnPaneLoaded writes the
                // document name again.
                if (!blnMustClose) isUpdating = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Shows the text-to-exclude dialog. First it may refresh the style database: when
        /// DoWeCopyDB sets the flag, the definitions are recreated, upgraded and checked for one
        /// table. On failure the error form is shown and the pane is always hidden, whatever the
        /// form returns.
        /// </summary>
        public void buttonSections_Click(object sender, EventArgs e)
        {

            try
            {
                bool clearExtraFlag = false;

                userPreferences.DoWeCopyDB(logger, ref clearExtraFlag);
                if (clearExtraFlag)
                {
                    logger.LogInfo(EmbeddedStrings.GetString(-1637673631));
                    userPreferences.TrackedItems.Set(EmbeddedStrings.GetString(-1637646617), true);
                    styleDefinitions = new TorvoTor.PerfectIt.Styles.Definitions(logger);
                    styleDefinitions.innoData = Properties.Settings.Default.Innodata;


                    styleDefinitions.CheckDatabases = true;
                    styleDefinitions.AutoUpgradeStyles();
                    var tables = styleDefinitions.GetTables(string.Empty, string.Empty);
                    bool containsNotWantToSearch = false;
                    // Scans the table names for one specific table. When it is missing, a database
                    // action runs with the fallback style name.
                    for (int x = 0; x <= tables.GetUpperBound(0); x++)
                    {
                        if (tables[x] == EmbeddedStrings.GetString(-1637673700)) containsNotWantToSearch = true;

                    }
                    if (!containsNotWantToSearch) styleDefinitions.DatabaseDo(TorvoTor.PerfectIt.Styles.Definitions.DataBaseAction.MakeSureWeHavePartiallyBannedWordForSuggestions, EmbeddedStrings.GetString(-1637673616), string.Empty);
                }

                // The text sections must be loaded before the dialog is built from these
                // definitions.
                styleDefinitions.GetTextSections();

                using (TextToExclude oForm = new TextToExclude(styleDefinitions, logger, FunctionChooser))
                {
                    oForm.StartPosition = FormStartPosition.CenterParent;
                    if (oForm.ShowDialog() == DialogResult.OK)
                    {
                        // Only an OK result replaces the definitions with the dialog's edited
                        // copy.
                        styleDefinitions = oForm.oStyles;
                    }
                }
            }
            catch (Exception er)
            {
                logger.LogDebug(er.Message + er.StackTrace);
                ShowErrorFormAndContinue(logger.ToString(), false);
                Hide();
            }
        }



        #region MAIN FORM STUFF

        private void OnToggleClick(object sender, EventArgs e)
        {
            // A false argument makes the call a plain toggle of the options panel.
            ToggleAdvancedPanel(false);
        }

        /// <summary>
        /// With show true, always opens the options panel; otherwise toggles it. The lower start
        /// button label is set to match the new state, and the layout is refreshed when the
        /// container exists.
        /// </summary>
        private void ToggleAdvancedPanel(bool show)
        {
            if (!GetStartOptionsPane().Visible || show)
            {
                GetStartOptionsPane().Visible = true;
                GetStartButtonsPane().LowerButton.Text = EmbeddedStrings.GetString(-1637639210);
            }
            else
            {
                GetStartOptionsPane().Visible = false;
                GetStartButtonsPane().LowerButton.Text = EmbeddedStrings.GetString(-1637644490);
            }
            if (verticalContainer != null)
                verticalContainer.RefreshLayout();
        }


        /// <summary>
        /// DISPLAYS THE STYLESHEET EDITOR
        /// </summary>
        public void buttonChangeSettings_Click(object sender, EventArgs e)
        {
            // These calls sit outside the try, so exceptions from them reach the caller without
            // the error form.
            styleDefinitions.MakeSureMyStyleExists();

            styleDefinitions.CheckIfReadOnly();

            // The editor works on the style named in the combo box, so it is copied in before the
            // editor opens.
            styleDefinitions.CurrentStyle = GetStartOptionsPane().ChoiceComboBox.Text;

            // The editor gets a style-sheet-mode test with the default test type, run type
            // SingleFile and an empty name. The dialog result is not used.
            TorvoTor.PerfectIt.Core.Test callingTest = new TorvoTor.PerfectIt.Core.Test(logger, default(TestTypes), TestRunTypes.SingleFile, string.Empty);
            callingTest.editMode = Test.EditorMode.StyleSheetMode;
            try
            {
                using (StyleSheetEditor oForm = new StyleSheetEditor(callingTest, styleDefinitions, logger, styleDefinitions.readOnly, documentName))
                {
                    if (oForm.ShowDialog() == DialogResult.OK)
                    {
                    }
                }
            }
            catch (Exception er)
            {
                logger.LogDebug(er.Message + er.StackTrace);
                ShowErrorFormAndContinue(logger.ToString(), false);
                Hide();
            }
        }


        /// <summary>
        /// ENABLE/DISABLE COMMAND BARS
        /// </summary>
        /// <param name="enable"></param>
        private void SetRibbonEnabled(bool enable)
        {
            // In the matched ribbon group, sets every button except the one with an excluded
            // caption, and every drop-down. On the command bar, only buttons with two given
            // captions and the drop-down list with one given caption change.
            if (perfectItRibbon != null)
            {
                foreach (ObroVik.MSO.OBDELIXRibbonGroup oGroup in perfectItRibbon.PerfectItOwnRibbon.Controls)
                {
                    if (oGroup.Caption == EmbeddedStrings.GetString(-1637672471))
                    {
                        foreach (object ribbonControl in oGroup.Controls)
                        {
                            if (ribbonControl.GetType().ToString() == EmbeddedStrings.GetString(-1637639230))
                            {
                                ObroVik.MSO.OBDELIXRibbonButton oRibbonControl = (ObroVik.MSO.OBDELIXRibbonButton)ribbonControl;
                                if (oRibbonControl.Caption != EmbeddedStrings.GetString(-1637671074)) oRibbonControl.Enabled = enable;
                            }
                            else if (ribbonControl.GetType().ToString() == EmbeddedStrings.GetString(-1637639011))
                            {
                                ObroVik.MSO.OBDELIXRibbonDropDown oZone = (ObroVik.MSO.OBDELIXRibbonDropDown)ribbonControl;
                                oZone.Enabled = enable;
                            }
                        }
                    }
                }
                foreach (var ribbonControl in perfectItRibbon.PerfectIt3OwnCommandbar.Controls)
                {
                    // breakout is reset for each control, so a caption match affects only that
                    // control.
                    bool breakout = false;
                    if (ribbonControl.GetType().ToString() == EmbeddedStrings.GetString(-1637639189))
                    {
                        ObroVik.MSO.OBDELIXCommandBarButton oCheckerBoxButton = (ObroVik.MSO.OBDELIXCommandBarButton)ribbonControl;
                        string caption = oCheckerBoxButton.Caption;
                        if (caption == EmbeddedStrings.GetString(-1637671733) || caption == EmbeddedStrings.GetString(-1637671753))
                            breakout = true;
                        if (breakout) oCheckerBoxButton.Enabled = enable;
                    }

                    else if (ribbonControl.GetType().ToString() == EmbeddedStrings.GetString(-1637639085))
                    {
                        ObroVik.MSO.OBDELIXCommandBarDropDownList oZone = (ObroVik.MSO.OBDELIXCommandBarDropDownList)ribbonControl;
                        if (oZone.Caption == EmbeddedStrings.GetString(-1637671670))
                            breakout = true;
                        if (breakout) oZone.Enabled = enable;
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern as SetRibbonEnabled for a different ribbon group. It sets that group's
        /// buttons, except the excluded caption, and command bar buttons with three given captions;
        /// drop-downs are not changed.
        /// </summary>
        private void SetSectionRibbonEnabled(bool enable)
        {
            if (perfectItRibbon != null)
            {
                foreach (ObroVik.MSO.OBDELIXRibbonGroup oGroup in perfectItRibbon.PerfectItOwnRibbon.Controls)
                {
                    if (oGroup.Caption == EmbeddedStrings.GetString(-1637672177))
                    {
                        foreach (object ribbonControl in oGroup.Controls)
                        {
                            if (ribbonControl.GetType().ToString() == EmbeddedStrings.GetString(-1637639230))
                            {
                                ObroVik.MSO.OBDELIXRibbonButton oRibbonControl = (ObroVik.MSO.OBDELIXRibbonButton)ribbonControl;
                                if (oRibbonControl.Caption != EmbeddedStrings.GetString(-1637671074)) oRibbonControl.Enabled = enable;
                            }
                        }
                    }
                }
                foreach (var ribbonControl in perfectItRibbon.PerfectIt3OwnCommandbar.Controls)
                {
                    if (ribbonControl.GetType().ToString() == EmbeddedStrings.GetString(-1637639189))
                    {
                        ObroVik.MSO.OBDELIXCommandBarButton oCheckerBoxButton = (ObroVik.MSO.OBDELIXCommandBarButton)ribbonControl;
                        string caption = oCheckerBoxButton.Caption;
                        if (caption == EmbeddedStrings.GetString(-1637671479) || caption == EmbeddedStrings.GetString(-1637670960) || caption == EmbeddedStrings.GetString(-1637671412))
                            oCheckerBoxButton.Enabled = enable;
                    }
                }

            }
        }

        /// <summary>
        /// Each of these five methods shows exactly one of the five task list boxes, hides the
        /// others and brings the shown one to the front. This one shows FourthListBox, the list
        /// RunFixesForAllTests uses by default.
        /// </summary>
        public void MainMatchListboxVisible()
        {
            GetTaskListPane().FourthListBox.Visible = true;
            GetTaskListPane().ThirdListBox.Visible = false;
            GetTaskListPane().FifthListBox.Visible = false;
            GetTaskListPane().SecondListBox.Visible = false;
            GetTaskListPane().FirstListBox.Visible = false;
            GetTaskListPane().FourthListBox.BringToFront();
        }

        /// <summary>
        /// Shows only ThirdListBox.
        /// </summary>
        public void ExtraMainMatchListboxVisible()
        {
            GetTaskListPane().FourthListBox.Visible = false;
            GetTaskListPane().ThirdListBox.Visible = true;
            GetTaskListPane().FifthListBox.Visible = false;
            GetTaskListPane().SecondListBox.Visible = false;
            GetTaskListPane().FirstListBox.Visible = false;
            GetTaskListPane().ThirdListBox.BringToFront();
        }

        /// <summary>
        /// Shows only FifthListBox, the list RunFixesForAllTests uses for the lower location.
        /// </summary>
        public void ReverseMatchListboxVisible()
        {
            GetTaskListPane().FourthListBox.Visible = false;
            GetTaskListPane().ThirdListBox.Visible = false;
            GetTaskListPane().FifthListBox.Visible = true;
            GetTaskListPane().SecondListBox.Visible = false;
            GetTaskListPane().FirstListBox.Visible = false;
            GetTaskListPane().FifthListBox.BringToFront();
        }

        /// <summary>
        /// Shows only SecondListBox.
        /// </summary>
        public void ExtraReverseMatchListboxVisible()
        {
            GetTaskListPane().FourthListBox.Visible = false;
            GetTaskListPane().ThirdListBox.Visible = false;
            GetTaskListPane().FifthListBox.Visible = false;
            GetTaskListPane().SecondListBox.Visible = true;
            GetTaskListPane().FirstListBox.Visible = false;
            GetTaskListPane().SecondListBox.BringToFront();
        }

        /// <summary>
        /// Shows only FirstListBox.
        /// </summary>
        public void AdditionalTasksListboxVisible()
        {
            GetTaskListPane().FourthListBox.Visible = false;
            GetTaskListPane().ThirdListBox.Visible = false;
            GetTaskListPane().FifthListBox.Visible = false;
            GetTaskListPane().SecondListBox.Visible = false;
            GetTaskListPane().FirstListBox.Visible = true;
            GetTaskListPane().FirstListBox.BringToFront();
        }

        #endregion

        #region GET BUTTON AND MENU TEXTS

        /// <summary>
        /// Swaps the caption of a button in the matched ribbon group between two paired texts. A
        /// button showing one text takes newText only when newText is the other text. The scan
        /// stops at the first button that already shows newText or at the first change.
        /// </summary>
        private void SetButtonCaption(string newText)
        {
            if (perfectItRibbon != null)
            {
                foreach (ObroVik.MSO.OBDELIXRibbonGroup oGroup in perfectItRibbon.PerfectItOwnRibbon.Controls)
                {
                    if (oGroup.Caption == EmbeddedStrings.GetString(-1637672177))
                    {
                        foreach (ObroVik.MSO.OBDELIXRibbonButton oRibbonControl in oGroup.Controls)
                        {
                            if (newText == oRibbonControl.Caption)
                            {
                                break;
                            }
                            bool makeChange = false;
                            string caption = oRibbonControl.Caption;
                            if (caption == EmbeddedStrings.GetString(-1637678918))
                            {
                                if (newText == EmbeddedStrings.GetString(-1637644755)) makeChange = true;
                            }
                            else if (caption == EmbeddedStrings.GetString(-1637644755))
                            {
                                if (newText == EmbeddedStrings.GetString(-1637678918)) makeChange = true;
                            }
                            if (makeChange)
                            {
                                oRibbonControl.Caption = newText;
                                break;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        private void IncrementTrackedCount()
        {
            // Reads the stored counter, adds one and writes it back under the same key.
            int count = userPreferences.TrackedItems.Get<int>(EmbeddedStrings.GetString(-1637639236));
            count++;
            userPreferences.TrackedItems.Set(EmbeddedStrings.GetString(-1637639236), count);
        }

    }
}
