using System;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    /// <summary>
    /// The base of every check: its test type, the text it looks at, and what the task pane asks of a test
    /// (the summary of a result, the fix text, the option button and instruction texts).
    /// </summary>
    public abstract class PerfectItTest
    {
        protected PerfectItTest(TestTypes testType)
        {
            TestType = testType;
        }

        public TestTypes TestType { get; private set; }

        public string InputText { get; set; }

        // The numbers a caption may carry: digits, Roman numerals or a single letter.
        public string NumToChar
        {
            get { return @"[0-9]+|[IVXLCDMivxlcdm]+|[A-Za-z]"; }
        }

        public virtual bool ShouldGenerateStyleSettings
        {
            get { return false; }
        }

        public virtual bool ShouldGenerateStyleFindReplace
        {
            get { return true; }
        }

        public virtual int MinSpellingVariations
        {
            get { return 2; }
        }

        public virtual string GetResultSummaryString(ITextResult textResult)
        {
            if (string.IsNullOrEmpty(textResult.ReverseTextFound)) return textResult.MainTextFound ?? string.Empty;

            return "'" + textResult.MainTextFound + "' (" + textResult.MainLocationsCount + ") and '" +
                   textResult.ReverseTextFound + "' (" + textResult.ReverseLocationsCount + ")";
        }

        // A location of one form is changed to the other form, in the case of the word it replaces.
        public virtual string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string fixString = locationType.IsMain ? textResult.ReverseTextFound : textResult.MainTextFound;

            return MatchCapitalization(oldWord, fixString ?? string.Empty);
        }

        public virtual string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return fixWord;
        }

        public virtual string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        // Columns 0 and 1 of the old result arrays hold the main and reverse text and their counts. Paragraph-based
        // tests keep a group number in column 0 of the counts, so their counts are set by the caller.
        public virtual TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            newResult.TestType = TestType;
            newResult.RegexPattern = oldResult.RegexPattern;

            string[,] strings = oldResult.arrResultsString;
            if (strings != null && oldArrayIndex <= strings.GetUpperBound(0))
            {
                newResult.MainTextFound = strings[oldArrayIndex, 0];
                if (strings.GetUpperBound(1) >= 1) newResult.ReverseTextFound = strings[oldArrayIndex, 1];
            }

            int[,] counts = oldResult.arrResultsCount;
            if (TestType.BasedOnParagraph)
            {
                // Each paragraph of the group is a location: one that differs from the group's format (column 1
                // against column 2) is a main location, one that has it a reverse location (tests without a reverse
                // side: all main); columns 2 and 3 are the formats the two kinds are fixed to.
                if (counts != null && oldArrayIndex <= counts.GetUpperBound(0))
                {
                    if (counts.GetUpperBound(1) >= 3)
                    {
                        newResult.FixCode = counts[oldArrayIndex, 2];
                        newResult.ReverseFixCode = counts[oldArrayIndex, 3];
                    }
                    for (int i = 1; i <= counts.GetUpperBound(0); i++)
                    {
                        if (counts[i, 0] != newResult.ClassicGroupNumber) continue;

                        Location location = new Location { ParagraphNumber = i, OriginalText = strings != null && i <= strings.GetUpperBound(0) ? strings[i, 0] : null };
                        if (newResult.CheckReverse && !newResult.Bespoke && counts[i, 1] == counts[i, 2]) newResult.ReverseLocations.Add(location);
                        else newResult.MainLocations.Add(location);
                        newResult.ParagraphNumbers.Add(i);
                    }
                }
                newResult.ResultIsFound = newResult.MainLocationsCount > 0 || newResult.ReverseLocationsCount > 0;
            }
            else if (counts != null && oldArrayIndex <= counts.GetUpperBound(0))
            {
                newResult.GroupNumber = oldArrayIndex;
                newResult.ClassicGroupNumber = oldArrayIndex;
                newResult.MainLocationsCount = counts[oldArrayIndex, 0];
                if (counts.GetUpperBound(1) >= 1) newResult.ReverseLocationsCount = counts[oldArrayIndex, 1];
                newResult.ResultIsFound = newResult.MainLocationsCount > 0;
            }

            return newResult;
        }

        /// <summary>
        /// Gives newWord the case of oldWord: all capitals if oldWord is in capitals, otherwise the first letter
        /// follows the first letter of oldWord.
        /// </summary>
        public string MatchCapitalization(string oldWord, string newWord)
        {
            if (string.IsNullOrEmpty(oldWord) || string.IsNullOrEmpty(newWord)) return newWord;

            bool hasLetters = false;
            bool allUpper = true;
            foreach (char c in oldWord)
            {
                if (!char.IsLetter(c)) continue;
                hasLetters = true;
                if (!char.IsUpper(c)) allUpper = false;
            }

            if (hasLetters && allUpper && oldWord.Length > 1) return newWord.ToUpper();

            char first = oldWord[0];
            if (char.IsUpper(first)) return newWord.Substring(0, 1).ToUpper() + newWord.Substring(1);
            if (char.IsLower(first)) return newWord.Substring(0, 1).ToLower() + newWord.Substring(1);

            return newWord;
        }
    }
}
