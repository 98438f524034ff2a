/*
 * Holds character-position spans for one document (paragraphs, headers, references, quotes,
 * bookmarks and spans to skip) plus an optional StartPoint–EndPoint window, and answers whether a
 * given span may be checked. Callers must set arrParagraphRanges first, because the Fill methods
 * copy rows from it by paragraph index and pair each row with a per-paragraph integer code in
 * arrExpected. Every containment test counts a span as inside a row only when it lies wholly
 * within that row's start and end. An EndPoint of zero switches the window off throughout.
 */
namespace TorvoTor.PerfectIt.Core
{
    public class SectionsOfDocument
    {
        /// <summary>
        /// These are the window bounds. EndPoint 0 disables the window, and
        /// BlankExpectedParasOutsideOfRange does nothing when both bounds are 0.
        /// </summary>
        public int StartPoint;
        public int EndPoint;

        /// <summary>
        /// Each two-dimensional array holds one span per row, with column 0 as the start position
        /// and column 1 as the end.
        /// </summary>
        public int[,] arrQuoteRanges;
        public int[,] arrBookmarkRanges;
        public int[,] arrParagraphRanges;
        public int[,] arrHeaderRanges;

        public int[,] arrReferenceRanges;
        public int[,] arrFieldsNotToCheck;
        public int[,] arrSectionsNotToCheck;

        /// <summary>
        /// This is indexed like arrParagraphRanges; a true entry makes FillReferenceRanges copy
        /// that paragraph's span into arrReferenceRanges.
        /// </summary>
        public bool[] arrParasToRemoveForRefs;
        public SectionsOfDocument()
        {
        }

        /// <summary>
        /// Returns false when the span leaves the window or falls wholly inside any section, field
        /// or quote span. If bookmark rows exist, the span must also sit wholly inside one of them.
        /// </summary>
        public bool IsRangeAllowed(int iStartOfRange, int iEndOfRange)
        {
            bool blnReturn = true;

            // The non-short-circuit | evaluates both comparisons. With StartPoint 100 and EndPoint
            // 0, the span 50–60 fails this test but stays allowed because the window is off.
            if (iStartOfRange < StartPoint | iEndOfRange > EndPoint)
            {
                if (EndPoint != 0) blnReturn = false;
            }

            if (blnReturn)
            {
                if(arrSectionsNotToCheck!=null)
                {
                    // The first containing row ends the scan, since one match is enough to refuse
                    // the span.
                    for(int i=0;i<= arrSectionsNotToCheck.GetUpperBound(0);i++)
                    {
                        if (iEndOfRange <= arrSectionsNotToCheck[i, 1])
                        {
                            if (iStartOfRange >= arrSectionsNotToCheck[i, 0])
                            {
                                blnReturn = false;
                                break;
                            }
                        }
                    }
                }

                if (arrFieldsNotToCheck != null)
                {
                    for (int i = 0; i <= arrFieldsNotToCheck.GetUpperBound(0); i++)
                    {
                        if (iEndOfRange <= arrFieldsNotToCheck[i, 1])
                        {
                            if (iStartOfRange >= arrFieldsNotToCheck[i, 0])
                            {
                                blnReturn = false;
                                break;
                            }
                        }
                    }
                }

                if (arrQuoteRanges != null)
                {
                    for (int i = 0; i <= arrQuoteRanges.GetUpperBound(0); i++)
                    {
                        if (iEndOfRange <= arrQuoteRanges[i, 1])
                        {
                            if (iStartOfRange >= arrQuoteRanges[i, 0])
                            {
                                blnReturn = false;
                                break;
                            }
                        }
                    }
                }

                // A non-empty bookmark list flips the default: the span is refused unless some
                // bookmark row contains it. For example, bookmark 10–90 accepts 20–30 but refuses
                // 80–95.
                if (blnReturn && arrBookmarkRanges != null)
                {
                    if (arrBookmarkRanges.GetUpperBound(0) >= 0)
                    {
                        blnReturn = false;
                        for (int i = 0; i <= arrBookmarkRanges.GetUpperBound(0); i++)
                        {
                            if (iEndOfRange <= arrBookmarkRanges[i, 1])
                            {
                                if (iStartOfRange >= arrBookmarkRanges[i, 0])
                                {
                                    blnReturn = true;
                                    break;
                                }
                            }
                        }
                    }
                }

            }



            return blnReturn;
        }

