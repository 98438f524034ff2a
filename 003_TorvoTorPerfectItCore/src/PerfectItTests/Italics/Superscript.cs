/*
 * Superscript test on the ItalicsBase search. It removes carets from the found text and labels the
 * option from the row's fix code. The base defaults mark caret or all-lowercase entries as
 * Superscript and the others as Subscript.
 */
using System;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Italics
{
    public class Superscript : ItalicsBase
    {
        public Superscript()
            : base(TestTypes.Superscript)
        {

        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            // Every "^" is removed, so "m^2" becomes "m2".
            return oldWord.Replace("^", string.Empty);
        }

        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            string output = string.Empty;

            // MakeRegular gives strCommandElim at a main location and strMakeNormal at a reverse
            // one. MakeItalicized gives strMakeSuper, MakeBold strSubscript and Other
            // strMakeNormal; any other code gives an empty label.
            switch (textResult.FixCode)
            {
                case (int)StyleSteps.MakeRegular:
                    if (locationType.IsMain)
                        output = Resources.strCommandElim;
                    else
                        output = Resources.strMakeNormal;
                    break;
                case (int)StyleSteps.MakeItalicized:
                    output = Resources.strMakeSuper;
                    break;
                case (int)StyleSteps.MakeBold:
                    output = Resources.strSubscript;
                    break;
                case (int)StyleSteps.Other:
                    output = Resources.strMakeNormal;
                    break;
            }

            return output;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        /// <summary>
        /// The same as ItalicsBase's version without the test-type check: both forms are given
        /// whenever reverse locations exist.
        /// </summary>
        public override string GetResultSummaryString(ITextResult textResult)
        {
            string strS1 = (textResult.MainLocationsCount > 1) ? Resources.strS : Resources.strXX1;
            string strS2 = (textResult.ReverseLocationsCount > 1) ? Resources.strS : Resources.strXX1;
            if (textResult.ReverseLocationsCount > 0)
                return Resources.strResultsString1 + textResult.MainTextFound + Resources.strMostIntInstances
                    + textResult.ReverseTextFound + Resources.strCommaContaining
                    + textResult.MainTextFound + Resources.strSuggestsChangingDotDotDot2
                    + textResult.MainLocationsCount + strS1 + Resources.strCommaUsingDotDotDot + 
                    textResult.ReverseTextFound + Resources.strSuggestsChangingDotDotDot2
                    + textResult.ReverseLocationsCount + strS2 + Resources.strFullStop2;
            else
                return Resources.strResultsString1 + textResult.MainTextFound + Resources.strSuggestsChangingDotDotDot
                + textResult.MainLocationsCount + strS1 + Resources.strFullStop2;
        }
    }
}
