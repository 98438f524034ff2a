/*
 * Italics test: the matched wording is left as found, and the option label comes from the row's
 * fix code; searching and result storage come from ItalicsBase.
 */
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;
using System.Resources;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Italics
{
    public class Italics : ItalicsBase
    {

        public Italics()
            : base(TestTypes.Italics)
        {

        }

        /// <summary>
        /// The wording is returned unchanged; what the option does is given by the button label
        /// below.
        /// </summary>
        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            return oldWord;
        }

        /// <summary>
        /// FixCode is read from column 3 of the stored counts by ItalicsBase.WrapOldResult.
        /// MakeRegular and Other offer plain at a main location and italics at a reverse one.
        /// MakeItalicized always offers italics, MakeBold always plain, and any other code gives an
        /// empty label.
        /// </summary>
        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            string output = string.Empty;

            switch (textResult.FixCode)
            {
                case (int)StyleSteps.MakeRegular:
                    if (locationType.IsMain)
                        output = Resources.strMakePlain;
                    else
                        output = Resources.strMakeItalicized;
                    break;
                case (int)StyleSteps.MakeItalicized:
                    output = Resources.strMakeItalicized;
                    break;
                case (int)StyleSteps.MakeBold:
                    output = Resources.strMakePlain;
                    break;
                case (int)StyleSteps.Other:
                    if (locationType.IsMain)
                        output = Resources.strMakePlain;
                    else
                        output = Resources.strMakeItalicized;
                    break;
            }

            return output;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        /// <summary>
        /// Unlike ItalicsBase, the reverse count is never shown. The suffix is strS for more than
        /// one location, otherwise strXX1.
        /// </summary>
        public override string GetResultSummaryString(ITextResult textResult)
        {
            string strS1 = (textResult.MainLocationsCount > 1) ? Resources.strS : Resources.strXX1;
            return Resources.strResultsString1 + textResult.MainTextFound + Resources.strSuggestsChangingDotDotDot
                + textResult.MainLocationsCount + strS1 + Resources.strFullStop2;
        }

    }
}
