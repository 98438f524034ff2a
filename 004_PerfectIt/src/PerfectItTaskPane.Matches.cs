/*
 * Runs the task pane's match lists and the steps around them. Each of the four list boxes (main,
 * reverse, extra main, extra reverse) is indexed by PointInFunctionOnScreen, which picks the row
 * in the shared match arrays, and by the list box's SelectedIndex. Selecting an entry selects its
 * stored Word range. RefreshListBoxState then turns the first, second and third buttons on or off
 * from the entry's status text and from the check number held in FunctionChooser. Other methods
 * move between checks and build the document text from bookmarks, and they also switch revisions
 * mode, build the abbreviation regex and map keyboard keys to button clicks.
 */
#region
using System;
using System.Drawing;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations;
using TorvoTor.PerfectIt.Core.Preferences;
using IxvoTro.Properties;
using Resources = IxvoTro.Properties.Resources;

#endregion

namespace IxvoTro
{
	/// <summary>The perfect it task pane.</summary>
	public partial class PerfectItTaskPane : ObroVik.WD.OBDELIXWordTaskPane, ITaskPane
	{
		/// <summary>
		/// First calls TestBespoke in Solriza edit mode. If that succeeds, the current style name
		/// is added to the current style and the user is told. Otherwise it calls TestBespoke again
		/// in Default mode, and on success stores an entry picked from the bespoke option list of
		/// PunctuationSigns. Whichever path runs, the three menu items are disabled at the end.
		/// </summary>
		private void ApplyBespokeStyle(object sender, EventArgs e)
		{
			currentTest.editMode = Test.EditorMode.Solriza;
			if (currentTest.TestBespoke(Settings.Default.Solriza))
			{
				switch (FunctionChooser)
				{
					case 12:
						// Only check 12 takes its default name from functionLabels, at the row for
						// the current position. Every other check keeps whatever defaultStyleName
						// already holds.
						defaultStyleName = functionLabels[PointInFunctionOnScreen, 0];
						break;
				}
				styleDefinitions.AddItem(FunctionChooser, styleDefinitions.CurrentStyle, defaultStyleName, currentStyleName, string.Empty, string.Empty, string.Empty);
				ShowMessageBox("The following term was successfully added to the " + documentName + " PerfectIt style:\n" + currentStyleName + "\n\nAll such terms already in your document will remain highlighted as per the current setting (see In Style in the PerfectIt ribbon menu).", string.Empty, false);
			}
			else
			{
				currentTest.editMode = Test.EditorMode.Default;
				if (currentTest.TestBespoke(Settings.Default.Solriza))
				{
					var boolean = 1;
					var p = new PunctuationSigns();
					var lists = p.BespokeOptions(FunctionChooser, 0);
					switch (FunctionChooser)
					{
						case 13:
						case 19:
						case 46:
						case 47:
							break;
						case 44:
						case 45:
							for (var i = 0; i <= lists.GetUpperBound(0); i++)
							{
								if(!string.IsNullOrEmpty(lists[i]))
								{
									// Only the option is lowercased, so currentStyleName must
									// already be lowercase for a match to be found.
									if (lists[i].ToLower() == currentStyleName)
									{
										boolean = i;
										break;
									}
								}
							}
							break;
					}
					styleDefinitions.AddItem(FunctionChooser, styleDefinitions.CurrentStyle, string.Empty, string.Empty, string.Empty, bespokeStyleDescription, lists[boolean]);
				}
			}
            // These items are disabled even when neither TestBespoke call succeeded.
            firstMenuItem.Enabled = false;
            ignoreAllMenuItem.Enabled = false;
            fixMenuItem2.Enabled = false;
		}

		/// <summary>
		/// The selected index of FourthListBox is the column in arrMainMatches, and
		/// PointInFunctionOnScreen is the row. A null entry leaves the document selection where it
		/// was, but the button state and display are still refreshed.
		/// </summary>
		private void SelectMainMatch()
		{
			if (arrMainMatches[PointInFunctionOnScreen, GetTaskListPane().FourthListBox.SelectedIndex] != null)
			{
				arrMainMatches[PointInFunctionOnScreen, GetTaskListPane().FourthListBox.SelectedIndex].Select();
			}
			RefreshListBoxState(currentTest);
			UpdateTaskPaneDisplay();
		}

		/// <summary>
		/// Expects a range at the selected index. A null entry, or SelectedIndex -1, throws to the
		/// caller; the click handlers pass that to HandleError.
		/// </summary>
		private void SelectReverseMatch()
		{
			arrReverseRanges[PointInFunctionOnScreen, GetTaskListPane().FifthListBox.SelectedIndex].Select();
			RefreshListBoxState(currentTest);
			UpdateTaskPaneDisplay();
		}

		/// <summary>
		/// The extra-list variants refresh the button state only and do not call
		/// UpdateTaskPaneDisplay.
		/// </summary>
		private void SelectExtraMainMatch()
		{
			arrExtraMainMatches[PointInFunctionOnScreen, GetTaskListPane().ThirdListBox.SelectedIndex].Select();
			RefreshListBoxState(currentTest);
		}

		private void SelectExtraReverseMatch()
		{
			arrExtraReverseRanges[PointInFunctionOnScreen, GetTaskListPane().SecondListBox.SelectedIndex].Select();
			RefreshListBoxState(currentTest);
		}

