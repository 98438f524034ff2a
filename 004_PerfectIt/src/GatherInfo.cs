using System;
using System.Text;

using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Gather;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro
{
    /// <summary>
    /// Reads the document in Word and builds what the tests take: the document text and, paragraph by
    /// paragraph (from 1), the text, the expected type, the first words and the word counts, and for
    /// the tests of lists, headings and tables the formatting, table and border details.
    /// </summary>
    public class GatherInfo
    {
        private readonly ILoggerService logger;
        private readonly Word.Document docTesting;

        public bool HitError;
        public Test objTest;
        public StyleResults oStyle;

        public string DocumentText;
        public string footAndEndnoteText;
        public string DelimitedTextOfRefs;
        public Word.Range[] arrQuoteRangesToSkip;
        public int[,] arrParagraphRanges;

        public int[] arrExpectedParaTypes;
        public int[] arrExpectedParaTransformedToLocal;
        public string[] arrParagraphStrings;
        public string[] arrHeaderParagraphStrings;
        public string[] arrStrFirstWordsSplit;
        public string[] arrStrUcaseFirstWordsSplit;
        public int[] arrWordsInEachParaFromSplit;

        // headings and table cells
        public bool[] arrOutsideBorder;
        public string[] arrStringFontName;
        public int[] arrHeaderNumbers;
        public int[,] arrTableNoAndHeading;

        // lists
        public int[] arrLngParaStops;
        public int[] arrLngParaTableCell;
        public bool[] arrBlnBoldBullet;
        public int[] arrParaPunctuationCode;
        public int[] arrLngTypeOfCharacter;

        // tables
        public int[] arrIntRangeCountWords;
        public bool[] arrBlnNumeric;
        public int[] arrColumnNumber;
        public int[] arrRowNumber;
        public int[] arrPlaceInTable;
        public int intNumberOfTablesInDoc;
        public bool[] arrBlnColouredCell;
        public bool[] arrBorderColour;
        public int[] arrLngInABorder;
        public int[] arrLngRangeEnd;
        public int[] arrTrackGraphics;

        private Word.Range[] arrParagraphs;

        public GatherInfo(ILoggerService logger, Word.Document docTesting)
        {
            this.logger = logger;
            this.docTesting = docTesting;
        }

        #region Document strings
        /// <summary>
        /// The text of the document and of each paragraph, with its type, first word and word count.
        /// </summary>
        public void getDocumentStrings()
        {
            try
            {
                DocumentText = docTesting.Content.Text;

                // a dummy entry before the first paragraph and after the last, as the tests read them
                int intCount = docTesting.Paragraphs.Count;
                arrParagraphs = new Word.Range[intCount + 2];
                arrParagraphStrings = new string[intCount + 2];
                arrExpectedParaTypes = new int[intCount + 2];
                arrParagraphRanges = new int[intCount + 2, 2];
                arrLngRangeEnd = new int[intCount + 2];
                arrParagraphStrings[0] = string.Empty;
                arrParagraphStrings[intCount + 1] = string.Empty;

                var quoteRanges = new System.Collections.Generic.List<Word.Range>();

                int i = 0;
                foreach (Word.Paragraph oPara in docTesting.Paragraphs)
                {
                    i++;
                    Word.Range rng = oPara.Range;
                    string strText = rng.Text ?? string.Empty;
                    arrParagraphStrings[i] = strText;
                    strText = strText.TrimEnd('\r', '\a', '\n');

                    arrParagraphs[i] = rng;
                    arrParagraphRanges[i, 0] = rng.Start;
                    arrParagraphRanges[i, 1] = rng.End;
                    arrLngRangeEnd[i] = rng.End;
                    arrExpectedParaTypes[i] = ExpectedType(rng, strText);

                    if (StyleName(rng).IndexOf("Quote", StringComparison.OrdinalIgnoreCase) > -1) quoteRanges.Add(rng.Duplicate);
                }

                // the text between the quotation marks that the style sheet leaves out (StyleResults.GetQuoteMarks)
                for (int k = 0; oStyle != null && oStyle.OpenQuoteSymbol != null && k < oStyle.OpenQuoteSymbol.Length; k++)
                {
                    string strClose = System.Text.RegularExpressions.Regex.Escape(oStyle.CloseQuoteSymbol.Substring(k, 1));
                    foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(DocumentText, System.Text.RegularExpressions.Regex.Escape(oStyle.OpenQuoteSymbol.Substring(k, 1)) + "[^\r" + strClose + "]*" + strClose))
                        quoteRanges.Add(docTesting.Range(m.Index, m.Index + m.Length));
                }

                arrQuoteRangesToSkip = quoteRanges.Count > 0 ? quoteRanges.ToArray() : null;

                // first words and word counts as the engine takes them from the text
                GatherFromString oGather = new GatherFromString(DocumentText);
                oGather.arrDocumentParas = arrParagraphStrings;
                oGather.arrExpectedPara = arrExpectedParaTypes;
                oGather.arrStrFirstWordsSplit = new string[intCount + 2];
                oGather.arrCountWordsPerPara = new int[intCount + 2];
                for (int j = 1; j <= intCount; j++) oGather.GetFirstWords(j);

                arrStrFirstWordsSplit = oGather.arrStrFirstWordsSplit;
                arrWordsInEachParaFromSplit = oGather.arrCountWordsPerPara;
                arrStrUcaseFirstWordsSplit = new string[intCount + 2];
                for (int j = 0; j <= intCount; j++)
                {
                    // the first word as it stands (the comments check looks for its "["), in capitals
                    if (!string.IsNullOrEmpty(arrStrFirstWordsSplit[j])) arrStrUcaseFirstWordsSplit[j] = new TextAdjuster(arrParagraphStrings[j]).CleanUpParaText().Split(' ')[0].ToUpper();
                }

                // the text of the reference list, kept to take it out of the text of the tests
                oGather.arrSignsOfReference = new int[intCount + 2];
                oGather.MakeDocArryToRemoveReferencesList();
                oGather.RemoveRefsFromText();
                DelimitedTextOfRefs = oGather.DelimitedTextToRemove;

                // footnotes and endnotes
                StringBuilder sbNotes = new StringBuilder();
                foreach (Word.Range wrdStory in docTesting.StoryRanges)
                {
                    if (wrdStory.StoryType == Word.WdStoryType.wdFootnotesStory || wrdStory.StoryType == Word.WdStoryType.wdEndnotesStory)
                    {
                        if (!string.IsNullOrEmpty(wrdStory.Text)) sbNotes.Append("\r" + wrdStory.Text);
                    }
                }
                footAndEndnoteText = sbNotes.ToString();
            }
            catch (Exception e)
            {
                HitError = true;
                logger.LogCritical("GatherInfo.getDocumentStrings", e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// The type the tests expect of a paragraph (ParagraphTypes).
        /// </summary>
        private int ExpectedType(Word.Range rng, string strText)
        {
            string strTrimmed = strText.Trim();
            bool blnInTable = rng.Tables.Count > 0;
            Word.WdListType listType = rng.ListFormat.ListType;
            bool blnList = listType != Word.WdListType.wdListNoNumbering;

            if (blnInTable)
            {
                if (strTrimmed.Length == 0) return ParagraphTypes.intExpectedBlankInTable;
                if (blnList) return ParagraphTypes.intExpectedBulletInTable;
                if (new TextAdjuster(strTrimmed.Replace(",", string.Empty).Replace("%", string.Empty)).IsNumeric()) return ParagraphTypes.intExpectedNumberInTable;
                return ParagraphTypes.intExpectedParaInTable;
            }

            if (strTrimmed.Length == 0) return ParagraphTypes.intExpectedBlankPara;

            string strStyle = StyleName(rng);
            if (strStyle.StartsWith("TOC", StringComparison.OrdinalIgnoreCase) || RangeHasToc(rng, 0, 0, 0, 0)) return ParagraphTypes.intExpectedTableOfContents;

            if (blnList)
            {
                if (listType == Word.WdListType.wdListBullet || listType == Word.WdListType.wdListPictureBullet) return ParagraphTypes.intExpectedBullet;
                return ParagraphTypes.intExpectedNumberedList;
            }

            string strLower = strTrimmed.TrimEnd(':').ToLower();
            if (strLower == "references" || strLower == "bibliography" || strLower == "works cited") return ParagraphTypes.intExpectedReferencesHeader;
            if (strLower == "abbreviations" || strLower == "glossary" || strLower == "acronyms" || strLower == "list of abbreviations") return ParagraphTypes.intExpectedTableOfAcronymsHeader;
            if (strLower == "contents" || strLower == "table of contents") return ParagraphTypes.intExpectedTOCHeader;

            if (System.Text.RegularExpressions.Regex.IsMatch(strTrimmed, @"^(Figure|Fig\.|Table|Chart|Exhibit)\s+[0-9IVX]+", System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                && strTrimmed.Length < 200)
                return ParagraphTypes.intExpectedFigureHeader;

            if (strStyle.StartsWith("Heading", StringComparison.OrdinalIgnoreCase) || strStyle == "Title" || strStyle == "Subtitle")
                return ParagraphTypes.intExpectedUnknown;

            // a short line without end punctuation reads as a heading
            string strLast = strTrimmed.Substring(strTrimmed.Length - 1);
            if (".?!:;\"”’)".IndexOf(strLast, StringComparison.Ordinal) == -1 && strTrimmed.Split(' ').Length <= 12)
                return ParagraphTypes.intExpectedUnknown;

            return ParagraphTypes.intExpectedParagraph;
        }

        private static string StyleName(Word.Range rng)
        {
            try
            {
                return rng.Style is Word.Style oStyle ? oStyle.NameLocal ?? string.Empty : Convert.ToString(rng.Style) ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        private static int HeadingLevel(Word.Range rng)
        {
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(StyleName(rng), @"^Heading\s*(\d)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return m.Success ? Convert.ToInt32(m.Groups[1].Value) : 0;
        }

        private void MakeSureOfStrings()
        {
            if (arrParagraphs == null || arrExpectedParaTypes == null) getDocumentStrings();
        }
        #endregion

        #region Headings
        /// <summary>
        /// The texts of the headings (36) or of the table cells (49), with their font, heading level,
        /// table number and row, and whether they are outside a bordered table.
        /// </summary>
        public void getDocumentInfoCheckHeadingCaps(int FunctionChooser, string strPhrasesInCaps, int maxCount)
        {
            try
            {
                MakeSureOfStrings();
                int intCount = arrParagraphs.GetUpperBound(0);
                arrHeaderParagraphStrings = new string[intCount + 1];
                arrOutsideBorder = new bool[intCount + 1];
                arrStringFontName = new string[intCount + 1];
                arrHeaderNumbers = new int[intCount + 1];
                arrTableNoAndHeading = new int[intCount + 1, 2];

                for (int i = 1; i < intCount; i++)
                {
                    Word.Range rng = arrParagraphs[i];
                    bool blnInTable = rng.Tables.Count > 0;
                    bool blnWanted;

                    if (FunctionChooser == 49)
                        blnWanted = blnInTable;
                    else
                        blnWanted = !blnInTable && ((ParagraphTypes.ExpectedType)arrExpectedParaTypes[i]).IsHeader()
                                    && arrExpectedParaTypes[i] != ParagraphTypes.intExpectedBlankPara
                                    && arrExpectedParaTypes[i] != ParagraphTypes.intExpectedTableOfContents;

                    if (blnWanted) arrHeaderParagraphStrings[i] = arrParagraphStrings[i].TrimEnd('\r', '\a', '\n');

                    arrStringFontName[i] = rng.Font.Name;
                    arrHeaderNumbers[i] = HeadingLevel(rng);

                    if (blnInTable)
                    {
                        arrTableNoAndHeading[i, 0] = TableNumber(rng);
                        Word.Cells oCells = rng.Cells;
                        if (oCells.Count > 0) arrTableNoAndHeading[i, 1] = oCells.Item(1).RowIndex;
                    }
                    // a cell is inside its table, with or without borders drawn; outside the tables, a paragraph without a border round it
                    else arrOutsideBorder[i] = rng.Borders.OutsideLineStyle == Word.WdLineStyle.wdLineStyleNone;
                }
            }
            catch (Exception e)
            {
                HitError = true;
                logger.LogCritical("GatherInfo.getDocumentInfoCheckHeadingCaps", e.Message + e.StackTrace);
            }
        }
        #endregion

        #region Lists
        /// <summary>
        /// For each list paragraph: its indent, its table cell, whether its first word is bold,
        /// the code of its final punctuation and the kind of its bullet or number.
        /// </summary>
        public void getDocumentInfoBullets(int FunctionChooser)
        {
            try
            {
                MakeSureOfStrings();
                int intCount = arrParagraphs.GetUpperBound(0);
                arrLngParaStops = new int[intCount + 1];
                arrLngParaTableCell = new int[intCount + 1];
                arrBlnBoldBullet = new bool[intCount + 1];
                arrParaPunctuationCode = new int[intCount + 1];
                arrLngTypeOfCharacter = new int[intCount + 1];

                for (int i = 1; i < intCount; i++)
                {
                    Word.Range rng = arrParagraphs[i];
                    Word.ListFormat oList = rng.ListFormat;

                    if (oList.ListType != Word.WdListType.wdListNoNumbering)
                    {
                        // Word indents each list level by half an inch
                        arrLngParaStops[i] = oList.ListLevelNumber * 36;
                        arrLngTypeOfCharacter[i] = ListCharacterType(oList.ListString);
                    }

                    if (rng.Tables.Count > 0)
                    {
                        Word.Cells oCells = rng.Cells;
                        arrLngParaTableCell[i] = TableNumber(rng) * 1000 + (oCells.Count > 0 ? oCells.Item(1).RowIndex * 50 + oCells.Item(1).ColumnIndex : 0);
                    }

                    if (!string.IsNullOrEmpty(arrParagraphStrings[i]))
                    {
                        Word.Words oWords = rng.Words;
                        if (oWords.Count > 0)
                        {
                            int intBold = oWords.First.Font.Bold;
                            arrBlnBoldBullet[i] = intBold == -1 || intBold == 1;
                        }

                        arrParaPunctuationCode[i] = new TextAdjuster(arrParagraphStrings[i].TrimEnd('\r', '\a').TrimEnd()).GetGatherPunctuationCode();
                    }
                }
            }
            catch (Exception e)
            {
                HitError = true;
                logger.LogCritical("GatherInfo.getDocumentInfoBullets", e.Message + e.StackTrace);
            }
        }

        private static int ListCharacterType(string strListString)
        {
            if (string.IsNullOrEmpty(strListString)) return 0;
            char c = strListString[0];
            if (char.IsDigit(c)) return 1;
            if (char.IsLower(c)) return 2;
            if (char.IsUpper(c)) return 3;
            return c;
        }
        #endregion

        #region Tables
        /// <summary>
        /// For each paragraph in a table: its words, whether it is a number, its row, column and table.
        /// </summary>
        public void getDocumentInfoTables(int FunctionChooser)
        {
            try
            {
                MakeSureOfStrings();
                int intCount = arrParagraphs.GetUpperBound(0);
                arrIntRangeCountWords = new int[intCount + 1];
                arrBlnNumeric = new bool[intCount + 1];
                arrColumnNumber = new int[intCount + 1];
                arrRowNumber = new int[intCount + 1];
                arrPlaceInTable = new int[intCount + 1];
                intNumberOfTablesInDoc = docTesting.Tables.Count;
                if (arrParaPunctuationCode == null) arrParaPunctuationCode = new int[intCount + 1];

                for (int i = 1; i < intCount; i++)
                {
                    Word.Range rng = arrParagraphs[i];
                    string strText = (arrParagraphStrings[i] ?? string.Empty).TrimEnd('\r', '\a');
                    arrIntRangeCountWords[i] = strText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length;

                    if (rng.Tables.Count > 0)
                    {
                        string strNumber = strText.Trim().Replace(",", string.Empty).Replace("%", string.Empty);
                        arrBlnNumeric[i] = strNumber.Length > 0 && new TextAdjuster(strNumber).IsNumeric();
                        Word.Cells oCells = rng.Cells;
                        if (oCells.Count > 0)
                        {
                            arrRowNumber[i] = oCells.Item(1).RowIndex;
                            arrColumnNumber[i] = oCells.Item(1).ColumnIndex;
                        }
                        arrPlaceInTable[i] = 1;
                    }

                    if (!string.IsNullOrEmpty(strText.Trim()))
                        arrParaPunctuationCode[i] = new TextAdjuster(strText.TrimEnd()).GetGatherPunctuationCode();
                }
            }
            catch (Exception e)
            {
                HitError = true;
                logger.LogCritical("GatherInfo.getDocumentInfoTables", e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// The table details and, for each paragraph, its shading, border and end, and the places of graphics.
        /// </summary>
        public void getDocumentInfoTableHeaders()
        {
            try
            {
                getDocumentInfoTables(0);
                int intCount = arrParagraphs.GetUpperBound(0);
                arrBlnColouredCell = new bool[intCount + 1];
                arrBorderColour = new bool[intCount + 1];
                arrLngInABorder = new int[intCount + 1];
                arrTrackGraphics = new int[1];

                for (int i = 1; i < intCount; i++)
                {
                    Word.Range rng = arrParagraphs[i];
                    if (rng.Tables.Count > 0)
                    {
                        Word.Table oTable = rng.Tables.Item(1);
                        Word.Shading oShading = rng.Cells.Count > 0 ? rng.Cells.Item(1).Shading : oTable.Shading;
                        arrBlnColouredCell[i] = oShading.Texture != Word.WdTextureIndex.wdTextureNone
                                                || oShading.BackgroundPatternColor != Word.WdColor.wdColorAutomatic
                                                   && oShading.BackgroundPatternColor != Word.WdColor.wdColorWhite;
                        arrLngInABorder[i] = rng.Borders.OutsideLineStyle != Word.WdLineStyle.wdLineStyleNone ? 1 : 0;
                        arrBorderColour[i] = rng.Borders.OutsideColorIndex != Word.WdColorIndex.wdAuto
                                             && rng.Borders.OutsideColorIndex != Word.WdColorIndex.wdBlack;
                    }
                }
            }
            catch (Exception e)
            {
                HitError = true;
                logger.LogCritical("GatherInfo.getDocumentInfoTableHeaders", e.Message + e.StackTrace);
            }
        }

        private int TableNumber(Word.Range rng)
        {
            int intStart = rng.Tables.Item(1).Range.Start;
            int intNumber = 0;
            foreach (Word.Table oTable in docTesting.Tables)
            {
                intNumber++;
                if (oTable.Range.Start == intStart) return intNumber;
            }
            return intNumber;
        }
        #endregion

        #region Results
        /// <summary>
        /// Keeps only the groups of results that were found in the document.
        /// </summary>
        public void FilterResults(int FunctionChooser, ref string[,] arrResultsString, ref int[,] arrResultsCount, int maxCount)
        {
            try
            {
                if (arrResultsCount == null || arrResultsString == null) return;

                // a heading already in its group's case (column 1 as column 2, as the text results read it) is not listed (36)
                if (FunctionChooser == 36)
                    for (int i = 0; i <= arrResultsCount.GetUpperBound(0); i++)
                        if (arrResultsCount[i, 1] == arrResultsCount[i, 2]) for (int j = 0; j <= arrResultsCount.GetUpperBound(1); j++) arrResultsCount[i, j] = 0;

                // the lists and tables (44-49) keep only the lists or columns ([i, 0]) with an item flagged: its form ([i, 1]) not the one chosen ([i, 2])
                bool blnLists = FunctionChooser >= 44 && FunctionChooser <= 49;
                bool[] arrKeep = new bool[arrResultsCount.GetUpperBound(0) + 1];
                int intKept = 0;
                for (int i = 0; i <= arrResultsCount.GetUpperBound(0); i++)
                {
                    for (int x = 0; x <= arrResultsCount.GetUpperBound(0) && blnLists; x++)
                        if (arrResultsCount[i, 0] > 0 && arrResultsCount[x, 0] == arrResultsCount[i, 0] && arrResultsCount[x, 1] != arrResultsCount[x, 2]) arrKeep[i] = true;
                    // 52: the tables flagged, those without a title ([i, 1]: the place a title would have)
                    if (FunctionChooser == 52) arrKeep[i] = arrResultsCount[i, 0] > 0 && arrResultsCount[i, 1] > 0;
                    else if (!blnLists) arrKeep[i] = arrResultsCount[i, 0] > 0 || arrResultsCount.GetUpperBound(1) > 0 && arrResultsCount[i, 1] > 0;
                    if (arrKeep[i]) intKept++;
                }

                if (intKept == arrResultsCount.GetUpperBound(0) + 1) return;

                int[,] arrCount = new int[intKept, arrResultsCount.GetUpperBound(1) + 1];
                string[,] arrString = new string[intKept, arrResultsString.GetUpperBound(1) + 1];
                int k = 0;
                for (int i = 0; i <= arrResultsCount.GetUpperBound(0); i++)
                {
                    if (arrKeep[i])
                    {
                        for (int j = 0; j <= arrResultsCount.GetUpperBound(1); j++) arrCount[k, j] = arrResultsCount[i, j];
                        if (i <= arrResultsString.GetUpperBound(0))
                            for (int j = 0; j <= arrResultsString.GetUpperBound(1); j++) arrString[k, j] = arrResultsString[i, j];
                        k++;
                    }
                }

                arrResultsCount = arrCount;
                arrResultsString = arrString;
            }
            catch (Exception e)
            {
                HitError = true;
                logger.LogCritical("GatherInfo.FilterResults", e.Message + e.StackTrace);
            }
        }
        #endregion

        #region Sentences
        /// <summary>
        /// Whether the text before a range goes on the same sentence (a word or a comma before it),
        /// rather than ending one (a full stop, colon, ! or ?) or the paragraph starting there.
        /// </summary>
        public bool BlnTestNoFullStop(Word.Range rng)
        {
            int intStart = rng.Start;
            if (intStart == 0) return false;

            Word.Range rngBefore = rng.Duplicate;
            rngBefore.SetRange(Math.Max(0, intStart - 4), intStart);
            string strBefore = rngBefore.Text ?? string.Empty;

            for (int counter = strBefore.Length - 1; counter >= 0; counter--)
            {
                char c = strBefore[counter];
                if (char.IsLetterOrDigit(c)) return true;
                if (c < 32) return false;

                switch (c)
                {
                    case ' ':
                    case '\u00A0':
                    case '"':
                    case '\'':
                    case '\u201C':
                    case '\u2018':
                    case '(':
                        break;
                    case ',':
                    case ';':
                        return true;
                    case '.':
                    case '!':
                    case '?':
                    case ':':
                        return false;
                    default:
                        return true;
                }
            }

            return intStart - strBefore.Length > 0;
        }
        #endregion

        #region Table of contents
        /// <summary>
        /// Whether a range lies in a table of contents of the document.
        /// </summary>
        public bool RangeHasToc(Word.Range rng, int gbLngWordVer, int lngStart, int lngEnd, int FunctionChooser)
        {
            foreach (Word.Field oField in docTesting.Fields)
            {
                if (oField.Type != Word.WdFieldType.wdFieldTOC) continue;
                Word.Range rngToc = oField.Result;
                if (rng.Start < rngToc.End && rng.End > rngToc.Start) return true;
            }
            return false;
        }
        #endregion
    }
}
