/*
 * Fills the task pane's error message, style tip, before/after labels and context-menu items for
 * the result currently on screen, and later records the user's choice from that display.
 * UpdateTaskPaneDisplay reads the shared result arrays at row PointInFunctionOnScreen, with the
 * test number held in FunctionChooser. It first asks currentTest.IsItBespoke which layout applies,
 * then builds the two label texts and stores them in currentStyleName and defaultStyleName.
 * HandleAddClick and HandleApplyClick read those fields and bespokeStyleDescription back, so they
 * depend on UpdateTaskPaneDisplay having run for the same row. ResolveDisplayText cuts a stored
 * message at fixed substrings, or returns a fallback message instead.
 */
using TorvoTor.PerfectIt.Core;

namespace IxvoTro
{
    /// <summary>
    /// Main PerfectIT Pane that shows the matches and results
    /// </summary>
    public partial class PerfectItTaskPane : ObroVik.WD.OBDELIXWordTaskPane, ITaskPane
    {
        /// <summary>
        /// Rebuilds every visible part of the pane for the current row. The upperNoteLabel's
        /// visibility chooses the comparison layout (two texts) or the editable layout. When
        /// testing has finished, a last pass trims and shows or hides the style tip. In the
        /// comparison layout, one error path can move on to the next test and return early.
        /// </summary>
        private void UpdateTaskPaneDisplay()
        {
            // The default tip is set here, before any case-specific tip, so any case below that
            // leaves TipLabel unchanged shows this text. Items in FourthListBox select the
            // bonus-location description and also force the tip group box visible.
            if (GetTaskListPane().FourthListBox.Items.Count > 0)
            {
                GetStyleTipPane().TipLabel.Text = currentTest.DescriptionForBonusLocations();
                GetStyleTipPane().TipGroupBox.Show();
            }
            else
            {
                GetStyleTipPane().TipLabel.Text = currentTest.TestType.StyleTip;
            }
            // A visible upperNoteLabel means the result is shown as a before/after pair. Otherwise
            // the else branch further down puts the selected option into EditableBox.
            if (GetFixPane().upperNoteLabel.Visible)
            {
                int Count1 = 0;
                // While the mouse button is down, Count1 stays 0, so the first option column is
                // shown rather than the list's current selection.
                if (!blnMouseDown)
                {
                    Count1 = GetTaskListPane().FourthListBox.SelectedIndex;
                }
                bool blnBespoke = false;
                // IsItBespoke decides which of the two large branches below runs. The same flag
                // also controls label layout, text suffixes and menu enabling further down, so it
                // is computed once and reused.
                blnBespoke = currentTest.IsItBespoke(arrCountResults, PointInFunctionOnScreen);
                // FirstMatch is the option text for the selected column, and ReplaceMatch starts
                // from column 0 of editedTexts. Both are reshaped step by step through the rest of
                // the method before they reach the labels.
                string FirstMatch = optionButtonTexts[PointInFunctionOnScreen, Count1];
                string ReplaceMatch = editedTexts[PointInFunctionOnScreen, 0];

                if (!blnBespoke)
                {
                    // On the non-bespoke path, the error message always comes from
                    // descriptionTexts for the row. Only tests 9, 16 and 18 add a tip, and only
                    // once continueTesting is false.
                    GetErrorPane().SetMessage(descriptionTexts[PointInFunctionOnScreen]);

                    switch (FunctionChooser)
                    {
                        case 9:
                            if (continueTesting == false)
                            {
                                // Test 9 keeps its tip text in result column 4, while tests 16 and
                                // 18 use column 2. ResolveDisplayText is given an empty fallback,
                                // so a stored text that begins with one of its leading substrings
                                // leaves an empty tip.
                                if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 4]) == false)
                                {
                                    GetStyleTipPane().TipLabel.Text = ResolveDisplayText(arrStringResults[PointInFunctionOnScreen, 4], string.Empty);
                                    GetStyleTipPane().Visible = true;
                                }
                            }
                            break;
                        case 16:
                        case 18:
                            if (continueTesting == false)
                            {
                                if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                                {
                                    GetStyleTipPane().TipLabel.Text = ResolveDisplayText(arrStringResults[PointInFunctionOnScreen, 2], string.Empty);
                                    GetStyleTipPane().Visible = true;
                                }
                            }
                            break;
                    }

                }
                else if (blnBespoke)
                {
                    // On the bespoke path, each test sets its own fixed error message and usually
                    // takes its tip from a column of arrStringResults. When that column is empty,
                    // most cases keep whatever tip was set at the top of the method.
                    switch (FunctionChooser)
                    {
                        case 13:
                            // For test 13 the tip is taken from column 5 whenever it is present,
                            // even while testing is still running. Test 19 does the same but only
                            // once testing has finished.
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637648282));
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 5]) == false)
                            {
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 5];
                            }
                            break;
                        case 19:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637648351));
                            if (continueTesting == false)
                            {
                                if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 5]) == false)
                                {
                                    GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 5];
                                    GetStyleTipPane().Visible = true;
                                }
                            }

                            break;
                        case 42:
                            // Column 3 of arrCountResults picks one of three message wordings,
                            // each wrapping the text from column 0. A value outside 1 to 3 leaves
                            // the message set earlier untouched.
                            switch (arrCountResults[PointInFunctionOnScreen, 3])
                            {
                                case 1:
                                    GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637648407) + arrStringResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637648473));
                                    break;
                                case 2:
                                    // For the second variant, the first character of column 0
                                    // chooses between two prefixes. Because Substring(0, 1) is
                                    // used, column 0 is expected to be non-empty here.
                                    if (arrStringResults[PointInFunctionOnScreen, 0].Substring(0, 1) != EmbeddedStrings.GetString(-1637648466))
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637648554) + arrStringResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637648473));
                                    else
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637648530) + arrStringResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637648473));
                                    break;
                                case 3:
                                    GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637648594) + arrStringResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637648751));
                                    break;
                            }
                            // Unlike most cases, test 42 also clears and hides the tip when column
                            // 2 is empty, instead of keeping the default tip.
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                            {
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 2];
                                GetStyleTipPane().Visible = true;
                            }
                            else
                            {
                                GetStyleTipPane().TipLabel.Text = string.Empty;
                                GetStyleTipPane().Visible = false;
                            }

                            break;
                        case 20:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637648718));
                            // Test 20 prefers a stored tip from column 2. Only when that is empty
                            // does it build one from column 0, using the same three-way choice on
                            // column 3 as test 42.
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                            {
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 2];
                            }
                            else
                            {
                                switch (arrCountResults[PointInFunctionOnScreen, 3])
                                {
                                    case 1:
                                        GetStyleTipPane().TipLabel.Text = EmbeddedStrings.GetString(-1637648821) + arrStringResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637648473);
                                        break;
                                    case 2:
                                        GetStyleTipPane().TipLabel.Text = EmbeddedStrings.GetString(-1637648872) + arrStringResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637648473);
                                        break;
                                    case 3:
                                        GetStyleTipPane().TipLabel.Text = EmbeddedStrings.GetString(-1637648856) + arrStringResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637648751);
                                        break;
                                }
                            }
                            break;
                        case 9:
                            // Tests 9, 12 and 39 follow the same pattern: a fixed message, plus a
                            // tip from column 4 (test 9) or column 2 (tests 12 and 39) only when
                            // that column is present.
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637648898));
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 4]) == false)
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 4];
                            break;
                        case 12:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637648961));
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 2];
                            break;
                        case 39:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649026));
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 2];
                            break;
                        case 8:
                            // Tests 8 and 14 clear the tip and show their detail in the error pane
                            // instead. ResolveDisplayText falls back to the message already in the
                            // error pane when the stored text starts with one of its leading
                            // substrings.
                            GetStyleTipPane().TipLabel.Text = null;
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                                GetErrorPane().SetMessage(ResolveDisplayText(arrStringResults[PointInFunctionOnScreen, 2], GetErrorPane().GetMessage()));
                            else if (blnBespoke == true)
                                GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649105));

                            break;
                        case 14:
                            GetStyleTipPane().TipLabel.Text = null;
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                                GetErrorPane().SetMessage(ResolveDisplayText(arrStringResults[PointInFunctionOnScreen, 2], GetErrorPane().GetMessage()));
                            else if (blnBespoke == true)
                            {
                                // With no stored text, column 2 of arrCountResults selects one of
                                // thirteen fixed messages for the values 0 to 12. Any other value
                                // keeps the current error message.
                                switch (arrCountResults[PointInFunctionOnScreen, 2])
                                {
                                    case 2:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649158));
                                        break;
                                    case 7:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649270));
                                        break;
                                    case 12:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649307));
                                        break;
                                    case 6:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649352));
                                        break;
                                    case 3:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649409));
                                        break;
                                    case 1:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649484));
                                        break;
                                    case 4:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649547));
                                        break;
                                    case 5:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649657));
                                        break;
                                    case 0:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649710));
                                        break;
                                    case 8:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649685));
                                        break;
                                    case 9:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649751));
                                        break;
                                    case 10:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649816));
                                        break;
                                    case 11:
                                        GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637649959));
                                        break;
                                }
                            }

                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            // Tests 1 and 2 share one message and tests 3 and 4 share another. In
                            // all four, the tip is cleared when column 2 is empty rather than
                            // kept.
                            if (FunctionChooser == 1 || FunctionChooser == 2)
                                GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637650047));
                            else
                                GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637650099));
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 2];
                            else
                                GetStyleTipPane().TipLabel.Text = string.Empty;
                            break;
                        case 6:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637650168));
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 2];
                            else
                                GetStyleTipPane().TipLabel.Text = string.Empty;
                            break;
                        case 21:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637650205));
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 2];
                            else
                                GetStyleTipPane().TipLabel.Text = string.Empty;
                            break;
                        case 35:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637650261));
                            // Test 35 is the only case here that reads its tip from column 3.
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 3]) == false)
                                GetStyleTipPane().TipLabel.Text = arrStringResults[PointInFunctionOnScreen, 3];
                            else
                                GetStyleTipPane().TipLabel.Text = string.Empty;
                            break;
                        case 36:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637650410));
                            break;
                        case 44:
                        case 45:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637642276));
                            // Tests 44 to 47 read the tip from a different row: the row index is
                            // stored in column 5 of arrCountResults for the current row, and that
                            // value must be a valid first index of arrStringResults.
                            if (string.IsNullOrEmpty(arrStringResults[arrCountResults[PointInFunctionOnScreen, 5], 3]) == false)
                                GetStyleTipPane().TipLabel.Text = arrStringResults[arrCountResults[PointInFunctionOnScreen, 5], 3];
                            break;
                        case 46:
                        case 47:
                            GetErrorPane().SetMessage(EmbeddedStrings.GetString(-1637642367));
                            if (string.IsNullOrEmpty(arrStringResults[arrCountResults[PointInFunctionOnScreen, 5], 3]) == false)
                                GetStyleTipPane().TipLabel.Text = arrStringResults[arrCountResults[PointInFunctionOnScreen, 5], 3];
                            break;
                    }

                    // When no edited replacement exists, one is derived and written back into
                    // editedTexts. Later calls for the same row then find it already filled and
                    // skip this derivation.
                    if (string.IsNullOrEmpty(ReplaceMatch))
                    {
                        if (FunctionChooser == 6)
                        {
                            // For test 6, the replacement comes from column 0. A trailing copy of
                            // a fixed substring is dropped first, and any remaining copies are
                            // then replaced. When column 0 is empty, the matched document text is
                            // used.
                            ReplaceMatch = arrStringResults[PointInFunctionOnScreen, 0];
                            if (string.IsNullOrEmpty(ReplaceMatch) == false)
                            {
                                if (ReplaceMatch.Substring(ReplaceMatch.Length - 1, 1) == EmbeddedStrings.GetString(-1637667451))
                                    ReplaceMatch = ReplaceMatch.Substring(0, ReplaceMatch.Length - 1);
                                ReplaceMatch = ReplaceMatch.Replace(EmbeddedStrings.GetString(-1637667451), EmbeddedStrings.GetString(-1637657979));
                            }
                            else
                                ReplaceMatch = arrMainMatches[PointInFunctionOnScreen, 0].Text;
                            editedTexts[PointInFunctionOnScreen, 0] = ReplaceMatch;
                        }
                        else if (FunctionChooser != 19 && FunctionChooser != 20 && FunctionChooser != 14 && FunctionChooser != 42 && FunctionChooser != 36 & blnBespoke)
                        {
                            ReplaceMatch = arrMainMatches[PointInFunctionOnScreen, 0].Text;
                            editedTexts[PointInFunctionOnScreen, 0] = arrMainMatches[PointInFunctionOnScreen, 0].Text;
                        }
                    }

                    if (FunctionChooser == 13)
                    {
                        // When column 5 holds 2 for test 13, the two texts change places, so the
                        // upper label shows what would otherwise be the lower one. The temporary
                        // swap variable keeps the first value while FirstMatch is overwritten.
                        if (arrCountResults[PointInFunctionOnScreen, 5] == 2)
                        {
                            string swap = string.Copy(FirstMatch);
                            FirstMatch = string.Copy(ReplaceMatch);
                            ReplaceMatch = string.Copy(swap);
                        }
                    }
                }

                switch (FunctionChooser)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 9:
                    case 19:
                        // For test 9, a replacement whose length differs from FirstMatch is
                        // swapped for a same-length alternative from the row. Example: FirstMatch
                        // "abc", ReplaceMatch "abcd", row holding "ab", then "axy". "ab" fails the
                        // length check, "axy" has length 3 and starts with "a", so it becomes
                        // ReplaceMatch. The scan stops at the first empty column.
                        if (FunctionChooser == 9)
                        {
                            if (FirstMatch.Length != ReplaceMatch.Length)
                            {
                                //look up the bespoke
                                if (editedTexts.GetUpperBound(1) > 0)
                                {
                                    for (int xSymbol = 0; xSymbol <= editedTexts.GetUpperBound(1); xSymbol++)
                                    {
                                        if (string.IsNullOrEmpty(editedTexts[PointInFunctionOnScreen, xSymbol]) == false)
                                        {
                                            if (editedTexts[PointInFunctionOnScreen, xSymbol].Length == FirstMatch.Length)
                                            {
                                                if (editedTexts[PointInFunctionOnScreen, xSymbol].Substring(0, 1) == FirstMatch.Substring(0, 1))
                                                {
                                                    ReplaceMatch = editedTexts[PointInFunctionOnScreen, xSymbol];
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                            break;
                                    }
                                }
                            }
                        }

                        try
                        {
                            // For non-bespoke pairs, the casing is aligned so the two texts differ
                            // only in form. Example: "Email" against "e-mail": "Email" is not all
                            // lowercase, but "e-mail" is, so FirstMatch becomes "email". A null
                            // text throws here and is handled by the catch below.
                            if (blnBespoke == false)
                            {
                                if (FirstMatch.ToLower() == FirstMatch)
                                {
                                    ReplaceMatch = ReplaceMatch.ToLower();
                                }
                                else if (ReplaceMatch.ToLower() == ReplaceMatch)
                                    FirstMatch = FirstMatch.ToLower();
                            }
                        }
                        catch (System.NullReferenceException er)
                        {
                            // The failure is logged as critical with the stack trace, and the user
                            // is asked whether to continue. Declining sets blnMustClose, hides the
                            // pane and any wait form, and ends the update.
                            string errorinfo = this.ErrorInfo(EmbeddedStrings.GetString(-1637642379));
                            logger.LogCritical(errorinfo, er.Message + er.StackTrace);

                            if (!this.ShowErrorFormAndContinue(logger.ToString(), true))
                            {
                                this.blnMustClose = true;
                                this.Hide();
                                if ((this.waitForm != null))
                                    this.waitForm.Hide();
                                return;
                            }

                            // When the user continues and FunctionChooser is below 57, the whole
                            // test is abandoned: the next test number is selected,
                            // PointInFunctionOnScreen is reset to -1, and RunSelectedTests runs
                            // again. Returning here keeps this half-built display from being
                            // shown. At 57 or above, rendering carries on with the texts as they
                            // are.
                            if (this.FunctionChooser < 57)
                            {
                                FunctionChooser += 1;
                                PointInFunctionOnScreen = -1;
                                RunSelectedTests();
                                return;
                            }
                        }
                        break;
                }

                // Both texts get a fixed substring replaced, and are copied into currentStyleName
                // and defaultStyleName before any count or wording is appended. The menu items and
                // both click handlers therefore use the bare forms.
                if (string.IsNullOrEmpty(FirstMatch) == false)
                {
                    FirstMatch = FirstMatch.Replace(EmbeddedStrings.GetString(-1637642376), EmbeddedStrings.GetString(-1637642400));
                    currentStyleName = string.Copy(FirstMatch);
                }
                if (string.IsNullOrEmpty(ReplaceMatch) == false)
                {
                    ReplaceMatch = ReplaceMatch.Replace(EmbeddedStrings.GetString(-1637642376), EmbeddedStrings.GetString(-1637642400));
                    defaultStyleName = string.Copy(ReplaceMatch);
                }

                switch (FunctionChooser)
                {
                    case 1:
                    case 2:
                    case 4:
                    case 6:
                    case 8:
                    case 9:
                    case 12:
                    case 21:
                    case 35:
                        // Non-bespoke pairs get their occurrence counts appended: column 1 for
                        // FirstMatch and column 0 for ReplaceMatch. An extra string is added only
                        // when the count exceeds 1. Texts of 30 characters or more are left
                        // without counts.
                        if (!blnBespoke)
                        {
                            if (FirstMatch.Length < 30)
                            {
                                string num = string.Empty;
                                if (arrCountResults[PointInFunctionOnScreen, 1] > 1)
                                    num = EmbeddedStrings.GetString(-1637642389);
                                FirstMatch = FirstMatch + EmbeddedStrings.GetString(-1637642477) + arrCountResults[PointInFunctionOnScreen, 1] + EmbeddedStrings.GetString(-1637642496) + num + EmbeddedStrings.GetString(-1637661857);
                                if (arrCountResults[PointInFunctionOnScreen, 0] > 1)
                                    num = EmbeddedStrings.GetString(-1637642389);
                                ReplaceMatch = ReplaceMatch + EmbeddedStrings.GetString(-1637642477) + arrCountResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637642496) + num + EmbeddedStrings.GetString(-1637661857);
                            }
                        }
                        else
                        {
                            // Bespoke pairs get only the lower text wrapped, with a fixed prefix
                            // and the column 0 count. The upper text stays as it is.
                            string pcount = string.Empty;
                            if (arrCountResults[PointInFunctionOnScreen, 0] > 1)
                                pcount = EmbeddedStrings.GetString(-1637642389);
                            ReplaceMatch = EmbeddedStrings.GetString(-1637642444) + ReplaceMatch + EmbeddedStrings.GetString(-1637642433) + arrCountResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637642496) + pcount + EmbeddedStrings.GetString(-1637661857);
                        }
                        break;
                    case 3:
                        if (!blnBespoke)
                        {
                            // For test 3, a text containing a given substring gets one ending and
                            // has that substring replaced. A text without it gets a different
                            // ending. Both texts are treated the same way.
                            if (FirstMatch.IndexOf(EmbeddedStrings.GetString(-1637642452)) > -1)
                            {
                                FirstMatch = FirstMatch + EmbeddedStrings.GetString(-1637642537);
                                FirstMatch = FirstMatch.Replace(EmbeddedStrings.GetString(-1637642452), EmbeddedStrings.GetString(-1637642547));
                            }
                            else
                                FirstMatch = FirstMatch + EmbeddedStrings.GetString(-1637642508);

                            if (ReplaceMatch.IndexOf(EmbeddedStrings.GetString(-1637642452)) > -1)
                            {
                                ReplaceMatch = ReplaceMatch + EmbeddedStrings.GetString(-1637642537);
                                ReplaceMatch = ReplaceMatch.Replace(EmbeddedStrings.GetString(-1637642452), EmbeddedStrings.GetString(-1637642547));
                            }
                            else
                                ReplaceMatch = ReplaceMatch + EmbeddedStrings.GetString(-1637642508);
                        }
                        else
                        {
                            // On the bespoke path for test 3, the substring is replaced in both
                            // texts first. Only the lower text is then wrapped with its count, and
                            // its closing string depends on whether it contains a further
                            // substring.
                            ReplaceMatch = ReplaceMatch.Replace(EmbeddedStrings.GetString(-1637642452), EmbeddedStrings.GetString(-1637642547));
                            FirstMatch = FirstMatch.Replace(EmbeddedStrings.GetString(-1637642452), EmbeddedStrings.GetString(-1637642547));

                            string pcount = string.Empty;
                            if (arrCountResults[PointInFunctionOnScreen, 0] > 1)
                                pcount = EmbeddedStrings.GetString(-1637642389);

                            if (ReplaceMatch.IndexOf(EmbeddedStrings.GetString(-1637662765)) > -1)
                                ReplaceMatch = EmbeddedStrings.GetString(-1637642444) + ReplaceMatch + EmbeddedStrings.GetString(-1637642433) + arrCountResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637642496) + pcount + EmbeddedStrings.GetString(-1637642525);
                            else
                                ReplaceMatch = EmbeddedStrings.GetString(-1637642444) + ReplaceMatch + EmbeddedStrings.GetString(-1637642433) + arrCountResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637642496) + pcount + EmbeddedStrings.GetString(-1637642593);
                        }

                        break;
                    case 14:
                        if (arrCountResults[PointInFunctionOnScreen, 2] == 10 || arrCountResults[PointInFunctionOnScreen, 2] == 11)
                        {
                            if (FirstMatch.IndexOf(System.Convert.ToString(System.Convert.ToChar(160))) == FirstMatch.LastIndexOf(System.Convert.ToString(System.Convert.ToChar(160))))
                                FirstMatch = FirstMatch + EmbeddedStrings.GetString(-1637642614);
                            else
                                FirstMatch = FirstMatch + EmbeddedStrings.GetString(-1637642667);
                        }

                        break;
                    case 13:
                    case 19:
                    case 44:
                    case 45:
                    case 46:
                    case 47:
                        // For these bespoke tests the lower text is replaced by fixed wording
                        // chosen by the test, then followed by the column 0 count. For test 19
                        // with column 3 outside 1 to 3, the earlier ReplaceMatch is kept before
                        // the count is added.
                        if (blnBespoke)
                        {
                            switch (FunctionChooser)
                            {
                                case 19:
                                    if (arrCountResults[PointInFunctionOnScreen, 3] == 2)
                                        ReplaceMatch = EmbeddedStrings.GetString(-1637642633);
                                    else if (arrCountResults[PointInFunctionOnScreen, 3] == 1)
                                        ReplaceMatch = EmbeddedStrings.GetString(-1637642646);
                                    else if (arrCountResults[PointInFunctionOnScreen, 3] == 3)
                                        ReplaceMatch = EmbeddedStrings.GetString(-1637642752);
                                    break;
                                case 44:
                                case 45:
                                    ReplaceMatch = EmbeddedStrings.GetString(-1637642690);
                                    break;
                                case 46:
                                case 47:
                                    ReplaceMatch = EmbeddedStrings.GetString(-1637642794);
                                    break;
                            }

                            string ncount = string.Empty;
                            if (arrCountResults[PointInFunctionOnScreen, 0] > 1)
                                ncount = EmbeddedStrings.GetString(-1637642389);

                            ReplaceMatch = ReplaceMatch + EmbeddedStrings.GetString(-1637642805) + arrCountResults[PointInFunctionOnScreen, 0] + EmbeddedStrings.GetString(-1637642496) + ncount;
                        }
                        else
                        {
                            // For these non-bespoke tests, the style names set above are
                            // overwritten from the option list. Entries 1 and 2 of BespokeOptions
                            // must exist for tests 13, 19, 46 and 47.
                            TorvoTor.PerfectIt.Core.PunctuationSigns punctuationSigns1 = new TorvoTor.PerfectIt.Core.PunctuationSigns();
                            string[] pbarr = punctuationSigns1.BespokeOptions(FunctionChooser, 0);
                            string[] onearr = punctuationSigns1.BespokeStyleDescriptions(FunctionChooser);

                            switch (FunctionChooser)
                            {
                                case 13:
                                    // Test 13 joins the lowercased option to column 4, with a
                                    // fixed substring removed from column 4. Test 19 puts column 4
                                    // first and the option second, with different joining strings
                                    // for the two names.
                                    currentStyleName = pbarr[1].ToLower() + arrStringResults[PointInFunctionOnScreen, 4].Replace(EmbeddedStrings.GetString(-1637642759), string.Empty);
                                    defaultStyleName = pbarr[2].ToLower() + arrStringResults[PointInFunctionOnScreen, 4].Replace(EmbeddedStrings.GetString(-1637642759), string.Empty);
                                    break;
                                case 19:
                                    currentStyleName = arrStringResults[PointInFunctionOnScreen, 4].ToLower() + EmbeddedStrings.GetString(-1637660278) + pbarr[1].ToLower() + EmbeddedStrings.GetString(-1637642389);
                                    defaultStyleName = arrStringResults[PointInFunctionOnScreen, 4].ToLower() + EmbeddedStrings.GetString(-1637642851) + pbarr[2].ToLower() + EmbeddedStrings.GetString(-1637642389);
                                    break;
                                case 46:
                                case 47:
                                    currentStyleName = pbarr[1].ToLower();
                                    defaultStyleName = pbarr[2].ToLower();
                                    break;
                                case 44:
                                case 45:
                                    currentStyleName = FirstMatch.ToLower();
                                    defaultStyleName = ReplaceMatch.ToLower();
                                    break;
                            }

                            // For tests 13 and 19, bespokeStyleDescription becomes the last
                            // description whose lowercase form occurs inside currentStyleName. If
                            // none match, the field keeps its previous value. Other tests clear
                            // it.
                            if (FunctionChooser == 19 | FunctionChooser == 13)
                            {
                                for (int xx = 0; xx <= onearr.GetUpperBound(0); xx++)
                                {
                                    if (currentStyleName.IndexOf(onearr[xx].ToLower()) > -1)
                                    {
                                        bespokeStyleDescription = onearr[xx];
                                    }
                                }
                            }
                            else
                                bespokeStyleDescription = string.Empty;

                        }
                        break;
                }

                // Long texts are cut for display. Example: a 60-character text keeps its first 45
                // characters, trailing spaces are trimmed, and a fixed ending is added. FirstMatch
                // is assumed non-null here, while ReplaceMatch is checked.
                if (FunctionChooser > 0)
                {
                    if (FirstMatch.Length > 45)
                    {
                        FirstMatch = FirstMatch.Substring(0, 45).Trim() + EmbeddedStrings.GetString(-1637642880);
                    }
                    if (string.IsNullOrEmpty(ReplaceMatch) == false)
                    {
                        if (ReplaceMatch.Length > 45)
                        {
                            ReplaceMatch = ReplaceMatch.Substring(0, 45).Trim() + EmbeddedStrings.GetString(-1637642880);
                        }
                    }
                }
                GetFixPane().upperNoteLabel.Text = FirstMatch;
                GetFixPane().lowerNoteLabel.Text = ReplaceMatch;

                // In the bespoke layout, the lower label is hidden and its text goes into
                // BespokeBox instead. Otherwise displayFlags[2] alone decides whether the lower
                // label shows.
                if (blnBespoke == true)
                {
                    GetFixPane().lowerNoteLabel.Visible = false;
                    GetFixPane().BespokeBox.Text = ReplaceMatch;
                    GetFixPane().lblAfterDescription.Text = EmbeddedStrings.GetString(-1637642869);
                    GetFixPane().BespokeBox.Visible = true;
                    GetFixPane().EditableBox.Visible = false;
                }
                else
                {
                    GetFixPane().lowerNoteLabel.Visible = displayFlags[2];
                    GetFixPane().BespokeBox.Visible = false;
                }

                // Menu items are offered only for non-bespoke results when the style definitions
                // can be written. Each TestBespoke call is preceded by a new editMode, so the
                // order Before, Both, After decides which items light up. Test 54 never enables
                // any of them.
                if (blnBespoke == false & this.styleDefinitions.readOnly == false)
                {
                    currentTest.editMode = global::TorvoTor.PerfectIt.Core.Test.EditorMode.Before;
                    if (currentTest.TestBespoke(global::IxvoTro.Properties.Settings.Default.Solriza) & FunctionChooser != 54)
                    {
                        if (FunctionChooser != 16)
                        {

                            this.fixMenuItem2.Text = EmbeddedStrings.GetString(-1637642847) + currentStyleName + EmbeddedStrings.GetString(-1637661723);
                            this.fixMenuItem2.Enabled = true;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 0]) == false)
                            {
                                this.fixMenuItem2.Text = EmbeddedStrings.GetString(-1637642847) + arrStringResults[PointInFunctionOnScreen, 0].ToLower() + EmbeddedStrings.GetString(-1637661723);
                                this.fixMenuItem2.Enabled = true;
                            }
                            else
                            {
                                this.fixMenuItem2.Text = EmbeddedStrings.GetString(-1637642926);
                                this.fixMenuItem2.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        this.fixMenuItem2.Text = EmbeddedStrings.GetString(-1637642926);
                        this.fixMenuItem2.Enabled = false;
                    }

                    // When the Both mode passes, the two items show the default and current names.
                    // Otherwise the After mode is tried, which also excludes tests 36 and 39. The
                    // editMode is left at Both or After afterwards.
                    currentTest.editMode = global::TorvoTor.PerfectIt.Core.Test.EditorMode.Both;
                    if (currentTest.TestBespoke(global::IxvoTro.Properties.Settings.Default.Solriza) & FunctionChooser != 54)
                    {
                        this.ignoreAllMenuItem.Text = EmbeddedStrings.GetString(-1637642895) + defaultStyleName + EmbeddedStrings.GetString(-1637661723);

                        this.firstMenuItem.Text = EmbeddedStrings.GetString(-1637642895) + currentStyleName + EmbeddedStrings.GetString(-1637661723);
                        this.firstMenuItem.Enabled = true;
                        this.ignoreAllMenuItem.Enabled = true;
                    }
                    else
                    {
                        currentTest.editMode = global::TorvoTor.PerfectIt.Core.Test.EditorMode.After;
                        if (currentTest.TestBespoke(global::IxvoTro.Properties.Settings.Default.Solriza) && FunctionChooser != 54
                        && FunctionChooser != 36 && FunctionChooser != 39)
                        {
                            this.firstMenuItem.Text = EmbeddedStrings.GetString(-1637642897) + currentStyleName;
                            this.ignoreAllMenuItem.Text = EmbeddedStrings.GetString(-1637642897) + defaultStyleName;
                            this.firstMenuItem.Enabled = true;
                            this.ignoreAllMenuItem.Enabled = true;
                        }
                        else
                        {
                            this.firstMenuItem.Text = EmbeddedStrings.GetString(-1637642982);
                            this.ignoreAllMenuItem.Text = EmbeddedStrings.GetString(-1637642982);
                            this.firstMenuItem.Enabled = false;
                            this.ignoreAllMenuItem.Enabled = false;
                        }
                    }
                }
                else
                {
                    // A bespoke result, or read-only style definitions, disables all three menu
                    // items and resets their texts.
                    this.firstMenuItem.Text = EmbeddedStrings.GetString(-1637642982);
                    this.ignoreAllMenuItem.Text = EmbeddedStrings.GetString(-1637642982);
                    this.fixMenuItem2.Text = EmbeddedStrings.GetString(-1637642926);
                    this.firstMenuItem.Enabled = false;
                    this.ignoreAllMenuItem.Enabled = false;
                    this.fixMenuItem2.Enabled = false;
                }

                if (blnMouseDown == true)
                {
                    // During a mouse-down update, the header gets fixed text and the progress
                    // display is refreshed.
                    GetTaskListPane().HeaderLabel.Text = EmbeddedStrings.GetString(-1637647547);
                    ShowFunctionProgress();
                }
            }
            else // editable
            {
                // In the editable layout, a mouse-down update shows column 1 for test 31 and
                // column 0 for other tests. Without a mouse-down, the list selection is used.
                int Count1 = 0;
                if (!blnMouseDown)
                    Count1 = GetTaskListPane().FourthListBox.SelectedIndex;
                else if (FunctionChooser == 31)
                {
                    Count1 = 1;
                }

                GetFixPane().EditableBox.Text = optionButtonTexts[PointInFunctionOnScreen, Count1];
                this.firstMenuItem.Text = EmbeddedStrings.GetString(-1637642982);
                this.ignoreAllMenuItem.Text = EmbeddedStrings.GetString(-1637642982);
                this.firstMenuItem.Enabled = false;
                this.ignoreAllMenuItem.Enabled = false;

                if (FunctionChooser == 29)
                {
                    this.fixMenuItem2.Enabled = true;
                    this.fixMenuItem2.Text = EmbeddedStrings.GetString(-1637642847) + arrMainMatches[PointInFunctionOnScreen, Count1].Text + EmbeddedStrings.GetString(-1637661723);
                    currentStyleName = arrMainMatches[PointInFunctionOnScreen, Count1].Text;
                }
                else
                {
                    this.fixMenuItem2.Enabled = false;
                    this.fixMenuItem2.Text = EmbeddedStrings.GetString(-1637642926);
                }

                if (FunctionChooser == 54)
                {
                    try
                    {
                        // Test 54 hides the tip and shows it again only when a lookup succeeds.
                        // Column 1 holds '|'-separated key/value pairs. Example: "colour|Tip
                        // A|grey|Tip B" with match " Grey " gives "GREY", which matches key "grey"
                        // at index 2 and shows "Tip B". Keys compare case-insensitively, and the
                        // match is trimmed first.
                        GetStyleTipPane().Visible = false;

                        if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 1]) == false)
                        {
                            // The lookup runs only when column 1 contains a given substring, and
                            // only when the selected match has text.
                            if (arrStringResults[PointInFunctionOnScreen, 1].IndexOf(EmbeddedStrings.GetString(-1637667451)) > -1)
                            {
                                if (string.IsNullOrEmpty(arrMainMatches[PointInFunctionOnScreen, Count1].Text) == false)
                                {

                                    string alter = arrMainMatches[PointInFunctionOnScreen, Count1].Text;
                                    string lowr = alter.ToUpper();
                                    lowr = lowr.Trim();
                                    string[] split = arrStringResults[PointInFunctionOnScreen, 1].Split('|');
                                    for (int index = 0; index <= split.GetUpperBound(0); index ++)
                                    {
                                        // Odd indices hold values, and each value's key sits at
                                        // the index before it. Pairs with an empty key or an empty
                                        // value are skipped.
                                        if ((index + 1) % 2 == 0)
                                        {
                                            if (string.IsNullOrEmpty(split[index]) == false)
                                            {
                                                if (string.IsNullOrEmpty(split[index - 1]) == false)
                                                {
                                                    if (lowr == split[index - 1].ToUpper())
                                                    {
                                                        GetStyleTipPane().TipLabel.Text = split[index];
                                                        GetStyleTipPane().Visible = true;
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
                    catch (System.Exception)
                    {
                    }
                }
                else if (FunctionChooser == 17)
                {
                    // Tests 17 and 7 show their detail in the error pane through
                    // ResolveDisplayText, with the current message as fallback. For test 7 with an
                    // empty column, the message is set to that empty value.
                    if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                    {
                        GetErrorPane().SetMessage(ResolveDisplayText(arrStringResults[PointInFunctionOnScreen, 2], GetErrorPane().GetMessage()));
                    }
                }
                else if (FunctionChooser == 7)
                {
                    if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 2]) == false)
                        GetErrorPane().SetMessage(ResolveDisplayText(arrStringResults[PointInFunctionOnScreen, 2], GetErrorPane().GetMessage()));
                    else
                        GetErrorPane().SetMessage(arrStringResults[PointInFunctionOnScreen, 2]);
                }
            }

            // The tip is cleaned up only once testing has finished. A tip that starts with any of
            // three substrings is cleared. Otherwise it is cut before each substring found later
            // in the text, in a fixed order, and shown. An empty tip hides the pane.
            if (continueTesting == false)
            {
                if (string.IsNullOrEmpty(GetStyleTipPane().TipLabel.Text) == false)
                {
                    System.Windows.Forms.Label texts1 = GetStyleTipPane().TipLabel;
                    if (texts1.Text.IndexOf(EmbeddedStrings.GetString(-1637642969)) == 0)
                        texts1.Text = string.Empty;
                    else if (texts1.Text.IndexOf(EmbeddedStrings.GetString(-1637643055)) == 0)
                        texts1.Text = string.Empty;
                    else if (texts1.Text.IndexOf(EmbeddedStrings.GetString(-1637643059)) == 0)
                        texts1.Text = string.Empty;
                    else
                    {
                        if (texts1.Text.IndexOf(EmbeddedStrings.GetString(-1637642969)) > 0)
                            texts1.Text = texts1.Text.Substring(0, texts1.Text.IndexOf(EmbeddedStrings.GetString(-1637642969)));
                        if (texts1.Text.IndexOf(EmbeddedStrings.GetString(-1637643059)) > 0)
                            texts1.Text = texts1.Text.Substring(0, texts1.Text.IndexOf(EmbeddedStrings.GetString(-1637643059)));
                        if (texts1.Text.IndexOf(EmbeddedStrings.GetString(-1637643055)) > 0)
                            texts1.Text = texts1.Text.Substring(0, texts1.Text.IndexOf(EmbeddedStrings.GetString(-1637643055)));
                        GetStyleTipPane().Visible = true;
                    }
                }
                else
                {
                    GetStyleTipPane().Visible = false;
                }

                // When the list holds exactly 500 items, a further sentence is appended to the
                // tip. The joining string depends on whether the tip already ends with a given
                // character, and none is used when the tip is empty. The pane is then forced
                // visible.
                if (GetTaskListPane().FourthListBox.Items.Count == 500 || GetTaskListPane().FourthListBox.Items.Count == 500)
                {
                    System.Windows.Forms.Label texts2 = GetStyleTipPane().TipLabel;
                    if (string.IsNullOrEmpty(texts2.Text) == false)
                    {
                        if (texts2.Text.Substring(texts2.Text.Length - 1, 1) != EmbeddedStrings.GetString(-1637675063))
                            texts2.Text = texts2.Text + EmbeddedStrings.GetString(-1637643016);
                        else
                            texts2.Text = texts2.Text + EmbeddedStrings.GetString(-1637660278);
                    }
                    texts2.Text = texts2.Text + EmbeddedStrings.GetString(-1637643037);
                    GetStyleTipPane().Visible = true;
                }

                // The repaint happens only on this finished-testing path. While testing continues,
                // the updated controls are left for a later refresh.
                this.Refresh();
            }
        }

        /// <summary>
        /// Returns e cut before a fixed substring, or the fallback m. Three pairs of substrings are
        /// checked in turn: a leading match of the first in a pair returns m, and a later match of
        /// the second keeps only the text before it. Example: "abcXdef" with X found at index 3
        /// returns "abc". An empty e returns m directly.
        /// </summary>
        private string ResolveDisplayText(string e, string m)
        {
            if (string.IsNullOrEmpty(e) == false)
            {
                if (e.IndexOf(EmbeddedStrings.GetString(-1637642969)) == 0)
                    e = m;
                else if (e.IndexOf(EmbeddedStrings.GetString(-1637643183)) > 0)
                    e = e.Substring(0, e.IndexOf(EmbeddedStrings.GetString(-1637643183)));
                else
                {
                    // This block runs only when the first pair did not apply. A leading match here
                    // also replaces e with m, and m itself then goes through the third check.
                    if (e.IndexOf(EmbeddedStrings.GetString(-1637643198)) == 0)
                        e = m;
                    else if (e.IndexOf(EmbeddedStrings.GetString(-1637643137)) > 0)
                        e = e.Substring(0, e.IndexOf(EmbeddedStrings.GetString(-1637643137)));

                    if (string.IsNullOrEmpty(e) == false)
                    {
                        if (e.IndexOf(EmbeddedStrings.GetString(-1637643157)) == 0)
                            e = m;
                        else if (e.IndexOf(EmbeddedStrings.GetString(-1637643257)) > 0)
                            e = e.Substring(0, e.IndexOf(EmbeddedStrings.GetString(-1637643257)));
                        else
                            return e;
                    }
                }
            }
            else
                e = m;
            return e;
        }

        /// <summary>
        /// Records an entry for the current test and style through styleDefinitions.AddItem, with
        /// the text in the fifth argument, and then confirms it in a message box. It uses the names
        /// UpdateTaskPaneDisplay left behind, so it must follow a display update for the same row.
        /// </summary>
        private void HandleAddClick(object e, System.EventArgs m)
        {
            switch (FunctionChooser)
            {
                case 29:
                    // Test 29 records the name set by the editable layout. Test 16 records the
                    // lowercased column 0 text, and test 18 records the matched document text of
                    // column 0.
                    styleDefinitions.AddItem(FunctionChooser, styleDefinitions.CurrentStyle, string.Empty, string.Empty, currentStyleName, string.Empty, string.Empty);

                    ShowMessageBox(EmbeddedStrings.GetString(-1637643214) + currentStyleName + EmbeddedStrings.GetString(-1637643307), string.Empty, false);
                    break;
                case 16:
                    styleDefinitions.AddItem(FunctionChooser, styleDefinitions.CurrentStyle, string.Empty, string.Empty, arrStringResults[PointInFunctionOnScreen, 0].ToLower(), string.Empty, string.Empty);
                    ShowMessageBox(EmbeddedStrings.GetString(-1637643370) + arrStringResults[PointInFunctionOnScreen, 0].ToLower() + EmbeddedStrings.GetString(-1637643307), string.Empty, false);
                    break;
                case 18:
                    styleDefinitions.AddItem(FunctionChooser, styleDefinitions.CurrentStyle, string.Empty, string.Empty, arrMainMatches[PointInFunctionOnScreen, 0].Text, string.Empty, string.Empty);
                    ShowMessageBox(EmbeddedStrings.GetString(-1637643378) + arrMainMatches[PointInFunctionOnScreen, 0].Text + EmbeddedStrings.GetString(-1637643307), string.Empty, false);
                    break;
                default:
                    // Any other test records both names as two separate entries, and the message
                    // mentions both.
                    styleDefinitions.AddItem(FunctionChooser, styleDefinitions.CurrentStyle, string.Empty, string.Empty, currentStyleName, string.Empty, string.Empty);
                    styleDefinitions.AddItem(FunctionChooser, styleDefinitions.CurrentStyle, string.Empty, string.Empty, defaultStyleName, string.Empty, string.Empty);

                    ShowMessageBox(EmbeddedStrings.GetString(-1637643354) + defaultStyleName + EmbeddedStrings.GetString(-1637643432) + currentStyleName + EmbeddedStrings.GetString(-1637643442), string.Empty, false);
                    break;
            }

        }

        /// <summary>
        /// Records the chosen style for the current test, then disables the three menu items until
        /// the next display update enables them again. The editMode set here decides which branch
        /// runs and stays set after the method returns.
        /// </summary>
        private void HandleApplyClick(object e, System.EventArgs m)
        {
            currentTest.editMode = global::TorvoTor.PerfectIt.Core.Test.EditorMode.Both;
            if (currentTest.TestBespoke(global::IxvoTro.Properties.Settings.Default.Solriza) == true)
            {
                if (FunctionChooser == 12)
                {

                    // For test 12, the replacement string for the row is recorded instead of the
                    // name the display built.
                    currentStyleName = replacementStrings[PointInFunctionOnScreen, 0];
                }

                // In Both mode, the current and default names go into the third and fourth
                // arguments, and the message quotes documentName together with the default name.
                styleDefinitions.AddItem(FunctionChooser, styleDefinitions.CurrentStyle, currentStyleName, defaultStyleName, string.Empty, string.Empty, string.Empty);
                ShowMessageBox(EmbeddedStrings.GetString(-1637643493) + documentName + EmbeddedStrings.GetString(-1637643467)
                   + defaultStyleName + EmbeddedStrings.GetString(-1637643559), string.Empty, false);

            }
            else
            {
                currentTest.editMode = global::TorvoTor.PerfectIt.Core.Test.EditorMode.After;
                if (currentTest.TestBespoke(global::IxvoTro.Properties.Settings.Default.Solriza) == true)
                {
                    // In After mode, option 2 is recorded by default. For tests 44 and 45, the
                    // first option whose lowercase equals defaultStyleName is recorded instead. No
                    // match leaves the index at 2, so BespokeOptions must have at least three
                    // entries.
                    int iIgn = 2;
                    TorvoTor.PerfectIt.Core.PunctuationSigns punctuationSigns1 = new TorvoTor.PerfectIt.Core.PunctuationSigns();
                    string[] parr = punctuationSigns1.BespokeOptions(FunctionChooser, 0);
                    switch (FunctionChooser)
                    {
                        case 44:
                        case 45:
                            for (int x = 0; x <= parr.GetUpperBound(0); x++)
                            {
                                if (string.IsNullOrEmpty(parr[x]) == false)
                                {
                                    if (parr[x].ToLower() == defaultStyleName)
                                    {
                                        iIgn = x;
                                        break;
                                    }
                                }
                            }
                            break;
                    }

                    // The option is stored together with the bespokeStyleDescription chosen during
                    // the display update. For tests other than 13 and 19, that description was
                    // cleared there.
                    styleDefinitions.AddItem(FunctionChooser, styleDefinitions.CurrentStyle, string.Empty, string.Empty, string.Empty, bespokeStyleDescription, parr[iIgn]);
                }
            }

            this.firstMenuItem.Enabled = false;
            this.ignoreAllMenuItem.Enabled = false;
            this.fixMenuItem2.Enabled = false;

        }

    }
}
