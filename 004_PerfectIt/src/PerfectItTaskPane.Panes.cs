/*
 * Builds the task pane's child panels on demand: each getter creates its panel on first call,
 * docks it to the top, attaches its control events to handlers in the rest of the partial class,
 * and caches it so later calls return the same instance. The multi-document pane's right button
 * runs a batch over the configured folders. It opens each matching file in Word, runs an error
 * count, a fix pass or a paragraph export according to the test type, rewrites a running summary
 * file and saves per-document results through MultiDocWriter. Failures go through HandleError,
 * which logs context built by ErrorInfo and then shows an error form, or in multi-document mode
 * records the error in the saved results. SelectTestFromMenu maps a chosen name to a test index
 * and runs it, and SaveTestResults moves listbox state into the current test and adds up its
 * counts into per-test summary arrays.
 */
using ObroVik.WD;
using IxvoTro.MultiDoc;
using IxvoTro.Properties;
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using TorvoTor.PerfectIt.Core;
using Test = TorvoTor.PerfectIt.Core.Test;

namespace IxvoTro
{
    public partial class PerfectItTaskPane : OBDELIXWordTaskPane, ITaskPane
    {
        /// <summary>
        /// Creating the pane only when startOptionsPane is null means the handlers below are
        /// attached once, not on every call.
        /// </summary>
        internal StartOptionsPane GetStartOptionsPane()
        {
            if (startOptionsPane == null)
            {
                startOptionsPane = new StartOptionsPane
                {
                    Dock = DockStyle.Top
                };
                startOptionsPane.ChoiceComboBox.SelectedIndexChanged += OnStyleSelectionChanged;
                startOptionsPane.FirstActionButton.Click += (e, m) => ChooseTests(e);
                startOptionsPane.SecondActionButton.Click += buttonChangeSettings_Click;
                startOptionsPane.ThirdActionButton.Click += buttonSections_Click;
                // Ticking or clearing the checkbox stores the new state in userPreferences and
                // writes the preferences out at once, so the choice persists without a separate
                // save step.
                startOptionsPane.EnableCheckBox.Click += (e, m) =>
                {
                    // By the time the checkbox can be clicked the pane exists, so this getter
                    // returns the cached instance rather than building a new one.
                    userPreferences.BalloonHelp = GetStartOptionsPane().EnableCheckBox.Checked; //  True or False
                    userPreferences.Write();
                };
            }
            return startOptionsPane;
        }

        /// <summary>
        /// Both tip checkboxes send any change of checked state to OnRunClicked, including changes
        /// made from code.
        /// </summary>
        internal StyleTipContainerPane GetStyleTipPane()
        {
            if (styleTipContainer == null)
            {
                styleTipContainer = new StyleTipContainerPane
                {
                    Dock = DockStyle.Top
                };
                styleTipContainer.SecondTipCheckBox.CheckedChanged += OnRunClicked;
                styleTipContainer.FirstTipCheckBox.CheckedChanged += OnRunClicked;
            }
            return styleTipContainer;
        }

