// Stand-in for Word's object model (Microsoft.Office.Interop.Word): the Wd* enumerations the add-in uses, with
// Word's own numeric values.
namespace Microsoft.Office.Interop.Word
{
    public enum WdUnits
    {
        wdCharacter = 1, wdWord = 2, wdSentence = 3, wdParagraph = 4, wdLine = 5, wdStory = 6, wdScreen = 7,
        wdSection = 8, wdColumn = 9, wdRow = 10, wdWindow = 11, wdCell = 12, wdCharacterFormatting = 13,
        wdParagraphFormatting = 14, wdTable = 15, wdItem = 16
    }

    /// <summary>Word's True (-1) and False (0) as its properties return them.</summary>
    public enum WdTrueFalse { wdFalse = 0, wdTrue = -1 }

    public enum WdConstants { wdUndefined = 9999999, wdToggle = 9999998 }

    public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }

    public enum WdColorIndex
    {
        wdByAuthor = -1, wdAuto = 0, wdNoHighlight = 0, wdBlack = 1, wdBlue = 2, wdTurquoise = 3, wdBrightGreen = 4,
        wdPink = 5, wdRed = 6, wdYellow = 7, wdWhite = 8, wdDarkBlue = 9, wdTeal = 10, wdGreen = 11, wdViolet = 12,
        wdDarkRed = 13, wdDarkYellow = 14, wdGray50 = 15, wdGray25 = 16
    }

    public enum WdColor { wdColorAutomatic = -16777216, wdColorBlack = 0, wdColorWhite = 16777215 }

    public enum WdStoryType
    {
        wdMainTextStory = 1, wdFootnotesStory = 2, wdEndnotesStory = 3, wdCommentsStory = 4, wdTextFrameStory = 5,
        wdEvenPagesHeaderStory = 6, wdPrimaryHeaderStory = 7, wdEvenPagesFooterStory = 8, wdPrimaryFooterStory = 9,
        wdFirstPageHeaderStory = 10, wdFirstPageFooterStory = 11
    }

    public enum WdProtectionType
    {
        wdNoProtection = -1, wdAllowOnlyRevisions = 0, wdAllowOnlyComments = 1, wdAllowOnlyFormFields = 2, wdAllowOnlyReading = 3
    }

    public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1, wdFindAsk = 2 }

    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }

    public enum WdUnderline
    {
        wdUnderlineNone = 0, wdUnderlineSingle = 1, wdUnderlineWords = 2, wdUnderlineDouble = 3, wdUnderlineDotted = 4,
        wdUnderlineThick = 6
    }

    public enum WdTextureIndex { wdTextureNone = 0, wdTextureSolid = 1000 }

    public enum WdFieldType
    {
        wdFieldEmpty = -1, wdFieldRef = 3, wdFieldIndexEntry = 4, wdFieldFootnoteRef = 5, wdFieldSet = 6, wdFieldIf = 7,
        wdFieldIndex = 8, wdFieldTOCEntry = 9, wdFieldStyleRef = 10, wdFieldSequence = 12, wdFieldTOC = 13,
        wdFieldTitle = 15, wdFieldAuthor = 17, wdFieldFileName = 29, wdFieldDate = 31, wdFieldTime = 32,
        wdFieldPage = 33, wdFieldPageRef = 37, wdFieldNumPages = 26, wdFieldSymbol = 57, wdFieldMergeField = 59,
        wdFieldNoteRef = 72, wdFieldAddin = 81, wdFieldHyperlink = 88, wdFieldDocProperty = 85
    }

    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1, wdPromptToSaveChanges = -2 }

    public enum WdRevisionType
    {
        wdNoRevision = 0, wdRevisionInsert = 1, wdRevisionDelete = 2, wdRevisionProperty = 3,
        wdRevisionParagraphNumber = 4, wdRevisionDisplayField = 5, wdRevisionReconcile = 6, wdRevisionConflict = 7,
        wdRevisionStyle = 8, wdRevisionReplace = 9, wdRevisionParagraphProperty = 10, wdRevisionTableProperty = 11,
        wdRevisionSectionProperty = 12, wdRevisionStyleDefinition = 13, wdRevisionMovedFrom = 14, wdRevisionMovedTo = 15
    }

    public enum WdStatistic
    {
        wdStatisticWords = 0, wdStatisticLines = 1, wdStatisticPages = 2, wdStatisticCharacters = 3,
        wdStatisticParagraphs = 4, wdStatisticCharactersWithSpaces = 5
    }

    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1, wdLineStyleDot = 2, wdLineStyleDouble = 7 }

    public enum WdListType
    {
        wdListNoNumbering = 0, wdListListNumOnly = 1, wdListBullet = 2, wdListSimpleNumbering = 3,
        wdListOutlineNumbering = 4, wdListMixedNumbering = 5, wdListPictureBullet = 6
    }

    public enum WdBuiltinStyle { wdStyleNormal = -1, wdStyleHeading1 = -2, wdStyleHeading2 = -3, wdStyleHeading3 = -4 }

    public enum WdSaveFormat
    {
        wdFormatDocument = 0, wdFormatText = 2, wdFormatXMLDocument = 12, wdFormatDocumentDefault = 16
    }
}