		/// <summary>
		/// GetTopListbox returns the list box now on top and fills the arrays passed by ref; those
		/// arrays are later handed on to RefreshListboxTexts. Every entry's status text is scanned
		/// to decide ThirdButton. The selected entry's status, plus check-specific rules, then
		/// decide FirstButton and SecondButton. The steps end by refreshing the item texts and the
		/// header count.
		/// </summary>
		private void RefreshListBoxState(Test e)
		{
			var newString = new Word.Range[1, 1];
			var values = new string[1, 1];
			var arrs = new string[1, 1];
			var list = new MyListBoxProperties();
			var sel = GetTopListbox(ref newString, ref values, ref arrs, ref list);
			
			var fileWasChanged = false;
			if (e != null && e.ActivateFixAll() && list.arrListBoxCurrentText != null)
			{
				for (var i = 0; i < sel.Items.Count; i++)
				{
					var s = list.arrListBoxCurrentText[PointInFunctionOnScreen, i];
					if (s == Resources.confirmedString 
						|| s == Resources.fixedString 
						|| s == Resources.confirmedAndChangedString 
						|| s == Resources.listFixedCorrectString)
					{

					}
					else
					{
						GetTaskListPane().ThirdButton.Enabled = true;
						fileWasChanged = true;
						break;
					}
				}
			}
			if (!fileWasChanged)
			{
				GetTaskListPane().ThirdButton.Enabled = false;
			}

			var pointOfSelectedIndex = sel.SelectedIndex;
			// With nothing selected, the first entry's status decides the buttons.
			if(pointOfSelectedIndex == -1)pointOfSelectedIndex = 0;
	
			// Check 57 skips all per-entry button logic. Only the text refresh and the count
			// update run.
			if (FunctionChooser != 57)
			{
				if (FunctionChooser != 54 &&
					FunctionChooser != 52 &&
					FunctionChooser != 17 &&
					FunctionChooser != 38 &&
					FunctionChooser != 37)
				{

				string type = list.arrListBoxCurrentText[PointInFunctionOnScreen, pointOfSelectedIndex];
				// A confirmed entry can only be undone: SecondButton is on and FirstButton is off.
				if (type == Resources.confirmedString)
					{
						GetTaskListPane().SecondButton.Enabled = true;
						GetTaskListPane().FirstButton.Enabled = false;
						GetTaskListPane().SecondButton.Focus();
					}
					else
				if (type == Resources.fixedString || type == Resources.confirmedAndChangedString || type == Resources.listFixedCorrectString)
					{
						GetTaskListPane().SecondButton.Enabled = false;
						GetTaskListPane().FirstButton.Enabled = false;
						GetErrorPane().ClosePopUp();
					}
				else
				{
						var breakLog = false;
					if (FunctionChooser == 7)
					{
							// For check 7, an empty second result string means there is nothing to
							// fix, so all three buttons are disabled.
							if (string.IsNullOrEmpty(arrStringResults[PointInFunctionOnScreen, 1]))
						{
							breakLog = true;
							GetTaskListPane().SecondButton.Enabled = false;
							GetTaskListPane().ThirdButton.Enabled = false;
							GetTaskListPane().FirstButton.Enabled = false;
							GetErrorPane().ClosePopUp();
						}
					}
					else if(FunctionChooser == 33)
					{
						// For check 33, fixing is allowed only when the match text has at least
						// two characters. It must also start with endAndStartBracket and end with
						// closeBracket, and the last occurrence of spellerEmptyString must be at
						// index 0. Any other text leaves all three buttons off.
						var toReplace = false;
						if (arrMainMatches[PointInFunctionOnScreen, pointOfSelectedIndex] != null)
						{
								if (!string.IsNullOrEmpty(arrMainMatches[PointInFunctionOnScreen, pointOfSelectedIndex].Text))
							{
									if (arrMainMatches[PointInFunctionOnScreen, pointOfSelectedIndex].Text.Length > 1)
								{
										if (arrMainMatches[PointInFunctionOnScreen, pointOfSelectedIndex].Text.Substring(0, 2) == Resources.endAndStartBracket)
									{
											if (arrMainMatches[PointInFunctionOnScreen, pointOfSelectedIndex].Text.Substring(
												arrMainMatches[PointInFunctionOnScreen, pointOfSelectedIndex].Text.Length -  1, 1)
												== Resources.closeBracket)
										{
												if (arrMainMatches[PointInFunctionOnScreen, pointOfSelectedIndex].Text.LastIndexOf(Resources.spellerEmptyString) == 0)
												toReplace = true;
										}
									}
								}
							}
						}
						if (toReplace)
						{
							GetTaskListPane().FirstButton.Enabled = true;
							GetTaskListPane().SecondButton.Enabled = false;
							GetTaskListPane().ThirdButton.Enabled = false;
						}
						else
						{
							GetTaskListPane().FirstButton.Enabled = false;
							GetTaskListPane().SecondButton.Enabled = false;
							GetTaskListPane().ThirdButton.Enabled = false;
							breakLog = true;
						}
					}
					else if (pointOfSelectedIndex == 0)
					{
							// Checks 27 and 31 never get buttons for their first entry.
							if (FunctionChooser == 27 ||
							FunctionChooser == 31)
						{
							breakLog = true;
							GetTaskListPane().SecondButton.Enabled = false;
							GetTaskListPane().FirstButton.Enabled = false;
							GetTaskListPane().ThirdButton.Enabled = false;
							GetErrorPane().ClosePopUp();
						}
						else if (FunctionChooser == 20)
						{
								if (arrCountResults[PointInFunctionOnScreen, 4] == 6) //continuity break
							{
								breakLog = true;
								GetTaskListPane().SecondButton.Enabled = false;
								GetTaskListPane().FirstButton.Enabled = false;
								GetTaskListPane().ThirdButton.Enabled = false;
								GetErrorPane().ClosePopUp();
								}
							}
						}
						if (!breakLog)
					{
						GetTaskListPane().SecondButton.Enabled = false;
						GetTaskListPane().FirstButton.Enabled = true;
						GetTaskListPane().FirstButton.Focus();
					}
				}
				}
				// The non-short-circuit | tests every comparison. Check 41 appears here but not in
				// the list at 142, so it first goes through the status branch above and then has
				// FirstButton and SecondButton switched off here.
				if (FunctionChooser == 54 | FunctionChooser == 52 | FunctionChooser == 17 | FunctionChooser == 38 | FunctionChooser == 37 | FunctionChooser == 41)
				{
					GetTaskListPane().SecondButton.Enabled = false;
					GetTaskListPane().FirstButton.Enabled = false;
					GetErrorPane().ClosePopUp();
				}
			}
			// While changes are being applied, the item texts are not refreshed. The count update
			// still runs.
			if (!isApplyingChanges) RefreshListboxTexts(sel, arrs, newString, list);

			UpdateMatchCount(sel);
		}

		/// <param name="e"></param>
		/// <param name="m"></param>
		private void HandleReverseListboxClick(object e, EventArgs m)
		{
			// Acts only when FifthListBox is the list on top. It sets view mode 4 before selecting
			// the range. Any exception goes to HandleError with true.
			try
			{
				if (GetTaskListPane().IsItTopListbox(GetTaskListPane().FifthListBox))
				{
					currentViewMode = 4;
					SelectReverseMatch();
				}
				else
				{
				}
			}
			catch (Exception ex1)
			{
				HandleError(ex1, e, true);
			}
		}