        /// <summary>
        /// The pane is built from MultiDocSettings and starts hidden; showing it is left to the
        /// layout code.
        /// </summary>
        internal MultiTestContainerPane GetMultiTestPane()
        {
            if (multiTestContainerPane == null)
            {
                multiTestContainerPane = new MultiTestContainerPane(MultiDocSettings)
                {
                    Dock = DockStyle.Top,
                    Visible = false
                };
                // Multidoc EVENTS
                multiTestContainerPane.LeftButton.Click += (e, m) =>
                {
                    // Opens the settings dialog modally, centred on the pane, and refreshes the
                    // pane once it closes so edited settings are shown; errors are reported with a
                    // UI refresh.
                    try
                    {
                        //Show form
                        using (var multiDocSettingsUI = new MultiDocSettingsView(MultiDocSettings, MultiDocController))
                        {
                            multiDocSettingsUI.StartPosition = FormStartPosition.CenterParent;

                            multiDocSettingsUI.ShowDialog();
                            // RefreshData runs whatever the dialog result was, so a cancelled
                            // dialog also triggers a refresh.
                            multiTestContainerPane.RefreshData();
                        }
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex, e, true);
                    }
                };
                // Batch handler: every file that passes the filter is opened, tested, summarised
                // and closed in turn, with progress written to disk after each file.
                multiTestContainerPane.RightButton.Click += (e, m) =>
                {
                    try
                    {
                        // The summary file path is resolved once before the loop, and every
                        // processed file rewrites that same file.
                        var strFolderFile = Helpers.FileHelper.FullFilePath(EmbeddedStrings.GetString(-1637638766));

                        //Close current doc (if there is one) to ensure no interference later on
                        wordApp = WordAppObj as Word.Application;

                        // With no open document, reading ActiveDocument throws; the exception is
                        // swallowed so the batch can still start.
                        try
                        {
                            ((Word._Document)((Word._Application)wordApp).ActiveDocument).Close();
                        }
                        // Ignored exception
                        catch (Exception)
                        {}

                        // Only the Gather type resets errorSummary to a fixed header; for the
                        // other types the field keeps whatever text it already held.
                        if (multiDocSettingsModel.TestType == MultiDocTestType.Gather)
                        {
                            errorSummary = EmbeddedStrings.GetString(-1637657487);
                        }

                        // Null or empty folder entries are skipped instead of being passed to
                        // Directory.GetFiles.
                        foreach (var path in multiDocSettingsModel.FolderList)
                        {
                            if (string.IsNullOrEmpty(path)) continue;

                            // Without a SearchOption, GetFiles searches only the top level of the
                            // folder, so files in subfolders are not processed.
                            var filenames = Directory.GetFiles(path); //files only; no folders

                            foreach (var filename in filenames)
                            {
                                // The suffix is just the last three characters of the full path,
                                // so "C:\docs\a.docx" gives "ocx"; no dot or extension parsing is
                                // involved.
                                string strFileExtension = filename.Substring(filename.Length - 3);

                                // A file is processed when its three-character suffix equals any
                                // of six strings and its full path does not contain a further
                                // excluded string.
                                if ((strFileExtension == EmbeddedStrings.GetString(-1637638775) ||
                                    strFileExtension == EmbeddedStrings.GetString(-1637638733) ||
                                    strFileExtension == EmbeddedStrings.GetString(-1637638747) ||
                                    strFileExtension == EmbeddedStrings.GetString(-1637638737) ||
                                    strFileExtension == EmbeddedStrings.GetString(-1637638831) ||
                                    strFileExtension == EmbeddedStrings.GetString(-1637638821)) &&
                                    filename.IndexOf(EmbeddedStrings.GetString(-1637638835)) == -1)
                                {

                                    // Only COMException is caught per file, so a Word failure on
                                    // one document is logged and the loop goes on; any other
                                    // exception reaches the outer catch and ends the whole batch.
                                    try
                                    {
                                        // Clearing the writer first keeps results from the
                                        // previous document out of this document's saved output.
                                        MultiDocWriter.Clear();
                                        wordApp.Documents.Open(filename);
                                        ((Word._Application)wordApp).Activate();

                                        // Each processed file name is added to the running summary
                                        // before its results, so the summary follows processing
                                        // order.
                                        errorSummary = errorSummary + filename + EmbeddedStrings.GetString(-1637667451);

                                        // Error runs CollectCountResults, Fix runs
                                        // RunFixesForAllTests and Gather exports paragraphs; any
                                        // other TestType only opens, records and closes the file.
                                        if (multiDocSettingsModel.TestType == MultiDocTestType.Error)
                                            CollectCountResults();
                                        else if (multiDocSettingsModel.TestType == MultiDocTestType.Fix)
                                            RunFixesForAllTests(m);
                                        else if (multiDocSettingsModel.TestType == MultiDocTestType.Gather)
                                        {
                                            // For Gather, a separator string comes after the file
                                            // name, before the export runs.
                                            errorSummary = errorSummary + EmbeddedStrings.GetString(-1637668998);

                                            ExportParagraphDump(m);
                                        }

                                        // Non-Gather entries get a closing string after each file,
                                        // so entries in the summary stay apart.
                                        if (multiDocSettingsModel.TestType != MultiDocTestType.Gather)
                                            errorSummary += EmbeddedStrings.GetString(-1637638796);

                                        // StreamWriter with only a path overwrites the file, so it
                                        // always holds the whole summary accumulated so far rather
                                        // than just this file's entry.
                                        using (var sw = new StreamWriter(strFolderFile)) // Pass the filepath and filename to the StreamWriter Constructor
                                        {
                                            sw.WriteLine(errorSummary);
                                            sw.Close();
                                        }

                                        // An empty name yields the base results folder, which is
                                        // where Save writes.
                                        var strFullpath = Helpers.FileHelper.FullFilePath(string.Empty);
                                        // The prefix is docTesting's name cut at the last
                                        // occurrence of a separator string; if docTesting is null,
                                        // the null-conditional makes the prefix null.
                                        var prefixSaveFile = docTesting?.Name.Substring(0, docTesting.Name.LastIndexOf(EmbeddedStrings.GetString(-1637675063)));

                                        // Preferences built from userPreferences and the style
                                        // results' text section preferences are attached before
                                        // Save, so the saved results record the settings used for
                                        // this document.
                                        MultiDocWriter
                                            .AddPreferences(MultiDoc.Results.DefinitionPreferences.FromProSettings(userPreferences, styleResults.TextSectionPreferences))
                                            .Save(prefixSaveFile, userPreferences?.CurrentStyle, GetVersionString(), strFullpath);

                                        // close without prompt
                                        object MissingValue = Type.Missing;
                                        // Word's Close takes save option, original format and
                                        // routing; Type.Missing leaves the last two at their
                                        // defaults, and wdDoNotSaveChanges stops any prompt from
                                        // blocking the batch.
                                        object optSavechanges = Word.WdSaveOptions.wdDoNotSaveChanges;
                                        ((Word._Document)docTesting).Close(ref optSavechanges, ref MissingValue, ref MissingValue);
                                    }
                                    catch (COMException e1)
                                    {
                                        // The failing file name is added to the debug log message
                                        // so the document that failed can be found later.
                                        logger.LogDebug(EmbeddedStrings.GetString(-1637638785) + filename, e1);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions outside the per-file COM catch end the batch here and are
                        // reported with a UI refresh.
                        HandleError(ex, e, true);
                    }
                };
            }
            return multiTestContainerPane;
        }

        /// <summary>
        /// Lazy creation as above; the two radio buttons share UpdateMatchListboxes but differ in
        /// how they treat fixMode.
        /// </summary>
        internal FixContainerPane GetFixPane()
        {
            if (fixContainer == null)
            {
                fixContainer = new FixContainerPane
                {
                    Dock = DockStyle.Top
                };
                fixContainer.upperRadioButton.Click += (e, m) =>
                {
                    // While the pane is locked, clicks on the upper button are ignored; this
                    // button leaves fixMode as it is.
                    if (GetFixPane().isLocked) return;
                    try
                    {
                        UpdateMatchListboxes();
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex, e, true);
                    }
                };
                fixContainer.lowerRadioButton.Click += (e, m) =>
                {
                    try
                    {
                        // fixMode is set before UpdateMatchListboxes so the listbox refresh sees
                        // the new mode.
                        fixMode = 4;
                        UpdateMatchListboxes();
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex, e, true);
                    }
                };
            }
            return fixContainer;
        }

        /// <summary>
        /// Lazy creation as above, with Next, Clear and track bar events wired on first call.
        /// </summary>
        internal ErrorContainerPane GetErrorPane()
        {
            if (errorContainer == null)
            {
                errorContainer = new ErrorContainerPane { Dock = DockStyle.Top };
                errorContainer.NextButton.Click += (e, m) =>
                {
                    try
                    {
                        RefreshListBoxState(currentTest);
                        // The first loaded flag is set before matches load, so
                        // LoadMatchesForCurrentPoint sees the state as loaded.
                        progressState.LoadedFlags[0] = true;
                        LoadMatchesForCurrentPoint();
                    }
                    catch (Exception ex)
                    {
                        // After reporting, a failure moves on to the next test instead of
                        // stopping: for example FunctionChooser 12 becomes 13 and tests run again
                        // from the start of that test.
                        HandleError(ex, e, true);

                        // Index 57 is the last test index, the one SelectTestFromMenu treats as
                        // finished, so no step past it is made.
                        if (FunctionChooser < 57)
                        {
                            FunctionChooser++;
                            // Setting -1 makes the next test start from its first point rather
                            // than the failed test's position.
                            PointInFunctionOnScreen = -1;
                            RunSelectedTests();
                        }
                    }
                };
                errorContainer.ClearButton.Click += OnRetryClick;
                // The track bar's MouseUp and Scroll events are routed to the listbox mouse
                // handlers, so dragging it behaves like listbox navigation.
                errorContainer.ProgressTrackBar.MouseUp += OnListBoxMouseUp;
                errorContainer.ProgressTrackBar.Scroll += OnListBoxMouseDown;
            }
            return errorContainer;
        }

        /// <summary>
        /// This pane has no events to wire; it is only created once and cached.
        /// </summary>
        internal StartInstructionsPane GetStartInstructionsPane()
        {
            if (startInstructionsPane == null)
            {
                startInstructionsPane = new StartInstructionsPane
                {
                    Dock = DockStyle.Top
                };
            }
            return startInstructionsPane;
        }

        /// <summary>
        /// The upper button starts a run through StartTestRun and the lower button goes to
        /// OnToggleClick.
        /// </summary>
        internal StartButtonsPane GetStartButtonsPane()
        {
            if (startButtonsPane == null)
            {
                startButtonsPane = new StartButtonsPane
                {
                    Dock = DockStyle.Top
                };
                startButtonsPane.UpperButton.Click += StartTestRun;
                startButtonsPane.LowerButton.Click += OnToggleClick;
            }
            return startButtonsPane;
        }

        /// <summary>
        /// Display-only pane, created once and cached like the others.
        /// </summary>
        internal CurrentTestInfoPane GetCurrentTestInfoPane()
        {
            if (currentTestInfoPane == null)
            {
                currentTestInfoPane = new CurrentTestInfoPane
                {
                    Dock = DockStyle.Top
                };
            }
            return currentTestInfoPane;
        }

        /// <summary>
        /// Only the expand button is wired, to OnPanelHideClick.
        /// </summary>
        internal AdditionalInfoPane GetAdditionalInfoPane()
        {
            if (additionalInfoPane == null)
            {
                additionalInfoPane = new AdditionalInfoPane
                {
                    Dock = DockStyle.Top
                };
                additionalInfoPane.ExpandButton.Click += OnPanelHideClick;
            }
            return additionalInfoPane;
        }

        // MultiListboxesTasks
        internal TaskListContainerPane GetTaskListPane()
        {
            // Lazy creation as above; this pane carries most of the buttons and all five
            // listboxes.
            if (taskListContainer == null)
            {
                taskListContainer = new TaskListContainerPane
                {
                    Dock = DockStyle.Top
                };
                taskListContainer.FirstButton.Click += (e, m) =>
                {
                    try
                    {
                        ApplyListboxChanges(e, m);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex, e, true);
                    }
                };
                taskListContainer.SecondButton.Click += OnApplyClicked;
                // Resets errorCount, applies the listbox changes with a wait cursor, and reports
                // how many problems the apply step counted.
                taskListContainer.ThirdButton.Click += (e, m) =>
                {
                    try
                    {
                        errorCount = 0;
                        // The confirmation box appears only while isSpellingOn is false;
                        // cancelling it skips the apply step.
                        if (!isSpellingOn)
                        {
                            using (var confirmBox = new ConfirmBox(true, EmbeddedStrings.GetString(-1637659337),
                                true, EmbeddedStrings.GetString(-1637659539),
                                false, EmbeddedStrings.GetString(-1637644852), string.Empty))
                            {
                                confirmBox.StartPosition = FormStartPosition.CenterParent;
                                if (confirmBox.ShowDialog() == DialogResult.OK)
                                {
                                    // The box's stop-showing checkbox is stored in isSpellingOn,
                                    // so ticking it skips the confirmation on later clicks.
                                    isSpellingOn = confirmBox.StopShowingCheckbox;
                                    Cursor.Current = Cursors.WaitCursor;
                                    ApplyListboxChanges(e, m);
                                    Cursor.Current = Cursors.Default;
                                }
                            }
                        }
                        else
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            ApplyListboxChanges(e, m);
                            Cursor.Current = Cursors.Default;
                        }

                        // errorCount was set to zero at the start, so this message shows only if
                        // the apply step raised it; a cancelled confirmation leaves it at zero.
                        if (errorCount > 0)
                        {
                            var messageS = EmbeddedStrings.GetString(-1637644814);
                            // A count of 1 uses only the base text; a count of 3 also appends the
                            // extra string.
                            if (errorCount > 1) messageS += EmbeddedStrings.GetString(-1637642389);
                            ShowMessageBox(documentName + EmbeddedStrings.GetString(-1637642805) + errorCount + messageS +
                                EmbeddedStrings.GetString(-1637644830), string.Empty, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The cursor is restored here because an exception may be thrown after the
                        // wait cursor was set.
                        Cursor.Current = Cursors.Default;
                        HandleError(ex, e, true);
                    }
                };
                taskListContainer.FourthButton.Click += OnHelpButtonClick;
                taskListContainer.FifthButton.Click += (e, m) => OpenExternalLink(e);
                taskListContainer.FirstHiddenButton.Click += RunSelectedTask;
                taskListContainer.SecondHiddenButton.Click += OnHelpMenuClick;
                taskListContainer.ThirdHiddenButton.Click += OnWebsiteLinkClick;
                // Shows column 1 of the additional task list row that matches the selected index
                // as the tip text.
                taskListContainer.FirstListBox.SelectedIndexChanged += (e, m) =>
                {
                    try
                    {
                        var dataAvailable = new TorvoTor.PerfectIt.Core.TestsAvailable();
                        // The task list is built before the top-listbox check, so it is built on
                        // every selection change, even ones that return early.
                        var list = dataAvailable.AdditionalTaskList(Settings.Default.Solriza);

                        // Changes that occur when this listbox is not the top one are ignored.
                        if (!GetTaskListPane().IsItTopListbox(GetTaskListPane().FirstListBox)) return;

                        // SelectedIndex is -1 when nothing is selected; that case is skipped so
                        // the list is never indexed with -1.
                        if (GetTaskListPane().FirstListBox.SelectedIndex > -1)
                            GetStyleTipPane().TipLabel.Text = list[GetTaskListPane().FirstListBox.SelectedIndex, 1];
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex, e, true);
                    }
                };
                taskListContainer.SecondListBox.SelectedIndexChanged += HandleExtraReverseListboxClick;
                taskListContainer.ThirdListBox.SelectedIndexChanged += HandleExtraMainListboxClick;
                // When this listbox is on top, a selection sets view mode 4 before
                // SelectMainMatch, so the match is selected in that mode.
                taskListContainer.FourthListBox.SelectedIndexChanged += (e, m) =>
                {
                    try
                    {
                        // do not use selecindexchanged - causes immediate recursion
                        if (!GetTaskListPane().IsItTopListbox(GetTaskListPane().FourthListBox)) return;

                        currentViewMode = 4;
                        SelectMainMatch();
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex, e, true);
                    }
                };
                taskListContainer.FifthListBox.SelectedIndexChanged += HandleReverseListboxClick;
            }
            return taskListContainer;
        }

