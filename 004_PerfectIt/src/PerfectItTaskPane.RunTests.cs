/*
 * Runs one step of a chain of document checks, using FunctionChooser as the index into
 * arrTestsSelected. For a test that is selected and applicable it shows the wait form, builds a
 * Test, fills it with style preferences and with gathered paragraph, bullet, table or heading data
 * for that index, strips reference text, records field ranges to skip, runs the test, and then has
 * Ranges turn the result counts into match ranges and fix arrays before loading the first point on
 * screen. Work is shared through fields: gatherInfo, documentSections, the acronym, sentence and
 * hyphen caches, the result arrays and functionCompleted. Skipped tests and error recovery move on
 * by adding to FunctionChooser and calling the method again. Once FunctionChooser reaches the
 * upper bound of arrTestsSelected, it saves results and shows the additional tasks list.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

using System.Data;
using System.Data.SqlServerCe;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using ObroVik.WD;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Gather;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Helpers;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Styles;
using TorvoTor.PerfectIt.Core.Preferences;
using ProgressODoom;
using ObroVik.MSO;
using Font = System.Drawing.Font;
using static TorvoTor.PerfectIt.Core.Localization.Localization;

using TorvoTor.PerfectIt.Core;

namespace IxvoTro
{
	using MultiDoc;
	using MultiDoc.Results;

	public partial class PerfectItTaskPane
	{
		private void RunSelectedTests()
		{
			// The comparison is strict, so the last index of arrTestsSelected never runs as a
			// test. For example, with 58 entries the upper bound is 57, and FunctionChooser 57
			// goes to the completion branch at the end.
			if (FunctionChooser < arrTestsSelected.GetUpperBound(0))
			{
				if (arrTestsSelected[FunctionChooser])
				{
					// Only a selected test is asked whether it applies. An unselected test sets
					// isReporting to true, so the skip branch below advances without showing the
					// not-applicable message.
					isReporting = IsTestApplicable();
				}

				else
				{
					isReporting = true;
				}

				// A test runs only when it is both selected and applicable. Otherwise, with
				// continueTesting set, the index is not advanced and only currentTest is replaced.
				if (arrTestsSelected[FunctionChooser] && isReporting)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					ResetProgressTracking();
					waitForm.ResetProgress();

					if (!waitForm.Visible)
					{
						// The pane stays disabled while the wait form is up. It is enabled again
						// after the matches are loaded.
						Enabled = false;
						waitForm.AddInstruction(EmbeddedStrings.GetString(-1637660278), string.Empty);
						waitForm.Show();
					}

					// The single & evaluates both operands. SaveTestResults runs before
					// currentTest is replaced, but only for indexes above 1 when finishedAllTests
					// is false. In every other case the flag is simply cleared.
					if (FunctionChooser > 1 & !finishedAllTests)
					{
						SaveTestResults();
					}

					else
					{
						finishedAllTests = false;
					}

					// This must run before the Test is built, because docTextForRegex is taken
					// from normalizedDocText on the next lines.
					LoadBookmarkAndDocumentText();
					currentTest = new Test(logger, (TestTypes)FunctionChooser, TestRunTypes.SingleFile, documentPath);
					currentTest.docTextForRegex = normalizedDocText;

					if (blnSelectionSearch)
					{
						// When the check is limited to a selection, revision display on the tested
						// document is switched off.
						if (((Word._Document)docTesting).ShowRevisions)
							((Word._Document)docTesting).ShowRevisions = false;
					}

					// A fresh StyleResults is created on every run. FillPreferences fills it by
					// ref for this test index, and the Test and Ranges objects read it later
					// through oStyle.
					styleResults = new StyleResults();
					styleDefinitions.CheckDatabases = true;
					styleDefinitions.FillPreferences(ref styleDefinitions, ref styleResults, FunctionChooser);

					currentTest.oStyle = styleResults;
					waitForm.strInstructionText = currentTest.TestDescriptionForSelector((TestTypes) FunctionChooser, true);
					waitForm.Refresh();
					UpdateInfoText(currentTest.TestType.DisplayName);

					if (!Properties.Settings.Default.MultiDoc)
					{
						// Only single-document mode resets the labels and list boxes of the error,
						// fix, task list and style tip panes. Multi-document runs leave the panes
						// untouched.
						GetErrorPane().SetGroupTitle(EmbeddedStrings.GetString(-1637647454));
						GetFixPane().optionsGroup.Text = EmbeddedStrings.GetString(-1637661346);
						GetFixPane().EditableBox.Text = EmbeddedStrings.GetString(-1637661309);
						GetFixPane().lowerNoteLabel.Text = string.Empty;
						GetFixPane().BespokeBox.Text = string.Empty;
						GetFixPane().lblAfterDescription.Text = EmbeddedStrings.GetString(-1637661231);
						GetErrorPane().SetGroupTitle(EmbeddedStrings.GetString(-1637659714));
						GetTaskListPane().HeaderLabel.Text = EmbeddedStrings.GetString(-1637647547);
						GetTaskListPane().FourthListBox.Items.Clear();
						GetTaskListPane().FifthListBox.Items.Clear();
						GetTaskListPane().ThirdListBox.Items.Clear();
						GetTaskListPane().SecondListBox.Items.Clear();
						GetStyleTipPane().TipLabel.Text = string.Empty;
					}

					Refresh();
					currentTest.UpdateForm += UpdateProgress;
					// The shared caches are handed to the test here and read back after StartTest.
					// This lets later tests in the chain reuse acronyms, sentences and hyphen
					// matches found by earlier ones.
					currentTest.ListOfAllAcronyms = acronymList;
					currentTest.arrAcronymDefinitions = acronymDefinitions;
					currentTest.sentences = sentences;
					currentTest.arrHyphenMatches = arrHyphenMatches;

					if (!continueTesting)
					{
						switch (FunctionChooser)
						{
							case 29:
							case 35:
							case 36:
							case 44:
							case 45:
							case 46:
							case 47:
							case 48:
							case 49:
							case 50:
							case 51:
							case 52:
							case 54:
								// Paragraph-structure tests start the progress display with a
								// maximum of two less than the upper bound of the expected
								// paragraph types.
								UpdateProgress(0, gatherInfo.arrExpectedParaTypes.GetUpperBound(0)-2, 10, 0);

								bool partial = true;

								if (Properties.Settings.Default.MultiDoc)
								{
									if (multiDocSettingsModel.TestType == MultiDocTestType.Error)
										partial = false;
									else if (multiDocSettingsModel.TestType == MultiDocTestType.Gather)
										partial = false;
								}
								else if (continueTesting)
									partial = false;

								// In multi-document Error or Gather mode the expected types are
								// used as gathered. Otherwise AdjustExpected returns new expected
								// types and may replace the three ref arrays. All four are written
								// back to gatherInfo, so every later test sees the adjusted data.
								if (partial)
								{
									int[] intInts = gatherInfo.arrWordsInEachParaFromSplit;
									string[] strCaps = gatherInfo.arrStrUcaseFirstWordsSplit;
									string[] strFroms = gatherInfo.arrParagraphStrings;

									gatherInfo.arrExpectedParaTypes = AdjustExpected(
										gatherInfo.arrExpectedParaTypes, ref intInts, ref strCaps, ref strFroms);

									gatherInfo.arrWordsInEachParaFromSplit = intInts;
									gatherInfo.arrStrUcaseFirstWordsSplit = strCaps;
									gatherInfo.arrParagraphStrings = strFroms;
								}

								break;

							case 37:
								break;
							case 38:
								break;
							case 39:
								break;
							case 40:
								break;
							case 41:
								break;
							case 42:
								break;
							case 43:
								break;
							case 53:
								break;
						}
					}

					else
					{
						currentTest.cycleAllTests = true;
					}

					// The section bounds come from docRange. Expected paragraph types outside that
					// span are then blanked through a ref argument, so the array itself may be
					// replaced.
					documentSections.StartPoint = docRange.Start;
					documentSections.EndPoint = docRange.End;
					documentSections.BlankExpectedParasOutsideOfRange(ref gatherInfo.arrExpectedParaTypes);

					// STAGE THREE - remove reference parts from strings for all tests.

					if (styleResults.TextSectionPreferences.IgnoreReferences)
					{
						GatherFromString oGather = new GatherFromString(EmbeddedStrings.GetString(-1637647516));
						oGather.arrExpectedPara = gatherInfo.arrExpectedParaTypes;
						oGather.arrDocumentParas = gatherInfo.arrParagraphStrings;
						// The reference-sign array is sized to the paragraph count, which is the
						// upper bound plus 1.
						oGather.arrSignsOfReference = new int[gatherInfo.arrExpectedParaTypes.GetUpperBound(0) + 1];

						// STAGE THREE And THREE QUARTER - remove reference parts hyperlinked items from strings for all tests.
						oGather.MakeDocArryToRemoveReferencesList();
						documentSections.arrParasToRemoveForRefs = oGather.arrParasToRemoveForRefs;

						// Test 21 is the only index that passes true to FillReferenceRanges.
						if (FunctionChooser != 21)
							documentSections.FillReferenceRanges(gatherInfo.arrExpectedParaTypes, false);
						else
							documentSections.FillReferenceRanges(gatherInfo.arrExpectedParaTypes, true);
					}

					else if (FunctionChooser == 21)
					{
						// With ignoring references turned off, test 21 still needs reference
						// ranges. It gets an all-false removal array with one entry per paragraph.
						documentSections.arrParasToRemoveForRefs = new bool[gatherInfo.arrExpectedParaTypes.GetUpperBound(0) + 1];
						documentSections.FillReferenceRanges(gatherInfo.arrExpectedParaTypes, true);
					}

					try
					{
						// STAGE SEVEN AND ONE QUARTER - store any of the fields that need to be removed.
						if (((Word._Document) docTesting).Fields.Count > 0)
						{
							int i = 0;
							// The array has one row per document field, with the result start in
							// column 0 and the end in column 1. Only add-in fields whose code text
							// contains HYPERLINK or EQUATION fill a row, and i counts the filled
							// rows. Any remaining rows stay at 0,0.
							documentSections.arrFieldsNotToCheck = new int[((Word._Document)docTesting).Fields.Count, 2];

							foreach (Word.Field oField in ((Word._Document) docTesting).Fields)
							{
								// A failure on one field is caught so that the remaining fields
								// are still examined. The outer catch also lets the test run if
								// the Fields collection itself fails.
								try
								{
									if (oField.Type == Word.WdFieldType.wdFieldAddin)
									{
										if (!string.IsNullOrEmpty(oField.Code.Text))
										{
											if (oField.Code.Text.IndexOf("HYPERLINK") > -1)
											{
												documentSections.arrFieldsNotToCheck[i, 0] = oField.Result.Start;
												documentSections.arrFieldsNotToCheck[i, 1] = oField.Result.End;
												i += 1;
											}

											else if (oField.Code.Text.IndexOf("EQUATION") > -1)
											{
												documentSections.arrFieldsNotToCheck[i, 0] = oField.Result.Start;
												documentSections.arrFieldsNotToCheck[i, 1] = oField.Result.End;
												i += 1;
											}
										}
									}
								}

								catch
								{
								}
							}
						}
					}

					catch
					{
					}

					// For the listed text tests, delimited reference text is removed from both the
					// test text and normalizedDocText. Because normalizedDocText is a field, the
					// stripped text carries over to later tests. docTextForRegex is reassigned
					// before StartTest so that it uses the stripped text.
					switch (FunctionChooser)
					{
						case 1:
						case 2:
						case 3:
						case 4:
						case 6:
						case 8:
						case 9:
						case 13:
						case 16:
						case 17:
						case 18:
						case 19:
						case 21:
						case 23:
						case 25:
						case 27:
						case 29:
						case 31:
						case 54:
							if (styleResults.TextSectionPreferences.IgnoreReferences)
							{
								GatherFromString oGather = new GatherFromString(currentTest.text);
								oGather.DelimitedTextToRemove = gatherInfo.DelimitedTextOfRefs;
								currentTest.text = oGather.RemoveRefsWithDelimitedString();

								// And the Doc String
								oGather = new GatherFromString(normalizedDocText);
								oGather.DelimitedTextToRemove = gatherInfo.DelimitedTextOfRefs;
								normalizedDocText = oGather.RemoveRefsWithDelimitedString();
							}

							break;

						case 5:
							break;
						case 7:
							break;
						case 10:
							break;
						case 11:
							break;
						case 12:
							break;
						case 14:
							break;
						case 15:
							break;
						case 20:
							break;
						case 22:
							break;
						case 24:
							break;
						case 26:
							break;
						case 28:
							break;
						case 30:
							break;
					}

					if (FunctionChooser == 21)
					{
					}

					else if (FunctionChooser == 29)
					{
						currentTest.arrExpectedParagraphs = gatherInfo.arrExpectedParaTypes;
						currentTest.arrStrFirstWordsSplit = gatherInfo.arrStrFirstWordsSplit;
					}

					else if (FunctionChooser == 35)
					{
						// Test 35 regathers strings only when not continuing. It also stores the
						// locally transformed expected types and builds header ranges from them.
						if(!continueTesting) gatherInfo.getDocumentStrings();
						currentTest.arrExpectedParagraphs = gatherInfo.arrExpectedParaTypes;
						currentTest.arrParagraphStrings = gatherInfo.arrParagraphStrings;

						gatherInfo.arrExpectedParaTransformedToLocal = currentTest.TransformToLocal(gatherInfo.arrExpectedParaTypes);
						documentSections.FillHeaderRanges(gatherInfo.arrExpectedParaTransformedToLocal);
					}

					else if (FunctionChooser == 38
						  || FunctionChooser == 37)
					{
						gatherInfo.getDocumentStrings();
						currentTest.arrExpectedParagraphs = gatherInfo.arrExpectedParaTypes;
						currentTest.arrParagraphStrings = gatherInfo.arrParagraphStrings;
					}

					else if (FunctionChooser == 6)
					{
						// Test 6 receives the duplicate-prevention value that fix arrays from
						// earlier tests added to.
						currentTest.preventDuplicates = duplicatePrevention;
					}

					else if (FunctionChooser == 41
						  || FunctionChooser == 39)
					{
						gatherInfo.getDocumentStrings();
						currentTest.arrParagraphStrings = gatherInfo.arrParagraphStrings;
					}

					else if (FunctionChooser == 36 || FunctionChooser == 49)
					{
						// The current test is attached to gatherInfo before the heading-caps
						// gather, and the gathered arrays are copied into the test afterwards.
						gatherInfo.objTest = currentTest;
						gatherInfo.getDocumentInfoCheckHeadingCaps(FunctionChooser, strPhrasesInCaps, maxCount);

						currentTest.arrExpectedParagraphs = gatherInfo.arrExpectedParaTypes;
						currentTest.arrParagraphStrings = gatherInfo.arrHeaderParagraphStrings;
						currentTest.arrOutsideBorder = gatherInfo.arrOutsideBorder;
						currentTest.arrStringFontName = gatherInfo.arrStringFontName;
						currentTest.arrHeaderNumbers = gatherInfo.arrHeaderNumbers;
						currentTest.arrTableNoAndHeading = gatherInfo.arrTableNoAndHeading;
						currentTest.strPhrasesInCaps = strPhrasesInCaps;
					}

					else if (FunctionChooser == 44
						  || FunctionChooser == 45
						  || FunctionChooser == 46
						  || FunctionChooser == 47)
					{
						// Tests 44 and 46 always gather bullet data. Tests 45 and 47 reuse what is
						// already in gatherInfo in three cases: when continuing, when the
						// multi-document test type label differs from the embedded string, or when
						// their paired test (44 for 45, 46 for 47) has completed. For example, if
						// functionCompleted[44] is true, test 45 skips getDocumentInfoBullets.
						bool mbooltocall = true;
						switch (FunctionChooser)
						{
							case 44:
							case 46:
								break;
							default:
								if (continueTesting)
									mbooltocall = false;
								else if (Properties.Settings.Default.MultiDoc)
								{
									if (GetMultiTestPane().TestTypeLabel.Text != EmbeddedStrings.GetString(-1637673559))
										mbooltocall = false;
								}
								else if (FunctionChooser == 45)
								{
									if (functionCompleted[44]) mbooltocall
										= false; // skip
								}

								else if (FunctionChooser == 47)
								{
									if (functionCompleted[46])
										mbooltocall = false; // skip

								}
								break;
						}

						if (mbooltocall) gatherInfo.getDocumentInfoBullets(FunctionChooser);

						currentTest.arrExpectedParagraphs = gatherInfo.arrExpectedParaTypes;
						currentTest.arrParagraphStrings = gatherInfo.arrParagraphStrings;
						currentTest.arrStrFirstWordsSplit = gatherInfo.arrStrFirstWordsSplit;
						currentTest.strPhrasesInCaps = strPhrasesInCaps;
						currentTest.arrLngParaStop = gatherInfo.arrLngParaStops;
						currentTest.arrLngParaTableCell = gatherInfo.arrLngParaTableCell;
						currentTest.arrBlnBoldBullet = gatherInfo.arrBlnBoldBullet;
						currentTest.arrParaPunctuationCode = gatherInfo.arrParaPunctuationCode;
						currentTest.arrLngTypeOfCharacter = gatherInfo.arrLngTypeOfCharacter;
					}

					else if (FunctionChooser == 48)
					{
						// The table test always regathers table data before copying it into the
						// test.
						gatherInfo.getDocumentInfoTables(FunctionChooser);

						currentTest.arrExpectedParagraphs = gatherInfo.arrExpectedParaTypes;
						currentTest.arrParagraphStrings = gatherInfo.arrParagraphStrings;
						currentTest.arrParaPunctuationCode = gatherInfo.arrParaPunctuationCode;
						currentTest.arrStrFirstWordsSplit = gatherInfo.arrStrFirstWordsSplit;
						currentTest.arrIntRangeCountWords = gatherInfo.arrIntRangeCountWords;
						currentTest.arrBlnNumeric = gatherInfo.arrBlnNumeric;
						currentTest.arrColumnNumber = gatherInfo.arrColumnNumber;
						currentTest.arrRowNumber = gatherInfo.arrRowNumber;
						currentTest.arrPlaceInTable = gatherInfo.arrPlaceInTable;
						currentTest.intNumberOfTablesInDoc = gatherInfo.intNumberOfTablesInDoc;
					}

					else if (FunctionChooser == 50
						  || FunctionChooser == 52
						  || FunctionChooser == 51)
					{

						// Table-header data is always gathered while arrBorderColour is null.
						// After that, test 50 always regathers. Tests 51 and 52 reuse the data
						// when continuing, when the multi-document label differs, or when the
						// preceding test (50 for 51, 51 for 52) has completed.
						bool mbooltocall = true;
						if (gatherInfo.arrBorderColour == null)
							mbooltocall = true;

						else if (continueTesting)
						{
							if (FunctionChooser != 50) mbooltocall = false;
						}

						else if (Properties.Settings.Default.MultiDoc)
						{
							if (FunctionChooser != 50)
							{
								if (GetMultiTestPane().TestTypeLabel.Text != EmbeddedStrings.GetString(-1637673559))
									mbooltocall = false;
							}
						}

						else if (FunctionChooser == 51)
						{
							if (functionCompleted[50]) mbooltocall = false; // skip
						}

						else if (FunctionChooser == 52)
						{
							if (functionCompleted[51]) mbooltocall = false; // skip
						}

						if (mbooltocall) gatherInfo.getDocumentInfoTableHeaders();

						currentTest.arrExpectedParagraphs = gatherInfo.arrExpectedParaTypes;
						currentTest.arrParagraphStrings = gatherInfo.arrParagraphStrings;
						currentTest.arrIntRangeCountWords = gatherInfo.arrIntRangeCountWords;
						currentTest.arrColumnNumber = gatherInfo.arrColumnNumber;
						currentTest.arrRowNumber = gatherInfo.arrRowNumber;
						currentTest.arrPlaceInTable = gatherInfo.arrPlaceInTable;
						currentTest.intNumberOfTablesInDoc = gatherInfo.intNumberOfTablesInDoc;
						currentTest.arrBlnColouredCell = gatherInfo.arrBlnColouredCell;
						currentTest.arrBorderColour = gatherInfo.arrBorderColour;
						currentTest.arrLngInABorder = gatherInfo.arrLngInABorder;
						currentTest.arrLngRangeEnd = gatherInfo.arrLngRangeEnd;
						currentTest.arrTrackGraphics = gatherInfo.arrTrackGraphics;
					}

					else if (FunctionChooser == 54)
					{
						if (!continueTesting) gatherInfo.getDocumentStrings();
						else
						{
							// When continuing, the uppercase first-word array is rebuilt from the
							// existing first words, one slot per entry. Null or empty words leave
							// their slot null.
							gatherInfo.arrStrUcaseFirstWordsSplit = new string[gatherInfo.arrStrFirstWordsSplit.GetUpperBound(0)+1];

							for (int j = 0; j <= gatherInfo.arrStrFirstWordsSplit.GetUpperBound(0); j++)
							{
								if (!string.IsNullOrEmpty(gatherInfo.arrStrFirstWordsSplit[j])) gatherInfo.arrStrUcaseFirstWordsSplit[j] = gatherInfo.arrStrFirstWordsSplit[j].ToUpper();
							}
						}

						currentTest.arrParagraphStrings = gatherInfo.arrParagraphStrings;
						currentTest.arrStrUcaseFirstWordsSplit = gatherInfo.arrStrUcaseFirstWordsSplit;
					}

					currentTest.HitError = false;

					// functionCompleted is assigned by reference, so the test sees, and can
					// change, the same completion array.
					currentTest.arrTestsPassed = functionCompleted;
					currentTest.cycleAllTests = continueTesting;

					currentTest.docTextForRegex = normalizedDocText;
					currentTest.oSpell = oSpell;

					// Both an exception from StartTest and a HitError flag lead to the error form.
					// A false answer marks the pane to close, hides it and stops. A true answer
					// skips to the next index through recursion, but only while FunctionChooser is
					// below 57. At 57 or above, processing falls through to the results.
					bool blnErrorHappened = false;
					try
					{
						currentTest.StartTest();
						if (Properties.Settings.Default.MultiDoc)
						{
							MultiDocWriter.AddServerTestResult(currentTest);
						}
					}
					catch(Exception oEx)
					{
						string strMsg = ErrorInfo("Error while running tests");
						// ReSharper disable once SpecifyACultureInStringConversionExplicitly
						logger.LogCritical(strMsg, oEx.Message + oEx.StackTrace);
						blnErrorHappened = true;
					}
					finally
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					}

					if (currentTest.HitError)
					{
						string strMsg = ErrorInfo("_oTest.HitError in PerfectIt TaskPaneForm");
						// ReSharper disable once SpecifyACultureInStringConversionExplicitly
						logger.LogDebug(strMsg);
						blnErrorHappened = true;
					}

					if (blnErrorHappened)
					{
						// ReSharper disable once SpecifyACultureInStringConversionExplicitly
						if (!ShowErrorFormAndContinue(logger.ToString(), true))
						{
							blnMustClose = true;
							Hide();
							return;
						}
						if (FunctionChooser < 57)
						{
							FunctionChooser += 1;
							PointInFunctionOnScreen = -1;
							RunSelectedTests();
							return;
						}
					}

					// The caches are copied back so the next test starts from what this test
					// added.
					acronymDefinitions = currentTest.arrAcronymDefinitions;
					sentences = currentTest.sentences;
					arrHyphenMatches = currentTest.arrHyphenMatches;

					if (FunctionChooser == 35) strPhrasesInCaps = currentTest.strPhrasesInCaps;

					switch (FunctionChooser)
					{
						case 36:
						case 44:
						case 45:
						case 46:
						case 47:
						case 48:
						case 49:
							gatherInfo.HitError = false;
							gatherInfo.arrExpectedParaTransformedToLocal = currentTest.TransformToLocal(gatherInfo.arrExpectedParaTypes);
							// FilterResults can replace both result arrays through ref. If it
							// reports an error, the form is shown, but processing continues
							// whatever the answer.
							gatherInfo.FilterResults(FunctionChooser, ref currentTest.arrResultsString, ref currentTest.arrResultsCount, maxCount);
							if (gatherInfo.HitError)
							{
								// ReSharper disable once SpecifyACultureInStringConversionExplicitly
								ShowErrorFormAndContinue(logger.ToString(), true);
							}

							break;
					}

					arrCountResults = currentTest.arrResultsCount;
					arrStringResults = currentTest.arrResultsString;

					// If no row has a count above zero in column 0, both result arrays become
					// null. For example, counts 0,0,0 reach i == 2 and are cleared, while 0,3,0
					// breaks at i == 1 and keeps its results. An empty array skips the loop and
					// stays non-null.
					if (arrCountResults != null)
					{
						for (int i = 0; i <= arrCountResults.GetUpperBound(0); i++)
						{
							if (arrCountResults[i, 0] > 0)
							{
								break;
							}
							if (i == arrCountResults.GetUpperBound(0))
							{
								arrCountResults = null;
								arrStringResults = null;
								break;
							}
						}
					}

					else
					{
						arrCountResults = null;
						arrStringResults = null;
					}

					bool isfin = false;

					ResetProgressTracking();

					// Range building runs when count results exist, and always for tests 54 and 7,
					// even with null counts. In the inner check, a null array makes the lifted
					// comparison false, and an empty array fails the > -1 test.
					if (arrCountResults != null || FunctionChooser == 54 || FunctionChooser == 7)
					{
						if (arrCountResults?.GetUpperBound(0) > -1 || FunctionChooser == 54 || FunctionChooser == 7)
						{
							isfin = true;

							var oRange = new Ranges(logger)
								{
									gbLngWordVer = maxCount,
									blnSelectionSearch = blnSelectionSearch,
									docTesting = docTesting,
									FunctionChooser = FunctionChooser,
									WordApp = wordApp,
									blnHitError = false
								};


							oRange.UpdateForm += UpdateProgress;
							oRange.oPrefs = userPreferences;
							oRange.oStyle = styleResults;

							// Quote ranges are copied into the sections before GetRangeArrays
							// reads documentSections.
							CopyQuoteRangesToSections();
							blnErrorHappened = false;

							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

							try
							{
								// GetRangeArrays fills the match and reverse range arrays through
								// ref. It can also replace arrStringResults and arrCountResults,
								// which is why the count array is checked for null again below.
								oRange.GetRangeArrays(gatherInfo.arrExpectedParaTypes,
																			ref arrMainMatches,
																			ref arrReverseRanges,
																			ref arrExtraMainMatches,
																			ref arrExtraReverseRanges,
																			ref arrStringResults,
																			ref arrCountResults,
																			ref arrExtraCountResults,
																			ref arrCountResultsClassic,
																			documentSections,
																			documentName,
																			currentTest, // to allow back door for specialized tests
																			currentTest.RegexPattern,
																			documentPath);

								if (Properties.Settings.Default.MultiDoc)
								{
									for (int i = 0; i < arrCountResults?.GetLength(0); i++)
									{
										// For each result row, the first main and reverse texts
										// come from column 0, and each count is the number of
										// non-null ranges in row i of the matching array.
										var result = new DefinitionTestResult()
										{
											MainTextFound = arrMainMatches?.GetLength(0) > i ? arrMainMatches[i, 0]?.Text : string.Empty,
											ReverseTextFound = arrReverseRanges?.GetLength(0) > i ? arrReverseRanges[i, 0]?.Text : string.Empty,
											MainLocationsCount = arrMainMatches.Slice(i).Count(e => e != null),
											ReverseLocationsCount = arrReverseRanges.Slice(i).Count(e => e != null),
											ExtraMainLocationsCount = arrExtraMainMatches.Slice(i).Count(e => e != null),
											ExtraReverseLocationsCount = arrExtraReverseRanges.Slice(i).Count(e => e != null),
										};

										MultiDocWriter.AddClientTestResult((TestTypes)FunctionChooser, result);
									}
								}
							}

							catch (Exception e)
							{
								string strMsg = ErrorInfo(
									"catch (Exception e) in GetRangeArrays, async, async loop, PointInTime - 'GetRange' - without calling 'TheVolcano'.");
								// ReSharper disable once SpecifyACultureInStringConversionExplicitly
								logger.LogCritical(strMsg, e.Message + e.StackTrace);
								blnErrorHappened = true;
							}

							if (oRange.blnHitError)
							{
								string strMsg = ErrorInfo("_oRange.blnHitError in PerfectIt TaskPaneForm");
								// ReSharper disable once SpecifyACultureInStringConversionExplicitly
								logger.LogDebug(strMsg);
								blnErrorHappened = true;
							}

							// Recovery works the same way as after StartTest, except that the wait
							// form is also hidden before the method stops.
							if (blnErrorHappened)
							{
								// ReSharper disable once SpecifyACultureInStringConversionExplicitly
								if (!ShowErrorFormAndContinue(logger.ToString(), true))
								{
									blnMustClose = true;
									Hide();

									waitForm?.Hide();
									return;
								}
								if (FunctionChooser < 57)
								{
									FunctionChooser += 1;
									PointInFunctionOnScreen = -1;
									RunSelectedTests();
									return;
								}
							}

							if (arrCountResults != null)
							{
								blnErrorHappened = false;
								try
								{
									GetFixArrays();
									// The fix object's preventDuplicates value is added to
									// duplicatePrevention, which accumulates across tests and is
									// later given to test 6.
									if(currentTest.oFix!=null) duplicatePrevention += currentTest.oFix.preventDuplicates;
								}
								catch (Exception e)
								{
									string strMsg = ErrorInfo("catch (Exception e) in FixArray, after OMG");
									// ReSharper disable once SpecifyACultureInStringConversionExplicitly
									logger.LogCritical(strMsg, e.Message + e.StackTrace);
									blnErrorHappened = true;
								}

								if(currentTest.oFix!=null)
								if (currentTest.oFix.blnHitError)
								{
									string strMsg = ErrorInfo("_test.oFix.blnHitError in PerfectIt TaskPaneForm");
									// ReSharper disable once SpecifyACultureInStringConversionExplicitly
									logger.LogDebug(strMsg);
									blnErrorHappened = true;
								}

								if (blnErrorHappened)
								{
									// ReSharper disable once SpecifyACultureInStringConversionExplicitly
									if (!ShowErrorFormAndContinue(logger.ToString(), true))
									{
										blnMustClose = true;
										Hide();
										waitForm?.Hide();
										return;
									}
									if (FunctionChooser < 57)
									{
										FunctionChooser += 1;
										PointInFunctionOnScreen = -1;
										RunSelectedTests();
										return;
									}
								}

								// Each result row gets the test's plural description, with one
								// embedded substring replaced by another.
								descriptionTexts = new string[arrCountResults.GetUpperBound(0) + 1];

								for (int i = 0; i <=descriptionTexts.GetUpperBound(0); i++)
								{
									descriptionTexts[i] = currentTest.TestType.TestDescription.Plural;

									if (!string.IsNullOrEmpty(descriptionTexts[i]))
										descriptionTexts[i] = descriptionTexts[i].Replace(
											EmbeddedStrings.GetString(-1637657848),
											EmbeddedStrings.GetString(-1637675063));
								}
							}

							// The test's count array is reassigned because range building may have
							// replaced or cleared arrCountResults.
							currentTest.arrResultsCount = arrCountResults;

							if(Properties.Settings.Default.MultiDoc)
							{
								// In multi-document Error mode, a test with no results adds "-" to
								// errorSummary. The same mark is added on the no-ranges and
								// not-run paths.
								if (multiDocSettingsModel.TestType == MultiDocTestType.Error)
								{
									if (arrCountResults != null)
									{
										if (arrCountResults.GetUpperBound(0) < 0) errorSummary += "-";
									}
									else errorSummary += "-";
								}
							}
						}

						else if(Properties.Settings.Default.MultiDoc)
						{
							if (multiDocSettingsModel.TestType == MultiDocTestType.Error)
								errorSummary += "-";
						}
					}

					else
					{
						if(Properties.Settings.Default.MultiDoc)
						{
							if (multiDocSettingsModel.TestType == MultiDocTestType.Error)
								errorSummary += "-";
						}
					}

					// New list box property objects are created for the results of this test.
					firstListBoxProperties = new MyListBoxProperties();
					extraListBox = new MyListBoxProperties();
					reverseListBox = new MyListBoxProperties();
					errorsListProps = new MyListBoxProperties();

					// This branch runs when no ranges were built. It pushes the progress display,
					// then picks the error pane title based on the text of the wait form's first
					// control.
					if (!isfin)
					{
						UpdateProgress(0, 0, 0, 40);
						waitForm.Refresh();

						if (waitForm.Controls[0].Text.IndexOf(EmbeddedStrings.GetString(-1637647690)) == -1)
						{
							if (FunctionChooser == 8 ||
								FunctionChooser == 17 ||
								FunctionChooser == 6)
							{
								// For tests 8, 17 and 6, the title depends on whether the style
								// preferences hold at least one find-and-replace entry with a
								// non-empty first column.
								bool localtest = false;
								if (currentTest.oStyle?.FindReplace != null)
								{
									for (int i = 0; i <= currentTest.oStyle.FindReplace.GetUpperBound(0); i++)
									{
										if (!string.IsNullOrEmpty(currentTest.oStyle.FindReplace[i, 0]))
										{
											localtest = true;
											break;
										}
									}
								}
								else
									localtest = false;

								if (localtest)
									GetErrorPane().SetGroupTitle(EmbeddedStrings.GetString(-1637647710));
								else
									GetErrorPane().SetGroupTitle(EmbeddedStrings.GetString(-1637647777));
							}
							else
								GetErrorPane().SetGroupTitle(EmbeddedStrings.GetString(-1637647710));
						}

						else
						{
							GetErrorPane().SetGroupTitle(EmbeddedStrings.GetString(-1637647759));
						}

						// The progress bar value comes from the test, given this index and the
						// selection array.
						int intResult = currentTest.UpdateProgress(FunctionChooser, 0, 0, arrTestsSelected);
						GetCurrentTestInfoPane().ProgressBar.Value = intResult;
						Refresh();
						System.Windows.Forms.Application.DoEvents();

						if (!Properties.Settings.Default.MultiDoc)
						{
							// Only in single-document mode without continueTesting does the method
							// pause for 1000 ms.
							if (!continueTesting) System.Threading.Thread.Sleep(1000);
						}
					}

					// The on-screen point is reset to -1 before the matches for the current point
					// are loaded.
					PointInFunctionOnScreen = -1;
					LoadMatchesForCurrentPoint();
					waitForm.ResetProgress();
					Enabled = true;
					waitForm.AddInstruction(EmbeddedStrings.GetString(-1637660278), string.Empty);
					waitForm.Hide();
					wordApp.ScreenUpdating = true;
				}

				else if (!continueTesting)
				{
					// This branch handles a test that was not run, either unselected or not
					// applicable, when not continuing.
					if(Properties.Settings.Default.MultiDoc)
					{
						if (multiDocSettingsModel.TestType == MultiDocTestType.Error)
							errorSummary += "-";
					}

					// For a test that does not apply, the message is shown and the index jumps
					// past related tests: 44 to 47, 48 to 49 and 50 to 52. The increment below
					// then resumes at 48, 50 or 53. For example, if bullets test 44 does not
					// apply, tests 45 to 47 are skipped.
					if (!isReporting)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

						ResetProgressTracking();
						waitForm.ResetProgress();

						if (!waitForm.Visible)
						{
							Enabled = false;
							waitForm.Show();
						}

						string strMsg = string.Empty;

						if (FunctionChooser == 44)
						{
							FunctionChooser = 47;
							strMsg = EmbeddedStrings.GetString(-1637647768);

							if (multiDocSettingsModel.TestType == MultiDocTestType.Error)
								errorSummary += EmbeddedStrings.GetString(-1637647824);
						}

						else if (FunctionChooser == 48)
						{
							FunctionChooser = 49;
							strMsg = EmbeddedStrings.GetString(-1637647833);

							if (multiDocSettingsModel.TestType == MultiDocTestType.Error)
								errorSummary += "-";
						}

						else if (FunctionChooser == 50)
						{
							FunctionChooser = 52;
							strMsg = EmbeddedStrings.GetString(-1637647922);

							if (multiDocSettingsModel.TestType == MultiDocTestType.Error)
								errorSummary += EmbeddedStrings.GetString(-1637647993);
						}

						GetErrorPane().SetGroupTitle(strMsg);
						waitForm.AddInstruction(strMsg, string.Empty);
						Refresh();

						System.Windows.Forms.Application.DoEvents();

						if (!Properties.Settings.Default.MultiDoc)
						{
							if (!continueTesting) System.Threading.Thread.Sleep(1000);
						}

					}

					// Each skipped index adds one level of recursion before a test actually runs.
					FunctionChooser += 1;
					RunSelectedTests();
					wordApp.ScreenUpdating = true;
				}

				else currentTest = new Test(logger, (TestTypes) FunctionChooser, TestRunTypes.SingleFile, gatherInfo.DocumentText);
			}

			else
			{
				// This completion branch runs once FunctionChooser reaches the upper bound. The
				// point is set to 0, the last results are saved and the screen is built.
				PointInFunctionOnScreen = 0;
				SaveTestResults();

				MakeScreen();
				Refresh();
				ApplyListboxItemHeights();
				UpdateInfoText(EmbeddedStrings.GetString(-1637647992));

				endTime = DateTime.Now;

				additionalTasksListBoxProperties = new MyListBoxProperties();

				var tests = new TestsAvailable();
				var arrsts = tests.AdditionalTaskList(Properties.Settings.Default.Solriza);

				// The list properties hold one row whose columns are the first column of each
				// additional task. Each task is added to the first list box with an amber light.
				additionalTasksListBoxProperties.arrListBoxCurrentText = new string[1, arrsts.GetUpperBound(0) + 1];

				for (int i = 0; i <= arrsts.GetUpperBound(0); i++)
					additionalTasksListBoxProperties.arrListBoxCurrentText[0, i] = arrsts[i, 0];

				for (int i = 0; i <= arrsts.GetUpperBound(0); i++)
				{
					AddOrReplaceListItem(GetTaskListPane().FirstListBox, arrsts[i, 0], TrafficLight.Amber, AddOrReplace.Add,
						additionalTasksListBoxProperties, 0);
				}

				AdditionalTasksListboxVisible();
				waitForm.ResetProgress();

				Enabled = true;
				waitForm.strInstructionText = string.Empty;
				waitForm.Hide();
				wordApp.ScreenUpdating = true;
				GetTaskListPane().FirstListBox.Focus();
			}

			// The default cursor is restored on every path that reaches the end of the method.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
	}
}
