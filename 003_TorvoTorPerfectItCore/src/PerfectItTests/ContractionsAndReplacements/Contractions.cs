/*
 * Checks the input text for a fixed list of English contractions through
 * ContractionsAndReplacementsBase. They are matched as whole words, with straight or curly
 * apostrophes, and ignore case unless a style sheet entry marks the term as case sensitive.
 * GetFixString swaps a contraction for its spelled-out form, or back again for other locations,
 * and keeps the original's capitalisation; the summary shows each contraction with how often it
 * occurred.
 */
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements {
	public class Contractions : ContractionsAndReplacementsBase {
		public Contractions() : base(TestTypes.Contractions) { }

		// the contractions looked for, with their spelled-out forms
		protected override string[,] DefaultReplacements => ContractionList;

		private static readonly string[,] ContractionList = new string[,] {
			{ "don't", "do not" },
			{ "doesn't", "does not" },
			{ "didn't", "did not" },
			{ "can't", "cannot" },
			{ "won't", "will not" },
			{ "isn't", "is not" },
			{ "aren't", "are not" },
			{ "wasn't", "was not" },
			{ "weren't", "were not" },
			{ "hasn't", "has not" },
			{ "haven't", "have not" },
			{ "hadn't", "had not" },
			{ "couldn't", "could not" },
			{ "wouldn't", "would not" },
			{ "shouldn't", "should not" },
			{ "mustn't", "must not" },
			{ "needn't", "need not" },
			{ "shan't", "shall not" },
			{ "it's", "it is" },
			{ "that's", "that is" },
			{ "there's", "there is" },
			{ "what's", "what is" },
			{ "who's", "who is" },
			{ "let's", "let us" },
			{ "I'm", "I am" },
			{ "you're", "you are" },
			{ "we're", "we are" },
			{ "they're", "they are" },
			{ "I've", "I have" },
			{ "you've", "you have" },
			{ "we've", "we have" },
			{ "they've", "they have" },
			{ "I'll", "I will" },
			{ "you'll", "you will" },
			{ "we'll", "we will" },
			{ "they'll", "they will" },
			{ "I'd", "I would" },
			{ "you'd", "you would" },
			{ "we'd", "we would" },
			{ "they'd", "they would" },
		};

		public override string GetFixString(Wrappers.LocationTypes locationType, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord) {
			// A main location takes the reverse text (the spelled-out form) and any other location
			// the main text; MatchCapitalization then adapts it to oldWord.
			string result = string.Copy(locationType.IsMain ? textResult.ReverseTextFound : textResult.MainTextFound);
			return this.MatchCapitalization(oldWord, result);
		}

		public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord) => fixWord;


		public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord) => Resources.Strings.ct_contractions_instruction;

		public override string GetResultSummaryString(ITextResult textResult) {
			if(string.IsNullOrEmpty(textResult.MainTextFound)) {
				return string.Empty;
			} else {
				// Chooses the singular or plural resource by count. Found 3 times, the result is
				// the contraction, the left bracket resource, 3, the plural suffix and the right
				// bracket resource.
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
