/*
 * Runs a cleanup pass over a Word document and reports the outcome. CheckProtection resolves the
 * document and refuses when it is missing, protected in a mode other than tracked revisions, or
 * empty. On success it caches the full range. Revisions then hands the chosen CleanupChoice to
 * WildcardFR.StorySearcher, with screen updating off and a wait form shown. For OnlyCheckChanges
 * it first counts the locations and asks the user how to proceed above 4000. Failures are logged
 * with a configuration block from GetConfigInfo, and ShowErrorFormAndContinue reduces the
 * redirected log file to its last entry on a single line before showing it. WordApp must be set
 * before Revisions, because it is used for ActiveDocument and ScreenUpdating.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TorvoTor.Logging;
using Microsoft.Win32;
using Word = Microsoft.Office.Interop.Word;
using System.Globalization;

namespace IxvoTro
{
    public class Changes
    {
        private readonly ILoggerService _logger;
        public Word.Document docTesting;
        public Word.Application WordApp;
        /// <summary>
        /// Set only by CheckProtection and passed to OnlyCheckChanges, so Revisions depends on
        /// CheckProtection running first.
        /// </summary>
        private Word.Range rngDoc;
        private WaitForm thisWaitForm;
        /// <summary>
        /// Location count filled through ref by WildcardFR; after CheckAll it is forced to 1.
        /// </summary>
        public int iLocations;
        
        public Changes(ILoggerService logger)
        {
            _logger = logger;
        }


        /// <summary>
        /// Returns false in three cases: no document, a blocking protection, or an empty document.
        /// Each case shows its message, except that the empty case is silent under the MultiDoc
        /// setting.
        /// </summary>
        private bool CheckProtection()
        {
            bool blnContinue = true;

            if (docTesting == null)
            {
                try
                {
                    // Falls back to the active document when none was assigned; a failure leaves
                    // it null, which leads to the "no open document" message.
                    docTesting = WordApp.ActiveDocument;
                }
                catch (Exception)
                {
                }
            }

            if (docTesting != null)
            {
                Word.WdProtectionType iProtection = docTesting.ProtectionType;
                // Only unprotected documents and allow-only-revisions documents pass; every other
                // protection type stops the feature.
                if (iProtection != Word.WdProtectionType.wdNoProtection &&
                    iProtection != Word.WdProtectionType.wdAllowOnlyRevisions)
                {
                    blnContinue = false;
                    Msgbox("This Cleanup feature is not available with a protected document in " +
                           "allow comments or read only mode.", string.Empty, false);
                }


                if (blnContinue)
                {
                    rngDoc = docTesting.Range(Type.Missing, Type.Missing);
                    // The range text of an empty document has length zero; with MultiDoc set, the
                    // refusal is silent so a batch is not interrupted.
                    if (rngDoc.Text.Length < 1)
                    {
                        blnContinue = false;
                        if (!Properties.Settings.Default.MultiDoc)
                            Msgbox("This feature is not available with an empty document.",
                                string.Empty, false);
                    }
                }
            }
            else
            {
                blnContinue = false;
                Msgbox("This feature is not available with no open document.", string.Empty, false);
            }

                return blnContinue;
        }
        

        public void Revisions(WildcardFR.CleanupChoice choiceChange)
        {
            bool blnContinue = CheckProtection();

            if (blnContinue)
            {
                WildcardFR newFR = new WildcardFR(_logger);
                // Reset so that an earlier call's count cannot leak into this run's messages.
                iLocations = 0;

                bool blnError = false;
                bool blnCancelPress = false;



                try
                {
                    bool bHitError = false;
                    // Clears WildcardFR's error flag before any search, so the later HitError
                    // checks reflect only this run.
                    newFR.HitError = bHitError;
                    newFR.docTesting = docTesting;

                    Cursor.Current = Cursors.WaitCursor;
                    // Turned off for speed; the finally block turns it back on even after an
                    // exception.
                    WordApp.ScreenUpdating = false;

                    thisWaitForm = new WaitForm(string.Empty);
                    thisWaitForm.AddInstruction(" ", 
                        "(press Esc to stop)");
                    thisWaitForm.Refresh();


                    if (choiceChange == WildcardFR.CleanupChoice.OnlyCheckChanges)
                    {
                        // First pass only counts (CountChanges), and the count decides which
                        // dialog, if any, is needed.
                        newFR.StorySearcher(WildcardFR.CleanupChoice.CountChanges, ref iLocations);
                        // Example: 4500 gives the shorter question and 6000 the longer one. Yes
                        // runs OnlyCheckChanges on the cached range, and Cancel aborts. Any other
                        // answer aborts with a reopen message above 5000, and for 4001 to 5000
                        // reruns through StorySearcher.
                        if (iLocations > 4000)
                        {
                            DialogResult result;
                            // find out whether the user wants to process it anyway
                            if (iLocations > 5000) result = Msgbox("So many changes\r\rto make " + 
                                "this change you may need to save your work, close this document, and reopen it.\r\rPress Cancel and reopen " +
                                "your document in order to make this change, or you can do it here either as a tracked change or by directly making the change.\r\r" +
                                "PerfectIt 3 x64 will take a long time to check this", "By tracked change or directly?", true);
                            else
                                result = Msgbox("So many changes\r\rto make " + 
                                    "this change you may need to save your work, close this document, and reopen it. \r\rPerfectIt 3 x64 " +
                                    "will take a long time to check this", "By tracked change or directly?", true);
                            if (result == DialogResult.Yes)
                            {
                                thisWaitForm.Show(WinAPI.GetOwnerWindow());
                                // do the job
                                newFR.OnlyCheckChanges(rngDoc, ref iLocations);
                                bHitError = newFR.HitError;
                            }
                            else if (result == DialogResult.Cancel)
                            {
                                blnCancelPress = true;
                            }
                            else if (iLocations > 5000)
                            {
                                Msgbox("Too many tracked changes" + 
                                    " to make to this change," + 
                                    " you will have to save your work and close this document then reopen", string.Empty, false);
                                blnCancelPress = true;
                            }
                            else if (iLocations > 4000)
                            {
                                Msgbox("Tracking more than 4000 changes", string.Empty, false);

                                Cursor.Current = Cursors.WaitCursor;
                                // Zeroed so this search starts from zero rather than from the
                                // count above.
                                iLocations = 0;
                                thisWaitForm.Show();
                                newFR.StorySearcher(choiceChange, ref iLocations);
                            }


                        }
                        else
                        {
                            // At 4000 or fewer locations no question is asked and the search runs
                            // directly.
                            thisWaitForm.Show();
                            newFR.StorySearcher(choiceChange, ref iLocations);
                        }      
                    }
                    else
                    {
                        // Choices other than OnlyCheckChanges skip the counting pass.
                        thisWaitForm.Show();
                        newFR.StorySearcher(choiceChange, ref iLocations);
                    }
                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    // The exception is logged at critical level under a configuration block, and
                    // blnError routes the user to the error form below.
                    string strCodeLog = GetConfigInfo("Error - Word 3");
                    _logger.LogCritical(strCodeLog, ex);
                    blnError = true;

                }
                finally
                {
                    if (thisWaitForm != null) thisWaitForm.Hide();
                    if (WordApp != null) WordApp.ScreenUpdating = true;
                    Cursor.Current = Cursors.Default;
                }

                // Result messages appear only when the search finished without an error or a
                // cancel; OnlyCheckChanges and HighlightChanges word the message by count.
                if (!newFR.HitError && !blnError && !blnCancelPress)
                {
                    if (choiceChange == WildcardFR.CleanupChoice.OnlyCheckChanges)
                    {
                        if (iLocations > 0) Msgbox("Your document may be improved by tracking changes.", string.Empty, false);
                        else Msgbox("Your document is well formatted already", string.Empty, false);
                        
                    }
                    else if (choiceChange == WildcardFR.CleanupChoice.CheckAll)
                    {
                        // CheckAll always reports completion and sets the count to 1 regardless of
                        // what the search found.
                        iLocations = 1;
                        Msgbox("Changes Complete", string.Empty, false);
                    }
                    else if (choiceChange == WildcardFR.CleanupChoice.HighlightChanges)
                    {
                        if (iLocations > 0) Msgbox("Changes highlighted", string.Empty, false);
                        else Msgbox("Your document is well formatted already", string.Empty, false);
                    }
                }

                // A flagged error inside WildcardFR is logged at debug level but still treated as
                // a failure.
                if (newFR.HitError)
                {
                    string strCodeLog = GetConfigInfo("Error - Word 5");
                    _logger.LogDebug(strCodeLog);
                    blnError = true;
                }


                if (blnError)
                {
                    // The logger's text is only a fallback; ShowErrorFormAndContinue replaces it
                    // with the log file contents when the file is non-empty.
                    bool blnSubmit = ShowErrorFormAndContinue(_logger.ToString(), true);

                    if (!blnSubmit) return;
                }
            }
        }

        
        
        /// <summary>
        /// Shows a modal custom box centred on its parent; callers pass true for the questions
        /// whose DialogResult they inspect.
        /// </summary>
        private DialogResult Msgbox(string message1, string message2, bool blnButtonType)
        {
            Msgbox msg = new Msgbox(message1, message2, blnButtonType);
            msg.StartPosition = FormStartPosition.CenterParent;
            msg.ShowDialog();
            return msg.DialogResult;

        }

        /// <summary>
        /// Builds a multi-line block: add-in version as Major.Minor.Build.Revision, Word version,
        /// OS version, an ERROR line, the caller's label, the UI culture and the document name.
        /// </summary>
        private string GetConfigInfo(string strError)
        {
            string log = string.Empty;
            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                AssemblyName asmname = asm.GetName();
                log = log + "Addin version = " + asmname.Version.Major.ToString() + "." + asmname.Version.Minor.ToString() + "." +
                asmname.Version.Build.ToString() + "." + asmname.Version.Revision.ToString() + "\r\n";

                try
                {
                    // A failure here is logged and the logger redirected, but the block continues
                    // with the OS version.
                    if (WordApp != null) log = log + " Word version = " + Convert.ToString(WordApp.Version) + "\r\n";

                }
                catch (Exception e)
                {
                    _logger.LogCritical(" Error collecting Word version");
                    _logger.LogCritical(e);
                    LoggerRedirect.RedirectLogger(_logger);
                }

                try
                {
                    log = log + " OS version = " + Environment.OSVersion.Version.ToString() + "\r\n";
                }
                catch (Exception)
                {
                    _logger.LogCritical(" Error collecting OS version");
                    LoggerRedirect.RedirectLogger(_logger);
                }

                // note the configuration in the message
                log += "\r\nERROR\r\n";
                log = log + strError + "\r\n";

                CultureInfo culture = CultureInfo.InstalledUICulture;
                // InstalledUICulture is the OS install language, upper-cased, for example "EN-US".
                log = log + " Applied language = " + culture.Name.ToUpper() + "\r\n";

                if (docTesting != null) log = log + " Document name = " + docTesting.Name + "\r\n";

            }
            catch (Exception)
            {
                //don't do anything if we can't find the version number
            }



            // If an unexpected exception occurs, the text gathered before it is still returned.
            return log;
        }

        /// <summary>
        /// Returns true when the user presses OK, or always under MultiDoc; it returns false when
        /// the dialog is dismissed or anything throws.
        /// </summary>
        public bool ShowErrorFormAndContinue(string strLogText, bool blnShowContinue)
        {
            bool blnSubmit = false;
            try
            {
                // we get the string in clear text so we store it in a string to check later
                string strPath = LoggerRedirect.RedirectLogger(_logger);

                StreamReader reader = new StreamReader(strPath);

                string strClearText = reader.ReadToEnd();
                reader.Close();
                if (!string.IsNullOrEmpty(strClearText)) strLogText = string.Copy(strClearText);

                // check that version is there
                try
                {
                    // When no Word version line is present, a fresh configuration block labelled
                    // "clear. " is appended.
                    if (strLogText.IndexOf(" Word version = ") == -1) 
                    { 
                        strLogText += GetConfigInfo("clear. ");
                    }
                }
                catch (Exception)
                {
                }

                // only keep the last instance of the log
                if (!string.IsNullOrEmpty(strLogText))
                {
                    // Keeps only the text after the last "---" separator: "A---\r\nB" becomes "B".
                    // A separator at index 0 is left in place.
                    int endofPrevious = strLogText.LastIndexOf("---\r\n");
                    if (endofPrevious > 0) strLogText = strLogText.Substring(endofPrevious + 5, strLogText.Length - endofPrevious - 5);

                    // Rotates the text so the configuration block comes first: "xyzAddin version =
                    // ..." becomes "Addin version = ...\r\nxyz".
                    int indexContinuous = strLogText.IndexOf("Addin version = ");
                    if (indexContinuous > 0)
                    {
                        string strMoved = strLogText.Substring(indexContinuous, strLogText.Length - indexContinuous);
                        strMoved = strMoved + "\r\n" + strLogText.Substring(0, indexContinuous);
                        strLogText = string.Copy(strMoved);
                    }

                    // The longer sequences are replaced before the shorter ones, and every line
                    // break ends up removed, so the form receives a single line.
                    strLogText = strLogText.Replace("\r\n\r\n\r\n", "");
                    strLogText = strLogText.Replace("\r\n\r\n", "");
                    strLogText = strLogText.Replace("---\r\n---", "");
                    strLogText = strLogText.Replace("\r\n", "");
                    strLogText = strLogText.Replace("\r", "");
                    strLogText = strLogText.Replace("\n", "");
                    
                }

                // Under MultiDoc no dialog is shown and the caller is told to continue.
                if (!Properties.Settings.Default.MultiDoc)
                {
                    using (ExceptionForm exForm = new ExceptionForm(strLogText, blnShowContinue))
                    {
                        exForm.StartPosition = FormStartPosition.CenterParent;
                        if (exForm.ShowDialog() == DialogResult.OK) blnSubmit = true;
                        else blnSubmit = false;
                    }
                   
                }
                else blnSubmit = true;
                
                // Restored here as well, because this can run outside Revisions' finally block.
                if (WordApp != null) WordApp.ScreenUpdating = true;
            }

            catch (Exception)
            {
            }
            return blnSubmit;
        }

    }
}
