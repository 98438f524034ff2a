using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.Gather
{
	/// <summary>
	/// this file is only new in PerfectIt 3.4
	/// this is part of the new analysis of time benefits of using words
	/// and to get information so that the output will be better for the user of words
	/// this will replace word List of paragraphs
	/// and GatherFromPara.cs
	/// </summary>
	public class GatherFromString
	{
		private const int ConditionLongEnough = 1;
		private const int ParaTypeList = 6;
		private const int ParaTypeTableListJunk = 16;
		private const int ParaTypeBlank = 17;
		private const int ParaTypeDoc = 24;
		private const int ParaTypeSearchForProofEnd = 26;
		private const int ParaTypeEndOfCap = 28;
		private const int ParaTypeHeadingSentence = 33;
		private const int MinParasBeforeReferences = 60;

		///<summary> 
		/// variable to keep the whole document as plain text
		///</summary>
		public string docText;
		///<summary>
		/// the expected type of each paragraph
		///</summary>
		public int[] arrExpectedPara;
		///<summary>
		/// the text of each paragraph
		///</summary>
		public string[] arrDocumentParas;
		///<summary>
		/// array to contain the first word of each paragraph
		///</summary>
		public string[] arrStrFirstWordsSplit;
		/// <summary>
		/// an array that keeps counting words
		/// </summary>
		public int[] arrCountWordsPerPara;
		/// <summary>
		/// an array to get the whole split para
		/// </summary>
		public string[] arrSplitEachPara;
		/// <summary>
		/// gets the text of the paragraph but has been cleaned
		/// </summary>
		public string strParaText;
		/// <summary>
		/// an array of signs that a paragraph is a reference
		/// </summary>
		public int[] arrSignsOfReference;
		/// <summary>
		/// an array to note booleans of references for removal
		/// </summary>
		public bool[] arrParasToRemoveForRefs;
		/// <summary>
		/// string for the list of text to delete
		/// </summary>
		public string DelimitedTextToRemove;
		/// <summary>
		/// constructor which keeps the document text
		/// </summary>
		///<param name="strDocument">Pass in the document as a string</param>
		public GatherFromString(string strDocument)
		{
			//get the comparison document text as paragraphs
			docText = strDocument;
		}

		/// <summary>
		/// split everything into paragraphs so we can check the types of each one
		/// </summary>
		public void SplitTextToParagraphs()
		{
			//split off to paragraph level
			//we are transforming paragraph breaks into a new symbol of note ¬
			//so we can split from it later
			string strSplitText = docText.Replace("¬", "\n");
			strSplitText = strSplitText.Replace("\r¬", "¬");
			strSplitText = strSplitText.Replace("\r", "¬");
			strSplitText = strSplitText.Replace("¶", "¬");
			arrDocumentParas = strSplitText.Split('¬');
		}

		/// <summary>
		/// look at the arr document paragraphs and see if it is a legal document
		/// setting the return value
		/// </summary>
		///<returns>Bool: if the document is a legal document</returns>
		public bool IsItALegalDocument()
		{
			bool blnIsLegalDocument = false;
			//we need to find out if this is a legal document
			bool blnIwantTheWholeWord = false;
			string strPatternLegal = @"Clause|Paragraph|Sub-clause|Subclause|Subpara|Sub-para|Pt|Part|S|s";
			string strPatternLegal2 = @"clause|paragraph|sub-clause|subclause|subpara|sub-para|pt|part";
			string strPatternLegalSearch = strPatternLegal + @"|" + strPatternLegal2;
			//split the pattern up so i can do the regex function
			string[] arrMakePatternLegal = strPatternLegal.Split('|');
			//sort the array in reverse according to string length
			ArrayAdjuster clsArrayAdjLeg1 = new ArrayAdjuster(arrMakePatternLegal);
			arrMakePatternLegal = clsArrayAdjLeg1.SortItRevOneD();
			//start making a pattern for the main phrase
			string strPatternLegalMainPhrase = @"(";
			clsArrayAdjLeg1 = new ArrayAdjuster(arrMakePatternLegal);
			strPatternLegalMainPhrase += clsArrayAdjLeg1.fnBigPattern(blnIwantTheWholeWord);
			//check the string to get the end off
			strPatternLegalMainPhrase = strPatternLegalMainPhrase.Substring(0, strPatternLegalMainPhrase.Length - 1);
			//adjust the end of the string
			strPatternLegalMainPhrase += @")\.?";
			Regex regExLegalTestingMainRefs = new Regex(strPatternLegalMainPhrase, RegexOptions.IgnoreCase);
			//look at the main text first
			MatchCollection mtchLegalTestingMainRefs = regExLegalTestingMainRefs.Matches(docText);
			strPatternLegal = @"|" + strPatternLegal.ToLower() + @"|";
			strPatternLegal2 = @"|" + strPatternLegal2.ToLower() + @"|";
			//count
			int lngCountMatches = 0;
			//and another list to make sure i am not counting the same one twice
			string strLegalSearchedPatternsAlreadyFound = @"|";
			//loop round every ocurrence
			foreach (Match mtchLegalTestingMainRefsMain in mtchLegalTestingMainRefs)
			{
				//lowercase it
				string strMtchLegalTestingMainRef = mtchLegalTestingMainRefsMain.Value.ToLower();
				//if it matches the lists of special phrases, then add to count
				if (strPatternLegal2.IndexOf(@"|" + strMtchLegalTestingMainRef + @"|") > -1)
				{
					blnIsLegalDocument = true;
					break;
				}
				else if (strPatternLegal.IndexOf(@"|" + strMtchLegalTestingMainRef + @"|") > -1)
				{
					//if not found in list already then add
					if (strLegalSearchedPatternsAlreadyFound.IndexOf(@"|" + strMtchLegalTestingMainRef + @"|") == -1)
					{
						//add to already found
						strLegalSearchedPatternsAlreadyFound += strMtchLegalTestingMainRef + @"|";
						if (lngCountMatches >= 2)
						{
							blnIsLegalDocument = true;
							break;
						}
						//add one to matches
						lngCountMatches += 1;
					}
				}
			}
			//return value
			return blnIsLegalDocument;
		}

		/// <summary>
		/// gets the first few words in each paragraph for comparison methods
		/// and stores them in an array passed in or sets a global variable
		/// </summary>
		///<param name="aParaNumber">numeric: the number being passed in for the current paragraph</param>
		public void GetFirstWords(int aParaNumber)
		{
			//gets the expectedpara done earlier
			strParaText = arrDocumentParas[aParaNumber];
			arrSplitEachPara = strParaText.Split(' ');
			arrCountWordsPerPara[aParaNumber] = arrSplitEachPara.Length - 1;
			if (!string.IsNullOrEmpty(strParaText))
			{
				//clean up paratext
				TextAdjuster clsTextAdjParas6 = new TextAdjuster(strParaText);
				strParaText = clsTextAdjParas6.CleanUpParaText();
			}
			if (!string.IsNullOrEmpty(strParaText))
			{
				//now split the text by spaces
				arrSplitEachPara = strParaText.Split(' ');
				//we get the first word of each para
				TextAdjuster clsTextAdjParas6 = new TextAdjuster(strParaText);
				arrStrFirstWordsSplit[aParaNumber] = clsTextAdjParas6.getStrFirstWordFromSplit(arrSplitEachPara);
			}
			else
				arrExpectedPara[aParaNumber] = ParaTypeBlank;
		}

		/// <summary>
		/// go through the list of paragraphs and check each one for an abbreviation header
		/// </summary>
		/// <param name="arrByteConditions">an array of the conditions passed in for the par</param>
		/// <param name="aParaNumber">the number of the paragraph</param>
		/// <param name="arrBlnNumbersInTable">list of numbers in a table. use in the Word Dll</param>
		/// <param name="lngLocateAbbrevHeader">reference: the value of the abbreviation</param>
		/// <param name="lngLocateGlossary">reference to the value of the glossary</param>
		/// <param name="lngReferenceHeaderParagraphNumber">reference to the header paragraph number</param>
		/// <param name="lngReferenceSecondHeaderParagraphNumber">reference to the second header paragraph to enable three header glossaries</param>
		public void CheckForAbbreviationHeaders(int[,] arrByteConditions, int aParaNumber, bool[] arrBlnNumbersInTable,
			ref int lngLocateAbbrevHeader, ref int lngLocateGlossary, ref int lngReferenceHeaderParagraphNumber, ref int lngReferenceSecondHeaderParagraphNumber)
		{
			//check for abbreviation header conditions and keywords
			if (arrByteConditions[aParaNumber, ConditionLongEnough] < 2)
			{
				//check it has been set to something
				if (arrExpectedPara[aParaNumber] != ParaTypeBlank)
				{
					//check its not already a number
					if (!arrBlnNumbersInTable[aParaNumber])
					{
						bool blnRunTest = true;
						//if there were two paragraph numbers together, then chances are it is not going to have a heading above it
						if (aParaNumber > 1)
						{
							if (arrExpectedPara[aParaNumber] == ParaTypeList)
							{
								//make sure its not the second in a list - e.g. list of defined words
								//the check for that is to see if the previous paragraph is a list
								if (arrExpectedPara[aParaNumber - 1] == ParaTypeList)
								{
									//we should not be running the test here
									blnRunTest = false;
								}
							}
						}
						//we do not run the test if we should not
						if (blnRunTest)
						{
							//get the string and trim of numbers at the beginning in case it is something like 1 Abbreviation
							int lngStartWordIndex = 0;
							TextAdjuster clsAdjustTextForAbbrevsCheck = new TextAdjuster(arrSplitEachPara[0]);
							string strArrFirstWordsSplitToLower = clsAdjustTextForAbbrevsCheck.CleanStartStringOfAllPunc();
							strArrFirstWordsSplitToLower = clsAdjustTextForAbbrevsCheck.CleanEndStringOfAllPunc();
							if (clsAdjustTextForAbbrevsCheck.IsStringStarterNumber())
							{
								//check there is more than one word
								if (arrSplitEachPara.GetLength(0) > 1)
								{
									//cover the case where there is no first word
									if (!string.IsNullOrEmpty(arrSplitEachPara[1]))
										lngStartWordIndex = 1;
									else if (arrSplitEachPara.GetLength(0) > 2)
										lngStartWordIndex = 2;
									TextAdjuster clsTextAdjTwo = new TextAdjuster(arrSplitEachPara[lngStartWordIndex]);
									strArrFirstWordsSplitToLower = clsTextAdjTwo.CleanStartStringOfAllPunc();
									strArrFirstWordsSplitToLower = clsTextAdjTwo.CleanEndStringOfAllPunc();
								}
							}

							//put it to uppercase
							strArrFirstWordsSplitToLower = strArrFirstWordsSplitToLower.ToUpper();
							strParaText = strParaText.ToUpper();

							Regex regExChecking = new Regex(@"ABBREVIATIONS?|GLOSSARY|DEFINITIONS?|DEFINED WORDS?|UNDERSTANDING WORDS?");
							//we now check for the various senses of abbreviations and glossaries from any text
							MatchCollection mtchConcerns = regExChecking.Matches(strParaText);
							foreach (Match mtchOneOfTheAbbrevOrGlossaryMain in mtchConcerns)
							{
								GatherMethods clsGetFirMethods5 = new GatherMethods();
								int lngCheckKeyWords = clsGetFirMethods5.CheckKeyWords(mtchOneOfTheAbbrevOrGlossaryMain.Value,
									strArrFirstWordsSplitToLower, strParaText.Length, strParaText, ref lngLocateAbbrevHeader,
									ref lngLocateGlossary, ref lngReferenceHeaderParagraphNumber, aParaNumber,
									arrExpectedPara.GetLength(0), ref lngReferenceSecondHeaderParagraphNumber);
								//if it is above zero, then adjust it
								if (lngCheckKeyWords > 0)
									arrExpectedPara[aParaNumber] = lngCheckKeyWords;
							}
						}
					}//if not already a number
				} //excludes empty paragraphs
			}
		}

		/// <summary>
		/// make the array of which paragraphs that should be removed from being checked for URIs
		/// </summary>
		public void MakeDocArryToRemoveReferencesList()
		{
			int lngStartRefs = 0; int lngStartReferencesTwo = 0;
			arrParasToRemoveForRefs = new bool[arrExpectedPara.GetUpperBound(0) + 1];
			string strDocTextLessRefs = string.Empty;

			if (!string.IsNullOrEmpty(docText))
			{
				strDocTextLessRefs = string.Copy(docText);
				//first we look for the reference header and the one after that
				//the header is always set at some point even if a table of contents has the same value
				for (int lngCheckExp5 = 0; lngCheckExp5 <= arrExpectedPara.GetUpperBound(0); lngCheckExp5++)
				{
					if (arrExpectedPara[lngCheckExp5] == ParaTypeSearchForProofEnd)
					{
						//might have to do one of the second references if the first one does not count
						if (lngStartRefs == 0)
							lngStartRefs = lngCheckExp5;
						else if (lngStartReferencesTwo == 0)
							lngStartReferencesTwo = lngCheckExp5;
						else
							lngStartRefs = lngCheckExp5;
					}				
				}
				//if it has not been found in the above code then try and find a siutable para and go with it
				if (lngStartRefs == 0)
				{
					//look for a run of references after 60 paragraphs so we are not in the table of contents area
					int lngStopAfterThisPara = 0;
					for (int lngCheckExp6 = 0; lngCheckExp6 <= arrExpectedPara.GetUpperBound(0); lngCheckExp6++)
					{
						//stop once we have set it
						if (lngStartRefs > 0)
							break;
						if (arrExpectedPara[lngCheckExp6] == ParaTypeDoc)
						{
							lngStopAfterThisPara = lngCheckExp6;
							//check the next 20 paragraphs for more references
							if (lngCheckExp6 > MinParasBeforeReferences)
							{
								for (int lngCheckExp7 = lngCheckExp6 + 1; lngCheckExp7 <= lngCheckExp6 + 20; lngCheckExp7++)
								{
									if (lngCheckExp7 < arrExpectedPara.GetUpperBound(0))
									{
										bool blnMaybeReference = false;
										if (arrExpectedPara[lngCheckExp7] == ParaTypeDoc)
										{
											//continuing refs
											blnMaybeReference = true;
										}
										else if (arrExpectedPara[lngCheckExp7] == ParaTypeBlank)
										{
											//maybe a reference in the next 20
											blnMaybeReference = true;
										}
										else if (arrExpectedPara[lngCheckExp7] == ParaTypeHeadingSentence)
										{
											//maybe a reference in the next 20
											blnMaybeReference = true;
										}
										else if (arrExpectedPara[lngCheckExp7] == ParaTypeTableListJunk)
										{
											//maybe a reference in the next 20
											blnMaybeReference = true;
										}
										else if ((arrSignsOfReference.GetUpperBound(0)>lngCheckExp7) && (arrSignsOfReference[lngCheckExp7] > 0))
										{
											//maybe a reference if it shows signs of being a reference
											blnMaybeReference = true;
										}
										else if (arrExpectedPara[lngCheckExp7] == ParaTypeEndOfCap)
										{
											//maybe a reference in the next 20
											blnMaybeReference = true;
										}
										if (!blnMaybeReference)
											break;
										//made it through the next 20 paragraphs
										if (lngCheckExp7 == lngCheckExp6 + 20)
										{
											lngStartRefs = lngStopAfterThisPara;
											break;
										}
									}
									else //made it to the end of the array without a reference
									{
										lngStartRefs = lngStopAfterThisPara;
										break;
									}
								}
							}
						}
					}
				}
				//now check which array to get if we found something to stop with
				if (lngStartRefs > 0)
				{
					//loop round sections of the array from the start of the references
					int lngSectionOfArray = 300;
					//check 500 if more than 3000 paragraphs, 700 if more than 5000
					if (arrDocumentParas.GetUpperBound(0) > 3000)
					{
						lngSectionOfArray = 500;
						if (arrDocumentParas.GetUpperBound(0) > 5000)
						{
							lngSectionOfArray = 700;
						}
					}

					if (arrExpectedPara != null)
					{
						int lngRoundEndNumberSetting = 0;
						//just go round twice doing it
						for (int lngCountOurRoundOfCode = 1; lngCountOurRoundOfCode <= 2; lngCountOurRoundOfCode++)
						{
							int lngStopPara = lngStartRefs;
							//so set to the right reference starting point
							if (lngCountOurRoundOfCode == 2)
							{
								if (lngStartReferencesTwo > 0)
								{
									lngRoundEndNumberSetting = 0;
									lngStopPara = lngStartReferencesTwo;
								}
								else
									break;
							}
							for (int lngCheckOn = lngStopPara; lngCheckOn <= arrDocumentParas.GetUpperBound(0); lngCheckOn++)
							{
								if (lngCheckOn < lngStopPara + lngSectionOfArray)
								{
									if (!string.IsNullOrEmpty(arrDocumentParas[lngCheckOn]))
									{
										//check for more than 20 characters
										if (arrDocumentParas[lngCheckOn].Length > 20)
										{
											//stop after more than 5 paragraphs that are not references
											if (lngRoundEndNumberSetting <= 5)
											{
												if (lngCheckOn <= arrExpectedPara.GetUpperBound(0))
												{
													if (arrExpectedPara[lngCheckOn] == ParaTypeSearchForProofEnd ||
														arrExpectedPara[lngCheckOn] == ParaTypeDoc ||
														((arrSignsOfReference.GetUpperBound(0) >= lngCheckOn) && (arrSignsOfReference[lngCheckOn] > 0)))
														arrParasToRemoveForRefs[lngCheckOn] = true;
													else
													{
														GatherMethods clsGetFirMethods9 = new GatherMethods();
														//check for partial URIs with dots and slashes
														if (clsGetFirMethods9.IsItAReference(arrDocumentParas[lngCheckOn]))
															arrParasToRemoveForRefs[lngCheckOn] = true;
														//one word before refs
														else if (arrExpectedPara[lngCheckOn] == ParaTypeEndOfCap)
															continue;
														else
															lngRoundEndNumberSetting += 1;
													}
												}
											}
											else
												break;
										}
									}
								}
								else
									break;
							}
						}
					}
				}
			}

		}			

		/// <summary>
		/// remove paragraphs with a particular style - useful for setting it to remove awkward styles - usually not
		/// </summary>
		/// 
		///<param name="arrParaListOfStyles">an array of the style at that index</param>
		///<param name="styleToRemove">The style to remove if we come across it</param>
		public void AddStyleExclusionToArrayOfParasToRemove(string[] arrParaListOfStyles, string styleToRemove)
		{
			//if the paragraph has the style to remove, then mark it for removal
			for (int lngToRemove = 0; lngToRemove < arrParaListOfStyles.GetUpperBound(0); lngToRemove++)
			{
				if (!arrParasToRemoveForRefs[lngToRemove])
				{
					if (!string.IsNullOrEmpty(arrParaListOfStyles[lngToRemove]))
					{
						if (arrParaListOfStyles[lngToRemove] == styleToRemove)
						{
							arrParasToRemoveForRefs[lngToRemove] = true;
						}
					}
				}
			}

		}

		/// <summary>
		/// this returns the text of a document that has the references removed
		/// </summary>
		/// <returns>string: the document text less the paragraphs to remove</returns>
		public string RemoveRefsFromText()
		{
			string strDocWithRefsRemovedFromTextUsedForFuture = string.Empty;
			if (!string.IsNullOrEmpty(docText))
			{
				strDocWithRefsRemovedFromTextUsedForFuture = string.Copy(docText);

				for (int lngRemoveRefs = 0; lngRemoveRefs <=
					arrParasToRemoveForRefs.GetUpperBound(0); lngRemoveRefs++)
				{
					if (arrParasToRemoveForRefs[lngRemoveRefs] && !string.IsNullOrEmpty(arrDocumentParas[lngRemoveRefs]))
					{
						strDocWithRefsRemovedFromTextUsedForFuture =
							strDocWithRefsRemovedFromTextUsedForFuture.Replace(arrDocumentParas[lngRemoveRefs], string.Empty);
						//also add it to the running delimited list
						DelimitedTextToRemove = DelimitedTextToRemove +
							arrDocumentParas[lngRemoveRefs] + "|";
					}
				}
			}
			return strDocWithRefsRemovedFromTextUsedForFuture;
		}

		/// <summary>
		/// removes the text in the running delimited list from the document text
		/// </summary>
		/// <returns>string: the resulting document text</returns>
		public string RemoveRefsWithDelimitedString()
		{
			string strDocWithRefsRemovedFromTextUsedForFuture = string.Empty;
			if (!string.IsNullOrEmpty(docText))
			{
				strDocWithRefsRemovedFromTextUsedForFuture = string.Copy(docText);
				if (!string.IsNullOrEmpty(DelimitedTextToRemove))
				{
					string[] arrParasAlreadyChecked = DelimitedTextToRemove.Split(new Char[] { '|' });
					for (int lngRemovingText = 0; lngRemovingText <= arrParasAlreadyChecked.GetUpperBound(0); lngRemovingText++)
					{
						if (!string.IsNullOrEmpty(arrParasAlreadyChecked[lngRemovingText]))
							strDocWithRefsRemovedFromTextUsedForFuture =
								strDocWithRefsRemovedFromTextUsedForFuture.Replace(arrParasAlreadyChecked[lngRemovingText], string.Empty);

					}
				}
			}
			return strDocWithRefsRemovedFromTextUsedForFuture;
		}
	}
}
