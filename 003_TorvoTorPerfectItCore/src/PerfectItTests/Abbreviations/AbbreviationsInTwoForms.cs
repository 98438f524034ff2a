/*
 * Builds the replacement and messages for an abbreviation that appears in two forms. GetFixString
 * swaps the main form for the reverse form at main locations and does the opposite elsewhere, then
 * tidies full stops and a trailing space. The button shows that fix, and no instruction text is
 * given. The summary counts both forms unless the result is marked Bespoke, which WrapOldResult
 * sets from count column 2 of the older result.
 */
using System;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations
{
    public class AbbreviationsInTwoForms : AbbreviationsBase
    {
        public AbbreviationsInTwoForms()
            : base(TestTypes.AbbrevInTwoForms)
        {
        }

        /// <summary>
        /// These overrides hand the base class false for style-setting generation and zero for the
        /// minimum number of spelling variations.
        /// </summary>
        public override bool ShouldGenerateStyleSettings
        {
            get  { return false; }
        }

        public override int MinSpellingVariations
        {
            get  { return 0; }
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string returnString = string.Empty;
            if (locationType.IsMain)
                returnString = oldWord.Replace(textResult.MainTextFound, textResult.ReverseTextFound);
            else
                returnString = oldWord.Replace(textResult.ReverseTextFound, textResult.MainTextFound);

            // If the swap changed nothing apart from surrounding spaces, the fix falls back to
            // oldWord with every full stop removed. For example, 'U.S.' with no match becomes
            // 'US'.
            if (oldWord == returnString.Trim())
                returnString = oldWord.Replace(@".", string.Empty);

            // Only a single trailing space is removed.
            if (returnString.EndsWith(@" "))
                returnString = returnString.Substring(0, returnString.Length - 1);
            
            // When a dot remains and the fix ends in ' .', another dot is appended, so 'x .'
            // becomes 'x ..'.
            if (returnString.IndexOf(@"." ) > -1)
                if(returnString.Substring(returnString.Length-2, 2) == @" .")
                    returnString += @"."; 
            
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
            return string.Empty;
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            // Singular or plural wording is chosen for each count separately: 2 or more gives '
            // times', while 1 (and also 0) gives ' time'.
            string mainTemp = textResult.MainLocationsCount > 1 ? @" times" : @" time";
            string reverseTemp = textResult.ReverseLocationsCount > 1 ? @" times" : @" time";

            if (textResult.ReverseLocationsCount > 0 && !textResult.Bespoke)
                return @"We found the abbreviation '" + textResult.MainTextFound + @"' in two forms – '" +
                       textResult.ReverseTextFound + @"' and '" + textResult.MainTextFound + @"' is used " +
                       textResult.MainLocationsCount + mainTemp + @"; '" +
                       textResult.ReverseTextFound + @"' is used " +
                       textResult.ReverseLocationsCount + reverseTemp + @".";
            else
                return @"We found the abbreviation '" + textResult.MainTextFound + @"' in two forms; it is used " +
                       textResult.MainLocationsCount + mainTemp + @".";
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);


            // Bespoke is true when count column 2 of the older result is above zero; that
            // suppresses the two-form wording in the summary.
            newResult.Bespoke = (oldResult.arrResultsCount[oldArrayIndex, 2] > 0);


            return newResult;
        }
    }
}
