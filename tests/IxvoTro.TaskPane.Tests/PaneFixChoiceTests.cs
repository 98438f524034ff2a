using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxvoTro.TaskPane.Tests
{
    // The fix-choice box: the forms found, each beside its option button; the fix keeps the form chosen.
    public class PaneFixChoiceTests : IDisposable
    {
        public PaneFixChoiceTests() => Dispose();

        public void Dispose() => InWord.ForgetLicensing();

        private static T Find<T>(Control pane, string name) where T : Control =>
            pane.Controls.Find(name, true).OfType<T>().First(c => c.Visible);

        [Fact]
        public void Hyphenation_TheBoxShowsBothForms_AndTheFixKeepsTheFormChosen()
        {
            InWord.Run("The well-known author wrote it.\r\nAnother well known author read it.\r\n",
                InWord.ContinueTrial,
                (document, pane) =>
                {
                    InWord.StartCheck(pane, 1);

                    Assert.StartsWith("well known", Find<Label>(pane, "lblIssue").Text);
                    Assert.StartsWith("well-known", Find<Label>(pane, "lblSuggestion").Text);

                    // keep "well-known": the lower option lists the places of "well known", and the fix changes them
                    Find<RadioButton>(pane, "rbChangeHyphens").PerformClick();
                    Application.DoEvents();
                    Find<Button>(pane, "FirstButton").PerformClick();
                    Application.DoEvents();

                    Assert.Equal("The well-known author wrote it.\rAnother well-known author read it.\r", document.Content.Text);
                });
        }
    }
}