		/// <param name="e"></param>
		/// <param name="m"></param>
		private void HandleExtraReverseListboxClick(object e, EventArgs m)
		{
			// Same pattern for SecondListBox: view mode 4, then the extra reverse range is
			// selected.
			try
			{
				if (GetTaskListPane().IsItTopListbox(GetTaskListPane().SecondListBox))
				{
					currentViewMode = 4;
					SelectExtraReverseMatch();
				}
			}
			catch (Exception ex)
			{
				HandleError(ex, e, true);
			}
		}

		/// <param name="e"></param>
		/// <param name="m"></param>
		private void HandleExtraMainListboxClick(object e, EventArgs m)
		{
			// Same pattern for ThirdListBox: view mode 4, then the extra main range is selected.
			try
			{
				if (GetTaskListPane().IsItTopListbox(GetTaskListPane().ThirdListBox))
				{
					currentViewMode = 4;
					SelectExtraMainMatch();
				}
			}
			catch (Exception ex1)
			{
				HandleError(ex1, e, true);
			}
		}

		/// <summary>
		/// Picks one list from the radio buttons and the tip check boxes. Upper with the first tip
		/// unchecked shows the main list, and upper with it checked shows the extra main list.
		/// Lower with the second tip unchecked shows the reverse list, and lower with it checked
		/// shows the extra reverse list. The tip check box and label for the active side are then
		/// set, and the tip pane is shown only when its label has text.
		/// </summary>
		private void UpdateMatchListboxes()
		{
			var panel1ToolTip = true;
			if (GetFixPane().upperRadioButton.Checked && !GetStyleTipPane().FirstTipCheckBox.Checked)
			{
				MainMatchListboxVisible();
				// In the main branch, SelectMainMatch runs only if an entry was already selected.
				// The other branches always call their select method after defaulting the index to
				// 0.
				if (GetTaskListPane().FourthListBox.SelectedIndex == -1)
				{
					GetTaskListPane().FourthListBox.SelectedIndex = 0;
				}
				else SelectMainMatch();
			}
			else
			if (GetFixPane().upperRadioButton.Checked && GetStyleTipPane().FirstTipCheckBox.Checked)
			{
				ExtraMainMatchListboxVisible();
				if (GetTaskListPane().ThirdListBox.SelectedIndex == -1)
				{
					GetTaskListPane().ThirdListBox.SelectedIndex = 0;
				}
				SelectExtraMainMatch();
			}
			else
				if (GetFixPane().lowerRadioButton.Checked && !GetStyleTipPane().SecondTipCheckBox.Checked)
			{
				// The non-short-circuit | still reads as: not check 23, or the first tip box is
				// unchecked. For check 23 with that box checked, no list is shown and
				// panel1ToolTip stays true.
				if (!(FunctionChooser == 23) |
					(FunctionChooser == 23 && !GetStyleTipPane().FirstTipCheckBox.Checked))
				{
					ReverseMatchListboxVisible();
					panel1ToolTip = false;
					if (GetTaskListPane().FifthListBox.SelectedIndex == -1)
					{
						GetTaskListPane().FifthListBox.SelectedIndex = 0;
					}
					SelectReverseMatch();
				}
			}
			else
				if (GetFixPane().lowerRadioButton.Checked && GetStyleTipPane().SecondTipCheckBox.Checked)
			{
				ExtraReverseMatchListboxVisible();
				panel1ToolTip = false;
				if (GetTaskListPane().SecondListBox.SelectedIndex == -1)
				{
					GetTaskListPane().SecondListBox.SelectedIndex = 0;
				}
				SelectExtraReverseMatch();
			}
			if (panel1ToolTip)
			{
				GetStyleTipPane().FirstTipCheckBox.BringToFront();
				// The first tip box is offered only when the extra main list has items.
				if (GetTaskListPane().ThirdListBox.Items.Count > 0)
				{
					GetStyleTipPane().TipLabel.Text = currentTest.DescriptionForBonusLocations();
					GetStyleTipPane().FirstTipCheckBox.Show();
					GetStyleTipPane().SecondTipCheckBox.Hide();
				}
				else
				{
					// The label is cleared only if it still holds the bonus-locations text, so
					// text set elsewhere is kept.
					if (GetStyleTipPane().TipLabel.Text == currentTest.DescriptionForBonusLocations()) GetStyleTipPane().TipLabel.Text = String.Empty;
					GetStyleTipPane().FirstTipCheckBox.Hide();
					GetStyleTipPane().SecondTipCheckBox.Hide();
				}
			}
			else
			{
				GetStyleTipPane().SecondTipCheckBox.BringToFront();
				GetStyleTipPane().FirstTipCheckBox.BringToFront();
				if (GetTaskListPane().SecondListBox.Items.Count > 0)
				{
					GetStyleTipPane().TipLabel.Text = currentTest.DescriptionForBonusLocations();
					GetStyleTipPane().SecondTipCheckBox.Show();
					GetStyleTipPane().FirstTipCheckBox.Hide();
				}
				else
				{
					if (GetStyleTipPane().TipLabel.Text == currentTest.DescriptionForBonusLocations()) GetStyleTipPane().TipLabel.Text = String.Empty;
					GetStyleTipPane().SecondTipCheckBox.Hide();
					GetStyleTipPane().FirstTipCheckBox.Hide();
				}
			}
			// The tip pane's visibility follows whether the label ended up with any text.
			if (!string.IsNullOrEmpty(GetStyleTipPane().TipLabel.Text))GetStyleTipPane().Visible = true;
				else GetStyleTipPane().Visible = false;
		}

		/// <summary>
		/// Resets the position to -1 and increments FunctionChooser before calling
		/// RunSelectedTests. On failure the catch logs the error and, while the check number is
		/// below 57, moves on again. If RunSelectedTests is what threw, the number has then risen
		/// twice since entry.
		/// </summary>
		private void MoveToNextFunction(object e, EventArgs m)
		{
			try
			{
				RefreshListBoxState(currentTest);
				PointInFunctionOnScreen = -1;
				FunctionChooser++;
				RunSelectedTests();
			}
			catch (Exception ex)
			{
				HandleError(ex, e, true);
				if (FunctionChooser < 57)
				{
					FunctionChooser++;
					PointInFunctionOnScreen = -1;
					RunSelectedTests();
				}
			}
		}

