using System;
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
		public StyleResults oStyle = null;
		public string[,] arrHyphenMatches = null;

		public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
		public event ProgressUpdateHandler OnProgressUpdated;

		public Spelling oSpell;
		private bool bFixedException = false;

		public HyphenationBase(TestTypes testType) : base(testType)
		{

		}

		public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
		{
			string sUCaseOldWord = oldWord.ToUpper();

			string sFixString;
			if (oldWord.IndexOf(textResult.MainTextFound) > -1)
			{
				sFixString = oldWord.Replace(textResult.MainTextFound, textResult.ReverseTextFound);
			}
			else if (oldWord.IndexOf(textResult.ReverseTextFound) > -1)
			{
				sFixString = oldWord.Replace(textResult.ReverseTextFound, textResult.MainTextFound);
			}
            else if (TestType == TestTypes.HyphenationWords && sUCaseOldWord.IndexOf(textResult.MainTextFound.ToUpper()) > -1)
			{
				sFixString = ReplaceCapsStringReverse(oldWord, textResult.ReverseTextFound, true);
			}
            else if (TestType == TestTypes.HyphenationWords && sUCaseOldWord.IndexOf(textResult.ReverseTextFound.ToUpper()) > -1)
			{
				sFixString = ReplaceCapsStringReverse(oldWord, textResult.MainTextFound, true);
			}
			else if (TestType == TestTypes.HyphenationSpaces | TestType == TestTypes.EnDashSpaces && sUCaseOldWord.IndexOf(textResult.MainTextFound.ToUpper()) > -1)
			{
				sFixString = ReplaceCapsStringReverse(oldWord, textResult.ReverseTextFound, false);
			}
			else if (TestType == TestTypes.HyphenationSpaces | TestType == TestTypes.EnDashSpaces && sUCaseOldWord.IndexOf(textResult.ReverseTextFound.ToUpper()) > -1)
			{
				sFixString = ReplaceCapsStringReverse(oldWord, textResult.MainTextFound, false);
			}
			else if (oldWord.IndexOf("-") > -1)
			{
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
					sFixString = oldWord.Replace("–", string.Empty);
			}
			else
			{
				if (locationType.IsMain)
					sFixString = string.Copy(textResult.ReverseTextFound);
				else
					sFixString = string.Copy(textResult.MainTextFound);					
			}

			return MatchCapitalization(oldWord, sFixString);
		}

		private string ReplaceCapsStringReverse(string sWord, string sString, bool bHyphens)
		{
			string sFixWord = string.Empty;
			string sReplaceChar = "–";
			if (!bHyphens) sReplaceChar = " ";
			for (int i = 0; i < sString.Length; i++)
			{
				string sMainChar = sString.Substring(i, 1);
				string sWordChar = sWord.Substring(i, 1);

				if (sWordChar == "-")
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

			if (textResult.ReverseLocationsCount > 0 && !textResult.Bespoke)
			{
				return string.Format("Found {0} use of \"{1}\" and {2} use of \"{3}\"",
                    textResult.MainTextFound, textResult.ReverseTextFound, textResult.MainLocationsCount, sMainString,
                    textResult.ReverseLocationsCount, sReverseString);
			}

			return string.Format("Found {0} use of \"{1}\"", textResult.MainTextFound, textResult.MainLocationsCount, sMainString);
		}
	}
}
