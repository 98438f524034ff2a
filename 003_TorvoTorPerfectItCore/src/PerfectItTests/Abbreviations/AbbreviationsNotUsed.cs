/*
 * Produces fixes and messages for a defined abbreviation that is barely used. When the active main
 * location index is above zero, GetFixString replaces the spelled-out definition with the
 * abbreviation and carries over a possessive ’S or ’s. Otherwise it returns the first
 * '|'-separated piece of the reverse text found. The instruction depends on whether the location
 * index is the first one. WrapOldResult adds the base data and the internal phrases from the older
 * result.
 */
using System;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations
{
    public class AbbreviationsNotUsed : AbbreviationsBase
    {
        public AbbreviationsNotUsed()
            : base(TestTypes.AbbrevNotUsed)
        {
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string returnString = string.Empty;
            string tempString = oldWord.ToUpper();
            // An active main location of 0 falls through to the else branch, which uses the
            // reverse text instead.
            if (textResult.activeMainLocation > 0)
            {
                string tempTrimmedString = oldWord.Trim();
                tempTrimmedString = tempTrimmedString.ToUpper();
                string possessiveReplacementString = string.Empty;

                // Works out the abbreviation's own possessive form. The case-sensitive search of
                // oldWord for ’S decides whether an upper-case ’S is kept; otherwise a lower-case
                // ’s is used.
                if (tempTrimmedString.IndexOf(textResult.AbbreviationText.ToUpper() + @"’S") > -1 && oldWord.IndexOf(@"’S") > -1)
                    possessiveReplacementString = textResult.AbbreviationText + @"’S";
                else if (tempTrimmedString.IndexOf(textResult.AbbreviationText.ToUpper() + @"’S") > -1)
                    possessiveReplacementString = textResult.AbbreviationText + @"’s";

                // A definition followed by a possessive takes priority and becomes the
                // abbreviation with the same case. For example, 'World Health Organisation’s' with
                // abbreviation 'WHO' gives 'WHO’s'.
                if (tempString.IndexOf(textResult.DefinitionText.ToUpper() + @"’S") > -1 && oldWord.IndexOf(@"’S") > -1)
                    returnString = textResult.AbbreviationText + @"’S";
                else if (tempString.IndexOf(textResult.DefinitionText.ToUpper() + @"’S") > -1)
                    returnString = textResult.AbbreviationText + @"’s";
                else
                {
                    if (!string.IsNullOrEmpty(possessiveReplacementString))
                    {
                        // tempString is the untrimmed upper-case copy, so this holds only when
                        // trimming removed nothing. If oldWord has surrounding spaces, the plain
                        // abbreviation is returned instead of the possessive.
                        if (tempTrimmedString.IndexOf(tempString) > -1)
                            returnString = string.Copy(possessiveReplacementString);
                        else
                            returnString = string.Copy(textResult.AbbreviationText);
                    }
                    else
                        returnString = string.Copy(textResult.AbbreviationText);
                }
            }
            else
            {
                // ReverseTextFound may hold several '|'-separated entries and only the first is
                // used; with no '|' the whole string is returned.
                string[] tempTextFoundCollection = textResult.ReverseTextFound.Split('|');
                returnString = string.Copy(tempTextFoundCollection[0]);
            }

            return returnString;
        }

        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult,
                                                     string oldWord, string fixWord)
        {
            return fixWord;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData,
                                                          ITextResult textResult, string oldWord, string fixWord)
        {
            string returnString = string.Empty;

            if (locationIndex > 0)
            {
                returnString = @"Delete subsequent occurrences of ' (" + fixWord + @")'";
            }
            else
                returnString = @"Replace '" + fixWord + @"' everywhere (first time only)";
            return returnString;
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            // The plural 's' is added only for a count above 1.
            return string.Format(@"We found '{0}' defined as '{1}', but it was only used {2} time{3}.", textResult.AbbreviationText,
                                 textResult.DefinitionText, textResult.ReverseLocationsCount, textResult.ReverseLocationsCount > 1 ? @"s" : string.Empty);
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            WrapOldResultInternalPhrases(newResult, oldResult, oldArrayIndex);

            return newResult;
        }
    }
}
