using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements {
	public class CommonTypos : ContractionsAndReplacementsBase {
		public CommonTypos() : base(TestTypes.CommonTypos) { }

		public override string GetFixString(Wrappers.LocationTypes locationType, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord) {
			string returnValue = string.Copy(locationType.IsMain ? textResult.ReverseTextFound : textResult.MainTextFound);
			if(oldWord.Length > textResult.MainTextFound.Length) {
				if(oldWord.IndexOf(textResult.MainTextFound) == 0) {
					string tempString = oldWord.Substring(textResult.MainTextFound.Length, oldWord.Length - textResult.MainTextFound.Length);
					returnValue = returnValue + tempString;
				}
			}
			return this.MatchCapitalization(oldWord, returnValue);
		}

		public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord) => fixWord;

		public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord) => Resources.Strings.ct_CommonTypos_instruction;

		public override string GetResultSummaryString(ITextResult textResult) =>
			string.IsNullOrEmpty(textResult.MainTextFound) ? string.Empty : textResult.MainTextFound + Resources.PerfectItCoreResources.RightArrow + textResult.ReverseTextFound + Resources.PerfectItCoreResources.LeftFullBracket;
	}
}