        #region "menus"

        internal OBDELIXWordTaskPanePosition GetTaskPanePosition()
        {
            return taskPanePosition;
        }

        /// <summary>
        /// The panes are laid out again only when the position actually changes, using the current
        /// FunctionChooser.
        /// </summary>
        internal void SetTaskPanePosition(OBDELIXWordTaskPanePosition position)
        {
            if (taskPanePosition != position)
            {
                taskPanePosition = position;
                LayoutPanes(FunctionChooser);
            }
        }

        #endregion "menus"

        #region "main sub and its subs"

        /// <summary>
        /// Writes the text only to the info panels that are visible; calling the getters creates
        /// either panel if it does not exist yet.
        /// </summary>
        private void UpdateInfoText(string text)
        {
            if (GetCurrentTestInfoPane().Visible) GetCurrentTestInfoPane().TitleLabel.Text = text;
            if (GetAdditionalInfoPane().Visible) GetAdditionalInfoPane().InfoLabel.Text = text;
        }

        /// <summary>
        /// Forwards to waitForm, which must exist when this is called.
        /// </summary>
        private void AddProgress(int intAddToProgress)
        {
            waitForm.AddToProgress(intAddToProgress);
        }

        /// <summary>
        /// chooser panel - select which test
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectTestFromMenu(object sender, EventArgs e)
        {
            // The sender's ToString result is compared with the display name of each test from 0
            // to 57, and the first match wins.
            var test_ChosenByDoubleClick = sender.ToString();
            for (var x = 0; x <= 57; x++)
            {
                // A fresh single-file Test is created for every index tried, only to read its
                // display name.
                var chosenTest = new Test(logger, (TorvoTor.PerfectIt.Core.Configuration.TestTypes) x,
                    TorvoTor.PerfectIt.Core.Configuration.TestRunTypes.SingleFile, string.Empty);

                // Indices 23, 1 and 3 also accept one extra alternate name each, besides their
                // display name.
                if (chosenTest.TestType.DisplayName == test_ChosenByDoubleClick ||
                    (x == 23 && test_ChosenByDoubleClick == EmbeddedStrings.GetString(-1637646714)) ||
                    (x == 01 && test_ChosenByDoubleClick == EmbeddedStrings.GetString(-1637646913)) ||
                    (x == 03 && test_ChosenByDoubleClick == EmbeddedStrings.GetString(-1637646935)))
                {
                    // The listbox state is refreshed from the chosen test before FunctionChooser
                    // changes.
                    RefreshListBoxState(chosenTest);

                    FunctionChooser = x;
                    // For tests 23, 25, 27, 29 and 31, the acronym list is emptied and the
                    // definitions are reset to a 1 by 1 array before the screen is built.
                    switch (FunctionChooser)
                    {
                        case 23:
                        case 25:
                        case 27:
                        case 29:
                        case 31:
                        {
                            acronymList = string.Empty;
                            acronymDefinitions = new string[1, 1];
                            break;
                        }
                    }
                    MakeScreen();
                    Refresh();

                    // The chosen test is marked as selected in arrTestsSelected.
                    arrTestsSelected[x] = true;

                    // Index 57 marks all tests finished and keeps the current screen point; any
                    // other index resets the point to -1 so the test starts from its first point.
                    if (FunctionChooser == 57)
                        finishedAllTests = true;
                    else PointInFunctionOnScreen = -1; // if not view results

                    RunSelectedTests();
                    // Returns after the first match; a name that matches no index does nothing.
                    return;
                }
            }
        }

