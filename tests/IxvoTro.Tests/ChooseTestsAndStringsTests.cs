using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxvoTro;
using ObroVik;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.PerfectIt.Styles;
using Xunit;

// Choose Tests as the ribbon opens it (RibbonFunctions.ChooseTests -> OptionsForm and its ExTreeView)
public class ChooseTestsAndStringsTests
{
    // the checks OptionsForm's switch gives a category (TestsAvailable marks them through TestsIdentifier; the Solriza
    // edition adds the revisions task, 57)
    private static readonly int[] ListedChecks = { 1, 2, 3, 4, 6, 7, 8, 9, 12, 13, 14, 16, 17, 18, 19, 20, 21, 23, 25, 27, 29, 31, 33,
        35, 36, 37, 38, 39, 41, 42, 44, 45, 46, 47, 48, 49, 50, 51, 52, 54 };

    // a click on a ticked test's box unticks it (ExTreeView reads the box through TVM_GETITEM), and OK saves the choice
    // leaving every other listed check ticked: a new user's tests change in that one place only; Space on a
    // ticked category unticks it and its tests, and Space again ticks them all
    [Fact]
    public void ClickOnATickedTestUnticksItAndOkSavesIt()
    {
        var saved = new UserPreferences();
        saved.Read(false);
        File.Delete(Path.Combine(Definitions.DatabaseFolder, UserPreferences.strPREFERENCES_FILE));
        var preferences = new UserPreferences();
        preferences.Read(false);
        int[] newUsersTests = Enumerable.Range(0, 58).Where(i => preferences.TestsSelected[i]).ToArray();
        int tests = 0;
        bool unticked = false;
        bool spaceUnticks = false, spaceTicks = false;

        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            OptionsForm form = Application.OpenForms.OfType<OptionsForm>().FirstOrDefault(f => f.Visible);
            if (form == null) return;
            timer.Stop();
            var tree = (TreeView)form.Controls.Find("treeTestsMain", true)[0];
            tests = tree.Nodes.Cast<TreeNode>().Sum(n => n.Nodes.Count);
            tree.Nodes[0].Expand();
            Application.DoEvents();
            TreeNode test = tree.Nodes[0].Nodes[0];
            int y = test.Bounds.Top + test.Bounds.Height / 2;
            int x = Enumerable.Range(0, test.Bounds.Left).First(i => tree.HitTest(i, y).Location == TreeViewHitTestLocations.StateImage) + 2;
            Cursor.Position = tree.PointToScreen(new Point(x, y));
            WindowsAPI.SendMessage(tree.Handle, 0x0201, (IntPtr)1, (IntPtr)((y << 16) | x)); // WM_LBUTTONDOWN on the box
            unticked = !test.Checked;
            TreeNode category = tree.Nodes[1];
            tree.SelectedNode = category;
            WindowsAPI.SendMessage(tree.Handle, 0x0100, (IntPtr)Keys.Space, IntPtr.Zero); // WM_KEYDOWN
            spaceUnticks = !category.Checked && category.Nodes.Cast<TreeNode>().All(n => !n.Checked);
            WindowsAPI.SendMessage(tree.Handle, 0x0100, (IntPtr)Keys.Space, IntPtr.Zero);
            spaceTicks = category.Checked && category.Nodes.Cast<TreeNode>().All(n => n.Checked);
            ((Button)form.Controls.Find("btnCancel", true)[0]).PerformClick(); // the button captioned OK
        };
        timer.Start();

        try
        {
            using (timer)
                Assert.True(RibbonFunctions.ChooseTests(new MemoryLoggerService(), ref preferences, "report.docx"));
            var readBack = new UserPreferences();
            readBack.Read(false);

            Assert.True(unticked);
            Assert.True(spaceUnticks);
            Assert.True(spaceTicks);
            Assert.Equal(ListedChecks.Length, tests);
            Assert.Equal(ListedChecks.Skip(1), Enumerable.Range(0, 58).Where(i => readBack.TestsSelected[i]));
            Assert.Equal(newUsersTests.Where(i => i != ListedChecks[0]), Enumerable.Range(0, 58).Where(i => readBack.TestsSelected[i]));
        }
        finally
        {
            saved.Write();
        }
    }
}
