using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements {
	public class Contractions : ContractionsAndReplacementsBase {
		public Contractions() : base(TestTypes.Contractions) { }

		public override string GetFixString(Wrappers.LocationTypes locationType, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord) {
			string result = string.Copy(locationType.IsMain ? textResult.ReverseTextFound : textResult.MainTextFound);
			return this.MatchCapitalization(oldWord, result);
		}

		public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord) => fixWord;


		public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord) => Resources.Strings.ct_contractions_instruction;

		public override string GetResultSummaryString(ITextResult textResult) {
			if(string.IsNullOrEmpty(textResult.MainTextFound)) {
				return string.Empty;
			} else {
				string suffix = textResult.MainLocationsCount > 1 ? Resources.Strings.times : Resources.Strings.time;
				return textResult.MainTextFound
					+ Resources.PerfectItCoreResources.LeftFullBracket
					+ textResult.MainLocationsCount
					+ suffix
					+ Resources.PerfectItCoreResources.RightFullBracket;
			}
		}
	}
}
