/*
 * Decides when to queue one-time balloon tips in the task pane and shows them from a timer tick.
 * Each queueing method checks the balloon-help preference, the current style, a persisted tracked
 * flag, the balloonShown field and the CheckerRunTimes count. When all of these pass, it sets
 * pendingBalloon, records the flag, sets balloonShown and enables balloonTimer. OnBalloonTimerTick
 * then shows the pending tip and disables the timer, so the tip mode must be set before the timer
 * is enabled. ResetBalloonHelp turns balloon help off at one fixed run count.
 */
using System;
using ObroVik.WD;
using TorvoTor.PerfectIt.Core.Gather;
using w = Microsoft.Office.Interop.Word;

namespace IxvoTro
{
    public partial class PerfectItTaskPane : OBDELIXWordTaskPane, ITaskPane
    {
        #region Private procedures

        #region

        /// <summary>
        /// Queues the DontShowAgain tip when the active document's text looks legal. This only
        /// happens for styles whose name lacks "Word2011", after more than one checker run. Any
        /// exception while reading the document or gathering its text is swallowed, so no tip is
        /// queued.
        /// </summary>
        public void LegalStyleBalloonTip()
        {
            if (userPreferences.BalloonHelp)
            {
                if (styleDefinitions.CurrentStyle.IndexOf(("Word2011")) == -1)
                {
                    if (!userPreferences.TrackedItems.Get<bool>("LegalStyleSwitchTip"))
                    {
                        if (!balloonShown)
                        {
                            int numRuns = userPreferences.TrackedItems.Get<int>("CheckerRunTimes");
                            if (numRuns > 1)
                            {
                                try
                                {
                                    // docTesting is cached after the first lookup. A COM failure,
                                    // such as having no active document, leaves it null, so the
                                    // checks below are skipped.
                                    if (docTesting == null)
                                    {
                                        try
                                        {
                                            wordApp = WordAppObj as w.Application;
                                            docTesting = wordApp.ActiveDocument;
                                        }
                                        catch (System.Runtime.InteropServices.COMException)
                                        {
                                        }
                                    }
                                    if (docTesting != null)
                                    {
                                        bool dR = true;
                                        w.WdProtectionType wdPT = docTesting.ProtectionType;

                                        // Only unprotected documents, or ones that allow only
                                        // tracked revisions, are scanned. Any other protection
                                        // type sets dR to false and skips the tip.
                                        switch (wdPT)
                                        {
                                            case w.WdProtectionType.wdAllowOnlyRevisions:
                                            case w.WdProtectionType.wdNoProtection:
                                                break;
                                            default:
                                                dR = false;
                                                break;
                                        }
                                        if (dR)
                                        {
                                            docRange = docTesting.Range();
                                            int chrLng = docRange.Text.Length;
                                            // The text must be 2 to 189,999 characters long. A
                                            // one-character range is skipped, as is any text of
                                            // 190,000 characters or more, which bounds the cost of
                                            // the legal-document scan.
                                            if (chrLng > 1 && chrLng < 190000)
                                            {
                                                bool doesLookLegal = false;
                                                GatherFromString aNewGathererFromString = new GatherFromString(docRange.Text);
                                                doesLookLegal = aNewGathererFromString.IsItALegalDocument();
                                                if (doesLookLegal)
                                                {
                                                    // This is set before the timer is enabled because
                                                    // OnBalloonTimerTick passes it to ShowBalloonTip.
                                                    pendingBalloon = StringTable.TableMode.DontShowAgain;

                                                    // The persisted flag stops this tip from being
                                                    // queued on later calls. balloonShown also blocks
                                                    // the style tip while it stays true.
                                                    userPreferences.TrackedItems.Set("LegalStyleSwitchTip", true);

                                                    balloonShown = true;

                                                    balloonTimer.Enabled = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Queues the StyleTip only when the style is exactly "GENERAL", there have been more than
        /// two checker runs, RanChecker is false, and BalloonShownBefore has not been recorded.
        /// </summary>
        private void QueueStyleBalloon()
        {
            if (userPreferences.BalloonHelp)
            {

                if (styleDefinitions.CurrentStyle == ("GENERAL"))
                {
                    if (!userPreferences.TrackedItems.Get<bool>("BalloonShownBefore"))
                    {
                        if (!balloonShown)
                        {
                            int numRuns = userPreferences.TrackedItems.Get<int>("CheckerRunTimes");
                            if (numRuns > 2)
                            {
                                if (!userPreferences.TrackedItems.Get<bool>("RanChecker"))
                                {
                                    pendingBalloon = StringTable.TableMode.StyleTip;

                                    userPreferences.TrackedItems.Set("BalloonShownBefore", true);

                                    balloonShown = true;

                                    balloonTimer.Enabled = true;
                                }

                            }

                        }

                    }
                }
            }
        }


        /// <summary>
        /// Turns balloon help off only when the run count equals exactly 15. A count already above
        /// 15 leaves it on.
        /// </summary>
        private void ResetBalloonHelp()
        {
            if (userPreferences.BalloonHelp)
            {
                if (userPreferences.TrackedItems.Get<int>("CheckerRunTimes") == 15)
                    userPreferences.BalloonHelp = false;
            }
        }
        #endregion

        /// <summary>
        /// Shows the queued tip, then disables the timer so it does not fire again until a queueing
        /// method re-enables it.
        /// </summary>
        private void OnBalloonTimerTick(object sender, EventArgs m)
        {
            ShowBalloonTip(pendingBalloon);
            balloonTimer.Enabled = false;
        }

        private static string GetVersionString()
        {
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // ReSharper disable LocalizableElement
            return string.Format("PerfectIt for Word 2011. Version {0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
            // ReSharper restore LocalizableElement
        }



        public enum TrafficLight
        {
            Green = 0,
            Amber = 1,
            Red = 2
        }



        public enum AddOrReplace
        {
            Add = 0,
            Replace = 1,
        }

        #endregion
    }
}
