/*
 * Handles an abbreviation that has two different definitions. GetFixString offers the first
 * definition at main locations and the second elsewhere, and copies a possessive ’S or ’s from
 * whichever wording oldWord contains. The summary quotes only the first word of each definition.
 * WrapOldResult takes the abbreviation, first definition and second definition from columns 4, 2
 * and 3 of the older result's string array after the base class runs.
 */
using System;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations
{
    public class AbbreviationsWithTwoDefinitions : AbbreviationsBase
    {
        public AbbreviationsWithTwoDefinitions()
            : base(TestTypes.AbbrevWithTwoDefinitions)
        {
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string returnString = string.Empty;
            string tempString = oldWord.ToUpper();
            string compareString = string.Empty;

            // compareString is the other definition, the wording expected in oldWord that the fix
            // replaces.
            if (locationType.IsMain)
            {
                returnString = string.Copy(textResult.DefinitionText);
                compareString = string.Copy(textResult.SecondDefinitionText);
            }
            else
            {
                returnString = string.Copy(textResult.SecondDefinitionText);
                compareString = string.Copy(textResult.DefinitionText);
            }

            string tempComparisonString = compareString.ToUpper();
            // Matching ignores case because both sides are upper-cased copies.
            if (tempString.IndexOf(tempComparisonString) > -1)
            {
                // The possessive index points at the start of the definition, so adding the
                // definition's length lands on the two characters ’S or ’s, which are read from
                // oldWord to keep their case. For example, 'Grand Jury’s' compared with 'GRAND
                // JURY' finds index 0, reads positions 10 and 11 as ’s, and appends ’s.
                int possessiveIndex = tempString.IndexOf(tempComparisonString + @"’S");
                if (possessiveIndex > -1 && oldWord.Substring(possessiveIndex + tempComparisonString.Length, 2) == @"’S")
                    returnString += @"’S";
                if (possessiveIndex > -1 && oldWord.Substring(possessiveIndex + tempComparisonString.Length, 2) == @"’s")
                    returnString += @"’s";
            }
            else
            {
                // When oldWord does not hold the other definition, a possessive is looked for
                // after the abbreviation instead. This happens only if the replacement does not
                // already end in s or S.
                if (returnString.Substring(returnString.Length - 1, 1).ToUpper() != @"S")
                {
                    string tempString2 = string.Copy(textResult.AbbreviationText);
                    string tempString3 = tempString2.ToUpper();

                    int abbrevPossessiveIndex = tempString.IndexOf(tempString3 + @"’S");
                    if (abbrevPossessiveIndex > -1 && oldWord.Substring(abbrevPossessiveIndex + tempString3.Length, 2) == @"’S")
                        returnString += @"’S";
                    if (abbrevPossessiveIndex > -1 && oldWord.Substring(abbrevPossessiveIndex + tempString3.Length, 2) == @"’s")
                        returnString += @"’s";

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
            return string.Empty;
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            // Each definition is cut at its first space, so 'Grand Jury' shows as 'Grand'. A null
            // or empty definition, or one with no space, is used whole.
            string tempString = textResult.DefinitionText;
            if (!string.IsNullOrEmpty(textResult.DefinitionText))
            {
                if (textResult.DefinitionText.IndexOf(@" ") >= 0)
                {
                    tempString = textResult.DefinitionText.Substring(0, textResult.DefinitionText.IndexOf(@" "));
                }
            }
            string tempString2 = textResult.SecondDefinitionText;
            if (!string.IsNullOrEmpty(textResult.SecondDefinitionText))
            {
                if (textResult.SecondDefinitionText.IndexOf(@" ") >= 0)
                {
                    tempString2 = textResult.SecondDefinitionText.Substring(0, textResult.SecondDefinitionText.IndexOf(@" "));
                }
            }

            return textResult.AbbreviationText + @" is defined twice ('" + tempString + @"' and '" +
                tempString2 + @"').";
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            // The abbreviation comes from column 4 for this test rather than column 1.
            newResult.AbbreviationText = oldResult.arrResultsString[oldArrayIndex, 4];
            newResult.DefinitionText = oldResult.arrResultsString[oldArrayIndex, 2];
            newResult.SecondDefinitionText = oldResult.arrResultsString[oldArrayIndex, 3];

            return newResult;
        }
    }
}
