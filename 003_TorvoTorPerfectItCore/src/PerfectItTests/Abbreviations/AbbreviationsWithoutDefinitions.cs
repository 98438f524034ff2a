/*
 * Reports an abbreviation used without a definition and offers a replacement from the bespoke
 * style's find-and-replace table. GetFixString looks up the main text found in column 0 of that
 * table, ignoring case, and returns the matching column 1 entry. The button shows that fix, and
 * the summary is just the found text.
 */
using System;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations
{
    public class AbbreviationsWithoutDefinitions : AbbreviationsBase
    {
        public AbbreviationsWithoutDefinitions()
            : base(TestTypes.AbbrevWithoutDefinitions)
        {
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string returnString = string.Empty;

            // Without a bespoke style the fix is empty. An exception during the lookup is caught
            // and also leaves the fix empty, since the assignment is the last step before the loop
            // ends.
            if (oStyle.BespokeExists)
            {
                try
                {
                    string tempString = textResult.MainTextFound.ToUpper();

                    // Rows with an empty key are skipped, and the first matching row wins.
                    for (int i = 0; i <= oStyle.FindReplace.GetUpperBound(0); i++)
                    {
                        if (!string.IsNullOrEmpty(oStyle.FindReplace[i, 0]))
                            if (tempString == oStyle.FindReplace[i, 0].ToUpper())
                            {
                                returnString = oStyle.FindReplace[i, 1];
                                break;
                            }
                    }
                }
                catch (Exception)
                {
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
            return @"The best way forward is to add a definition of this abbreviation on first use of it using the best form of option 2 (option 1 is to add the definition in parentheses).";
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            return textResult.MainTextFound;
        }
    }
}
