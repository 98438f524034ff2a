using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    // Oxford commas (39).
    public class OxfordCommasTests
    {
        private const string Text = "We bought apples, pears, and plums.\rShe likes red, green and blue. Tea, coffee or milk?\r";

        private static StyleResults Preference(string choice)
        {
            return new StyleResults { BespokeExists = true, Settings = new string[,] { { "Oxford comma setting", "", "", choice } } };
        }

        [Fact]
        public void ListsOfTheLessUsedFormAreFound()
        {
            string[] paragraphs = { null, "We bought apples, pears, and plums.", "She likes red, green and blue. Tea, coffee or milk?" };
            var test = new Test(new MemoryLoggerService(), TestTypes.OxfordComma, TestRunTypes.SingleFile, Text)
            {
                oStyle = new StyleResults(),
                arrParagraphStrings = paragraphs
            };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            Assert.Equal("apples, pears, and plums", test.arrResultsString[0, 0]);
            Assert.Equal("red, green and blue", test.arrResultsString[0, 1]);
            Assert.Equal(1, test.arrResultsCount[0, 0]);
            Assert.Equal(2, test.arrResultsCount[0, 1]);
            Assert.Equal((int)OxfordCommaPreferenceTypes.DoNotUseOxfordComma, test.arrResultsCount[0, 2]);
            Assert.Equal(0, test.arrResultsCount[0, 3]);
            Assert.Equal(@"apples,\ pears,\ and\ plums|red,\ green\ and\ blue|Tea,\ coffee\ or\ milk", test.RegexPattern);
        }

        [Theory]
        [InlineData("Prefer Use", Text, 2, 1)]                       // against the document's majority
        [InlineData("Prefer Use", "Red, green and blue.", 1, 0)]      // one form only is enough
        [InlineData("Prefer Not to use", "Red, green, and blue.", 1, 0)]
        public void StyleSheetPreferenceDecidesWhatIsFound(string choice, string text, int toChange, int kept)
        {
            var test = new OxfordCommas { InputText = text, oStyle = Preference(choice) };
            string[,] strings = null;
            int[,] counts = null;

            test.GetInitialList(ref strings, ref counts);

            Assert.Equal(toChange, counts[0, 0]);
            Assert.Equal(kept, counts[0, 1]);
            Assert.Equal(1, counts[0, 3]);
        }

        [Theory]
        [InlineData(LocationTypes.Main, (int)OxfordCommaPreferenceTypes.UseOxfordComma, "red, green and blue", "red, green, and blue")]
        [InlineData(LocationTypes.Reverse, (int)OxfordCommaPreferenceTypes.UseOxfordComma, "red, green, and blue", "red, green and blue")]
        [InlineData(LocationTypes.Main, 2, "red, green, or blue", "red, green or blue")]
        public void FixAddsOrRemovesTheSerialComma(LocationTypes location, int fixCode, string found, string expected)
        {
            var test = new OxfordCommas();

            Assert.Equal(expected, test.GetFixString(location, null, new TextResult { FixCode = fixCode }, found));
        }
    }
}