		/// <summary>
		/// Reruns the current check. FunctionChooser is not changed unless an exception leads to
		/// the catch, which advances as MoveToNextFunction does.
		/// </summary>
		private void ResetToNextFunction(object e, EventArgs m)
		{
			try
			{
				RefreshListBoxState(currentTest);
				switch (FunctionChooser)
				{
					case 23:
					case 25:
					case 27:
					case 29:
					case 31:
						// An empty list and a 1x1 array are exactly the states that make
						// GenerateAbbreviationTable rebuild both caches for the acronym checks.
						acronymList = String.Empty;
						acronymDefinitions = new string[1, 1];
						break;
				}
				PointInFunctionOnScreen = -1;
				// Gives 59 fresh false flags, so every check counts as not completed.
				functionCompleted = new bool[59];
				RunSelectedTests();
			}
			catch (Exception ex)
			{
				HandleError(ex, e, true);
				if (FunctionChooser < 57)
				{
					FunctionChooser++;
					PointInFunctionOnScreen = -1;
					RunSelectedTests();
				}
			}
		}

		/// <summary>
		/// FunctionChooser 0 means no check has started, so the whole initialisation runs. Any
		/// other value clears the completion flags and resets the screen.
		/// </summary>
		private void StartOrAdvanceCheck(object e, EventArgs m)
		{
			try
			{
				if (FunctionChooser == 0)
				{
					continueTesting = false;
					InitialisePerfectIt();
				}
				else
				{
					functionCompleted = new bool[59];
					ResetScreen();
				}
			}
			catch (Exception ex1)
			{
				HandleError(ex1, e, false);
			}
		}

		/// <summary>
		/// Copies the Start and End offsets of each skipped quote range into an n x 2 int array. A
		/// null entry leaves its row as 0, 0.
		/// </summary>
		private void CopyQuoteRangesToSections()
		{
			if (gatherInfo.arrQuoteRangesToSkip != null)
			{
				documentSections.arrQuoteRanges = new int[gatherInfo.arrQuoteRangesToSkip.GetUpperBound(0) + 1,2];

				for (var i = 0; i <= gatherInfo.arrQuoteRangesToSkip.GetUpperBound(0); i++)
				{
					if (gatherInfo.arrQuoteRangesToSkip[i] != null)
					{
						documentSections.arrQuoteRanges[i, 0] = gatherInfo.arrQuoteRangesToSkip[i].Start;
						documentSections.arrQuoteRanges[i, 1] = gatherInfo.arrQuoteRangesToSkip[i].End;
					}
				}
			}
		}

		/// <summary>
		/// Builds arrBookmarkRanges from numbered start and end bookmarks, and then loads the text
		/// to test into documentPath and normalizedDocText. In changes-only mode the array size is
		/// first raised to the largest number found after the start key.
		/// </summary>
		private void LoadBookmarkAndDocumentText()
		{
			var bookmarkStart = 0;
			var bookmarkEnd = 0;

			var bookmarkCount = docTesting.Bookmarks.Count;
			if (blnChangesOnly)
			{
				if (bookmarkCount > 0)
				{
					foreach (Word.Bookmark word in docTesting.Bookmarks)
					{
						try
						{
							// Names are uppercased before they are compared with the keys.
							var str = word.Name.ToUpper();
							var strLen = str.Length;
							var intTest = 0;
							if (strLen > 6)
							{
								if (str.Substring(0, 6) == Resources.bookmarkKey)
								{
									// For a name made of bookmarkKey followed by 12, the suffix is
									// "12". If that is numeric, intTest is 12, and bookmarkCount
									// becomes 12 if it was smaller.
									var bookmarkNumber = str.Substring(6, strLen - 6);
									var rAmt = new TextAdjuster(bookmarkNumber);
	
									if (rAmt.IsNumeric())
									{
										intTest = Convert.ToInt32(bookmarkNumber);
									}
									if (intTest > bookmarkCount) bookmarkCount = intTest;
								}
							}
						}
						catch
						{
						}
					}
				}
			}
			if (bookmarkCount > 0 || (documentSections != null && documentSections.arrBookmarkRanges != null))
			{
				if (documentSections == null) documentSections = new SectionsOfDocument();
				// The row index is the bookmark's number. Numbers above the array's upper bound
				// are skipped by the checks at 564 and 567.
				documentSections.arrBookmarkRanges = new int[bookmarkCount, 2];
				var bookmarkcount = 0;
				var bln2 = false;
				foreach (Word.Bookmark word in docTesting.Bookmarks)
				{
					try
					{
						var str = word.Name.ToUpper();
						var len = str.Length;
						var intText = 0;
						if (len >= 6 && str.Substring(0, 6) == Resources.bookmarkKey)
						{
							bookmarkStart = word.Start;
							// A start of 0 is moved to 1 because 0 means "no start" in the checks
							// at 563 and 578.
							if (bookmarkStart == 0) bookmarkStart = 1;

							if (len > 6) intText = 6;
						}
						else if (len >= 4 && str.Substring(0, 4) == Resources.bookmarkKey2)
						{
							bookmarkEnd = word.End;
							if (len > 4) intText = 4;
						}
						if (intText > 0)
						{
							string bookmarkNumber = str.Substring(intText, len - intText);
							var rAmt = new TextAdjuster(bookmarkNumber);

							if (rAmt.IsNumeric())
							{
								bookmarkcount = Convert.ToInt32(bookmarkNumber);
							}
						}
						else bookmarkcount = 0;
							if (bookmarkStart > 0)
							if (!(bookmarkcount > documentSections.arrBookmarkRanges.GetUpperBound(0)))
								documentSections.arrBookmarkRanges[bookmarkcount, 0] = bookmarkStart;
							if (bookmarkEnd > 0)
							if (!(bookmarkcount > documentSections.arrBookmarkRanges.GetUpperBound(0)))
								documentSections.arrBookmarkRanges[bookmarkcount, 1] = bookmarkEnd;
						bookmarkStart = 0;
						bookmarkEnd = 0;
					}
					catch (Exception)
					{
					}
				}
				// Clears a row that has a start but no end, and a row that has an end but no
				// start. bln2 records whether any complete pair survives.
				for (var i = 0; i <= documentSections.arrBookmarkRanges.GetUpperBound(0); i++)
				{
					if (documentSections.arrBookmarkRanges[i, 0] > 0)
					{
						if (documentSections.arrBookmarkRanges[i, 1] == 0)
						{
							documentSections.arrBookmarkRanges[i, 0] = 0;
						}
						else bln2 = true;
					}
					else if (documentSections.arrBookmarkRanges[i, 1] > 0) documentSections.arrBookmarkRanges[i, 1] = 0;
				}
				if (!bln2) documentSections.arrBookmarkRanges = null;
			}
			// When not dirty, the text is reread from docRange. Soft returns are replaced only in
			// normalizedDocText, and footnote and endnote text is appended to both strings unless
			// IgnoreFootnotes is set. When dirty, only documentPath is reread and
			// normalizedDocText keeps its old value.
			if (!isDirty)
			{
				if (bookmarkStart > 0 && bookmarkEnd > 0)
				{
					docRange.SetRange(bookmarkStart, bookmarkEnd);
					documentPath = docRange.Text;
					normalizedDocText = documentPath.Replace(Resources.softReturnKey, Resources.resourceString);
				}
				else
				{
					// Without a bookmark pair, the whole document content from offset 0 is used.
					docRange.SetRange(0,docTesting.Content.End);
					documentPath = docRange.Text;
					normalizedDocText = documentPath.Replace(Resources.softReturnKey, Resources.resourceString);
				}
				if (!styleResults.TextSectionPreferences.IgnoreFootnotes)
				{
					if (gatherInfo != null)
					{
						if (!String.IsNullOrEmpty(gatherInfo.footAndEndnoteText))
						{
							documentPath += gatherInfo.footAndEndnoteText;
							normalizedDocText += gatherInfo.footAndEndnoteText;
						}
					}
				}
			}
			else documentPath = docRange.Text;
		}

