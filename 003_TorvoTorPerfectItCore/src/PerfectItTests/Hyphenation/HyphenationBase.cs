/*
 * Finds compounds whose parts are written two competing ways and builds the result arrays and
 * search pattern that the derived tests use. GetHyphenArrays scans the input for compounds joined
 * by hyphens or en dashes. GetInitialList fills that array first if it is null, pairs each
 * compound that uses this test's joiner with its other form, adds the style sheet's pairs, and
 * counts every form in a second scan. GetFixString turns a found word into its other form.
 * Progress goes out through OnProgressUpdated during both scans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NetSpell.SpellChecker;
using NetSpell.SpellChecker.Dictionary;
using TorvoTor.PerfectIt.Core.Document;
using TorvoTor.PerfectIt.Core.GuiElements;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Hyphenation
{
	public class HyphenationBase : PerfectItTest
	{
		/// <summary>
		/// Exclude is a '|'-separated list of words to skip, and the FindReplace rows hold find,
		/// replace and an optional comment. When this is null, neither is used.
		/// </summary>
		public StyleResults oStyle = null;
		public string[,] arrHyphenMatches = null;

		/// <summary>
		/// Before each scan the callback gets (0, total matches, share of the bar, 0), then (1, 0,
		/// 0, 0) once per match. If GetInitialList finds nothing to report, it sends only
		/// countDirect = 50.
		/// </summary>
		public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
		public event ProgressUpdateHandler OnProgressUpdated;

		public Spelling oSpell;
		private bool bFixedException = false;

		public HyphenationBase(TestTypes testType) : base(testType)
		{

		}

		// characters that make up the parts of a compound
		private const string strPartChars = @"\p{L}\p{N}";

		/// <summary>
		/// Collects every compound joined by hyphens or by en dashes in the input text.
		/// arrHyphenMatches rows: [i, 0] the compound in lower case, [i, 1] the joining character,
		/// [i, 2] the number of times it occurs. Kept by Test and reused by the next hyphenation test.
		/// </summary>
		public void GetHyphenArrays()
		{
			// The empty array is set before the early return so that GetUpperBound(0) still works.
			// On zero rows it gives -1, and the loop in GetInitialList does not run.
			arrHyphenMatches = new string[0, 3];
			if (string.IsNullOrEmpty(InputText)) return;

			// A compound is two or more runs of letters or digits joined by hyphens or en dashes.
			// The lookarounds keep a match from starting or ending inside a longer compound, so
			// "well-to-do" matches whole and never as "to-do".
			Regex reCompound = new Regex(@"(?<![" + strPartChars + @"\-–])[" + strPartChars + @"]+(?:[\-–][" + strPartChars + @"]+)+(?![" + strPartChars + @"]|[\-–][" + strPartChars + @"])");
			MatchCollection mc = reCompound.Matches(InputText);

			if (OnProgressUpdated != null) OnProgressUpdated(0, mc.Count, 30, 0);

			List<string> lstFound = new List<string>();
			Dictionary<string, int> dicCount = new Dictionary<string, int>();

			foreach (Match m in mc)
			{
				if (OnProgressUpdated != null) OnProgressUpdated(1, 0, 0, 0);

				// Lower-casing merges "Long-Term" and "long-term" into one row and one count.
				string strFound = m.Value.ToLower();

				// only one kind of joining character in a compound
				if (strFound.IndexOf("-") > -1 && strFound.IndexOf("–") > -1) continue;

				// The list keeps first-seen order while the dictionary counts repeats. For
				// example, "long-term" twice and "x-ray" once give the rows long-term/2 and
				// x-ray/1.
				if (dicCount.ContainsKey(strFound)) dicCount[strFound]++;
				else
				{
					dicCount.Add(strFound, 1);
					lstFound.Add(strFound);
				}
			}

			arrHyphenMatches = new string[lstFound.Count, 3];
			for (int i = 0; i < lstFound.Count; i++)
			{
				arrHyphenMatches[i, 0] = lstFound[i];
				// Mixed compounds were skipped above, so an en dash anywhere means every joiner in
				// the compound is an en dash.
				arrHyphenMatches[i, 1] = lstFound[i].IndexOf("–") > -1 ? "–" : "-";
				arrHyphenMatches[i, 2] = Convert.ToString(dicCount[lstFound[i]]);
			}
		}

		/// <summary>
		/// Finds the compounds written in two ways for this test: hyphen and space (1), hyphen and closed up (2),
		/// en dash and hyphen (3), en dash and space (4); and the style sheet's own find/replace pairs.
		/// arrString rows: [0] main form, [1] reverse form, [2] comment; arrInt rows: [0] main count,
		/// [1] reverse count, [2] 1 where the row comes from the style sheet. The main form is the less common one, as
		/// IntlSpelling orders its rows (for a style sheet row, the form to be replaced). Returns the forms found as a "|"-ended list for the search.
		/// </summary>
		public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, ref string strErrorLog)
		{
			string strPattern = string.Empty;
			try
			{
				if (arrHyphenMatches == null) GetHyphenArrays();

				// The defaults give the hyphen-against-space pair. HyphenationWords compares with
				// the closed-up form, EnDashHyphens compares an en dash with a hyphen, and
				// EnDashSpaces compares an en dash with a space.
				string strJoin = "-";
				string strOther = " ";
				if (TestType == TestTypes.HyphenationWords) strOther = string.Empty;
				else if (TestType == TestTypes.EnDashHyphens)
				{
					strJoin = "–";
					strOther = "-";
				}
				else if (TestType == TestTypes.EnDashSpaces) strJoin = "–";

				// words the style sheet says to leave alone
				List<string> lstExclude = new List<string>();
				if (oStyle != null && !string.IsNullOrEmpty(oStyle.Exclude))
				{
					foreach (string strEx in oStyle.Exclude.Split('|'))
					{
						// Entries are trimmed and lower-cased so they can match the lower-case
						// compounds; blank entries are dropped.
						if (!string.IsNullOrEmpty(strEx.Trim())) lstExclude.Add(strEx.Trim().ToLower());
					}
				}

				// pairs: form with the joining character, and the other form
				List<string[]> lstPairs = new List<string[]>();

				// the style sheet's find/replace rows come first: find is the form to change
				if (oStyle != null && oStyle.FindReplace != null)
				{
					for (int i = 0; i <= oStyle.FindReplace.GetUpperBound(0); i++)
					{
						// Rows missing either side are skipped. The comment column is read only
						// when the array has a third column.
						if (string.IsNullOrEmpty(oStyle.FindReplace[i, 0]) || string.IsNullOrEmpty(oStyle.FindReplace[i, 1])) continue;
						string strComment = oStyle.FindReplace.GetUpperBound(1) >= 2 ? oStyle.FindReplace[i, 2] : null;
						lstPairs.Add(new string[] { oStyle.FindReplace[i, 0].ToLower(), oStyle.FindReplace[i, 1].ToLower(), "1", strComment });
					}
				}

				// Only compounds joined by this test's character take part, so a hyphen test
				// ignores en-dash compounds and the other way round.
				for (int i = 0; i <= arrHyphenMatches.GetUpperBound(0); i++)
				{
					if (arrHyphenMatches[i, 1] != strJoin) continue;

					string strCompound = arrHyphenMatches[i, 0];
					// For HyphenationWords, "e-mail" pairs with "email"; for HyphenationSpaces, it
					// pairs with "e mail".
					string strReverse = strCompound.Replace(strJoin, strOther);

					if (lstExclude.Contains(strCompound) || lstExclude.Contains(strReverse)) continue;

					bool blnInStyle = false;
					// A pair the style sheet already gives, in either order, is not added again,
					// so the style sheet's direction wins.
					foreach (string[] arrPair in lstPairs)
					{
						if ((arrPair[0] == strCompound && arrPair[1] == strReverse) || (arrPair[0] == strReverse && arrPair[1] == strCompound))
						{
							blnInStyle = true;
							break;
						}
					}
					if (!blnInStyle) lstPairs.Add(new string[] { strCompound, strReverse, "0", null });
				}

				// count every form in one pass over the text
				Dictionary<string, int> dicCount = new Dictionary<string, int>();
				foreach (string[] arrPair in lstPairs)
				{
					// A form shared by several pairs gets one counter, so every pair that includes
					// it sees the same total.
					if (!dicCount.ContainsKey(arrPair[0])) dicCount.Add(arrPair[0], 0);
					if (!dicCount.ContainsKey(arrPair[1])) dicCount.Add(arrPair[1], 0);
				}

				if (dicCount.Count > 0)
				{
					string strAll = FormsPattern(dicCount.Keys);
					// This uses the same boundaries as the compound scan but ignores case, so a
					// form is counted only as a whole compound and not inside a longer one.
					Regex reForms = new Regex(@"(?<![" + strPartChars + @"\-–])(?:" + strAll + @")(?![" + strPartChars + @"]|[\-–][" + strPartChars + @"])", RegexOptions.IgnoreCase);
					MatchCollection mc = reForms.Matches(InputText);

					if (OnProgressUpdated != null) OnProgressUpdated(0, mc.Count, 50, 0);

					foreach (Match m in mc)
					{
						if (OnProgressUpdated != null) OnProgressUpdated(1, 0, 0, 0);
						// FormsPattern lets a space match a non-breaking space, so a form written
						// with one is turned back into a plain space to find its counter.
						string strFound = m.Value.ToLower().Replace("\u00A0", " ");
						if (dicCount.ContainsKey(strFound)) dicCount[strFound]++;
					}
				}

				List<string[]> lstGroups = new List<string[]>();
				List<int[]> lstCounts = new List<int[]>();

				foreach (string[] arrPair in lstPairs)
				{
					int intFirst = dicCount[arrPair[0]];
					int intSecond = dicCount[arrPair[1]];

					// A style sheet pair is reported whenever its find form occurs, even if the
					// replacement never does, and it keeps its own order and comment.
					if (arrPair[2] == "1")
					{
						if (intFirst == 0) continue;
						lstGroups.Add(new string[] { arrPair[0], arrPair[1], arrPair[3] });
						lstCounts.Add(new int[] { intFirst, intSecond, 1 });
					}
					else if (intFirst > 0 && intSecond > 0)
					{
						if (intFirst > intSecond)
						{
							lstGroups.Add(new string[] { arrPair[1], arrPair[0], null });
							lstCounts.Add(new int[] { intSecond, intFirst, 0 });
						}
						else
						{
							lstGroups.Add(new string[] { arrPair[0], arrPair[1], null });
							lstCounts.Add(new int[] { intFirst, intSecond, 0 });
						}
					}
				}

				// When nothing is left to report, both arrays are nulled and an empty pattern is
				// returned.
				if (lstGroups.Count == 0)
				{
					if (OnProgressUpdated != null) OnProgressUpdated(0, 0, 0, 50);
					arrString = null;
					arrInt = null;
					return string.Empty;
				}

				arrString = new string[lstGroups.Count, 3];
				arrInt = new int[lstGroups.Count, 3];
				List<string> lstForms = new List<string>();
				for (int i = 0; i < lstGroups.Count; i++)
				{
					for (int j = 0; j < 3; j++)
					{
						arrString[i, j] = lstGroups[i][j];
						arrInt[i, j] = lstCounts[i][j];
					}
					lstForms.Add(lstGroups[i][0]);
					lstForms.Add(lstGroups[i][1]);
				}

				// The forms go longest first inside an opening group with a trailing '|'. For
				// example, "e-mail" and "email" give "(e-mail|email|".
				strPattern = "(" + FormsPattern(lstForms) + "|";
			}
			catch (Exception ex)
			{
				// The message and stack trace are appended to the caller's log, and the outputs
				// are cleared so that a failed run reports nothing.
				strErrorLog += "\r\n" + ex.Message + ex.StackTrace;
				arrString = null;
				arrInt = null;
				strPattern = string.Empty;
			}

			return strPattern;
		}

		// the forms made safe for a regex, longest first, separated by "|"
		private static string FormsPattern(IEnumerable<string> forms)
		{
			List<string> lstSafe = new List<string>();
			// Duplicates are removed and longer forms go first, so the alternation tries
			// "long-term care" before "long-term", which would otherwise match on its own.
			foreach (string strForm in forms.Distinct().OrderByDescending(s => s.Length))
			{
				if (string.IsNullOrEmpty(strForm)) continue;
				// Each escaped space becomes a class that matches either a space or a non-breaking
				// space.
				lstSafe.Add(Regex.Escape(strForm).Replace(@"\ ", "[ \u00A0]"));
			}
			return string.Join("|", lstSafe);
		}

		public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
		{
			string sUCaseOldWord = oldWord.ToUpper();

			string sFixString;
			// Exact-case swaps in both directions are tried first, then case-insensitive swaps for
			// HyphenationWords, then position-by-position rewrites for the space tests, then a
			// plain swap of the joiner, and finally the stored form for the other side. Every
			// branch ends in MatchCapitalization.
			if (oldWord.IndexOf(textResult.MainTextFound) > -1)
			{
				// For example, old word "long-term" with main "long-term" and reverse "long term"
				// gives "long term".
				sFixString = oldWord.Replace(textResult.MainTextFound, textResult.ReverseTextFound);
			}
			else if (oldWord.IndexOf(textResult.ReverseTextFound) > -1)
			{
				sFixString = oldWord.Replace(textResult.ReverseTextFound, textResult.MainTextFound);
			}
            else if (TestType == TestTypes.HyphenationWords && sUCaseOldWord.IndexOf(textResult.MainTextFound.ToUpper()) > -1)
			{
				sFixString = Regex.Replace(oldWord, Regex.Escape(textResult.MainTextFound), m => textResult.ReverseTextFound, RegexOptions.IgnoreCase);
			}
            else if (TestType == TestTypes.HyphenationWords && sUCaseOldWord.IndexOf(textResult.ReverseTextFound.ToUpper()) > -1)
			{
				sFixString = Regex.Replace(oldWord, Regex.Escape(textResult.ReverseTextFound), m => textResult.MainTextFound, RegexOptions.IgnoreCase);
			}
			else if (TestType == TestTypes.HyphenationSpaces | TestType == TestTypes.EnDashSpaces && sUCaseOldWord.IndexOf(textResult.MainTextFound.ToUpper()) > -1)
			{
				// The old word's letters are kept, so its capitals survive; only the joiners are
				// taken from the target form.
				sFixString = ReplaceCapsStringReverse(oldWord, textResult.ReverseTextFound, false);
			}
			else if (TestType == TestTypes.HyphenationSpaces | TestType == TestTypes.EnDashSpaces && sUCaseOldWord.IndexOf(textResult.ReverseTextFound.ToUpper()) > -1)
			{
				sFixString = ReplaceCapsStringReverse(oldWord, textResult.MainTextFound, false);
			}
			else if (oldWord.IndexOf("-") > -1)
			{
				// This fallback runs when neither stored form is found in the old word. The space
				// tests turn hyphens into spaces, and the other tests turn them into en dashes.
				if (TestType == TestTypes.HyphenationSpaces | TestType == TestTypes.EnDashSpaces)
					sFixString = oldWord.Replace("-", " ");
				else
					sFixString = oldWord.Replace("-", "–");
			}
			else if (oldWord.IndexOf("–") > -1)
			{
				if (TestType == TestTypes.HyphenationWords)
					sFixString = oldWord.Replace("–", "-");
				else if (TestType == TestTypes.HyphenationSpaces)
					sFixString = oldWord.Replace("–", " ");
				else
					sFixString = oldWord.Replace("–", "-");
			}
			else
			{
				// With no joiner at all, as in a closed-up "email", the stored form for the
				// opposite side is used as it is.
				if (locationType.IsMain)
					sFixString = string.Copy(textResult.ReverseTextFound);
				else
					sFixString = string.Copy(textResult.MainTextFound);					
			}

			return MatchCapitalization(oldWord, sFixString);
		}

		/// <summary>
		/// Walks the target form against the old word one character at a time, keeping the old
		/// word's characters but taking the target's joiner where they differ. sWord must be at
		/// least as long as sString. For example, "Long-Term" with target "long term" gives "Long
		/// Term", and a longer old word keeps its tail because only the rebuilt prefix is replaced.
		/// </summary>
		private string ReplaceCapsStringReverse(string sWord, string sString, bool bHyphens)
		{
			string sFixWord = string.Empty;
			string sReplaceChar = "–";
			if (!bHyphens) sReplaceChar = " ";
			for (int i = 0; i < sString.Length; i++)
			{
				string sMainChar = sString.Substring(i, 1);
				string sWordChar = sWord.Substring(i, 1);

				// A hyphen in the old word, or an en dash when swapping with spaces, takes the
				// target's character only if that character is the replace character.
				if (sWordChar == "-" || (!bHyphens && sWordChar == "–"))
				{
					if (sMainChar == sReplaceChar)
					{
						sFixWord += sMainChar;
					}
					else
						sFixWord += sWordChar;
				}
				else if (sWordChar == sReplaceChar)
				{
					if (sMainChar == "-")
						sFixWord += sMainChar;
					else if (sMainChar == " ")
						sFixWord += sMainChar;
					else if (sMainChar == "–")
						sFixWord += sMainChar;
					else
						sFixWord += sWordChar;
				}
				else
					sFixWord += sWordChar;
			}

			sString = sWord.Replace(sWord.Substring(0, sFixWord.Length), sFixWord);

			return sString;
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
			string sMainString;
			string sReverseString;

			if (textResult.MainTextFound.IndexOf("–") == -1)
			{
				sMainString = (textResult.MainLocationsCount > 1) ? "hyphens" : "hyphen";
				sReverseString = (textResult.ReverseLocationsCount > 1) ? "en dashes" : "en dash";
			}
			else
			{
				sMainString = (textResult.MainLocationsCount > 1) ? "en dashes" : "en dash";
				sReverseString = (textResult.ReverseLocationsCount > 1) ? "hyphens" : "hyphen";
			}

			// Both counts are shown only when the other form occurs and the result did not come
			// from the style sheet. For example, 1 "long term" and 3 "long-term" give 'Found 1 use
			// of "long term" and 3 use of "long-term"'.
			if (textResult.ReverseLocationsCount > 0 && !textResult.Bespoke)
			{
				return string.Format("Found {0} use of \"{1}\" and {2} use of \"{3}\"",
                    textResult.MainLocationsCount, textResult.MainTextFound, textResult.ReverseLocationsCount, textResult.ReverseTextFound,
                    sMainString, sReverseString);
			}

			return string.Format("Found {0} use of \"{1}\"", textResult.MainLocationsCount, textResult.MainTextFound, sMainString);
		}
	}
}
