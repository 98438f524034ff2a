/*
 * Builds fixes for an abbreviation that appears before its definition. GetFixString first scans
 * the bespoke style settings for an ABBREVDEFN row to decide whether the definition leads (the
 * default) or the abbreviation leads. It then takes the first non-empty '|'-separated piece of the
 * main text found. Every main location except the last gets a combined 'definition (abbreviation)'
 * or 'abbreviation (definition)' form. The last gets the bare abbreviation with any plural or
 * possessive ending carried over. Instructions and the summary split on that same last-location
 * boundary.
 */
using System;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations
{
    public class AbbreviationsUsedBeforeDefinition : AbbreviationsBase
    {
        public AbbreviationsUsedBeforeDefinition()
            : base(TestTypes.AbbrevUsedBeforeDefinition)
        {
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string returnString = string.Empty;
            string tempString = oldWord.ToUpper();

            // defnFirst stays true when there is no style, no bespoke settings, or every
            // ABBREVDEFN row says FIRST. The first ABBREVDEFN row with any other value sets it
            // false and ends the scan.
            bool defnFirst = true;
            if (oStyle != null)
                if (oStyle.BespokeExists)
                    for (int i = 0; i <= oStyle.Settings.GetUpperBound(0); i++)
                    {
                        if (!string.IsNullOrEmpty(oStyle.Settings[i, 0]))
                            if (oStyle.Settings[i, 0] == @"ABBREVDEFN")
                                if (oStyle.Settings[i, 1] != @"FIRST")
                                {
                                    defnFirst = false;
                                    break;
                                }
                    }

            // If every piece is empty, foundString stays empty.
            string[] arrFound = textResult.MainTextFound.Split('|');
            string foundString = string.Empty;
            for (int i = 0; i < arrFound.Length; i++)
                if (!string.IsNullOrEmpty(arrFound[i]))
                {
                    foundString = arrFound[i];
                    break;
                }

            // The last main location, at index MainLocationsCount - 1, takes the else branch. With
            // 3 locations, indices 0 and 1 get the combined form and index 2 gets the abbreviation
            // alone.
            if (textResult.activeMainLocation < textResult.MainLocationsCount - 1)
            {
                string defnString = textResult.DefinitionText;

                if (!defnFirst)
                {
                    // In the abbreviation-first form, a possessive after the abbreviation in
                    // oldWord is copied onto it. The checks run in this order: straight 's, then
                    // 'S, then curly ’s.
                    if (oldWord.IndexOf(foundString + @"'s") > -1)
                        foundString += @"'s";
                    else if (oldWord.IndexOf(foundString + @"'S") > -1)
                        foundString += @"'S";
                    else if (oldWord.IndexOf(foundString + @"’s") > -1)
                        foundString += @"’s";
                    returnString = foundString + @" (" + defnString + @")";
                }
                else
                {
                    // In the definition-first form, when the definition does not end in a capital
                    // S, a possessive after the abbreviation in oldWord moves onto the definition.
                    // For example, 'WHO's' gives 'World Health Organisation's (WHO)'. The S test
                    // is case-sensitive, so a definition ending in a lower-case s also comes here.
                    if (defnString.Substring(defnString.Length - 1, 1) != @"S")
                    {
                        if (oldWord.IndexOf(foundString + @"'s") > -1)
                            defnString += @"'s";
                        else if (oldWord.IndexOf(foundString + @"'S") > -1)
                            defnString += @"'S";
                        else if (oldWord.IndexOf(foundString + @"’s") > -1)
                            defnString += @"’s";
                    }
                    else if (oldWord.Substring(oldWord.Length - 1, 1) == @"S")
                    {
                        // Reached only when the definition ends in a capital S and oldWord ends in
                        // S. The possessive then stays on the abbreviation inside the parentheses,
                        // unless the abbreviation itself ends in S.
                        if (foundString.Substring(foundString.Length - 1, 1) != @"S")
                        {
                            if (oldWord.IndexOf(foundString + @"'s") > -1)
                                foundString += @"'s";
                            else if (oldWord.IndexOf(foundString + @"'S") > -1)
                                foundString += @"'S";
                            else if (oldWord.IndexOf(foundString + @"’s") > -1)
                                foundString += @"’s";
                        }
                    }
                    returnString = defnString + @" (" + foundString + @")";
                }
            }
            else
            {
                // At the last location, the upper-cased definition is checked for a following
                // 'S.', 'S or ’S. These map to a plural s, a straight 's or a curly ’s on the
                // abbreviation. Otherwise a possessive already on the abbreviation in oldWord is
                // kept, checking 'S before 's.
                if (tempString.IndexOf(textResult.DefinitionText.ToUpper() + @"S.") > -1)
                    returnString = foundString + @"s";
                else if (tempString.IndexOf(textResult.DefinitionText.ToUpper() + @"'S") > -1)
                    returnString = foundString + @"'s";
                else if (tempString.IndexOf(textResult.DefinitionText.ToUpper() + @"’S") > -1)
                    returnString = foundString + @"’s";
                else
                {
                    if (oldWord.IndexOf(foundString + @"'S") > -1)
                        returnString = foundString + @"'S";
                    else if (oldWord.IndexOf(foundString + @"'s") > -1)
                        returnString = foundString + @"'s";
                    else if (oldWord.IndexOf(foundString + @"’s") > -1)
                        returnString = foundString + @"’s";
                    else
                        returnString = foundString;
                }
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
            // Uses the same MainLocationsCount boundary as GetFixString, but tests the
            // locationIndex argument rather than activeMainLocation.
            if (locationIndex < textResult.MainLocationsCount - 1)
            {
                returnString = @"Add subsequent occurrences of ' (" + fixWord + @")'";
            }
            else
            {
                returnString = @"Replace subsequent definitions with the abbreviation";
            }
            return returnString;
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            // The last main location is not counted as a use, so 3 main locations read 'used 2
            // times'.
            int tempLocationCount = textResult.MainLocationsCount - 1;
            return string.Format(
                @"We found '{0}' used {1} time{2} before its defined term, '{3}'.", textResult.AbbreviationText, tempLocationCount,
                tempLocationCount > 1 ? @"s" : string.Empty, textResult.DefinitionText);
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            WrapOldResultInternalPhrases(newResult, oldResult, oldArrayIndex);

            return newResult;
        }
    }
}