		/// <summary>
		/// Sets blnSelectionSearch from RevMode. Always turns it on. WhenRevisionsPresent turns it
		/// on if the range has revisions or tracking is on, and otherwise keeps the earlier value.
		/// Prompt turns it off and may ask the user. When the mode is on, revisions and rulers are
		/// hidden. When the mode is switched off after being on, they are restored.
		/// </summary>
		private void PrepareRevisionsMode()
		{
			var wasSelectionSearch = false;
			if (blnSelectionSearch)
			{
				wasSelectionSearch = true;
			}
			if (userPreferences.RevMode == UserPreferences.RevisionsMode.Always) blnSelectionSearch = true;
			else if (userPreferences.RevMode == UserPreferences.RevisionsMode.WhenRevisionsPresent)
			{
				if (docRange.Revisions.Count > 0 || docTesting.TrackRevisions) blnSelectionSearch = true;
			}
			else if (userPreferences.RevMode == UserPreferences.RevisionsMode.Prompt)
			{
				blnSelectionSearch = false;
				// Prompt asks only when there are more than five revisions, or tracking is on, and
				// revisions are shown. Choosing OK saves WhenRevisionsPresent as the preference.
				if (docRange.Revisions.Count > 5 || docTesting.TrackRevisions)
				{
					if (docTesting.ShowRevisions)
					{
						using (var confirmBox = new ConfirmBox(false, EmbeddedStrings.GetString(-1637644049) + documentName + EmbeddedStrings.GetString(-1637644192), false, EmbeddedStrings.GetString(-1637668681), true, EmbeddedStrings.GetString(-1637650783), string.Empty))
						{
							confirmBox.StartPosition = FormStartPosition.CenterParent;
							if (confirmBox.ShowDialog() == DialogResult.OK)
							{
								userPreferences.RevMode = UserPreferences.RevisionsMode.WhenRevisionsPresent;
								userPreferences.Write();
								blnSelectionSearch = true;
							}
						}
					}
				}
			}
			if (blnSelectionSearch)
			{
				if (!wasSelectionSearch)
				{
					// The original display state is saved only when the mode first switches on.
					// Otherwise a later run would save the state this method has already hidden.
					userPreferences.StartedWithRevisions = docTesting.ShowRevisions;
					userPreferences.StartedWithRulers = wordApp.ActiveWindow.DisplayRulers;
				}
				if (userPreferences.RevMode == UserPreferences.RevisionsMode.Always || userPreferences.StartedWithRevisions)
				{
					if (userPreferences.RevisionsModeWarning)
					{
						using (var warningBox = new ConfirmBox(true, EmbeddedStrings.GetString(-1637644276) + documentName + EmbeddedStrings.GetString(-1637644240) + documentName + EmbeddedStrings.GetString(-1637644306), false, EmbeddedStrings.GetString(-1637668681), false, string.Empty, string.Empty))
						{
							warningBox.StartPosition = FormStartPosition.CenterParent;
							if (warningBox.ShowDialog() == DialogResult.OK)
							{
								// Ticking the box stops the warning from being shown in later
								// runs.
								userPreferences.RevisionsModeWarning = !warningBox.StopShowingCheckbox;
								userPreferences.Write();
							}
						}
					}
					blnSelectionSearch = true;
					docTesting.ShowRevisions = false;
					wordApp.ActiveWindow.DisplayRulers = false;
				}
			}
			else if (wasSelectionSearch)
			{
				using (new Msgbox(EmbeddedStrings.GetString(-1637644403) + documentName, string.Empty, false))
				{
				}
				// Restores revisions and rulers only if they were on when the mode started.
				if (userPreferences.StartedWithRevisions) docTesting.ShowRevisions = true;
				if (userPreferences.StartedWithRulers) wordApp.ActiveWindow.DisplayRulers = true;
			}
		}

