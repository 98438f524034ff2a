-- The schema of one style sheet in PerfectIt3.sdf (the style-sheet database under the local application
-- data folder, "Example Software Labs"). Each style sheet is a table named after the style sheet;
-- {StyleSheet} stands for that name.
--   UID            key of the row (the style sheet editor hands out the next one, Definitions.GetUID)
--   CheckNumber    the test the row belongs to (GlobalVar.Test*); 0 = the style sheet editor's own options;
--                  -1 = the style sheet's own properties (ReadOnly, SuppliedRows and the text to exclude)
--   TestName       the test's display name, as the style sheet editor lists it
--   Find, ReplaceWith, Comment, Wildcards, Format   a find/replace entry (Wildcards: the editor's match-case box,
--                  read by the checks as "case sensitive"; Format: the advanced option)
--   BothWays       a replacement-dictionary entry that also applies in reverse
--   Description, [Value], CheckType, CheckGroup     a setting of the test (name, value)
--   Check*         the texts AutoFix shows for its checks
CREATE TABLE [{StyleSheet}] (
    UID int NOT NULL PRIMARY KEY,
    CheckNumber int NOT NULL,
    TestName nvarchar(50),
    Find nvarchar(250),
    ReplaceWith nvarchar(250),
    Comment nvarchar(1500),
    Wildcards bit,
    Format nvarchar(250),
    BothWays bit,
    Description nvarchar(50),
    CheckType int,
    [Value] nvarchar(1500),
    CheckGroup nvarchar(100),
    CheckCouldApply nvarchar(250),
    CheckToConsider nvarchar(250),
    CheckWarning nvarchar(250),
    CheckReview nvarchar(250),
    CheckWhatReplacing nvarchar(250),
    CheckInsteadOf nvarchar(250),
    CheckWhyConsistent nvarchar(250),
    CheckAsWellAs nvarchar(250),
    CheckExamples nvarchar(1500)
);