        private void StartTestRun(object sender, EventArgs e)
        {
            try
            {
                // A run starts only while the pane is visible; continueTesting is cleared first,
                // before RunCurrentTests.
                if (Visible)
                {
                    continueTesting = false;
                    RunCurrentTests();
                }
            }
            catch (Exception ex)
            {
                // Errors in a run are reported without a UI refresh, unlike the button handlers.
                HandleError(ex, sender, false);
            }
        }

        /// <summary>
        /// Builds context from the sender's ToString, logs it as critical when a logger exists,
        /// then hides the pane if the error form says not to continue.
        /// </summary>
        private void HandleError(Exception issue, object methodNameSender, bool refreshUI)
        {
            var errorInformation = ErrorInfo(methodNameSender.ToString());
            if (logger != null)
            {
                logger.LogCritical(errorInformation, issue);
            }

            if (!ShowErrorFormAndContinue(logger.ToString(), refreshUI))
                Hide();
        }

        /// <summary>
        /// Shows the error form and continue.
        /// </summary>
        /// <param name="strLogText">The string log text.</param>
        /// <param name="blnShowContinue">if set to <c>true</c> [BLN show continue].</param>
        /// <returns></returns>
        public bool ShowErrorFormAndContinue(string strLogText, bool blnShowContinue)
        {
            // Returns false unless the form returns OK or multi-document mode is on; any exception
            // in the block below is swallowed, and blnContinue keeps whatever value it had by
            // then.
            var blnContinue = false;
            try
            {
                // The log file path comes from RedirectLogger; the file's contents, if not empty,
                // replace the text passed in.
                string strSource = LoggerRedirect.RedirectLogger(logger);
                StreamReader fileFixer = new StreamReader(strSource);
                string strExistingFileText = fileFixer.ReadToEnd();
                fileFixer.Close();
                if (!string.IsNullOrEmpty(strExistingFileText))
                    strLogText = string.Copy(strExistingFileText);

                try
                {
                    // If the log does not contain a marker string, ErrorInfo output is appended;
                    // failures here are swallowed.
                    if (strLogText.IndexOf(EmbeddedStrings.GetString(-1637668935)) == -1)
                    {
                        strLogText += ErrorInfo(EmbeddedStrings.GetString(-1637669139));
                    }
                }
                catch (Exception)
                {
                }

                if (!string.IsNullOrEmpty(strLogText))
                {
                    // Text up to the last marker and 17 more characters is dropped: a marker at
                    // 100 in 500 characters keeps characters 117 to 499. A marker at position 0 is
                    // not cut.
                    var intStartPos = strLogText.LastIndexOf(EmbeddedStrings.GetString(-1637669221));
                    if (intStartPos > 0)
                        strLogText = strLogText.Substring(intStartPos + 17, strLogText.Length - intStartPos - 17);

                    // Text is rotated around a second marker: with the marker at 40 in 200
                    // characters, characters 40 to 199 come first, then a separator, then
                    // characters 0 to 39.
                    var intTimeStampPos = strLogText.IndexOf(EmbeddedStrings.GetString(-1637668988));
                    if (intTimeStampPos > 0)
                    {
                        var strNewStrLogText = strLogText.Substring(intTimeStampPos,
                            strLogText.Length - intTimeStampPos);
                        strNewStrLogText = strNewStrLogText + EmbeddedStrings.GetString(-1637668998) +
                                           strLogText.Substring(0, intTimeStampPos);
                        strLogText = string.Copy(strNewStrLogText);
                    }

                    #region "shorten to reduce clutter - 6  lines"

                    // These six replacements delete fixed strings from the text to shorten what
                    // the form displays.
                    strLogText = strLogText.Replace(EmbeddedStrings.GetString(-1637647015), string.Empty);
                    strLogText = strLogText.Replace(EmbeddedStrings.GetString(-1637669450), string.Empty);
                    strLogText = strLogText.Replace(EmbeddedStrings.GetString(-1637669612), string.Empty);
                    strLogText = strLogText.Replace(EmbeddedStrings.GetString(-1637669642), string.Empty);
                    strLogText = strLogText.Replace(EmbeddedStrings.GetString(-1637669731), string.Empty);
                    strLogText = strLogText.Replace(EmbeddedStrings.GetString(-1637669714), string.Empty);

                    // When a given string occurs, the whole text becomes a fixed message and the
                    // form is opened with blnShowContinue false; blnContinue is set again below
                    // either way.
                    if (strLogText.IndexOf(EmbeddedStrings.GetString(-1637661894)) > -1)
                    {
                        strLogText = EmbeddedStrings.GetString(-1637647102);
                        blnShowContinue = false;
                        blnContinue = false;
                    }

                    #endregion "shorten to reduce clutter - 6  lines"
                }

                // In single-document mode, a modal form decides the result, and OK means continue.
                if (!Settings.Default.MultiDoc)
                {
                    using (var exceptionForm = new ExceptionForm(strLogText, blnShowContinue))
                    {
                        exceptionForm.StartPosition = FormStartPosition.CenterParent;
                        blnContinue = exceptionForm.ShowDialog() == DialogResult.OK;
                    }
                }
                else
                {
                    // In multi-document mode no dialog appears: the error is saved with the
                    // results, using the same name prefix as the batch loop, and true is returned
                    // so HandleError does not hide the pane during the batch.
                    var strFullpath = Helpers.FileHelper.FullFilePath(string.Empty);
                    var prefixSaveFile = docTesting?.Name.Substring(0, docTesting.Name.LastIndexOf(EmbeddedStrings.GetString(-1637675063)));
                    MultiDocWriter.AddError(strLogText).SaveError(prefixSaveFile, userPreferences?.CurrentStyle, GetVersionString(), strFullpath);
                    blnContinue = true;
                }

                // Screen updating is turned back on so Word does not stay frozen after an error
                // part-way through a run.
                if (wordApp != null) ((Word._Application)wordApp).ScreenUpdating = true;
            }
            catch (Exception)
            {
            }

            return blnContinue;
        }