		public string GenerateAbbreviationTable()
		{
			// Builds the regex pattern of defined abbreviations with the
			// AbbreviationsShouldBeDefined test. The style results for check 29 come from the
			// database and are shared by the helper and the test. Any exception shows a message
			// and returns the pattern as it stood, which is empty unless it was already set.
			Cursor.Current = Cursors.WaitCursor;
			var pattern = String.Empty;
			try
			{
				var test = new Test(logger, TestTypes.AbbreviationsShouldBeDefined, TestRunTypes.SingleFile, documentPath);
				var sr = new StyleResults();
				styleDefinitions.UpdateStyleDefinitionsFromDatabase(ref styleDefinitions, ref sr);

				sr.BespokeExists = styleDefinitions.BespokeExists(29);
				sr.Exclude = styleDefinitions.strExclude;
				styleDefinitions.FillPreferences(ref styleDefinitions, ref sr, 29);
				test.oStyle = sr;

				var counts = new int[2, 2];
				var strResults = new string[1, 1];

				var a = new AbbreviationsBase(TestTypes.None);
				((PerfectItTest)a).InputText = documentPath;
				// The regex runs over the text with soft returns replaced when that text exists,
				// and over the raw text otherwise.
				if (!String.IsNullOrEmpty(normalizedDocText)) a.docTextForRegex = normalizedDocText;
				else a.docTextForRegex = documentPath;
				a.blnHitError = false;
				a.oStyle = test.oStyle;
				// The acronym list is cached across calls and is rebuilt only when empty, as it is
				// after ResetToNextFunction clears it.
				if (String.IsNullOrEmpty(acronymList))
				{
					var b = a.GetInitialList(ref strResults, ref counts, (int)TestTypes.AbbreviationsShouldBeDefined);
					acronymList = a.ListOfAllAcronyms;
				}
				// Both null and a 1x1 array (Length 1) count as not built, so either one makes
				// AcronymsSentenceMethod run.
				if (acronymDefinitions == null)
				{
					var st = a.AcronymsSentenceMethod();
					acronymDefinitions = a.arrAcronymMatches;
				}
				else if (acronymDefinitions.Length == 1)
				{
					var st = a.AcronymsSentenceMethod();
					acronymDefinitions = a.arrAcronymMatches;
				}
				test.ListOfAllAcronyms = acronymList;
				test.arrAcronymDefinitions = acronymDefinitions;
				test.sentences = sentences;
				// gatherInfo must be set here. Otherwise the catch below runs.
				test.arrExpectedParagraphs = gatherInfo.arrExpectedParaTypes;
				test.arrStrFirstWordsSplit = gatherInfo.arrStrFirstWordsSplit;
				test.StartTest();
				// The test's definitions and sentences are written back so the next call can reuse
				// them.
				acronymDefinitions = test.arrAcronymDefinitions;
				sentences = test.sentences;
				waitForm.ResetProgress();
				Enabled = true;
				waitForm.Hide();
				if (!String.IsNullOrEmpty(test.RegexPattern))
				{
					pattern = test.RegexPattern;
					// With Solriza set, changeAndCorrectKey is swapped for changeAbbrevKey in the
					// returned pattern.
					if (Settings.Default.Solriza) pattern = pattern.Replace(Resources.changeAndCorrectKey, Resources.changeAbbrevKey);
				}
				Cursor.Current = Cursors.Default;
			}
			catch (Exception)
			{
				ShowMessageBox("Please check the Regex is valid", String.Empty, false);
				waitForm.Hide();
			}
			return pattern;
		}

		/// <summary>
		/// With 3 items the header is "3" followed by moreMatchInThisListPos. With 1 item it is
		/// matchInThisListPos alone. With 0 items the header is left unchanged.
		/// </summary>
		private void UpdateMatchCount(ListBox sel)
		{
			var intListbox1Count = sel.Items.Count;
			if (intListbox1Count > 0)
			{
                if (intListbox1Count > 1) GetTaskListPane().HeaderLabel.Text = Convert.ToString(intListbox1Count) + Resources.moreMatchInThisListPos;
                else GetTaskListPane().HeaderLabel.Text = Resources.matchInThisListPos;
            }
		}

		private void ShowFunctionProgress()
		{
			// The position is shown 1-based against the row count of arrCountResults.
			// PointInFunctionOnScreen 2 with 5 rows gives "3", the separator, "5", then
			// closeBracket.
			GetErrorPane().SetGroupTitle(Resources.statusTestText
			                                   + Convert.ToString(PointInFunctionOnScreen + 1)
			                                   + Resources.statusTestSeparator
			                                   + Convert.ToString(arrCountResults.GetUpperBound(0) + 1) + Resources.closeBracket);
		}

		private void ApplyListboxItemHeights()
		{
			// Rows are 20 pixels scaled to the current DPI.
			GetTaskListPane().FourthListBox.ItemHeight = Utils.ScaleInt(20);
			GetTaskListPane().FifthListBox.ItemHeight = Utils.ScaleInt(20);
			GetTaskListPane().ThirdListBox.ItemHeight = Utils.ScaleInt(20);
			GetTaskListPane().SecondListBox.ItemHeight = Utils.ScaleInt(20);
			GetTaskListPane().FourthListBox.ItemHeight = Utils.ScaleInt(20);
		}

		private Image GetTrafficLightIcon(int btnNumber)
		{
			// Picks a bitmap by DPI band: up to 96, 120 to 143, 144 to 191, and 192 or more.
			// Within each band, btnNumber 0 to 2 chooses the image. Any other btnNumber, or a DPI
			// from 97 to 119, returns null.
			var dpi = Utils.DPI;
			if (dpi > 96)
			{
				if (dpi >= 192)
				{
					switch (btnNumber)
					{
						case 0:
							return ResourceImages.GetBitmap18();
						case 1:
							return ResourceImages.GetBitmap14();
						case 2:
							return ResourceImages.GetBitmap22();
					}
				}
				else if (dpi >= 144)
				{
					switch (btnNumber)
					{
						case 0:
							return ResourceImages.GetBitmap17();
						case 1:
							return ResourceImages.GetBitmap13();
						case 2:
							return ResourceImages.GetBitmap21();
					}
				}
				else if (dpi >= 120)
				{
					switch (btnNumber)
					{
						case 0:
							return ResourceImages.GetBitmap16();
						case 1:
							return ResourceImages.GetBitmap12();
						case 2:
							return ResourceImages.GetBitmap20();
					}
				}

			}
			else
			{
				switch (btnNumber)
				{
					case 0:
						return ResourceImages.GetBitmap15();
					case 1:
						return ResourceImages.GetBitmap11();
					case 2:
						return ResourceImages.GetBitmap19();
				}
			}
			return null;
		}

