namespace Solriza.PerfectIt
{
    // message parts of the additional tasks; most follow the document's name
    public static class Constants
    {
        public const string ForceSpace = " ";
        public const string Colon = ": ";
        public const string Yes = "Yes";
        public const string No = "No";
        // marks the rows of the log summary that were fixed
        public const string yesyes = "&#10004;";

        // "<document>: <count> instance(s) changed ..."
        public const string Occurrences = ": ";
        public const string Instances = " instance";
        public const string SAreChanged = "s";
        public const string SearchingSelection = " changed (in the selection only, if text was selected).";

        public const string fiNoDoc2 = ". Please open it and try again.";
        public const string fiDocNotEditable2 = " because it is protected. Please remove the protection and try again.";
        public const string fiDocEntryText3 = ". Please add text and try again.";

        public const string fiRevisionsConfirm = "Accept all tracked changes in this document?";
        public const string fiCannotAccept = "PerfectIt cannot accept the changes in ";
        public const string fiCannotAccept2 = " because the document is protected.";
        public const string fiNoCommentsToAccept = "This document has no tracked changes to accept.";
        public const string fiCommentsConfirm = "Delete all comments in this document?";
        public const string fiNoCommentsToDelete = "This document has no comments to delete.";
        public const string fiUpdatedFields = "The fields in this document have been updated.";
        public const string fiDidNotUpdateFields = "The fields in this document could not all be updated.";
        public const string fiNoLog = " has no changes to log yet: run PerfectIt first.";
        public const string fiNoComments = " has no comments.";
        public const string fiCommentPermissionDenied = ": the comments cannot be read because the document is protected.";
    }
}
