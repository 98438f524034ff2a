using System.Linq;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using Xunit;

// the style sheet editor fills each tab's test list from Test.TestBespoke under the tab's mode, and names the
// single-test tabs by TestTypes.StyleSpecific/NoMirrorStyle/StyleAlternate: both must point at the same tests
public class StyleSheetEditorModesTests
{
    private static int[] TestsOfTab(Test.EditorMode mode) =>
        Enumerable.Range(0, 61).Where(i =>
        {
            var test = new Test(new MemoryLoggerService(), (TestTypes)i, TestRunTypes.Tests, string.Empty) { editMode = mode };
            return test.TestBespoke(false);
        }).ToArray();

    [Theory]
    [InlineData(Test.EditorMode.SpecificDictionaryEditor, 20)]
    [InlineData(Test.EditorMode.AlternateMirrorStyle, 42)]
    [InlineData(Test.EditorMode.AlternateStyle, 19)]
    [InlineData(Test.EditorMode.AdvancedOptions, 7)]
    public void SingleTestTabsListTheirTest(Test.EditorMode mode, int test)
    {
        Assert.Equal(new[] { test }, TestsOfTab(mode));
    }

    [Fact]
    public void TabNamesAreThoseOfTheTabsTests()
    {
        Assert.Equal(TestsOfTab(Test.EditorMode.SpecificDictionaryEditor), new[] { TestTypes.StyleSpecific.Id });
        Assert.Equal(TestsOfTab(Test.EditorMode.AlternateMirrorStyle), new[] { TestTypes.NoMirrorStyle.Id });
        Assert.Equal(TestsOfTab(Test.EditorMode.AlternateStyle), new[] { TestTypes.StyleAlternate.Id });
    }
}
