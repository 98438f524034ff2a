using System.Text.RegularExpressions;

namespace TorvoTor.PerfectIt.Core.Gather
{
    /// <summary>
    /// Rules the gathering of paragraphs uses: headings of abbreviation lists and glossaries, reference entries,
    /// the previous non-blank paragraph, page breaks and the graphics that fall in a paragraph.
    /// </summary>
    public class GatherMethods
    {
        // The longest heading (in characters beyond its key word) still taken as the heading of a list.
        private const int MaxExtraHeadingLength = 30;

        public GatherMethods()
        {
        }

        /// <summary>
        /// Whether the paragraph is the heading of a list of abbreviations or of a glossary: the key word starts
        /// the paragraph and the paragraph is short. It notes where each list starts and returns the paragraph's
        /// new type (the abbreviation table header), or 0 when it is not such a heading.
        /// </summary>
        public int CheckKeyWords(string strKeyWord, string strFirstWord, int intParaLength, string strParaText, ref int lngLocateAbbrevHeader, ref int lngLocateGlossary, ref int lngReferenceHeaderParagraphNumber, int aParaNumber, int intParaCount, ref int lngReferenceSecondHeaderParagraphNumber)
        {
            if (string.IsNullOrEmpty(strKeyWord) || string.IsNullOrEmpty(strFirstWord)) return 0;

            string strKeyFirstWord = strKeyWord.Split(' ')[0];
            if (!strFirstWord.StartsWith(strKeyFirstWord)) return 0;
            if (intParaLength > strKeyWord.Length + MaxExtraHeadingLength) return 0;
            if (aParaNumber >= intParaCount) return 0;

            if (strKeyWord.StartsWith("ABBREVIATION")) lngLocateAbbrevHeader = aParaNumber;
            else lngLocateGlossary = aParaNumber;

            if (lngReferenceHeaderParagraphNumber == 0) lngReferenceHeaderParagraphNumber = aParaNumber;
            else if (lngReferenceHeaderParagraphNumber != aParaNumber) lngReferenceSecondHeaderParagraphNumber = aParaNumber;

            return ParagraphTypes.intExpectedTableOfAcronymsHeader;
        }

        /// <summary>
        /// Whether a paragraph reads like an entry in a list of references: a web address, a DOI, "et al." or a
        /// year in brackets.
        /// </summary>
        public bool IsItAReference(string strParagraph)
        {
            if (string.IsNullOrEmpty(strParagraph)) return false;

            return Regex.IsMatch(strParagraph,
                @"https?://|www\.|\bdoi\b|\w+\.(com|org|net|gov|edu|ac\.uk|co\.uk)\b|\bet al\.|\((1[5-9]|20)[0-9]{2}[a-z]?\)",
                RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// For each paragraph 1..intLast: column 0 the type of the nearest non-blank paragraph before it,
        /// column 1 that paragraph's number (0 when there is none).
        /// </summary>
        public int[,] intPreviousNonBlank(int[] arrExpected, int intLast)
        {
            int[,] arrPrevious = new int[intLast + 1, 2];
            int intType = 0;
            int intPlace = 0;

            for (int i = 1; i <= intLast && i <= arrExpected.GetUpperBound(0); i++)
            {
                arrPrevious[i, 0] = intType;
                arrPrevious[i, 1] = intPlace;
                if (arrExpected[i] != ParagraphTypes.intExpectedBlankPara && arrExpected[i] != ParagraphTypes.intExpectedBlankInTable)
                {
                    intType = arrExpected[i];
                    intPlace = i;
                }
            }

            return arrPrevious;
        }

        /// <summary>
        /// For each paragraph: columns 0 and 1 as intPreviousNonBlank gives them, column 2 the last paragraph of
        /// the group it is in, a run of paragraphs of one expected type (blank paragraphs go with the paragraph
        /// before them), so that a search can jump over the whole group.
        /// </summary>
        public int[,] fnGroupExpectedTypes(int[] arrExpected, int[,] arrPreviousNonBlank)
        {
            int intLast = arrExpected.GetUpperBound(0);
            int[,] arrGroups = new int[intLast + 1, 3];
            int[] arrGroupType = new int[intLast + 1];
            int intType = 0;

            for (int i = 1; i <= intLast; i++)
            {
                if (arrPreviousNonBlank != null && i <= arrPreviousNonBlank.GetUpperBound(0))
                {
                    arrGroups[i, 0] = arrPreviousNonBlank[i, 0];
                    arrGroups[i, 1] = arrPreviousNonBlank[i, 1];
                }
                if (arrExpected[i] != ParagraphTypes.intExpectedBlankPara && arrExpected[i] != ParagraphTypes.intExpectedBlankInTable)
                    intType = arrExpected[i];
                arrGroupType[i] = intType;
            }

            int intEnd = intLast;
            for (int i = intLast; i >= 1; i--)
            {
                if (i < intLast && arrGroupType[i] != arrGroupType[i + 1]) intEnd = i;
                arrGroups[i, 2] = intEnd;
            }

            return arrGroups;
        }

        /// <summary>
        /// Whether a page break stands between two paragraphs (in either order): a paragraph after the first, up
        /// to and including the second, is marked in the page-break list.
        /// </summary>
        public bool PageBreaksBetweenTwoParas(int[] arrPageBreakPos, int intFirst, int intSecond)
        {
            if (arrPageBreakPos == null) return false;

            int intFrom = System.Math.Min(intFirst, intSecond);
            int intTo = System.Math.Max(intFirst, intSecond);
            for (int i = intFrom + 1; i <= intTo && i <= arrPageBreakPos.GetUpperBound(0); i++)
            {
                if (i >= 0 && arrPageBreakPos[i] > 0) return true;
            }

            return false;
        }

        /// <summary>
        /// Marks paragraph intParagraph as a figure when the next graphics (character positions in
        /// arrTrackGraphics, in document order) end within it; moves the tracker past them. True when any did.
        /// </summary>
        public bool addToGraphicsArray(int[] arrTrackGraphics, int[] arrGraphicsCount, int intRangeEnd, ref int intGraphicsTracker, int intParagraph)
        {
            bool blnAdded = false;
            if (arrTrackGraphics == null) return false;

            while (intGraphicsTracker <= arrTrackGraphics.GetUpperBound(0) && arrTrackGraphics[intGraphicsTracker] <= intRangeEnd)
            {
                if (arrTrackGraphics[intGraphicsTracker] > 0)
                {
                    arrGraphicsCount[intParagraph] = ParagraphTypes.intExpectedFigure;
                    blnAdded = true;
                }
                intGraphicsTracker++;
            }

            return blnAdded;
        }
    }
}
