namespace IxvoTro
{
    // messages of the additional tasks and of the document checks before a run
    public static class FatalIssues
    {
        public const string fiNoResults = "PerfectIt found no abbreviations to put in a table.";
        public const string fiTOCupdate = "The table of contents has been updated.";
        public const string fiNoTOC = "This document has no table of contents.";
        public const string fiSingleComment = "A comment could not be deleted.";
        public const string fiDeleteAllComments = "All comments have been deleted.";
        public const string fiAllRevisionsAccepted = "All tracked changes have been accepted.";
        public const string MetaDataDeleted = "The document properties have been deleted.";
        public const string fiNoTestSelected = "Please choose a task from the list.";
        public const string fiNotOpen = "PerfectIt could not close the task pane. Please close and reopen the document.";
        // each of these is followed by the document's name
        public const string fiNoDoc = "PerfectIt cannot find the document ";
        public const string fiDocNotEditable = "PerfectIt cannot check ";
        public const string fiDocEntryText = "There is no text to check in ";
    }
}
