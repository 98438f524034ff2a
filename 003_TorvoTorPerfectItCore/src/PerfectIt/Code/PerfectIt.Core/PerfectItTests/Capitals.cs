using NetSpell.SpellChecker;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Load;
using TorvoTor.PerfectIt.Core.Wrappers;


namespace TorvoTor.PerfectIt.Core.PerfectItTests.Capitals
{
    public class CapInTbls : HeaderCapsBase
    {
        #region Constructors
        public CapInTbls()
            : base(TestTypes.CapInTbls)
        {
        }
        #endregion
    }

    public class CapOfHeadings : HeaderCapsBase
    {
        #region Constructors
        public CapOfHeadings()
            : base(TestTypes.CapOfHeadings)
        {
        }
        #endregion

        public override bool ShouldGenerateStyleSettings
        {
            get { return true; }
        }
    }

    public class CapOfPhrases : CapitalsBase
    {
        #region Constructors
        public CapOfPhrases()
            : base(TestTypes.CapOfPhrases)
        {
        }
        #endregion

        public override string GetResultSummaryString(ITextResult textResult)
        {
            string strLocationS = textResult.MainLocationsCount > 1 ? "s" : "";
            string strReverseLocationS = textResult.ReverseLocationsCount > 1 ? "s" : "";

            if (textResult.ReverseLocationsCount > 0 && !textResult.Bespoke)
                return Localisation.cOccurenceString + textResult.MainTextFound + Localisation.cFoundWithNoCaps + textResult.ReverseTextFound +
                    Localisation.cMostOccurences + textResult.MainTextFound + "' (on " + textResult.MainLocationsCount + strLocationS + Localisation.cAndVurses +
                    textResult.ReverseTextFound + "' (on " + textResult.ReverseLocationsCount + strReverseLocationS + ".";
            else
                return Localisation.cOccurenceString + textResult.MainTextFound + Localisation.cOccursOn + textResult.MainLocationsCount + strLocationS + ".";
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            newResult.CountInternalPhrases = oldResult.arrResultsCount[oldArrayIndex, 2];
            newResult.InternalPhrases = oldResult.arrResultsString[oldArrayIndex, 2];
            newResult.Bespoke = oldResult.arrResultsCount[oldArrayIndex, 3] > 0;

            return newResult;
        }
    }

    public class CapitalsBase : PerfectItTest
    {

        #region Constructors
        public CapitalsBase(TestTypes testType)
            : base(testType)
        {
        }
        #endregion

        public StyleResults oStyle;
        public string strThingsInCaps;
        public string[,] arrCapsWithinCappedPhrases;

        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event ProgressUpdateHandler OnProgressUpdated;

        public Spelling oSpell;

        public bool BlnTestNoFullStop(string strToCheck, int iPointWhereStart)
        {
            bool returnValue = true;

            for (int counter = 1; counter <= 4; counter++)
            {
                if (iPointWhereStart - counter >= 0)
                {
                    string sUp = strToCheck.Substring(iPointWhereStart - counter, 1).ToUpper();
                    TextAdjuster oTextTest = new TextAdjuster(sUp);

                    if (oTextTest.IsCharacterLowercase(0))
                        break;
                    if (oTextTest.IsCharacterUppercase(0))
                        break;
                    if (oTextTest.IsCharacterForeignLetter(0))
                        break;

                    int iSmall = System.Convert.ToInt32(System.Convert.ToChar(sUp));
                    if (iSmall < 32) return false;

                    switch (iSmall)
                    {
                        case 32:
                            break;
                        case 44:
                            return true; //when ,
                        case 33:
                            return false; //when !
                        case 46:
                            return false; //when .
                        case 58:
                            return false; //when :
                        case 63:
                            return false; //when ?
                        case 41:
                            if (iPointWhereStart > 3)
                            {

                                //test that is not a page number eg. text[14]
                                // or (c)
                                sUp = strToCheck.Substring(iPointWhereStart - counter - 1, 1).ToUpper();
                                oTextTest = new TextAdjuster(sUp);
                                //check next char back from space is not a number
                                if (oTextTest.IsCharacterNumeric(0))
                                    return false;
                                else
                                {
                                    if (oTextTest.IsCharacterLowercase(0) | oTextTest.IsCharacterUppercase(0))
                                    {
                                        if (iPointWhereStart - counter - 2 >= 0)
                                        {
                                            string sUpUp = strToCheck.Substring(iPointWhereStart - counter - 2, 1).ToUpper();
                                            oTextTest = new TextAdjuster(sUp);
                                            if (oTextTest.IsCharacterLowercase(0) | oTextTest.IsCharacterUppercase(0))
                                            {
                                                sUpUp = sUpUp + sUp;
                                                //test that is not a roman number eg. text(m)
                                                oTextTest = new TextAdjuster(sUpUp);
                                                if (oTextTest.LettersAllRoman(false))
                                                    return false;
                                                else
                                                    return true;
                                            }
                                            else
                                                return false;
                                        }
                                    }
                                }
                            }
                            else
                                return false;
                            break;
                        case 8230:
                            return false;
                    }
                }
            }
            return returnValue;
        }

        #region Fixes

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string strReturn = string.Copy(locationType.IsMain ? textResult.ReverseTextFound : textResult.MainTextFound);
            return strReturn;
        }

        /// <summary>
        /// The options button value.
        /// </summary>
        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return fixWord;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        #endregion
    }
}
