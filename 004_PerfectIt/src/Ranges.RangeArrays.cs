using System;
using System.Text.RegularExpressions;

using Word = Microsoft.Office.Interop.Word;

using Core = TorvoTor.PerfectIt.Core;

namespace IxvoTro
{
    public partial class Ranges
    {
        // finds in Word the places of the groups a test found in the document text
        #region range arrays
        public void GetRangeArrays(int[] arrExpected, ref Word.Range[,] arrMainMatches, ref Word.Range[,] arrReverseRanges,
          ref Word.Range[,] arrExtraMainMatches, ref Word.Range[,] arrExtraReverseRanges, ref string[,] arrStringResults,
          ref int[,] arrCountResults, ref int[,] arrExtraCountResults, ref int[,] arrCountResultsClassic,
          Core.SectionsOfDocument oSections, string strTitle, Core.Test oTest, string strRegexPattern, string documentPath)
        {
            WildcardFR findWild = null;
            if (FunctionChooser == 7)
            {
                // the style sheet's wildcard rows: WildcardFR finds each in Word and keeps its places
                findWild = new WildcardFR(logger) { WordApp = WordApp, docTesting = docTesting, oStyle = oStyle, arrExpected = arrExpected,
                    oPrefs = oPrefs, oSections = oSections, gbLngWordVer = gbLngWordVer, FunctionChooser = FunctionChooser, blnSelectionSearch = blnSelectionSearch };
                findWild.FindMatches(false, false, strTitle);
                if (findWild.arrCountResults != null)
                {
                    arrCountResults = findWild.arrCountResults;
                    arrStringResults = findWild.arrStringResults;
                }
            }

            if (arrCountResults == null)
            {
                // tests 7 and 54 look for their places in Word without text results
                arrCountResults = new int[1, 5];
                arrStringResults = new string[1, 4];
            }
            else if (FunctionChooser == 54 && arrCountResults.GetUpperBound(1) < 4)
            {
                // Fix reads the kind of each comment's fix from column 3: the counts go in five columns, as above
                int[,] arrCounts = new int[arrCountResults.GetUpperBound(0) + 1, 5];
                for (int i = 0; i <= arrCountResults.GetUpperBound(0); i++) for (int j = 0; j <= arrCountResults.GetUpperBound(1); j++) arrCounts[i, j] = arrCountResults[i, j];
                arrCountResults = arrCounts;
            }

            // the table titles (50-52) come one row a paragraph: the rows they flagged are kept, as the pane does for the other tests of paragraphs
            if (FunctionChooser >= 50 && FunctionChooser <= 52) new GatherInfo(logger, docTesting).FilterResults(FunctionChooser, ref arrStringResults, ref arrCountResults, gbLngWordVer);

            int iGroups = arrCountResults.GetUpperBound(0) + 1;
            int iColumns = arrCountResults.GetUpperBound(1) + 1;

            // the counts from the document text are kept; the places found in Word are counted again
            arrCountResultsClassic = (int[,])arrCountResults.Clone();

            // the tests of paragraphs (headings, lists, tables) and the wildcard rows keep their counts: their places are already known
            bool blnParagraphs = FunctionChooser == 36 || (FunctionChooser >= 44 && FunctionChooser <= 52);
            int iWidth = 1;
            for (int i = 0; i < iGroups; i++)
            {
                iWidth = Math.Max(iWidth, arrCountResults[i, 0] + 1);
                if (iColumns > 1) iWidth = Math.Max(iWidth, arrCountResults[i, 1] + 1);
                if (blnParagraphs || findWild != null) continue;
                arrCountResults[i, 0] = 0;
                if (iColumns > 1) arrCountResults[i, 1] = 0;
            }

            arrMainMatches = new Word.Range[iGroups, iWidth];
            arrReverseRanges = new Word.Range[iGroups, iWidth];
            arrExtraMainMatches = new Word.Range[iGroups, iWidth];
            arrExtraReverseRanges = new Word.Range[iGroups, iWidth];
            arrExtraCountResults = new int[iGroups, iColumns];

            Core.SearchFunctions oSearch = new Core.SearchFunctions
            {
                FunctionChooser = FunctionChooser,
                arrStringResults = arrStringResults,
                strBigPattern = strRegexPattern,
                arrMainStringsUCase = new string[iGroups],
                arrReverseStringsUCase = new string[iGroups]
            };
            bool blnReverseExists = oSearch.ReverseExists();
            oSearch.Delimited();
            bool blnSearch = oSearch.GetRegexString();
            // 35's pattern (its main forms, case ignored) finds every case of its phrases: a row's other form is its reverse place
            if (FunctionChooser == 35) oSearch.blnReverseExists = blnReverseExists = true;
            oSearch.SetUpGroupArrays();

            bool blnMatchingCase = oSearch.CaseSensitive();
            bool blnCheckBefore = oSearch.BeforeAndAfter(blnSelectionSearch);

            if (UpdateForm != null) UpdateForm(0, iGroups, 100, 0);

            if (FunctionChooser == 7)
            {
                if (findWild.arrCountResults != null) arrMainMatches = findWild.arrMainMatches;
            }
            else if (blnParagraphs)
            {
                // each row's paragraph, found in order by its text among the paragraphs the test was given
                int iPara = 1;
                for (int i = 0; i < iGroups; i++)
                {
                    for (int p = iPara; p < oTest.arrParagraphStrings.Length && p <= oSections.arrParagraphRanges.GetUpperBound(0); p++)
                    {
                        // the table titles (50-52) come without their paragraph marks
                        if (!string.IsNullOrEmpty(arrStringResults[i, 0]) && oTest.arrParagraphStrings[p]?.TrimEnd('\r', '\a') == arrStringResults[i, 0].TrimEnd('\r', '\a'))
                        {
                            arrMainMatches[i, 0] = docTesting.Range(oSections.arrParagraphRanges[p, 0], oSections.arrParagraphRanges[p, 1] - 1);
                            // and its reverse place, whose fix the pane offers as the other form
                            arrReverseRanges[i, 0] = arrMainMatches[i, 0].Duplicate;
                            iPara = p + 1;
                            break;
                        }
                    }
                }

                // the lists and tables (44-49): Fix reads a row as one list or column (its number in [i, 2]) and its places as the items
                // flagged (main) and the others (reverse), each place only what the fix replaces
                if (FunctionChooser >= 44 && FunctionChooser <= 49)
                {
                    int iLists = 0;
                    int[,] arrCount = new int[iGroups, iColumns];
                    string[,] arrString = new string[iGroups, arrStringResults.GetUpperBound(1) + 1];
                    Word.Range[,] arrMain = new Word.Range[iGroups, iGroups];
                    Word.Range[,] arrReverse = new Word.Range[iGroups, iGroups];
                    for (int i = 0; i < iGroups; i++)
                    {
                        if (arrCountResultsClassic[i, 0] == 0) continue; // a paragraph in no list
                        int w = 0;
                        while (w < iLists && arrCount[w, 2] != arrCountResultsClassic[i, 0]) w++;
                        if (w == iLists) arrCount[iLists++, 2] = arrCountResultsClassic[i, 0];
                        if (arrCountResultsClassic[i, 1] == arrCountResultsClassic[i, 2]) arrReverse[w, arrCount[w, 1]++] = ListItemPlace(arrMainMatches[i, 0]);
                        else
                        {
                            // the row's text is its first flagged item's
                            if (arrCount[w, 0] == 0) for (int j = 0; j <= arrStringResults.GetUpperBound(1); j++) arrString[w, j] = arrStringResults[i, j];
                            arrMain[w, arrCount[w, 0]++] = ListItemPlace(arrMainMatches[i, 0]);
                        }
                    }
                    arrCountResults = arrCount;
                    // the test's texts stay the pane's, as its counts are handed back to it: the summary and the log read both
                    arrStringResults = oTest.arrResultsString = arrString;
                    arrMainMatches = arrMain;
                    arrReverseRanges = arrReverse;
                    arrExtraMainMatches = new Word.Range[iGroups, iGroups];
                    arrExtraReverseRanges = new Word.Range[iGroups, iGroups];
                }
            }
            else if (blnSearch)
            {
                Regex basesearch = blnMatchingCase ? new Regex(oSearch.strBigPattern) : new Regex(oSearch.strBigPattern, RegexOptions.IgnoreCase);

                foreach (Word.Range wrdStory in docTesting.StoryRanges)
                {
                    bool blnRunNext = false;
                    switch (wrdStory.StoryType)
                    {
                        case Word.WdStoryType.wdMainTextStory:
                            blnRunNext = true;
                            break;
                        case Word.WdStoryType.wdFootnotesStory:
                            blnRunNext = !oStyle.TextSectionPreferences.IgnoreFootnotes;
                            break;
                    }

                    if (blnRunNext)
                    {
                        Word.Range rng = wrdStory.Duplicate;
                        string strStoryText = rng.Text;
                        MatchCollection oMatches = basesearch.Matches(string.IsNullOrEmpty(strStoryText) ? string.Empty : strStoryText);

                        this.SearchRange(rng, blnMatchingCase, blnCheckBefore, oSearch, oMatches, oSearch.blnAllowApostropheOrS, oSections, strTitle,
                            ref arrStringResults, ref arrCountResults, ref arrExtraCountResults,
                            ref arrMainMatches, ref arrReverseRanges, ref arrExtraMainMatches, ref arrExtraReverseRanges,
                            arrExpected, basesearch, strTitle);
                    }
                }
            }

            // the abbreviations' definitions, on both sides of their rows as Fix and the pane read them: used before its definition (25), the
            // uses are listed, then the definition (the row's reverse place); defined but not used (31), a definition alone is its reverse place too
            for (int i = 0; (FunctionChooser == 25 || FunctionChooser == 31) && i < iGroups; i++)
            {
                if (FunctionChooser == 31 && arrCountResults[i, 0] > 0 && arrCountResults[i, 1] == 0)
                {
                    arrReverseRanges[i, 0] = arrMainMatches[i, 0].Duplicate;
                    arrCountResults[i, 1] = 1;
                }
                if (FunctionChooser != 25 || arrCountResults[i, 1] == 0 || arrCountResults[i, 0] == 0 || arrCountResults[i, 0] >= iWidth) continue;
                Word.Range rgDefinition = arrReverseRanges[i, 0].Duplicate;
                rgDefinition.MoveEnd(Word.WdUnits.wdCharacter, rgDefinition.Text.TrimEnd().Length - rgDefinition.Text.Length);
                arrMainMatches[i, arrCountResults[i, 0]++] = rgDefinition;
            }

            // an abbreviation's full stop that also ends its sentence (21) stays the sentence's: the place stops before it, and Fix gives
            // the other form without the place's full stops
            for (int i = 0; FunctionChooser == 21 && i < iGroups; i++)
                for (int j = 0; j < iWidth; j++)
                    foreach (Word.Range rgPlace in new[] { arrMainMatches[i, j], arrReverseRanges[i, j] })
                        if (rgPlace != null && rgPlace.Text.EndsWith(".")
                            && Regex.IsMatch(docTesting.Range(rgPlace.End, Math.Min(rgPlace.End + 3, docTesting.Content.End)).Text + "\r", @"^([\r\a]|\s+\p{Lu})"))
                            rgPlace.MoveEnd(Word.WdUnits.wdCharacter, -1);

            // a number range of the style points (14) is found whole, as the search drops a hyphen that begins a place and turns down a place
            // after a digit; its place is then its dash, which Fix replaces
            for (int i = 0; FunctionChooser == 14 && i < iGroups; i++)
                for (int j = 0; j < iWidth && arrCountResults[i, 2] == (int)Core.PerfectItTests.StyleObject.StyleType.ConvertHyphenToEnDash; j++)
                    if (arrMainMatches[i, j] != null)
                    {
                        arrMainMatches[i, j].MoveStart(Word.WdUnits.wdCharacter, arrMainMatches[i, j].Text.IndexOfAny(new[] { '-', '–' }));
                        arrMainMatches[i, j].End = arrMainMatches[i, j].Start + 1;
                    }

            // close up the groups that found no place in Word
            int iCountMatches = 0;
            this.SlideArraysAlong(ref arrCountResults, ref arrStringResults, ref arrExtraCountResults, ref iCountMatches,
                ref arrMainMatches, ref arrReverseRanges, ref arrExtraMainMatches, ref arrExtraReverseRanges, blnReverseExists, oSearch);
            // and the rows the groups slid from hold no places of their own (the last would repeat the group slid into its place)
            foreach (Word.Range[,] arrPlaces in new[] { arrMainMatches, arrReverseRanges, arrExtraMainMatches, arrExtraReverseRanges })
                for (int i = arrCountResults.GetLength(0); arrPlaces != null && i < arrPlaces.GetLength(0); i++)
                    for (int j = 0; j < arrPlaces.GetLength(1); j++) arrPlaces[i, j] = null;
        }

