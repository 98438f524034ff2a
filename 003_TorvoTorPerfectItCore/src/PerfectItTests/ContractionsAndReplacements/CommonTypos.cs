/*
 * Checks the input text for a fixed list of common misspellings through
 * ContractionsAndReplacementsBase, which also merges in the style sheet's find/replace terms and
 * exclusions. Each result pairs a misspelling (main text) with its correction (reverse text).
 * GetFixString swaps one for the other, keeps any letters that followed the misspelling, and then
 * matches the original's capitalisation.
 */
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements {
	public class CommonTypos : ContractionsAndReplacementsBase {
		public CommonTypos() : base(TestTypes.CommonTypos) { }

		// the typos looked for, with their corrections; a typo also matches with letters after it ("recieved")
		protected override string[,] DefaultReplacements => TypoList;

		/// <summary>
		/// The base adds the trailing-letter pattern only to terms longer than four letters, so
		/// "teh" and "adn" still match only as whole words, while "seperate" also finds
		/// "seperated".
		/// </summary>
		protected override bool MatchesWordStart => true;

		private static readonly string[,] TypoList = new string[,] {
			{ "teh", "the" },
			{ "adn", "and" },
			{ "recieve", "receive" },
			{ "seperate", "separate" },
			{ "occured", "occurred" },
			{ "occurence", "occurrence" },
			{ "untill", "until" },
			{ "definately", "definitely" },
			{ "accomodate", "accommodate" },
			{ "acheive", "achieve" },
			{ "adress", "address" },
			{ "begining", "beginning" },
			{ "beleive", "believe" },
			{ "collegue", "colleague" },
			{ "commitee", "committee" },
			{ "enviroment", "environment" },
			{ "existance", "existence" },
			{ "goverment", "government" },
			{ "independant", "independent" },
			{ "neccessary", "necessary" },
			{ "noticable", "noticeable" },
			{ "persue", "pursue" },
			{ "posession", "possession" },
			{ "prefered", "preferred" },
			{ "publically", "publicly" },
			{ "reccomend", "recommend" },
			{ "refered", "referred" },
			{ "relevent", "relevant" },
			{ "sucess", "success" },
			{ "supercede", "supersede" },
			{ "tommorow", "tomorrow" },
			{ "wierd", "weird" },
			{ "arguement", "argument" },
			{ "concensus", "consensus" },
			{ "embarass", "embarrass" },
			{ "harrass", "harass" },
			{ "millenium", "millennium" },
			{ "mispell", "misspell" },
			{ "occassion", "occasion" },
			{ "reciept", "receipt" },
		};

		public override string GetFixString(Wrappers.LocationTypes locationType, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord) {
			// A main location takes the correction and any other location takes the misspelling.
			string returnValue = string.Copy(locationType.IsMain ? textResult.ReverseTextFound : textResult.MainTextFound);
			// Letters after the typo are carried over only when oldWord begins with MainTextFound.
			// With "recieved", main "recieve" and reverse "receive", the tail "d" is kept, giving
			// "received" before capitalisation is matched.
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

		/// <summary>
		/// Empty when nothing was found; otherwise the typo, the arrow, the correction and the
		/// bracket resource.
		/// </summary>
		public override string GetResultSummaryString(ITextResult textResult) =>
			string.IsNullOrEmpty(textResult.MainTextFound) ? string.Empty : textResult.MainTextFound + Resources.PerfectItCoreResources.RightArrow + textResult.ReverseTextFound + Resources.PerfectItCoreResources.LeftFullBracket;
	}
}
