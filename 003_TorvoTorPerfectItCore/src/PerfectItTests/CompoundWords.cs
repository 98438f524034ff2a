/*
 * Finds compound words written in more than one form (open, hyphenated or closed) and reports the
 * minority form, or any form against the style sheet's preference, together with a fix.
 * GetInitialList runs three searches for fixed word pairs (compass points, numbers, fractions) and
 * one prefix search over InputText. Each search adds CompoundGroup entries, which are then
 * flattened into the caller's arrays and a longest-first search pattern. Preferences read from
 * oStyle.Settings set the target form where present; otherwise the most common other form is the
 * target. WrapOldResult copies the array columns into a TextResult, whose FixCode, classification
 * and prefix then drive GetFixString and GetOptionButtonString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests {
	public class CompoundWords : PerfectItTest {
		/// <summary>
		/// Called with (0, steps, share, 0) to start a phase, with count 1 per step, and with
		/// countDirect 50 when nothing is found.
		/// </summary>
		public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);

		#region constructor
		public CompoundWords() : base(Configuration.TestTypes.CompoundWords) { }
		#endregion constructor

		#region public fields
		#endregion public fields

		#region private fields
		/// <summary>
		/// May be null: Preferences and FindPrefixes read it through null-conditional access.
		/// </summary>
		public StyleResults oStyle;
		#endregion private fields

		#region public properties
		/// <summary>
		/// Preferences reads oStyle.Settings and FindPrefixes reads oStyle.PrefixesToAdd; the
		/// find/replace list is not read by this check.
		/// </summary>
		public override bool ShouldGenerateStyleSettings => true;
		public override bool ShouldGenerateStyleFindReplace => false;
		#endregion public properties

		#region private properties
		#endregion private properties

		#region public events  
		public event ProgressUpdateHandler OnProgressUpdated;
		#endregion public events

		#region detection
		// compounds written open, hyphenated or closed: compass points (1), numbers (2), fractions (3)
		private static readonly string[][] CompassParts = { new[] { "north", "south" }, new[] { "east", "west" } };
		private static readonly string[][] NumberParts = { new[] { "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" }, new[] { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine" } };
		/// <summary>
		/// The second parts include plurals. For "thirds", the alternation tries "third" first, the
		/// lookahead rejects the following "s", and the engine backtracks to "thirds".
		/// </summary>
		private static readonly string[][] FractionParts = { new[] { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine" }, new[] { "half", "halves", "third", "thirds", "quarter", "quarters", "fifth", "fifths", "sixth", "sixths", "seventh", "sevenths", "eighth", "eighths", "ninth", "ninths", "tenth", "tenths" } };

		// prefixes (4); the style sheet adds its own (PrefixesToAdd)
		private static readonly string[] DefaultPrefixes = { "anti", "co", "counter", "extra", "inter", "intra", "macro", "micro", "mid", "multi", "non", "over", "post", "pre", "pseudo", "re", "semi", "sub", "super", "trans", "ultra", "under" };

		/// <summary>
		/// Joiner and JoinerCode map these three to codes 1, 2 and 3, the same codes the style
		/// sheet's preference and FixCode use.
		/// </summary>
		private const string Open = " ", Hyphenated = "-", Closed = "";

		/// <summary>
		/// Finds compounds written in more than one way (open, hyphenated, closed) and prefixes attached in more than
		/// one way across the words that use them, or against the style sheet's preference for the word or prefix.
		/// arrString rows: [0] main form, [1] reverse form, [2] and [3] the same for the search's groups, [6] main examples and [4] reverse examples ("|"-separated),
		/// [5] the style sheet's comment, [7] the prefix (classification 4). arrInt rows: [0] main count, [1] reverse
		/// count, [2] classification (1 compass, 2 number, 3 fraction, 4 prefix), [3] the style sheet's preferred form
		/// (1 open, 2 hyphenated, 3 closed; without one, the form of the reverse form, which the fix gives the main form). The main
		/// form is the less common one, the reverse forms most common first (with a preference, the forms against it). Returns the forms found as a "|"-ended list for the search.
		/// </summary>
		public string GetInitialList(ref string[,] arrString, ref int[,] arrInt) {
			// A null InputText is searched as empty text, which yields no groups.
			string text = InputText ?? string.Empty;
			Dictionary<string, string[]> preferences = Preferences();
			List<CompoundGroup> groups = new List<CompoundGroup>();

			// Four progress steps, one after each search.
			OnProgressUpdated?.Invoke(0, 4, 50, 0);
			FindFixedCompounds(text, CompassParts, 1, preferences, groups);
			OnProgressUpdated?.Invoke(1, 0, 0, 0);
			FindFixedCompounds(text, NumberParts, 2, preferences, groups);
			OnProgressUpdated?.Invoke(1, 0, 0, 0);
			FindFixedCompounds(text, FractionParts, 3, preferences, groups);
			OnProgressUpdated?.Invoke(1, 0, 0, 0);
			FindPrefixes(text, preferences, groups);
			OnProgressUpdated?.Invoke(1, 0, 0, 0);

			// With no groups, both arrays are null and the pattern is empty.
			if(groups.Count == 0) {
				OnProgressUpdated?.Invoke(0, 0, 0, 50);
				arrString = null;
				arrInt = null;
				return string.Empty;
			}

			arrString = new string[groups.Count, 8];
			arrInt = new int[groups.Count, 4];
			List<string> forms = new List<string>();
			for(int i = 0; i < groups.Count; i++) {
				CompoundGroup group = groups[i];
				arrString[i, 0] = group.MainExamples[0];
				// When the preferred form never occurs in the text there are no reverse examples,
				// so the preferred form is shown instead. With a preference for closed and only
				// "north-east" in the text, column 1 is "northeast".
				arrString[i, 1] = group.ReverseExamples.Count > 0 ? group.ReverseExamples[0] : group.PreferredForm;
				arrString[i, 2] = arrString[i, 0];
				arrString[i, 3] = arrString[i, 1];
				arrString[i, 6] = string.Join("|", group.MainExamples);
				arrString[i, 4] = string.Join("|", group.ReverseExamples);
				arrString[i, 5] = group.Comment;
				arrString[i, 7] = group.Prefix;
				arrInt[i, 0] = group.MainCount;
				arrInt[i, 1] = group.ReverseCount;
				arrInt[i, 2] = group.Classification;
				arrInt[i, 3] = group.FixCode;
				forms.AddRange(group.MainExamples);
				forms.AddRange(group.ReverseExamples);
			}

			string pattern = string.Empty;
			// Longest forms come first, so an alternation without boundaries prefers "re-entered"
			// over "re-enter" at the same place.
			foreach(string form in forms.Distinct().OrderByDescending(f => f.Length)) pattern += FormPattern(form) + "|";
			return pattern;
		}

		/// <summary>
		/// One reported inconsistency. FixCode is set to 1–3 on every group that is added; Prefix
		/// is set only for classification 4, and PreferredForm and Comment only when a preference
		/// exists.
		/// </summary>
		private class CompoundGroup {
			public int Classification, MainCount, ReverseCount, FixCode;
			public List<string> MainExamples = new List<string>(), ReverseExamples = new List<string>();
			public string Prefix, Comment, PreferredForm;
		}

		// the style sheet's preferred form per word or prefix: Settings rows [1] the choice ("Preferred First" or 1: open,
		// "Preferred Second" or 2: hyphenated, "Preferred Third" or 3: closed), [2] the word or prefix
		private Dictionary<string, string[]> Preferences() {
			// Keys are the word or prefix with spaces and hyphens removed, in lower case; values
			// hold the code as text and the comment (null when Settings has no fourth column).
			Dictionary<string, string[]> result = new Dictionary<string, string[]>();
			// Settings needs at least three columns, because the word is read from column 2.
			if(oStyle?.Settings == null || oStyle.Settings.GetUpperBound(1) < 2) return result;
			string[] choices = new PunctuationSigns().BespokeOptions(19);
			for(int i = 0; i <= oStyle.Settings.GetUpperBound(0); i++) {
				string word = oStyle.Settings[i, 2];
				// A label's position plus one gives the code: the second label gives 2. A cell
				// that is no label gets -1 + 1 = 0 and is then parsed as a number, so "3" gives 3;
				// a row that fails both is skipped.
				int code = Array.FindIndex(choices, c => string.Equals(c, oStyle.Settings[i, 1], StringComparison.OrdinalIgnoreCase)) + 1;
				if(code == 0 && !int.TryParse(oStyle.Settings[i, 1], out code)) continue;
				if(string.IsNullOrEmpty(word) || code < 1 || code > 3) continue;
				// Normalised to the same key the searches build: "North-East" becomes "northeast",
				// matching words[0] + words[1] and a prefix such as "non".
				word = word.Trim().ToLower().Replace(" ", string.Empty).Replace("-", string.Empty);
				string comment = oStyle.Settings.GetUpperBound(1) >= 3 ? oStyle.Settings[i, 3] : null;
				// A later row for the same word overwrites an earlier one.
				result[word] = new[] { Convert.ToString(code), comment };
			}
			return result;
		}

		private static string Joiner(int fixCode) => fixCode == 1 ? Open : fixCode == 2 ? Hyphenated : Closed;

		/// <summary>
		/// Any string other than a space or a hyphen, including the empty closed joiner, gives 3.
		/// </summary>
		private static int JoinerCode(string joiner) => joiner == Open ? 1 : joiner == Hyphenated ? 2 : 3;

		// the length of the first part of a compass, number or fraction compound, or -1
		private static int SplitIndex(string word, int classification) {
			// SplitIndex("fortyone", 2) gives 5 and SplitIndex("northeast", 1) gives 5; prefixes
			// (classification 4) and words with no known first part give -1.
			string[][] parts = classification == 1 ? CompassParts : classification == 2 ? NumberParts : classification == 3 ? FractionParts : null;
			if(parts == null) return -1;
			foreach(string first in parts[0].OrderByDescending(p => p.Length)) if(word.StartsWith(first, StringComparison.OrdinalIgnoreCase)) return first.Length;
			return -1;
		}

		private static string FormPattern(string form) => Regex.Escape(form).Replace(@"\ ", "[ \u00A0]");

		private static void FindFixedCompounds(string text, string[][] parts, int classification, Dictionary<string, string[]> preferences, List<CompoundGroup> groups) {
			// The lookbehind rejects a letter or hyphen before the compound, and the lookahead
			// rejects a letter or a hyphen followed by a letter after it, so "forty-one-year" is
			// not matched. Group 2 is the optional joiner.
			Regex finder = new Regex(@"(?<![\p{L}\-])(" + string.Join("|", parts[0]) + @")([ \u00A0\-]?)(" + string.Join("|", parts[1]) + @")(?![\p{L}]|-\p{L})", RegexOptions.IgnoreCase);

			// per compound (both parts): the forms found, by joiner
			Dictionary<string, Dictionary<string, int>> found = new Dictionary<string, Dictionary<string, int>>();
			// Keeps the order in which compounds first appear, so groups follow the text.
			List<string> order = new List<string>();
			foreach(Match match in finder.Matches(text)) {
				string key = match.Groups[1].Value.ToLower() + "|" + match.Groups[3].Value.ToLower();
				// A hyphen is hyphenated, a space or non-breaking space is open, and no joiner is
				// closed.
				string joiner = match.Groups[2].Value == "-" ? Hyphenated : match.Groups[2].Value.Length > 0 ? Open : Closed;
				if(!found.ContainsKey(key)) {
					found.Add(key, new Dictionary<string, int>());
					order.Add(key);
				}
				found[key][joiner] = found[key].TryGetValue(joiner, out int count) ? count + 1 : 1;
			}

			foreach(string key in order) {
				string[] words = key.Split('|');
				Dictionary<string, int> forms = found[key];
				preferences.TryGetValue(words[0] + words[1], out string[] preference);

				CompoundGroup group = new CompoundGroup { Classification = classification };
				if(preference != null) {
					string preferred = Joiner(Convert.ToInt32(preference[0]));
					// With a preference for hyphenated and counts of open 3, closed 1 and
					// hyphenated 2, the main examples are "forty one" and "fortyone" (count 4) and
					// the reverse is "forty-one" (count 2). A compound found only in the preferred
					// form is not reported.
					List<string> against = forms.Keys.Where(j => j != preferred).OrderByDescending(j => forms[j]).ToList();
					if(against.Count == 0) continue;
					group.FixCode = Convert.ToInt32(preference[0]);
					group.Comment = preference[1];
					group.PreferredForm = words[0] + preferred + words[1];
					foreach(string joiner in against) {
						group.MainExamples.Add(words[0] + joiner + words[1]);
						group.MainCount += forms[joiner];
					}
					if(forms.ContainsKey(preferred)) {
						group.ReverseExamples.Add(group.PreferredForm);
						group.ReverseCount = forms[preferred];
					}
				} else {
					// Without a preference, a compound needs at least two forms. With open 1,
					// hyphenated 5 and closed 2, the main form is "forty one" (count 1), the
					// reverse forms are hyphenated then closed (count 7), and FixCode is 2.
					if(forms.Count < 2) continue;
					List<string> ranked = forms.Keys.OrderBy(j => forms[j]).ToList();
					List<string> others = ranked.Skip(1).OrderByDescending(j => forms[j]).ToList();
					group.MainExamples.Add(words[0] + ranked[0] + words[1]);
					group.MainCount = forms[ranked[0]];
					group.FixCode = JoinerCode(others[0]);
					foreach(string joiner in others) {
						group.ReverseExamples.Add(words[0] + joiner + words[1]);
						group.ReverseCount += forms[joiner];
					}
				}
				groups.Add(group);
			}
		}

		private void FindPrefixes(string text, Dictionary<string, string[]> preferences, List<CompoundGroup> groups) {
			// The style sheet's added prefixes are split on the listed separators, stripped of
			// hyphens and lowercased, and duplicates are dropped: "-pre" becomes "pre".
			List<string> prefixes = new List<string>(DefaultPrefixes);
			if(!string.IsNullOrEmpty(oStyle?.PrefixesToAdd)) {
				foreach(string added in oStyle.PrefixesToAdd.Split(new[] { '|', ',', ';', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
					string prefix = added.Trim().Trim('-').ToLower();
					if(prefix.Length > 0 && !prefixes.Contains(prefix)) prefixes.Add(prefix);
				}
			}

			// every word standing alone, to tell a closed prefix (prewar: "war") from a word that only starts like one
			HashSet<string> words = new HashSet<string>(Regex.Matches(text, @"\p{L}+").Cast<Match>().Select(m => m.Value.ToLower()));

			// Each prefix runs its own search over the whole text; the ordering only makes groups
			// come out longest prefix first.
			foreach(string prefix in prefixes.OrderByDescending(p => p.Length)) {
				// The rest must be at least three letters, so "co-op" is not matched, while
				// "counter" is matched as "co" + "unter" and then filtered out below.
				Regex finder = new Regex(@"(?<![\p{L}\-])(" + Regex.Escape(prefix) + @")([ \u00A0\-]?)(\p{L}{3,})(?![\p{L}]|-\p{L})", RegexOptions.IgnoreCase);

				// the forms found per joiner: word (lower case) and count
				Dictionary<string, Dictionary<string, int>> found = new Dictionary<string, Dictionary<string, int>>();
				List<Match> matches = finder.Matches(text).Cast<Match>().ToList();
				// The rests that this prefix takes with a hyphen anywhere in the text.
				HashSet<string> attached = new HashSet<string>(matches.Where(m => m.Groups[2].Value == "-").Select(m => m.Groups[3].Value.ToLower()));

				foreach(Match match in matches) {
					string rest = match.Groups[3].Value.ToLower();
					string joiner = match.Groups[2].Value == "-" ? Hyphenated : match.Groups[2].Value.Length > 0 ? Open : Closed;
					// open and closed forms count only where the rest is a word on its own (or attached with a hyphen)
					if(joiner == Open && !attached.Contains(rest)) continue;
					// An open form counts only if the same rest also appears hyphenated to this
					// prefix. A closed form also counts when the rest stands alone as a word of
					// four letters or more: "rewrite" counts if "write" or "re-write" appears, but
					// "counter" is dropped because "unter" is neither.
					if(joiner == Closed && !attached.Contains(rest) && !(rest.Length >= 4 && words.Contains(rest))) continue;

					if(!found.ContainsKey(joiner)) found.Add(joiner, new Dictionary<string, int>());
					// Forms are stored in lower case, so examples and the pattern are lower case
					// too.
					string form = prefix + joiner + rest;
					found[joiner][form] = found[joiner].TryGetValue(form, out int count) ? count + 1 : 1;
				}

				CompoundGroup group = new CompoundGroup { Classification = 4, Prefix = prefix };
				preferences.TryGetValue(prefix, out string[] preference);
				// Joiners are ranked by the total count of their forms, highest first.
				List<string> ranked = found.Keys.OrderByDescending(j => found[j].Values.Sum()).ToList();
				List<string> main;
				List<string> reverse;
				if(preference != null) {
					string preferred = Joiner(Convert.ToInt32(preference[0]));
					// The forms against the preference are the main forms and the preferred
					// joiner's forms are the reverse; PreferredForm is just the prefix and joiner,
					// such as "pre-".
					main = ranked.Where(j => j != preferred).ToList();
					reverse = ranked.Where(j => j == preferred).ToList();
					if(main.Count == 0) continue;
					group.FixCode = Convert.ToInt32(preference[0]);
					group.Comment = preference[1];
					group.PreferredForm = prefix + preferred;
				} else {
					if(ranked.Count < 2) continue;
					// the least common form: the fix gives the most common of the others (it can split a closed prefix)
					main = found.Keys.OrderBy(j => found[j].Values.Sum()).Take(1).ToList();
					// The least common joiner is the main form and every other joiner is a reverse
					// form, most common first; FixCode follows the most common of those.
					reverse = ranked.Where(j => j != main[0]).ToList();
					group.FixCode = JoinerCode(reverse[0]);
				}
				// The examples are every distinct word found with each joiner, not just the first
				// one.
				foreach(string joiner in main) {
					group.MainExamples.AddRange(found[joiner].Keys);
					group.MainCount += found[joiner].Values.Sum();
				}
				foreach(string joiner in reverse) {
					group.ReverseExamples.AddRange(found[joiner].Keys);
					group.ReverseCount += found[joiner].Values.Sum();
				}
				groups.Add(group);
			}
		}
		#endregion detection

		public override string GetFixString(Wrappers.LocationTypes locationType, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord) {
			string strFix = string.Empty;
			// This branch handles compass, number and fraction words, and prefix results without a
			// style code.
			if(textResult.ClassificationOfType != 4 || !textResult.Bespoke) {
				// FixCode 3 removes the joiner. Otherwise the fix swaps whichever joiner the word
				// holds for the other, or, for a closed word, splits it after its first part:
				// "fortyone" with FixCode 2 becomes "forty" + HyphenChar + "one".
				if(textResult.FixCode == 3) {
					if(oldWord.IndexOf(AppModel.DeluxeSpace) > -1) {
						strFix = oldWord.Replace(AppModel.DeluxeSpace, string.Empty);
					} else if(oldWord.IndexOf(AppModel.HyphenChar) > -1) {
						strFix = oldWord.Replace(AppModel.HyphenChar, string.Empty);
					}
				} else if(oldWord.IndexOf(AppModel.DeluxeSpace) > -1) {
					strFix = oldWord.Replace(AppModel.DeluxeSpace, AppModel.HyphenChar);
				} else if(oldWord.IndexOf(AppModel.HyphenChar) > -1) {
					strFix = oldWord.Replace(AppModel.HyphenChar, AppModel.DeluxeSpace);
				} else {
					int lngSplit = SplitIndex(oldWord, textResult.ClassificationOfType);
					if(lngSplit > 0 && lngSplit < oldWord.Length) strFix = oldWord.Substring(0, lngSplit) + (textResult.FixCode == 1 ? AppModel.DeluxeSpace : AppModel.HyphenChar) + oldWord.Substring(lngSplit);
				}
			} else {
				// Prefix results insert or swap joiners at the prefix length: "prewar" with prefix
				// "pre" and FixCode 1 becomes "pre" + DeluxeSpace + "war".
				int lngPre = textResult.PrefixText.Length;
				if(textResult.FixCode == 1) {
					if(oldWord.IndexOf(AppModel.HyphenChar) > -1) strFix = oldWord.Replace(AppModel.HyphenChar, AppModel.DeluxeSpace); else strFix = oldWord.Substring(0, lngPre) + AppModel.DeluxeSpace + oldWord.Substring(lngPre, oldWord.Length - lngPre);
				} else if(textResult.FixCode == 2) {
					if(oldWord.IndexOf(AppModel.DeluxeSpace) > -1) strFix = oldWord.Replace(AppModel.DeluxeSpace, AppModel.HyphenChar); else strFix = oldWord.Substring(0, lngPre) + AppModel.HyphenChar + oldWord.Substring(lngPre, oldWord.Length - lngPre);
				} else if(textResult.FixCode == 3) {
					// Records where the removed joiner stood, which the case check below uses.
					int lngGoAway = oldWord.IndexOf(AppModel.DeluxeSpace);
					if(lngGoAway > -1) strFix = oldWord.Replace(AppModel.DeluxeSpace, string.Empty); else {
						lngGoAway = oldWord.IndexOf(AppModel.HyphenChar);
						if(lngGoAway > -1) strFix = oldWord.Replace(AppModel.HyphenChar, string.Empty);
					}
					// If the joiner and the next character are uppercase but the three characters
					// from the joiner are not, the rest is lowercased: "Pre-War" becomes "PreWar"
					// and then "Prewar". When no joiner was found (-1), or the joiner ends the
					// word, Substring throws, and the empty catch leaves strFix as it is.
					try {
						string strTemp = oldWord.Substring(lngGoAway, 2);
						if(strTemp == strTemp.ToUpper()) {
							if(lngGoAway + 3 <= oldWord.Length) {
								strTemp = oldWord.Substring(lngGoAway, 3);
								if(strTemp != strTemp.ToUpper()) strFix = strFix.Substring(0, 1) + strFix.Substring(1, strFix.Length - 1).ToLower();
							}
						}
					} catch { }
				}
			}
			return strFix;
		}

		public override string GetOptionButtonString(Wrappers.LocationTypes locationType, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord, string fixWord) {
			string strRet = string.Empty;
			string strOption = Resources.Strings.labelOption;
			// The label for compass, number and fraction words is chosen from which joiners
			// fixWord lacks; a fixWord holding both gets the "as is" text with no option label.
			if(textResult.ClassificationOfType != 4 || !textResult.Bespoke) {
				if(textResult.FixCode == 3) {
					strOption = string.Empty;
					strRet = Resources.Strings.Combine_FixAsIs;
				} else if(fixWord.IndexOf(AppModel.DeluxeSpace) == -1) strRet = Resources.Strings.Combine_FixAsHyph; else if(fixWord.IndexOf(AppModel.HyphenChar) == -1) strRet = Resources.Strings.Combine_FixAsSpace; else {
					strOption = string.Empty;
					strRet = Resources.Strings.Combine_FixAsIs;
				}
			} else {
				// For prefix results the label follows FixCode, and closing (3) drops the option
				// label.
				if(textResult.FixCode == 2) strRet = Resources.Strings.Bespoke_FixAsHyph; else if(textResult.FixCode == 1) strRet = Resources.Strings.Combine_FixAsSpace; else if(textResult.FixCode == 3) {
					strOption = string.Empty;
					strRet = Resources.Strings.Bespoke_FixAsIs;
				}
			}
			string strXX = string.Empty;
			string strSourceText = textResult.Examples;
			// Examples come from the main or reverse list to match the location, and only the
			// first one is used.
			if(!locationType.IsMain) strSourceText = textResult.ReverseExamples;
			string[] arrays = strSourceText.Split('|');
			if(textResult.ClassificationOfType == 3) {
				strRet = strRet.Substring(1, strRet.Length - 1);
				if(fixWord.IndexOf(AppModel.DeluxeSpace) == -1) strOption += AppModel.HyphenChar; else strOption += AppModel.DeluxeSpace;
				// Fractions show the second part. For "one-third", SplitIndex gives 3, "-" is not
				// a letter, and the text from 4 is "third". For "onethird", 't' is a letter, so
				// lngFF becomes 2 and the text from 3 is again "third".
				int lngFF = SplitIndex(arrays[0], 3); if(lngFF > -1 && char.IsLetter(arrays[0], lngFF)) lngFF--;
				strXX = arrays[0].Substring(lngFF + 1, arrays[0].Length - lngFF - 1);
			} else {
				// Other words show their first part: the prefix, or the text before the split,
				// such as "forty" from "forty-one".
				if(!string.IsNullOrEmpty(textResult.PrefixText)) strXX = arrays[0].Substring(0, textResult.PrefixText.Length); else if(fixWord.IndexOf(AppModel.DeluxeSpace) > -1) strXX = arrays[0].Substring(0, SplitIndex(arrays[0], textResult.ClassificationOfType)); else if(fixWord.IndexOf(AppModel.HyphenChar) > -1) strXX = arrays[0].Substring(0, SplitIndex(arrays[0], textResult.ClassificationOfType));
			}
			return strOption + strXX + strRet;
		}

		public override string GetOptionInstructionString(Wrappers.LocationTypes locationType, int locationIndex, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord, string fixWord) => string.Empty;

		/// <summary>
		/// Empty when there are no main locations; otherwise NullChar separators become ArrowChar.
		/// </summary>
		public override string GetResultSummaryString(Wrappers.ITextResult textResult) => textResult.MainLocationsCount > 0 ? textResult.MainTextFound.Replace(AppModel.NullChar, AppModel.ArrowChar) : string.Empty;

		public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex) {
			base.WrapOldResult(newResult, oldResult, oldArrayIndex);
			// Column 2 gives the classification, columns 6 and 4 the main and reverse examples,
			// and column 7 the prefix for classification 4.
			newResult.ClassificationOfType = oldResult.arrResultsCount[oldArrayIndex, 2];
			newResult.Examples = oldResult.arrResultsString[oldArrayIndex, 6];
			newResult.ReverseExamples = oldResult.arrResultsString[oldArrayIndex, 4];
			if(newResult.ClassificationOfType == 4) newResult.PrefixText = oldResult.arrResultsString[oldArrayIndex, 7];
			// GetInitialList writes a FixCode of 1–3 into column 3 for every group, so each of its
			// rows is marked Bespoke here.
			if(oldResult.arrResultsCount[oldArrayIndex, 3] != 0) {
				newResult.Bespoke = true;
				newResult.FixCode = oldResult.arrResultsCount[oldArrayIndex, 3];
			}
			return newResult;
		}
	}
}
