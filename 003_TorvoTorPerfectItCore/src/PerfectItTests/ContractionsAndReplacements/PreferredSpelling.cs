/*
 * Reports a document that uses one spelling where another is preferred, and proposes the other
 * form as the fix. The fix, the button text and the summary are all built from the result's main
 * and reverse text. WrapOldResult copies three extra columns from an older result array into the
 * new result.
 */
using TorvoTor.PerfectIt.Core.Document;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements
{
	public class PreferredSpelling : ContractionsAndReplacementsBase
	{
		public PreferredSpelling()
			: base(TestTypes.PreferredSpelling)
		{

		}

		public override bool ShouldGenerateStyleSettings { get { return true; } }

	    public override int MinSpellingVariations { get { return 1; } }

		public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
		{
			// A location on the main side becomes the reverse text, and any other location becomes
			// the main text.
			string sFixString = locationType.IsMain ? textResult.ReverseTextFound : textResult.MainTextFound;

			// Only case-insensitive results take the old word's capitalization; case-sensitive
			// ones keep the stored form exactly.
			if (!textResult.CaseSensitive) sFixString = MatchCapitalization(oldWord, sFixString);

			return sFixString;
		}

		public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
		{
			return fixWord;
		}

		public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
		{
		    return string.Empty;
		}

		public override string GetResultSummaryString(ITextResult textResult)
		{
			if (string.IsNullOrEmpty(textResult.MainTextFound))
			{
				return string.Empty;
			}

            return " \"" + textResult.MainTextFound + "\" in place of \"" + textResult.ReverseTextFound + "\"";
		}

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);
            
            newResult.PersonalTitles = oldResult.arrResultsString[oldArrayIndex, 3];
            // Column 3 of the count array and column 2 are 1/0 flags, so any other value reads as
            // false.
            newResult.SearchWordWithinFix = oldResult.arrResultsCount[oldArrayIndex, 3] == 1;
            newResult.CaseSensitive = oldResult.arrResultsCount[oldArrayIndex, 2] == 1;

            return newResult;
        }
    }
}
