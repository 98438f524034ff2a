using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxvoTro;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Preferences;
using Xunit;

// Choose tests (RibbonFunctions.ChooseTests -> OptionsForm): what the user sets is written to the preferences and read back
public class OptionsTests : IDisposable
{
    private readonly string file = Path.Combine(Path.GetTempPath(), "ixvotro-options-" + Guid.NewGuid().ToString("N") + ".txt");

    public void Dispose()
    {
        if (File.Exists(file)) File.Delete(file);
    }

    private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

    [Fact]
    public void OptionsChosenAreSavedAndReadBack()
    {
        var preferences = new UserPreferences(new FilePreferencesRepository(file)) { BalloonHelp = true, RevMode = UserPreferences.RevisionsMode.Current, TestsSelected = new bool[58] };
        preferences.Write();
        bool balloonsShown = false;

        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            OptionsForm form = Application.OpenForms.OfType<OptionsForm>().FirstOrDefault(f => f.Visible);
            if (form == null) return;
            timer.Stop();
            balloonsShown = Find<CheckBox>(form, "chkBalloons").Checked;
            Find<CheckBox>(form, "chkBalloons").Checked = false;
            Find<RadioButton>(form, "radioButtonRevsOff").Checked = true;
            foreach (TreeNode category in Find<TreeView>(form, "treeTestsMain").Nodes)
                foreach (TreeNode test in category.Nodes) test.Checked = true;
            Find<Button>(form, "btnCancel").PerformClick(); // the button captioned OK
        };
        timer.Start();

        bool confirmed;
        using (timer)
            confirmed = RibbonFunctions.ChooseTests(new MemoryLoggerService(), ref preferences, "report.docx");

        Assert.True(confirmed);
        Assert.True(balloonsShown);
        var readBack = new UserPreferences(new FilePreferencesRepository(file));
        readBack.Read(false);
        Assert.False(readBack.BalloonHelp);
        Assert.Equal(UserPreferences.RevisionsMode.Off, readBack.RevMode);
        Assert.Contains(true, readBack.TestsSelected);
    }
}
