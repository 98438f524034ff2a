namespace TorvoTor.PerfectIt.Core.Configuration
{
    /// <summary>
    /// Names of the tests beside the enum's own, in the enum's namespace so that every user of TestTypes sees them.
    /// </summary>
    public static class TestTypesNames
    {
        // Other names the add-in gives to tests: the style sheet editor's tabs, AutoFix's spelling fixes, the
        // group of abbreviation tests of the choice of tests and the table of abbreviations.
        extension(TestTypes)
        {
            public static TestTypes StyleAlternate => TestTypes.CompoundWords;
            public static TestTypes StyleSpecific => TestTypes.Italics;
            public static TestTypes NoMirrorStyle => TestTypes.Superscript;
            public static TestTypes Spelling => TestTypes.AutoFix;
            public static TestTypes AbbreviationsGroup => TestTypes.AbbrevInTwoForms;
            public static TestTypes AbbreviationsShouldBeDefined => TestTypes.GenerateAbbrevTable;
        }

        extension(TestTypes testType)
        {
            // the name the MultiDoc results keep each test's list under
            public string Name => testType.ToString();
        }
    }
}
