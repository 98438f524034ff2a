using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Styles;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro.TaskPane.Tests
{
    // The pane's fix flow as a user clicks it, buttons found by their captions: each does what its caption says,
    // a fix can be undone, and a word added to the style sheet from the pane's Edit menu is honoured by the next run.
    public class PaneFixFlowTests : IDisposable
    {
        // three words with and without a hyphen (check 2): three places to step through
        private const string Pairs = "Send an e-mail today.\r\nThe email came.\r\nWe co-operate.\r\nThey cooperate.\r\nPlease re-enter it.\r\nThey reenter it.\r\n";

        public PaneFixFlowTests() => Dispose();

        public void Dispose() => InWord.ForgetLicensing();

        private static void Check(string text, int n, Action<Word.Document, PerfectItTaskPane> test) =>
            InWord.Run(text, InWord.ContinueTrial, (document, pane) =>
            {
                InWord.StartCheck(pane, n);
                test(document, pane);
            });

        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        private static Button Captioned(Control pane, string caption) => All(pane).OfType<Button>().Single(b => b.Visible && b.Text == caption);

        private static void Click(Control pane, string caption)
        {
            Captioned(pane, caption).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void Fix_FixesThePlace_AndBack_StepsBackOnAPlaceLeftAsItIs()
        {
            Check(Pairs, 2, (document, pane) =>
            {
                Click(pane, "Fix");
                Assert.Contains("Send an email today.", document.Content.Text);
            });
            // two long sentences (check 38), places with nothing to fix
            string words = string.Join(" ", Enumerable.Repeat("walked on and", 20)) + " stopped.\r\n";
            Check("We " + words + "They " + words, 38, (document, pane) =>
            {
                Click(pane, "Next");
                Assert.True(Captioned(pane, "Back").Enabled);
                Click(pane, "Back");
                Assert.Equal(0, pane.PointInFunctionOnScreen);
            });
        }

        // Fix on a place gives the form the check wants: a compound split or, from its less common form, opened (19), the
        // serial comma taken away or added (39, on each list of the other form), 21 the form with its full stop, and at a sentence's end the other form before the
        // sentence's full stop, 25 the definition put in at the first use, 27 the abbreviation alone at a second definition; the pane
        // lists the less common form and Fix gives the more common one (2, 12, 19, 35; 6 in PaneCheckTests); 14 a number range's
        // hyphen the en dash of the others; a place with a capital at a sentence's start keeps it (2 at the document's start, 4)
        [Theory]
        [InlineData(2, "We sent an e-mail.\r\nThe email came and another email followed.\r\n", 0, "We sent an email.")]
        [InlineData(12, "We met at the café and the café was full.\r\nLater the cafe closed.\r\n", 0, "Later the café closed.")]
        [InlineData(19, "The northeast wind met the north-east storm and the north-east gale.\r\n", 0, "The north-east wind met the north-east storm")]
        [InlineData(19, "We saw twenty one cats and twenty one dogs.\r\nThe twenty-one birds flew.\r\n", 0, "The twenty one birds flew.")]
        [InlineData(39, "We bought apples, pears, and plums.\r\nThey sold bread, milk and eggs.\r\nWe saw red, green and blue.\r\n", 0, "We bought apples, pears and plums.")]
        [InlineData(39, "They sold bread, milk and eggs.\r\nWe bought apples, pears, and plums.\r\nWe saw red, green, and blue.\r\n", 0, "They sold bread, milk, and eggs.")]
        [InlineData(39, "We bought apples, pears, and plums.\r\nThey sold bread, milk, and eggs.\r\nWe saw red, green, and blue.\r\nThey had cats, dogs and mice.\r\nWe met Ann, Bob and Cy.\r\n", 1, "We met Ann, Bob, and Cy.")]
        [InlineData(21, "The British Broadcasting Corporation (BBC) is large.\r\nThe B.B.C. and the BBC are old.\r\n", 0, "The BBC and the BBC are old.")]
        [InlineData(21, "The British Broadcasting Corporation (BBC) is large.\r\nWe listened to the B.B.C. Later the BBC was old and the BBC was big.\r\n", 0, "We listened to the BBC. Later")]
        [InlineData(25, "WHO met in May.\r\nLater the World Health Organization (WHO) met again.\r\n", 0, "World Health Organization (WHO) met in May.")]
        [InlineData(27, "The World Health Organization (WHO) met.\r\nLater the World Health Organization (WHO) agreed.\r\n", 1, "Later the WHO agreed.")]
        [InlineData(35, "The Prime Minister met us.\r\nLater the prime minister spoke.\r\nThe prime minister left.\r\n", 0, "The prime minister met us.")]
        [InlineData(14, "The range 10-20 was read, then 30–40 and 50–60.\r\n", 0, "The range 10–20 was read")]
        [InlineData(2, "Co-operate with us now.\r\nWe cooperate with them and they cooperate with us.\r\n", 0, "Cooperate with us now.")]
        [InlineData(4, "North–south roads.\r\nThe north south line and the north south axis.\r\n", 0, "North south roads.")]
        public void Fix_GivesTheFormTheCheckWants(int check, string text, int place, string fixedText)
        {
            Check(text, check, (document, pane) =>
            {
                pane.Controls.Find("FourthListBox", true).OfType<ListBox>().First(c => c.Visible).SelectedIndex = place;
                Application.DoEvents();
                Click(pane, "Fix");
                Assert.Contains(fixedText, document.Content.Text);
            });
        }

        // 14: each number written against the main way is a row of its own, so the second is listed too, and Fix gives it commas;
        // the pane holds places for its two rows only (none left behind where the rows slid from)
        [Fact]
        public void StylePoints_FixOnTheSecondNumber_GivesItCommas() =>
            Check("The sum of 1,000 was paid, then 10000 more and 2,500 later and 30000 at last.\r\n", 14, (document, pane) =>
            {
                Assert.Equal(2, Enumerable.Range(0, pane.arrMainMatches.GetLength(0)).Count(g => pane.arrMainMatches[g, 0] != null));
                Click(pane, "Next");
                Assert.Equal(new[] { "30000" }, InWord.Places(pane));
                Click(pane, "Fix");
                Assert.Contains("then 10000 more and 2,500 later and 30,000 at last.", document.Content.Text);
            });

        [Fact]
        public void Undo_OnAFixedPlace_PutsTheTextBack()
        {
            Check(Pairs, 2, (document, pane) =>
            {
                Click(pane, "Fix");
                Click(pane, "Back");
                Click(pane, "Undo");
                Assert.Contains("Send an e-mail today.", document.Content.Text);
            });
        }

        [Fact]
        public void AWordAddedToTheStyleSheetFromThePane_IsLeftAloneByTheNextRun()
        {
            const string text = "The commitee met.\r\n";
            string style = null;
            try
            {
                // the pane confirms the addition in a message box, which InWord notes
                Assert.Throws<Xunit.Sdk.EmptyException>(() => Check(text, 16, (document, pane) =>
                {
                    style = ((Definitions)typeof(PerfectItTaskPane).GetField("styleDefinitions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane)).CurrentStyle;
                    ToolStripItem add = pane.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                        .SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "Ignore 'commitee'");
                    Assert.True(add.Enabled);
                    add.PerformClick();
                }));
                // nothing left to show: the end screen
                Check(text, 16, (document, pane) => Assert.Equal(57, pane.FunctionChooser));
            }
            finally
            {
                // the style sheet as shipped again
                var definitions = new Definitions(new MemoryLoggerService());
                definitions.DatabaseDo(Definitions.DataBaseAction.Remove, style, null);
                definitions.DatabaseDo(Definitions.DataBaseAction.Create, style, null);
            }
        }
    }
}
