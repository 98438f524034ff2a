using System;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.PerfectIt.Styles;
using Xunit;

namespace IxvoTro.TaskPane.Tests
{
    // Spelling variations (9) run alone from the pane: the built-in British/American pairs found in both forms, and a
    // preferred spelling on the style sheet found in its other form.
    public class PaneSpellingVariantsTests : IDisposable
    {
        public PaneSpellingVariantsTests() => Dispose();

        public void Dispose() => InWord.ForgetLicensing();

        [Fact]
        public void SpellingVariations_ListsBothFormsAndTheStyleSheetsPreference()
        {
            bool copied = false;
            new UserPreferences().DoWeCopyDB(new MemoryLoggerService(), ref copied);
            new Definitions(new MemoryLoggerService()).AddItem(9, "(Default)", "theatre", "theater", string.Empty, string.Empty, string.Empty);
            try
            {
                InWord.Run("The colour of the flag and the organisation.\r\nThe color of the sky and the organization.\r\nThe analogue and the analog signal.\r\nThe theatre was full.\r\n",
                    InWord.ContinueTrial, (document, pane) =>
                    {
                        InWord.StartCheck(pane, 9);
                        string[,] found = pane.arrStringResults;
                        Assert.Equal(new[] { "analog/analogue", "color/colour", "organization/organisation", "theatre/" },
                            Enumerable.Range(0, found.GetLength(0)).Select(i => found[i, 0] + "/" + found[i, 1]).OrderBy(s => s));
                        Assert.Equal(new[] { "analog" }, InWord.Places(pane));
                    });
            }
            finally
            {
                using (var connection = new SqlCeConnection("Data Source=" + Definitions.DatabaseFile))
                {
                    connection.Open();
                    new SqlCeCommand("DELETE FROM [(Default)] WHERE CheckNumber = 9", connection).ExecuteNonQuery();
                }
            }
        }
    }
}