        /// <summary>
        /// Builds the error context one labelled part at a time; the outer catch returns whatever
        /// part was built when a failure occurred.
        /// </summary>
        public string ErrorInfo(string senderString)
        {
            string errorInfo = string.Empty;
            try
            {
                #region Get the iDev and host information, retrieve the error info
                Assembly thisExe;
                thisExe = Assembly.GetExecutingAssembly();
                AssemblyName Name = thisExe.GetName();
                // The version parts are joined with a separator string in major, minor, build,
                // revision order, for example 1, 2, 3, 4 with three separators between them.
                errorInfo = errorInfo + EmbeddedStrings.GetString(-1637668988) +
                            Name.Version.Major.ToString() + EmbeddedStrings.GetString(-1637675063) +
                            Name.Version.Minor.ToString() + EmbeddedStrings.GetString(-1637675063) +
                            Name.Version.Build.ToString() + EmbeddedStrings.GetString(-1637675063) +
                            Name.Version.Revision.ToString() +
                            EmbeddedStrings.GetString(-1637668938);

                try
                {
                    // The Word version is added only when wordApp is set; a failure reading it is
                    // logged and skipped.
                    if (wordApp != null)
                    {
                        errorInfo = errorInfo + EmbeddedStrings.GetString(-1637668935) +
                                    Convert.ToString(((Word._Application)wordApp).Version) +
                                    EmbeddedStrings.GetString(-1637668938);
                    }
                }
                catch (Exception hostVersion)
                {
                    logger.LogCritical(EmbeddedStrings.GetString(-1637668948));
                    logger.LogCritical(hostVersion);
                    LoggerRedirect.RedirectLogger(logger);
                }

                try
                {
                    // A failure reading the OS version is logged and the rest of the context is
                    // still built.
                    errorInfo +=
                        EmbeddedStrings.GetString(-1637669054) + Environment.OSVersion.Version + EmbeddedStrings.GetString(-1637668998);
                }
                catch (Exception)
                {
                    logger.LogCritical(EmbeddedStrings.GetString(-1637669022));
                    LoggerRedirect.RedirectLogger(logger);
                }

                errorInfo = errorInfo + EmbeddedStrings.GetString(-1637669107) +
                            Convert.ToString(FunctionChooser) + EmbeddedStrings.GetString(-1637668938);
                errorInfo = errorInfo + EmbeddedStrings.GetString(-1637669069) + senderString + EmbeddedStrings.GetString(-1637668938);

                // InstalledUICulture is the culture of the installed OS, not the thread's current
                // culture; "en-US" is written as "EN-US".
                CultureInfo myCIintl = CultureInfo.InstalledUICulture;
                errorInfo = errorInfo + EmbeddedStrings.GetString(-1637669088) + myCIintl.Name.ToUpper() + EmbeddedStrings.GetString(-1637668938);

                // The document name and the current style are added only when they are available.
                if (docTesting != null)
                    errorInfo = errorInfo + EmbeddedStrings.GetString(-1637669167) + ((Word._Document)docTesting).Name + EmbeddedStrings.GetString(-1637668938);

                if (styleDefinitions != null)
                {
                    if (!string.IsNullOrEmpty(styleDefinitions.CurrentStyle))
                        errorInfo = errorInfo + EmbeddedStrings.GetString(-1637669180) + styleDefinitions.CurrentStyle + EmbeddedStrings.GetString(-1637668938);
                }

                errorInfo = errorInfo + EmbeddedStrings.GetString(-1637669174) + blnSelectionSearch.ToString() +
                            EmbeddedStrings.GetString(-1637668938);

                #endregion
            }
            catch (Exception)
            { }

            return errorInfo;
        }
        #endregion "main sub and its subs"

