using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxvoTro;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.PerfectIt.Styles;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro.TaskPane.Tests
{
    // The check run from the pane's start button, in the trial this user starts (continued at its nag screen).
    public class PaneCheckTests : IDisposable
    {
        public PaneCheckTests() => Dispose();

        public void Dispose() => InWord.ForgetLicensing();

        private static T Find<T>(Control pane, string name) where T : Control =>
            pane.Controls.Find(name, true).OfType<T>().First(c => c.Visible);

        [Fact]
        public void StartButton_RunsTheCheckOverTheDocument_ListsThePlaces_AndFixChangesTheText()
        {
            InWord.Run("Health report\r\nThe World Health Organization met in Geneva.\r\nThe organization agreed on the plan of the Organisation staff.\r\n",
                InWord.ContinueTrial,
                (document, pane) =>
                {
                    // only the check of words spelt two ways (confused spellings, test 6): the less common form is listed
                    InWord.StartCheck(pane, 6);

                    ListBox places = Find<ListBox>(pane, "FourthListBox");
                    Assert.Equal(new[] { "Organisation" }, places.Items.Cast<object>().Select(o => o.ToString().Trim()));

                    places.SelectedIndex = 0;
                    Find<Button>(pane, "FirstButton").PerformClick();
                    Application.DoEvents();

                    Assert.Contains("the plan of the Organization staff.", document.Content.Text);
                });
        }

        // a new user's first start makes the style-sheet database (and the trial): the tests Choose Tests turned off before it
        // stay off, in the preferences and in the run
        [Fact]
        public void FirstStart_KeepsTheTestsChosenBeforeIt()
        {
            var chosen = new UserPreferences();
            chosen.TestsSelected[1] = chosen.TestsSelected[2] = false;
            chosen.Write();
            File.Delete(Definitions.DatabaseFile);
            try
            {
                InWord.Run("The e-mail and the email.\r\n", InWord.ContinueTrial, (document, pane) =>
                {
                    Find<Button>(pane, "btnStart").PerformClick();
                    Application.DoEvents();
                    chosen.Read(false);
                    Assert.False(chosen.TestsSelected[1] || chosen.TestsSelected[2] || pane.arrTestsSelected[2]);
                    Assert.NotEqual(2, pane.FunctionChooser);
                });
            }
            finally
            {
                chosen.TestsSelected[1] = chosen.TestsSelected[2] = true;
                chosen.Write();
            }
        }
    }
}
