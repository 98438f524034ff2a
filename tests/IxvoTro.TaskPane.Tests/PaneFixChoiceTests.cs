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

        // the fix keeps the form chosen, and the next place opens with the first form's option checked, as its list shows the first
        // form's places
        [Fact]
        public void Hyphenation_TheBoxShowsBothForms_AndTheFixKeepsTheFormChosen()
        {
            InWord.Run("The well-known author wrote it.\r\nAnother well known author read it.\r\nA long-term plan.\r\nA long term aim.\r\n",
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
                    Assert.StartsWith("The well-known author wrote it.\rAnother well-known author read it.\r", document.Content.Text);

                    Find<Button>(pane, "NextButton").PerformClick();
                    Application.DoEvents();
                    Assert.StartsWith("long", Find<Label>(pane, "lblIssue").Text);
                    Assert.True(Find<RadioButton>(pane, "rbIgnoreHyphens").Checked);
                    Find<Button>(pane, "FirstButton").PerformClick();
                    Application.DoEvents();
                    Assert.EndsWith("A long term plan.\rA long term aim.\r", document.Content.Text);
                });
        }

        // capitalisation of phrases (35) and compound words (19): the other form of a row has its places too, under the lower option,
        // and the fix gives them the row's first form (a prefix's hyphen taken away)
        [Theory]
        [InlineData(35, "The board's Chief Executive thanked the chief executive of the Trust.\r\nLater the Chief Executive spoke.\r\n",
            "The board's chief executive thanked the chief executive of the Trust.\rLater the Chief Executive spoke.\r")]
        [InlineData(19, "We reexamine the plan.\r\nThey re-examine it and re-examine the costs.\r\n", "We reexamine the plan.\rThey reexamine it and re-examine the costs.\r")]
        public void TheLowerOptionListsThePlacesOfTheOtherForm(int check, string text, string fixedText)
        {
            InWord.Run(text,
                InWord.ContinueTrial,
                (document, pane) =>
                {
                    InWord.StartCheck(pane, check);

                    Find<RadioButton>(pane, "rbChangeHyphens").PerformClick();
                    Application.DoEvents();
                    Assert.Equal(2, Find<ListBox>(pane, "FifthListBox").Items.Count);
                    Find<Button>(pane, "FirstButton").PerformClick();
                    Application.DoEvents();

                    Assert.Equal(fixedText, document.Content.Text);
                });
        }
    }
}
