using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    // Long quotes (37) and long sentences (38).
    public class LongSentencesTests
    {
        private static readonly string[] Paragraphs =
        {
            null,
            "This is short. This sentence, e.g. the long one, has well over ten words in it by Dr. Smith and friends. Short again!",
            "A heading that is very long indeed with more than ten words in it",
            "“One two three four five six seven eight nine ten eleven,” she said. ‘It’s short,’ he said."
        };
        private static readonly int[] Types = { 0, ParagraphTypes.intExpectedParagraph, ParagraphTypes.intExpectedFigureHeader, ParagraphTypes.intExpectedParagraph };

        private static StyleResults Limit(string words)
        {
            return new StyleResults { Settings = new string[,] { { "Words", words } } };
        }

        // the task pane's way: paragraph strings and types, then Test.StartTest
        private static Test Run(TestTypes testType)
        {
            var test = new Test(new MemoryLoggerService(), testType, TestRunTypes.SingleFile, string.Join("\r", Paragraphs, 1, Paragraphs.Length - 1))
            {
                oStyle = Limit("10"),
                arrParagraphStrings = Paragraphs,
                arrExpectedParagraphs = Types
            };
            test.StartTest();
            Assert.False(test.HitError, test.ErrorLog);
            return test;
        }

        [Fact]
        public void SentencesLongerThanTheStyleSheetLimitAreFound()
        {
            Test test = Run(TestTypes.LongSentences);
            string[,] strings = test.arrResultsString;
            int[,] counts = test.arrResultsCount;

            Assert.Equal(2, strings.GetLength(0));
            Assert.Equal("This sentence, e.g. the long one, has well over ten words in it by Dr. Smith and friends.", strings[0, 0]);
            Assert.Equal(1, counts[0, 0]);
            Assert.Equal(18, counts[0, 2]);
            Assert.Equal(1, counts[0, 3]);
            Assert.Equal(3, counts[1, 3]);   // the heading (paragraph 2) is not body text
            Assert.StartsWith(@"This\ sentence,", test.RegexPattern);
        }

        [Fact]
        public void QuotationsLongerThanTheLimitAreFound()
        {
            Test test = Run(TestTypes.LongQuotes);

            Assert.Equal(1, test.arrResultsString.GetLength(0));
            Assert.Equal("“One two three four five six seven eight nine ten eleven,”", test.arrResultsString[0, 0]);
            Assert.Equal(11, test.arrResultsCount[0, 2]);
        }
    }
}
