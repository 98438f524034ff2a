/*
 * Dialog that edits which kinds of text the checks skip, held on a shared Definitions object. The
 * constructor copies that object's flags into the check boxes and the style box. The save handler
 * copies them back, persists them with WriteTextSections and closes with DialogResult.OK, while
 * cancel closes without writing. Two boxes are inverted against their stored flags, and the five
 * quote boxes also set one combined all-off flag on save.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Styles;
using IxvoTro.Properties;

namespace IxvoTro
{
    public partial class TextToExclude : Form
    {
        private readonly ILoggerService _Logger;

        /// <summary>
        /// Caller-supplied code. On save, only values 1 through 56 show the follow-up message, so 0
        /// or 57 closes silently.
        /// </summary>
        private int _chooseFunction;

        /// <summary>
        /// Shared with the caller and changed in place on save, so the caller sees the new values
        /// directly.
        /// </summary>
        public Definitions oStyles;

        bool _hitError = false;

        public TextToExclude(Definitions objStyles, ILoggerService logger, int chooseFunction)
        {
            this.InitializeComponent();

            oStyles = objStyles;
            _Logger = logger;

            _chooseFunction = chooseFunction;

            ToggleRef.Checked = objStyles.blnIgnoreReferences;

            // Inverted: checked means skip these sections, while the flag means check them.
            // SaveButton_Click negates it back the same way.
            ToggleSpecialText.Checked = !objStyles.blnCheckSectionsWithDoNotCheckSpelling;

            StyleName.Text = objStyles.styleToIgnore;

            // Also inverted, matching the negation in SaveButton_Click.
            ToggleFootnotes.Checked = !objStyles.checkFootnotes;

            ToggleItalics.Checked = objStyles.ignoreItalics;

            SpellingPrefs objPrefsNew = new SpellingPrefs();
            ToggleStraightDouble.Checked = objStyles.ignoreStraightDouble;
            ToggleStraightSingle.Checked = objStyles.ignoreStraightSingle;
            ToggleGuillemet.Checked = objStyles.ignoreGuillemet;
            ToggleSmartDouble.Checked = objStyles.ignoreSmartDouble;
            ToggleSmartSingle.Checked = objStyles.ignoreSmartSingle;

            var sName = ProgramProperties.PerfectItName(Settings.Default.Solriza);

            // With this setting on, the literal product name in both labels is replaced by the
            // configured name and help is hidden.
            if (Settings.Default.Solriza)
            {
                lblAdvice.Text = lblAdvice.Text.Replace("PerfectIt", sName);
                grpSpecialCaps.Text = grpSpecialCaps.Text.Replace("PerfectIt", sName);

                btnHelp.Visible = false;
            }

        }

        public bool HitError
        {
            get { return _hitError; }
            set { _hitError = value; }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Listen for operating system messages ( HitTest inside borders)
            if (m.Msg == 0x84)
            {
                // WM_NCHITTEST results 10 to 17 are the edge and corner sizing zones. Reporting
                // 18, a plain border, stops the user resizing the dialog by dragging.
                var NcHitResult = (int)m.Result;
                if (NcHitResult >= 10 && NcHitResult <= 17)
                    m.Result = (IntPtr)18;
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            oStyles.blnIgnoreReferences = ToggleRef.Checked;

            oStyles.blnCheckSectionsWithDoNotCheckSpelling = !ToggleSpecialText.Checked;

            oStyles.checkFootnotes = !ToggleFootnotes.Checked;

            oStyles.ignoreItalics = ToggleItalics.Checked;

            oStyles.ignoreStraightDouble = ToggleStraightDouble.Checked;
            oStyles.ignoreStraightSingle = ToggleStraightSingle.Checked;
            oStyles.ignoreGuillemet = ToggleGuillemet.Checked;
            oStyles.ignoreSmartDouble = ToggleSmartDouble.Checked;
            oStyles.ignoreSmartSingle = ToggleSmartSingle.Checked;

            // True only when no quote kind is skipped. For example, checking just ToggleGuillemet
            // makes it false.
            if (ToggleStraightDouble.Checked == false && ToggleStraightSingle.Checked == false && ToggleGuillemet.Checked == false && ToggleSmartDouble.Checked == false && ToggleSmartSingle.Checked == false)
            {
                oStyles.ignoreQuotesOff = true;
            }
            else
            {
                oStyles.ignoreQuotesOff = false;
            }

            oStyles.styleToIgnore = StyleName.Text;



            // Persists the values assigned above, so it must come after every assignment.
            oStyles.WriteTextSections();

            if (_chooseFunction > 0 && _chooseFunction < 57)
            {

                ShowMessageBox("Boilerplate ignore list saved. Run 'Perfect Check' to see if these features are within the Boilerplate ignore list.", string.Empty, false);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private DialogResult ShowMessageBox(string strText, string postBoxString = null, bool isWarning = false)
        {
            var h = new Msgbox(strText, postBoxString, isWarning);

            h.StartPosition = FormStartPosition.CenterParent;

            h.ShowDialog();

            return h.DialogResult;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Any failure, such as a missing help file, is swallowed and nothing is shown.
            try
            {
                // CodeBase is a URI, so its path is unescaped (%20 back to a space) before taking
                // the folder that should hold Help.chm.
                var sPath = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
                var sFilePath_ = Path.Combine(sPath, "Help.chm");

                Help.ShowHelp(this, sFilePath_, HelpNavigator.TopicId, "1700");
            }
            catch (Exception)
            { }
        }

    }
}
