using System;
using System.Globalization;
using Word = Microsoft.Office.Interop.Word;
using TorvoTor.PerfectIt.Core;

namespace IxvoTro
{
    public partial class PerfectItTaskPane
    {
        #region "Starting the checks"

        /// <summary>
        /// The start button: runs the chosen tests from the first one, starting again when a run is under way.
        /// </summary>
        private void RunCurrentTests()
        {
            if (FunctionChooser != 0) ResetScreen();
            InitialisePerfectIt();
        }

        /// <summary>
        /// Takes the active document, reads it and runs the first chosen test on it.
        /// </summary>
        private void InitialisePerfectIt()
        {
            wordApp = WordAppObj as Word.Application;
            if (!ValidateDocumentAndLicense()) return;

            startTime = DateTime.Now;
            // the log (Summary of errors) is this run's: no checks of an earlier run, and no test of it to save at this run's first
            strLog = string.Empty;
            currentTest = null;
            ResetRunState();
            PrepareRevisionsMode();
            StoryChecker();

            // the screen of a check, then the first chosen test
            FunctionChooser = 1;
            PointInFunctionOnScreen = -1;
            MakeScreen();
            Refresh();
            RunSelectedTests();
        }

        /// <summary>
        /// Gets the active document ready and runs the first test on it, without asking the user
        /// (the MultiDoc runs); leaves arrCountResults empty when the document can't be checked.
        /// </summary>
        private void SetUpEssentials()
        {
            wordApp = WordAppObj as Word.Application;
            docTesting = wordApp.ActiveDocument;
            arrCountResults = null;
            if (!ValidateDocumentAndLicense()) return;

            startTime = DateTime.Now;
            ResetRunState();
            StoryChecker();

            FunctionChooser = 1;
            PointInFunctionOnScreen = -1;
            MakeScreen();
            RunSelectedTests();
        }

        private void ResetRunState()
        {
            functionCompleted = new bool[59];
            finishedAllTests = false;
            duplicatePrevention = string.Empty;
            acronymList = string.Empty;
            acronymDefinitions = null;
            sentences = null;
            arrHyphenMatches = null;
            strPhrasesInCaps = string.Empty;
            documentSections = new SectionsOfDocument();
            GetTaskListPane().FirstListBox.Items.Clear();
        }

        /// <summary>
        /// Reads the document in Word: its paragraphs and their types, the text the tests read (with the
        /// footnotes and endnotes when the style sheet checks them) and the parts to leave out.
        /// </summary>
        private void StoryChecker()
        {
            frmBusy();

            if (documentSections == null) documentSections = new SectionsOfDocument();
            if (docRange == null) docRange = docTesting.Range();

            double wordVersion;
            if (double.TryParse(wordApp.Version, NumberStyles.Float, CultureInfo.InvariantCulture, out wordVersion))
                maxCount = (int)wordVersion;

            // the quotation marks the style sheet leaves out, for the parts of the text to skip
            gatherInfo = new GatherInfo(logger, docTesting) { oStyle = new StyleResults() };
            styleDefinitions.UpdateStyleDefinitionsFromDatabase(ref styleDefinitions, ref gatherInfo.oStyle);
            gatherInfo.oStyle.GetQuoteMarks();
            gatherInfo.getDocumentStrings();
            if (gatherInfo.HitError) ShowErrorFormAndContinue(logger.ToString(), true);

            documentSections.arrParagraphRanges = gatherInfo.arrParagraphRanges;
            documentSections.StartPoint = docRange.Start;
            documentSections.EndPoint = docRange.End;

            LoadBookmarkAndDocumentText();
            CopyQuoteRangesToSections();
        }

        /// <summary>
        /// Shows the wait form and holds the pane and Word's screen while PerfectIt works.
        /// </summary>
        private void frmBusy()
        {
            if (waitForm == null || waitForm.IsDisposed) waitForm = new WaitForm();

            Enabled = false;
            waitForm.ResetProgress();
            waitForm.AddInstruction(EmbeddedStrings.GetString(-1637660278), string.Empty);
            if (!waitForm.Visible) waitForm.Show();
            waitForm.Refresh();

            if (wordApp != null) wordApp.ScreenUpdating = false;
        }

        #endregion
    }
}