        #region "timestamp for undo points"

        /// <summary>
        /// on exit of stylechange or review next test, write to the log
        /// </summary>
        private void SaveTestResults()
        {
            // Runs only when continueTesting is not true and a current test exists; otherwise
            // nothing is saved.
            if (continueTesting != true)
            {
                // ReSharper disable once InvertIf
                if (currentTest != null)
                {
                    // Marks the test so that its fix is logged.
                    currentTest.logOfFix = true;

                    if (firstListBoxProperties != null)
                        if (firstListBoxProperties.arrListBoxCurrentText != null)
                        {
                            // Each listbox's current text is stored in the test as the array
                            // returned by Copy2DStringArray, when the listbox and its array are
                            // both non-null.
                            var tempMultiArray = new TorvoTor.PerfectIt.Core.MultiArrayAdjuster(firstListBoxProperties.arrListBoxCurrentText);
                            currentTest.arrMainListBoxCurrentText = tempMultiArray.Copy2DStringArray();
                        }

                    if (reverseListBox != null)
                        if (reverseListBox.arrListBoxCurrentText != null)
                        {
                            var tempMultiArray = new TorvoTor.PerfectIt.Core.MultiArrayAdjuster(reverseListBox.arrListBoxCurrentText);
                            currentTest.arrReverseListBoxCurrentText = tempMultiArray.Copy2DStringArray();
                        }

                    if (currentTest.arrResultsCount != null)
                    {
                        // HitError is cleared before PresentResults, so a true value after the
                        // call comes from this call alone.
                        currentTest.HitError = false;
                        try
                        {
                            // The presented results are added to strLog.
                            strLog += currentTest.PresentResults(
                                TorvoTor.PerfectIt.Core.Configuration.TestRunTypes.SingleFile,
                                currentTest,
                                Settings.Default.Solriza,
                                string.Empty);

                            if (currentTest.HitError)
                            {
                                var errorInformation = ErrorInfo(EmbeddedStrings.GetString(-1637647409));
                                logger.LogDebug(errorInformation);
                                ShowErrorFormAndContinue(logger.ToString(), true);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the message and stack trace of the exception are logged,
                            // together with the error context.
                            var errorInformation = ErrorInfo(EmbeddedStrings.GetString(-1637647470));
                            logger.LogCritical(errorInformation, ex.Message + ex.StackTrace);
                            ShowErrorFormAndContinue(logger.ToString(), true);
                        }
                    }

                    #region "listbox report line"

                    // multiple file summary and listbox summary
                    int intLogCountA = 0, intLogCountTotal = 0, intLogCountDocsError = 0;

                    // Each row of arrCountResults is one result entry: column 0 is its total,
                    // column 1 a second count, and higher columns decide whether the row counts as
                    // an error.
                    if (arrCountResults != null)
                    {
                        var blnDoResultsExist = false;

                        // The totals below are computed only when some row has a column 0 above
                        // zero; otherwise the summary arrays keep their earlier values.
                        for (var Ilop = 0; Ilop <= arrCountResults.GetUpperBound(0); Ilop++)
                            if (arrCountResults[Ilop, 0] > 0)
                            {
                                blnDoResultsExist = true;
                                break;
                            }

                        if (blnDoResultsExist)
                        {
                            for (var Ilop = 0; Ilop <= arrCountResults.GetUpperBound(0); Ilop++)
                            {
                                var boolIsAnError = false;
                                // Tests 1, 2, 3, 4, 6 and 21 check column 2 for 1; 9, 19 and 35
                                // check column 3; 13 checks column 5; 44 to 47 check column 4; 8
                                // and 17 always count as errors; any other test never does.
                                switch (currentTest.TestNumber)
                                {
                                    case 01:
                                    case 02:
                                    case 03:
                                    case 04:
                                    case 06:
                                    case 21:
                                    {
                                        if (arrCountResults[Ilop, 2] == 1)
                                            boolIsAnError = true;
                                        break;
                                    }
                                    case 09:
                                    case 19:
                                    case 35:
                                    {
                                        if (arrCountResults[Ilop, 3] > 0)
                                            boolIsAnError = true;
                                        break;
                                    }
                                    case 13:
                                    {
                                        if (arrCountResults[Ilop, 5] > 0)
                                            boolIsAnError = true;
                                        break;
                                    }
                                    case 44:
                                    case 45:
                                    case 46:
                                    case 47:
                                    {
                                        if (arrCountResults[Ilop, 4] > 0)
                                            boolIsAnError = true;
                                        break;
                                    }
                                    case 08:
                                    case 17:
                                    {
                                        boolIsAnError = true;
                                        break;
                                    }
                                }

                                // Column 0 is added in both branches, but column 1 only for rows
                                // that are not errors: rows (5,2) and (3,1) with the second
                                // flagged give a total of 8 and a count of 2.
                                if (!boolIsAnError)
                                {
                                    intLogCountTotal = intLogCountTotal + arrCountResults[Ilop, 0];
                                    intLogCountA = intLogCountA + arrCountResults[Ilop, 1];
                                }
                                else
                                {
                                    intLogCountTotal = intLogCountTotal + arrCountResults[Ilop, 0];
                                }

                                // Each row with a positive column 0 adds one, whether it is an
                                // error or not.
                                if (arrCountResults[Ilop, 0] > 0) intLogCountDocsError++;
                            }

                            // The totals go into the row for this test number, columns 0 to 2.
                            countResultsByTest[currentTest.TestNumber, 0] = intLogCountTotal;
                            countResultsByTest[currentTest.TestNumber, 1] = intLogCountA;
                            countResultsByTest[currentTest.TestNumber, 2] = intLogCountDocsError;

                            #region "with style perspective: create filters"

                            // Counts listbox cells that equal either of two strings, for the main
                            // and reverse arrays separately.
                            int intStyleFilteredMain = 0;
                            int intStyleFilteredReverse = 0;

                            for (var Ilop = 0; Ilop <= arrCountResults.GetUpperBound(0); Ilop++)
                            {
                                // MAIN
                                if (Ilop <= currentTest.arrMainListBoxCurrentText?.GetUpperBound(0))
                                {
                                    for (var mlop = 0; mlop <= currentTest.arrMainListBoxCurrentText.GetUpperBound(1); mlop++)
                                    {
                                        // The non-short-circuit | evaluates both comparisons; a
                                        // cell that matches either string adds one.
                                        if (currentTest.arrMainListBoxCurrentText[Ilop, mlop] == EmbeddedStrings.GetString(-1637647480) |
                                            currentTest.arrMainListBoxCurrentText[Ilop, mlop] == EmbeddedStrings.GetString(-1637647428))
                                            intStyleFilteredMain = intStyleFilteredMain + 1;
                                    }

                                    // REVERSE
                                    if (currentTest.arrReverseListBoxCurrentText != null)
                                        if (currentTest.arrReverseListBoxCurrentText.GetUpperBound(0) >= 0)
                                            if (Ilop <= currentTest.arrReverseListBoxCurrentText.GetUpperBound(0))
                                                for (var mlop = 0; mlop <= currentTest.arrReverseListBoxCurrentText.GetUpperBound(1); mlop++)
                                                {
                                                    if (currentTest.arrReverseListBoxCurrentText[Ilop, mlop] == EmbeddedStrings.GetString(-1637647480) |
                                                        currentTest.arrReverseListBoxCurrentText[Ilop, mlop] == EmbeddedStrings.GetString(-1637647428))
                                                        intStyleFilteredReverse = intStyleFilteredReverse + 1;
                                                }
                                }
                            }

                            // Column 0 holds the count for the main listbox and column 1 the count
                            // for the reverse listbox, in this test's row.
                            countResultsSummary[currentTest.TestNumber, 0] = intStyleFilteredMain; // main
                            countResultsSummary[currentTest.TestNumber, 1] = intStyleFilteredReverse; // reverse

                            #endregion "with style perspective: create filters"
                        }
                    }

                    #endregion "listbox report line"
                }
            }
        }

        #endregion "timestamp for undo points"
    }
}
