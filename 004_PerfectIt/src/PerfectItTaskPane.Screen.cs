/*
 * Sets up the task pane's controls for the current FunctionChooser value, and applies or reverses
 * the fixes listed in its match list boxes against Word ranges. A button click reaches
 * ApplyListboxChanges. That method takes the top list box and its parallel range, replacement and
 * undo arrays from GetTopListbox, and first syncs items with the document through
 * RefreshListboxTexts. It then edits each range through a Ranges helper, FormatCharacters or
 * ApplySuperscript, and re-marks the list item. These methods index their two-dimensional arrays
 * by the row PointInFunctionOnScreen, and FunctionChooser picks the layout, the fix rule and the
 * help topic. Other methods track progress-bar steps and reload test preferences.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ADXWD = ObroVik.WD;
using Word = Microsoft.Office.Interop.Word;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations;
using ProgressODoom;

namespace IxvoTro
{
    /// <summary> 
    /// The container control for the PerfectIt ActionsPane.
    /// </summary>
    public partial class PerfectItTaskPane : ADXWD.OBDELIXWordTaskPane, ITaskPane
    {
        #region "Launching/Loading"
        /// <summary>
        /// Rebuilds the screen for the current FunctionChooser. Panes are laid out first, then one
        /// of three control setups runs, and the keyboard and changes-only modes are reapplied
        /// last. The value 0 empties the list boxes and sets progress to 0. The value 57 hides the
        /// button panel and sets progress to 100. Every other value sets up the screen for working
        /// through matches.
        /// </summary>
        public void MakeScreen()
        {
            // Panes are arranged for the new FunctionChooser before their controls are filled in
            // below.
            LayoutPanes(FunctionChooser);

            // lastHeight is reset only when a vertical container exists. It becomes the container
            // layout's minimum height plus 48 pixels passed through Utils.ScaleInt; with no
            // container, the previous value stays.
            if (verticalContainer != null) { lastHeight = verticalContainer.verticalTableLayout1.MinimumSize.Height + Utils.ScaleInt(48); }
            switch (FunctionChooser)
            {
                // Value 0 empties the four match list boxes and returns the progress bar to 0. It
                // enables both ribbons and resets the pane captions. It also disables the six fix
                // and navigation menu items, because no list holds a match to act on.
                case 0:
                    GetTaskListPane().HeaderLabel.Text = EmbeddedStrings.GetString(-1637647547);
                    GetTaskListPane().ThirdListBox.Items.Clear();
                    GetTaskListPane().SecondListBox.Items.Clear();
                    GetTaskListPane().FourthListBox.Items.Clear();
                    GetTaskListPane().FifthListBox.Items.Clear();
                    ((AbstractProgressBar)GetCurrentTestInfoPane().ProgressBar).Value = 0;
                    SetRibbonEnabled(true);
                    SetSectionRibbonEnabled(true);
                    // The start and style tip panes get their default captions, with the no-fixes
                    // label and the all-changes text hidden.
                    GetStartButtonsPane().LowerButton.Text = EmbeddedStrings.GetString(-1637644490);
                    GetStyleTipPane().lblNoFixes.Visible = false;
                    GetStyleTipPane().txtAllChangesMade.Visible = false;
                    GetStyleTipPane().TipGroupBox.Text = EmbeddedStrings.GetString(-1637644510);
                    GetStyleTipPane().TipLabel.Text = string.Empty;
                    // The start instructions text places the current documentName between two
                    // embedded strings.
                    GetStartInstructionsPane().txtNoFixes.Text = EmbeddedStrings.GetString(-1637644590) + documentName + EmbeddedStrings.GetString(-1637644560);
                    GetStartInstructionsPane().lbTestsToDo.Text = EmbeddedStrings.GetString(-1637674997);
                    GetFixPane().optionsGroup.Text = EmbeddedStrings.GetString(-1637661346);
                    GetFixPane().EditableBox.Text = EmbeddedStrings.GetString(-1637661309);
                    GetFixPane().lowerNoteLabel.Text = string.Empty;
                    GetFixPane().BespokeBox.Text = string.Empty;
                    GetFixPane().lblAfterDescription.Text = EmbeddedStrings.GetString(-1637661231);
                    GetFixPane().lblAfterDescription.Text = EmbeddedStrings.GetString(-1637661231);
                    GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637659714));
                    startMenuItem.Text = EmbeddedStrings.GetString(-1637664852);
                    fixMenuItem2.Text = EmbeddedStrings.GetString(-1637642926);
                    firstMenuItem.Text = EmbeddedStrings.GetString(-1637642982);
                    ignoreAllMenuItem.Text = EmbeddedStrings.GetString(-1637642982);
                    UpdateInfoText(EmbeddedStrings.GetString(-1637673559));
                    fixMenuItem.Enabled = false;
                    checkMenuItem.Enabled = false;
                    allTestsMenuItem.Enabled = false;
                    firstMenuItem.Enabled = false;
                    ignoreAllMenuItem.Enabled = false;
                    fixMenuItem2.Enabled = false;
                    SetButtonCaption(EmbeddedStrings.GetString(-1637678918));
                    break;
                // Value 57 hides the button panel, disables the error pane's next button and
                // empties only the third list box before AdditionalTasksListboxVisible shows the
                // additional lists. It sets the progress bar to 100. Of the six menu items toggled
                // here, only allTestsMenuItem stays enabled.
                case 57:
                    firstMenuItem.Enabled = false;
                    ignoreAllMenuItem.Enabled = false;
                    fixMenuItem2.Enabled = false;
                    GetTaskListPane().SetButtonPanelVisible(false);
                    GetErrorPane().NextButton.Enabled = false;
                    GetTaskListPane().HeaderLabel.Text = EmbeddedStrings.GetString(-1637644575);
                    GetTaskListPane().ThirdListBox.Items.Clear();
                    AdditionalTasksListboxVisible();
                    // The third list's hidden button shows only when hideSecondaryLists is false,
                    // and the second list's only when the boolean setting read here is off. The
                    // fifth button is always hidden in this state.
                    GetTaskListPane().ThirdHiddenButton.Visible = !hideSecondaryLists;
                    GetTaskListPane().SecondHiddenButton.Visible = !IxvoTro.Properties.Settings.Default.Innodata;
                    GetTaskListPane().FifthButton.Visible = false;
                    SetRibbonEnabled(true);
                    SetSectionRibbonEnabled(true);
                    GetStyleTipPane().lblNoFixes.Visible = false;
                    GetStyleTipPane().txtAllChangesMade.Visible = false;
                    GetStyleTipPane().TipGroupBox.Text = EmbeddedStrings.GetString(-1637644671);
                    GetStyleTipPane().TipLabel.Text = EmbeddedStrings.GetString(-1637644610);
                    startMenuItem.Text = EmbeddedStrings.GetString(-1637644684);
                    GetStartInstructionsPane().txtNoFixes.Text = documentName + EmbeddedStrings.GetString(-1637644678);
                    ((AbstractProgressBar)GetCurrentTestInfoPane().ProgressBar).Value = 100;
                    fixMenuItem.Enabled = false;
                    checkMenuItem.Enabled = false;
                    allTestsMenuItem.Enabled = true;
                    SetButtonCaption(EmbeddedStrings.GetString(-1637644755));
                    break;
                // Any other value brings back the button panel and the next button and shows the
                // main match list boxes. It enables the main ribbon, disables the section ribbon,
                // and enables the fix, check and all-tests menu items.
                default:
                    GetTaskListPane().SetButtonPanelVisible(true);
                    GetErrorPane().NextButton.Enabled = true;
                    // The fourth and fifth buttons follow the same boolean setting and
                    // hideSecondaryLists flag used for the 57 screen.
                    GetTaskListPane().FourthButton.Visible = !IxvoTro.Properties.Settings.Default.Innodata;
                    GetTaskListPane().FifthButton.Visible = !hideSecondaryLists;
                    GetTaskListPane().HeaderLabel.Visible = true;
                    MainMatchListboxVisible();

                    SetRibbonEnabled(true);
                    SetSectionRibbonEnabled(false);
                    GetStyleTipPane().TipGroupBox.Text = EmbeddedStrings.GetString(-1637644510);
                    GetStyleTipPane().lblNoFixes.Visible = false;
                    GetStyleTipPane().txtAllChangesMade.Visible = false;
                    startMenuItem.Text = EmbeddedStrings.GetString(-1637644684);
                    fixMenuItem.Enabled = true;
                    checkMenuItem.Enabled = true;
                    allTestsMenuItem.Enabled = true;
                    SetButtonCaption(EmbeddedStrings.GetString(-1637678918));
                    break;
            }
            // Keyboard and changes-only modes are reapplied from their stored flags after the
            // switch has set the controls.
            SetKeyboardMode(blnKeyBoardMode);
            SetChangesOnlyMode(blnChangesOnly);
            // With a container present, a resize pass is forced with a null event argument, then
            // the layout is refreshed. This makes the container's size follow the visibility
            // changes made above.
            if (verticalContainer != null)
            {
                OnContainerResize(verticalContainer.verticalTableLayout1, null);
                verticalContainer.RefreshLayout();
            }
        }

        /// <summary>
        /// Runs after Word shows the pane. Shared show handling is delegated to AddinModule with
        /// the Word application, focus goes to the upper start button, and the pane's current
        /// position is passed to SetTaskPanePosition.
        /// </summary>
        private void OnAfterTaskPaneShow(System.Object sender, ADXWD.OBDELIXAfterTaskPaneShowEventArgs e)
        {
            global::IxvoTro.AddinModule.CommonProcessOBDELIXAfterTaskPaneShow((this.WordAppObj as Word._Application), this);
            GetStartButtonsPane().UpperButton.Focus();
            SetTaskPanePosition(this.Item.Position);
        }

        #endregion


        #region "Button Clicks"
        /// <summary>
        /// Rebuilds the match list boxes. Any exception is routed to HandleError with the clicked
        /// control instead of leaving the event handler.
        /// </summary>
        private void OnRunClicked(object sender, EventArgs e)
        {
            try
            {
                UpdateMatchListboxes();
            }
            catch (Exception myProblem)
            {
                HandleError(myProblem, sender, true);
            }
        }

        /// <summary>
        /// Handler with an empty body, so clicks wired to it have no effect.
        /// </summary>
        private void OnNoOpClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the list box that the task list pane reports as top. It overwrites the four ref
        /// arguments with the range, replacement, undo and property arrays that belong to that box.
        /// Boxes are tested in the order fourth, fifth, third. When none matches, the second list
        /// box and its arrays are returned, so a box is always produced and the callers' incoming
        /// arrays are discarded.
        /// </summary>
        private ListBox GetTopListbox(ref Microsoft.Office.Interop.Word.Range[,] arrReturnRanges, ref string[,] arrReplacementList, ref string[,] arrUndoList, ref MyListBoxProperties arrListProperty)
        {
            if (GetTaskListPane().IsItTopListbox(GetTaskListPane().FourthListBox))
            {
                arrReturnRanges = arrMainMatches;
                arrReplacementList = fixArray;
                arrUndoList = functionLabels;
                arrListProperty = firstListBoxProperties;
                return GetTaskListPane().FourthListBox;
            }
            else if (GetTaskListPane().IsItTopListbox(GetTaskListPane().FifthListBox))
            {
                arrReturnRanges = arrReverseRanges;
                arrReplacementList = reverseFixArray;
                arrUndoList = replacementStrings;
                arrListProperty = reverseListBox;
                return GetTaskListPane().FifthListBox;
            }
            else if (GetTaskListPane().IsItTopListbox(GetTaskListPane().ThirdListBox))
            {
                arrReturnRanges = arrExtraMainMatches;
                arrReplacementList = extraFixArray;
                arrUndoList = extraMainMatchTexts;
                arrListProperty = extraListBox;
                return GetTaskListPane().ThirdListBox;
            }
            else if (GetTaskListPane().IsItTopListbox(GetTaskListPane().ThirdListBox))
            {
                arrReturnRanges = arrExtraMainMatches;
                arrReplacementList = extraFixArray;
                arrUndoList = extraMainMatchTexts;
                arrListProperty = extraListBox;
                return GetTaskListPane().ThirdListBox;
            }
            else
            {
                arrReturnRanges = arrExtraReverseRanges;
                arrReplacementList = extraReverseFixArray;
                arrUndoList = extraReverseMatchTexts;
                arrListProperty = errorsListProps;
                return GetTaskListPane().SecondListBox;
            }
        }

        private void OnApplyClicked(object sender, EventArgs e)
        {
            try
            {
                ApplyListboxChanges(sender, e);
            }
            catch (Exception myProblem)
            {
                HandleError(myProblem, sender, true);
            }
        }

        private void ApplyListboxChanges(object sender, EventArgs e)
        {
            // isApplyingChanges stays true for the whole pass and is cleared only after
            // ProcessListBoxNavigation at the end.
            isApplyingChanges = true;
            // These one-cell arrays only fill the ref parameters; GetTopListbox replaces every one
            // of them.
            Microsoft.Office.Interop.Word.Range[,] arrTopRange = new Microsoft.Office.Interop.Word.Range[1, 1];
            string[,] arrTopReplacement = new string[1, 1];
            string[,] arrTopPosUndo = new string[1, 1];
            MyListBoxProperties arrTopProperties = new MyListBoxProperties();
            var arrListBox = GetTopListbox(ref arrTopRange, ref arrTopReplacement, ref arrTopPosUndo, ref arrTopProperties);

            // A fresh Ranges helper gets the same FunctionChooser, Word application and document,
            // so ReplaceFunction edits the document under test.
            var objManageWordPositions = new Ranges(logger);
            objManageWordPositions.FunctionChooser = FunctionChooser;
            objManageWordPositions.WordApp = wordApp;
            objManageWordPositions.docTesting = docTesting;
            // The selected index is read before RefreshListboxTexts can rewrite item texts. By
            // default only that one item is processed, from intStart to intStart + 1.
            int intOldIndex = arrListBox.SelectedIndex;
            RefreshListboxTexts(arrListBox, arrTopPosUndo, arrTopRange, arrTopProperties);
            int intStart = intOldIndex;
            int intEnd = intStart + 1;
            // The ThirdButton processes every item from 0 to Items.Count - 1, except that item 0
            // is left out for FunctionChooser 27 or 31. Example: 5 items under 27 give indices 1
            // to 4.
            if (sender == (object)GetTaskListPane().ThirdButton)
            {
                intStart = 0;
                intEnd = arrListBox.Items.Count;
                if (FunctionChooser == 27 | FunctionChooser == 31) { intStart = 1; }
            }
            for (int intLocation = intStart; intLocation < intEnd; intLocation++)
            {
                // Items whose current text is one of two marker strings are not fixed again; they
                // fall through to the message at the end of the loop.
                string strText = arrTopProperties.arrListBoxCurrentText[PointInFunctionOnScreen, intLocation];
                if (strText != EmbeddedStrings.GetString(-1637647428) && strText != EmbeddedStrings.GetString(-1637643636))
                {
                    // When all items are being fixed, the document's undo list is cleared before
                    // each item.
                    if (sender == (object)GetTaskListPane().ThirdButton) { docTesting.UndoClear(); }
                    // blnSwitchChange ends up true when the fix made no change or threw.
                    // blnCancelled is set when a prompt was dismissed or suppressed by MultiDoc,
                    // and it stops the no-change report.
                    bool blnSwitchChange = false;
                    bool blnCancelled = false;

                    // rgWorking is the same Range object held in the array, so the trimming and
                    // edits below also move the stored range.
                    Microsoft.Office.Interop.Word.Range rgWorking = arrTopRange[PointInFunctionOnScreen, intLocation];
                    string strCurrentText;
                    if (rgWorking != null && !string.IsNullOrEmpty(rgWorking.Text))
                    {
                        // Control characters below code 32 are trimmed, first from the end and
                        // then from the start, stopping at the first character that is not one.
                        // This is skipped under FunctionChooser 7, or when the range text equals
                        // one of two particular strings.
                        if (!(FunctionChooser == 7))
                        {
                            if (rgWorking.Text != EmbeddedStrings.GetString(-1637655243) & rgWorking.Text != EmbeddedStrings.GetString(-1637668998))
                            {
                                // Each pass checks a character counted back from the end. While
                                // IsCharacterSymbolBelow32 holds, the range end moves back one
                                // character; the first printable character ends the loop.
                                for (int intNonPrintChecker = 0; intNonPrintChecker < rgWorking.Text.Length; intNonPrintChecker++)
                                {
                                    string strLastCharacter = rgWorking.Text.Substring(rgWorking.Text.Length - intNonPrintChecker - 1, 1);
                                    TextAdjuster clsCharacterSet = new TextAdjuster(strLastCharacter);
                                    if (clsCharacterSet.IsCharacterSymbolBelow32(0))
                                    {
                                        Microsoft.Office.Interop.Word.Range rg1 = rgWorking;
                                        object unit1 = Microsoft.Office.Interop.Word.WdUnits.wdCharacter;
                                        object extend1 = -1;
                                        rg1.MoveEnd(ref unit1, ref extend1);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            if (rgWorking.Text != EmbeddedStrings.GetString(-1637655243) & rgWorking.Text != EmbeddedStrings.GetString(-1637668998))
                            {
                                // The start side works the same way. It always tests the current
                                // first character and moves the start forward one character while
                                // that character is below 32.
                                for (int intNonPrintChecker = 0; intNonPrintChecker < rgWorking.Text.Length; intNonPrintChecker++)
                                {
                                    string strFirstCharacter = rgWorking.Text.Substring(0, 1);
                                    TextAdjuster clsCharacterSet = new TextAdjuster(strFirstCharacter);
                                    if (clsCharacterSet.IsCharacterSymbolBelow32(0))
                                    {
                                        Microsoft.Office.Interop.Word.Range rg1 = rgWorking;
                                        object unit1 = Microsoft.Office.Interop.Word.WdUnits.wdCharacter;
                                        object extend1 = 1;
                                        rg1.MoveStart(ref unit1, ref extend1);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // strCurrentText keeps the trimmed text from before any edit. It is compared
                    // with the range text afterwards to tell whether the fix changed anything.
                    strCurrentText = rgWorking.Text;

                    // FirstButton applies the fix to the selected item; ThirdButton applies it to
                    // every item in the loop range.
                    if (sender == (object)GetTaskListPane().FirstButton | sender == (object)GetTaskListPane().ThirdButton)
                    {
                        // The edit is skipped when the text contains the character with code 5,
                        // equals one of the two particular strings, or is a single control
                        // character below 32. The unchanged-text check below then treats the item
                        // as not fixed.
                        bool blnRanIndifferentToNonPrintable = true;
                        if (!string.IsNullOrEmpty(strCurrentText))
                        {
                            if (strCurrentText.IndexOf(Convert.ToString(Convert.ToChar(5))) > -1)
                            {
                                blnRanIndifferentToNonPrintable = false;
                            }
                            else if (rgWorking.Text == EmbeddedStrings.GetString(-1637655243) | rgWorking.Text == EmbeddedStrings.GetString(-1637668998))
                            {
                                blnRanIndifferentToNonPrintable = false;
                            }
                            else if (rgWorking.Text.Length == 1)
                            {
                                TextAdjuster clsCharacterSet = new TextAdjuster(rgWorking.Text);
                                if (clsCharacterSet.IsCharacterSymbolBelow32(0))
                                {
                                    blnRanIndifferentToNonPrintable = false;
                                }
                            }
                        }

                        if (blnRanIndifferentToNonPrintable)
                        {
                            // Items carrying either of two further marker texts also skip the
                            // edit.
                            if (strText != EmbeddedStrings.GetString(-1637643542) && strText != EmbeddedStrings.GetString(-1637647480))
                            {
                                // Before editing, the range text is saved as this item's undo
                                // text. Under FunctionChooser 7 with the boolean setting on, it is
                                // saved only when a replacement exists. The plain text is used
                                // when the replacement lacks a certain substring; otherwise
                                // WildcardFR.GetUndoText derives the undo text from the range and
                                // the replacement.
                                if (FunctionChooser != 7 || !IxvoTro.Properties.Settings.Default.Innodata) { arrTopPosUndo[PointInFunctionOnScreen, intLocation] = rgWorking.Text; }
                                else if (string.IsNullOrEmpty(arrTopReplacement[PointInFunctionOnScreen, intLocation]) == false)
                                {
                                    if ((arrTopReplacement[PointInFunctionOnScreen, intLocation]).IndexOf(EmbeddedStrings.GetString(-1637644965)) == -1)
                                    {
                                        arrTopPosUndo[PointInFunctionOnScreen, intLocation] = rgWorking.Text;
                                    }
                                    else
                                    {
                                        WildcardFR clsWFR = new WildcardFR(logger);
                                        clsWFR.docTesting = docTesting;
                                        arrTopPosUndo[PointInFunctionOnScreen, intLocation] = clsWFR.GetUndoText(rgWorking, arrTopReplacement[PointInFunctionOnScreen, intLocation]);
                                    }
                                }

                                // An exception from any function-specific fix is caught and only
                                // marks the item as unchanged, so one failing item does not stop a
                                // fix-all loop.
                                try
                                {
                                    switch (FunctionChooser)
                                    {
                                        // Functions 50 to 52 ask for new text, prefilled with the
                                        // range text. OK takes the typed text, while Cancel or the
                                        // MultiDoc setting marks the item cancelled. Typing the
                                        // same text also counts as cancelled, so no change is
                                        // reported for it.
                                        case 50:
                                        case 51:
                                        case 52:
                                            string strNewText = string.Empty;
                                            if (!IxvoTro.Properties.Settings.Default.MultiDoc)
                                            {
                                                using (var clsInputBox = new InputBox(EmbeddedStrings.GetString(-1637644989), rgWorking.Text))
                                                {
                                                    clsInputBox.StartPosition = FormStartPosition.CenterParent;
                                                    if (clsInputBox.ShowDialog() == DialogResult.OK)
                                                    {
                                                        strNewText = clsInputBox.TextInputted;
                                                    }
                                                    else if (clsInputBox.DialogResult == DialogResult.Cancel)
                                                    {
                                                        blnCancelled = true;
                                                    }
                                                }
                                            }
                                            else { blnCancelled = true; }

                                            if (!blnCancelled)
                                            {
                                                // ReplaceFunction gets the range by reference, so
                                                // the later unchanged-text check uses whatever range
                                                // it leaves in rgWorking.
                                                if (strNewText != rgWorking.Text) { objManageWordPositions.ReplaceFunction(ref rgWorking, strNewText); }
                                                else { blnCancelled = true; }
                                            }
                                            break;
                                        // For function 42, when the range lacks a certain
                                        // substring, FormatCharacters formats the matching
                                        // characters. Otherwise the range is replaced by the
                                        // stored replacement and made superscript; -1 is Word's
                                        // true value.
                                        case 42:
                                            if (rgWorking.Text.IndexOf(EmbeddedStrings.GetString(-1637648466)) == -1)
                                            {
                                                FormatCharacters(ref rgWorking, false);
                                            }
                                            else
                                            {
                                                objManageWordPositions.ReplaceFunction(ref rgWorking, arrTopReplacement[PointInFunctionOnScreen, intLocation]);
                                                rgWorking.Font.Superscript = -1;
                                            }
                                            break;
                                        // Functions 25 and 27 take candidate texts from
                                        // arrStringResults: column 3 for 25 or column 1 for 27,
                                        // plus column 4 for both. CanAcroBeFixed always decides
                                        // for 27, but for 25 only when the selected item is the
                                        // last in the list; otherwise the replacement goes ahead.
                                        case 25:
                                        case 27:
                                            string strNewReplacement1 = string.Empty;
                                            string strNewReplacement2 = string.Empty;
                                            if (FunctionChooser == 25) { strNewReplacement1 = arrStringResults[PointInFunctionOnScreen, 3]; }
                                            else if (FunctionChooser == 27) { strNewReplacement1 = arrStringResults[PointInFunctionOnScreen, 1]; }
                                            strNewReplacement2 = arrStringResults[PointInFunctionOnScreen, 4];
                                            var clsAbbreviationsObj = new AbbreviationsBase((TorvoTor.PerfectIt.Core.Configuration.TestTypes)FunctionChooser);
                                            bool blnReplacement = false;
                                            if (FunctionChooser == 27 | arrListBox.SelectedIndex == (arrListBox.Items.Count - 1))
                                            {
                                                blnReplacement = clsAbbreviationsObj.CanAcroBeFixed(rgWorking.Text, strNewReplacement1, strNewReplacement2);
                                            }
                                            else
                                            {
                                                blnReplacement = true;
                                            }

                                            if (blnReplacement)
                                            {
                                                string repText = string.Copy(arrTopReplacement[PointInFunctionOnScreen, intLocation]);
                                                // For 27, when the replacement ends with a given
                                                // character, the range is stretched one character to
                                                // look at the text after the match. If the document
                                                // already has that character there, it is dropped
                                                // from the replacement so it does not appear twice.
                                                // The end is then moved back one character before
                                                // replacing.
                                                if (FunctionChooser == 27)
                                                {
                                                    if (repText.Substring(repText.Length - 1, 1) == EmbeddedStrings.GetString(-1637675063))
                                                    {
                                                        Microsoft.Office.Interop.Word.Range rg1 = rgWorking;
                                                        object unit1 = Microsoft.Office.Interop.Word.WdUnits.wdCharacter;
                                                        object extend1 = 1;
                                                        rg1.MoveEnd(ref unit1, ref extend1);
                                                        if (rgWorking.Text.Substring(rgWorking.Text.Length - 1, 1) == EmbeddedStrings.GetString(-1637675063))
                                                        {
                                                            repText = repText.Substring(0, repText.Length - 1);
                                                        }
                                                        Microsoft.Office.Interop.Word.Range rg2 = rgWorking;
                                                        extend1 = Microsoft.Office.Interop.Word.WdUnits.wdCharacter;
                                                        unit1 = -1;
                                                        rg2.MoveEnd(ref extend1, ref unit1);
                                                    }
                                                }
                                                objManageWordPositions.ReplaceFunction(ref rgWorking, repText);
                                            }
                                            break;
                                        // Function 29 asks for a quotation text, prefilled with
                                        // the stored replacement. Any result other than OK gives
                                        // empty text; under MultiDoc no prompt appears and the
                                        // text stays empty. Empty text cancels the item.
                                        case 29:
                                            string strQuote = string.Empty;
                                            if (!IxvoTro.Properties.Settings.Default.MultiDoc)
                                            {
                                                if (!string.IsNullOrEmpty(arrTopReplacement[PointInFunctionOnScreen, intLocation])) { strQuote = string.Copy(arrTopReplacement[PointInFunctionOnScreen, intLocation]); }
                                                using (var clsInputBox = new InputBox(EmbeddedStrings.GetString(-1637644947), strQuote))
                                                {
                                                    clsInputBox.StartPosition = FormStartPosition.CenterParent;
                                                    if (clsInputBox.ShowDialog() == DialogResult.OK)
                                                    {
                                                        strQuote = clsInputBox.TextInputted;
                                                    }
                                                    else
                                                    {
                                                        strQuote = string.Empty;
                                                    }
                                                }
                                            }

                                            if (strQuote != string.Empty)
                                            {
                                                bool blnQuoteBefore = true;
                                                // styleResults.Settings is scanned for the row whose
                                                // key matches a given string. If that row's value
                                                // differs from a given value, the text is inserted
                                                // after the range, wrapped in two strings.
                                                // Otherwise, and also when there is no styleResults
                                                // or no matching row, it goes before the range with
                                                // a closing string after.
                                                if (styleResults != null)
                                                {
                                                    for (int intSetting = 0; intSetting <= styleResults.Settings.GetUpperBound(0); intSetting++)
                                                    {
                                                        if (!string.IsNullOrEmpty(styleResults.Settings[intSetting, 0]))
                                                        {
                                                            if (styleResults.Settings[intSetting, 0] == EmbeddedStrings.GetString(-1637645044))
                                                            {
                                                                if (styleResults.Settings[intSetting, 1] != EmbeddedStrings.GetString(-1637672672))
                                                                {
                                                                    blnQuoteBefore = false;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                if (!blnQuoteBefore)
                                                {
                                                    rgWorking.InsertAfter(EmbeddedStrings.GetString(-1637643589) + strQuote + EmbeddedStrings.GetString(-1637661902));
                                                }
                                                else
                                                {
                                                    rgWorking.InsertBefore(strQuote + EmbeddedStrings.GetString(-1637643589));
                                                    rgWorking.InsertAfter(EmbeddedStrings.GetString(-1637661902));
                                                }
                                                // The edited range is then selected in the document.
                                                rgWorking.Select();
                                            }
                                            else { blnCancelled = true; }
                                            break;
                                        // These functions use the same trailing-character check as
                                        // function 27 before replacing with the stored text.
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 21:
                                        case 31:
                                            string strWorkText = arrTopReplacement[PointInFunctionOnScreen, intLocation];
                                            if (strWorkText.Substring(strWorkText.Length - 1, 1) == EmbeddedStrings.GetString(-1637675063))
                                            {
                                                Microsoft.Office.Interop.Word.Range rg1 = rgWorking;
                                                object unit1 = Microsoft.Office.Interop.Word.WdUnits.wdCharacter;
                                                object extend1 = 1;
                                                rg1.MoveEnd(ref unit1, ref extend1);
                                                if (rgWorking.Text.Substring(rgWorking.Text.Length - 1, 1) == EmbeddedStrings.GetString(-1637675063))
                                                {
                                                    strWorkText = strWorkText.Substring(0, strWorkText.Length - 1);
                                                }
                                                Microsoft.Office.Interop.Word.Range rg2 = rgWorking;
                                                extend1 = Microsoft.Office.Interop.Word.WdUnits.wdCharacter;
                                                unit1 = -1;
                                                rg2.MoveEnd(ref extend1, ref unit1);
                                            }
                                            objManageWordPositions.ReplaceFunction(ref rgWorking, strWorkText);
                                            break;
                                        // Function 14 reads two counters from this row of
                                        // arrCountResults: column 2 selects a rule and column 3
                                        // refines it.
                                        case 14:
                                            string strStyleReplacement = arrTopReplacement[PointInFunctionOnScreen, intLocation];
                                            bool blnProceedReplace = true;
                                            switch (arrCountResults[PointInFunctionOnScreen, 2])
                                            {
                                                // Rule 4 skips the replacement when it already
                                                // equals the range text. The comparison is exact
                                                // when column 3 is below 2 and ignores case
                                                // otherwise.
                                                case 4:
                                                    if (arrCountResults[PointInFunctionOnScreen, 3] < 2)
                                                    {
                                                        if (strStyleReplacement == rgWorking.Text) { blnProceedReplace = false; }
                                                    }
                                                    else
                                                    {
                                                        if (strStyleReplacement.ToLower() == rgWorking.Text.ToLower())
                                                        {
                                                            blnProceedReplace = false;
                                                        }
                                                    }
                                                    break;
                                                // Rule 5 applies when the replacement starts with a
                                                // given character. The range start moves back one to
                                                // check whether the document already has that
                                                // character before the match; if so, it is removed
                                                // from the replacement, and the start is restored.
                                                case 5:
                                                    if (strStyleReplacement.Substring(0, 1) == EmbeddedStrings.GetString(-1637660278))
                                                    {
                                                        rgWorking.Start = rgWorking.Start - 1;
                                                        if (rgWorking.Text.Substring(0, 1) == EmbeddedStrings.GetString(-1637660278)) { strStyleReplacement = strStyleReplacement.Substring(1, strStyleReplacement.Length - 1); }
                                                        rgWorking.Start = rgWorking.Start + 1;
                                                    }
                                                    break;
                                            }

                                            if (blnProceedReplace) { objManageWordPositions.ReplaceFunction(ref rgWorking, strStyleReplacement); }

                                            // Superscript is applied when no replacement ran, or
                                            // under rule 4 with column 3 at 2 or more. The
                                            // unchanged-text check below exempts that second case.
                                            if (blnProceedReplace == false || (arrCountResults[PointInFunctionOnScreen, 3] >= 2 && arrCountResults[PointInFunctionOnScreen, 2] == 4))
                                            {
                                                ApplySuperscript(ref rgWorking, false);
                                            }
                                            break;
                                        // Function 20 toggles italics. A fully italic range (-1)
                                        // becomes upright, and any other value, including Word's
                                        // mixed-formatting value, becomes italic.
                                        case 20:
                                            int intItalic = rgWorking.Italic;
                                            if (intItalic == -1) { rgWorking.Italic = 0; }
                                            else { rgWorking.Italic = -1; }
                                            break;
                                        // Every other function replaces the range with its stored
                                        // replacement. Function 35 also passes the edit box text
                                        // to NotACappedPhrase, which updates strPhrasesInCaps by
                                        // reference.
                                        default:
                                            string strNewReplacement = arrTopReplacement[PointInFunctionOnScreen, intLocation];
                                            objManageWordPositions.ReplaceFunction(ref rgWorking, strNewReplacement);
                                            if (FunctionChooser == 35)
                                            {
                                                TextAdjuster objValidator = new TextAdjuster(GetFixPane().EditableBox.Text);
                                                objValidator.NotACappedPhrase(ref strPhrasesInCaps);
                                            }
                                            break;
                                    }
                                }
                                catch
                                {
                                    blnSwitchChange = true;
                                }
                            }
                        }

                        // Unchanged text means the fix had no effect. The exceptions are 20 and
                        // 42, which may change only formatting; 7 when the replacement holds the
                        // given substring; and 14 under rule 4 with column 3 at 2 or more.
                        if (rgWorking.Text != null && strCurrentText == rgWorking.Text)
                        {
                            if (FunctionChooser != 20 && FunctionChooser != 42)
                            {
                                if (FunctionChooser == 7)
                                {
                                    if (arrTopReplacement[PointInFunctionOnScreen, intLocation].IndexOf(EmbeddedStrings.GetString(-1637644965)) == -1) { blnSwitchChange = true; }
                                }
                                else if (FunctionChooser == 14)
                                {
                                    if (!(arrCountResults[PointInFunctionOnScreen, 3] >= 2 && arrCountResults[PointInFunctionOnScreen, 2] == 4))
                                    {
                                        blnSwitchChange = true;
                                    }
                                }
                                else { blnSwitchChange = true; }
                            }
                        }
                        // A failed or unchanged item that was not cancelled is reported. A
                        // single-item fix shows a message unless MultiDoc is set, then turns
                        // screen updating back on. A fix-all run instead counts the item in
                        // errorCount, unless it already carries a given marker.
                        if (blnSwitchChange)
                        {
                            if (!blnCancelled)
                            {
                                if (sender != (object)GetTaskListPane().ThirdButton)
                                {
                                    if (!IxvoTro.Properties.Settings.Default.MultiDoc)
                                    {
                                        ShowMessageBox(EmbeddedStrings.GetString(-1637645020), string.Empty, false);
                                        wordApp.ScreenUpdating = true;
                                    }
                                }
                                else if (arrTopProperties.arrListBoxCurrentText[PointInFunctionOnScreen, intLocation] != EmbeddedStrings.GetString(-1637647480))
                                {
                                    errorCount += 1;
                                }
                            }
                        }
                        else
                        {
                            // A successful fix replaces the list item with a marker string and a
                            // green light, and the list state for currentTest is refreshed.
                            AddOrReplaceListItem(arrListBox, EmbeddedStrings.GetString(-1637647480), PerfectItTaskPane.TrafficLight.Green, PerfectItTaskPane.AddOrReplace.Replace, arrTopProperties, intLocation);
                            RefreshListBoxState(currentTest);
                        }
                    }
                    else if (sender == (object)GetTaskListPane().SecondButton)
                    {
                        // SecondButton reverses the item. The saved undo text is written back,
                        // with the reverse of the same function-specific step, and the item gets
                        // its original list text with an amber light.
                        try
                        {
                            if (rgWorking != null && !string.IsNullOrEmpty(rgWorking.Text))
                            {
                                // Ranges containing the character with code 5 are left as they
                                // are, with no message.
                                if (rgWorking.Text.IndexOf(Convert.ToString(Convert.ToChar(5))) == -1)
                                {
                                    if (FunctionChooser == 20)
                                    {
                                        int intItalic = rgWorking.Italic;
                                        if (intItalic == -1) rgWorking.Italic = 0;
                                        else rgWorking.Italic = -1;
                                    }
                                    else if (FunctionChooser == 14)
                                    {
                                        // Function 14 restores the text. Under rule 4 with column
                                        // 3 at 2 or more, it also reverses the superscript through
                                        // ApplySuperscript.
                                        objManageWordPositions.ReplaceFunction(ref rgWorking, arrTopPosUndo[PointInFunctionOnScreen, intLocation]);
                                        if (arrCountResults[PointInFunctionOnScreen, 3] >= 2 && arrCountResults[PointInFunctionOnScreen, 2] == 4)
                                        {
                                            ApplySuperscript(ref rgWorking, true);
                                        }
                                    }
                                    else if (FunctionChooser == 42)
                                    {
                                        // Function 42 reverses whichever of its two forms was
                                        // used. The choice depends on whether the saved undo text
                                        // holds the given substring, the same test the fix made on
                                        // the range text.
                                        if (arrTopPosUndo[PointInFunctionOnScreen, intLocation].IndexOf(EmbeddedStrings.GetString(-1637648466)) == -1) { FormatCharacters(ref rgWorking, true); }
                                        else
                                        {
                                            objManageWordPositions.ReplaceFunction(ref rgWorking, arrTopPosUndo[PointInFunctionOnScreen, intLocation]);
                                            rgWorking.Font.Superscript = 0;
                                        }
                                    }
                                    else { objManageWordPositions.ReplaceFunction(ref rgWorking, arrTopPosUndo[PointInFunctionOnScreen, intLocation]); }
                                    AddOrReplaceListItem(arrListBox, arrTopProperties.arrListBoxActualText[PointInFunctionOnScreen, intLocation], PerfectItTaskPane.TrafficLight.Amber, PerfectItTaskPane.AddOrReplace.Replace, arrTopProperties, intLocation);
                                    RefreshListBoxState(currentTest);
                                }
                            }
                            else if (rgWorking != null)
                            {
                                // A range that is not null but has empty text still gets its undo
                                // text written back and its item reset.
                                objManageWordPositions.ReplaceFunction(ref rgWorking, arrTopPosUndo[PointInFunctionOnScreen, intLocation]);
                                AddOrReplaceListItem(arrListBox, arrTopProperties.arrListBoxActualText[PointInFunctionOnScreen, intLocation], PerfectItTaskPane.TrafficLight.Amber, PerfectItTaskPane.AddOrReplace.Replace, arrTopProperties, intLocation);
                                RefreshListBoxState(currentTest);
                            }
                        }
                        catch
                        {
                            // Any failure while reversing shows a message instead of propagating.
                            ShowMessageBox(EmbeddedStrings.GetString(-1637645077), string.Empty, false);
                        }
                    }
                }
                else
                {
                    // Items that already carry a skip marker only produce a message, and only when
                    // MultiDoc is off.
                    if (IxvoTro.Properties.Settings.Default.MultiDoc == false) { ShowMessageBox(EmbeddedStrings.GetString(-1637645223), string.Empty, false); }
                }
            }

            // Navigation runs once after the loop, whatever happened to each item.
            ProcessListBoxNavigation(arrTopProperties, arrListBox, sender);
            isApplyingChanges = false;
        }

        #endregion

        #region "FontChangeAlteration"

        /// <summary>
        /// Changes subscript or superscript on each character that is a digit or belongs to a given
        /// character set, walking from the last character to the first. Column 3 of this row in
        /// arrCountResults picks the change: 0 and 1 set subscript, and 2 sets superscript. Value 3
        /// clears subscript, or clears superscript when no subscript is set. blnReverse undoes the
        /// choice, and a property is written only when it differs.
        /// </summary>
        private void FormatCharacters(ref Microsoft.Office.Interop.Word.Range rgWorking, bool blnReverse)
        {
            for (int intCount = rgWorking.Characters.Count; intCount > 0; intCount -= 1)
            {
                string strCharacter = rgWorking.Characters.Item(intCount).Text;
                TextAdjuster clsCharacterSet = new TextAdjuster(strCharacter);
                if (!string.IsNullOrEmpty(strCharacter))
                {
                    if (clsCharacterSet.IsCharacterNumeric(0) || EmbeddedStrings.GetString(-1637645287).IndexOf(strCharacter) > -1)
                    {
                        Microsoft.Office.Interop.Word.Range rgCharacter = rgWorking.Characters.Item(intCount);
                        switch (arrCountResults[PointInFunctionOnScreen, 3])
                        {
                            case 1:
                                if (!blnReverse)
                                {
                                    if (rgCharacter.Font.Subscript != -1) { rgCharacter.Font.Subscript = -1; }
                                }
                                else if (rgCharacter.Font.Subscript == -1) { rgCharacter.Font.Subscript = 0; }
                                break;
                            case 2:
                                if (!blnReverse)
                                {
                                    if (rgCharacter.Font.Superscript != -1) { rgCharacter.Font.Superscript = -1; }
                                }
                                else if (rgCharacter.Font.Superscript == -1) { rgCharacter.Font.Superscript = 0; }
                                break;
                            case 3:
                                if (!blnReverse)
                                {
                                    if (rgCharacter.Font.Subscript == -1) { rgCharacter.Font.Subscript = 0; }
                                    else if (rgCharacter.Font.Superscript == -1) { rgCharacter.Font.Superscript = 0; }
                                }
                                else if (rgCharacter.Font.Subscript != -1) { rgCharacter.Font.Subscript = -1; }
                                break;
                            case 0:
                                if (!blnReverse)
                                {
                                    if (rgCharacter.Font.Subscript != -1) { rgCharacter.Font.Subscript = -1; }
                                }
                                else if (rgCharacter.Font.Subscript == -1) { rgCharacter.Font.Subscript = 0; }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets or clears superscript on the last two characters of the range, then restores the
        /// start. The start moves to End - 2, End - 3 and so on up to End - 99 until the text holds
        /// at least two characters. Example: for a range 10 to 20 whose last two positions hold two
        /// characters, the start stops at 18. Column 3 value 2 turns superscript on and 3 turns it
        /// off. Callers pass true for blnItalicsFollowing when reversing, which inverts both.
        /// </summary>
        private void ApplySuperscript(ref Microsoft.Office.Interop.Word.Range rgWorking, bool blnItalicsFollowing)
        {
            int intStart = rgWorking.Start;
            for (int intLooper = 2; intLooper < 100; intLooper++)
            {
                rgWorking.Start = rgWorking.End - intLooper;
                if (rgWorking.Text.Length >= 2) break;
            }
            if (blnItalicsFollowing == false)
            {
                if (arrCountResults[PointInFunctionOnScreen, 3] == 2) { rgWorking.Font.Superscript = -1; }
                else if (arrCountResults[PointInFunctionOnScreen, 3] == 3)
                {
                    rgWorking.Font.Superscript = 0;
                }
            }
            else
            {
                if (arrCountResults[PointInFunctionOnScreen, 3] == 2) { rgWorking.Font.Superscript = 0; }
                else if (arrCountResults[PointInFunctionOnScreen, 3] == 3)
                {
                    rgWorking.Font.Superscript = -1;
                }
            }
            rgWorking.Start = intStart;
        }

        /// <summary>
        /// Marks every item whose range text no longer matches its saved undo text. The saved text
        /// is replaced by the current text, and the item gets a green-light marker that the apply
        /// loop skips, so the new text is not overwritten by a stale fix. This runs only for
        /// FunctionChooser below 57. Items beyond the array's second dimension are skipped, as are
        /// items already carrying one of four markers.
        /// </summary>
        private void RefreshListboxTexts(ListBox lstBoxName, string[,] arrFixUndoText, Microsoft.Office.Interop.Word.Range[,] rgLocalRng, MyListBoxProperties clsMyListboxProperties)
        {
            if (FunctionChooser < 57)
            {
                for (int x = 0; x < lstBoxName.Items.Count; x++)
                {
                    if (x <= clsMyListboxProperties.arrListBoxCurrentText.GetUpperBound(1))
                    {
                        string strText = clsMyListboxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, x];
                        if (strText != EmbeddedStrings.GetString(-1637647480) && strText != EmbeddedStrings.GetString(-1637643542) && strText != EmbeddedStrings.GetString(-1637643636) && strText != EmbeddedStrings.GetString(-1637647428))
                        {
                            string strUndoCheck = arrFixUndoText[PointInFunctionOnScreen, x];
                            if (FunctionChooser == 7)
                            {
                                // Under function 7, the saved text is first reduced by
                                // PatternWithoutFormatting before the comparison.
                                var sfLRC = new SearchFunctions();
                                strUndoCheck = sfLRC.PatternWithoutFormatting(strUndoCheck);
                            }
                            if (rgLocalRng[PointInFunctionOnScreen, x].Text != strUndoCheck)
                            {
                                arrFixUndoText[PointInFunctionOnScreen, x] = rgLocalRng[PointInFunctionOnScreen, x].Text;
                                AddOrReplaceListItem(lstBoxName, EmbeddedStrings.GetString(-1637647428), PerfectItTaskPane.TrafficLight.Green, PerfectItTaskPane.AddOrReplace.Replace, clsMyListboxProperties, x);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region "ProgressBar"

        /// <summary>
        /// Forwards progress in up to three steps, each only for positive arguments. AddValue runs
        /// with the step count, then setRate when both a count and a bar proportion are given, then
        /// AddProgress with a direct amount. Because setRate runs after AddValue, a call that does
        /// both uses the old rate for the added steps.
        /// </summary>
        private void UpdateProgress(int intMainControl, int intTopControl, int intTopControlValue, int intWantedValue)
        {
            if (intMainControl > 0) AddValue(intMainControl);
            if ((intTopControl > 0) && (intTopControlValue > 0)) setRate(intTopControl, intTopControlValue);
            if (intWantedValue > 0) AddProgress(intWantedValue);
        }

        /// <summary>
        /// Sets the rate for a batch of steps. minimumScore is proportionOfBar percent of
        /// scaleFactor, maximumScore is its share per step, and progressTarget caps the batch at
        /// proportionOfBar above the current total. Example after ResetProgressTracking:
        /// setRate(20, 10) gives 10 / 100 * 50 = 5, then 5 / 20 = 0.25 per step, with target 0 + 10
        /// = 10. UpdateProgress passes only positive counts, so its calls never divide by zero.
        /// </summary>
        public void setRate(int topValue, decimal proportionOfBar)
        {
            pendingCount = topValue;
            minimumScore = proportionOfBar / 100 * scaleFactor;
            maximumScore = minimumScore / pendingCount;
            progressTarget = progressAccumulated + proportionOfBar;
        }

        /// <summary>
        /// Adds count steps of maximumScore each. It forwards only whole-unit movement of the
        /// rounded total, and only while the total stays within progressTarget. Example at 0.25 per
        /// step: AddValue(4) moves 0 to 1.0, so the rounded value goes from 0 to 1 and
        /// AddProgress(1) runs. AddValue(1) then gives 1.25, which still rounds to 1, so nothing is
        /// added.
        /// </summary>
        public void AddValue(int count)
        {
            int intOldPos = (int)Math.Round(progressAccumulated);
            progressAccumulated = progressAccumulated + (count * maximumScore);
            int intNewPos = (int)Math.Round(progressAccumulated);
            if ((intNewPos - intOldPos) >= 1 && progressAccumulated <= progressTarget) AddProgress(intNewPos - intOldPos);
        }

        /// <summary>
        /// Clears the running total and both rates, and sets scaleFactor to 50. progressTarget and
        /// pendingCount keep their values until the next setRate.
        /// </summary>
        public void ResetProgressTracking()
        {
            // With scaleFactor 50, a full batch of steps adds half the proportion given to
            // setRate. Example: 20 steps of 0.25 give 5 of a proportion of 10.
            scaleFactor = 50;
            progressAccumulated = 0;
            maximumScore = 0;
            minimumScore = 0;
        }

        #endregion

        #region "Help"
        /// <summary>
        /// Opens help for the current function; errors go to HandleError with the button as sender.
        /// </summary>
        private void OnHelpButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowHelpTopic();
            }
            catch (Exception myProblem)
            {
                HandleError(myProblem, sender, true);
            }
        }

        /// <summary>
        /// Menu counterpart of the help button, with the same error routing.
        /// </summary>
        private void OnHelpMenuClick(object sender, EventArgs e)
        {
            try
            {
                ShowHelpTopic();
            }
            catch (Exception myProblem)
            {
                HandleError(myProblem, sender, true);
            }
        }

        /// <summary>
        /// Maps FunctionChooser to a topic id in a help file stored next to the executing assembly.
        /// 1 and 3 first become 2 and 4. Then 0 maps to 10, 57 maps to 50, and 2, 4, 38, 45 and 47
        /// add 99. Every other value adds 100. Examples: 1 gives 101, 3 gives 103, 38 gives 137, 5
        /// gives 105.
        /// </summary>
        private void ShowHelpTopic()
        {
            int topicNumber = FunctionChooser;
            if (FunctionChooser == 1) topicNumber = 2;
            if (FunctionChooser == 3) topicNumber = 4;
            switch (topicNumber)
            {
                case 0:
                    topicNumber = 10;
                    break;
                case 2:
                case 4:
                case 38:
                case 45:
                case 47:
                    topicNumber = topicNumber + 99;
                    break;
                case 57:
                    topicNumber = 50;
                    break;
                default:
                    topicNumber = topicNumber + 100;
                    break;
            }
            // CodeBase is a URI, so its path is unescaped before the directory is taken, turning
            // escapes such as %20 back into characters.
            string helpFolder = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Path));
            string helpFile = Path.Combine(helpFolder, EmbeddedStrings.GetString(-1637674895));
            // The topic id is passed as a string with HelpNavigator.TopicId, with this pane as the
            // owning control.
            Help.ShowHelp(this, helpFile, HelpNavigator.TopicId, Convert.ToString(topicNumber));
        }
        #endregion

        #region "Document Settings"

        /// <summary>
        /// Menu handler that forwards to ChooseTests, passing its sender for error reporting.
        /// </summary>
        public void OptionsMenuItem_Click(System.Object sender, EventArgs e)
        {
            ChooseTests(sender);
        }

        /// <summary>
        /// Shows the test chooser through RibbonFunctions.ChooseTests, which can replace
        /// userPreferences by reference. The rest runs only when that call returns true. The start
        /// options check box then takes BalloonHelp as returned, before Read reloads the
        /// preferences with the boolean setting. Finally arrTestsSelected takes the selected tests,
        /// and any exception goes to HandleError.
        /// </summary>
        public void ChooseTests(object sender)
        {
            try
            {
                RibbonFunctions cmdfunctions = new RibbonFunctions();
                if (RibbonFunctions.ChooseTests(logger, ref userPreferences, documentName))
                {
                    if (userPreferences.BalloonHelp) GetStartOptionsPane().EnableCheckBox.Checked = true;
                    else
                    { GetStartOptionsPane().EnableCheckBox.Checked = false; }
                    // Revisions mode is prepared only while a function from 1 to 57 is active, not
                    // at 0.
                    if (FunctionChooser > 0 & FunctionChooser <= 57) { PrepareRevisionsMode(); }
                    userPreferences.Read(IxvoTro.Properties.Settings.Default.Innodata);
                    arrTestsSelected = userPreferences.TestsSelected;
                }
            }
            catch (Exception myProblem)
            {
                HandleError(myProblem, sender, true);
            }
        }
        #endregion
    }
}
