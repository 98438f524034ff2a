/*
 * Runs the document-wide cleanup and report tasks of the task pane and handles the pane's close,
 * document-activation, licence-check and registration events. RunSelectedTask reads the selected
 * index of the first task list box, dispatches to a routine (accept revisions, delete comments,
 * update tables of contents or fields, collapse spaces, show the log, compile comments, delete
 * metadata), then marks that list item green. The space and hidden-text cleanups share one
 * pattern: configure a WildcardFR with the pane's Word application, document and selection flag,
 * switch screen updating off, run StorySearcher with a CleanupChoice, switch it back on and report
 * the count. AdjustExpected re-aligns the stored expected paragraph types after the document is
 * edited by matching old and current paragraphs on space counts and upper-cased first words.
 * Shared pane state such as docTesting, wordApp, FunctionChooser, userPreferences and
 * progressState links these methods.
 */
using System;
using System.Windows.Forms;
using ObroVik.WD;
using Microsoft.Office.Interop.Word;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.Licensing.Core.Entities;
using IxvoTro.Entities;
using Settings = IxvoTro.Properties.Settings;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro
{
    public partial class PerfectItTaskPane : OBDELIXWordTaskPane, ITaskPane
    {
        #region Public Methods
        /// <summary>
        /// Shows a one-off balloon tooltip for a help topic. Five nested guards must all pass:
        /// balloon help enabled, mouse not held down, no current test cycling through all tests,
        /// FunctionChooser not equal to 58, and the topic not yet flagged in
        /// progressState.LoadedFlags. The topic enum value is cast to int and used as an index into
        /// LoadedFlags, Values (title) and Names (body text), so those arrays must cover every
        /// TableMode value passed in.
        /// </summary>
        private void ShowBalloonTip(StringTable.TableMode ShowType)
        {
            if (userPreferences.BalloonHelp)
            {
                if ((!blnMouseDown))
                {
                    // A null currentTest does not block the tip; only an existing test with
                    // cycleAllTests set does.
                    if ((!((currentTest != null) && (currentTest.cycleAllTests))))
                    {
                        if (FunctionChooser != 58)
                        {
                            // Once the flag for this topic is set at the end of the method, later
                            // calls with the same topic return here, so each topic appears at most
                            // once for a given progressState.
                            if ((!progressState.LoadedFlags[(int)ShowType]))
                            {
                                ToolTip newToolTip = new ToolTip();
                                newToolTip.ToolTipTitle = progressState.Values[((int)ShowType)];
                                newToolTip.UseFading = true;
                                newToolTip.UseAnimation = true;
                                newToolTip.IsBalloon = true;
                                // The advanced panel is opened before any tip is shown for the two
                                // correction topics; the tip for these topics is later anchored to
                                // ThirdActionButton on the start options pane.
                                if ((ShowType == StringTable.TableMode.ApplyCorrection) | (ShowType == StringTable.TableMode.ApplyCorrectionC))
                                {
                                    ToggleAdvancedPanel(true);
                                }
                                if (ShowType == StringTable.TableMode.BroadAssumption)
                                {
                                    // ToolTip.Show takes x and y relative to the anchor control,
                                    // so x = Width - 15 puts the tip near the right edge and y =
                                    // -70 puts it above the control. For a 200-pixel-wide track
                                    // bar the anchor point is (185, -70). The last argument is the
                                    // display time in milliseconds.
                                    newToolTip.Show(progressState.Names[(int)ShowType], GetErrorPane().ProgressTrackBar, GetErrorPane().ProgressTrackBar.Width - 15, -70, 3000);
                                }
                                else if (ShowType == StringTable.TableMode.Tests)
                                {
                                    // For the Tests topic the tip sits closer to the list box
                                    // (-35) and further in from the right edge (Width - 50) than
                                    // the other topics.
                                    newToolTip.Show(progressState.Names[(int)ShowType], GetTaskListPane().FourthListBox, GetTaskListPane().FourthListBox.Width - 50, -35, 3000);
                                }
                                else if (ShowType == StringTable.TableMode.StyleGuide)
                                {
                                    newToolTip.Show(progressState.Names[(int)ShowType], GetFixPane().optionsGroup, GetFixPane().optionsGroup.Width - 15, -70, 3000);
                                }
                                else if (ShowType == StringTable.TableMode.Resources)
                                {
                                    newToolTip.Show(progressState.Names[(int)ShowType], GetTaskListPane().FourthListBox, GetTaskListPane().FourthListBox.Width - 15, -70, 3000);
                                }
                                else if (ShowType == StringTable.TableMode.Options)
                                {
                                    newToolTip.Show(progressState.Names[(int)ShowType], GetCurrentTestInfoPane().ProgressBar, GetCurrentTestInfoPane().ProgressBar.Width - 30, -70, 3000);
                                }
                                else if ((ShowType == StringTable.TableMode.ApplyCorrection) | (ShowType == StringTable.TableMode.ApplyCorrectionC))
                                {
                                    // The correction topics stay on screen for 4000 ms instead of
                                    // 3000.
                                    newToolTip.Show(progressState.Names[(int)ShowType], GetStartOptionsPane().ThirdActionButton, GetStartOptionsPane().ThirdActionButton.Width - 30, -22, 4000);
                                }
                                // The flag is set after the if/else chain, so a topic whose mode
                                // matches none of the branches is still recorded as shown.
                                progressState.LoadedFlags[(int)ShowType] = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Decides what happens after the user moves within a results list box. It first scans the
        /// row PointInFunctionOnScreen of arrListBoxCurrentText for a location marker entry
        /// ("gChangeLocations", "gCommentLocation" or "gRevisionLocation"). With no marker and
        /// JumpError enabled, it loads matches for the current point. Otherwise, if JumpLocation is
        /// on and the event came from FourthListBox, it may step the selection to the next entry.
        /// If neither applies and no marker was found, it clears the error context and shows the
        /// BroadAssumption tip.
        /// </summary>
        private void ProcessListBoxNavigation(MyListBoxProperties lboxProperties, ListBox myList, object sender)
        {
            // blnFound starts true and means "no marker seen yet"; blnPos follows it, so the two
            // flags always hold the same value.
            bool blnFound = true;
            bool blnPos = true;
            // The loop runs while i is below GetUpperBound(1), so the last column of the row is
            // never examined. With an upper bound of 4, columns 0 to 3 are checked.
            for (int i = 0; i < lboxProperties.arrListBoxCurrentText.GetUpperBound(1); i++)
            {
                if (!string.IsNullOrEmpty(lboxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, i]))
                {
                    string strListText = lboxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, i];
                    // The non-short-circuit | evaluates all three comparisons, which gives the
                    // same result as || here because each side is a plain string comparison.
                    if (strListText == "gChangeLocations" | strListText == "gCommentLocation" | strListText == "gRevisionLocation")
                    {
                        blnFound = false;
                        blnPos = false;
                    }
                }

                // The scan stops at the first marker, since one marker is enough to clear both
                // flags.
                if (!blnFound)
                {
                    break;
                }

            }

            // & on two bools gives true only when JumpError is on and no marker was found.
            if ((userPreferences.JumpError & blnPos) == true)
            {
                LoadMatchesForCurrentPoint();
            }
            else if (userPreferences.JumpLocation && sender == GetTaskListPane().FourthListBox)
            {
                // SelectedIndex is used both as a list index and as a column of
                // arrListBoxCurrentText, so the array row must stay in step with the list items. A
                // SelectedIndex of -1 (no selection) makes the check below look at index 0.
                int iCurrentSelection = myList.SelectedIndex;
                // Ensures that an item after the current selection exists before reading its text.
                // With 5 items and selection 3, index 4 is checked; with selection 4, nothing
                // happens.
                if (myList.Items.Count > iCurrentSelection + 1)
                {
                    string strListText1 = lboxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, iCurrentSelection + 1];
                    if (strListText1 == "gChangeLocations" | strListText1 == "gCommentLocation" | strListText1 == "gRevisionLocation")
                    {

                        // Changing SelectedIndex raises the list box's SelectedIndexChanged event,
                        // so any handler on that event runs again for the newly selected marker
                        // entry.
                        myList.SelectedIndex = (iCurrentSelection + 1);
                    }
                }
            }
            else if (blnFound == true)
            {
                // Reached only when no marker was found and neither jump preference produced an
                // action; the context pane is cleared before the BroadAssumption tip is shown on
                // the progress track bar.
                GetErrorPane().ClearContext();
                ShowBalloonTip(StringTable.TableMode.BroadAssumption);
            }
        }

        /// <summary>
        /// Deletes every comment in the tested document with screen updating switched off. If a
        /// deletion throws, the loop stops, fiSingleComment is shown, and the remaining comments
        /// stay in place. Screen updating is turned back on after the try/catch, and
        /// fiDeleteAllComments is shown whether or not an error occurred.
        /// </summary>
        public void deleteAllComments()
        {
            this.wordApp.ScreenUpdating = false;
            try
            {
                // Word collections are 1-based, and deleting an item renumbers the items after it,
                // so the loop runs from Count down to 1. A forward loop would skip every second
                // comment: after Item(1) is deleted, the old Item(2) becomes Item(1).
                for (int i = this.docTesting.Comments.Count; i >= 1; i--)
                {
                    this.docTesting.Comments.Item(i).Delete();
                }
            }
            catch (System.Exception)
            {
                ShowMessageBox(FatalIssues.fiSingleComment, string.Empty, false);
            }
            this.wordApp.ScreenUpdating = true;
            ShowMessageBox(FatalIssues.fiDeleteAllComments, string.Empty, false);
        }
        /// <summary>
        /// Accepts all tracked revisions when there is at least one, then shows
        /// fiAllRevisionsAccepted in every case, including when there were none. RunSelectedTask
        /// calls this only after checking for revisions and document protection and after the user
        /// confirms.
        /// </summary>
        public void acceptAllChanges()
        {
            this.wordApp.ScreenUpdating = false;
            if (this.docTesting.Revisions.Count >= 1)
            {
                this.docTesting.AcceptAllRevisions();
            }
            this.wordApp.ScreenUpdating = true;
            ShowMessageBox(FatalIssues.fiAllRevisionsAccepted, string.Empty, false);
        }
        /// <summary>
        /// Updates every table of contents in the tested document with screen updating off, then
        /// reports success. When the document has no tables of contents it only shows fiNoTOC and
        /// leaves screen updating untouched.
        /// </summary>
        public void UpdateTheTOC()
        {
            if (this.docTesting.TablesOfContents.Count > 0)
            {
                this.wordApp.ScreenUpdating = false;

                foreach (Word.TableOfContents myTOC in this.docTesting.TablesOfContents)
                {
                    myTOC.Update();
                }
                this.wordApp.ScreenUpdating = true;

                ShowMessageBox(FatalIssues.fiTOCupdate, string.Empty, false);
            }
            else ShowMessageBox(FatalIssues.fiNoTOC, string.Empty, false);
        }
        /// <summary>
        /// Collapses runs of spaces, or with trailingSpaces set removes trailing spaces, across the
        /// document's stories through WildcardFR, then reports how many changes were made.
        /// StorySearcher fills count through its ref parameter. The search scope follows the pane's
        /// blnSelectionSearch flag.
        /// </summary>
        public void TwoSpacesToOne(bool trailingSpaces = false)
        {
            // The WildcardFR instance is created for this call only and receives the pane's
            // logger, Word application, tested document and selection flag before StorySearcher
            // runs.
            WildcardFR FindandRep = new WildcardFR(logger);
            FindandRep.blnSelectionSearch = this.blnSelectionSearch;
            FindandRep.WordApp = this.wordApp;
            FindandRep.docTesting = docTesting;
            int count = 0;
            this.wordApp.ScreenUpdating = false;
            // The optional parameter picks the cleanup mode: false (the default, used by task 3)
            // selects RemoveMultipleSpacesLoop, and true (task 4) selects RemoveTrailingSpaces.
            if (!trailingSpaces)
                FindandRep.StorySearcher(WildcardFR.CleanupChoice.RemoveMultipleSpacesLoop, ref count);
            else
                FindandRep.StorySearcher(WildcardFR.CleanupChoice.RemoveTrailingSpaces, ref count);
            this.wordApp.ScreenUpdating = true;
            string strEndResult = Solriza.PerfectIt.Constants.Instances;
            // SAreChanged is appended for every count other than exactly 1, so a count of 0 or 3
            // gets the longer wording and a count of 1 does not.
            if (count != 1)
                strEndResult += Solriza.PerfectIt.Constants.SAreChanged;
            // The message is built as documentName + Occurrences + count + Instances (plus
            // SAreChanged when needed) + SearchingSelection; for count 3 the number 3 appears
            // between Occurrences and Instances.
            ShowMessageBox(documentName + Solriza.PerfectIt.Constants.Occurrences + count + strEndResult + Solriza.PerfectIt.Constants.SearchingSelection, string.Empty, false);
        }
        /// <summary>
        /// Removes hidden text through the same WildcardFR pattern as TwoSpacesToOne, using the
        /// RemoveHiddenText choice, and reports the count in the same message format.
        /// </summary>
        private void RemoveHiddenTextFromDocument()
        {
            WildcardFR FindandRep = new WildcardFR(logger);
            FindandRep.blnSelectionSearch = this.blnSelectionSearch;
            FindandRep.WordApp = this.wordApp;
            FindandRep.docTesting = docTesting;
            int count = 0;
            this.wordApp.ScreenUpdating = false;
            FindandRep.StorySearcher(WildcardFR.CleanupChoice.RemoveHiddenText, ref count);
            this.wordApp.ScreenUpdating = true;
            string strEndResult = Solriza.PerfectIt.Constants.Instances;
            if (count != 1)
                strEndResult += Solriza.PerfectIt.Constants.SAreChanged;
            ShowMessageBox(documentName + Solriza.PerfectIt.Constants.Occurrences + count + strEndResult + Solriza.PerfectIt.Constants.SearchingSelection, string.Empty, false);
        }
        /// <summary>
        /// Removes spaces that come before punctuation using the RemoveSpaceBeforePunctuationLoop
        /// choice. Task 7 of RunSelectedTask calls it, and it reports the count in the same message
        /// format as the other cleanups.
        /// </summary>
        private void RemoveSpaceBeforePunctuation()
        {
            WildcardFR FindandRep = new WildcardFR(logger);
            FindandRep.blnSelectionSearch = this.blnSelectionSearch;
            FindandRep.WordApp = this.wordApp;
            FindandRep.docTesting = docTesting;
            int count = 0;
            this.wordApp.ScreenUpdating = false;
            FindandRep.StorySearcher(WildcardFR.CleanupChoice.RemoveSpaceBeforePunctuationLoop, ref count);
            this.wordApp.ScreenUpdating = true;
            string strEndResult = Solriza.PerfectIt.Constants.Instances;
            if (count != 1)
                strEndResult += Solriza.PerfectIt.Constants.SAreChanged;
            ShowMessageBox(documentName + Solriza.PerfectIt.Constants.Occurrences + count + strEndResult + Solriza.PerfectIt.Constants.SearchingSelection, string.Empty, false);
        }

        /// <summary>
        /// Runs the task chosen in the first task list box. The numbered cases follow the positions
        /// of the items in that list, so reordering the list changes which routine runs. After any
        /// recognised index, proceed stays true and the item text is replaced with its green-light
        /// version, even when the task reported nothing to do or the user declined a confirmation.
        /// Exceptions go to HandleError, and the cursor is reset to the default both in the catch
        /// and in the finally block.
        /// </summary>
        private void RunSelectedTask(object sender, EventArgs e)
        {
            try
            {
                bool proceed = true;
                string ReportLog;
                // A SelectedIndex of -1 (nothing selected) or any index above 10 falls to the
                // default case.
                switch (GetTaskListPane().FirstListBox.SelectedIndex)
                {
                    case 0:
                        // GenerateAbbreviationTable returns the report text; an empty or null
                        // result means no abbreviations were found.
                        ReportLog = GenerateAbbreviationTable();
                        
                        if (string.IsNullOrEmpty(ReportLog))
                            ShowMessageBox(FatalIssues.fiNoResults, string.Empty, false);
                        else
                        {
                            ReportDisplay theMsgBox = new ReportDisplay(ReportLog, ReportHeaders.rhAbbreviations);
                            theMsgBox.Show();
                            // After the report is shown, the current test's RegexPattern is
                            // cleared when a test exists.
                            if (currentTest != null) currentTest.RegexPattern = string.Empty;
                        }
                        break;
                    case 8:
                        // Revisions can be accepted only when the document has some and its
                        // protection is not wdAllowOnlyRevisions; in that protection mode a
                        // message naming the document is shown instead.
                        if (docTesting.Revisions.Count > 0)
                        {
                            if (docTesting.ProtectionType != WdProtectionType.wdAllowOnlyRevisions)
                            {
                                // The confirmation dialog is disposed by the using block.
                                // acceptAllChanges runs only when the dialog returns OK.
                                using (ConfirmBox myConfirmForm = new ConfirmBox(false, Solriza.PerfectIt.Constants.fiRevisionsConfirm, true, string.Empty, false, Solriza.PerfectIt.Constants.Yes, Solriza.PerfectIt.Constants.No))
                                {
                                    myConfirmForm.StartPosition = FormStartPosition.CenterParent;
                                    if (myConfirmForm.ShowDialog() == DialogResult.OK)
                                        acceptAllChanges();
                                }
                            }
                            else ShowMessageBox(Solriza.PerfectIt.Constants.fiCannotAccept + documentName + Solriza.PerfectIt.Constants.fiCannotAccept2, string.Empty, false);
                        }
                        else ShowMessageBox(Solriza.PerfectIt.Constants.fiNoCommentsToAccept, string.Empty, false);
                        break;
                    case 9:
                        // Comments are deleted only after the same kind of confirmation; with zero
                        // comments only fiNoCommentsToDelete is shown.
                        if (docTesting.Comments.Count > 0)
                        {
                            using (ConfirmBox myConfirmForm = new ConfirmBox(false, Solriza.PerfectIt.Constants.fiCommentsConfirm, true, string.Empty, false, Solriza.PerfectIt.Constants.Yes, Solriza.PerfectIt.Constants.No))
                            {
                                myConfirmForm.StartPosition = FormStartPosition.CenterParent;
                                if (myConfirmForm.ShowDialog() == DialogResult.OK)
                                    deleteAllComments();
                            }
                        }
                        else ShowMessageBox(Solriza.PerfectIt.Constants.fiNoCommentsToDelete, string.Empty, false);
                        break;
                    case 1:
                        UpdateTheTOC();
                        break;
                    case 2:
                        bool blnUpdated = false;
                        // Only REF and SEQ fields are updated; other field types are left
                        // unchanged. blnUpdated records whether at least one such field existed,
                        // which selects between the two result messages.
                        foreach (Field myField in this.docTesting.Fields)
                        {

                            if (myField.Type == WdFieldType.wdFieldRef | myField.Type == WdFieldType.wdFieldSequence)
                            {
                                myField.Update();
                                blnUpdated = true;
                            }
                        }
                        if (blnUpdated == true) ShowMessageBox(Solriza.PerfectIt.Constants.fiUpdatedFields, string.Empty, false);
                        else ShowMessageBox(Solriza.PerfectIt.Constants.fiDidNotUpdateFields, string.Empty, false);
                        break;
                    case 3:
                        TwoSpacesToOne();
                        break;
                    case 4:
                        TwoSpacesToOne(true);
                        break;
                    case 5:
                        // The log view needs a non-empty strLog. A word count of the document is
                        // computed and passed to LogSummary, whose summary is placed in front of
                        // the log text.
                        if (!string.IsNullOrEmpty(strLog))
                        {
                            int intNoOfParas = 0;
                            try
                            {
                                bool blnCountFootnotes = false;
                                if (styleDefinitions.checkFootnotes) blnCountFootnotes = true;
                                // ComputeStatistics is asked for the word count, not the paragraph
                                // count, and footnotes are included only when
                                // styleDefinitions.checkFootnotes is set. Any failure leaves the
                                // count at 0 so the log can still be shown.
                                intNoOfParas = docTesting.ComputeStatistics(WdStatistic.wdStatisticWords, (object)blnCountFootnotes);
                            }
                            catch
                            {
                                intNoOfParas = 0;
                            }

                            strLog = strLog.Replace("ÿÿÿÿ", "/3/");
                            // A Test with TestTypes.None is created only to call LogSummary, which
                            // combines the per-test and summary counts, the word count and the
                            // start and end times into the header text.
                            Test DummyTest = new Test(logger, TestTypes.None, TestRunTypes.SingleFile, string.Empty);
                            strLog = DummyTest.LogSummary(countResultsByTest, countResultsSummary, Settings.Default.Solriza, intNoOfParas, startTime, endTime) + strLog;
                            ReportDisplay theMsgBox = new ReportDisplay(strLog.Replace("\xff\xff\xff\xff", Solriza.PerfectIt.Constants.yesyes), ReportHeaders.rhLog);
                            theMsgBox.Show();
                        }
                        else ShowMessageBox(documentName + Solriza.PerfectIt.Constants.fiNoLog, string.Empty, false);
                        break;
                    case 6:
                        // Task 6 reuses the menu handler, which falls back to the active document
                        // when docTesting is null.
                        compileTextInCommentsToolStripMenuItem_Click(sender, e);
                        break;
                    case 7:
                        RemoveSpaceBeforePunctuation();
                        break;
                    case 10:
                        // Task 10 removes both built-in and custom document properties through
                        // MetaData before confirming.
                        MetaData myMeta = new MetaData(docTesting);
                        myMeta.DeleteProperties();
                        myMeta.DeleteCustomProperties();
                        ShowMessageBox(FatalIssues.MetaDataDeleted, string.Empty, false);
                        break;
                    default:
                        ShowMessageBox(FatalIssues.fiNoTestSelected, string.Empty, false);
                        // Clearing proceed stops the list item from being marked as done when no
                        // task was selected.
                        proceed = false;
                        break;
                }
                if (proceed == true)
                {
                    // The done-state text comes from column 0 of the row at the same SelectedIndex
                    // in AdditionalTaskList, so that table must have a row for every index handled
                    // above. PointInFunctionOnScreen is reset to 0 before the item is replaced.
                    TestsAvailable TAvailable = new TestsAvailable();
                    string[,] arrAdditionalTestList = TAvailable.AdditionalTaskList(Settings.Default.Solriza);
                    PointInFunctionOnScreen = 0;
                    AddOrReplaceListItem(GetTaskListPane().FirstListBox, arrAdditionalTestList[GetTaskListPane().FirstListBox.SelectedIndex, 0], TrafficLight.Green, AddOrReplace.Replace, additionalTasksListBoxProperties, GetTaskListPane().FirstListBox.SelectedIndex);
                }
            }
            catch (Exception ex)
            {
                // The cursor is restored before HandleError runs, so any error UI appears with the
                // normal cursor.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                HandleError(ex, sender, true);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the pane's close button. It returns to the start screen (FunctionChooser 0,
        /// MakeScreen, focus on the upper start button) and sets blnMustClose. If that fails, the
        /// error is reported and the pane is hidden. If hiding also fails, fiNotOpen is shown.
        /// </summary>
        private void OnTaskPaneClose(object sender, OBDELIXCloseButtonClickEventArgs e)
        {
            try
            {
                FunctionChooser = 0;
                MakeScreen();
                GetStartButtonsPane().UpperButton.Focus();
                blnMustClose = true;
            }
            catch (Exception ex)
            {
                HandleError(ex, sender, false);
                try
                {
                    this.Hide();
                }
                catch (Exception)
                {
                    ShowMessageBox(FatalIssues.fiNotOpen, string.Empty, false);
                }
            }

        }

        /// <summary>
        /// When Word activates the document this pane is testing, the pane resets to its start
        /// screen. Activation of any other document is ignored, and the cancel flag is never
        /// changed.
        /// </summary>
        private void OnDocumentActivated(Document wordDoc, ref bool cancel)
        {
            if (wordDoc == this.docTesting)
            {
                FunctionChooser = 0;
                MakeScreen();
                GetStartButtonsPane().UpperButton.Focus();
            }
        }

        /// <summary>
        /// Re-aligns the expected paragraph types after the document has changed. Old per-paragraph
        /// data comes in through the parameters and is compared with data read from
        /// docTesting.Paragraphs. Index 0 is unused, and old arrays are read up to upperBoundOld.
        /// If no run of three consecutive non-empty paragraphs disagrees on space count, only
        /// arrWordsPerPara is replaced and the old types are returned. Otherwise several matching
        /// passes build a new type array of length paragraph count + 2. Unmatched or invalid
        /// entries become 0 or ptUnknown, and all three by-ref arrays are replaced with current
        /// data.
        /// </summary>
        public int[] AdjustExpected(int[] arrOldExpectedParaType, ref int[] arrWordsPerPara, ref string[] arrSplitStrFirstWord, ref string[] arrParaStrings)
        {
            // The expected-type array has upper bound count + 1, the same shape as newArray below,
            // so subtracting 1 gives the old paragraph count.
            int upperBoundOld = arrOldExpectedParaType.GetUpperBound(0) - 1;
            int intParaCountCurr = docTesting.Paragraphs.Count;
            // paraChange is positive when paragraphs were removed and negative when added. With 12
            // old paragraphs and 10 current ones, it is 2.
            int paraChange = upperBoundOld - intParaCountCurr;
            int[,] arrPrevCurrParaMatch;
            // arrPrevCurrParaMatch is indexed by old paragraph number and sized to the larger of
            // the two counts. Column 1 holds the current paragraph number matched to that old
            // paragraph, with 0 meaning unmatched.
            if (intParaCountCurr > upperBoundOld) arrPrevCurrParaMatch = new int[intParaCountCurr + 1, 3];
            else arrPrevCurrParaMatch = new int[upperBoundOld + 1, 3];
            int[] arrWordsPerParaCurr = new int[intParaCountCurr + 1];
            string[] arrSplitStrFirstWordCurr = new string[intParaCountCurr + 1];
            int[] newArray = new int[intParaCountCurr + 2];
            string[] arrParaStringsCurr = new string[intParaCountCurr + 1];

            int longestArray = 0;
            // Despite its name, longestArray holds the smaller of the two counts, so
            // index-for-index comparisons stay within both the old and the current data.
            if (upperBoundOld > intParaCountCurr) longestArray = intParaCountCurr;
            else longestArray = upperBoundOld;
            int intParaCounter = 0;
            foreach (Word.Paragraph myParagraph in docTesting.Paragraphs)
            {
                // Each paragraph advances the progress display once.
                UpdateProgress(1, 0, 0, 0);
                intParaCounter++;
                if (!string.IsNullOrEmpty(myParagraph.Range.Text))
                {
                    string[] strSplit = myParagraph.Range.Text.Split(' ');
                    // The value stored is the number of single-space separators, not the number of
                    // words: "The cat sat" followed by the paragraph mark splits into 3 pieces and
                    // stores 2. An empty paragraph keeps the default 0.
                    arrWordsPerParaCurr[intParaCounter] = strSplit.Length - 1;
                }
                // Paragraph start and end positions are refreshed only for indexes that fit in
                // arrParagraphRanges; extra paragraphs are not recorded.
                if (intParaCounter <= documentSections.arrParagraphRanges.GetUpperBound(0))
                {
                    documentSections.arrParagraphRanges[intParaCounter, 0] = myParagraph.Range.Start;
                    documentSections.arrParagraphRanges[intParaCounter, 1] = myParagraph.Range.End;
                }
            }
            //identify Paras where WordCountPrev = WordCountCurr
            bool[] arrWordsPerParaPrevCurrAgree = new bool[intParaCountCurr + 1];
            for (int i = 0; i <= longestArray; i++)
            {
                // arrWordsPerPara is indexed up to longestArray here, so the old array must have
                // at least that many entries. Entries past longestArray stay false.
                if (arrWordsPerParaCurr[i] == arrWordsPerPara[i]) arrWordsPerParaPrevCurrAgree[i] = true;
                else arrWordsPerParaPrevCurrAgree[i] = false;
            }
            //See whether three consecutive paras disagree since previous test
            bool blnDestructChanges = false;
            int intMaxDestructLength = 0;
            for (int i = 0; i <= arrWordsPerParaCurr.GetUpperBound(0); i++)
            {
                // Paragraphs with a zero count neither extend nor reset the run of disagreements.
                // Because agreement flags past longestArray are false, three or more extra
                // non-empty paragraphs at the end also trigger the remap.
                if (arrWordsPerParaCurr[i] != 0)
                {
                    if (arrWordsPerParaPrevCurrAgree[i]) intMaxDestructLength = 0;
                    else
                    {
                        intMaxDestructLength++;
                        // Three disagreeing paragraphs in a row are enough to run the full
                        // re-alignment below; two in a row, or scattered disagreements, keep the
                        // old types.
                        if (intMaxDestructLength == 3)
                        {
                            blnDestructChanges = true;
                            break;
                        }
                    }
                }
            }
            if (blnDestructChanges)
            {
                string strTrackChanges = string.Empty;
                bool[] blnNoData = new bool[intParaCountCurr + 1];
                int[] intContainsTable = new int[intParaCountCurr + 1];
                int[] intNoBoundary = new int[intParaCountCurr + 1];
                int[] intListType = new int[intParaCountCurr + 1];
                intParaCounter = 0;
                foreach (Word.Paragraph myParagraph in docTesting.Paragraphs)
                {
                    intParaCounter++;
                    Word.Range MyRange = myParagraph.Range;
                    string strParaText = MyRange.Text;
                    TextAdjuster _textAdjuster = new TextAdjuster(strParaText);
                    if (!string.IsNullOrEmpty(strParaText))
                    {
                        // The raw paragraph text is kept for arrParaStrings. The cleaned text from
                        // TextAdjuster is used only to pick the first word.
                        arrParaStringsCurr[intParaCounter] = string.Copy(strParaText);
                        strParaText = _textAdjuster.CleanUpParaText();
                    }
                    if (!string.IsNullOrEmpty(strParaText))
                    {
                        string[] strDummy = strParaText.Split();
                        string strFirstWord = _textAdjuster.getStrFirstWordFromSplit(strDummy);
                        // First words are upper-cased, so the first-word comparisons below ignore
                        // case.
                        arrSplitStrFirstWordCurr[intParaCounter] = strFirstWord.ToUpper();
                    }
                    else blnNoData[intParaCounter] = true;
                    // Table count, list type and the empty-text flag are the paragraph features
                    // later used to check that an inherited type still fits the paragraph.
                    if (MyRange.Tables.Count == 0) intContainsTable[intParaCounter] = 0;
                    else intContainsTable[intParaCounter] = MyRange.Tables.Count;
                    if (intContainsTable[intParaCounter] == 0)
                    {
                        if (MyRange.Borders.OutsideLineStyle == WdLineStyle.wdLineStyleSingle)
                            if (MyRange.Borders.OutsideColorIndex == WdColorIndex.wdAuto) intNoBoundary[intParaCounter] = 1;
                    }
                    else intNoBoundary[intParaCounter] = 0;
                    // The ListType enumeration value is kept as an int. Later checks use 0 (no
                    // list) and 2 and 6, which are wdListBullet and wdListPictureBullet in the
                    // Word enumeration.
                    intListType[intParaCounter] = (int)MyRange.ListFormat.ListType;
                }
                // First pass: current paragraph i is compared with old paragraph i +
                // intCurrOffset. Despite its name, intParaNoCurr is an old-side index.
                int intCurrOffset = 0;
                int intParaNoCurr = 0;
                bool blnNudge = false;
                for (int i = 1; i <= longestArray; i++)
                {
                    // The nudge set on a previous iteration moves the offset one step towards
                    // paraChange and never past it. With paraChange 2, two mismatches shift the
                    // comparison from old i to old i + 2; with paraChange -1 the offset can drop
                    // to -1 only.
                    if (blnNudge)
                    {
                        if (paraChange > 0)
                        {
                            if (intCurrOffset < paraChange) intCurrOffset++;
                        }
                        else if (intCurrOffset > paraChange) intCurrOffset--;
                        blnNudge = false;
                    }

                    intParaNoCurr = i + intCurrOffset;
                    if (intParaNoCurr <= upperBoundOld)
                    {
                        // A match needs both the same space count and the same upper-cased first
                        // word. The old type is then copied, and the pair is recorded in
                        // arrPrevCurrParaMatch.
                        if (arrWordsPerPara[intParaNoCurr] == arrWordsPerParaCurr[i])
                        {
                            if (arrSplitStrFirstWord[intParaNoCurr] == arrSplitStrFirstWordCurr[i])
                            {
                                newArray[i] = arrOldExpectedParaType[intParaNoCurr];
                                arrPrevCurrParaMatch[intParaNoCurr, 1] = i;
                                strTrackChanges += "\n(1)" + System.Convert.ToString(i) + " #45 :" + System.Convert.ToString(intParaNoCurr) + " arrWordsperparacurr = arrwordsperpara";
                            }
                        }
                        else if (arrSplitStrFirstWord[intParaNoCurr] != arrSplitStrFirstWordCurr[i])
                        {
                            if (paraChange != 0) blnNudge = true;
                        }
                    }
                }
                // Second pass fills gaps between matched neighbours. For unmatched old paragraph
                // h, it looks at the current match of old h-1 and, for j from 1 to 5, at the match
                // of old h+j. If the current-side distance equals the old-side distance, h takes
                // the slot right after its predecessor. Because h rises, chains fill in order.
                // Example: old 4→4 and 7→7 with 5 and 6 unmatched gives old 5→5 (7 == 4+1+2), then
                // old 6→6 (7 == 5+1+1).
                for (int h = 1; h <= longestArray; h++)
                {
                    if (arrPrevCurrParaMatch[h, 1] < 1)
                    {
                        for (int j = 1; j <= 5; j++)
                        {
                            if (h + j <= upperBoundOld)
                            {
                                // For h = 1 there is no predecessor, so the j loop ends
                                // immediately.
                                if (h - 1 > 0)
                                {
                                    int intPosNext = arrPrevCurrParaMatch[h + j, 1];
                                    int intPosPrev = arrPrevCurrParaMatch[h - 1, 1];
                                    if (intPosPrev > 0)
                                    {
                                        if (intPosNext > 0)
                                        {
                                            // Both neighbours must be matched; a zero on either
                                            // side moves on to the next j.
                                            if (intPosNext == intPosPrev + 1 + j)
                                            {
                                                newArray[intPosPrev + 1] = arrOldExpectedParaType[h];

                                                strTrackChanges += "\n(5)" + System.Convert.ToString(intPosPrev + 1) + " #181 :" + System.Convert.ToString(h) + " arrWordsperparacurr = arrwordsperpara";

                                                arrPrevCurrParaMatch[h, 1] = intPosPrev + 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    break;//because no prior data exists
                                }
                            }
                            else
                            {
                                break;//because no subsequent data exists
                            }
                        }
                    }
                }
                // Third pass counts unmatched old paragraphs. It is skipped when none remain, or
                // when the number left equals paraChange, which is taken to mean that exactly the
                // removed paragraphs are unaccounted for.
                bool blnOddsRemain = false;
                int intOddsRemain = 0;
                int intKnownLeadingPos = 0;
                bool blnMatchedZero = false;
                for (int i = 1; i <= upperBoundOld; i++)
                {
                    if (arrPrevCurrParaMatch[i, 1] < 1) intOddsRemain++;
                }
                if (intOddsRemain == 0) blnOddsRemain = false;
                else if (intOddsRemain == paraChange) blnOddsRemain = false;
                else blnOddsRemain = true;
                if (blnOddsRemain)
                {
                    int intKnownTrailing = 0;
                    for (int i = 1; i <= upperBoundOld; i++)
                    {
                        if (arrPrevCurrParaMatch[i, 1] < 1)//prev data not known
                        {
                            // Walks back from old i-1 towards 0 for the nearest matched old
                            // paragraph; its current number becomes intKnownTrailing, the anchor
                            // for the search below.
                            for (int j = 1; j <= i; j++)
                            {
                                int intPosPointer = i - j;
                                intKnownTrailing = arrPrevCurrParaMatch[intPosPointer, 1];
                                if (intKnownTrailing < 1) { }
                                else break;
                            }
                            if (intKnownTrailing > 0)//Where known data exists do below
                            {
                                // Finds the first matched old paragraph at or after i, which marks
                                // where the unmatched block ends.
                                for (int j = i; j <= upperBoundOld; j++)
                                {
                                    if (arrPrevCurrParaMatch[j, 1] < 1) { }
                                    else
                                    {
                                        intKnownLeadingPos = j;
                                        break;
                                    }
                                }
                                // The block must have at least three unmatched old paragraphs
                                // (intKnownLeadingPos - i > 2), because this pass matches only
                                // runs of three.
                                if (intKnownLeadingPos - i > 2)
                                {
                                    // For each start j1 in the block, current positions
                                    // intKnownTrailing + k for k from 0 to 15 are tried. The three
                                    // old paragraphs j1 to j1+2 must all be unmatched and agree
                                    // with three consecutive current paragraphs on both space
                                    // count and first word.
                                    for (int j1 = i; j1 <= intKnownLeadingPos - 2; j1++)
                                    {
                                        int intPosInMatchArr = 0;
                                        int intNewStartPoint = 0;
                                        for (int k = 0; k <= 15; k++)
                                        {
                                            intNewStartPoint = k;
                                            for (int l = 0; l <= 2; l++)
                                            {
                                                if (arrPrevCurrParaMatch[j1 + l, 1] < 1)//prev data not known
                                                {
                                                    if (intKnownTrailing + k + l <= arrWordsPerParaCurr.GetUpperBound(0))
                                                    {
                                                        if (arrWordsPerPara[j1 + l] == arrWordsPerParaCurr[intKnownTrailing + k + l])
                                                        {//compare arrays WordsPerPara and WordsPerParaCurr to see if matched
                                                            if (arrSplitStrFirstWord[j1 + l] == arrSplitStrFirstWordCurr[intKnownTrailing + k + l])
                                                            {
                                                                // intPosInMatchArr counts agreeing pairs in the
                                                                // current attempt. Any failure resets it to 0 and
                                                                // clears blnMatchedZero, so blnMatchedZero is true
                                                                // only after all three pairs agree.
                                                                intPosInMatchArr++;
                                                                blnMatchedZero = true;
                                                                if (intPosInMatchArr == 3) break;
                                                            }
                                                            else
                                                            {
                                                                intPosInMatchArr = 0;
                                                                blnMatchedZero = false;
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            intPosInMatchArr = 0;
                                                            blnMatchedZero = false;
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        intPosInMatchArr = 0;
                                                        blnMatchedZero = false;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    intPosInMatchArr = 0;
                                                    blnMatchedZero = false;
                                                    break;
                                                }
                                            }
                                            if ((blnMatchedZero && intPosInMatchArr == 3))
                                            {
                                                break;
                                            }
                                        }
                                        // On success the three current slots receive the old
                                        // types, unless a slot already holds a type. Example:
                                        // anchor old 3→3, block 4 to 9, j1 = 4, k = 2 maps old 4,
                                        // 5, 6 to current 5, 6, 7. After the first successful
                                        // triple the j1 loop stops, so each unmatched block yields
                                        // at most one triple per outer i.
                                        if (blnMatchedZero)
                                        {
                                            for (int l = 0; l <= 2; l++)
                                            {
                                                if (newArray[intKnownTrailing + intNewStartPoint + l] < 1)
                                                {
                                                    newArray[intKnownTrailing + intNewStartPoint + l] = arrOldExpectedParaType[j1 + l];

                                                    strTrackChanges += "\n(6)" + System.Convert.ToString(intKnownTrailing + intNewStartPoint + l) + " #301 :" + System.Convert.ToString(j1 + l) + " arrWordsperparacurr = arrwordsperpara";

                                                    arrPrevCurrParaMatch[j1 + l, 1] = intKnownTrailing + intNewStartPoint + l;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Fourth pass: each still-untyped current paragraph i looks at unmatched old
                // paragraphs i-2 to i+2 with the same count and first word. There is no break, so
                // if several candidates agree, each is recorded as matched to i and the last one
                // in the window sets the type.
                for (int i = 1; i <= longestArray; i++)
                {
                    if (newArray[i] < 1)
                    {
                        for (int j = -2; j <= 2; j++)
                        {
                            // i - j > 0 excludes some window positions near the start; for i = 1
                            // only offsets 0 to 2 fall outside, so old paragraphs 1 to 3 are still
                            // checked.
                            if (i - j > 0)
                            {
                                if (i + j <= upperBoundOld & i + j >= 0)
                                {
                                    if (arrPrevCurrParaMatch[i + j, 1] < 1)
                                    {
                                        if (arrWordsPerPara[i + j] == arrWordsPerParaCurr[i])
                                        {
                                            if (arrSplitStrFirstWord[i + j] == arrSplitStrFirstWordCurr[i])
                                            {
                                                newArray[i] = arrOldExpectedParaType[i + j];
                                                arrPrevCurrParaMatch[i + j, 1] = i;
                                                strTrackChanges += "\n(7)" + System.Convert.ToString(i) + " #327 :" + System.Convert.ToString(i + j) + " arrWordsperparacurr = arrwordsperpara";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Fifth pass checks every assigned type against the current paragraph's features
                // and resets mismatches to ptUnknown. For example, a bullet type survives only on
                // list types 2 or 6, table-related types need a table in the range, and standard
                // types need non-empty text. Values above 100 not named in a case need non-empty
                // text, and other values are left as they are.
                for (int i = 1; i <= intParaCountCurr; i++)
                {
                    bool CType = true;
                    switch (newArray[i])
                    {
                        case (int)ParaType.ptBullet:
                            if (intListType[i] == 2) break;
                            else
                            {
                                if (intListType[i] == 6) break;
                                else CType = false;
                            }
                            break;
                        case (int)ParaType.ptStandard:
                            if (blnNoData[i]) CType = false;
                            break;
                        case (int)ParaType.ptStandardOrTab:
                            if (blnNoData[i]) CType = false;
                            break;
                        case (int)ParaType.ptStandardOrFigure:
                            if (intContainsTable[i] == 0) CType = false;
                            if (blnNoData[i]) CType = false;
                            break;
                        case (int)ParaType.ptStandardNotFigure:
                            if (intContainsTable[i] > 0) CType = false;
                            else if (intListType[i] == 2) CType = false;
                            else if (blnNoData[i]) CType = false;
                            break;
                        case (int)ParaType.ptHeadingNotFigOrTab:
                            if (intContainsTable[i] == 0) CType = false;
                            break;
                        case (int)ParaType.ptNoBoundary:
                            // ptNoBoundary is the reverse of the other checks: it is kept only for
                            // paragraphs with no text.
                            if (!blnNoData[i]) CType = false;
                            break;
                        case (int)ParaType.ptTableStyle:
                            if (intContainsTable[i] == 0) CType = false;
                            else if (intListType[i] == 0) CType = false;
                            break;
                        case (int)ParaType.ptHeadingFigure:
                            if (intContainsTable[i] == 0) CType = false;
                            else if (blnNoData[i]) CType = false;
                            break;
                        case (int)ParaType.ptCaptionTable:
                        case (int)ParaType.ptCaptionFigure:
                        case (int)ParaType.ptCaptionExhibit:
                        case (int)ParaType.ptCaptionExtract:
                        case (int)ParaType.ptCaptionList:
                        case (int)ParaType.ptCaptionExample:
                            if (intContainsTable[i] == 0) CType = false;
                            break;
                        case (int)ParaType.ptImage:
                            if (intContainsTable[i] == 0) CType = false;
                            break;
                        case (int)ParaType.ptHeading:
                            if (blnNoData[i]) CType = false;
                            break;
                        case (int)ParaType.ptFormula:
                            if (intListType[i] == 0) CType = false;
                            else if (blnNoData[i]) CType = false;
                            break;
                        default:
                            if (newArray[i] > 100)
                            {
                                if (blnNoData[i]) CType = false;
                            }
                            break;
                    }
                    if (!CType)
                    {
                        newArray[i] = (int)ParaType.ptUnknown;
                        strTrackChanges += "\ninvalid type assignment: " + System.Convert.ToString(i);
                    }
                }
                // Sixth pass gives a type to slots still below 1. Empty paragraphs without tables
                // become ptNoBoundary, bulleted list paragraphs become ptBullet (overriding
                // ptNoBoundary), and table paragraphs take their neighbours' type when both
                // neighbours share it.
                for (int i = 1; i <= intParaCountCurr; i++)
                {
                    if (newArray[i] < 1)
                    {
                        if (intContainsTable[i] == 0)
                        {
                            if (blnNoData[i]) newArray[i] = (int)ParaType.ptNoBoundary;
                        }
                        if (intListType[i] == 2) newArray[i] = (int)ParaType.ptBullet;
                        else if (intListType[i] == 6) newArray[i] = (int)ParaType.ptBullet;
                        if (newArray[i] < 1)
                        {
                            if (intContainsTable[i] > 0)
                            {
                                // newArray has length paragraph count + 2, so i - 1 (down to 0)
                                // and i + 1 (up to count + 1) are both valid indexes. The unused
                                // end slots hold 0 and never count as a matching neighbour.
                                if (newArray[i - 1] > 0)
                                {
                                    if (newArray[i - 1] == newArray[i + 1]) newArray[i] = newArray[i - 1];
                                }
                            }
                        }
                    }
                }
                // The by-ref arrays are replaced with the current data, so the next call compares
                // against the document as it is now.
                arrSplitStrFirstWord = arrSplitStrFirstWordCurr;
                arrWordsPerPara = arrWordsPerParaCurr;
                arrParaStrings = arrParaStringsCurr;
                return newArray;
            }
            else
            {
                // When no re-alignment is needed, only the space counts are refreshed; first words
                // and paragraph strings keep their older values, and the caller's type array is
                // returned unchanged.
                arrWordsPerPara = arrWordsPerParaCurr;
                return arrOldExpectedParaType;
            }
        }
        /// <summary>
        /// Builds and shows the abbreviation table from the menu. When FunctionChooser is below 57,
        /// it checks the nag screen, licence and document, pauses testing while StoryChecker runs,
        /// then generates the report. Otherwise it selects task 0 and lets RunSelectedTask produce
        /// the same report. On error, the pause flag is cleared and screen updating is turned back
        /// on, with any failure in that step ignored.
        /// </summary>
        public void tableOfAbbreviationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (FunctionChooser < 57)
                {
                    this.wordApp = this.WordAppObj as Word.Application;
                    // If validation fails, nothing is generated, but screen updating is still
                    // switched on after this block.
                    bool blnEditable = ValidateDocumentAndLicense();
                    if (blnEditable)
                    {
                        // isPaused brackets the StoryChecker call, and continueTesting is cleared
                        // so that testing does not resume afterwards.
                        isPaused = true;
                        continueTesting = false;
                        StoryChecker();
                        isPaused = false;
                        string ReportLog = GenerateAbbreviationTable();
                        // FunctionChooser is checked again after the report is built, so the start
                        // screen is rebuilt only if it is still below 57 at that point.
                        if (FunctionChooser < 57)
                        {
                            FunctionChooser = 0;
                            MakeScreen();
                            GetStartButtonsPane().UpperButton.Focus();
                        }
                        if (string.IsNullOrEmpty(ReportLog))
                            ShowMessageBox(FatalIssues.fiNoResults, string.Empty, false);
                        else
                        {
                            ReportDisplay theMsgBox = new ReportDisplay(ReportLog, ReportHeaders.rhAbbreviations);
                            theMsgBox.Show();
                            if (currentTest != null) currentTest.RegexPattern = string.Empty;
                        }
                    }
                    this.wordApp.ScreenUpdating = true;
                }
                else
                {
                    // Selecting index 0 before calling RunSelectedTask makes its switch take the
                    // abbreviation case and mark that task as done.
                    GetTaskListPane().FirstListBox.SelectedIndex = 0;
                    RunSelectedTask(sender, e);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, sender, true);
                isPaused = false;
                try
                {
                    this.wordApp.ScreenUpdating = true;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Gathers every comment's text, author and commented range into one report. Each entry is
        /// formatted as blank line, index and content, then an Author line and a Commented text
        /// line when available. For example, comment 2 reading "Check" on the word "term" produces
        /// "2: Check", "Author: …;" and "Commented text: 'term';". Comments with empty content are
        /// left out. An error while reading one comment skips the rest of that comment. An error
        /// while enumerating the comments shows the permission-denied message.
        /// </summary>
        public void compileTextInCommentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try

            {
                string strCommentContent = string.Empty;
                // When no document has been set yet (for example when called from RunSelectedTask
                // before any test), the active Word document is used and stored in docTesting.
                if (this.docTesting == null)
                {
                    this.wordApp = this.WordAppObj as Word.Application;
                    this.docTesting = this.wordApp.ActiveDocument;
                }
                try
                {
                    foreach (Word.Comment myComment in this.docTesting.Comments)
                    {
                        try
                        {
                            string commentedObjectText = myComment.Scope.Text;
                            string strComAuthor = myComment.Author;
                            string strComContent = myComment.Range.Text;
                            if (!string.IsNullOrEmpty(strComContent))
                            {
                                strCommentContent += "\n\n" + myComment.Index + ": " + strComContent;
                                if (!string.IsNullOrEmpty(strComAuthor))
                                {
                                    strCommentContent += "\nAuthor: " + strComAuthor + ";";
                                    if (!string.IsNullOrEmpty(commentedObjectText))
                                    {
                                        // The commented text is added only when it is non-blank
                                        // after trimming and its untrimmed length is above 1, so a
                                        // single-character scope is left out.
                                        if (!string.IsNullOrEmpty(commentedObjectText.Trim()) & commentedObjectText.Length > 1)
                                        {
                                            strCommentContent += "\nCommented text: '" + commentedObjectText.Trim() + "';";
                                        }
                                    }
                                }
                                // Every listed comment ends with a newline, whether or not author
                                // or scope lines were added.
                                strCommentContent += "\n";
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (!string.IsNullOrEmpty(strCommentContent))
                    {
                        ReportDisplay theMsgBox = new ReportDisplay(strCommentContent, ReportHeaders.rhCommentsExtractor);
                        theMsgBox.Show();
                    }
                    else ShowMessageBox(documentName + Solriza.PerfectIt.Constants.fiNoComments, string.Empty, false);
                }
                catch (Exception)
                {
                    ShowMessageBox(documentName + Solriza.PerfectIt.Constants.fiCommentPermissionDenied, string.Empty, false);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, sender, true);
            }
        }
        /// <summary>
        /// Returns whether the pane may work on the document. The licence step runs first, only
        /// when the nag has not been accepted and nagType is not No. Abort, or an error in the nag
        /// form, makes the result false and skips the document checks. The document checks then
        /// require an available document, a protection type of none or revisions-only, and a range
        /// text longer than one character. docRange is set as a side effect. In MultiDoc mode the
        /// messages are suppressed and arrCountResults is cleared on failure.
        /// </summary>
        private bool ValidateDocumentAndLicense()
        {
            bool editable = true;
            if (!nagAccepted && nagType != NagType.No)
            {
                using (var form = new NagScreen(nagType, logger, licenseActivationService, licenseRegistration, licenseModel))
                {
                    if (form.ShowDialog() == DialogResult.Abort)
                        editable = false;
                    else if (form.DialogResult == DialogResult.OK)
                        nagAccepted = true;
                    // The form's DialogResult is reset to None after it has been read, before
                    // HitError is checked.
                    form.DialogResult = DialogResult.None;
                    if (form.HitError)
                    {
                        editable = false;
                        ShowErrorFormAndContinue(logger.ToString(), true);
                    }
                    else
                    {
                        LoggerRedirect.RedirectLogger(logger);
                        // After the nag form closes, the installed licence is read again. A
                        // licence that verifies changes the pane title (its format depends on a
                        // settings flag), sets hideSecondaryLists and hides FifthButton.
                        licenseModel.CurrentLicense = licenseRegistration.ReadInstalledLicense();
                        if (licenseModel.CurrentLicense != null && licenseRegistration.VerifyLicense(licenseModel.CurrentLicense))
                        {
                            if (!Settings.Default.Solriza) this.Text = documentName + Solriza.PerfectIt.Constants.ForceSpace + Convert.ToString(licenseModel.CurrentLicense.LicenseType) + Solriza.PerfectIt.Constants.Colon + licenseModel.CurrentLicense.Name;
                            else this.Text = documentName + Solriza.PerfectIt.Constants.Colon + licenseModel.CurrentLicense.Name;
                            hideSecondaryLists = true;
                            GetTaskListPane().FifthButton.Visible = false;
                            GetTaskListPane().FifthButton.Visible = false;
                        }
                    }
                }
            }
            if (editable == true)
            {
                if (this.docTesting == null)
                {
                    try
                    {
                        // If Word has no active document, the COMException is ignored and
                        // docTesting stays null, which the check below turns into the fiNoDoc
                        // message.
                        this.docTesting = wordApp.ActiveDocument;
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                    }
                }
                if (this.docTesting != null)
                {
                    var editType = docTesting.ProtectionType;
                    // Only unprotected documents and documents that allow only tracked revisions
                    // pass; forms, comments and read-only protection make the document
                    // non-editable.
                    if (editType == WdProtectionType.wdNoProtection || editType == WdProtectionType.wdAllowOnlyRevisions)
                    {
                    }
                    else
                    {
                        editable = false;
                        if (!Settings.Default.MultiDoc) ShowMessageBox(FatalIssues.fiDocNotEditable + documentName + Solriza.PerfectIt.Constants.fiDocNotEditable2, string.Empty, false);
                    }
                    if (editable == true)
                    {
                        this.docRange = this.docTesting.Range();
                        // An empty Word document's range holds just its final paragraph mark, a
                        // length of 1, so a length above 1 means the document has content.
                        if (this.docRange.Text.Length > 1)
                        {
                        }
                        else
                        {
                            editable = false;
                            if (!Settings.Default.MultiDoc) ShowMessageBox(FatalIssues.fiDocEntryText + documentName + Solriza.PerfectIt.Constants.fiDocEntryText3, string.Empty, false);
                        }
                    }
                }
                else
                {
                    editable = false;
                    if (!Settings.Default.MultiDoc) ShowMessageBox(FatalIssues.fiNoDoc + documentName + Solriza.PerfectIt.Constants.fiNoDoc2, string.Empty, false);
                }
                if (!editable)
                {
                    // In MultiDoc mode a rejected document also clears arrCountResults.
                    if (Settings.Default.MultiDoc)
                        arrCountResults = null;
                }
            }
            return editable;
        }
        /// <summary>
        /// Shows the registration dialog and ignores its result. An error inside the form is shown
        /// through the error form with the logger's contents, otherwise the logger is redirected.
        /// The installed licence is then read and verified again, and the pane is hidden when the
        /// verified licence is a Demo licence. Any exception goes to HandleError.
        /// </summary>
        private void ShowRegisterForm(object sender, EventArgs e)
        {
            try
            {
                using (var form = new RegisterForm(logger, licenseActivationService, licenseRegistration, licenseModel))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    if (form.ShowDialog() == DialogResult.OK) { }

                    if (form.HitError)
                    {
                        ShowErrorFormAndContinue(logger.ToString(), true);
                    }
                    else
                    {
                        LoggerRedirect.RedirectLogger(logger);
                    }
                }
                // The licence is re-read even when the form reported an error, so licenseModel
                // always reflects what is installed after the dialog.
                licenseModel.CurrentLicense = licenseRegistration.ReadInstalledLicense();
                if (licenseModel.CurrentLicense != null && licenseRegistration.VerifyLicense(licenseModel.CurrentLicense))
                {
                    if (licenseModel.CurrentLicense.LicenseType == LicenseType.Demo)
                        this.Hide();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex, sender, true);
            }
        }
        #endregion
    }
}
