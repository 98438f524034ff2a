/*
 * Describes an abbreviation that is defined but used only once. No automatic fix is offered, so
 * the fix and button strings are empty, and only an instruction and a summary naming the
 * abbreviation and its definition are produced. WrapOldResult fills the base data and then the
 * internal phrases from the older result at the given index.
 */
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations
{
    public class AbbreviationsUsedOnlyOnce : AbbreviationsBase
    {
        public AbbreviationsUsedOnlyOnce()
            : base(TestTypes.AbbrevUsedOnlyOnce)
        {
        }

        /// <summary>
        /// An empty fix is returned for every location, whatever the input.
        /// </summary>
        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            return string.Empty;
        }

        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult,
                                                     string oldWord, string fixWord)
        {
            return string.Empty;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData,
                                                          ITextResult textResult, string oldWord, string fixWord)
        {
            return @"Remove the abbreviation '";
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            return string.Format(@"We found '{0}' which is an abbreviation of '{1}' – but is only used once", textResult.AbbreviationText,
                                 textResult.DefinitionText);
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            WrapOldResultInternalPhrases(newResult, oldResult, oldArrayIndex);

            return newResult;
        }
    }
}
