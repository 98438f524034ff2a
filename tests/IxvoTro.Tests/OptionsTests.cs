using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxvoTro;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.PerfectIt.Styles;
using Xunit;

// Choose tests (RibbonFunctions.ChooseTests -> OptionsForm): what the user sets is written to the user's preferences
// and read back (the preferences file is put back afterwards)
public class OptionsTests : IDisposable
{
    private readonly string file = Path.Combine(Definitions.DatabaseFolder, UserPreferences.strPREFERENCES_FILE);
    private readonly byte[] old;

    public OptionsTests()
    {
        old = File.Exists(file) ? File.ReadAllBytes(file) : null;
    }

    public void Dispose()
    {
        if (old != null) File.WriteAllBytes(file, old);
        else File.Delete(file);
    }

    private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

    [Fact]
    public void OptionsChosenAreSavedAndReadBack()
    {
        var preferences = new UserPreferences { BalloonHelp = true, RevMode = UserPreferences.RevisionsMode.Current, TestsSelected = new bool[58] };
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
        var readBack = new UserPreferences();
        readBack.Read(false);
        Assert.False(readBack.BalloonHelp);
        Assert.Equal(UserPreferences.RevisionsMode.Off, readBack.RevMode);
        Assert.Contains(true, readBack.TestsSelected);
    }
}