		/// <param name="e"></param>
		/// <param name="txt"></param>
		/// <param name="result"></param>
		/// <param name="flag"></param>
		/// <param name="myListBoxPoly2"></param>
		/// <param name="index"></param>
		private void AddOrReplaceListItem(ListBox e, string txt, TrafficLight result, AddOrReplace flag,
			MyListBoxProperties myListBoxPoly2, int index)
		{
			// Green maps to thirdImage, Amber to secondImage and Red to firstImage. Any other
			// light gives no image.
			Image t = null;
			if (result == TrafficLight.Green) t = thirdImage;
			else if (result == TrafficLight.Amber) t = secondImage;
			else if (result == TrafficLight.Red) t = firstImage;

			var firstPart = string.Empty;
			var secondPart = string.Empty;
			var thirdPart = string.Empty;

			// Empty or null text becomes spellerEmptyString. The text is then split on '|'.
			// "a|b|c" gives prefix a, title b and suffix c, and text without '|' is a prefix
			// alone. Any other part count, such as "a|b", uses the whole text with prevLineKey
			// removed as the prefix.
			if (String.IsNullOrEmpty(txt)) txt = Resources.spellerEmptyString;
			var arrString = txt.Split('|');
			if (arrString.GetUpperBound(0) == 0) firstPart = arrString[0];
			else if (arrString.GetUpperBound(0) == 2)
			{
				firstPart = arrString[0];
				secondPart = arrString[1];
				thirdPart = arrString[2];
			}
			else firstPart = txt.Replace(Resources.prevLineKey, String.Empty);

				if (flag == AddOrReplace.Add)
			{
				e.Items.Add(new ImageEntry(firstPart, t, secondPart, thirdPart));
			}
			else if (flag == AddOrReplace.Replace)
			{
				// Replace updates the existing entry in place. It stores the joined parts in
				// arrListBoxCurrentText, which RefreshListBoxState compares with the status
				// strings.
				var item = e.Items[index] as ImageEntry;
				if (item != null)
				{
					item.Prefix = firstPart;
					item.Picture = t;
					item.Title = secondPart;
					item.Suffix = thirdPart;
				}
				myListBoxPoly2.arrListBoxCurrentText[PointInFunctionOnScreen, index] = firstPart + secondPart + thirdPart;
				e.Refresh();
			}
		}

		public static Control FindFocusedControl(Control control)
		{
			// The argument is not used. The native focus handle from GetFocus is mapped to its
			// managed control, which is null if no managed control owns it.
			return FromChildHandle(WinAPI.GetFocus());
		}

