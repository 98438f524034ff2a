using System.Windows.Forms;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Preferences;

namespace IxvoTro
{
    public partial class RibbonFunctions
    {
        /// <summary>
        /// Opens the test options; the dialog saves the preferences itself when the user confirms.
        /// </summary>
        public static bool ChooseTests(ILoggerService logger, ref UserPreferences preferences, string documentName)
        {
            logger.LogInfo("Choose tests" + (string.IsNullOrEmpty(documentName) ? string.Empty : " for " + documentName));
            using (OptionsForm options = new OptionsForm(logger, preferences, ProgramProperties.PerfectItName(Properties.Settings.Default.Solriza)))
            {
                return options.ShowDialog(WinAPI.GetOwnerWindow()) == DialogResult.OK;
            }
        }
    }
}
