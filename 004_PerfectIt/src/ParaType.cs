using TorvoTor.PerfectIt.Core;

namespace IxvoTro
{
    /// <summary>
    /// The paragraph types AdjustExpected checks against what Word says of each paragraph
    /// (list, table, text): the engine's expected paragraph types (ParagraphTypes) under the pane's names.
    /// </summary>
    public enum ParaType
    {
        ptUnknown = ParagraphTypes.intExpectedUnknown,
        ptBullet = ParagraphTypes.intExpectedBullet,
        ptStandard = ParagraphTypes.intExpectedParagraph,
        ptStandardNotFigure = ParagraphTypes.intConfirmedParagraph,
        ptStandardOrTab = ParagraphTypes.intExpectedParaInNumberedList,
        ptStandardOrFigure = ParagraphTypes.intExpectedParaInTable,
        ptHeading = ParagraphTypes.intExpectedUnknown,
        ptHeadingNotFigOrTab = ParagraphTypes.intExpectedTitleInTable,
        ptHeadingFigure = ParagraphTypes.intExpectedFigureHeader,
        ptNoBoundary = ParagraphTypes.intExpectedBlankPara,
        ptTableStyle = ParagraphTypes.intExpectedBulletInTable,
        ptFormula = ParagraphTypes.intExpectedParaInBullets,
        ptImage = ParagraphTypes.intExpectedFigure,
        ptCaptionTable = ParagraphTypes.intExpectedTitleInTableRegular,
        ptCaptionFigure = ParagraphTypes.intExpectedTitleInTableBold,
        ptCaptionExhibit = ParagraphTypes.intExpectedTitleInTableItalic,
        ptCaptionExtract = ParagraphTypes.intExpectedTitleInTableBoldItalic,
        ptCaptionList = ParagraphTypes.intExpectedTitleInTableAllCaps,
        ptCaptionExample = ParagraphTypes.intExpectedNumberInTable
    }
}
