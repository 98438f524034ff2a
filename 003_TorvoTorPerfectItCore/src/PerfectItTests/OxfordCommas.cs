using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests {
	public class OxfordCommas : PerfectItTest {
		public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
		public event ProgressUpdateHandler OnProgressUpdated;
		public StyleResults oStyle;

		public const string OxfordCommaSetting = "Oxford comma setting";
		public const string PreferUse = "Prefer Use";
		// column 2 when the style sheet makes no choice
		public const OxfordCommaPreferenceTypes NoPreference = 0;

		// an item of a list: one or two words
		private const string ListItem = @"[\p{L}\p{N}][\p{L}\p{N}'’\-]*(?: [\p{L}\p{N}][\p{L}\p{N}'’\-]*)?";
		// the first item: one word, or two capitalised words (a name such as New York)
		private const string FirstItem = @"(?:\p{Lu}[\p{L}\p{N}'’\-]* \p{Lu}[\p{L}\p{N}'’\-]*|[\p{L}\p{N}][\p{L}\p{N}'’\-]*)";
		// three or more items: "a, b, and c" (group 1 holds the comma before "and"/"or") or "a, b and c"
		private static readonly Regex ListPattern = new Regex(@"(?<![\p{L}\p{N}'’\-])" + FirstItem + @"(?:, " + ListItem + @")+(,?) (?i:and|or) [\p{L}\p{N}][\p{L}\p{N}'’\-]*");

		public OxfordCommas()
			: base(TestTypes.OxfordComma) {
		}

		/// <summary>
		/// Finds the lists of three or more items written with the serial (Oxford) comma and without it.
		/// One row: [0,0] a list to change, [0,1] a list in the form kept; counts [0,0] lists to change,
		/// [0,1] lists kept, [0,2] the form to give them (OxfordCommaPreferenceTypes), [0,3] 1 when the
		/// style sheet chose it. Lists of both forms are only a result when the style sheet has no
		/// preference; with one, any list in the other form is. Returns the lists as one regex pattern.
		/// </summary>
		public string GetInitialList(ref string[,] arrString, ref int[,] arrInt) {
			List<string> lstWith = new List<string>();
			List<string> lstWithout = new List<string>();
			bool blnFirstWith = false;

			string[] arrParas = (InputText ?? string.Empty).Split('\r');
			OnProgressUpdated?.Invoke(0, arrParas.Length, 50);

			foreach (string strPara in arrParas) {
				OnProgressUpdated?.Invoke(1);
				foreach (Match m in ListPattern.Matches(strPara)) {
					if (lstWith.Count + lstWithout.Count == 0) blnFirstWith = m.Groups[1].Length > 0;
					if (m.Groups[1].Length > 0) lstWith.Add(m.Value);
					else lstWithout.Add(m.Value);
				}
			}

			OxfordCommaPreferenceTypes preference = GetStylePreference();
			bool blnBespoke = preference != NoPreference;
			if (!blnBespoke) {
				if (lstWith.Count == 0 || lstWithout.Count == 0) {
					arrString = null;
					arrInt = null;
					OnProgressUpdated?.Invoke(0, 0, 0, 50);
					return string.Empty;
				}
				// the document's usual form; a tie goes to the form it uses first
				if (lstWith.Count > lstWithout.Count || lstWith.Count == lstWithout.Count && blnFirstWith)
					preference = OxfordCommaPreferenceTypes.UseOxfordComma;
				else
					preference = OxfordCommaPreferenceTypes.DoNotUseOxfordComma;
			}

			List<string> lstChange = preference == OxfordCommaPreferenceTypes.UseOxfordComma ? lstWithout : lstWith;
			List<string> lstKeep = preference == OxfordCommaPreferenceTypes.UseOxfordComma ? lstWith : lstWithout;

			if (lstChange.Count == 0) {
				arrString = null;
				arrInt = null;
				OnProgressUpdated?.Invoke(0, 0, 0, 50);
				return string.Empty;
			}

			arrString = new string[1, 2];
			arrInt = new int[1, 4];
			arrString[0, 0] = lstChange[0];
			arrString[0, 1] = lstKeep.Count > 0 ? lstKeep[0] : string.Empty;
			arrInt[0, 0] = lstChange.Count;
			arrInt[0, 1] = lstKeep.Count;
			arrInt[0, 2] = (int)preference;
			arrInt[0, 3] = blnBespoke ? 1 : 0;

			List<string> lstPattern = new List<string>();
			foreach (string strList in lstChange) {
				string strEscaped = Regex.Escape(strList);
				if (!lstPattern.Contains(strEscaped)) lstPattern.Add(strEscaped);
			}
			foreach (string strList in lstKeep) {
				string strEscaped = Regex.Escape(strList);
				if (!lstPattern.Contains(strEscaped)) lstPattern.Add(strEscaped);
			}
			return string.Join("|", lstPattern.ToArray());
		}

		/// <summary>
		/// The style sheet's "Oxford comma setting": "Prefer Use", or a "Prefer ..." not to use it.
		/// </summary>
		public OxfordCommaPreferenceTypes GetStylePreference() {
			if (oStyle == null || !oStyle.BespokeExists || oStyle.Settings == null || oStyle.Settings.GetUpperBound(1) < 3)
				return NoPreference;

			for (int i = 0; i <= oStyle.Settings.GetUpperBound(0); i++) {
				if (oStyle.Settings[i, 0] == OxfordCommaSetting) {
					string strChoice = oStyle.Settings[i, 3];
					if (strChoice == PreferUse) return OxfordCommaPreferenceTypes.UseOxfordComma;
					if (!string.IsNullOrEmpty(strChoice) && strChoice.StartsWith("Prefer")) return OxfordCommaPreferenceTypes.DoNotUseOxfordComma;
					break;
				}
			}
			return NoPreference;
		}

		// a list to change takes the form kept (FixCode: the form to give, column 2); a list kept takes the other form
		public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord) {
			bool blnAddComma = (textResult.FixCode == (int)OxfordCommaPreferenceTypes.UseOxfordComma) == locationType.IsMain;
			if (blnAddComma)
				return Regex.Replace(oldWord, @"(?<!,) ((?i:and|or) \S+)$", ", $1");
			return Regex.Replace(oldWord, @", ((?i:and|or) \S+)$", " $1");
		}

		public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex) {
			base.WrapOldResult(newResult, oldResult, oldArrayIndex);
			newResult.FixCode = oldResult.arrResultsCount[oldArrayIndex, 2];
			return newResult;
		}

		public override string GetResultSummaryString(ITextResult textResult) {
			string strS1 = textResult.MainLocationsCount != 1 ? "s" : string.Empty;
			string strS2 = textResult.ReverseLocationsCount != 1 ? "s" : string.Empty;
			return "Lists of three or more items are punctuated in different ways: " + textResult.MainLocationsCount + " list" + strS1 +
				" such as '" + textResult.MainTextFound + "' and " + textResult.ReverseLocationsCount + " list" + strS2 +
				(string.IsNullOrEmpty(textResult.ReverseTextFound) ? string.Empty : " such as '" + textResult.ReverseTextFound + "'") + ".";
		}
	}
}
