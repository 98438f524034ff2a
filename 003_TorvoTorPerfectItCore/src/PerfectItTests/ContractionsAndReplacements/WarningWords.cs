/*
 * Flags words from the style sheet's warning list without proposing a replacement. The fix and
 * button strings are empty, the user is told to consider changing the word, and the summary names
 * the word with its style tip. WrapOldResult reads that tip from column 2 of the older result's
 * string array.
 */
using TorvoTor.PerfectIt.Core.Document;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements
{
	public class WarningWords : ContractionsAndReplacementsBase
	{
		public WarningWords()
			: base(TestTypes.WarningWords)
		{

		}

		// the style sheet's warning words need no replacement
		protected override bool TermsNeedReplacement => false;

		public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
		{
		    return string.Empty;
		}

		public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
		{
		    return string.Empty;
		}

		public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
		{
			return "Consider changing";
		}

		public override string GetResultSummaryString(ITextResult textResult)
		{
			if (string.IsNullOrEmpty(textResult.MainTextFound))
			{
				return string.Empty;
			}

            // With a tip of "avoided", a result for "utilize" reads ' "utilize" as something to be
            // avoided'. An empty main text gives an empty summary instead.
            return " \"" + textResult.MainTextFound + "\" as something to be " + textResult.StyleTip;
		}

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            newResult.StyleTip = oldResult.arrResultsString[oldArrayIndex, 2];

            return newResult;
        }
	}
}
