using System;

using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests {
	public class CompoundWords : PerfectItTest {
		public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);

		#region constructor
		public CompoundWords() : base(Configuration.TestTypes.CompoundWords) { }
		#endregion constructor

		#region public fields
		#endregion public fields

		#region private fields
		public StyleResults oStyle;
		#endregion private fields

		#region public properties
		public override bool ShouldGenerateStyleSettings => true;
		public override bool ShouldGenerateStyleFindReplace => false;
		#endregion public properties

		#region private properties
		#endregion private properties

		#region public events  
		public event ProgressUpdateHandler OnProgressUpdated;
		#endregion public events

		public override string GetFixString(Wrappers.LocationTypes locationType, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord) {
			string strFix = string.Empty;
			if(textResult.ClassificationOfType != 4 || !textResult.Bespoke) {
				if(textResult.FixCode == 3) {
					if(oldWord.IndexOf(AppModel.DeluxeSpace) > -1) {
						strFix = strFix.Replace(AppModel.DeluxeSpace, string.Empty);
					} else if(oldWord.IndexOf(AppModel.HyphenChar) > -1) {
						strFix = oldWord.Replace(AppModel.HyphenChar, string.Empty);
					}
				}
				if(oldWord.IndexOf(AppModel.DeluxeSpace) > -1) {
					strFix = oldWord.Replace(AppModel.DeluxeSpace, AppModel.HyphenChar);
				} else if(oldWord.IndexOf(AppModel.HyphenChar) > -1) {
					strFix = oldWord.Replace(AppModel.HyphenChar, AppModel.DeluxeSpace);
				} else {
				}
			} else {
				int lngPre = textResult.PrefixText.Length;
				if(textResult.FixCode == 1) {
					if(oldWord.IndexOf(AppModel.HyphenChar) > -1) strFix = oldWord.Replace(AppModel.HyphenChar, AppModel.DeluxeSpace); else strFix = oldWord.Substring(0, lngPre) + AppModel.DeluxeSpace + oldWord.Substring(lngPre, oldWord.Length - lngPre);
				} else if(textResult.FixCode == 2) {
					if(oldWord.IndexOf(AppModel.DeluxeSpace) > -1) strFix = oldWord.Replace(AppModel.DeluxeSpace, AppModel.HyphenChar); else strFix = oldWord.Substring(0, lngPre) + AppModel.HyphenChar + oldWord.Substring(lngPre, oldWord.Length - lngPre);
				} else if(textResult.FixCode == 3) {
					int lngGoAway = oldWord.IndexOf(AppModel.DeluxeSpace);
					if(lngGoAway > -1) strFix = oldWord.Replace(AppModel.DeluxeSpace, string.Empty); else {
						lngGoAway = oldWord.IndexOf(AppModel.HyphenChar);
						if(lngGoAway > -1) strFix = oldWord.Replace(AppModel.HyphenChar, string.Empty);
					}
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
			if(textResult.ClassificationOfType != 4 || !textResult.Bespoke) {
				if(textResult.FixCode == 3) {
					strOption = string.Empty;
					strRet = Resources.Strings.Combine_FixAsIs;
				} else if(fixWord.IndexOf(AppModel.DeluxeSpace) == -1) strRet = Resources.Strings.Combine_FixAsHyph; else if(fixWord.IndexOf(AppModel.HyphenChar) == -1) strRet = Resources.Strings.Combine_FixAsSpace; else {
					strOption = string.Empty;
					strRet = Resources.Strings.Combine_FixAsIs;
				}
			} else {
				if(textResult.FixCode == 2) strRet = Resources.Strings.Bespoke_FixAsHyph; else if(textResult.FixCode == 1) strRet = Resources.Strings.Combine_FixAsSpace; else if(textResult.FixCode == 3) {
					strOption = string.Empty;
					strRet = Resources.Strings.Bespoke_FixAsIs;
				}
			}
			string strXX = string.Empty;
			string strSourceText = textResult.Examples;
			if(!locationType.IsMain) strSourceText = textResult.ReverseExamples;
			string[] arrays = strSourceText.Split('|');
			if(textResult.ClassificationOfType == 3) {
				strRet = strRet.Substring(1, strRet.Length - 1);
				if(fixWord.IndexOf(AppModel.DeluxeSpace) == -1) strOption += AppModel.HyphenChar; else strOption += AppModel.DeluxeSpace;
				if(fixWord.IndexOf(AppModel.DeluxeSpace) > -1) {
					int lngFF = strSourceText.IndexOf(AppModel.HyphenChar);
					strXX = arrays[0].Substring(lngFF + 1, arrays[0].Length - lngFF - 1);
				} else {
					int lngFF = strSourceText.IndexOf(AppModel.DeluxeSpace);
					strXX = arrays[0].Substring(lngFF + 1, arrays[0].Length - lngFF - 1);
				}
			} else {
				if(!string.IsNullOrEmpty(textResult.PrefixText)) strXX = arrays[0].Substring(0, textResult.PrefixText.Length); else if(fixWord.IndexOf(AppModel.DeluxeSpace) > -1) strXX = arrays[0].Substring(0, strSourceText.IndexOf(AppModel.HyphenChar)); else if(fixWord.IndexOf(AppModel.HyphenChar) > -1) strXX = arrays[0].Substring(0, strSourceText.IndexOf(AppModel.DeluxeSpace));
			}
			return strOption + strXX + strRet;
		}

		public override string GetOptionInstructionString(Wrappers.LocationTypes locationType, int locationIndex, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord, string fixWord) => string.Empty;

		public override string GetResultSummaryString(Wrappers.ITextResult textResult) => textResult.MainLocationsCount > 0 ? textResult.MainTextFound.Replace(AppModel.NullChar, AppModel.ArrowChar) : string.Empty;

		public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex) {
			base.WrapOldResult(newResult, oldResult, oldArrayIndex);
			newResult.ClassificationOfType = oldResult.arrResultsCount[oldArrayIndex, 2];
			if(newResult.ClassificationOfType == 4) newResult.PrefixText = oldResult.arrResultsString[oldArrayIndex, 7];
			if(oldResult.arrResultsCount[oldArrayIndex, 3] != 0) {
				newResult.Bespoke = true;
				newResult.FixCode = oldResult.arrResultsCount[oldArrayIndex, 3];
			}
			return newResult;
		}
	}
}