		/// <summary>The key down message.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		/// <returns>The System.Boolean.</returns>
		public bool KeyDownMessage(object sender, ObroVik.MSO.OBDELIXKeyDownEventArgs e)
		{
			// Maps shortcut keys to button clicks and list moves, and returns true when the key is
			// handled. Left and Right are consumed without any action. Any unlisted key returns
			// false and turns keyboard mode off.
			var run = true;
			Control focusedControl;
			switch (e.VirtualKey)
			{
                case (int)Keys.N:
                    GetErrorPane().NextButton.PerformClick();
                    break;
                case (int)Keys.T:
					// T switches between the main and reverse lists only when both radio buttons
					// are visible. It selects the first entry of the other list before checking
					// its radio button.
					if (GetFixPane().upperRadioButton.Visible && GetFixPane().lowerRadioButton.Visible)
					{
						if (GetFixPane().upperRadioButton.Checked)
						{
							GetTaskListPane().FifthListBox.SelectedIndex = 0;
							SelectReverseMatch();
							GetFixPane().lowerRadioButton.Checked = true;
						}
						else
						{
							GetTaskListPane().FourthListBox.SelectedIndex = 0;
							SelectMainMatch();
							GetFixPane().upperRadioButton.Checked = true;
						}
						UpdateMatchListboxes();
					} 
					break;
				case (int)Keys.B:
					GetErrorPane().ClearButton.PerformClick();
					break;
				case (int)Keys.G:
					GetTaskListPane().FirstHiddenButton.PerformClick();
					break;
				case (int)Keys.X:
					GetAdditionalInfoPane().ExpandButton.PerformClick();
					break;
				case (int)Keys.H:
					ShowHelpTopic();
					break;
				case (int)Keys.F1:
					ShowHelpTopic();
					break;
				case (int)Keys.J:
					MoveToNextFunction(sender, e);
					break;
				case (int)Keys.F:
					GetTaskListPane().FirstButton.PerformClick();
					break;
				case (int)Keys.S:
					GetStartButtonsPane().btnSkip.PerformClick();
					break;
				case (int)Keys.A:
					GetTaskListPane().ThirdButton.PerformClick();
					break;
				case (int)Keys.U:
					GetTaskListPane().SecondButton.PerformClick();
					break;
				case (int)Keys.Tab:
					{
						// Moves focus to the next control that is visible, enabled and a tab stop,
						// passing over upperRadioButton. When no such control follows, or the
						// search throws, focus falls back to FirstButton, then the skip button,
						// then FirstHiddenButton, whichever is visible first.
						focusedControl = FindFocusedControl(this);
						var nextControl = GetNextControl(focusedControl, true);
						if (nextControl == null)
						{
							if (GetTaskListPane().FirstButton.Visible) nextControl = GetTaskListPane().FirstButton;
							else if (GetStartButtonsPane().btnSkip.Visible) nextControl = GetStartButtonsPane().btnSkip;
							else if (GetTaskListPane().FirstHiddenButton.Visible) nextControl = GetTaskListPane().FirstHiddenButton;
						}
						else
						{
							try
							{
								while (
									nextControl.TabStop == false || nextControl.Visible == false || nextControl.Enabled == false ||
									nextControl == GetFixPane().upperRadioButton)
								{
									nextControl = GetNextControl(nextControl, true);
									if (nextControl == null)
									{
										if (GetTaskListPane().FirstButton.Visible) nextControl = GetTaskListPane().FirstButton;
										else if (GetStartButtonsPane().Visible) nextControl = GetStartButtonsPane().btnSkip;
										else if (GetTaskListPane().FirstHiddenButton.Visible) nextControl = GetTaskListPane().FirstHiddenButton;
										break;
									}
								}
							}
							catch (Exception)
							{
								if (GetTaskListPane().FirstButton.Visible) nextControl = GetTaskListPane().FirstButton;
								else if (GetStartButtonsPane().btnSkip.Visible) nextControl = GetStartButtonsPane().btnSkip;
								else if (GetTaskListPane().FirstHiddenButton.Visible) nextControl = GetTaskListPane().FirstHiddenButton;
							}
						}
						if (nextControl != null) nextControl.Focus();
						break;
					}
				case (int)Keys.Enter:
				case (int)Keys.Space:
					// Enter and Space click the button that has focus. Focus on any other control
					// does nothing.
					focusedControl = FindFocusedControl(this);
					if (focusedControl == GetTaskListPane().FirstButton)
					{
						GetTaskListPane().FirstButton.PerformClick();
					}
					else if (focusedControl == GetTaskListPane().SecondButton)
					{
						GetTaskListPane().SecondButton.PerformClick();
					}
					else if (focusedControl == GetTaskListPane().ThirdButton)
					{
						GetTaskListPane().ThirdButton.PerformClick();
					}
					else if (focusedControl == GetErrorPane().ClearButton)
					{
						GetErrorPane().ClearButton.PerformClick();
					}
					else if (focusedControl == GetErrorPane().NextButton)
					{
						GetErrorPane().NextButton.PerformClick();
					}
					else if (focusedControl == GetAdditionalInfoPane().ExpandButton)
					{
						GetAdditionalInfoPane().ExpandButton.PerformClick();
					}
					else if (focusedControl == GetTaskListPane().FirstHiddenButton)
					{
						GetTaskListPane().FirstHiddenButton.PerformClick();
					}
					else if (focusedControl == GetTaskListPane().ThirdHiddenButton)
					{
						GetTaskListPane().ThirdHiddenButton.PerformClick();
					}
					else if (focusedControl == GetTaskListPane().SecondHiddenButton)
					{
						GetTaskListPane().SecondHiddenButton.PerformClick();
					}
					else if (focusedControl == GetStartButtonsPane().btnSkip)
					{
						GetStartButtonsPane().btnSkip.PerformClick();
					}
					else if (focusedControl == GetTaskListPane().FourthButton)
                    {
                        GetTaskListPane().FourthButton.PerformClick();
                    }
					else if (focusedControl == GetTaskListPane().FifthButton)
					{
						GetTaskListPane().FifthButton.PerformClick();
					}
					break;
                case (int)Keys.Right:
                case (int)Keys.Left:
                    break;
				case (int)Keys.Down:
				case (int)Keys.Up:
					var newstring = new Word.Range[1, 1];
					var values = new string[1, 1];
					var arrs = new string[1, 1];
					var list = new MyListBoxProperties();
					// Up and Down move within the list on top. The first press with nothing
					// selected only selects index 0. At the first or last entry, the press in that
					// direction is ignored.
					var sel = GetTopListbox(ref newstring, ref values, ref arrs, ref list);

					if (sel == GetTaskListPane().FourthListBox)
					{
						if (GetTaskListPane().FourthListBox.SelectedIndex == -1) GetTaskListPane().FourthListBox.SelectedIndex = 0;
						else
						if ((GetTaskListPane().FourthListBox.SelectedIndex == GetTaskListPane().FourthListBox.Items.Count - 1 && e.VirtualKey == (int)Keys.Down)
							|| (GetTaskListPane().FourthListBox.SelectedIndex == 0 && e.VirtualKey == (int)Keys.Up))
						{

						}
						else
						if (e.VirtualKey == (int)Keys.Down)
						{
							GetTaskListPane().FourthListBox.SelectedIndex = GetTaskListPane().FourthListBox.SelectedIndex + 1;
							SelectMainMatch();
						}
						else if (e.VirtualKey == (int)Keys.Up)
						{
							GetTaskListPane().FourthListBox.SelectedIndex = GetTaskListPane().FourthListBox.SelectedIndex - 1;
							SelectMainMatch();
						}
					}
					else if (sel == GetTaskListPane().FifthListBox)
					{
						if (GetTaskListPane().FifthListBox.SelectedIndex == -1) GetTaskListPane().FifthListBox.SelectedIndex = 0;
						else
						if ((GetTaskListPane().FifthListBox.SelectedIndex == GetTaskListPane().FifthListBox.Items.Count - 1 && e.VirtualKey == (int)Keys.Down)
						    || (GetTaskListPane().FifthListBox.SelectedIndex == 0 && e.VirtualKey == (int)Keys.Up))
						{

						}
						else
						if (e.VirtualKey == (int)Keys.Down)
						{
							GetTaskListPane().FifthListBox.SelectedIndex = GetTaskListPane().FifthListBox.SelectedIndex + 1;
							SelectReverseMatch();
						}
						else if (e.VirtualKey == (int)Keys.Up)
						{
							GetTaskListPane().FifthListBox.SelectedIndex = GetTaskListPane().FifthListBox.SelectedIndex - 1;
							SelectReverseMatch();
						}
					}
					else if (sel == GetTaskListPane().FourthListBox)
					{
						if (GetTaskListPane().FourthListBox.SelectedIndex == -1) GetTaskListPane().FourthListBox.SelectedIndex = 0;
						else
						if ((GetTaskListPane().FourthListBox.SelectedIndex == GetTaskListPane().FourthListBox.Items.Count - 1 && e.VirtualKey == (int)Keys.Down)
							|| (GetTaskListPane().FourthListBox.SelectedIndex == 0 && e.VirtualKey == (int)Keys.Up))
						{
						}
						else
						if (e.VirtualKey == (int)Keys.Down)
						{
							GetTaskListPane().FourthListBox.SelectedIndex = GetTaskListPane().FourthListBox.SelectedIndex + 1;
						}
						else if (e.VirtualKey == (int)Keys.Up)
						{
							GetTaskListPane().FourthListBox.SelectedIndex = GetTaskListPane().FourthListBox.SelectedIndex - 1;
						}
					}

					break;
				default:
                    run = false;
                    blnKeyBoardMode = false;
                    SetKeyboardMode(false);
					break;

			}
			return run;
		}

		internal void SetKeyboardMode(bool publicMode)
		{
			// The second indicator shows whether keyboard mode is on.
			blnKeyBoardMode = publicMode;
			GetIndicatorsPane().SetSecondIndicatorVisible(publicMode);
		}

		internal void SetChangesOnlyMode(bool publicMode)
		{
			// Changes-only mode can turn on only when Settings.Default.Solriza is set. The first
			// indicator mirrors the resulting flag, which LoadBookmarkAndDocumentText reads.
			if (publicMode && Settings.Default.Solriza)
			{
				blnChangesOnly = true;
				GetIndicatorsPane().SetFirstIndicatorVisible(true);
			}
			else
			{
				blnChangesOnly = false;
				GetIndicatorsPane().SetFirstIndicatorVisible(false);
			}
		}
	}
}
