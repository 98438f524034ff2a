using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxvoTro;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.PerfectIt.Styles;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorvoTor.PerfectIt.Styles.Tests
{
  // Each test gets its own local application data folder (Mono reads XDG_DATA_HOME), so its own PerfectIt3.sdf.
  public class StyleSheetTests : IDisposable
  {
    private readonly string home;
    private readonly string oldHome;
    private readonly ILoggerService logger = new MemoryLoggerService();

    public StyleSheetTests()
    {
      oldHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
      home = Path.Combine(Path.GetTempPath(), "pi-styles-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(home);
      Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
    }

    public void Dispose()
    {
      Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldHome);
      Directory.Delete(home, true);
    }

    private Definitions FirstStart()
    {
      bool copied = false;
      new UserPreferences().DoWeCopyDB(logger, ref copied);
      Assert.True(copied);
      return new Definitions(logger) { CheckDatabases = true };
    }

    [Fact]
    public void StyleSheetCreatedEntryAddedIsReadBackIntoStyleResults()
    {
      Definitions styles = FirstStart();
      Assert.StartsWith(home, Definitions.DatabaseFile);
      Assert.Equal(new[] { "(Default)" }, styles.GetStyleNames());

      styles.DatabaseDo(Definitions.DataBaseAction.Create, "House", string.Empty);
      styles.CurrentStyle = "House";
      styles.AddItem(GlobalVar.TestPreferredSpelling, "House", "colour", "color", string.Empty, string.Empty, string.Empty);
      styles.AddItem(GlobalVar.TestAbbrevWithoutDefinitions, "House", string.Empty, string.Empty, "NATO", string.Empty, string.Empty);
      styles.AddItem(GlobalVar.TestAbbrevUsedBeforeDefinition, "House", string.Empty, string.Empty, string.Empty, "ABBREVDEFN", "ANY");
      Assert.False(styles.HitError);

      // as the task pane reads the style sheet for each test, with a new Definitions as after a restart
      Definitions again = new Definitions(logger) { CurrentStyle = "House" };
      StyleResults spelling = new StyleResults();
      again.FillPreferences(ref again, ref spelling, GlobalVar.TestPreferredSpelling);
      Assert.True(spelling.BespokeExists);
      Assert.Equal("colour", spelling.FindReplace[0, 0]);
      Assert.Equal("color", spelling.FindReplace[0, 1]);
      Assert.Equal("House", spelling.Name);

      StyleResults abbreviations = new StyleResults();
      again.FillPreferences(ref again, ref abbreviations, GlobalVar.TestAbbrevWithoutDefinitions);
      Assert.Equal("NATO¬", abbreviations.Exclude);

      // the setting replaced the default style sheet's value rather than adding a second row
      StyleResults before = new StyleResults();
      again.FillPreferences(ref again, ref before, GlobalVar.TestAbbrevUsedBeforeDefinition);
      Assert.Equal(1, before.Settings.GetLength(0));
      Assert.Equal(new[] { "ABBREVDEFN", "ANY" }, new[] { before.Settings[0, 0], before.Settings[0, 1] });

      // a test with no entries in the style sheet
      StyleResults none = new StyleResults();
      again.FillPreferences(ref again, ref none, GlobalVar.TestEmDash);
      Assert.False(none.BespokeExists);
      Assert.Null(none.FindReplace);
      Assert.Equal(new[] { "(Default)", "House" }, again.GetStyleNames());
    }

    // a check run as the task pane runs it: the style sheet read for the test, then Test.StartTest
    private string[] Found(TestTypes testType, string text)
    {
      Definitions styles = new Definitions(logger) { CurrentStyle = "(Default)" };
      StyleResults results = new StyleResults();
      styles.FillPreferences(ref styles, ref results, (int)testType);
      Test test = new Test(logger, testType, TestRunTypes.SingleFile, text);
      test.docTextForRegex = text;
      test.oStyle = results;
      test.StartTest();
      return Enumerable.Range(0, test.arrResultsString.GetLength(0)).Select(i => test.arrResultsString[i, 0] + ">" + test.arrResultsString[i, 1]).ToArray();
    }

    private static T Field<T>(object form, string name)
    {
      return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static void Click(object form, string handler)
    {
      form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    // Edit style sheet: the editor opened as the task pane opens it, an entry added in its first tab and saved
    [Fact]
    public void StyleSheetEditorSavesAnEntryThatTheCheckThenFinds()
    {
      Definitions styles = FirstStart();
      styles.CurrentStyle = "(Default)";
      Assert.Empty(Found(TestTypes.PreferredSpelling, "The colour of the sky."));
      Test calling = new Test(logger, default(TestTypes), TestRunTypes.SingleFile, string.Empty);
      calling.editMode = Test.EditorMode.StandardStyle;
      using (StyleSheetEditor editor = new StyleSheetEditor(calling, styles, logger, false, "PerfectIt"))
      {
        Assert.False(editor.HitError);
        Field<ComboBox>(editor, "standardTestCombo").SelectedItem = ((TestTypes)GlobalVar.TestPreferredSpelling).DisplayName;
        ((TextBox)Field<ExTextBox>(editor, "standardFindBox")).Text = "colour";
        ((TextBox)Field<ExTextBox>(editor, "standardReplaceBox")).Text = "color";
        // as Save does with an entry still in the boxes: added without warnings
        editor.GetType().GetField("suppressWarnings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(editor, true);
        Click(editor, "AddButton_Click");
        Click(editor, "SaveButton_Click");
        Assert.False(editor.HitError);
        Assert.Equal(DialogResult.OK, editor.DialogResult);
      }
      Assert.Equal(new[] { "colour>color" }, Found(TestTypes.PreferredSpelling, "The colour of the sky."));

      // opened again, the entry is back on the tab it was added on, with its Replace text, and on no other tab
      using (StyleSheetEditor editor = new StyleSheetEditor(calling, styles, logger, false, "PerfectIt"))
      {
        Assert.Equal(new[] { "colour>color" }, Field<DataGridView>(editor, "standardGrid").Rows.Cast<DataGridViewRow>()
          .Where(r => (string)r.Cells["TestName"].Value == ((TestTypes)GlobalVar.TestPreferredSpelling).DisplayName)
          .Select(r => r.Cells["Find"].Value + ">" + r.Cells["ReplaceWith"].Value));
        Assert.DoesNotContain(Field<DataGridView>(editor, "replacementGrid").Rows.Cast<DataGridViewRow>(), r => r.Cells["Find"].Value as string == "colour");
      }
    }

    // Manage Style Sheets > Delete asks first: the box's Yes button deletes the style sheet, its other button leaves it
    [Theory]
    [InlineData("OkButton", false)]
    [InlineData("CancelButton", true)]
    public void ManageStyleSheetsDeletesOnlyOnYes(string button, bool kept)
    {
      Definitions styles = FirstStart();
      styles.DatabaseDo(Definitions.DataBaseAction.Create, "House", string.Empty);
      string caption = null;
      var timer = new Timer { Interval = 50 };
      timer.Tick += (s, e) =>
      {
        ConfirmBox box = Application.OpenForms.OfType<ConfirmBox>().FirstOrDefault(f => f.Visible);
        if (box == null) return;
        timer.Stop();
        caption = Field<Button>(box, "OkButton").Text;
        Field<Button>(box, button).PerformClick();
      };
      using (timer)
      using (AdvancedForm form = new AdvancedForm(styles, logger, "(Default)", new UserPreferences(), "PerfectIt", 0))
      {
        timer.Start();
        Field<ComboBox>(form, "cmbStyleSheets").Text = "House";
        Click(form, "cmdDelete_Click");
      }
      Assert.Equal("Yes", caption);
      Assert.Equal(kept, styles.GetTables(string.Empty, string.Empty).Contains("House"));
    }

    [Fact]
    public void MissingDatabaseSetsHitError()
    {
      Definitions styles = new Definitions(logger) { CurrentStyle = "(Default)" };
      Assert.Empty(styles.GetTables(string.Empty, string.Empty));
      Assert.True(styles.HitError);
      Assert.False(styles.BespokeExists(GlobalVar.TestCommonTypos));
      Assert.False(File.Exists(Definitions.DatabaseFile));
    }

    [Fact]
    public void ExportedStyleSheetImportsAsNewAndCombinesWithoutDuplicates()
    {
      Definitions styles = FirstStart();
      styles.DatabaseDo(Definitions.DataBaseAction.Create, "House", string.Empty);
      styles.AddItem(GlobalVar.TestPreferredSpelling, "House", "colour", "color", string.Empty, string.Empty, string.Empty);
      string file = Path.Combine(home, "House" + Definitions.strOLD_PERFECTIT_BASELINE_EXTN);
      styles.Export("House", file, false, string.Empty);
      Assert.Contains("<STYLE NAME=\"House" + Core.Configuration.AppSettings.strROOTSTART, File.ReadAllText(file));

      Assert.True(styles.Combine(true, "Imported", file));
      Assert.True(styles.IsUnmodifiedStyle("Imported"));
      Assert.True(styles.Combine(false, "Imported", file));
      styles.CurrentStyle = "Imported";
      Assert.True(styles.BespokeExists(GlobalVar.TestPreferredSpelling));
      Assert.Equal(1, styles.arrFindReplace.GetLength(0));
      Assert.True(styles.BespokeExists(GlobalVar.TestCommonTypos));
      Assert.Equal(3, styles.arrFindReplace.GetLength(0));

      styles.AddItem(GlobalVar.TestPreferredSpelling, "Imported", "judgement", "judgment", string.Empty, string.Empty, string.Empty);
      Assert.False(styles.IsUnmodifiedStyle("Imported"));
      File.WriteAllText(file, "<NotAStyleSheet/>");
      Assert.False(styles.Combine(false, "Imported", file));

      styles.DatabaseDo(Definitions.DataBaseAction.Drop, "Imported", string.Empty);
      Assert.DoesNotContain("Imported", styles.GetTables(string.Empty, string.Empty));
      Assert.False(styles.HitError);
    }

    [Fact]
    public void OldStyleSheetGetsTheMissingColumnsAndSettings()
    {
      FirstStart();
      using (SqlCeConnection connection = new SqlCeConnection("Data Source=" + Definitions.DatabaseFile))
      {
        connection.Open();
        new SqlCeCommand("CREATE TABLE [Old] (UID int NOT NULL PRIMARY KEY, CheckNumber int NOT NULL, TestName nvarchar(50), Find nvarchar(250), ReplaceWith nvarchar(250))", connection).ExecuteNonQuery();
        new SqlCeCommand("INSERT INTO [Old] (UID, CheckNumber, Find, ReplaceWith) VALUES (1, 8, 'grey', 'gray')", connection).ExecuteNonQuery();
      }
      Definitions styles = new Definitions(logger) { CheckDatabases = true, CurrentStyle = "Old" };
      styles.AutoUpgradeStyles();
      styles.AddRowsForSettingsToAllStyles();
      Assert.False(styles.HitError);

      Assert.True(styles.BespokeExists(GlobalVar.TestPreferredSpelling));
      Assert.Equal("gray", styles.arrFindReplace[0, 1]);
      Assert.True(styles.BespokeExists(GlobalVar.TestCleanup));
      Assert.Contains("Yes", Enumerable.Range(0, styles.arrSettings.GetLength(0)).Select(i => styles.arrSettings[i, 1]));
    }

    [Fact]
    public void TextToExcludeAndPreferencesAreKept()
    {
      Definitions styles = FirstStart();
      styles.CurrentStyle = "(Default)";
      styles.GetTextSections();
      Assert.True(styles.blnIgnoreReferences);
      styles.blnIgnoreReferences = false;
      styles.checkFootnotes = true;
      styles.ignoreSmartDouble = true;
      styles.ignoreQuotesOff = false;
      styles.WriteTextSections();

      Definitions again = new Definitions(logger) { CurrentStyle = "(Default)" };
      StyleResults results = new StyleResults();
      again.FillPreferences(ref again, ref results, GlobalVar.TestCommonTypos);
      Assert.False(results.TextSectionPreferences.IgnoreReferences);
      Assert.False(results.TextSectionPreferences.IgnoreFootnotes);
      Assert.Equal("“", results.OpenQuoteSymbol);

      UserPreferences preferences = new UserPreferences();
      preferences.Read(false);
      Assert.True(preferences.TestsSelected[1]);
      preferences.TestsSelected[GlobalVar.TestEmDash] = false;
      preferences.RevMode = UserPreferences.RevisionsMode.WhenRevisionsPresent;
      preferences.ListOfStyles = string.Join("|", again.GetStyleNames());
      preferences.Write();
      preferences.TrackedItems.Set("CheckerRunTimes", 3);

      UserPreferences read = new UserPreferences();
      read.Read(false);
      Assert.False(read.TestsSelected[GlobalVar.TestEmDash]);
      Assert.True(read.TestsSelected[GlobalVar.TestCommonTypos]);
      Assert.Equal(UserPreferences.RevisionsMode.Tracking, read.RevMode);
      Assert.Equal("(Default)", read.ListOfStyles);
      Assert.Equal(3, read.TrackedItems.Get<int>("CheckerRunTimes"));
      Assert.False(read.TrackedItems.Get<bool>("BalloonShownBefore"));

      bool copied = true;
      read.DoWeCopyDB(logger, ref copied);
      Assert.False(copied);
    }
  }
}
