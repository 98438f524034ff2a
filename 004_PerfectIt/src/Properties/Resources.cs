namespace IxvoTro.Properties
{
    // the add-in's string resources: messages, captions and the keys the task pane compares with
    internal static class Resources
    {
        // options dialog
        internal static string OptionsTitle => "PerfectIt Preferences";
        internal static string OptionsTab1Title => "Checking";
        internal static string OptionsTab2Title => "Navigation";
        internal static string OptionsTab4Title => "Speed";
        internal static string TestsOptionsTab => "Tests";
        internal static string TestInfoTitle => "About this test";
        internal static string TestInfoIntro => "Tick the tests that";
        internal static string TestInfoSub => "should run. Select a test to see what it checks.";
        internal static string btnShowHideShow => "Show all";
        internal static string btnShowHideHide => "Hide all";
        internal static string btnHelp => "Help";
        internal static string ButtonOK => "OK";
        internal static string ButtonCancel => "Cancel";
        internal static string HelpFileName => "Help.chm";
        internal static string iePerfectIt => "PerfectIt";
        internal static string NRM => "Warn me when Track Changes is off";
        internal static string TXT_BALLOONS => "PerfectIt can show tips that explain each step of the check.";
        internal static string BALLOONS => "Show help tips";
        internal static string RADIOFORCEON => "Turn Track Changes on";
        internal static string RADIOCURRENT => "Leave Track Changes as it is";
        internal static string RADIOTURNOFF => "Turn Track Changes off";
        internal static string TXT_REVISIONSMODE1 => "When PerfectIt makes a change:";
        internal static string TXT_NAVIGATIONGROUP => "Jumping to locations";
        internal static string TXT_NAVIGATIONERROR => "Jump to the first error of each test";
        internal static string TXT_NAVIGATIONFORMATTING => "Jump to the location after each fix";
        internal static string TXT_NAVIGATIONINFO => "PerfectIt moves the cursor in the document to show each location it finds.";
        internal static string TXT_PREFERENCESGROUP => "Messages and help";
        internal static string TXT_PREFERENCES => "PerfectIt selects the text that it changes in the document.";
        internal static string FastModeDescription => "Fast mode checks the whole document at once; slow mode refreshes the document text before each test.";
        internal static string FastModeRadioButton => "Fast mode";
        internal static string SlowModeRadioButton => "Slow mode";
        internal static string TextBoxRefreshMode => "Use slow mode if PerfectIt misses changes made while it runs.";
        internal static string TestCategoryNameTypographic => "Typographic";
        internal static string TestCategoryNameInternalInconsistencyGeneric => "Consistency";
        internal static string TestCategoryNameStyleCrossReferencingOmissions => "Style, cross-references and omissions";
        internal static string TestCategoryNameNameRelated => "Names";
        internal static string TestCategoryNameSpelling => "Spelling";
        internal static string TestCategoryNameInternalInconsistencyStructure => "Structure";
        internal static string TestCategoryNameAbbreviations => "Abbreviations";
        internal static string TestCategoryNameFormattingClean => "Formatting and clean-up";
        internal static string TestCategoryNameRevisionReport => "Revisions";

        // document messages
        internal static string DocProtection => "This document is protected and cannot be changed.";
        internal static string DocNoText => "There is no text in this document to check.";
        internal static string NoDoc => "Please open a document first.";
        internal static string SelectedText => "Text is selected in the document.";
        internal static string DoYouWantToLimit => "Do you want to limit the check to the selected text?";
        internal static string ThereAreRevisionsInStartMessage1 => "This document contains tracked changes. PerfectIt checks the text as if all changes were accepted.";
        internal static string RevisionsModeWarning => "Track Changes is off: the changes PerfectIt makes will not be marked.";
        internal static string StatusBarCleanup => "Cleanup is complete.";

        // bookmarks that mark the section to check (upper case, compared with the start of a bookmark name)
        internal static string StartPerfectItTag => "CHECKT";
        internal static string EndPerfectItTag => "CHEC";
        internal static string bookmarkKey => "CHECKT";
        internal static string bookmarkKey2 => "CHEC";

        // task pane list: a place's status as the pane writes it after a fix (undo offered) and after an edit in the document
        internal static string confirmedString => "Fixed";
        internal static string fixedString => "Changed in document";
        internal static string confirmedAndChangedString => "Confirmed and changed";
        internal static string listFixedCorrectString => "Correct";
        internal static string spellerEmptyString => "(blank)";
        internal static string endAndStartBracket => "(b";
        internal static string closeBracket => ")";
        internal static string prevLineKey => "\r";
        internal static string softReturnKey => "\v";
        internal static string resourceString => "\r";
        internal static string changeAndCorrectKey => "PerfectIt";
        internal static string changeAbbrevKey => "Solriza";
        internal static string moreMatchInThisListPos => " matches in this list";
        internal static string matchInThisListPos => "1 match in this list";
        internal static string statusTestText => "(Location ";
        internal static string statusTestSeparator => " of ";
    }
}
