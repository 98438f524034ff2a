/*
 * Runs document checks in Word and shows their matches in the task pane. GetFixArrays turns the
 * Word ranges a check matched into string arrays, and a Fix object turns those into fix,
 * option-button and description arrays. RunAllTests saves the pane's run state, runs checks 1 to
 * 56 in turn, joins each selected check's presented results into one report, and then puts the
 * saved state back. LoadMatchesForCurrentPoint moves PointInFunctionOnScreen forward by one row
 * and fills the fourth and fifth list boxes and the fix-pane controls for that row; when there is
 * nothing to show, it moves on to the next check. The retry and mouse handlers set
 * PointInFunctionOnScreen to one less than the row they want, because LoadMatchesForCurrentPoint
 * adds one before it shows anything.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using TorvoTor.Logging;
using System.Windows.Forms;
using ObroVik.ToolbarControls;
using ObroVik.WD;
using Microsoft.Office.Interop.Word;
using Keys = System.Windows.Forms.Keys;
using CheckState = System.Windows.Forms.CheckState;
using Application = Microsoft.Office.Interop.Word.Application;
using Functions = TorvoTor.PerfectIt.Core.FunctionChooser;
using Configuration = TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core;
using NetSpell.SpellChecker;
using TorvoTor.Licensing.Core;
using static System.String;

namespace IxvoTro
{
	public partial class PerfectItTaskPane : OBDELIXWordTaskPane, ITaskPane
	{
        #region FixProcedures

        /// <summary>
        /// Does nothing when arrCountResults is empty. Otherwise it copies the text of every
        /// counted match range into string arrays shaped like the range arrays, then calls
        /// BuildFixArray with mode 0 for main-side texts and mode 1 for reverse-side texts. Its
        /// results fill fixArray, extraFixArray, reverseFixArray, extraReverseFixArray,
        /// optionButtonTexts, editedTexts, descriptionTexts and displayFlags, which
        /// LoadMatchesForCurrentPoint later reads by row.
        /// </summary>
        public void GetFixArrays()
	    {
            // Length of a two-dimensional array is rows times columns, so it is zero when there
            // are no rows or no columns.
            if (arrCountResults.Length > 0)
            {
                // The Fix object is loaded with the current check's counts, string results, capped
                // phrases, spell checker and check number before any array is built from it.
                Fix fix = new Fix(logger);
                fix.DraftData.CappedPhrases = currentTest.strPhrasesInCaps;
                fix.arrCountResults = arrCountResults;
                fix.arrStringResults = arrStringResults;
                fix.arrCountResultsClassic = arrCountResultsClassic;
                fix.FunctionChooser = (Functions)FunctionChooser;
                fix.oSpell = oSpell;
                // Only these two checks get the whole document text; every other check leaves
                // DraftData.Text unset. The single bar is a non-short-circuit OR, so both
                // comparisons are evaluated.
                if (FunctionChooser == (int)Functions.GapyBlankPage | FunctionChooser == (int)Functions.HeadingNumberingUnusual)
                    fix.DraftData.Text = docRange.Text.ToString();

                // Main tests and extra tests need to be cycled separately
                functionLabels = new string[arrMainMatches.GetUpperBound(0) + 1, arrMainMatches.GetUpperBound(1) + 1];
                // extraMainMatchTexts takes the main match array's shape, so the extra loop below
                // only stays in bounds while each row's extra count fits within arrMainMatches'
                // column count.
                extraMainMatchTexts = new string[arrMainMatches.GetUpperBound(0) + 1, arrMainMatches.GetUpperBound(1) + 1];
                // The reverse-side text arrays are rebuilt only when reverse ranges exist.
                // Otherwise replacementStrings and extraReverseMatchTexts keep whatever they held
                // before, and only the main-side arrays are used further down.
                if (arrReverseRanges != null)
                {
                    replacementStrings = new string[arrReverseRanges.GetUpperBound(0) + 1, arrReverseRanges.GetUpperBound(1) + 1];

                    extraReverseMatchTexts = new string[arrReverseRanges.GetUpperBound(0) + 1, arrReverseRanges.GetUpperBound(1) + 1];
                }

                // Each row w is one point of the check. Column 0 of arrCountResults holds the
                // number of main matches in that row. The column guard skips counts larger than
                // the array is wide instead of indexing past it.
                for (int w = 0; w <= arrCountResults.GetUpperBound(0); ++w)
                {
                    for (int i = 0; i < arrCountResults[w, 0]; i++)
                    {
                        if (i <= arrMainMatches.GetUpperBound(1))
                        {
                            if (arrMainMatches[w, i] != null)
                            {
                                // A null range or a range with empty text leaves that label slot
                                // null, so later code can tell empty slots from real matches.
                                if (!IsNullOrEmpty(arrMainMatches[w, i].Text))
                                {
                                    // String.Copy, brought in through the static using, stores a
                                    // separate string instance for the label.
                                    functionLabels[w, i] = Copy(arrMainMatches[w, i].Text);
                                    if (FunctionChooser == (int)Functions.SolrizaCharts)
                                    {
                                        // The wildcard rewrite is tried only for labels under 250
                                        // characters, and only when the Solriza setting is on. It
                                        // uses arrStringResults[w, 1] together with the match
                                        // range. An empty result keeps the plain range text as the
                                        // label.
                                        if (functionLabels[w, i].Length < 250)
                                        {
                                            WildcardFR objWC = new WildcardFR(logger);
                                            objWC.docTesting = docTesting;
                                            if (Properties.Settings.Default.Solriza)
                                            {
                                                string strMatch = objWC.GetWildVersion(arrStringResults[w, 1], arrMainMatches[w, i]);

                                                if (!IsNullOrEmpty(strMatch))
                                                    functionLabels[w, i] = Copy(strMatch);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Column 1 of arrCountResults holds each row's reverse match count. There is no
                // column guard here, so these counts must fit within arrReverseRanges' width.
                if (arrReverseRanges != null)
                {
                    for (int w = 0; w <= arrCountResults.GetUpperBound(0); ++w)
                    {
                        for (int i = 0; i < arrCountResults[w, 1]; i++)
                        {
                            if (arrReverseRanges[w, i] != null)
                            {
                                if (!IsNullOrEmpty(arrReverseRanges[w, i].Text))
                                    replacementStrings[w, i] = arrReverseRanges[w, i].Text;
                            }
                        }
                    }
                }
                // The extra loops read arrExtraMainMatches[w, i].Text with no null check, so every
                // counted extra slot must hold a range. The extra reverse loop runs only when main
                // reverse ranges exist.
                for (int w = 0; w <= arrExtraCountResults.GetUpperBound(0); ++w)
                {
                    for (int i = 0; i < arrExtraCountResults[w, 0]; i++)
                    {
                        if (!IsNullOrEmpty(arrExtraMainMatches[w, i].Text))
                            extraMainMatchTexts[w, i] = arrExtraMainMatches[w, i].Text;
                    }
                }
                if (arrReverseRanges != null)
                {
                    for (int w = 0; w <= arrExtraCountResults.GetUpperBound(0); ++w)
                    {
                        for (int i = 0; i < arrExtraCountResults[w, 1]; i++)
                        {
                            if (!IsNullOrEmpty(arrExtraReverseRanges[w, i].Text))
                                extraReverseMatchTexts[w, i] = arrExtraReverseRanges[w, i].Text;
                        }
                    }
                }

                // The main build uses the labels both as the working text and as the main text,
                // with mode 0. The option-button texts are then built from that same fix array.
                fix.arrTextFromRanges = functionLabels;
                fix.arrMainTextFromRanges = functionLabels;
                fix.oStyle = styleResults;
                fixArray = fix.BuildFixArray(0);
                optionButtonTexts = fix.BuildOptionButtonArray(fixArray, 0);
                // When Fix produces no description text, descriptionTexts keeps the array it
                // already held.
                if (fix.arrDescriptionText != null)
                    descriptionTexts = fix.arrDescriptionText;

                // The same Fix object is reused with only its working text swapped. The extra fix
                // array is therefore built with every other setting left over from the main build.
                fix.arrTextFromRanges = extraMainMatchTexts;
                extraFixArray = fix.BuildFixArray(0);

                // With reverse ranges, the reverse side is built from the replacement strings in
                // mode 1. Without them, the reverse arrays are built from the main labels in mode
                // 0, so reverseFixArray and editedTexts mirror the main side, and
                // extraReverseFixArray is left as it was.
                if (arrReverseRanges != null)
                {
                    fix.arrTextFromRanges = replacementStrings;
                    fix.arrReverseTextFromRanges = replacementStrings;
                    reverseFixArray = fix.BuildFixArray(1);
                    editedTexts = fix.BuildOptionButtonArray(reverseFixArray, 1);
                    fix.arrTextFromRanges = extraReverseMatchTexts;
                    extraReverseFixArray = fix.BuildFixArray(1);
                }
                else
                {
                    fix.arrTextFromRanges = functionLabels;
                    fix.arrReverseTextFromRanges = functionLabels;
                    reverseFixArray = fix.BuildFixArray(0);
                    editedTexts = fix.BuildOptionButtonArray(reverseFixArray, 0);
                }

                // The Fix object is kept on currentTest. displayFlags is read by
                // LoadMatchesForCurrentPoint: index 1 and 2 set the visibility of the upper and
                // lower radio buttons, 3 shows the dropdown, and 4 chooses where the dropdown
                // sits.
                currentTest.oFix = fix;
                displayFlags = fix.DescriptionToDisplay();
            }
        }
		#endregion
		#region RunAllTests

		/// <summary>
		/// Refreshes wordApp from WordAppObj on each click. With FunctionChooser below 57 it runs
		/// the whole summary. Otherwise it selects entry 5 of the first list box and then runs the
		/// selected task, so that selection is already in place when RunSelectedTask reads it. Any
		/// exception goes to HandleError with the sender.
		/// </summary>
		public void reviewTextToolStripMenuItem_Click(Object sender, EventArgs e)
		{
		    wordApp = WordAppObj as Application;
            try
			{
				if (FunctionChooser < 57) //is "Run All Tests"
					RunAllTests();
				else
				{
					GetTaskListPane().FirstListBox.SelectedIndex = 5;
					RunSelectedTask(sender, e);
				}
			}
			catch (Exception error)
			{
				HandleError(error, sender, true);
			}
		}

		public void RunAllTests()
		{
			// The check number on screen is saved here because the loop below overwrites
			// FunctionChooser while stepping through the checks.
			int intCurrentTest = FunctionChooser;
			bool blnWordSelected = ValidateDocumentAndLicense();

			if (blnWordSelected)
			{
				bool blnContinue = true;
				// The confirmation only appears for documents over 9000 words: 9000 words runs
				// straight away, while 9001 asks first. Cancelling skips everything except turning
				// screen updating back on.
				if (docTesting.ComputeStatistics(WdStatistic.wdStatisticWords) > 9000)
				{
					// The using block disposes the dialog once ShowDialog returns.
					using (ConfirmBox ConfirmLonDoc = new ConfirmBox(false, EmbeddedStrings.GetString(-1637647967), true, EmbeddedStrings.GetString(-1637648114), false, EmbeddedStrings.GetString(-1637648090), string.Empty))
					{
						if (ConfirmLonDoc.ShowDialog() == DialogResult.Cancel)
							blnContinue = false;
					}
				}

				if (blnContinue)
				{
					continueTesting = true;   //make sure each test is run
					frmBusy();
					// the summary runs each check through the run's own fields: the run's check, place and state are kept for after it
					var run = (currentTest, styleResults, arrCountResults, arrExtraCountResults, arrCountResultsClassic, arrStringResults, arrMainMatches, arrReverseRanges,
						arrExtraMainMatches, arrExtraReverseRanges, PointInFunctionOnScreen, descriptionTexts, displayFlags, functionLabels, replacementStrings,
						extraMainMatchTexts, extraReverseMatchTexts, fixArray, reverseFixArray, extraFixArray, extraReverseFixArray, optionButtonTexts, editedTexts,
						firstListBoxProperties, extraListBox, reverseListBox, errorsListProps, functionCompleted, finishedAllTests, duplicatePrevention, acronymList,
						acronymDefinitions, sentences, arrHyphenMatches, strPhrasesInCaps, documentSections, gatherInfo);
					// Called only after the tuple has captured every field it lists, so whatever
					// this changes during the summary can be put back from run when the loop ends.
					ResetRunState();
					StoryChecker();

					Document docTemp = docTesting;
					// Type.Missing fills Word's optional COM arguments. A Range with both
					// arguments missing spans the whole document, and SetRange then narrows it to
					// the user's current selection.
					object missing = Type.Missing;

					// rngPlaceHold records where the user's selection was, because the checks may
					// move the selection. It is put back just before screen updating is restored.
					Range rngPlaceHold = docTemp.Range(ref missing, ref missing);
					rngPlaceHold.SetRange(wordApp.Selection.Start, wordApp.Selection.End);
					var strResults = Empty;

					// Starting at 0 and incrementing before each run means checks 1 to 56 each run
					// exactly once. arrTestsSelected is indexed by check number, so it needs at
					// least 57 entries.
					FunctionChooser = 0;
					while (FunctionChooser < 56) //only run tests 1-56
					{
						FunctionChooser++;
						// continueTesting is set again before every check, so a check that clears
						// it cannot stop the checks after it.
						continueTesting = true;  //make sure each test is run
						RunSelectedTests();

						// All 56 checks run, but only checks marked in arrTestsSelected add their
						// PresentResults text to the report.
						if (arrTestsSelected[FunctionChooser])
							//present each test
							strResults += currentTest.PresentResults(Configuration.TestRunTypes.SingleFile, currentTest, Properties.Settings.Default.Solriza, Empty);
					}

					// Once the loop ends, continueTesting is cleared and the deconstruction that
					// follows copies every saved field back, undoing the state changes the 56
					// checks made.
					continueTesting = false;
					(currentTest, styleResults, arrCountResults, arrExtraCountResults, arrCountResultsClassic, arrStringResults, arrMainMatches, arrReverseRanges,
						arrExtraMainMatches, arrExtraReverseRanges, PointInFunctionOnScreen, descriptionTexts, displayFlags, functionLabels, replacementStrings,
						extraMainMatchTexts, extraReverseMatchTexts, fixArray, reverseFixArray, extraFixArray, extraReverseFixArray, optionButtonTexts, editedTexts,
						firstListBoxProperties, extraListBox, reverseListBox, errorsListProps, functionCompleted, finishedAllTests, duplicatePrevention, acronymList,
						acronymDefinitions, sentences, arrHyphenMatches, strPhrasesInCaps, documentSections, gatherInfo) = run;
					// FunctionChooser goes back to the check that was on screen before the summary
					// began.
					FunctionChooser = intCurrentTest;
					// the check's title and the place shown again (LoadMatchesForCurrentPoint steps on one place); a new pane has no check to show
					PointInFunctionOnScreen -= 1;
					if (FunctionChooser > 0)
					{
						UpdateInfoText(currentTest.TestType.DisplayName);
						// Example: if the pane was showing row 3, PointInFunctionOnScreen becomes
						// 2 above, and this call adds one, so row 3 is shown again.
						LoadMatchesForCurrentPoint();
					}

					// The document name is upper-cased and six fixed substrings are removed.
					// String.Replace is case-sensitive, so a substring is only removed if it
					// appears exactly like that in the upper-cased name.
					string strFileName = docTesting.Name.ToUpper();
					strFileName = strFileName.Replace(EmbeddedStrings.GetString(-1637648174), Empty);
					strFileName = strFileName.Replace(EmbeddedStrings.GetString(-1637648186), Empty);
					strFileName = strFileName.Replace(EmbeddedStrings.GetString(-1637648182), Empty);
					strFileName = strFileName.Replace(EmbeddedStrings.GetString(-1637648129), Empty);
					strFileName = strFileName.Replace(EmbeddedStrings.GetString(-1637648160), Empty);
					strFileName = strFileName.Replace(EmbeddedStrings.GetString(-1637648235), Empty);

					// One fixed substring is replaced across the whole report. Then a header, the
					// cleaned file name and a separator are put in front of it.
					strResults = strResults.Replace(EmbeddedStrings.GetString(-1637648226), EmbeddedStrings.GetString(-1637648242));
					strResults = EmbeddedStrings.GetString(-1637648194) + strFileName + EmbeddedStrings.GetString(-1637648316) + strResults;

                    // The user's selection is restored before screen updating comes back on, so
                    // the return to the saved place is not drawn step by step.
                    wordApp.Selection.SetRange(rngPlaceHold.Start, rngPlaceHold.End);

                    wordApp.ScreenUpdating = true;
					if (!IsNullOrEmpty(strResults))
					{
						// The report window is opened with Show rather than ShowDialog, so it does
						// not block the pane. One more fixed replacement is applied to the text it
						// receives.
						ReportDisplay Overview = new ReportDisplay(strResults.Replace(EmbeddedStrings.GetString(-1637668447), EmbeddedStrings.GetString(-1637668439)), EmbeddedStrings.GetString(-1637678918));
						Overview.Show();
					}
				}
				else
				{
					// Declining the long-document prompt only turns screen updating back on. The
					// run state was never saved or reset on this path, so the fields are left as
					// they were.
					wordApp.ScreenUpdating = true;
				}
			}
		}
		#endregion
		#region  Make Screen

		/// <summary>
		/// Shows the next row of the current check. It first unchecks and hides both style-tip
		/// checkboxes. blnInitialPage ends up true when there are no counts, when the count array
		/// is empty, when the check is at -1 and no row has main matches, or when the last row has
		/// already been shown. In those cases the next check is started; otherwise the row's list
		/// boxes, fix pane, progress and balloon tips are updated.
		/// </summary>
		private void LoadMatchesForCurrentPoint()
		{
			GetStyleTipPane().FirstTipCheckBox.Checked = false;
			GetStyleTipPane().SecondTipCheckBox.Checked = false;
			GetStyleTipPane().FirstTipCheckBox.Hide();
			GetStyleTipPane().SecondTipCheckBox.Hide();
			bool blnInitialPage = false;

			// A null count array means the current check has no results to show.
			if (arrCountResults == null)
				blnInitialPage = true;
			else
			{
				if (arrCountResults.Length > 0)
				{
					// Only at the start of a check, when the point is -1, are the rows scanned for
					// any main matches. Later points go straight to display.
					if (PointInFunctionOnScreen == -1)
					{
						blnInitialPage = true;
						// can't be 0 because of the -1 scenario
                        for (int a = 0; a <= arrCountResults.GetUpperBound(0); ++a)
						{
							if (arrCountResults[a, 0] > 0)
							{
								blnInitialPage = false;
								break;
							}
						}
                    }
				}
				else
					blnInitialPage = true;
			}

            if (!blnInitialPage)
			{
				// Example: with five rows, the upper bound is 4. A call at point 3 shows row 4; a
				// call at point 4 finds no next row, falls through to blnInitialPage, and starts
				// the next check.
				if (PointInFunctionOnScreen < arrCountResults.GetUpperBound(0))
				{
					PointInFunctionOnScreen += 1;
					// The progress control shows the new row against the last row index.
					GetErrorPane().SetProgress(PointInFunctionOnScreen, arrCountResults.GetUpperBound(0));

                    // The actual-text array is rebuilt on every call, so only the current row's
                    // texts are present afterwards.
                    firstListBoxProperties.arrListBoxActualText = new string[arrMainMatches.GetUpperBound(0) + 1, arrMainMatches.GetUpperBound(1) + 1];
                    GetTaskListPane().FourthListBox.Items.Clear();

                    // When there are no extra matches, an empty range array with the main shape is
                    // created so the loops can index it without a null check.
                    if (arrExtraMainMatches == null)
                        arrExtraMainMatches = new Range[arrMainMatches.GetUpperBound(0) + 1, arrMainMatches.GetUpperBound(1) + 1];

                    extraListBox.arrListBoxActualText = new string[arrExtraMainMatches.GetUpperBound(0) + 1, arrExtraMainMatches.GetUpperBound(1) + 1];

                    // Pass 0 handles the main matches and pass 1 the extra matches. Both passes
                    // fill FourthListBox, main items first.
                    for (int intLoop = 0; intLoop < 2; intLoop++)
                    {
                        int intChecker = 0;
                        if (intLoop == 0)
                            intChecker = arrCountResults[PointInFunctionOnScreen, 0];
                        else
                            intChecker = arrExtraCountResults[PointInFunctionOnScreen, 0];

                        // Column 0 of the count array gives the number of main matches in pass 0
                        // and the number of extra matches in pass 1.
                        for (int i = 0; i < intChecker; i++)
                        {
                            bool blnCheck = false;

                            if (intLoop == 0)
                            {
                                if (i <= arrMainMatches.GetUpperBound(1))
                                {
                                    if (arrMainMatches[PointInFunctionOnScreen, i] != null)
                                    {
                                        if (!IsNullOrEmpty(arrMainMatches[PointInFunctionOnScreen, i].Text))
                                            blnCheck = true;
                                    }
                                }
                            }
                            else
                            {
                                if (arrExtraMainMatches[PointInFunctionOnScreen, i] != null)
                                {
                                    if (!IsNullOrEmpty(arrExtraMainMatches[PointInFunctionOnScreen, i].Text))
                                        blnCheck = true;
                                }
                            }

                            if (blnCheck)
                            {
                                Range rngChecker;
                                if (intLoop == 0)
                                    rngChecker = arrMainMatches[PointInFunctionOnScreen, i].Duplicate;
                                else
                                    rngChecker = arrExtraMainMatches[PointInFunctionOnScreen, i].Duplicate;

                                string strChecker = string.Empty;

                                // How the list text is made depends on the check. A few checks use
                                // the bare or lightly adjusted match text; the default case adds
                                // the surrounding words and nearby context.
                                switch (FunctionChooser)
                                {
                                    // This check shows the raw match text unchanged.
                                    case (int)Functions.SpaceDateRange:
                                        strChecker = rngChecker.Text;
                                        break;
                                    case (int)Functions.DateRangesYears:
                                        // The text is adjusted with no match text and no context,
                                        // and then one fixed substring is removed.
                                        TextAdjuster objTA = new TextAdjuster(rngChecker.Text);
                                        strChecker = objTA.GetTextForListbox(rngChecker.Text, string.Empty, string.Empty);
                                        strChecker = strChecker.Replace(EmbeddedStrings.GetString(-1637667451), string.Empty);
                                        break;
                                    case (int)Functions.IsItOrItIs:
                                        if (!string.IsNullOrEmpty(rngChecker.Text))
                                        {
                                            // The match is shown in full only if
                                            // arrStringResults[row, 0] does not contain the index
                                            // wrapped in the marker string on both sides. Example:
                                            // for i = 3 the code looks for marker, then "3", then
                                            // marker. If that is found, or if the range text is
                                            // empty, a fixed placeholder string is shown instead.
                                            if (arrStringResults[PointInFunctionOnScreen, 0].IndexOf(EmbeddedStrings.GetString(-1637658074) + Convert.ToString(i) + EmbeddedStrings.GetString(-1637658074)) == -1)
                                            {
                                                // Expanding to wdWord widens the duplicate range to
                                                // whole words, so the list shows the full word
                                                // around the match.
                                                rngChecker.Expand(WdUnits.wdWord);
                                                TextAdjuster objTA2 = new TextAdjuster(rngChecker.Text);
                                                strChecker = objTA2.GetTextForListbox(rngChecker.Text, arrMainMatches[PointInFunctionOnScreen, i].Text, string.Empty);
                                                strChecker = strChecker.Replace(EmbeddedStrings.GetString(-1637667451), string.Empty);
                                            }
                                            else
                                                strChecker = EmbeddedStrings.GetString(-1637648311);
                                        }
                                        else
                                            strChecker = EmbeddedStrings.GetString(-1637648311);
                                        break;
                                    case (int)Functions.EachEveryFR:
                                        TextAdjuster objTA3 = new TextAdjuster(rngChecker.Text);
                                        strChecker = objTA3.GetTextForListbox(rngChecker.Text, string.Empty, string.Empty);
                                        strChecker = strChecker.Replace(EmbeddedStrings.GetString(-1637667451), string.Empty);
                                        break;
                                    default:
                                        // The start, end and text of the match are saved so the
                                        // range can be put back after the context is read.
                                        string originalText = rngChecker.Text;
                                        int originalStart = rngChecker.Start;
                                        int originalEnd = rngChecker.End;

                                        try
                                        {
                                            // The context is the match plus two characters on each
                                            // side. Example: a match at 10–13 reads the text of
                                            // 8–15, and the range is then reset to 10–13. If
                                            // moving throws, the range is reset and the bare match
                                            // text is used as context.
                                            rngChecker.MoveStart(WdUnits.wdCharacter, -2);
                                            rngChecker.MoveEnd(WdUnits.wdCharacter, 2);
                                            originalText = rngChecker.Text;
                                            rngChecker.SetRange(originalStart, originalEnd);
                                        }
                                        catch
                                        {
                                            rngChecker.SetRange(originalStart, originalEnd);
                                        }

                                        // After the range is expanded to whole words, an empty
                                        // result is reverted to the original match bounds.
                                        rngChecker.Expand(WdUnits.wdWord);
                                        if (rngChecker.End == rngChecker.Start)
                                            rngChecker.SetRange(originalStart, originalEnd);

                                        TextAdjuster objTA4 = new TextAdjuster(rngChecker.Text);
                                        if (intLoop == 0)
                                            strChecker = objTA4.GetTextForListbox(rngChecker.Text, arrMainMatches[PointInFunctionOnScreen, i].Text, originalText);
                                        else
                                            strChecker = objTA4.GetTextForListbox(rngChecker.Text, arrExtraMainMatches[PointInFunctionOnScreen, i].Text, originalText);

                                        // Only this check has one fixed substring removed after
                                        // the text is adjusted.
                                        if (FunctionChooser == (int)Functions.DoubleSpaceSentenceStart)
                                            strChecker = strChecker.Replace(EmbeddedStrings.GetString(-1637667451), string.Empty); //remove space from double space
                                        break;
                                }

                                // The text is stored at [row, i] in the main or extra actual-text
                                // array, matching the match's position in the range array.
                                if (intLoop == 0)
                                    firstListBoxProperties.arrListBoxActualText[PointInFunctionOnScreen, i] = Copy(strChecker);
                                else
                                    extraListBox.arrListBoxActualText[PointInFunctionOnScreen, i] = Copy(strChecker);
                            }
                            else
                            {
                                // Handles an empty slot in the main pass. For SolrizaCharts, when
                                // the next slot exists and has text, this slot gets the fixed
                                // placeholder even if its own range is null. In every other
                                // main-pass case the placeholder is used only when this slot's
                                // range exists but its text is empty. Empty extra slots stay null.
                                if (FunctionChooser == (int)Functions.SolrizaCharts && intLoop == 0 && ((i + 1) <= arrMainMatches.GetUpperBound(1)))
                                {
                                    if (arrMainMatches[PointInFunctionOnScreen, i + 1] != null)
                                    {
                                        if (!IsNullOrEmpty(arrMainMatches[PointInFunctionOnScreen, i + 1].Text))
                                            firstListBoxProperties.arrListBoxActualText[PointInFunctionOnScreen, i] = EmbeddedStrings.GetString(-1637647428);
                                        else
                                            if (intLoop == 0 && i <= arrMainMatches.GetUpperBound(1))
                                                if ((arrMainMatches[PointInFunctionOnScreen, i] != null))
                                                    firstListBoxProperties.arrListBoxActualText[PointInFunctionOnScreen, i] = EmbeddedStrings.GetString(-1637647428);
                                    }
                                    else
                                        if (intLoop == 0 && i <= arrMainMatches.GetUpperBound(1))
                                            if ((arrMainMatches[PointInFunctionOnScreen, i] != null))
                                                firstListBoxProperties.arrListBoxActualText[PointInFunctionOnScreen, i] = EmbeddedStrings.GetString(-1637647428);
                                }
                                else
                                    if (intLoop == 0 && i <= arrMainMatches.GetUpperBound(1))
                                    if ((arrMainMatches[PointInFunctionOnScreen, i] != null))
                                        firstListBoxProperties.arrListBoxActualText[PointInFunctionOnScreen, i] = EmbeddedStrings.GetString(-1637647428);
                            }
                        }

                        // Both boxes copy their actual texts to their current texts after each
                        // pass. The list items below are built from the current texts.
                        firstListBoxProperties.CopyActualToCurrent();
                        extraListBox.CopyActualToCurrent();

                        // Clearing only in pass 0 means the extra items from pass 1 are added
                        // after the main items.
                        if (intLoop == 0)
                            GetTaskListPane().FourthListBox.Items.Clear();

                        // While blnMouseDown is set, the items are not rebuilt;
                        // UpdateTaskPaneDisplay is called instead.
                        if (!blnMouseDown)
                        {
                            if (intLoop == 0)
                            {
                                for (int i = 0; i < arrCountResults[PointInFunctionOnScreen, 0]; i++)
                                {
                                    // Items default to amber. The first item turns green for the
                                    // two picture and asterisk checks, and for
                                    // DoubleSpaceOneHundred when column 4 of the row's counts
                                    // equals 6. For IsItOrItIs, any item whose text is not the
                                    // placeholder turns green.
                                    TrafficLight TrafficLightColour = TrafficLight.Amber;
                                    if (i == 0)
                                    {
                                        if (FunctionChooser == (int)Functions.AMPicturesAlone | FunctionChooser == (int)Functions.AsteriskSignificance)
                                                TrafficLightColour = TrafficLight.Green;
                                        else
                                            if (FunctionChooser == (int)Functions.DoubleSpaceOneHundred)
                                        {
                                            if (arrCountResults[PointInFunctionOnScreen, 4] == 6)
                                                TrafficLightColour = TrafficLight.Green;
                                        }
                                    }
                                    if (FunctionChooser == (int)Functions.IsItOrItIs)
                                    {
                                        if (firstListBoxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, i] != EmbeddedStrings.GetString(-1637648311))
                                            TrafficLightColour = TrafficLight.Green;
                                    }

                                    // An item is added when its slot holds a range with text. It
                                    // turns green when its current text equals either of two fixed
                                    // strings.
                                    if (i <= arrMainMatches.GetUpperBound(1) && arrMainMatches[PointInFunctionOnScreen, i] != null &&
                                        !IsNullOrEmpty(arrMainMatches[PointInFunctionOnScreen, i].Text))
                                    {
                                        if (firstListBoxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, i] == EmbeddedStrings.GetString(-1637647480) | firstListBoxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, i] == EmbeddedStrings.GetString(-1637647428))
                                            TrafficLightColour = TrafficLight.Green;

                                        AddOrReplaceListItem(GetTaskListPane().FourthListBox, firstListBoxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, i],
                                            TrafficLightColour, AddOrReplace.Add, firstListBoxProperties, 0);
                                    }
                                    else if (FunctionChooser == (int)Functions.SolrizaCharts && firstListBoxProperties.arrListBoxActualText[PointInFunctionOnScreen, i] == EmbeddedStrings.GetString(-1637647428))
                                    {
                                        TrafficLightColour = TrafficLight.Green;
                                        AddOrReplaceListItem(GetTaskListPane().FourthListBox, EmbeddedStrings.GetString(-1637647428), TrafficLightColour, AddOrReplace.Add, firstListBoxProperties, 0);
                                    }
                                    else
                                        if (i <= firstListBoxProperties.arrListBoxActualText.GetUpperBound(1) &&
                                            firstListBoxProperties.arrListBoxActualText[PointInFunctionOnScreen, i] == EmbeddedStrings.GetString(-1637647428) && arrMainMatches[PointInFunctionOnScreen, i] != null)
                                    {
                                        TrafficLightColour = TrafficLight.Green;
                                        AddOrReplaceListItem(GetTaskListPane().FourthListBox, EmbeddedStrings.GetString(-1637647428), TrafficLightColour, AddOrReplace.Add, firstListBoxProperties, 0);
                                    }
                                    else if (i + 1 < arrCountResults[PointInFunctionOnScreen, 0])
                                    {
                                        if (arrMainMatches[PointInFunctionOnScreen, i + 1] != null && !IsNullOrEmpty(arrMainMatches[PointInFunctionOnScreen, i + 1].Text))
                                        {
                                            if ((arrMainMatches[PointInFunctionOnScreen, i] != null))
                                            {
                                                if (arrReverseRanges != null)
                                                {
                                                    if (PointInFunctionOnScreen <= arrReverseRanges.GetUpperBound(0) && i <=
                                                        arrReverseRanges.GetUpperBound(1) && (arrReverseRanges[PointInFunctionOnScreen, i] != null))
                                                    {
                                                        if (arrMainMatches[PointInFunctionOnScreen, i].Start == arrReverseRanges[PointInFunctionOnScreen, i].End)
                                                        {
                                                            if (arrMainMatches[PointInFunctionOnScreen, i].Start > 0)
                                                            {
                                                                TrafficLightColour = TrafficLight.Green;
                                                                if (!IsNullOrEmpty(firstListBoxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, i]))
                                                                    AddOrReplaceListItem(GetTaskListPane().FourthListBox, firstListBoxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, i], TrafficLightColour, AddOrReplace.Add, firstListBoxProperties, 0);
                                                                else
                                                                    AddOrReplaceListItem(GetTaskListPane().FourthListBox, EmbeddedStrings.GetString(-1637647428), TrafficLightColour, AddOrReplace.Add, firstListBoxProperties, 0);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Extra items are always amber. Each counted extra slot is read
                                // without a null check, so it must hold a range.
                                for (int i = 0; i < arrExtraCountResults[PointInFunctionOnScreen, 0]; i++)
                                {
                                    if (!IsNullOrEmpty(arrExtraMainMatches[PointInFunctionOnScreen, i].Text))
                                    {
                                        AddOrReplaceListItem(GetTaskListPane().FourthListBox, extraListBox.arrListBoxCurrentText[PointInFunctionOnScreen, i],
                                            TrafficLight.Amber, AddOrReplace.Add, extraListBox, 0);
                                    }
                                }
                                // The selection is cleared after the extra items are added, so the
                                // automatic selection further down runs for each new row.
                                GetTaskListPane().FourthListBox.SelectedIndex = -1;
                            }
                        }
                        else
                        {
                            UpdateTaskPaneDisplay();
                        }
                    }

                    // The fix pane is set up only when the fourth list received items. Description
                    // and option texts are read by row index.
                    if (GetTaskListPane().FourthListBox.Items.Count > 0)
                    {
                        GetFixPane().lbMainMatchInstructions.Text = currentTest.TestType.ReverseInstruction;

                        GetErrorPane().SetMessage(descriptionTexts[PointInFunctionOnScreen]);
                        GetFixPane().upperRadioButton.Visible = displayFlags[1];
                        GetFixPane().lowerRadioButton.Visible = displayFlags[2];

                        // For CustomInstructions, the instruction text comes from column 4 of the
                        // row's string results instead of the check's ReverseInstruction.
                        if (FunctionChooser == (int)Functions.CustomInstructions)
                            GetFixPane().lbMainMatchInstructions.Text = arrStringResults[PointInFunctionOnScreen, 4];

                        GetFixPane().ddlMainMatchesOptions.Visible = displayFlags[3];

                        if (GetFixPane().ddlMainMatchesOptions.Visible)
                        {
                            // Example: when displayFlags[4] is true, the dropdown is placed at the
                            // lower radio button's top and is made 10 pixels taller than the upper
                            // radio button. Otherwise it starts at the upper radio button and
                            // fills the pane's height less 30.
                            if (displayFlags[4])
                            {
                                GetFixPane().ddlMainMatchesOptions.Top = GetFixPane().lowerRadioButton.Top;
                                GetFixPane().ddlMainMatchesOptions.Height = GetFixPane().upperRadioButton.Height + 10;
                            }
                            else
                            {
                                GetFixPane().ddlMainMatchesOptions.Top = GetFixPane().upperRadioButton.Top;
                                GetFixPane().ddlMainMatchesOptions.Height = GetFixPane().Height - 30;
                            }
                            GetFixPane().ddlMainMatchesOptions.Text = optionButtonTexts[PointInFunctionOnScreen, 0];
                        }

                        ShowFunctionProgress();
                        ApplyListboxItemHeights();
                        MainMatchListboxVisible();
                        if (GetFixPane().upperRadioButton.Visible)
                        {
                            // isLocked is true only while the upper radio button is selected and
                            // checked here.
                            GetFixPane().isLocked = true;
                            GetFixPane().upperRadioButton.Select();
                            GetFixPane().upperRadioButton.Checked = true;
                            GetFixPane().isLocked = false;
                        }

                        // A selection is made only when nothing is selected and the mouse is not
                        // down. The picture and asterisk checks select index 1, IsItOrItIs selects
                        // the first item whose text is the placeholder, and every other check
                        // selects index 0. The IsItOrItIs loop treats list positions as array
                        // columns.
                        if (GetTaskListPane().FourthListBox.SelectedIndex == -1)
                        {
                            if (!blnMouseDown)
                            {
                                try
                                {
                                    if (FunctionChooser == (int)Functions.AMPicturesAlone | FunctionChooser == (int)Functions.AsteriskSignificance)
                                        GetTaskListPane().FourthListBox.SelectedIndex = 1;
                                    else
                                    {
                                        if (FunctionChooser == (int)Functions.IsItOrItIs)
                                        {
                                            for (int i = 0; i <= GetTaskListPane().FourthListBox.Items.Count - 1; i++)
                                            {
                                                if (firstListBoxProperties.arrListBoxCurrentText[PointInFunctionOnScreen, i] == EmbeddedStrings.GetString(-1637648311))
                                                {
                                                    GetTaskListPane().FourthListBox.SelectedIndex = i;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                            GetTaskListPane().FourthListBox.SelectedIndex = 0;
                                    }
                                }
                                catch (Exception)
                                {
                                    // If setting the index throws, for example index 1 in a
                                    // one-item list, the code falls back to index 0. If the list
                                    // is empty, it runs the selected tests instead.
                                    if (GetTaskListPane().FourthListBox.Items.Count > 0)
                                        GetTaskListPane().FourthListBox.SelectedIndex = 0;
                                    else
                                        RunSelectedTests();
                                }
                            }
                        }
                        else
                        {
                            // When an item is already selected, DoubleSpaceOneHundred moves the
                            // selection to index 1 if column 4 of the row's counts equals 6.
                            if (FunctionChooser == (int)Functions.DoubleSpaceOneHundred)
                            {
                                if (arrCountResults[PointInFunctionOnScreen, 4] == 6)
                                    GetTaskListPane().FourthListBox.SelectedIndex = 1;
                            }
                        }
                    }

                    GetTaskListPane().FifthListBox.Items.Clear();
                    GetTaskListPane().FifthListBox.Items.Clear();

                    // The reverse text arrays are rebuilt only when reverse ranges exist.
                    // errorsListProps takes its shape from arrExtraReverseRanges, so that array
                    // must exist whenever arrReverseRanges does.
                    if (arrReverseRanges != null)
                    {
                        reverseListBox.arrListBoxActualText = new string[arrReverseRanges.GetUpperBound(0) + 1, arrReverseRanges.GetUpperBound(1) + 1];
                        errorsListProps.arrListBoxActualText = new string[arrExtraReverseRanges.GetUpperBound(0) + 1, arrExtraReverseRanges.GetUpperBound(1) + 1];
                    }

                    // The reverse side repeats the two passes, using column 1 of the counts. In
                    // pass 0, a nonzero reverse count reads arrReverseRanges, so a row with a
                    // reverse count needs that array.
                    for (int intLoop = 0; intLoop < 2; intLoop++)
                    {
                        int intChecker = 0;
                        if (intLoop == 0)
                            intChecker = arrCountResults[PointInFunctionOnScreen, 1];
                        else
                            intChecker = arrExtraCountResults[PointInFunctionOnScreen, 1];

                        for (int i = 0; i < intChecker; i++)
                        {
                            bool blnCheck = false;

                            if (intLoop == 0)
                            {
                                if (arrReverseRanges[PointInFunctionOnScreen, i] != null)
                                {
                                    if (!IsNullOrEmpty(arrReverseRanges[PointInFunctionOnScreen, i].Text))
                                        blnCheck = true;
                                }
                            }
                            else
                            {
                                if (!IsNullOrEmpty(arrExtraReverseRanges[PointInFunctionOnScreen, i].Text))
                                    blnCheck = true;
                            }

                            if (blnCheck)
                            {
                                Range rngChecker;
                                if (intLoop == 0)
                                    rngChecker = arrReverseRanges[PointInFunctionOnScreen, i].Duplicate;
                                else
                                    rngChecker = arrExtraReverseRanges[PointInFunctionOnScreen, i].Duplicate;

                                // As in the default case above, the list text includes two
                                // characters of context on each side and is expanded to whole
                                // words. Unlike that case, an expansion that leaves an empty range
                                // is not reverted.
                                string originalText = rngChecker.Text;
                                int originalStart = rngChecker.Start;
                                int originalEnd = rngChecker.End;

                                try
                                {
                                    rngChecker.MoveStart(WdUnits.wdCharacter, -2);
                                    rngChecker.MoveEnd(WdUnits.wdCharacter, 2);
                                    originalText = rngChecker.Text;
                                    rngChecker.SetRange(originalStart, originalEnd);
                                }
                                catch
                                {
                                    rngChecker.SetRange(originalStart, originalEnd);
                                }

                                rngChecker.Expand(WdUnits.wdWord);
                                TextAdjuster objTA4 = new TextAdjuster(rngChecker.Text);

                                string strChecker = string.Empty;
                                if (intLoop == 0)
                                    strChecker = objTA4.GetTextForListbox(rngChecker.Text, arrReverseRanges[PointInFunctionOnScreen, i].Text, originalText);
                                else
                                    strChecker = objTA4.GetTextForListbox(rngChecker.Text, arrExtraReverseRanges[PointInFunctionOnScreen, i].Text, originalText);

                                if (intLoop == 0)
                                    reverseListBox.arrListBoxActualText[PointInFunctionOnScreen, i] = Copy(strChecker);
                                else
                                    errorsListProps.arrListBoxActualText[PointInFunctionOnScreen, i] = Copy(strChecker);
                            }
                            else
                            {
                                // Empty reverse slots get the fixed placeholder under the same
                                // rules as empty main slots.
                                if (FunctionChooser == (int)Functions.SolrizaCharts && intLoop == 0 && ((i + 1) <= arrReverseRanges.GetUpperBound(1)))
                                {
                                    if (arrReverseRanges[PointInFunctionOnScreen, i + 1] != null)
                                    {
                                        if (!IsNullOrEmpty(arrReverseRanges[PointInFunctionOnScreen, i + 1].Text))
                                            reverseListBox.arrListBoxActualText[PointInFunctionOnScreen, i] = EmbeddedStrings.GetString(-1637647428);
                                        else
                                            if (intLoop == 0 && arrReverseRanges[PointInFunctionOnScreen, i] != null)
                                            reverseListBox.arrListBoxActualText[PointInFunctionOnScreen, i] = EmbeddedStrings.GetString(-1637647428);
                                    }
                                    else
                                        if (intLoop == 0 && arrReverseRanges[PointInFunctionOnScreen, i] != null)
                                        reverseListBox.arrListBoxActualText[PointInFunctionOnScreen, i] = EmbeddedStrings.GetString(-1637647428);
                                }
                                else
                                    if (intLoop == 0 && arrReverseRanges[PointInFunctionOnScreen, i] != null)
                                    reverseListBox.arrListBoxActualText[PointInFunctionOnScreen, i] = EmbeddedStrings.GetString(-1637647428);
                            }
                        }

                        // The reverse and extra-reverse lists are filled only when reverse ranges
                        // exist; otherwise FifthListBox stays empty.
                        if (arrReverseRanges != null)
                        {
                            reverseListBox.CopyActualToCurrent();
                            errorsListProps.CopyActualToCurrent();

                            if (!blnMouseDown)
                            {
                                if (intLoop == 0)
                                {
                                    for (int i = 0; i < arrCountResults[PointInFunctionOnScreen, 1]; i++) //listboxCurrentText
                                    {
                                        TrafficLight TrafficLightColour = TrafficLight.Amber;

                                        if (arrReverseRanges[PointInFunctionOnScreen, i] != null)
                                        {
                                            if (!IsNullOrEmpty(arrReverseRanges[PointInFunctionOnScreen, i].Text))
                                            {
                                                // A reverse item with text is added amber by
                                                // default, and green when its current text equals
                                                // either of the two fixed strings.
                                                if (reverseListBox.arrListBoxCurrentText[PointInFunctionOnScreen, i] == EmbeddedStrings.GetString(-1637647480) | reverseListBox.arrListBoxCurrentText[PointInFunctionOnScreen, i] == EmbeddedStrings.GetString(-1637647428))
                                                    TrafficLightColour = TrafficLight.Green;

                                                AddOrReplaceListItem(GetTaskListPane().FifthListBox, reverseListBox.arrListBoxCurrentText[PointInFunctionOnScreen, i],
                                                    TrafficLightColour, AddOrReplace.Add, reverseListBox, 0);
                                            }
                                            else if (reverseListBox.arrListBoxActualText[PointInFunctionOnScreen, i] == EmbeddedStrings.GetString(-1637647428))
                                            {
                                                TrafficLightColour = TrafficLight.Green;
                                                AddOrReplaceListItem(GetTaskListPane().FifthListBox, EmbeddedStrings.GetString(-1637647428), TrafficLightColour, AddOrReplace.Add, firstListBoxProperties, 0);
                                            }
                                        }
                                        else
                                        {
                                            if ((i + 1 < arrCountResults[PointInFunctionOnScreen, 1]))
                                            {
                                                if (arrReverseRanges[PointInFunctionOnScreen, i + 1] != null)
                                                {
                                                    if (!IsNullOrEmpty(arrReverseRanges[PointInFunctionOnScreen, i + 1].Text))
                                                    {
                                                        if ((arrReverseRanges[PointInFunctionOnScreen, i] != null))
                                                        {
                                                            if (arrReverseRanges[PointInFunctionOnScreen, i].Start == arrReverseRanges[PointInFunctionOnScreen, i].End)
                                                            {
                                                                if (arrReverseRanges[PointInFunctionOnScreen, i].Start > 0)
                                                                {
                                                                    TrafficLightColour = TrafficLight.Green;
                                                                    if (!IsNullOrEmpty(reverseListBox.arrListBoxCurrentText[PointInFunctionOnScreen, i]))
                                                                        AddOrReplaceListItem(GetTaskListPane().FifthListBox, reverseListBox.arrListBoxCurrentText[PointInFunctionOnScreen, i], TrafficLightColour, AddOrReplace.Add, reverseListBox, 0);
                                                                    else
                                                                        AddOrReplaceListItem(GetTaskListPane().FifthListBox, EmbeddedStrings.GetString(-1637647428), TrafficLightColour, AddOrReplace.Add, reverseListBox, 0);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Extra reverse items are always amber, and each counted slot
                                    // is read without a null check.
                                    for (int i = 0; i < arrExtraCountResults[PointInFunctionOnScreen, 1]; i++)
                                    {
                                        if (!IsNullOrEmpty(arrExtraReverseRanges[PointInFunctionOnScreen, i].Text))
                                        {
                                            AddOrReplaceListItem(GetTaskListPane().FifthListBox, errorsListProps.arrListBoxCurrentText[PointInFunctionOnScreen, i],
                                                TrafficLight.Amber, AddOrReplace.Add, errorsListProps, 0);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                UpdateTaskPaneDisplay();
                            }
                        }
                    }

                    // Once a real check is being shown, the start-options pane is hidden and the
                    // control is repainted.
                    if (FunctionChooser > 0)
                    {
                        GetStartOptionsPane().Visible = false;
                        Refresh();
                    }

                    GetTaskListPane().FifthListBox.SelectedIndex = -1;
                    GetTaskListPane().FifthListBox.SelectedIndex = -1;

                    // When only the upper radio button is visible, the dropdown shows the row's
                    // edited text instead of the option text set above.
                    if (!GetFixPane().lowerRadioButton.Visible & GetFixPane().upperRadioButton.Visible)
                        GetFixPane().ddlMainMatchesOptions.Text = editedTexts[PointInFunctionOnScreen, 0];
                }
                else
                    blnInitialPage = true;
            }
            else
            {
                // When the check has nothing to show, it is marked completed by its number before
                // the next check is chosen.
                blnInitialPage = true;
                functionCompleted[FunctionChooser] = true;
            }

            if (!blnInitialPage)
            {
                // The progress value is applied only when it lies between 0 and the progress bar's
                // Maximum. A value outside that range leaves the bar unchanged.
                int intTestProgress = currentTest.UpdateProgress(FunctionChooser, PointInFunctionOnScreen, arrCountResults.GetUpperBound(0), arrTestsSelected);

                if (intTestProgress >= 0)
                    if (intTestProgress <= GetCurrentTestInfoPane().ProgressBar.Maximum)
                        GetCurrentTestInfoPane().ProgressBar.Value = intTestProgress;

                if (!blnMouseDown)
                {
                    // HeadingNumbering shows the error tip at point 1 when the list has items.
                    // Otherwise, when the first row has main matches, currentViewMode is increased
                    // on each display and the warning tip appears only when it reaches exactly 3;
                    // any other time, the picture checks show their own tip.
                    if ((FunctionChooser == (int)Functions.HeadingNumbering & GetTaskListPane().FourthListBox.Items.Count > 0 & PointInFunctionOnScreen == 1))
                        ShowBalloonTip(StringTable.TableMode.Error);
                    else
                    {
                        if (arrCountResults[0, 0] > 0)
                        {
                            currentViewMode += 1;
                            if (currentViewMode == 3)
                                ShowBalloonTip(StringTable.TableMode.Warning);
                            else
                            {
                                if (FunctionChooser == (int)Functions.AsteriskSignificance | FunctionChooser == (int)Functions.AMPicturesAlone)
                                    ShowBalloonTip(StringTable.TableMode.PicturesError);
                            }
                        }
                    }
                }

                if (GetFixPane().lowerRadioButton.Visible)
                {
                    if (!blnMouseDown)
                    {
                        // fixMode counts the displays where the lower radio button is visible and
                        // the mouse is up. The action tip appears only on the display that brings
                        // it to 3.
                        fixMode += 1;
                        if (fixMode == 3)
                            ShowBalloonTip(StringTable.TableMode.Action);
                    }
                }

                GetTaskListPane().FourthListBox.Focus();
            }
            else
            {
                // The next check starts from point -1 unless cycleAllTests is set and
                // FunctionChooser is already 56 or more, so cycling never goes past check 56.
                if (!currentTest.cycleAllTests | FunctionChooser < 56)
                {
                    //Select the next test
                    PointInFunctionOnScreen = -1;
                    FunctionChooser += 1;
                    RunSelectedTests();
                }
            }
        }

        /// <summary>
        /// Refreshes the list-box state for the current test and shows the previous row. If
        /// anything throws, the error is reported and, while FunctionChooser is below 57, the pane
        /// moves to the start of the next check.
        /// </summary>
        private void OnRetryClick(object sender, System.EventArgs e)
	    {
	        try
	        {
				RefreshListBoxState(currentTest);
                StepBackAndRefresh();
            }
	        catch (Exception error)
	        {
	            HandleError(error, sender, true);
	            if (FunctionChooser < 57)
	            {
	                FunctionChooser += 1;
	                PointInFunctionOnScreen = -1;
	                RunSelectedTests();
	            }
	        }
	    }

	    /// <summary>
	    /// Going back two and then letting LoadMatchesForCurrentPoint add one gives a net step of
	    /// one row back. Example: from row 3 the point becomes 1, and row 2 is shown. At row 0
	    /// nothing happens.
	    /// </summary>
	    private void StepBackAndRefresh()
		{
			if (PointInFunctionOnScreen > 0)
			{
				PointInFunctionOnScreen -= 2;
				LoadMatchesForCurrentPoint();
			}
		}
        /// <summary>
        /// On the first press, the upper radio button is checked and the match list boxes are
        /// updated. The flag is then set and the row is taken from the progress track bar. Example:
        /// a track bar value of 4 sets the point to 3, and LoadMatchesForCurrentPoint shows row 4
        /// without rebuilding the items.
        /// </summary>
        private void OnListBoxMouseDown(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Entries 3 and 1 of progressState.LoadedFlags are set on every press, before
                // anything else runs.
                progressState.LoadedFlags[3] = true;
                progressState.LoadedFlags[1] = true;
                if (blnMouseDown == false)
                {
                    GetFixPane().upperRadioButton.Checked = true;
                    UpdateMatchListboxes();
                }

                blnMouseDown = true;
                PointInFunctionOnScreen = GetErrorPane().ProgressTrackBar.Value - 1;
                LoadMatchesForCurrentPoint();
            }
            catch (Exception error)
            {
                HandleError(error, sender, true);
                if (FunctionChooser < 57)
                {
                    FunctionChooser += 1;
                    PointInFunctionOnScreen = -1;
                    RunSelectedTests();
                }
            }
        }

        /// <summary>
        /// Clearing blnMouseDown before the load means the row on the track bar gets a full rebuild
        /// of its items. If nothing is selected afterwards, the first item is selected.
        /// </summary>
        private void OnListBoxMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                blnMouseDown = false;
                PointInFunctionOnScreen = GetErrorPane().ProgressTrackBar.Value - 1;
                LoadMatchesForCurrentPoint();
                if (GetTaskListPane().FourthListBox.SelectedIndex == -1)
                    GetTaskListPane().FourthListBox.SelectedIndex = 0;
            }
            catch (Exception error)
            {
                // Errors are handled the same way as on a press: the error is reported and, while
                // FunctionChooser is below 57, the pane moves to the start of the next check.
                HandleError(error, sender, true);
                if (FunctionChooser < 57)
                {
                    FunctionChooser += 1;
                    PointInFunctionOnScreen = -1;
                    RunSelectedTests();
                }
            }
        }
        #endregion

    }
}
