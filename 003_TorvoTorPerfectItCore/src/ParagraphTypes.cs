/*
 * Gives each expected paragraph kind a fixed integer code, both as an int constant and as a member
 * of ExpectedType whose value comes from that constant. Placeholder members fill the unused codes,
 * so every integer from 0 to 41 casts to a named member. IsHeader splits the kinds into seven body
 * types and everything else.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class ParagraphTypes
    {
        /// <summary>
        /// Changing a constant below also changes the matching member's value; C# allows the
        /// constants to be declared after the enum that uses them.
        /// </summary>
        public enum ExpectedType
        {
            Empty0 = 0, // 0 as it will be initialised with the int
            Empty1 = 1,
            Empty2 = 2,
            Empty3 = 3,
            SplitPara = intExpectedSplitPara,
            Empty5 = 5,
            Bullet = intExpectedBullet,
            NumberedList = intExpectedNumberedList,
            FigureHeader = intExpectedFigureHeader,
            TitleInTable = intExpectedTitleInTable,
            Paragraph = intExpectedParagraph,
            Empty11 = 11,
            DataInTable = intExpectedDataInTable,
            Empty13 = 13,
            Unknown = intExpectedUnknown,
            Empty15 = 15,
            BeyondTableBorder = IntExpectedBeyondTableBorder,
            BlankPara = intExpectedBlankPara,
            TableOfContents = intExpectedTableOfContents,
            Empty19 = 19,
            Empty20 = 20,
            Empty21 = 21,
            Empty22 = 22,
            ConfirmedParagraph = intConfirmedParagraph,
            Reference = intExpectedReference,
            TableOfAcronymsHeader = intExpectedTableOfAcronymsHeader,
            ReferencesHeader = intExpectedReferencesHeader,
            TOCHeader = intExpectedTOCHeader,
            EquationOrAddress = intExpectedEquationOrAddress,
            Empty29 = 29,
            Figure = intExpectedFigure,
            BulletInTable = intExpectedBulletInTable,
            ParaInTable = intExpectedParaInTable,
            BlankInTable = intExpectedBlankInTable,
            ParaInNumberedList = intExpectedParaInNumberedList,
            ParaInBullets = intExpectedParaInBullets,
            TitleInTableRegular = intExpectedTitleInTableRegular,
            TitleInTableBold = intExpectedTitleInTableBold,
            TitleInTableItalic = intExpectedTitleInTableItalic,
            TitleInTableBoldItalic = intExpectedTitleInTableBoldItalic,
            TitleInTableAllCaps = intExpectedTitleInTableAllCaps,
            NumberInTable = intExpectedNumberInTable,
        }

        /// <summary>
        /// True for every kind except the seven listed body types, so placeholders, Unknown,
        /// BlankPara, BulletInTable and NumberInTable all count as headers. Example:
        /// (ExpectedType)17 is BlankPara and gives true; (ExpectedType)32 is ParaInTable and gives
        /// false.
        /// </summary>
        public static bool IsHeader(this ParagraphTypes.ExpectedType paraType)
        {
            return
                paraType != ParagraphTypes.ExpectedType.Paragraph &&
                paraType != ParagraphTypes.ExpectedType.Bullet &&
                paraType != ParagraphTypes.ExpectedType.NumberedList &&
                paraType != ParagraphTypes.ExpectedType.DataInTable &&
                paraType != ParagraphTypes.ExpectedType.ParaInNumberedList &&
                paraType != ParagraphTypes.ExpectedType.ParaInBullets &&
                paraType != ParagraphTypes.ExpectedType.ParaInTable;
        }

        /// <summary>
        /// The codes skip values held by placeholder members, such as 5, 11 and 13; a new code must
        /// not reuse a value already given to a named kind, or two members would share it.
        /// </summary>
        public const int intExpectedSplitPara = 4;
        public const int intExpectedBullet = 6;
        public const int intExpectedNumberedList = 7;
        public const int intExpectedFigureHeader = 8;
        public const int intExpectedTitleInTable = 9;
        public const int intExpectedParagraph = 10;
        public const int intExpectedDataInTable = 12;
        public const int intExpectedUnknown = 14;
        public const int IntExpectedBeyondTableBorder = 16;
        public const int intExpectedBlankPara = 17;
        public const int intExpectedTableOfContents = 18;
        public const int intConfirmedParagraph = 23;
        public const int intExpectedReference = 24;
        public const int intExpectedTableOfAcronymsHeader = 25;
        public const int intExpectedReferencesHeader = 26;
        public const int intExpectedTOCHeader = 27;
        public const int intExpectedEquationOrAddress = 28;
        public const int intExpectedFigure = 30;
        public const int intExpectedBulletInTable = 31;
        public const int intExpectedParaInTable = 32;
        public const int intExpectedBlankInTable = 33;
        public const int intExpectedParaInNumberedList = 34;
        public const int intExpectedParaInBullets = 35;
        public const int intExpectedTitleInTableRegular = 36;
        public const int intExpectedTitleInTableBold = 37;
        public const int intExpectedTitleInTableItalic = 38;
        public const int intExpectedTitleInTableBoldItalic = 39;
        public const int intExpectedTitleInTableAllCaps = 40;
        public const int intExpectedNumberInTable = 41;
    }
}
