/*
 * Builds the fix text, option-button labels and result summaries for the list checks. Caps flips
 * the case of a list item's first letter, and Punc looks up a punctuation mark and its name by fix
 * code. PuncWithinANoList ties Punc to one test type. Main locations are always read through
 * FixCode, and other locations through ReverseFixCode. Each summary is assembled from the button
 * labels stored on the first main location, with null labels treated as empty.
 */
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Characters;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.BulletsAndLists
{
    /// <summary>
    /// Handles the capitalisation form of the list checks. When TestType equals CapWithinANoList
    /// the summary uses the numbered-list name, and the bulleted-list name otherwise.
    /// </summary>
    public class Caps : BulletsAndListsBase
    {
        public Caps(TestTypes testType)
            : base(testType)
        {
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {

            string strReturn = string.Empty;
            // Takes the code of the first character, so oldWord must hold at least one character.
            // Only ASCII letters are toggled: "apple" becomes "Apple" (97 becomes 65, 32 less),
            // and "Apple" becomes "apple". Any other first character, accented letters included,
            // leaves the result empty.
            int iThisChar = System.Convert.ToInt32(System.Convert.ToChar(oldWord.Substring(0, 1)));

            //if existing character is capitalised change to lowercase
            if (iThisChar >= 65 & iThisChar <= 90) strReturn = System.Convert.ToString(System.Convert.ToChar(iThisChar + 32)) + oldWord.Substring(1, oldWord.Length - 1);
            //if existing character is lower case change to uppercase
            if (iThisChar >= 97 & iThisChar <= 122) strReturn = System.Convert.ToString(System.Convert.ToChar(iThisChar - 32)) + oldWord.Substring(1, oldWord.Length - 1);

            return strReturn;
        }

        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {

            string strReturn = string.Empty;

            WordsForCase oCase = new WordsForCase();
            string[] arrCap = oCase.arrNameCaps();

            // Main locations take the label at FixCode. Other locations take entry 4 when their
            // ReverseFixCode label equals entry 3, and entry 3 otherwise, so they always get one
            // of those two labels.
            if (locationType.IsMain)
                strReturn = arrCap[textResult.FixCode];
            else
            {
                string thisCap = arrCap[textResult.ReverseFixCode];
                if (thisCap == arrCap[3])
                    strReturn = arrCap[4];
                else
                    strReturn = arrCap[3];
            }

            return strReturn;

        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            // Reads the labels stored on the first main location, so at least one main location
            // must exist. Null labels are replaced with empty strings so the ToLower calls below
            // have a string to work on.
            string topButton = textResult.MainLocations[0].TopOptionButtonText;
            string bottomButton = textResult.MainLocations[0].BottomOptionButtonText;

            if (string.IsNullOrEmpty(topButton))
            {
                topButton = string.Empty;
            }
            if (string.IsNullOrEmpty(bottomButton))
            {
                bottomButton = string.Empty;
            }

            string strTestName = TestType == TestTypes.CapWithinANoList ? Localisation.cCapWithinANoList : Localisation.cCapWithinABulletedList;
            // Each suffix is "s" only when its count is above 1. The first and third follow
            // ReverseLocationsCount; the second and fourth follow MainLocationsCount.
            string strStemFoundStringS = textResult.ReverseLocationsCount > 1 ? "s" : "";
            string strStemFoundStringS2 = textResult.MainLocationsCount > 1 ? "s" : "";
            string strOptionsBS = textResult.ReverseLocationsCount > 1 ? "s" : "";
            string strOptionsBS2 = textResult.MainLocationsCount > 1 ? "s" : "";

            // With other-form locations and Bespoke unset, the summary opens with their count.
            // Otherwise it opens with cNoString and gives only the main count.
            if (textResult.ReverseLocationsCount > 0 && !textResult.Bespoke)
            {
                return textResult.ReverseLocationsCount + strStemFoundStringS + Localisation.cFoundString + strTestName + strOptionsBS +
                    Localisation.cOption + topButton.ToLower() + Localisation.cAndString + textResult.MainLocationsCount + strStemFoundStringS2 + strOptionsBS2 +
                    Localisation.cOption + bottomButton.ToLower();
            }
            else
                return Localisation.cNoString + strTestName + Localisation.cOption + topButton.ToLower() + Localisation.cAndString + textResult.MainLocationsCount + strStemFoundStringS2 + strOptionsBS2 +
                    Localisation.cOption + bottomButton.ToLower();
        }
    }

    /// <summary>
    /// Handles the punctuation form of the list checks. The constructor's test type is kept in
    /// TestType, where the summary reads it.
    /// </summary>
    public class Punc : BulletsAndListsBase
    {
        public Punc(TestTypes testType)
            : base(testType)
        {
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {

            string strReturn = string.Empty;

            PunctuationSigns oCase = new PunctuationSigns();
            string[] arrSym = oCase.PunctuationSymbols(true);

            // The fix is the symbol at FixCode for main locations and at ReverseFixCode for the
            // others, taken from the list that PunctuationSymbols(true) returns.
            if (locationType.IsMain)
                strReturn = arrSym[textResult.FixCode];
            else
                strReturn = arrSym[textResult.ReverseFixCode];

            return strReturn;

        }

        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {

            string strReturn = string.Empty;

            PunctuationSigns oCase = new PunctuationSigns();
            string[] arrPun = oCase.PresentPunctuationNames();

            // Uses the same code choice as GetFixString but indexes the names from
            // PresentPunctuationNames, so a location's label and fix text share one index.
            if (locationType.IsMain)
                strReturn = arrPun[textResult.FixCode];
            else
                strReturn = arrPun[textResult.ReverseFixCode];

            return strReturn;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            string topButton = textResult.MainLocations[0].TopOptionButtonText;
            string bottomButton = textResult.MainLocations[0].BottomOptionButtonText;

            if (string.IsNullOrEmpty(topButton))
            {
                topButton = string.Empty;
            }
            if (string.IsNullOrEmpty(bottomButton))
            {
                bottomButton = string.Empty;
            }

            string strTestName = TestType == TestTypes.PuncWithinANoList ? Localisation.cCapWithinANoList : Localisation.cCapWithinABulletedList;
            string strStemFoundStringS = textResult.ReverseLocationsCount > 1 ? "s" : "";
            string strStemFoundStringS2 = textResult.MainLocationsCount > 1 ? "s" : "";
            string strOptionsBS = textResult.ReverseLocationsCount > 1 ? "s" : "";
            string strOptionsBS2 = textResult.MainLocationsCount > 1 ? "s" : "";
            // With more than one main location, cNoOptionB goes before the bottom label. Both
            // summary forms end with cWithPunctuation.
            string strNoListOptionB2 = textResult.MainLocationsCount > 1 ? Localisation.cNoOptionB : "";

            if (textResult.ReverseLocationsCount > 0 && !textResult.Bespoke)
                return textResult.ReverseLocationsCount + strStemFoundStringS + Localisation.cFoundString + strTestName + strOptionsBS +
                    Localisation.cOption + topButton.ToLower() + Localisation.cAndString + textResult.MainLocationsCount + strStemFoundStringS2 + strOptionsBS2 +
                    Localisation.cOption + strNoListOptionB2 + bottomButton.ToLower() + Localisation.cWithPunctuation;
            else
                return Localisation.cNoString + strTestName + Localisation.cOption + topButton.ToLower() + Localisation.cAndString + textResult.MainLocationsCount + strStemFoundStringS2 + strOptionsBS2 +
                    Localisation.cOption + strNoListOptionB2 + bottomButton.ToLower() + Localisation.cWithPunctuation;
        }
    }

    /// <summary>
    /// Fixes the test type to PuncWithinANoList, which makes the summary pick the numbered-list
    /// test name.
    /// </summary>
    public class PuncWithinANoList : Punc
    {
        #region Constructors
        public PuncWithinANoList()
            : base(TestTypes.PuncWithinANoList)
        {
        }
        #endregion

    }
    
}
