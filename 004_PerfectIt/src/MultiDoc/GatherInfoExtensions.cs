using System;
using System.Linq;
using static TorvoTor.PerfectIt.Core.ParagraphTypes;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace IxvoTro.MultiDoc
{
    public static class GatherInfoExtensions
    {
        // This is a new block of metadata PerfectIt makes from what it needs to know at the
        // start of the processing. Avoids going back and calling Word IOP methods.
        public static IDraftData TransformToDraftData(this GatherInfo gatherData)
        {
            var mqtmp = new BareDraftData {
                Text = gatherData.DocumentText
            };

            int nPrelimTotalCount = 0;
            // build up the draft data pseudo match tokens collection
            for (int j = 0; j < gatherData.arrParagraphStrings.Length; j++)
            {
                if (gatherData.arrParagraphStrings[j] == null)
                    continue;

                int thisStartIndex = gatherData.DocumentText.IndexOf(gatherData.arrParagraphStrings[j], nPrelimTotalCount, StringComparison.Ordinal);
                int thisEndIndex = thisStartIndex + gatherData.arrParagraphStrings[j].Length;

                // do next one faster
                nPrelimTotalCount = thisEndIndex;

                // build draft data
                mqtmp.ParagraphInfo.Add(new ParagraphInfo{
                    Id = j,
                    FirstWord = gatherData.arrStrFirstWordsSplit[j],
                    WordCount = gatherData.arrWordsInEachParaFromSplit[j],
                    ParagraphType = (ExpectedType)gatherData.arrExpectedParaTypes[j],
                    StartIndex = thisStartIndex,
                    EndIndex = thisEndIndex
                });
            }
            return mqtmp;
        }
    }
}
