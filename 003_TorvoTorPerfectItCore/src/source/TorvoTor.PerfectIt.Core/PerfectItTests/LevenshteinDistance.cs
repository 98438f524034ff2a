using System;
using System.Linq;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;
using System.Text.RegularExpressions;
using System.Resources;

namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    public class LevenshteinDistance : PerfectItTest
    {
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event ProgressUpdateHandler OnProgressUpdated;

        public StyleResults oStyle;
        public string preventDuplicates;
        public ILookup<int, string> lookup;

        public LevenshteinDistance(TestTypes testType)
            : base(testType)
        {
        }

        public override bool ShouldGenerateStyleSettings
        {
            get
            {
                return true;
            }
        }

        public string RemoveEndQuote(string strInput)
        {
            Regex RX1 = new Regex(Resources.strRareCharacterF);
            string output = RX1.Replace(strInput, new MatchEvaluator(
                (Match myMatch) => { return myMatch.Value.Replace(Resources.strSingleQuoteClose, string.Empty); } ));
            return output;
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string strX = string.Empty;
            if (locationType.IsMain)
                strX = string.Copy(textResult.ReverseTextFound);
            else
                strX = string.Copy(textResult.MainTextFound);

            if (!textResult.CaseSensitive)
                strX = MatchCapitalization(oldWord, strX);

            return strX;
        }

        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return fixWord;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            if (!string.IsNullOrEmpty(textResult.MainTextFound))
            {
                string strX = string.Copy(textResult.MainTextFound);
                if (strX.Substring(strX.Length - 1, 1) == Resources.strRareCharacterL)
                {
                    strX = strX.Substring(0, strX.Length - 1);
                }
                string strY = Resources.strOccursContext;
                if (strX.IndexOf(Resources.strRareCharacterL) > -1)
                {
                    strY = Resources.strOccursContextInCapacity;
                    strX = strX.Replace(Resources.strRareCharacterL, Resources.strSingleQuoteClose2);
                }
                string output = Resources.strResultsString1 + strX + Resources.strSuggestsChangingDotDotDot3 + strY
                    + Resources.strContext2 + textResult.ReverseTextFound + Resources.strRareCharacterL3;
                return output;
            }
            else
                return string.Empty;
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);
            newResult.CaseSensitive = oldResult.arrResultsCount[oldArrayIndex, 3] == 1;
            return newResult;
        }

    }
}
