using System;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.PerfectIt.Styles;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro.TaskPane.Tests
{
    // The places a check lists in the pane: one check ticked, the pane's start button, the list of places.
    public class PanePlacesTests : IDisposable
    {
        public PanePlacesTests() => Dispose();

        public void Dispose() => InWord.ForgetLicensing();

        private static string[] Run(int check, string text, Action<Word.Document> format = null)
        {
            string[] places = null;
            InWord.Run(text, InWord.ContinueTrial,
                (document, pane) =>
                {
                    format?.Invoke(document);
                    InWord.StartCheck(pane, check);
                    places = pane.FunctionChooser != check ? new string[0] : InWord.Places(pane);
                });
            return places;
        }

        // Word is searched with the pattern SearchFunctions.GetRegexString makes of the test's results
        [Theory]
        [InlineData(1, "The well-known author wrote it.\r\nAnother well known author disliked it.\r\n", "well-known")]
        [InlineData(21, "The British Broadcasting Corporation (BBC) is large.\r\nThe B.B.C. and the BBC are old.\r\n", "B.B.C.")]   // with its full stop
        [InlineData(27, "The World Health Organization (WHO) met.\r\nLater the World Health Organization (WHO) agreed.\r\n", "World Health Organization (WHO)")]
        [InlineData(25, "The WHO met.\r\nLater the World Health Organization (WHO) agreed.\r\n", "WHO")]   // forms joined by |
        [InlineData(31, "The World Health Organization (WHO) met.\r\nIt was praised by the World Health Organization.\r\n", "World Health Organization (WHO)")]
        [InlineData(31, "The World Health Organization (WHO) met.\r\nThe report was long.\r\n", "World Health Organization (WHO)")]   // never used again
        [InlineData(35, "The Prime Minister met us.\r\nLater the prime minister spoke.\r\n", "Prime Minister")]   // as common as its other form: the one found first
        [InlineData(42, "The CO2 level rose.\r\n", "CO2")]   // nothing before it (Strings1.ayX)
        public void TheTestsOwnPattern_FindsItsPlaces(int check, string text, string place)
        {
            Assert.Equal(place, Run(check, text).FirstOrDefault());
        }

        // a check of paragraphs (headings, lists) places each row on the paragraph it flagged: of three headings, the one
        // not in the case of the other two (GatherInfo.FilterResults keeps the rows whose case differs from their group's)
        [Fact]
        public void HeadingsCheck_ListsTheHeadingItFlagged()
        {
            string[] places = Run(36, "Introduction to the study\r\nThe study began in May.\r\nThe Results Of The Survey\r\nThe survey was long.\r\n" +
                "Methods and results\r\nThe methods were simple.\r\n",
                document => { foreach (int i in new[] { 1, 3, 5 }) document.Paragraphs.Item(i).Style = Word.WdBuiltinStyle.wdStyleHeading1; });
            Assert.Equal(new[] { "The Results Of The Survey" }, places);
        }

        // test 41's pattern counts the brackets and quotes of the paragraph (Word's ^ codes): the unclosed one is listed
        [Fact]
        public void OpenBracketsCheck_ListsTheUnclosedBracket()
        {
            Assert.Equal(new[] { "(which was long, in part; was approved." },
                Run(41, "The plan (which was long, in part; was approved.\r\nThe note (short) was read.\r\n"));
        }

        // the style sheet's wildcard rows (test 7) are found in Word, each row's places listed
        [Fact]
        public void WildcardRowOfTheStyleSheet_ListsItsPlaces()
        {
            bool copied = false;
            new UserPreferences().DoWeCopyDB(new MemoryLoggerService(), ref copied);
            new Definitions(new MemoryLoggerService()).AddItem(7, "(Default)", "[0-9]{2}/[0-9]{4}", "a date", string.Empty, string.Empty, string.Empty);
            try
            {
                Assert.Equal(new[] { "05/2020", "06/2021" }, Run(7, "We met on 05/2020 in the hall.\r\nThe room 1205 was free on 06/2021.\r\n"));
            }
            finally
            {
                using (var connection = new SqlCeConnection("Data Source=" + Definitions.DatabaseFile))
                {
                    connection.Open();
                    new SqlCeCommand("DELETE FROM [(Default)] WHERE CheckNumber = 7", connection).ExecuteNonQuery();
                }
            }
        }
    }
}
