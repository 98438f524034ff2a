/*
 * The result of one consistency test, with its type, whether anything was found, the main and
 * reverse forms found, their counts and location lists, and the settings and explanatory text used
 * to present and fix them. Four location lists (main, reverse and an extra list for each) pair
 * with four active integers that track a current position. WrapOldResults fills this shape from a
 * Test object and an index.
 */
using System;
using System.Collections.Generic;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    public interface ITextResult
    {
        TorvoTor.PerfectIt.Core.Configuration.TestTypes TestType { get; set; }

        Boolean ResultIsFound { get; set; }

        Int32 GroupNumber { get; set; }

        Int32 ClassicGroupNumber { get; set; }

        Boolean CheckReverse { get; set; }

        /// <summary>
        /// The counts are independent setters, separate from MainLocations and ReverseLocations.
        /// Nothing here keeps them in step, so update both together.
        /// </summary>
        Int32 MainLocationsCount { get; set; }

        Int32 ReverseLocationsCount { get; set; }

        String MainTextFound { get; set; }

        String ReverseTextFound { get; set; }

        String StyleTip { get; set; }

        Int32 ClassificationOfType { get; set; }

        String RegexPattern { get; set; }

        List<Int32> ParagraphNumbers { get; set; }

        String[] ParagraphText { get; set; }

        /// <summary>
        /// Three final-punctuation codes: for the current item, for its group, and from the style
        /// sheet.
        /// </summary>
        FinalPunctuation PunctuationFormatCodeOfCurrentItem { get; set; }

        FinalPunctuation PunctuationFormatCodeOfGroup { get; set; }

        FinalPunctuation PunctuationFormatCodeInStyleSheet { get; set; }

        Boolean CaseSensitive { get; set; }

        Boolean SearchWordWithinFix { get; set; }

        String Verification { get; set; }

        Boolean Bespoke { get; set; }

        Boolean CheckAfterForText { get; set; }        

        Boolean CheckBeforeForText { get; set; }

        Boolean MatchingCase { get; set; }

        Boolean AllowApostropheOrS { get; set; }

        Boolean AllStartCaps { get; set; }

        Int32 CountInternalPhrases { get; set; }

        String InternalPhrases { get; set; }

        String AbbreviationText { get; set; }

        String DefinitionText { get; set; }

        String SecondDefinitionText { get; set; }

        String PrefixText { get; set; }

        String Examples { get; set; }

        String ReverseExamples { get; set; }

        String DescriptionOfAnswers { get; set; }

        String RootWord { get; set; }

        String ReverseRootWord { get; set; }

        String PersonalTitles { get; set; }

        String FineTuningData { get; set; }

        Int32 FixCode { get; set; }

        Int32 ReverseFixCode { get; set; }

        /// <summary>
        /// The wildcard fix term and its plain description form a pair. Set them together so the
        /// description shown to the user matches the pattern applied.
        /// </summary>
        String WildcardFixTermIncludingFormatting { get; set; }

        String DescriptionOfWildcardPattern { get; set; }

        /// <summary>
        /// Each list has an active index declared below. Keep that index within the list's bounds
        /// whenever the list shrinks.
        /// </summary>
        IList<ILocation> MainLocations { get; set; }
        IList<ILocation> ReverseLocations { get; set; }
        IList<ILocation> ExtraMainLocations { get; set; }
        IList<ILocation> ExtraReverseLocations { get; set; }

        Int32 activeMainLocation { get; set; }

        Int32 activeReverseLocation { get; set; }

        Int32 activeExtraMainLocation { get; set; }

        Int32 activeExtraReverseLocation { get; set; }

        /// <summary>
        /// Takes a Test object and an integer index into it. Implementations populate this result's
        /// properties from that entry.
        /// </summary>
        void WrapOldResults(Test oldResultFormat, Int32 oldArrayIndex);
    }
}
