using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// What each test shows: its id, names and the instructions of the task pane. In this namespace so that
    /// every caller of TestTypes sees them.
    /// </summary>
    public static class TestTypesExtensions
    {
        // Display name, then the singular and plural of what the test finds.
        private static readonly string[,] TestNames = new string[GlobalVar.TestHighestNumber, 3]
        {
            { "No test", "location", "locations" },
            { "Hyphenation of phrases", "phrase hyphenated inconsistently", "phrases hyphenated inconsistently" },
            { "Hyphenated and closed words", "word hyphenated inconsistently", "words hyphenated inconsistently" },
            { "Dashes in number ranges", "range with a hyphen or dash", "ranges with hyphens or dashes" },
            { "Dashes between words", "dash or hyphen between words", "dashes or hyphens between words" },
            { "Em dashes", "em dash", "em dashes" },
            { "Confused words", "confusable word", "confusable words" },
            { "Wildcards", "wildcard match", "wildcard matches" },
            { "Preferred spelling", "spelling that differs from the style sheet", "spellings that differ from the style sheet" },
            { "Spelling variations", "spelling variation", "spelling variations" },
            { "Language check", "language issue", "language issues" },
            { "Spelling and grammar", "spelling or grammar issue", "spelling or grammar issues" },
            { "Accents", "word with inconsistent accents", "words with inconsistent accents" },
            { "Numbers in text", "number in text", "numbers in text" },
            { "Style points", "style point", "style points" },
            { "Currency codes", "currency code", "currency codes" },
            { "Common typos", "common typo", "common typos" },
            { "Phrases to avoid", "phrase to avoid", "phrases to avoid" },
            { "Contractions", "contraction", "contractions" },
            { "Compound words", "compound word", "compound words" },
            { "Italics", "word in italic and roman type", "words in italic and roman type" },
            { "Abbreviations in two forms", "abbreviation in two forms", "abbreviations in two forms" },
            { "Defined phrases in two forms", "defined phrase in two forms", "defined phrases in two forms" },
            { "Abbreviations with two definitions", "abbreviation with two definitions", "abbreviations with two definitions" },
            { "Defined phrases with two definitions", "defined phrase with two definitions", "defined phrases with two definitions" },
            { "Abbreviations used before definition", "abbreviation used before its definition", "abbreviations used before their definitions" },
            { "Defined phrases used before definition", "phrase used before its definition", "phrases used before their definitions" },
            { "Abbreviations defined more than once", "abbreviation defined more than once", "abbreviations defined more than once" },
            { "Phrases defined more than once", "phrase defined more than once", "phrases defined more than once" },
            { "Abbreviations without definitions", "abbreviation without a definition", "abbreviations without definitions" },
            { "Defined phrases without definitions", "phrase without a definition", "phrases without definitions" },
            { "Abbreviations defined but not used", "abbreviation defined but not used", "abbreviations defined but not used" },
            { "Defined phrases not used", "defined phrase not used", "defined phrases not used" },
            { "Abbreviations used only once", "abbreviation used only once", "abbreviations used only once" },
            { "Defined phrases used only once", "defined phrase used only once", "defined phrases used only once" },
            { "Capitalization of phrases", "phrase capitalized inconsistently", "phrases capitalized inconsistently" },
            { "Capitalization of headings", "heading capitalized inconsistently", "headings capitalized inconsistently" },
            { "Long quotations", "long quotation", "long quotations" },
            { "Long sentences", "long sentence", "long sentences" },
            { "Oxford commas", "list with or without an Oxford comma", "lists with or without Oxford commas" },
            { "Chemical symbols", "chemical symbol", "chemical symbols" },
            { "Open brackets and quotes", "bracket or quote left open", "brackets or quotes left open" },
            { "Superscript", "word in superscript and normal type", "words in superscript and normal type" },
            { "Numbering", "numbering issue", "numbering issues" },
            { "Punctuation of bulleted lists", "bulleted list item punctuated inconsistently", "bulleted list items punctuated inconsistently" },
            { "Punctuation of numbered lists", "numbered list item punctuated inconsistently", "numbered list items punctuated inconsistently" },
            { "Capitalization of bulleted lists", "bulleted list item capitalized inconsistently", "bulleted list items capitalized inconsistently" },
            { "Capitalization of numbered lists", "numbered list item capitalized inconsistently", "numbered list items capitalized inconsistently" },
            { "Punctuation in tables", "table cell punctuated inconsistently", "table cells punctuated inconsistently" },
            { "Capitalization in tables", "table cell capitalized inconsistently", "table cells capitalized inconsistently" },
            { "Table and figure titles", "table or figure title", "table and figure titles" },
            { "Order of tables and figures", "table or figure out of order", "tables and figures out of order" },
            { "Tables and figures without titles", "table or figure without a title", "tables and figures without titles" },
            { "Unused test", "location", "locations" },
            { "Comments and notes", "comment or note", "comments and notes" },
            { "Extra test 1", "location", "locations" },
            { "Extra test 2", "location", "locations" },
            { "Additional tasks", "task", "tasks" },
            { "Table of abbreviations", "abbreviation", "abbreviations" },
            { "AutoFix", "automatic fix", "automatic fixes" },
            { "Cleanup", "cleanup location", "cleanup locations" }
        };

        extension(TestTypes testType)
        {
            public int Id => (int)testType;

            public string DisplayName => TestName(testType, 0);

            public string SelectorDescription => "Checking: " + TestName(testType, 0);

            public TestDescription TestDescription => new TestDescription
            {
                Singular = TestName(testType, 1),
                Plural = TestName(testType, 2)
            };

            public string StyleTip => TestName(testType, 0) + ": PerfectIt lists each " + TestName(testType, 1) +
                " it finds. Choose the form you prefer and add it to your style sheet so that it is used every time.";

            public string ReverseInstruction => "Choose the form to keep for this " + TestName(testType, 1) + ":";

            // The tests whose results are kept per paragraph (headings, lists, table cells, table titles).
            public bool BasedOnParagraph
            {
                get
                {
                    switch (testType)
                    {
                        case TestTypes.CapOfHeadings:
                        case TestTypes.BulletPuncWithinAList:
                        case TestTypes.PuncWithinANoList:
                        case TestTypes.BulletCapWithinAList:
                        case TestTypes.CapWithinANoList:
                        case TestTypes.TablePunc:
                        case TestTypes.CapInTbls:
                        case TestTypes.TableTitlesConsistency:
                        case TestTypes.TableBoxFigureOrder:
                        case TestTypes.TableTitlesMissing:
                            return true;
                        default:
                            return false;
                    }
                }
            }
        }

        private static string TestName(TestTypes testType, int column)
        {
            int id = (int)testType;
            if (id < 0 || id >= GlobalVar.TestHighestNumber) id = 0;
            return TestNames[id, column];
        }
    }
}
