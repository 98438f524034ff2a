/*
 * Flags editorial comments in the input text. Terms from the style sheet's find/replace list are
 * matched as whole words. Each occurrence is widened, checked against context rules that can mark
 * it as ordinary prose, and recorded if it survives. Bracketed paragraphs that end in a full stop
 * are added as well, unless their range touches one already recorded; IsItInAnotherBookmark keeps
 * those ranges in arrBMarks, and WeasalPhrases supplies the words that excuse a match.
 * GetInitialList reads oStyle, so that field must be set first, and it reports progress through
 * OnProgressUpdated in two phases.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations;

namespace TorvoTor.PerfectIt.Core.PerfectItTests {
	public class CommentCheck : PerfectItTest {
		/// <summary>
		/// The code calls this with (0, total, share of bar) to start a phase and with count 1 for
		/// each step; countDirect is never passed here.
		/// </summary>
		public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);

		#region constructor
		public CommentCheck() : base(Configuration.TestTypes.EditorialComments) { }
		#endregion constructor

		#region public fields
		#endregion public fields

		#region private fields
		/// <summary>
		/// GetInitialList dereferences this directly (BespokeExists, FindReplace), so it must be
		/// assigned before that call.
		/// </summary>
		public StyleResults oStyle;
		#endregion private fields

		#region public properties
		#endregion public properties

		#region private properties
		#endregion private properties

		#region public events  
		public event ProgressUpdateHandler OnProgressUpdated;
		#endregion public events

		/// <summary>
		/// Fills arrString (column 0 the flagged text, column 1 the suggestion list) and arrInt
		/// (column 0 set to 1) with one row per flagged place. Rows past the last result stay
		/// empty, and both arrays come back null when nothing is flagged. arrFirstWords and
		/// arrDocumentText are read index by index from 1, and bracketed entries of arrDocumentText
		/// are trimmed in place. The return value is always an empty string.
		/// </summary>
		public string GetInitialList(ref string[,] arrString, ref int[,] arrInt,
				string[] arrFirstWords, string[] arrDocumentText) {

			bool lngBespokeExists = oStyle.BespokeExists;
			string strWhatToLookFor = string.Empty;
			string strWhatToSuggest = string.Empty;
			int i = 0;
			// Marks each index whose first word starts with "[" and counts them in i, which sizes
			// the result arrays below; index 0 is never looked at.
			bool[] Bookmarkready = new bool[arrFirstWords.Length];
			for(int lngCounter = 1; lngCounter <= arrFirstWords.GetUpperBound(0); lngCounter++) {
				if(!string.IsNullOrEmpty(arrFirstWords[lngCounter])) {
					if(arrFirstWords[lngCounter].Substring(0, 1) == "[") {
						i++;
						Bookmarkready[lngCounter] = true;
					}
				}
			}
			int lngResult = 0;
			string[,] arrTemp;
			int[,] arrTempInt;
			int[,] arrBMarks;
			string strSearch;
			int lngStyleCounter, lngLong;

			// first, setup what the user wants to look for initially
			if(lngBespokeExists) {
				if(oStyle.FindReplace != null) {
					for(lngStyleCounter = 0; lngStyleCounter <= oStyle.FindReplace.GetUpperBound(0); lngStyleCounter++) {
						if(!string.IsNullOrEmpty(oStyle.FindReplace[lngStyleCounter, 0])) {
							// Terms are escaped and joined with "|" into one alternation.
							// strWhatToSuggest gets term, NullChar, column-2 text (or nothing),
							// NullChar for each row; rows ("TK", _, "check") and ("XX", _, null)
							// give "TK|XX" and TK, NullChar, check, NullChar, XX, NullChar,
							// NullChar.
							strWhatToLookFor += (strWhatToLookFor.Length > 0 ? "|" : string.Empty) + Regex.Escape(oStyle.FindReplace[lngStyleCounter, 0]);
							strWhatToSuggest += oStyle.FindReplace[lngStyleCounter, 0] + AppModel.NullChar;
							if(!string.IsNullOrEmpty(oStyle.FindReplace[lngStyleCounter, 2]))
								strWhatToSuggest += oStyle.FindReplace[lngStyleCounter, 2] + AppModel.NullChar;
							else strWhatToSuggest += AppModel.NullChar;

						}
					}
				}
			}
			
			// Word boundaries stop a term from matching inside a longer word; matching ignores
			// case.
			strSearch = @"\b(?:" + strWhatToLookFor + @")\b";
			
			Regex regex = new Regex(strSearch, RegexOptions.IgnoreCase);
			
			MatchCollection matches  = regex.Matches(this.InputText);
			// Phase one of progress: one step per match, 30 units of the bar.
			OnProgressUpdated?.Invoke(0, matches.Count, 30);
			
			lngLong = matches.Count;
			int intStartofThisBookmark = 0;
			// Room for every match, every bracketed paragraph and one spare row: 3 matches and 2
			// bracketed paragraphs give 6 rows. arrBMarks keeps each recorded start and end in
			// columns 1 and 2.
			arrTemp = new string[i + lngLong + 1, 2];
			arrTempInt = new int[i + lngLong + 1, 2];
			arrBMarks = new int[i + lngLong + 1, 3]; 
			if(lngLong > 0) {
				int intTermsStartingF = 0;
				int intTermsStartingI = 0;
				string strAlreadyDone = string.Empty;

				// First pass: counts the matches that begin with an uppercase F or I, so that the
				// second pass can drop those groups when there are many of them.
				foreach(Match match in matches)
				{
					OnProgressUpdated?.Invoke(1);
					string strFoundTerm = match.Value;
					if( strFoundTerm .IndexOf("F") == 0 )
						intTermsStartingF++;
					else if( strFoundTerm .IndexOf("I") == 0 )
						intTermsStartingI ++;
				}


				OnProgressUpdated?.Invoke(0, matches.Count, 70);
				foreach(Match match in matches)
				{
					OnProgressUpdated?.Invoke(1);
					string strFoundTerm = match.Value;
					if(!string.IsNullOrEmpty(strFoundTerm)) {
						bool blnSkipTerm = false;
						// Matches over 256 characters are skipped. F-matches are all skipped once
						// there are 12 or more of them, and otherwise only those over 60
						// characters are skipped. I-matches are all skipped once there are 12 or
						// more.
						if(strFoundTerm.Length > 256)
							blnSkipTerm = true;
						if(strFoundTerm.IndexOf("F") == 0) {
							if(intTermsStartingF < 12) {
								if(strFoundTerm.Length > 60) { 
									blnSkipTerm = true;
								}
							} else {
								blnSkipTerm = true;
							}
						} else if(strFoundTerm.IndexOf("I") == 0) {
							if(intTermsStartingI > 11) {
								blnSkipTerm = true;
							}
						}
						// Walks InputText with a case-sensitive IndexOf from
						// intStartofThisBookmark, which carries over between matches, so repeated
						// terms are found in turn. The loop repeats only when the widened word no
						// longer matches, moving on to the next occurrence, and stops when the
						// term is handled or no longer found.
						while(blnSkipTerm == false) {
							int intStartofThisBookmarkOld = InputText.IndexOf(strFoundTerm,intStartofThisBookmark);
							if(intStartofThisBookmarkOld > -1) {
								intStartofThisBookmark = intStartofThisBookmarkOld + strFoundTerm.Length;
								AbbreviationsBase oAbbreviations = new AbbreviationsBase (TestType) {InputText=InputText };
								SearchFunctions searchFunctions= new SearchFunctions();
								int ref_int1 = intStartofThisBookmarkOld;
								int ref_int2 = intStartofThisBookmark;
								// ExpandWord widens the occurrence to its surrounding word; the
								// occurrence is examined only if that word still matches the
								// whole-word search.
								string strTemp = oAbbreviations.ExpandWord(ref ref_int1, ref ref_int2);
								var regex1 = new Regex(strSearch, RegexOptions.IgnoreCase);
								MatchCollection matches1 = regex1.Matches(strTemp);
								if(matches1.Count > 0) {
									string strSentence = searchFunctions.ReturnSentence(InputText, intStartofThisBookmarkOld, intStartofThisBookmarkOld + strFoundTerm.Length);
									// strAlreadyDone accumulates the sentences already examined,
									// so an occurrence whose sentence is already contained in it
									// is not recorded again.
									if(strAlreadyDone.IndexOf(strSentence) == -1) {
										strAlreadyDone += strSentence;
										// Drops a leading hyphen or control character from the
										// range, and takes one following whitespace or control
										// character into it.
										if(InputText.Substring(intStartofThisBookmarkOld, 1) == AppModel.HyphenChar) {
											intStartofThisBookmarkOld += 1;
										}
										if(intStartofThisBookmark < InputText.Length && Convert.ToInt32(Convert.ToChar(InputText.Substring(intStartofThisBookmark, 1))) <= 32) {
											intStartofThisBookmark += 1;
										}
										if(Convert.ToInt32(Convert.ToChar(InputText.Substring(intStartofThisBookmarkOld, 1))) <= 31) {
											intStartofThisBookmarkOld += 1;
										}
										int lngStart2 = intStartofThisBookmarkOld, lngEnd2 = intStartofThisBookmark;
										// Becomes true when the context shows the match is
										// ordinary text; only matches that stay false are
										// recorded.
										bool blnSense = false;
										string strExpandedWord = string.Empty;
										strExpandedWord = InputText.Substring(lngStart2, lngEnd2 - lngStart2);
										// An F-match that starts past position 4 takes in one more
										// character. If the widened text then ends in F, it is
										// ordinary text; otherwise characters before the match are
										// judged.
										if(strExpandedWord.IndexOf("F") == 0 & lngStart2 > 4) {
											if(lngEnd2 < InputText.Length) {
												lngEnd2 += 1;
											}
											strExpandedWord = InputText.Substring(lngStart2, lngEnd2 - lngStart2);
											if(strExpandedWord.Substring(strExpandedWord.Length - 1, 1) == "F") {
												blnSense = true;
												strExpandedWord = searchFunctions.ReturnSentence(InputText, lngStart2, lngStart2 + strExpandedWord.Length);
											} else {
												lngStart2 -= 1;
												lngEnd2 = lngStart2;
												// Starts two characters before the match, because
												// lngStart2 was already moved back once and the
												// character just before the match is skipped. The
												// start > 4 check keeps all four steps in range: a
												// match at 5 looks at 3, 2, 1, 0. An uppercase
												// letter, a control symbol or reaching 0 ends the
												// search with the match kept as a comment. A
												// lowercase letter ends it as well, and counts as
												// ordinary text if its word is in WeasalPhrases. A
												// full stop, a digit or one of the listed character
												// codes marks ordinary text. A space or any other
												// character lets the search go on.
												for(int lngCounter = 1; lngCounter <= 4; lngCounter++) {
													lngStart2 -= 1;
													strExpandedWord = InputText.Substring(lngStart2, lngEnd2 - lngStart2);
													string strFirstLetter = strExpandedWord.Substring(0, 1);
													TextAdjuster oTextAdjuster = new TextAdjuster(strFirstLetter);
													if(oTextAdjuster.IsCharacterUppercase(0)) {
														break;
													} else if(oTextAdjuster.IsCharacterLowercase(0)) {
														int ref_int3 = lngStart2;
														int ref_int4 = lngEnd2;
														// Widens the single character to the whole preceding
														// word, which is lowercased and trimmed, then looked
														// up between NullChars.
														strExpandedWord =  oAbbreviations.ExpandWord(ref ref_int3, ref ref_int4);
														string strTemp2 = strExpandedWord.ToLower();
														if(WeasalPhrases().IndexOf(AppModel.NullChar+ strTemp2.Trim() + AppModel.NullChar) > -1) {
															blnSense = true;
														}
														break;
													} else if(strFirstLetter == ".") {
														blnSense = true;
														break;
													} else if(oTextAdjuster.IsCharacterSymbolBelow32(0)) {
														break;
													} else if(oTextAdjuster.IsCharacterNumeric(0)) {
														blnSense = true;
														break;
													} else {
														int lngAns = Convert.ToInt32(Convert.ToChar(strFirstLetter));
														if(lngAns == 35 | lngAns == 58 | lngAns == 63 | lngAns == 41) {
															blnSense = true;
															break;
														} else if(lngAns == 32) { 
														} else if(lngAns == 36 | lngAns == 163) { 
															blnSense = true;
															break;
														}
													}
													if(lngStart2 == 0) {
														break;
													}
												}
												// Restores the range of the match itself, so the
												// backward search never changes what is recorded.
												lngStart2 = intStartofThisBookmarkOld;
												lngEnd2 = intStartofThisBookmark;
											}
										} else {
											string strUpper = strExpandedWord.ToUpper();
											// The exact term CFR is ordinary text when the next
											// character is lowercase; when the match ends the
											// text, a space is tested instead.
											if(strUpper == "CFR") {
												string strAsIs = lngEnd2 < InputText.Length ? InputText.Substring(lngEnd2, 1) : " ";
												TextAdjuster oTextAdjuster = new TextAdjuster(strAsIs);
												if(oTextAdjuster.IsCharacterLowercase(0)) {
													blnSense = true;
												}
											} else if(strUpper.IndexOf("CFR") > -1) {
												// For a word that only contains CFR, the character
												// before CFR is taken from the word or, if CFR
												// starts it, from the text before the range; a
												// foreign letter there marks ordinary text.
												string strCharacterBefore = string.Empty;
												if(strUpper.IndexOf("CFR") > 0) {
													strCharacterBefore = strExpandedWord.Substring(strUpper.IndexOf("CFR") - 1, 1);
												} else {
													strCharacterBefore = lngStart2 > 0 ? InputText.Substring(lngStart2 - 1, 1) : " ";
												}
												TextAdjuster oTextAdjuster = new TextAdjuster(strCharacterBefore);
												if(oTextAdjuster.IsCharacterForeignLetter(0)) {
													blnSense = true;
												}
											}
											else if (strUpper == "OR") {
												// Takes in up to two more characters, never past the
												// end of the text; if ExpandWord then yields GROUP
												// (in any case), OR is ordinary text.
												lngEnd2 = Math.Min(lngEnd2 + 2, InputText.Length);
												int ref_int5 = lngStart2;
												int ref_int6 = lngEnd2;
												strExpandedWord = oAbbreviations.ExpandWord(ref ref_int5, ref ref_int6);
												string strTemp3= strExpandedWord.ToUpper();
												if(strTemp3.Trim() == "GROUP") {
													blnSense = true;
												}
												lngStart2 = intStartofThisBookmarkOld;
												lngEnd2 = intStartofThisBookmark;
											}

										}
										// Text is re-read from the final range, which for an
										// F-match can still include the one extra character taken
										// in above.
										strExpandedWord = InputText.Substring(lngStart2, lngEnd2 - lngStart2);
										if(blnSense == false) {
											// Records the text, a count of 1, its range in
											// arrBMarks and the same full suggestion list on every
											// row.
											arrTemp[lngResult, 0] = string.Copy(strExpandedWord);
											arrTempInt[lngResult, 0] = 1;
											arrBMarks[lngResult, 1] = lngStart2;
											arrBMarks[lngResult, 2] = lngEnd2;
											if(!string.IsNullOrEmpty(strWhatToSuggest)) {
												arrTemp[lngResult, 1] = string.Copy(strWhatToSuggest);
											}
											lngResult++;
										}
									}
									// Set once the occurrence has been examined, whether it was
									// recorded, excused or its sentence already seen.
									blnSkipTerm = true;
								} else {
								}
							} else {
								blnSkipTerm = true;
							}
						}
					}
				}
			}
			// Second source of results: bracketed paragraphs that end with a full stop and overlap
			// no recorded range.
			if(i > 0) {
				int lngOffset = 0;
				for(int lngCounter = 1; lngCounter < arrDocumentText.Length; lngCounter++) {
					if(Bookmarkready[lngCounter]) {
						if(!string.IsNullOrEmpty(arrDocumentText[lngCounter])) {
							arrDocumentText[lngCounter] = arrDocumentText[lngCounter].Trim();
							if(!string.IsNullOrEmpty(arrDocumentText[lngCounter])) {
								if(arrDocumentText[lngCounter].Substring(arrDocumentText[lngCounter].Length - 1, 1) == ".") {
									// IsItInAnotherBookmark also stores the new range when it
									// overlaps nothing, so later paragraphs are checked against
									// it.
									if(!IsItInAnotherBookmark(ref arrBMarks, lngOffset, lngOffset + arrDocumentText[lngCounter].Length,true)) {
										arrTemp[lngResult, 0] = string.Copy(arrDocumentText[lngCounter]);
										arrTempInt[lngResult, 0] = 1;
										lngResult++;
									}
								}
							}
						}
					}
					// Offsets assume one character between paragraphs; empty entries add nothing,
					// and bracketed ones count by their trimmed length. Paragraphs of 10 and 20
					// characters put the third at 32.
					if(!string.IsNullOrEmpty(arrDocumentText[lngCounter])) lngOffset += arrDocumentText[lngCounter].Length +1;
				}
			}
			if(arrTempInt != null) {
				// Finds the first row with a count; if the last row is reached without one, both
				// arrays are set to null.
				for(int lngCounter = arrTempInt.GetUpperBound(0), i2 = 0; i2 <= lngCounter; i2++) {
					if(arrTempInt[i2, 0] > 0) {
						break;
					} else if(i2 == lngCounter) {
						arrTempInt = null;
						arrTemp = null;
					}
				}
			}
			if(arrTempInt != null) {
				for(int lngCounter = 0; lngCounter <= arrTemp.GetUpperBound(0); lngCounter++) {
					if(!string.IsNullOrEmpty(arrTemp[lngCounter, 0])) {
						// Removes one trailing full stop from each recorded text, so bracketed
						// paragraphs are reported without it.
						if(arrTemp[lngCounter, 0].Substring(arrTemp[lngCounter, 0].Length - 1, 1) == ".") arrTemp[lngCounter, 0] = arrTemp[lngCounter, 0].Substring(0, arrTemp[lngCounter, 0].Length - 1);
					}
				}
			}
			arrInt = arrTempInt;
			arrString = arrTemp;
			return string.Empty;
		}


		// words that, just before a match, show it is part of the text and not an editorial comment
		public string WeasalPhrases() {
			// Each entry is preceded by NullChar and the list also ends with one, so looking up
			// NullChar + word + NullChar matches whole entries only: "most" is found, "mos" is
			// not.
			string[] arrPhrases = { "some", "many", "most", "often", "usually", "arguably", "clearly", "obviously", "apparently",
				"reportedly", "allegedly", "supposedly", "probably", "possibly", "perhaps", "very", "quite", "rather", "fairly",
				"somewhat", "generally", "widely", "several", "various", "numerous", "certain" };
			string strPhrases = string.Empty;
			foreach(string strPhrase in arrPhrases) {
				strPhrases += AppModel.NullChar + strPhrase;
			}
			return strPhrases + AppModel.NullChar;
		}

		/// <summary>
		/// Reports an overlap when lngLow falls within a row's start and end, or a row's start
		/// falls within lngLow and lngHigh. With row (10, 20), the range 15–30 and the range 5–12
		/// both overlap, but 21–30 does not. An unused row (0, 0) counts only when lngLow is 0.
		/// </summary>
		public bool IsItInAnotherBookmark(ref int[,] arrTopAndBottom, int lngLow, int lngHigh, bool blnGrowArray) {
			bool IsNotUnique = false;
			for(int lngCounter = 0; lngCounter <= arrTopAndBottom.GetUpperBound(0); lngCounter++) {
				if(lngLow >= arrTopAndBottom[lngCounter, 1]) {
					if(lngLow <= arrTopAndBottom[lngCounter, 2]) {
						IsNotUnique = true;
						break;
					}
				}
				if(arrTopAndBottom[lngCounter, 1] >= lngLow) {
					if(arrTopAndBottom[lngCounter, 1] <= lngHigh) {
						IsNotUnique = true;
						break;
					}
				}
			}
			if(blnGrowArray) {
				if(IsNotUnique == false) {
					// Writes lngLow and lngHigh into each row before the last whose start and end
					// are both zero.
					for(int lngCounter = 0; lngCounter < arrTopAndBottom.GetUpperBound(0); lngCounter++) {
						if(arrTopAndBottom[lngCounter, 1] == 0) {
							if(arrTopAndBottom[lngCounter, 2] == 0) {
								arrTopAndBottom[lngCounter, 1] = lngLow;
								arrTopAndBottom[lngCounter, 2] = lngHigh;
							}
						}
					}
				}
			}
			return IsNotUnique;
		}

		/// <summary>
		/// Editorial comments get no fix text and no option button; both methods return an empty
		/// string.
		/// </summary>
		public override string GetFixString(Wrappers.LocationTypes locationType, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord) {
			return string.Empty;
		}

		public override string GetOptionButtonString(Wrappers.LocationTypes locationType, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord, string fixWord) {
			return string.Empty;
		}

		public override string GetOptionInstructionString(Wrappers.LocationTypes locationType, int locationIndex, Wrappers.IDraftData draftData, Wrappers.ITextResult textResult, string oldWord, string fixWord) {
			return Resources.Strings.comment_instruction;
		}

		/// <summary>
		/// Lists the original text of each main location, one per line.
		/// </summary>
		public override string GetResultSummaryString(Wrappers.ITextResult textResult) {
			StringBuilder sb = new StringBuilder();
			foreach(ILocation location in textResult.MainLocations) {
				sb.AppendLine(location.OriginalText);
			}
			return sb.ToString();
		}
	}
}
