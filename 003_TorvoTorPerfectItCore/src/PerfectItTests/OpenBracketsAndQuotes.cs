using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests {
	public class OpenBracketsAndQuotes : PerfectItTest {
		public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
		public event ProgressUpdateHandler OnProgressUpdated;
		public StyleResults oStyle;

		/// <summary>
		/// The symbols checked: each opening symbol is followed by its closing one (opening + 1).
		/// </summary>
		public enum OpenAndClosedSymbols {
			OpenRoundBracket = 0,
			CloseRoundBracket = 1,
			OpenSquareBracket = 2,
			CloseSquareBracket = 3,
			OpenDoubleQuote = 4,
			CloseDoubleQuote = 5,
			OpenSingleQuote = 6,
			CloseSingleQuote = 7,
			NotASymbol = 8
		}

		private const string Symbols = "()[]“”‘’";

		public OpenBracketsAndQuotes()
			: base(TestTypes.OpenBrackets) {
		}

		public OpenAndClosedSymbols GetSymbolType(string strSymbol) {
			if (string.IsNullOrEmpty(strSymbol)) return OpenAndClosedSymbols.NotASymbol;
			int iAt = Symbols.IndexOf(strSymbol.Substring(0, 1), StringComparison.Ordinal);
			return iAt == -1 ? OpenAndClosedSymbols.NotASymbol : (OpenAndClosedSymbols)iAt;
		}

		/// <summary>
		/// Finds the brackets and quotation marks opened in a paragraph and not closed in it. One row per
		/// place: [i,0] the text from the opening symbol to the end of the paragraph (nothing in [i,1]: no
		/// other form); counts [i,0] 1, [i,2] the symbol (OpenAndClosedSymbols), [i,3] the paragraph.
		/// A ’ between letters is an apostrophe, and one with no ‘ open is taken as one too.
		/// Returns the places as one regex pattern.
		/// </summary>
		public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, string[] arrParagraphStrings) {
			string[] arrParas = arrParagraphStrings ?? (InputText ?? string.Empty).Split('\r');
			int iFirst = arrParagraphStrings == null ? 0 : 1;

			List<string[]> lstStrings = new List<string[]>();
			List<int[]> lstInts = new List<int[]>();
			List<string> lstPattern = new List<string>();

			OnProgressUpdated?.Invoke(0, arrParas.Length, 50);

			for (int i = iFirst; i < arrParas.Length; i++) {
				OnProgressUpdated?.Invoke(1);
				string strPara = arrParas[i];
				if (string.IsNullOrEmpty(strPara)) continue;
				strPara = strPara.TrimEnd('\r', '\a', '\n');

				// positions of the symbols still open, per kind
				List<int>[] arrOpen = new List<int>[4];
				for (int k = 0; k < 4; k++) arrOpen[k] = new List<int>();

				for (int c = 0; c < strPara.Length; c++) {
					OpenAndClosedSymbols symbol = GetSymbolType(strPara.Substring(c, 1));
					if (symbol == OpenAndClosedSymbols.NotASymbol) continue;
					int iKind = (int)symbol / 2;

					if (symbol == OpenAndClosedSymbols.CloseSingleQuote) {
						bool blnLetterBefore = c > 0 && char.IsLetterOrDigit(strPara[c - 1]);
						bool blnLetterAfter = c < strPara.Length - 1 && char.IsLetterOrDigit(strPara[c + 1]);
						if (blnLetterBefore && blnLetterAfter) continue;
					}

					if ((int)symbol % 2 == 0)
						arrOpen[iKind].Add(c);
					else if (arrOpen[iKind].Count > 0)
						arrOpen[iKind].RemoveAt(arrOpen[iKind].Count - 1);
				}

				for (int k = 0; k < 4; k++) {
					foreach (int iStart in arrOpen[k]) {
						string strFound = strPara.Substring(iStart).TrimEnd();
						lstStrings.Add(new string[] { strFound, string.Empty });
						lstInts.Add(new int[] { 1, 0, k * 2, i });
						string strEscaped = Regex.Escape(strFound);
						if (!lstPattern.Contains(strEscaped)) lstPattern.Add(strEscaped);
					}
				}
			}

			if (lstStrings.Count == 0) {
				arrString = null;
				arrInt = null;
				OnProgressUpdated?.Invoke(0, 0, 0, 50);
				return string.Empty;
			}

			arrString = new string[lstStrings.Count, 2];
			arrInt = new int[lstStrings.Count, 4];
			for (int i = 0; i < lstStrings.Count; i++) {
				arrString[i, 0] = lstStrings[i][0];
				arrString[i, 1] = lstStrings[i][1];
				for (int j = 0; j < 4; j++) arrInt[i, j] = lstInts[i][j];
			}

			return string.Join("|", lstPattern.ToArray());
		}

		// nothing is changed for the user: only the non-breaking hyphens of the text found go (as Fix does)
		public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord) {
			return oldWord.Replace("\u2011", string.Empty);
		}

		public override string GetResultSummaryString(ITextResult textResult) {
			string strOpen = string.IsNullOrEmpty(textResult.MainTextFound) ? string.Empty : textResult.MainTextFound.Substring(0, 1);
			OpenAndClosedSymbols symbol = GetSymbolType(strOpen);
			string strClose = symbol == OpenAndClosedSymbols.NotASymbol ? string.Empty : Symbols.Substring((int)symbol + 1, 1);
			return "'" + strOpen + "' is opened and not closed with '" + strClose + "' in the same paragraph.";
		}
	}
}
