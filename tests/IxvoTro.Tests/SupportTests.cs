using System;
using System.IO;
using IxvoTro;
using TorvoTor.Logging;
using Xunit;

// the rules the task pane's balloon tips and error reports rest on
[Collection("LocalAppData")]
public class SupportTests
{
    [Fact]
    public void EveryBalloonTipHasATextTitleAndFlag()
    {
        StringTable table = new StringTable();

        foreach (StringTable.TableMode mode in Enum.GetValues(typeof(StringTable.TableMode)))
        {
            int slot = (int)mode;
            Assert.InRange(slot, 0, table.Names.Length - 1);
            Assert.False(string.IsNullOrEmpty(table.Names[slot]));
            Assert.False(string.IsNullOrEmpty(table.Values[slot]));
            Assert.False(table.LoadedFlags[slot]);
        }
    }

    [Fact]
    public void RedirectLoggerMovesTheMemoryLogToTheLogFileAndReturnsIt()
    {
        string home = Path.Combine(Path.GetTempPath(), "ixvotro-tests-" + Guid.NewGuid().ToString("N"));
        string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        string oldLocal = Environment.GetEnvironmentVariable("LOCALAPPDATA");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        Environment.SetEnvironmentVariable("LOCALAPPDATA", home);
        try
        {
            MemoryLoggerService logger = new MemoryLoggerService();
            logger.LogCritical("first problem");

            string path = LoggerRedirect.RedirectLogger(logger);
            logger.LogCritical("second problem");
            string again = LoggerRedirect.RedirectLogger(logger);

            Assert.Equal(path, again);
            Assert.EndsWith(Path.Combine(AppConstants.PerfectItLocalFolderName, LoggerRedirect.LogFileName), path);
            string text = File.ReadAllText(path);
            Assert.Contains("first problem", text);
            Assert.Contains("second problem", text);
            Assert.Equal(text.IndexOf("first problem"), text.LastIndexOf("first problem"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
            Environment.SetEnvironmentVariable("LOCALAPPDATA", oldLocal);
            if (Directory.Exists(home)) Directory.Delete(home, true);
        }
    }
}

// the placeholder pictures load from the add-in's resources (under Mono) in the sizes the ribbon, lists and forms use
public class ResourceImageTests
{
    [Fact]
    public void DpiImagesAndIconsLoad()
    {
        Assert.NotNull(DpiAwareImages.Instance.GetPrimaryImage());
        Assert.NotNull(DpiIcons.Instance.GetIcon11());
        Assert.Equal(16, ResourceImages.GetBitmap11().Width);
        Assert.Equal(32, ResourceImages.GetBitmap63().Height);
        Assert.NotNull(new System.Drawing.Icon(ResourceImages.GetIcon01(), new System.Drawing.Size(16, 16)));
    }

    [Theory]
    [InlineData("IxvoTro.AddinModule", "ToolbarImages.ImageStream", 11, 16)]
    [InlineData("IxvoTro.AddinModule", "RibbonImages.ImageStream", 11, 32)]
    [InlineData("IxvoTro.Cleanup", "imageList1.ImageStream", 18, 16)]
    public void FormImageListsLoad(string form, string key, int count, int size)
    {
        var resources = new System.Resources.ResourceManager(form, typeof(ReportDisplay).Assembly);
        var list = new System.Windows.Forms.ImageList();

        list.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(key);

        Assert.Equal(count, list.Images.Count);
        Assert.Equal(size, list.ImageSize.Width);
    }

    [Fact]
    public void FormsFindTheirIcon()
    {
        using (var about = new AboutForm("Ann", "Trial", System.DateTime.MinValue))
            Assert.NotNull(about.Icon);
        using (var view = new IxvoTro.MultiDoc.MultiDocSettingsView(new IxvoTro.MultiDoc.MultiDocSettingsModel(), new IxvoTro.MultiDoc.MultiDocController(new IxvoTro.MultiDoc.MultiDocSettingsModel())))
            Assert.NotNull(view.Icon);
    }
}
