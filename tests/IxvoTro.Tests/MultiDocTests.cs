using System;
using System.IO;
using System.Windows.Forms;
using IxvoTro;
using IxvoTro.MultiDoc;
using Xunit;

// MultiDoc batch mode: the settings the user chooses in its view, kept as JSON beside the add-in's other files
[Collection("LocalAppData")]
public class MultiDocTests : IDisposable
{
    private readonly string home = Path.Combine(Path.GetTempPath(), "ixvotro-multidoc-" + Guid.NewGuid().ToString("N"));
    private readonly string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    private readonly string oldLocal = Environment.GetEnvironmentVariable("LOCALAPPDATA");

    public MultiDocTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        Environment.SetEnvironmentVariable("LOCALAPPDATA", home);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
        Environment.SetEnvironmentVariable("LOCALAPPDATA", oldLocal);
        if (Directory.Exists(home)) Directory.Delete(home, true);
    }

    [Fact]
    public void SettingsChosenInTheViewAreSavedAndReadBack()
    {
        var model = new MultiDocSettingsModel();
        model.FolderList.Add("/data/first");
        model.FolderList.Add("/data/second");

        using (var view = new MultiDocSettingsView(model, new MultiDocController(model)))
        {
            view.Shown += (s, e) =>
            {
                ((RadioButton)view.Controls.Find("radioButtonFix", true)[0]).PerformClick();
                ((Button)view.Controls.Find("buttonOk", true)[0]).PerformClick();
            };
            Assert.Equal(DialogResult.OK, view.ShowDialog());
        }

        var loaded = new MultiDocSettingsModel();
        new MultiDocController(loaded).LoadSettings();

        Assert.Equal(MultiDocTestType.Fix, loaded.TestType);
        Assert.Equal(new[] { "/data/first", "/data/second" }, loaded.FolderList);
    }

    [Fact]
    public void WithoutSavedSettingsTheFoldersComeFromTheOldListSkippingBlankLines()
    {
        File.WriteAllText(IxvoTro.Helpers.FileHelper.FullFilePath(AppConstants.PerfectItPiDatabaseFileName), "/data/old\n\n/data/older\n");

        var loaded = new MultiDocSettingsModel();
        new MultiDocController(loaded).LoadSettings();

        Assert.Equal(MultiDocTestType.Error, loaded.TestType);
        Assert.Equal(new[] { "/data/old", "/data/older" }, loaded.FolderList);
    }
}
