using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements {
	public abstract class ContractionsAndReplacementsBase : PerfectItTest {

		public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);

		#region constructor
		public ContractionsAndReplacementsBase(TestTypes testType) : base(testType) { }
		#endregion constructor

		#region public fields
		#endregion public fields

		#region private fields
		public StyleResults oStyle;
		#endregion private fields

		#region public properties
		#endregion public properties

		#region private properties
		// the check's own list of terms and replacements (find, replace), used beside the style sheet's
		protected virtual string[,] DefaultReplacements => null;

		// a style sheet row needs a replacement to be a term (a row without one only excludes a term of the check's own list)
		protected virtual bool TermsNeedReplacement => true;

		// a term of five letters or more also matches with letters after it (e.g. a typo followed by "s" or "ed")
		protected virtual bool MatchesWordStart => false;
		#endregion private properties

		#region public events  
		public event ProgressUpdateHandler OnProgressUpdated;
		#endregion public events

		#region public functions
		/// <summary>
		/// Finds the terms of the style sheet's find/replace list (and the check's own list) in the input text.
		/// arrString rows: [0] term as listed, [1] replacement, [2] the style sheet's comment, [3] personal title the term is;
		/// arrInt rows: [0] times found, [1] 0 (there is no reverse form), [2] 1 where the term is case sensitive,
		/// [3] 1 where the replacement holds the term (places already in the replacement's form are not counted).
		/// Returns the terms found as a "|"-ended list for the search.
		/// </summary>
		public string GetInitialList(ref string[,] arrString, ref int[,] arrInt) {
			// terms: find, replace, comment, case sensitive
			List<string[]> terms = new List<string[]>();
			Dictionary<string, int> styleIndex = IndexofFindReplace();
			HashSet<string> styleTerms = new HashSet<string>(styleIndex.Keys.Select(k => NormaliseApostrophes(k).ToLower()));

			// words the style sheet says to leave alone (of the check's own list)
			HashSet<string> excluded = new HashSet<string>();
			if(!string.IsNullOrEmpty(oStyle?.Exclude)) {
				foreach(string word in oStyle.Exclude.Split('|')) {
					if(!string.IsNullOrEmpty(word.Trim())) excluded.Add(NormaliseApostrophes(word.Trim()).ToLower());
				}
			}

			if(DefaultReplacements != null) {
				for(int loop = 0; loop <= DefaultReplacements.GetUpperBound(0); loop++) {
					string term = NormaliseApostrophes(DefaultReplacements[loop, 0]).ToLower();
					if(!styleTerms.Contains(term) && !excluded.Contains(term))
						terms.Add(new string[] { DefaultReplacements[loop, 0], DefaultReplacements[loop, 1], null, "False" });
				}
			}
			foreach(KeyValuePair<string, int> entry in styleIndex.OrderBy(e => e.Value)) {
				int columns = oStyle.FindReplace.GetUpperBound(1);
				if(TermsNeedReplacement && string.IsNullOrEmpty(oStyle.FindReplace[entry.Value, 1])) continue;
				terms.Add(new string[] {
					entry.Key,
					oStyle.FindReplace[entry.Value, 1],
					columns >= 2 ? oStyle.FindReplace[entry.Value, 2] : null,
					columns >= 3 ? oStyle.FindReplace[entry.Value, 3] : null });
			}

			List<int> counts = new List<int>();
			List<int> firstFound = new List<int>();
			OnProgressUpdated?.Invoke(0, terms.Count, 50, 0);

			foreach(string[] term in terms) {
				OnProgressUpdated?.Invoke(1, 0, 0, 0);

				bool caseSensitive = bool.TryParse(term[3], out bool parsed) && parsed;
				string ending = MatchesWordStart && term[0].Length > 4 ? @"[\p{L}]*" : string.Empty;
				Regex finder = new Regex(@"(?<![\p{L}\p{N}])" + TermPattern(term[0]) + ending + @"(?![\p{L}\p{N}])", caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);

				// where the replacement holds the term, places already written as the replacement are not counted
				Regex replacement = null;
				if(!string.IsNullOrEmpty(term[1]) && term[1].IndexOf(term[0], StringComparison.OrdinalIgnoreCase) > -1 && term[1].Length > term[0].Length)
					replacement = new Regex(@"(?<![\p{L}\p{N}])" + TermPattern(term[1]) + @"(?![\p{L}\p{N}])", caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);

				int count = 0;
				int first = -1;
				foreach(Match found in finder.Matches(InputText)) {
					if(replacement != null && IsInsideMatch(replacement, found)) continue;
					if(first == -1) first = found.Index;
					count++;
				}
				counts.Add(count);
				firstFound.Add(first);
			}

			List<int> rows = Enumerable.Range(0, terms.Count).Where(r => counts[r] > 0).OrderBy(r => firstFound[r]).ToList();
			if(rows.Count == 0) {
				OnProgressUpdated?.Invoke(0, 0, 0, 50);
				arrString = null;
				arrInt = null;
				return string.Empty;
			}

			arrString = new string[rows.Count, 4];
			arrInt = new int[rows.Count, 4];
			string pattern = string.Empty;
			for(int row = 0; row < rows.Count; row++) {
				string[] term = terms[rows[row]];
				arrString[row, 0] = term[0];
				arrString[row, 1] = term[1];
				arrString[row, 2] = term[2];
				string title = term[0].TrimEnd('.');
				if(SpellingPrefs.PersonalTitles.Any(t => string.Equals(t, title, StringComparison.OrdinalIgnoreCase))) arrString[row, 3] = title;

				arrInt[row, 0] = counts[rows[row]];
				arrInt[row, 1] = 0;
				arrInt[row, 2] = bool.TryParse(term[3], out bool parsed) && parsed ? 1 : 0;
				arrInt[row, 3] = !string.IsNullOrEmpty(term[1]) && term[1].IndexOf(term[0], StringComparison.OrdinalIgnoreCase) > -1 && term[1].Length > term[0].Length ? 1 : 0;
			}
			foreach(string term in rows.Select(r => terms[r][0]).OrderByDescending(t => t.Length)) pattern += TermPattern(term) + "|";

			return pattern;
		}
		#endregion public functions

		private static string NormaliseApostrophes(string text) => text.Replace("\u2019", "'").Replace("\u2018", "'");

		// the term made safe for a regex, any apostrophe matching straight or curly ones
		private static string TermPattern(string term) => Regex.Escape(NormaliseApostrophes(term)).Replace("'", "['\u2018\u2019]").Replace(@"\ ", @"\s+");

		// true where the place found lies inside a place already written as the replacement
		private bool IsInsideMatch(Regex outer, Match inner) {
			int from = Math.Max(0, inner.Index - 200);
			string around = InputText.Substring(from, Math.Min(InputText.Length - from, inner.Index - from + inner.Length + 200));
			foreach(Match candidate in outer.Matches(around)) {
				if(candidate.Index + from <= inner.Index && candidate.Index + from + candidate.Length >= inner.Index + inner.Length) return true;
			}
			return false;
		}

		private Dictionary<string, int> IndexofFindReplace() {
			Dictionary<string, int> result = new Dictionary<string, int>();
			if(oStyle?.FindReplace == null) {
				return result;
			} else {
				for(int loop = 0; loop < oStyle.FindReplace.GetLength(0); loop++) {
					string tempString = oStyle.FindReplace[loop, 0];
					if(tempString == null) {
						continue;
					} else if(result.ContainsKey(tempString)) {
						result[tempString] = loop;
					} else {
						result.Add(tempString, loop);
					}
				}
				return result;
			}
		}
	}
}
