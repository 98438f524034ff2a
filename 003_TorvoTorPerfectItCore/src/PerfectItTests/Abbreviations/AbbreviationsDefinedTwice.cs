/*
 * Supplies the text for an abbreviation found defined twice: a replacement for a flagged
 * occurrence, the option button and instruction labels, and a one-line summary. GetFixString
 * builds the fix from the reverse text found and keeps a possessive ending. The button label
 * repeats that fix unchanged. WrapOldResult lets the base class run first, then fills the
 * abbreviation and definition strings from columns 1 and 2 of the older result's string array.
 */
using System;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations
{
    public class AbbreviationsDefinedTwice : AbbreviationsBase
    {
        public AbbreviationsDefinedTwice()
            : base(TestTypes.AbbrevDefinedTwice)
        {
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string returnString = string.Empty;
            string tempString = oldWord.ToUpper();
            // The search runs on an upper-cased copy, so it ignores case; the index it finds is
            // then used on oldWord to read the letter as it was typed.
            int suffixIndex = tempString.IndexOf(textResult.ReverseTextFound.ToUpper() + @"’S");
            // Adding the found text's length plus 1 skips the text and the apostrophe to reach the
            // letter after them. For 'ABC’S' at index 0 with a length of 3 this reads position 4,
            // the 'S', so an upper-case possessive stays upper-case.
            if (suffixIndex > -1 && oldWord[suffixIndex + textResult.ReverseTextFound.Length + 1] == 'S')
            {
                returnString = textResult.ReverseTextFound + @"’S";
            }
            else if (suffixIndex > -1)
            {
                returnString = textResult.ReverseTextFound + @"’s";
            }
            else
            {
                returnString = textResult.ReverseTextFound;
            }
            return returnString;
        }

        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult,
                                                     string oldWord, string fixWord)
        {
            return fixWord;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData,
                                                          ITextResult textResult, string oldWord, string fixWord)
        {
            string returnString = string.Empty;

            // The first location is told to replace everywhere; any later location is told to
            // replace the definition with the abbreviation.
            if (locationIndex > 0)
            {
                returnString = @"Replace subsequent definitions with the abbreviation";
            }
            else
            {
                returnString = @"Replace '" + fixWord + @"' everywhere (first time only)";
            }
            return returnString;
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            return string.Format(@"We found '{0}' defined twice – once for '{1}' ({2} location(s)).",
                textResult.AbbreviationText,
                textResult.DefinitionText,
                textResult.MainLocationsCount);
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            newResult.AbbreviationText = oldResult.arrResultsString[oldArrayIndex, 1];
            newResult.DefinitionText = oldResult.arrResultsString[oldArrayIndex, 2];

            return newResult;
        }
    }
}