        // the place of a list item or table cell that its fix replaces: the cell (49), the first letter (46, 47), else the closing punctuation,
        // or the last word where there is none
        private Word.Range ListItemPlace(Word.Range rngItem)
        {
            if (rngItem == null || FunctionChooser == 49) return rngItem;
            string strItem = rngItem.Text.TrimEnd('\r', '\a', ' ');
            if (strItem.Length == 0) return rngItem;
            if (FunctionChooser == 46 || FunctionChooser == 47) return docTesting.Range(rngItem.Start, rngItem.Start + 1);

            int iPlace = strItem.Length, iCode = new Core.TextAdjuster(strItem).GetGatherPunctuationCode();
            // a closing "and" or "or" is the item's punctuation too: its word, taken with the space and any mark before it ("; and", ",and")
            if (char.IsLetterOrDigit(strItem[iPlace - 1])) iPlace = iCode == (int)Core.FinalPunctuation.NoPunctuation ? strItem.LastIndexOf(' ') + 1 : Regex.Match(strItem, @"\w+$").Index;
            if (iCode != (int)Core.FinalPunctuation.NoPunctuation) while (iPlace > 0 && !char.IsLetterOrDigit(strItem[iPlace - 1])) iPlace--;
            return docTesting.Range(rngItem.Start + iPlace, rngItem.Start + strItem.Length);
        }
        #endregion
    }
}