        /// <summary>
        /// Uses the same containment test against the header rows built by FillHeaderRanges.
        /// </summary>
        public bool IsRangeOutsideOfHeaders(int iStartOfRange, int iEndOfRange)
        {
            bool blnReturn = true;

            if (arrHeaderRanges != null)
            {
                for (int i = 0; i <= arrHeaderRanges.GetUpperBound(0); i++)
                {
                    if (iEndOfRange <= arrHeaderRanges[i, 1])
                    {
                        if (iStartOfRange >= arrHeaderRanges[i, 0])
                        {
                            blnReturn = false;
                            break;
                        }
                    }
                }
            }

            return blnReturn;

        }

        public bool IsRangeOutsideOfReferences(int iStartOfRange, int iEndOfRange)
        {
            bool blnReturn = true;

            if (arrReferenceRanges != null)
            {
                for (int i = 0; i <= arrReferenceRanges.GetUpperBound(0); i++)
                {
                    if (iEndOfRange <= arrReferenceRanges[i, 1])
                    {
                        if (iStartOfRange >= arrReferenceRanges[i, 0])
                        {
                            blnReturn = false;
                            break;
                        }
                    }
                }
            }

            return blnReturn;

        }

        /// <summary>
        /// Sizes the header table to the paragraph count. Paragraphs whose code falls in the first
        /// case group keep a 0,0 row, and all others copy their paragraph span.
        /// </summary>
        public void FillHeaderRanges(int[] arrExpected)
        {
            arrHeaderRanges = new int[arrParagraphRanges.GetUpperBound(0) + 1, 2];

            // The loop stops at the shorter of the two arrays, so a shorter arrExpected leaves the
            // remaining rows at 0,0 instead of throwing.
            int c = arrParagraphRanges.GetUpperBound(0);
            if (arrExpected.GetUpperBound(0) < c) c = arrExpected.GetUpperBound(0);

            for (int i = 0; i <= c; i++)
            {
                bool Found = false;
                switch (arrExpected[i])
                {
                    case 6:
                    case 7:
                    case 10:
                    case 12:
                    case 32:
                    case 34:
                    case 35:
                        //Nothing required. These don't include header any text
                        break;
                    case 8:
                    case 9:
                    case 11:
                    case 33:
                    // Codes 8, 9, 11 and 33 behave the same as any unlisted code.
                    default:
                        Found = true;
                        break;
                }

                if (Found)
                {
                    arrHeaderRanges[i, 0] = arrParagraphRanges[i, 0];
                    arrHeaderRanges[i, 1] = arrParagraphRanges[i, 1];
                }
            }
        }

        /// <summary>
        /// Builds reference rows from the same paragraph spans. A paragraph is copied when
        /// arrParasToRemoveForRefs marks it, or, with blnIncludeAddresses, when its code is 28.
        /// arrParasToRemoveForRefs must be at least as long as the loop bound.
        /// </summary>
        public void FillReferenceRanges(int[] arrExpected, bool blnIncludeAddresses)
        {
            arrReferenceRanges = new int[arrParagraphRanges.GetUpperBound(0) + 1, 2];

            int c = arrParagraphRanges.GetUpperBound(0);
            if (arrExpected.GetUpperBound(0) < c) c =  arrExpected.GetUpperBound(0);

            for (int i = 0; i <= c; i++)
            {
                bool Found = false;

                if (blnIncludeAddresses)
                {
                    if(arrExpected[i] ==28)  Found = true;
                }

                if (arrParasToRemoveForRefs[i] | Found)
                {
                    arrReferenceRanges[i, 0] = arrParagraphRanges[i, 0];
                    arrReferenceRanges[i, 1] = arrParagraphRanges[i, 1];
                }
            }
        }
        /// <summary>
        /// Rewrites arrExpected in place to code 17 for each paragraph lying wholly before
        /// StartPoint or, when EndPoint is set, wholly after EndPoint. With StartPoint 500,
        /// paragraph 200–480 is rewritten, while 480–520, which overlaps the window, keeps its
        /// code.
        /// </summary>
        public void BlankExpectedParasOutsideOfRange(ref int[] arrExpected)
        {
            if (StartPoint > 0 | EndPoint > 0)
            {
                int c = arrParagraphRanges.GetUpperBound(0);
                if (arrExpected.GetUpperBound(0) < c) c = arrExpected.GetUpperBound(0);

                for (int i = 0; i <= c; i++)
                {
                    if (arrParagraphRanges[i, 1] < StartPoint) arrExpected[i] = 17;
                    else if (arrParagraphRanges[i, 0] > EndPoint && EndPoint > 0) arrExpected[i] = 17;
                }
            }
        }
    }
}
