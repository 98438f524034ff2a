/*
 * Carries the outcome of one check: the test type, several location lists, counts, matched text,
 * punctuation codes and many settings copied from the check. The four location lists are created
 * empty on first read, so callers can add to them without a null check. WrapOldResults turns an
 * older Test record into this form by setting TestType, letting the matching test object copy the
 * rest, and then building ResultSummary from the filled result.
 */
using System.Collections.Generic;

using NetSpell.SpellChecker;

using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    public class TextResult : ITextResult
    {
        private IList<ILocation> mainLocations = null;
        private IList<ILocation> reverseLocations = null;
        private IList<ILocation> extraMainLocations = null;
        private IList<ILocation> extraReverseLocations = null;

        public TextResult()
        {
        }
        #region Properties

        public TestTypes TestType { get; set; }

        public int activeMainLocation { get; set; }

        public int activeReverseLocation { get; set; }

        public int activeExtraMainLocation { get; set; }

        public int activeExtraReverseLocation { get; set; }

        public IList<ILocation> MainLocations
        {
            // Never returns null: if the field is null, even after null was assigned, the getter
            // stores and returns a new empty list; the three other location lists work the same
            // way.
            get => mainLocations ?? (mainLocations = new List<ILocation>());
            set => mainLocations = value;
        }

        public bool CheckReverse{get; set;}

        public IList<ILocation> ReverseLocations
        {
            get => reverseLocations ?? (reverseLocations = new List<ILocation>());
            set => reverseLocations = value;
        }

        public string RegexPattern { get; set; }

        public IList<ILocation> ExtraMainLocations
        {
            get => extraMainLocations ?? (extraMainLocations = new List<ILocation>());
            set => extraMainLocations = value;
        }

        public IList<ILocation> ExtraReverseLocations
        {
            get => extraReverseLocations ?? (extraReverseLocations = new List<ILocation>());
            set => extraReverseLocations = value;
        }

        /// <summary>
        /// These counts are set on their own and are not read from MainLocations or
        /// ReverseLocations, so they can differ from the lists' Count.
        /// </summary>
        public int MainLocationsCount { get; set; }

        public int ReverseLocationsCount { get; set; }

        public bool ResultIsFound { get; set; }

        public int GroupNumber { get; set; }

        public int ClassicGroupNumber { get; set; }

        public string MainTextFound { get; set; }

        public string ReverseTextFound { get; set; }

        public string ResultSummary { get; set; }

        /// <summary>
        /// Starts as an empty list, but unlike the location lists a null assigned here is returned
        /// as null.
        /// </summary>
        public List<int> ParagraphNumbers { get; set; } = new List<int>();

        public string StyleTip { get; set; }

        public int ClassificationOfType { get; set; }

        public string[] ParagraphText { get; set; }

        public FinalPunctuation PunctuationFormatCodeOfCurrentItem { get; set; }

        public FinalPunctuation PunctuationFormatCodeOfGroup { get; set; }

        public FinalPunctuation PunctuationFormatCodeInStyleSheet { get; set; }

        public bool CaseSensitive { get; set; }

        public bool SearchWordWithinFix { get; set; }

        public string Verification { get; set; }

        public bool Bespoke { get; set; }

        public bool CheckAfterForText { get; set; }

        public bool CheckBeforeForText { get; set; }

        public bool MatchingCase { get; set; }

        public bool AllowApostropheOrS { get; set; }

        public bool AllStartCaps { get; set; }

        public int CountInternalPhrases { get; set; }

        public string InternalPhrases { get; set; }

        public string AbbreviationText { get; set; }

        public string DefinitionText { get; set; }

        public string SecondDefinitionText { get; set; }

        public string PrefixText { get; set; }

        public string Examples { get; set; }

        public string ReverseExamples { get; set; }

        public string DescriptionOfAnswers { get; set; }

        public string RootWord { get; set; }

        public string ReverseRootWord { get; set; }

        public string PersonalTitles { get; set; }

        public string FineTuningData { get; set; }

        public int FixCode { get; set; }

        public int ReverseFixCode { get; set; }

        public string WildcardFixTermIncludingFormatting { get; set; }

        public string DescriptionOfWildcardPattern { get; set; }
        #endregion Properties

        public void WrapOldResults(Test oldResultFormat, int oldArrayIndex)
        {
            // The enum cast does no range check, so a number with no TestTypes member passes
            // through; TestType must be set first because the lookup below uses it.
            TestType = (TestTypes)oldResultFormat.TestNumber;
            var test = TestType.GetPerfectItTest();
            test.WrapOldResult(this, oldResultFormat, oldArrayIndex);

            // Runs after WrapOldResult so the summary is built from the fields the test has just
            // filled.
            ResultSummary = test.GetResultSummaryString(this);
        }
    }
}
