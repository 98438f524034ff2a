/*
 * Hosts PerfectIt inside Word by wiring ribbon, command bar, menu and keyboard events to one task
 * pane item and its PerfectItTaskPane instances. Starting PerfectIt runs StartPerfectItButton,
 * which checks the host version, captures the active document into docTesting, writes that
 * document's name to a file under local application data, enables the style sheet controls and
 * shows the pane. ShowTaskPaneOfActiveDocument then hides other documents' panes in the same Word
 * window and shows the matching one. LoadTaskPane routes every ribbon command: it calls the
 * visible pane directly, or, if the pane is closed, starts PerfectIt and calls itself once more
 * under the IsBlockedFromStartingUp guard. The static before-show hook reads the saved name back
 * to decide which pane instance may be visible.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ObroVik.MSO;
using ObroVik.WD;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Preferences;
using IxvoTro.Helpers;
using IxvoTro.Properties;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro
{
    /// <summary>
    /// The GUID and ProgId identify this module to COM; the static AddinRegister and
    /// AddinUnregister methods run when the assembly is registered or unregistered and hand the
    /// work to the base class helpers.
    /// </summary>
    [GuidAttribute("B65CAD9D-F572-4BD9-9FF1-CBE8AF9FB67D")]
    [ProgId("IxvoTro.AddinModule")]
    public class AddinModule : ObroVik.MSO.OBDELIXAddinModule
    {
        /// <summary>
        /// Set only in the constructor, and only when the log file already exists; when it is
        /// false, tracks writes nothing and myLogger stays null.
        /// </summary>
        private bool useLog;
        /// <summary>
        /// Created together with useLog and pointed at the same existing log file; no other member
        /// assigns it.
        /// </summary>
        private FileLoggerService myLogger;
        /// <summary>
        /// Holds the Word document captured by StartPerfectItButton; StartPerfectIt uses it to
        /// decide whether to run ShowTaskPaneOfActiveDocument, which releases the COM reference
        /// once it has used it.
        /// </summary>
        private Word._Document docTesting;
        //keyboard mode of the task pane (turned on and off with F6)
        private bool OkToStart;

        //counts how often the task pane was found disposed
        private int ErrorCounter;
        //stops the ribbon commands from starting PerfectIt again
        private bool IsBlockedFromStartingUp;
        //changes-only mode of the task pane
        private bool ChangesOnly = false;

        /// <summary>
        /// Logging is opted into by the presence of a file: if
        /// LocalApplicationData\PerfectItCommon\logName exists, the module logs, and if it does
        /// not, no file is created here. The order matters because PrepareResources assigns glyphs
        /// to ribbon buttons that InitializeComponent creates.
        /// </summary>
        public AddinModule()
        {
            //trace settings
            string LocalData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Same common folder that StartPerfectItButton creates and uses for the saved document
            // name and the permanent log.
            string newPath11 = Path.Combine(LocalData, ResourceHelper.PerfectItCommon);
            string logdir = Path.Combine(newPath11, ResourceHelper.logName);

            // File.Exists returns false for a missing file or an unreadable path, so tracing then
            // stays off without an exception.
            if (File.Exists(logdir))
            {
                this.useLog = true;
                myLogger = new FileLoggerService(logdir);
                tracks(ResourceHelper.AddinModuleInitialized);
            }

            // Make sure that all of the forms show with visual styles
            Application.EnableVisualStyles();
            //Install the controls here
            InitializeComponent();
            // Must follow InitializeComponent, since every button it touches is null until the
            // designer code has run.
            PrepareResources();
        }

        /// <summary>
        /// Window class name passed to the WinAPI helpers so they find Word's top-level windows;
        /// both instance and static members read it.
        /// </summary>
        public static string WordWindowClassName = ResourceHelper.WordWindowClassNameOne;

        /// <summary>
        /// Creates the container lazily, so a caller that asks before InitializeComponent runs
        /// still gets a non-null container; InitializeComponent later replaces the field with its
        /// own.
        /// </summary>
        public override System.ComponentModel.IContainer GetContainer()
        {
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }

        /// <summary>
        /// Invoked by COM registration tools for this type; the work is done by the base class
        /// static helper.
        /// </summary>
        [ComRegisterFunction]
        public static void AddinRegister(Type t) { OBDELIXRegister(t); }

        [ComUnregisterFunction]
        public static void AddinUnregister(Type t) { OBDELIXUnregister(t); }

        /// <summary>
        /// Adds nothing to the base behaviour; it stays as an override point for removing controls
        /// on uninstall.
        /// </summary>
        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        /// <summary>
        /// Returns null when the base class holds no instance or holds one of another type, so
        /// callers must check before use.
        /// </summary>
        public static AddinModule CurrentInstance
        {
            get
            {
                return OBDELIXAddinModule.CurrentInstance as AddinModule;
            }
        }

        /// <summary>
        /// The host is cast with as, so this is null if the add-in runs under a host that is not a
        /// Word application.
        /// </summary>
        public Word._Application WordApp
        {
            get
            {
                return HostApplication as Word._Application;
            }
        }

        //Logging function; writes text to a log
        void tracks(string msgg)
        {
            // Every trace call passes through this guard, so no log file means no logging cost
            // beyond the check.
            if (this.useLog)
                myLogger.LogStatus(ResourceHelper.AddinModule, msgg);
        }

        //styling for all ribbon buttons
        private void PrepareResources()
        {
            // Leaves a trace entry before the glyphs load, so a failure while loading images can
            // be placed in the log.
            tracks(ResourceHelper.PrepareResources);

            //Ribbon and buttons
            this.RibbonStartButton.Glyph = DpiAwareImages.Instance.GetPrimaryImage();//big call PerfectIt button
            // Ribbon buttons get DPI-aware images at run time; the command bar and menu buttons
            // instead use numeric indexes into ToolbarImages set by the designer code.
            this.RibbonSummaryButton.Glyph = DpiIcons.Instance.GetIcon7();//summary of errors
            this.RibbonReportButton.Glyph = DpiIcons.Instance.GetIcon5();//report
            this.RibbonAbbreviationsButton.Glyph = DpiIcons.Instance.GetIcon1();//table of abbreviations
            this.RibbonChooseTestsButton.Glyph = DpiAwareImages.Instance.GetSecondaryImage();//choose tests
            this.RibbonManageStyleSheetsButton.Glyph = DpiAwareImages.Instance.GetTertiaryImage();//manage style sheets
            this.RibbonEditStyleSheetButton.Glyph = DpiIcons.Instance.GetIcon6();//edit style sheet
            this.RibbonChooseSectionButton.Glyph = DpiIcons.Instance.GetIcon3();//choose section
            this.RibbonGettingStartedButton.Glyph = DpiIcons.Instance.GetIcon8();//getting started
            this.RibbonUsingPerfectItButton.Glyph = DpiIcons.Instance.GetIcon11();//using PerfectIt
            this.RibbonAboutButton.Glyph = DpiIcons.Instance.GetIcon2();//about
        }

        #region Task panes of the open documents
        //shows the task pane that belongs to the active document and hides the others in the same Word window
        private void ShowTaskPaneOfActiveDocument()
        {
            // Nothing happens when no document was captured, for example when StartPerfectItButton
            // stopped at the version check or found no Word window.
            if (docTesting != null)
            {
                bool documentAvailable = true;
                try
                {
                    // Reading Name works as a liveness probe: if the document was closed since it
                    // was captured, the COM call throws and the pane is not touched.
                    string name = docTesting.Name;
                }
                catch
                {
                    documentAvailable = false;
                }

                if (documentAvailable)
                {
                    try
                    {
                        // Hiding runs before the lookup, so at most the matching pane stays
                        // visible in the active Word window.
                        IntPtr wordWindow = WinAPI.GetActiveWindow(WordWindowClassName);
                        // The extension is removed because HideTaskPanesOfOtherDocuments compares
                        // against pane names that also had their extension removed.
                        HideTaskPanesOfOtherDocuments(wordWindow, Path.GetFileNameWithoutExtension(docTesting.Name));
                        OBDELIXWordTaskPane taskPane = FindTaskPane(wordWindow, Path.GetFileNameWithoutExtension(docTesting.Name));
                        if (taskPane != null)
                        {
                            // When the current pane is already visible, it gets a reference back
                            // to this module before being shown again.
                            if (PerfectItTaskPaneItem.CurrentTaskPaneInstance != null)
                            {
                                if (PerfectItTaskPaneItem.CurrentTaskPaneInstance.Visible)
                                {
                                    PerfectItTaskPane mypane = (PerfectItTaskPane)PerfectItTaskPaneItem.CurrentTaskPaneInstance;
                                    mypane.perfectItRibbon = this;
                                }
                            }
                            // Show makes the pane visible and Activate then moves focus to it.
                            taskPane.Show();
                            taskPane.Activate();
                        }
                    }
                    finally
                    {
                        // The release sits in a finally block so the runtime callable wrapper is
                        // let go whether the lookup succeeds or throws; any exception still
                        // propagates to the caller.
                        if (docTesting != null && Marshal.IsComObject(docTesting))
                        {
                            Marshal.ReleaseComObject(docTesting);
                        }
                    }
                }
                else if (Marshal.IsComObject(docTesting))
                    Marshal.ReleaseComObject(docTesting);
            }
        }

        //finds the task pane of a document in the given Word window
        private OBDELIXWordTaskPane FindTaskPane(IntPtr wordWindow, string documentName)
        {
            // Scans every instance of every collection item and returns the first pane whose name
            // and window both match, or null. Names match case-insensitively after the same fixed
            // set of substrings is removed from both sides.
            for (int i = 0; i < myOBDELIXWordTaskPaneManager.Items.Count; i++)
            {
                OBDELIXWordTaskPanesCollectionItem taskPaneCollectionItem = myOBDELIXWordTaskPaneManager.Items[i];
                foreach (OBDELIXWordTaskPane taskPane in taskPaneCollectionItem.TaskPaneInstances)
                {
                    ITaskPane pane = taskPane as ITaskPane;
                    if (pane != null)
                    {
                        // Both names are lower-cased first, so a name that differs only in letter
                        // case still matches.
                        string paneName = pane.DocName().ToLower();
                        string docName = documentName.ToLower();
                        // Each Replace removes every occurrence of its substring; both names go
                        // through the same six removals, only in a different order, before they
                        // are compared.
                        docName = docName.Replace(EmbeddedStrings.GetString(-1637677388), string.Empty);
                        docName = docName.Replace(EmbeddedStrings.GetString(-1637677384), string.Empty);
                        docName = docName.Replace(EmbeddedStrings.GetString(-1637677396), string.Empty);
                        docName = docName.Replace(EmbeddedStrings.GetString(-1637677487), string.Empty);
                        docName = docName.Replace(EmbeddedStrings.GetString(-1637677478), string.Empty);
                        docName = docName.Replace(EmbeddedStrings.GetString(-1637677489), string.Empty);
                        paneName = paneName.Replace(EmbeddedStrings.GetString(-1637677388), string.Empty);
                        paneName = paneName.Replace(EmbeddedStrings.GetString(-1637677384), string.Empty);
                        paneName = paneName.Replace(EmbeddedStrings.GetString(-1637677396), string.Empty);
                        paneName = paneName.Replace(EmbeddedStrings.GetString(-1637677478), string.Empty);
                        paneName = paneName.Replace(EmbeddedStrings.GetString(-1637677489), string.Empty);
                        paneName = paneName.Replace(EmbeddedStrings.GetString(-1637677487), string.Empty);
                        // A pane for the same document in another Word window does not match,
                        // because the window handle must match too.
                        if (paneName == docName && taskPane.CurrentWordWindowHandle == wordWindow)
                        {
                            return taskPane;
                        }
                    }
                }
            }
            return null;
        }

        //hides the task panes of other documents in the given Word window
        private void HideTaskPanesOfOtherDocuments(IntPtr wordWindow, string documentName)
        {
            // Unlike FindTaskPane, this compares the extensionless pane name with documentName
            // exactly: it is case-sensitive and nothing is stripped. Only panes whose window
            // handle equals wordWindow are hidden.
            for (int i = 0; i < myOBDELIXWordTaskPaneManager.Items.Count; i++)
            {
                OBDELIXWordTaskPanesCollectionItem taskPaneCollectionItem = myOBDELIXWordTaskPaneManager.Items[i];
                foreach (OBDELIXWordTaskPane taskPane in taskPaneCollectionItem.TaskPaneInstances)
                {
                    ITaskPane pane = taskPane as ITaskPane;
                    if (pane != null)
                    {
                        string paneName = Path.GetFileNameWithoutExtension(pane.DocName());
                        // For example, with documentName "Report", a pane for "Notes.docx" in the
                        // same window becomes "Notes" and is hidden, while a pane for
                        // "Report.docx" stays as it is.
                        if (documentName != paneName && wordWindow == taskPane.CurrentWordWindowHandle)
                        {
                            taskPane.Hide();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs before any pane instance is shown and decides its visibility from the name that
        /// StartPerfectItButton saved. The file is opened before any check, so if it has never been
        /// written, the StreamReader constructor throws and no visibility is set.
        /// </summary>
        public static void CommonProcessOBDELIXBeforeTaskPaneShow(Word._Application word, OBDELIXWordTaskPane taskPane)
        {
            {
                string dhold = string.Empty;
                string LocalData1 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string newPath13 = Path.Combine(LocalData1, ResourceHelper.PerfectItCommon);
                string savedName = Path.Combine(newPath13, ResourceHelper.TaskPaneObjects);
                // The file holds just the document name as written by StartPerfectItButton;
                // ReadToEnd returns it with nothing stripped.
                using (StreamReader sr = new StreamReader(savedName))
                {
                    dhold = sr.ReadToEnd();
                    sr.Close();
                }

                // ActiveScenario returns ShowRelatedTaskPane as it stands, so that case decides
                // visibility here, and the other case does its work in the after-show hook.
                switch (AddinModule.ActiveScenario)
                {
                    case Scenario.ActivateRelatedTaskPane:
                        {
                            break;
                        }
                    case Scenario.ShowRelatedTaskPane:
                        {
                            // With documents open, visibility follows the saved name; with none
                            // open, the pane is hidden.
                            if (word.Documents.Count > 0)
                            {
                                // Any COM or other exception thrown inside this block is
                                // swallowed, leaving the pane's visibility as it was.
                                try
                                {
                                    // The active document is fetched only to confirm one exists;
                                    // it is released in the finally block below.
                                    Word._Document docTesting = word.ActiveDocument;
                                    if (docTesting != null)
                                    {
                                        try
                                        {
                                            //document name
                                            string docname = (taskPane as ITaskPane).DocName();
                                            // Both sides lose their extension before comparing: a
                                            // saved "Report.docx" and a pane name "Report.docx"
                                            // both become "Report", so the pane is made visible; a
                                            // pane for "Notes.docx" is hidden.
                                            docname = Path.GetFileNameWithoutExtension(docname);
                                            dhold = Path.GetFileNameWithoutExtension(dhold);

                                            if (dhold == docname)
                                                taskPane.Visible = true;
                                            else
                                                taskPane.Visible = false;
                                        }
                                        finally
                                        {
                                            // Releases the reference obtained from ActiveDocument
                                            // even when the name comparison throws.
                                            if (docTesting != null && Marshal.IsComObject(docTesting))
                                            {
                                                Marshal.ReleaseComObject(docTesting);
                                            }
                                        }
                                    }
                                }
                                catch (System.Runtime.InteropServices.COMException)
                                { }
                                catch (Exception)
                                { }
                                finally
                                { }
                            }
                            else
                            {
                                //no document is open, so the task pane is hidden
                                taskPane.Visible = false;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs after a pane is shown. Under ActivateRelatedTaskPane it gives focus to the pane
        /// that belongs to the active document; under ShowRelatedTaskPane it does nothing, since
        /// visibility was already decided before showing.
        /// </summary>
        public static void CommonProcessOBDELIXAfterTaskPaneShow(Word._Application word, OBDELIXWordTaskPane taskPane)
        {
            switch (AddinModule.ActiveScenario)
            {
                case Scenario.ActivateRelatedTaskPane:
                    {
                        // The code shows how to activate a task pane when the related Word document is activated.
                        if (word.Documents.Count > 0)
                        {
                            Word._Document docTesting = word.ActiveDocument;
                            if (docTesting != null)
                            {
                                try
                                {
                                    // The pane's raw DocName is compared with the active
                                    // document's name after its extension is removed, so the match
                                    // depends on DocName having no extension.
                                    if ((taskPane as ITaskPane).DocName() == Path.GetFileNameWithoutExtension(docTesting.Name))
                                    {
                                        taskPane.Activate();
                                    }
                                }
                                finally
                                {
                                    // Released in finally, so an exception from DocName or
                                    // Activate does not leave the COM reference held.
                                    if (docTesting != null && Marshal.IsComObject(docTesting))
                                    {
                                        Marshal.ReleaseComObject(docTesting);
                                    }
                                }
                            }
                        }
                        break;
                    }

                case Scenario.ShowRelatedTaskPane:
                    {
                        break;
                    }
            }
        }

        //lists the caption and window handle of every open Word window
        public static void FillDocumentHandles(TextBox textBox, Word._Application word)
        {
            // For each Word window it looks up the top-level window by caption and class and
            // appends one line. The handle is printed as hexadecimal through an int cast, so 6699
            // shows as 1A2B.
            foreach (Word.Window oneWord in word.Windows)
            {
                IntPtr hWndWordTestingWindow = WinAPI.FindMainWindowInProcess(WinAPI.GetDesktopWindow(), oneWord.Caption, WordWindowClassName, false);
                textBox.Text = textBox.Text + Environment.NewLine + string.Format("Document Caption: {0}; Handle: {1:X};", oneWord.Caption, (int)hWndWordTestingWindow);
            }
        }

        //Select which scenario you want - either Show or Activate.
        public static Scenario ActiveScenario
        {
            // A fixed value; changing it to ActivateRelatedTaskPane switches both static hooks to
            // the other branch.
            get { return Scenario.ShowRelatedTaskPane; }
        }
        #endregion

        #region Add-in and Word events
        /// <summary>
        /// Empty handlers are still subscribed in InitializeComponent, so removing one means
        /// removing its subscription there as well.
        /// </summary>
        private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
        {
        }

        private void OBDELIXEvents_TaskPaneBeforeShow(object Sender, ObroVik.MSO.OBDELIXTaskPaneShowEventArgs e)
        {
        }

        private void WordAppEvents_ProtectedViewWindowOpen(object sender, object e)
        {
        }

        /// <summary>
        /// Sets RegisterForAllUsers to false when the add-in initializes, after InitializeComponent
        /// has set it to true.
        /// </summary>
        private void addinModule_Addin_Initialize_Event(object sender, EventArgs e)
        {
            tracks(ResourceHelper.Initialize);
            RegisterForAllUsers = false;
        }

        private void addinModule_OBDELIXEvents_AddinStartupComplete(object sender, EventArgs e)
        {
            tracks(ResourceHelper.CompleteStartup);
            // This message goes to the shared ServiceHelper logger, which does not depend on
            // useLog or on the local log file.
            ServiceHelper.Logger.LogStatus(EmbeddedStrings.GetString(-1637669221));
        }

        private void AddinModule_OnTaskPaneBeforeCreate(object sender, OBDELIXTaskPaneCreateEventArgs e)
        {
            // Like the ribbon trace below, this is written only when the local log file existed at
            // construction.
            tracks(EmbeddedStrings.GetString(-1637678103));
        }

        private void AddinModule_OnTaskPaneAfterCreate(object sender, OBDELIXTaskPane.OBDELIXCustomTaskPaneInstance instance, object control)
        {
        }

        private void AddinModule_OnRibbonBeforeCreate(object sender, string ribbonId)
        {
            tracks(EmbeddedStrings.GetString(-1637678092));
        }

        private void addinModule_OBDELIXEvents_DocumentOpen(object sender, object e)
        {
        }

        private void addinModule_AddinInitialize_OBDELIXHostActiveObject_NewDocument(object sender, object e)
        {
        }

        private void addinModule_OBDELIXBeforeTaskPaneInstanceCreate(object sender, OBDELIXBeforeTaskPaneInstanceCreateEventArgs e)
        {
        }
        #endregion

        #region keyboard shortcuts
        /// <summary>
        /// F6 without Ctrl or Shift toggles keyboard mode, but only while a pane instance is
        /// visible. While the mode is on, other keys are forwarded to the pane. F6 with Ctrl or
        /// Shift takes the outer branch, so it is neither forwarded nor marked handled.
        /// </summary>
        private void OBDELIXEvents_KeyDown(object sender, ObroVik.MSO.OBDELIXKeyDownEventArgs e)
        {
            if (e.VirtualKey == (int)System.Windows.Forms.Keys.F6)
            {
                if (!e.Ctrl && !e.Shift)
                {
                    //only starts perfectit if there is a task pane from the same document displayed
                    if (PerfectItTaskPaneItem.CurrentTaskPaneInstance != null)
                    {
                        // If the pane is hidden or absent, F6 is left unhandled and Word receives
                        // it as usual.
                        if (PerfectItTaskPaneItem.CurrentTaskPaneInstance.Visible == true)
                        {
                            //turn on/off clicking
                            if (OkToStart == false) OkToStart = true;
                            else OkToStart = false;
                            // Sends the new mode to the pane right away, so the pane's display
                            // matches the flag.
                            HideClicking();

                            // Marking the key handled keeps Word from also acting on this F6.
                            e.Handled = true;
                        }
                    }
                }
            }

            //while virtual clicking is on...
            else if (OkToStart == true)
            {
                // Escape always leaves keyboard mode, whatever the pane would do with it.
                if (e.VirtualKey == (int)System.Windows.Forms.Keys.Escape)
                {
                    OkToStart = false;
                    HideClicking();
                }
                else
                {
                    //if the task pane does not take the key, virtual clicking is turned off
                    bool test = PivateKeyDownMessage(sender, e);
                    if (test == false)
                    {
                        OkToStart = false;
                        HideClicking();
                    }
                }
                // Every key that arrives while the mode is on is consumed, including the Escape or
                // unused key that just turned the mode off.
                e.Handled = true;
            }
        }

        //for when virtual clicking is on
        private bool PivateKeyDownMessage(object sender, ObroVik.MSO.OBDELIXKeyDownEventArgs e)
        {
            // Returns true when no pane instance exists, so the mode stays on; false when the pane
            // is hidden; otherwise whatever the pane's KeyDownMessage returns.
            bool test = true;
            if (PerfectItTaskPaneItem.CurrentTaskPaneInstance != null)
            {
                if (PerfectItTaskPaneItem.CurrentTaskPaneInstance.Visible == true)
                {
                    PerfectItTaskPane mypane = (PerfectItTaskPane)PerfectItTaskPaneItem.CurrentTaskPaneInstance;
                    // The assignment to test has no effect on the result, since the value is
                    // returned directly.
                    return test = mypane.KeyDownMessage(sender, e);
                }
                else
                {
                    return test = false;
                }
            }
            return test;
        }

        //show or hide virtual clicking
        private void HideClicking()
        {
            // When no pane instance exists, nothing is sent, although OkToStart has already
            // changed in the caller.
            if (PerfectItTaskPaneItem.CurrentTaskPaneInstance != null)
            {
                PerfectItTaskPane mypane = (PerfectItTaskPane)PerfectItTaskPaneItem.CurrentTaskPaneInstance;
                mypane.SetKeyboardMode(OkToStart);
            }
        }

        //pass the changes-only mode to the task pane
        private void SetChangesOnly()
        {
            // Like HideClicking, this does nothing when no pane instance exists;
            // StartPerfectItButton calls it only after a pane has been shown.
            if (PerfectItTaskPaneItem.CurrentTaskPaneInstance != null)
            {
                PerfectItTaskPane mypane = (PerfectItTaskPane)PerfectItTaskPaneItem.CurrentTaskPaneInstance;
                mypane.SetChangesOnlyMode(ChangesOnly);
            }
        }

        #endregion

        #region Operation - Open Taskpane (control taskpane and run tests)
        //open PerfectIt task pane
        private void RibbonCallPerfectIt_OnClick(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            // Ribbon buttons use this signature, command bar and menu buttons use the
            // single-argument one below, and the public variant is for other callers; all three
            // run the same start-up.
            StartPerfectIt();
        }
        //open perfectit
        private void RibbonCallPerfectIt_OnClick_1(object sender)
        {
            StartPerfectIt();
        }

        public void StartPerfectIt_OnClick(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            StartPerfectIt();
        }

        /// <summary>
        /// Starts PerfectIt
        /// </summary>
        public void StartPerfectIt()
        {
            // Must run first: it sets docTesting and shows the pane that the next two steps work
            // on.
            StartPerfectItButton();

            //show the task pane of the active document
            if (docTesting != null)
                ShowTaskPaneOfActiveDocument();

            // If the pane is visible, this fills the style sheet list and shows a balloon tip; if
            // it exists but is hidden, the default case in LoadTaskPane shows the instructions
            // message instead.
            LoadTaskPane(null, RibbonFunctions.TypeOfRibbonFunction.populateDropdowns, string.Empty);
        }

        //checks the Word version, saves the name of the active document and shows the task pane
        public void StartPerfectItButton()
        {
            //startup of method
            tracks(ResourceHelper.CallPerfectIt);

            //versions after Office 2016 are not supported
            bool officeVersion16AndHigher = false;
            // If reading HostMajorVersion throws, the empty catch leaves the flag false and
            // start-up goes on.
            try
            {
                //sometimes HostMajorVersion cannot be read; then startup goes on
                if (HostMajorVersion <= 16) officeVersion16AndHigher = false;
                else
                {
                    // Any major version above 16 stops start-up and sets IsBlockedFromStartingUp,
                    // so LoadTaskPane's reopen branches do not call this again until a ribbon
                    // command resets the flag.
                    MessageBox.Show(ResourceHelper.Office2016, ResourceHelper.CompatibilityError);
                    officeVersion16AndHigher = true;
                    IsBlockedFromStartingUp = true;
                }
            }
            catch { }

            // The flag's name describes the versions that passed the check, but true here means a
            // major version above 16 was found.
            if (!officeVersion16AndHigher)
            {
                //this gets the name of the document and saves it to a file in perfectit_common
                if (WordApp.Windows.Count > 0)
                {
                    try
                    {
                        // Any exception from here to the end of the outer try that is not caught
                        // by an inner block goes to the catch below, which writes the permanent
                        // log and shows a compatibility message.
                        docTesting = WordApp.ActiveDocument;

                        string LocalData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        string newPath21 = Path.Combine(LocalData, ResourceHelper.PerfectItCommon);
                        // The folder may not exist on first use, and StreamWriter does not create
                        // missing directories.
                        if (!Directory.Exists(newPath21)) Directory.CreateDirectory(newPath21);
                        string savedName = Path.Combine(newPath21, ResourceHelper.TaskPaneObjects);

                        //need this check to prevent error when no document has been opened on the toolbar
                        if (docTesting != null)
                        {
                            try
                            {
                                // StreamWriter replaces any earlier content, so the file always
                                // holds just the latest document name, which
                                // CommonProcessOBDELIXBeforeTaskPaneShow reads back.
                                using (StreamWriter outfile = new StreamWriter(savedName))
                                {
                                    outfile.Write(docTesting.Name);
                                }
                            }
                            catch (System.Runtime.InteropServices.COMException)
                            { }
                            catch (System.IO.IOException)
                            { }
                        }

                        try
                        {
                            // This inner try swallows every exception, so failures while enabling
                            // controls or showing the pane do not reach the permanent log or any
                            // message.
                            tracks(ResourceHelper.CallPerfectItAfterWork);
                            //turn on all controls
                            this.ToolbarSelectStyle.Enabled = true;
                            // The designer code leaves these controls disabled, so they become
                            // usable only after the first successful start.
                            this.ToolbarChooseSectionButton.Enabled = true;
                            this.ToolbarEditStyleSheetButton.Enabled = true;
                            this.RibbonStyleSheetDropDown.Enabled = true;
                            this.RibbonChooseSectionButton.Enabled = true;
                            this.RibbonEditStyleSheetButton.Enabled = true;

                            //open task pane
                            this.PerfectItTaskPaneItem.Enabled = true;
                            // The designer code also leaves the task pane item disabled; it is
                            // switched on just before showing the pane.
                            this.PerfectItTaskPaneItem.ShowTaskPane();

                            try
                            {
                                tracks(ResourceHelper.CalPerfecrtItAfterWorkCompleted);
                                if (this.PerfectItTaskPaneItem.CurrentTaskPaneInstance != null)
                                {
                                    // A pane that was minimized is returned to its normal size.
                                    this.PerfectItTaskPaneItem.CurrentTaskPaneInstance.RegionState = OBDELIXRegionState.Normal;

                                    //get display size
                                    int WorkingAreaHeigh = Screen.PrimaryScreen.Bounds.Height;
                                    int WorkingAreaWidth = Screen.PrimaryScreen.Bounds.Width;

                                    // The changes-only mode is pushed to the pane only when both
                                    // Settings.Default.Solriza and ChangesOnly are true.
                                    if (Settings.Default.Solriza)
                                    {
                                        if (ChangesOnly)
                                            SetChangesOnly();
                                    }
                                }
                            }
                            catch (System.ObjectDisposedException)
                            { }
                        }
                        catch (Exception) { }
                    }
                    catch (Exception exe)
                    {
                        // The permanent log is written whether or not useLog is on; if writing it
                        // fails, that error is swallowed so the user still sees the message.
                        try
                        {
                            string LocalData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                            string newPath13 = Path.Combine(LocalData, ResourceHelper.PerfectItCommon);
                            string myPermanentLoggingFile = Path.Combine(newPath13, ResourceHelper.PermanentLogFile);
                            if (!Directory.Exists(newPath13)) Directory.CreateDirectory(newPath13);
                            FileLoggerService permanentLogger = new FileLoggerService(myPermanentLoggingFile);
                            // The message and the stack trace are joined into one entry.
                            permanentLogger.LogCritical(ResourceHelper.StartupCritical, exe.Message + exe.StackTrace);
                        }
                        catch (Exception) { }

                        MessageBox.Show(ResourceHelper.DefaultCompatibilityMessage);
                    }
                }
                else
                {
                    // No Word window means no document to check, so the user is told to open one
                    // and the reopen guard is set.
                    MessageBox.Show(ResourceHelper.ActivateToolbarInWord);
                    IsBlockedFromStartingUp = true;
                }
            }
        }
        #endregion

        #region Summary of Errors and Reporting
        private void RibbonResults_OnClick(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            SummaryOfErrors(sender);
        }

        private void RibbonResults_OnClick_1(object sender)
        {
            SummaryOfErrors(sender);
        }

        private void RibbonShowResults_OnClick_1(object sender)
        {
            SummaryOfErrors(sender);
        }
        private void SummaryOfErrors(object sender)
        {
            // Resetting the guard lets a user click start PerfectIt once if the pane is closed;
            // LoadTaskPane sets the guard again before its own start so that its second call
            // cannot loop.
            IsBlockedFromStartingUp = false;
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.summaryOfErrors, string.Empty);
        }

        private void RibbonReport_OnClick_1(object sender)
        {
            CompileCommentsToolStripMenuItem(sender);
        }

        private void MenuReport_OnClick(object sender)
        {
            CompileCommentsToolStripMenuItem(sender);
        }

        private void RibbonReport_OnClick(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            CompileCommentsToolStripMenuItem(sender);
        }

        private void CompileCommentsToolStripMenuItem(object sender)
        {
            // Same guard reset as the summary command, so the report can trigger a single start
            // when the pane is closed.
            IsBlockedFromStartingUp = false;
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.compileComments, string.Empty);
        }

        private void RibbonHelp_OnClick(object sender)
        {
            TableOfAbbreviationsToolStripMenuItem(sender);
        }

        private void MenuAbbreviations_OnClick(object sender)
        {
            TableOfAbbreviationsToolStripMenuItem(sender);
        }

        private void RibbonHelp_OnClick_1(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            TableOfAbbreviationsToolStripMenuItem(sender);
        }

        private void TableOfAbbreviationsToolStripMenuItem(object sender)
        {
            // Same guard reset for the table of abbreviations.
            IsBlockedFromStartingUp = false;
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.TableOfAbbrevs, string.Empty);
        }
        #endregion

        #region Choose Tests On Ribbon
        private void RibbonTestWorkArea_OnClick_1(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            ChooseTestsOnRibbon(sender);
        }

        private void RibbonTestWorkArea_OnClick(object sender)
        {
            ChooseTestsOnRibbon(sender);
        }

        private void RibbonChooseTests_OnClick(object sender)
        {
            ChooseTestsOnRibbon(sender);
        }

        /// <summary>
        /// No guard reset is needed here, because the chooseTests reopen branch runs its dialog
        /// directly and never calls StartPerfectIt.
        /// </summary>
        private void ChooseTestsOnRibbon(object sender)
        {
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.chooseTests, string.Empty);
        }

        #endregion

        #region StyleSheet- Open And Modify it
        private void RibbonManageStyleSheet_OnClick(object sender)
        {
            ManageStyleSheetOnRibbon(sender);
        }

        private void RibbonManageStyleSheet2_OnClick(object sender)
        {
            ManageStyleSheetOnRibbon(sender);
        }

        private void RibbonManageStyleSheet_OnClick_1(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            ManageStyleSheetOnRibbon(sender);
        }

        private void ManageStyleSheetOnRibbon(object sender)
        {
            IsBlockedFromStartingUp = false;
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.openStyleSheetManager, string.Empty);
        }

        #region StyleSheetManager
        //this drops the list of style sheets and sets the new style sheet
        private void SelectStyle_OnAction(object sender)
        {
            // The command bar drop-down's current text is passed as the style sheet name.
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.selectDropdown, ToolbarSelectStyle.Text);
        }

        //sets the style sheet chosen in the ribbon drop-down
        private void RibbonSelectStyle_OnAction(object sender, ObroVik.MSO.IRibbonControl control, string selectedId, int selectedIndex)
        {
            // selectedIndex indexes the drop-down's Items; the chosen item's caption is passed on
            // as the style sheet name.
            OBDELIXRibbonItem selectedItem = RibbonStyleSheetDropDown.Items[selectedIndex].AsRibbonItem;
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.selectDropdown, selectedItem.Caption);
        }

        private void RibbonEditSheet_OnClick(object sender)
        {
            RibbonEditStyleSheetOnRibbon(sender);
        }

        private void RibbonEditSheet_OnClick_1(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            RibbonEditStyleSheetOnRibbon(sender);
        }
        private void RibbonEditStyleSheetOnRibbon(object sender)
        {
            // Edit style sheet and choose section have no reopen branch: with the pane closed, the
            // default case shows the instructions message only if a hidden instance exists, and
            // otherwise nothing happens.
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.editStyleSheet, string.Empty);
        }

        private void RibbonChooseSection_OnClick(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.chooseSection, string.Empty);
        }

        private void ToolbarChooseSection_OnClick(object sender)
        {
            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.chooseSection, string.Empty);
        }
        #endregion
        #endregion

        #region Help Files Opening
        private void RibbonGettingStarted_OnClick_1(object sender)
        {
            GettingStartedOnRibbon(sender);
        }

        private void RibbonGettingStarted_OnClick(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            GettingStartedOnRibbon(sender);
        }

        private void GettingStartedOnRibbon(object sender)
        {
            // Help commands go straight to static RibbonFunctions helpers and do not depend on the
            // task pane.
            RibbonFunctions.GettingStarted();
        }
        //Help Menu
        private void RibbonUsingPerfectIt_OnClick(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            UsingPerfectItOnRibbon(sender);
        }

        private void RibbonUsingPerfectIt_OnClick_1(object sender)
        {
            UsingPerfectItOnRibbon(sender);
        }

        private void UsingPerfectItOnRibbon(object sender)
        {
            RibbonFunctions.UsingPerfectIt();
        }

        //about
        private void RibbonAbout_OnClick(object sender, ObroVik.MSO.IRibbonControl control, bool pressed)
        {
            AboutPerfectItOnRibbon(sender);
        }

        private void RibbonAbout_OnClick_1(object sender)
        {
            AboutPerfectItOnRibbon(sender);
        }

        private void AboutPerfectItOnRibbon(object sender)
        {
            // The About dialog is given the license registration service from ServiceHelper.
            RibbonFunctions.AboutPerfectIt(ServiceHelper.LicenseRegistrationService);
        }

        //prepare to call variables from RibbonFunctions
        private void LoadTaskPane(object sender, RibbonFunctions.TypeOfRibbonFunction typeOfFunction, string value)
        {
            // reopenRequired is cleared only when a visible, usable pane instance received the
            // command; in every other case the reopen switch below runs.
            bool reopenRequired = true;
            bool displayInstructionsRequired = false;

            //RibbonFunctions CS file used to do certain things that the taskpane does
            RibbonFunctions ribbonFunctions = new RibbonFunctions();

            if (PerfectItTaskPaneItem.CurrentTaskPaneInstance != null)
            {
                // A disposed instance adds one to ErrorCounter and is skipped. Once five calls
                // have found it disposed, the counter reaches 5, which is above 4, so from then on
                // the disposed check is bypassed; nothing in this class resets the counter.
                if (!((Control)(PerfectItTaskPaneItem.CurrentTaskPaneInstance)).IsDisposed || ErrorCounter > 4)
                {
                    if (PerfectItTaskPaneItem.CurrentTaskPaneInstance.Visible == true)
                    {
                        PerfectItTaskPane mypane = (PerfectItTaskPane)PerfectItTaskPaneItem.CurrentTaskPaneInstance;

                        reopenRequired = false;
                        // Each command maps to one pane method; the handlers are called with a
                        // null EventArgs, so they must not rely on it.
                        switch (typeOfFunction)
                        {
                            case RibbonFunctions.TypeOfRibbonFunction.chooseTests:
                                mypane.ChooseTests(sender);
                                break;
                            case RibbonFunctions.TypeOfRibbonFunction.openStyleSheetManager:
                                mypane.advancedToolStripMenuItem_Click(sender, null);
                                break;
                            case RibbonFunctions.TypeOfRibbonFunction.editStyleSheet:
                                mypane.buttonChangeSettings_Click(sender, null);
                                break;
                            case RibbonFunctions.TypeOfRibbonFunction.chooseSection:
                                mypane.buttonSections_Click(sender, null);
                                break;
                            // Refills the style list and shows the balloon tip; StartPerfectIt
                            // sends this after every start.
                            case RibbonFunctions.TypeOfRibbonFunction.populateDropdowns:
                                mypane.FillListOfStyles(true);
                                mypane.LegalStyleBalloonTip();
                                break;
                            // value carries the caption or text taken from whichever drop-down
                            // raised the selection.
                            case RibbonFunctions.TypeOfRibbonFunction.selectDropdown:
                                mypane.OBDELIXDropdownStyleChanged(value);
                                break;
                            case RibbonFunctions.TypeOfRibbonFunction.summaryOfErrors:
                                mypane.reviewTextToolStripMenuItem_Click(sender, null);
                                break;
                            case RibbonFunctions.TypeOfRibbonFunction.TableOfAbbrevs:
                                mypane.tableOfAbbreviationsToolStripMenuItem_Click(sender, null);
                                break;
                            case RibbonFunctions.TypeOfRibbonFunction.compileComments:
                                mypane.compileTextInCommentsToolStripMenuItem_Click(sender, null);
                                break;
                        }
                    }
                    else
                        displayInstructionsRequired = true;
                }
                else
                    ErrorCounter++;
            }

            // Runs when no instance exists, when the instance is disposed and skipped, or when it
            // is hidden.
            if (reopenRequired)
            {
                switch (typeOfFunction)
                {
                    case RibbonFunctions.TypeOfRibbonFunction.chooseTests:
                        // With no visible pane, the choose-tests dialog runs on its own, using
                        // preferences read according to Settings.Default.Solriza; its result is
                        // ignored.
                        UserPreferences preferences = new UserPreferences();
                        preferences.Read(Settings.Default.Solriza);

                        if (RibbonFunctions.ChooseTests(ServiceHelper.Logger, ref preferences, null))
                        {
                            //nothing happens
                        }
                        break;
                    case RibbonFunctions.TypeOfRibbonFunction.openStyleSheetManager:
                        //start PerfectIt first when the task pane is closed, then open the style sheet manager
                        if (IsBlockedFromStartingUp == false)
                        {
                            // Setting the guard before StartPerfectIt limits this to one recursive
                            // call. Example: clicking Manage with the pane closed sets the flag to
                            // true, starts PerfectIt, then calls itself once; that call either
                            // reaches the now visible pane or finds the flag true and stops.
                            IsBlockedFromStartingUp = true;
                            StartPerfectIt();
                            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.openStyleSheetManager, string.Empty);
                        }
                        break;
                    case RibbonFunctions.TypeOfRibbonFunction.TableOfAbbrevs:
                        //start PerfectIt first when the task pane is closed, then open the table of abbreviations
                        if (IsBlockedFromStartingUp == false)
                        {
                            // Same single-start pattern as the style sheet manager, for the table
                            // of abbreviations.
                            IsBlockedFromStartingUp = true;
                            StartPerfectIt();
                            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.TableOfAbbrevs, string.Empty);
                        }
                        break;
                    case RibbonFunctions.TypeOfRibbonFunction.compileComments:
                        //start PerfectIt first when the task pane is closed, then open the report
                        if (IsBlockedFromStartingUp == false)
                        {
                            // Same single-start pattern, for compiling comments into a report.
                            IsBlockedFromStartingUp = true;
                            StartPerfectIt();
                            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.compileComments, string.Empty);
                        }
                        break;
                    case RibbonFunctions.TypeOfRibbonFunction.summaryOfErrors:
                        //start PerfectIt first when the task pane is closed, then open the summary of errors
                        if (IsBlockedFromStartingUp == false)
                        {
                            // Same single-start pattern, for the summary of errors.
                            IsBlockedFromStartingUp = true;
                            StartPerfectIt();
                            LoadTaskPane(sender, RibbonFunctions.TypeOfRibbonFunction.summaryOfErrors, string.Empty);
                        }
                        break;

                    default:
                        // Covers populateDropdowns, selectDropdown, editStyleSheet and
                        // chooseSection when the pane is not visible; the message appears only if
                        // a hidden instance exists.
                        if (displayInstructionsRequired)
                            MessageBox.Show(ResourceHelper.DefaultMessage);
                        break;
                }
            }
        }

        #endregion

        #region dispose
        protected override void OnHostApplicationInitialized()
        {
            // The trace is written before the base class runs its own host initialization.
            tracks(ResourceHelper.HostApplicationInitialized);
            base.OnHostApplicationInitialized();
        }

        //Dispose any managed resources previously allocated
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not on finalization;
            // the base class then does its own cleanup.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Owns every designer-created component, including image lists, task pane manager, ribbon
        /// and command bar controls, so disposing it releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Three surfaces repeat the same commands: this command bar, the PerfectItOwnRibbon tab
        /// and the PerfectItMainMenu popup. Their buttons share handlers that end in the same
        /// helper methods.
        /// </summary>
        public ObroVik.MSO.OBDELIXCommandBar PerfectIt3OwnCommandbar;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarStartButton;
        public ObroVik.MSO.OBDELIXRibbonTab PerfectItOwnRibbon;
        private ObroVik.MSO.OBDELIXRibbonGroup RibbonGroupStart;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonStartButton;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarSummaryButton;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarReportButton;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonSpareButton1;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonSpareButton2;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonSpareButton3;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarAbbreviationsButton;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarChooseTestsButton;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarManageStyleSheetsButton;
        private ObroVik.MSO.OBDELIXRibbonGroup RibbonGroupResults;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonSummaryButton;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonReportButton;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonAbbreviationsButton;
        private ObroVik.MSO.OBDELIXRibbonGroup RibbonGroupStyleSheets;
        private ObroVik.MSO.OBDELIXRibbonDropDown RibbonStyleSheetDropDown;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonEditStyleSheetButton;
        private ObroVik.MSO.OBDELIXRibbonGroup RibbonGroupHelp;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonGettingStartedButton;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonUsingPerfectItButton;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonAboutButton;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonManageStyleSheetsButton;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonChooseSectionButton;
        private ObroVik.MSO.OBDELIXRibbonGroup RibbonGroupTests;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonChooseTestsButton;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarEditStyleSheetButton;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarChooseSectionButton;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarGettingStartedButton;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarUsingPerfectItButton;
        private ObroVik.MSO.OBDELIXCommandBarButton ToolbarAboutButton;
        private ObroVik.MSO.OBDELIXCommandBarDropDownList ToolbarSelectStyle;
        private ObroVik.MSO.OBDELIXCommandBarPopup PerfectItMenuPopup;
        private ObroVik.MSO.OBDELIXCommandBarButton MenuSummaryButton;
        private ObroVik.MSO.OBDELIXCommandBarButton MenuReportButton;
        private ObroVik.MSO.OBDELIXCommandBarButton MenuAbbreviationsButton;
        private ObroVik.MSO.OBDELIXCommandBarButton MenuChooseTestsButton;
        private ObroVik.MSO.OBDELIXCommandBarButton MenuManageStyleSheetsButton;
        private ObroVik.MSO.OBDELIXCommandBarButton MenuGettingStartedButton;
        private ObroVik.MSO.OBDELIXCommandBarButton MenuUsingPerfectItButton;
        private ObroVik.MSO.OBDELIXCommandBarButton MenuAboutButton;
        /// <summary>
        /// FindTaskPane and HideTaskPanesOfOtherDocuments walk this manager's Items to reach every
        /// pane instance across documents and windows.
        /// </summary>
        private ObroVik.WD.OBDELIXWordTaskPanesManager myOBDELIXWordTaskPaneManager;
        /// <summary>
        /// The only task pane item registered with the manager; its CurrentTaskPaneInstance is the
        /// pane that keyboard mode, LoadTaskPane and start-up act on.
        /// </summary>
        private ObroVik.WD.OBDELIXWordTaskPanesCollectionItem PerfectItTaskPaneItem;
        private ObroVik.MSO.OBDELIXRibbonGroup RibbonGroupQuickStart;
        private ObroVik.MSO.OBDELIXKeyboardShortcut KeyboardShortcut;
        private ObroVik.MSO.OBDELIXMainMenu PerfectItMainMenu;
        private ObroVik.MSO.OBDELIXCommandBarButton MenuStartButton;
        private ObroVik.MSO.OBDELIXRibbonButton RibbonQuickStartButton;
        /// <summary>
        /// Command bar and menu buttons choose their icon by index into this list, from 0 for start
        /// to 10 for about.
        /// </summary>
        private System.Windows.Forms.ImageList ToolbarImages;
        private ObroVik.MSO.OBDELIXWordAppEvents WordAppEvents;
        private System.Windows.Forms.ImageList RibbonImages;

        /// <summary>
        /// Designer setup: creates every component inside the container, then sets captions, IDs,
        /// image keys and positions, with texts taken from EmbeddedStrings.GetString lookups. It
        /// subscribes the handlers above and marks the task pane item and style sheet controls as
        /// disabled until StartPerfectItButton enables them. It also sets RegisterForAllUsers to
        /// true, which the initialize handler later turns off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.ToolbarImages = new System.Windows.Forms.ImageList(this.components);
            this.myOBDELIXWordTaskPaneManager = new ObroVik.WD.OBDELIXWordTaskPanesManager(this.components);
            this.PerfectItTaskPaneItem = new ObroVik.WD.OBDELIXWordTaskPanesCollectionItem(this.components);
            this.RibbonGroupQuickStart = new ObroVik.MSO.OBDELIXRibbonGroup(this.components);
            this.RibbonQuickStartButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.KeyboardShortcut = new ObroVik.MSO.OBDELIXKeyboardShortcut(this.components);
            this.PerfectItMainMenu = new ObroVik.MSO.OBDELIXMainMenu(this.components);
            this.PerfectItMenuPopup = new ObroVik.MSO.OBDELIXCommandBarPopup(this.components);
            this.MenuStartButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.MenuSummaryButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.MenuReportButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.MenuAbbreviationsButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.MenuChooseTestsButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.MenuManageStyleSheetsButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.MenuGettingStartedButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.MenuUsingPerfectItButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.MenuAboutButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.WordAppEvents = new ObroVik.MSO.OBDELIXWordAppEvents(this.components);
            this.PerfectIt3OwnCommandbar = new ObroVik.MSO.OBDELIXCommandBar(this.components);
            this.ToolbarStartButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarSummaryButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarReportButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarAbbreviationsButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarChooseTestsButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarManageStyleSheetsButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarSelectStyle = new ObroVik.MSO.OBDELIXCommandBarDropDownList(this.components);
            this.ToolbarEditStyleSheetButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarChooseSectionButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarGettingStartedButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarUsingPerfectItButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.ToolbarAboutButton = new ObroVik.MSO.OBDELIXCommandBarButton(this.components);
            this.PerfectItOwnRibbon = new ObroVik.MSO.OBDELIXRibbonTab(this.components);
            this.RibbonGroupStart = new ObroVik.MSO.OBDELIXRibbonGroup(this.components);
            this.RibbonStartButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonGroupResults = new ObroVik.MSO.OBDELIXRibbonGroup(this.components);
            this.RibbonSummaryButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonReportButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonAbbreviationsButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonGroupTests = new ObroVik.MSO.OBDELIXRibbonGroup(this.components);
            this.RibbonChooseTestsButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonGroupStyleSheets = new ObroVik.MSO.OBDELIXRibbonGroup(this.components);
            this.RibbonManageStyleSheetsButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonStyleSheetDropDown = new ObroVik.MSO.OBDELIXRibbonDropDown(this.components);
            this.RibbonEditStyleSheetButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonChooseSectionButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonGroupHelp = new ObroVik.MSO.OBDELIXRibbonGroup(this.components);
            this.RibbonGettingStartedButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonUsingPerfectItButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonAboutButton = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonImages = new System.Windows.Forms.ImageList(this.components);
            this.RibbonSpareButton1 = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonSpareButton2 = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            this.RibbonSpareButton3 = new ObroVik.MSO.OBDELIXRibbonButton(this.components);
            //
            // ToolbarImages
            //
            this.ToolbarImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(EmbeddedStrings.GetString(-1637678167))));
            this.ToolbarImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ToolbarImages.Images.SetKeyName(0, EmbeddedStrings.GetString(-1637678258));
            this.ToolbarImages.Images.SetKeyName(1, EmbeddedStrings.GetString(-1637678234));
            this.ToolbarImages.Images.SetKeyName(2, EmbeddedStrings.GetString(-1637678332));
            this.ToolbarImages.Images.SetKeyName(3, EmbeddedStrings.GetString(-1637678297));
            this.ToolbarImages.Images.SetKeyName(4, EmbeddedStrings.GetString(-1637678397));
            this.ToolbarImages.Images.SetKeyName(5, EmbeddedStrings.GetString(-1637678361));
            this.ToolbarImages.Images.SetKeyName(6, EmbeddedStrings.GetString(-1637678459));
            this.ToolbarImages.Images.SetKeyName(7, EmbeddedStrings.GetString(-1637678402));
            this.ToolbarImages.Images.SetKeyName(8, EmbeddedStrings.GetString(-1637678498));
            this.ToolbarImages.Images.SetKeyName(9, EmbeddedStrings.GetString(-1637678466));
            this.ToolbarImages.Images.SetKeyName(10, EmbeddedStrings.GetString(-1637678562));
            //
            // myOBDELIXWordTaskPaneManager
            //
            this.myOBDELIXWordTaskPaneManager.Items.Add(this.PerfectItTaskPaneItem);
            this.myOBDELIXWordTaskPaneManager.OBDELIXBeforeTaskPaneInstanceCreate += new ObroVik.WD.OBDELIXBeforeTaskPaneInstanceCreateEventHandler(this.addinModule_OBDELIXBeforeTaskPaneInstanceCreate);
            this.myOBDELIXWordTaskPaneManager.SetOwner(this);
            //
            // PerfectItTaskPaneItem
            //
            this.PerfectItTaskPaneItem.AllowedDropPositions = ObroVik.WD.OBDELIXWordAllowedDropPositions.Top | ObroVik.WD.OBDELIXWordAllowedDropPositions.Right | ObroVik.WD.OBDELIXWordAllowedDropPositions.Bottom;
            this.PerfectItTaskPaneItem.AlwaysShowHeader = true;
            this.PerfectItTaskPaneItem.CloseButton = true;
            this.PerfectItTaskPaneItem.Enabled = false;
            this.PerfectItTaskPaneItem.IsDragDropAllowed = true;
            this.PerfectItTaskPaneItem.Position = ObroVik.WD.OBDELIXWordTaskPanePosition.Right;
            this.PerfectItTaskPaneItem.RestoreFromMinimizedState = true;
            this.PerfectItTaskPaneItem.Splitter = ObroVik.WD.OBDELIXWordSplitter.Standard;
            this.PerfectItTaskPaneItem.TaskPaneClassName = EmbeddedStrings.GetString(-1637678537);
            //
            // RibbonGroupQuickStart
            //
            this.RibbonGroupQuickStart.Caption = EmbeddedStrings.GetString(-1637678604);
            this.RibbonGroupQuickStart.Controls.Add(this.RibbonQuickStartButton);
            this.RibbonGroupQuickStart.Id = EmbeddedStrings.GetString(-1637678618);
            this.RibbonGroupQuickStart.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonGroupQuickStart.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            //
            // RibbonQuickStartButton
            //
            this.RibbonQuickStartButton.Caption = EmbeddedStrings.GetString(-1637678660);
            this.RibbonQuickStartButton.Id = EmbeddedStrings.GetString(-1637678763);
            this.RibbonQuickStartButton.ImageTransparentColor = System.Drawing.Color.Chartreuse;
            this.RibbonQuickStartButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonQuickStartButton.ShowCaption = false;
            this.RibbonQuickStartButton.Size = ObroVik.MSO.OBDELIXRibbonXControlSize.Large;
            this.RibbonQuickStartButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonCallPerfectIt_OnClick);
            //
            // PerfectItMainMenu
            //
            this.PerfectItMainMenu.CommandBarName = EmbeddedStrings.GetString(-1637678750);
            this.PerfectItMainMenu.CommandBarTag = EmbeddedStrings.GetString(-1637678829);
            this.PerfectItMainMenu.Controls.Add(this.PerfectItMenuPopup);
            this.PerfectItMainMenu.SupportedApp = ObroVik.MSO.OBDELIXOfficeHostApp.ohaWord;
            this.PerfectItMainMenu.SupportedApps = ObroVik.MSO.OBDELIXOfficeHostApp.ohaWord;
            this.PerfectItMainMenu.UpdateCounter = 10;
            //
            // PerfectItMenuPopup
            //
            this.PerfectItMenuPopup.Caption = EmbeddedStrings.GetString(-1637678812);
            this.PerfectItMenuPopup.Controls.Add(this.MenuStartButton);
            this.PerfectItMenuPopup.Controls.Add(this.MenuSummaryButton);
            this.PerfectItMenuPopup.Controls.Add(this.MenuReportButton);
            this.PerfectItMenuPopup.Controls.Add(this.MenuAbbreviationsButton);
            this.PerfectItMenuPopup.Controls.Add(this.MenuChooseTestsButton);
            this.PerfectItMenuPopup.Controls.Add(this.MenuManageStyleSheetsButton);
            this.PerfectItMenuPopup.Controls.Add(this.MenuGettingStartedButton);
            this.PerfectItMenuPopup.Controls.Add(this.MenuUsingPerfectItButton);
            this.PerfectItMenuPopup.Controls.Add(this.MenuAboutButton);
            this.PerfectItMenuPopup.ControlTag = EmbeddedStrings.GetString(-1637678890);
            this.PerfectItMenuPopup.UpdateCounter = 3;
            //
            // MenuStartButton
            //
            this.MenuStartButton.BeforeID = 1;
            this.MenuStartButton.Caption = EmbeddedStrings.GetString(-1637678853);
            this.MenuStartButton.ControlTag = EmbeddedStrings.GetString(-1637678959);
            this.MenuStartButton.Image = 0;
            this.MenuStartButton.ImageList = this.ToolbarImages;
            this.MenuStartButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuStartButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.MenuStartButton.UpdateCounter = 22;
            this.MenuStartButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonCallPerfectIt_OnClick_1);
            //
            // MenuSummaryButton
            //
            this.MenuSummaryButton.Caption = EmbeddedStrings.GetString(-1637678918);
            this.MenuSummaryButton.ControlTag = EmbeddedStrings.GetString(-1637679035);
            this.MenuSummaryButton.Image = 1;
            this.MenuSummaryButton.ImageList = this.ToolbarImages;
            this.MenuSummaryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuSummaryButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.MenuSummaryButton.UpdateCounter = 14;
            this.MenuSummaryButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonResults_OnClick_1);
            //
            // MenuReportButton
            //
            this.MenuReportButton.Caption = EmbeddedStrings.GetString(-1637678994);
            this.MenuReportButton.ControlTag = EmbeddedStrings.GetString(-1637679089);
            this.MenuReportButton.Image = 2;
            this.MenuReportButton.ImageList = this.ToolbarImages;
            this.MenuReportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuReportButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.MenuReportButton.UpdateCounter = 14;
            this.MenuReportButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.MenuReport_OnClick);
            //
            // MenuAbbreviationsButton
            //
            this.MenuAbbreviationsButton.Caption = EmbeddedStrings.GetString(-1637670960);
            this.MenuAbbreviationsButton.ControlTag = EmbeddedStrings.GetString(-1637670921);
            this.MenuAbbreviationsButton.Image = 3;
            this.MenuAbbreviationsButton.ImageList = this.ToolbarImages;
            this.MenuAbbreviationsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuAbbreviationsButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.MenuAbbreviationsButton.UpdateCounter = 13;
            this.MenuAbbreviationsButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.MenuAbbreviations_OnClick);
            //
            // MenuChooseTestsButton
            //
            this.MenuChooseTestsButton.Caption = EmbeddedStrings.GetString(-1637671016);
            this.MenuChooseTestsButton.ControlTag = EmbeddedStrings.GetString(-1637670987);
            this.MenuChooseTestsButton.Image = 4;
            this.MenuChooseTestsButton.ImageList = this.ToolbarImages;
            this.MenuChooseTestsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuChooseTestsButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.MenuChooseTestsButton.UpdateCounter = 15;
            this.MenuChooseTestsButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonChooseTests_OnClick);
            //
            // MenuManageStyleSheetsButton
            //
            this.MenuManageStyleSheetsButton.Caption = EmbeddedStrings.GetString(-1637671074);
            this.MenuManageStyleSheetsButton.ControlTag = EmbeddedStrings.GetString(-1637671094);
            this.MenuManageStyleSheetsButton.Image = 5;
            this.MenuManageStyleSheetsButton.ImageList = this.ToolbarImages;
            this.MenuManageStyleSheetsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuManageStyleSheetsButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.MenuManageStyleSheetsButton.UpdateCounter = 17;
            this.MenuManageStyleSheetsButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonManageStyleSheet2_OnClick);
            //
            // MenuGettingStartedButton
            //
            this.MenuGettingStartedButton.Caption = EmbeddedStrings.GetString(-1637671137);
            this.MenuGettingStartedButton.ControlTag = EmbeddedStrings.GetString(-1637671115);
            this.MenuGettingStartedButton.Image = 8;
            this.MenuGettingStartedButton.ImageList = this.ToolbarImages;
            this.MenuGettingStartedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuGettingStartedButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.MenuGettingStartedButton.UpdateCounter = 15;
            this.MenuGettingStartedButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonGettingStarted_OnClick_1);
            //
            // MenuUsingPerfectItButton
            //
            this.MenuUsingPerfectItButton.Caption = EmbeddedStrings.GetString(-1637671202);
            this.MenuUsingPerfectItButton.ControlTag = EmbeddedStrings.GetString(-1637671180);
            this.MenuUsingPerfectItButton.Image = 9;
            this.MenuUsingPerfectItButton.ImageList = this.ToolbarImages;
            this.MenuUsingPerfectItButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuUsingPerfectItButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.MenuUsingPerfectItButton.UpdateCounter = 16;
            this.MenuUsingPerfectItButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonUsingPerfectIt_OnClick_1);
            //
            // MenuAboutButton
            //
            this.MenuAboutButton.Caption = EmbeddedStrings.GetString(-1637671271);
            this.MenuAboutButton.ControlTag = EmbeddedStrings.GetString(-1637671283);
            this.MenuAboutButton.Image = 10;
            this.MenuAboutButton.ImageList = this.ToolbarImages;
            this.MenuAboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuAboutButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.MenuAboutButton.UpdateCounter = 15;
            this.MenuAboutButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonAbout_OnClick_1);
            //
            // WordAppEvents
            //
            this.WordAppEvents.DocumentOpen += new ObroVik.MSO.OBDELIXHostActiveObject_EventHandler(this.addinModule_OBDELIXEvents_DocumentOpen);
            this.WordAppEvents.NewDocument += new ObroVik.MSO.OBDELIXHostActiveObject_EventHandler(this.addinModule_AddinInitialize_OBDELIXHostActiveObject_NewDocument);
            this.WordAppEvents.ProtectedViewWindowOpen += new ObroVik.MSO.OBDELIXWordProtectedViewWindowOpen_EventHandler(this.WordAppEvents_ProtectedViewWindowOpen);
            //
            // PerfectIt3OwnCommandbar
            //
            this.PerfectIt3OwnCommandbar.CommandBarName = EmbeddedStrings.GetString(-1637675085);
            this.PerfectIt3OwnCommandbar.CommandBarTag = EmbeddedStrings.GetString(-1637671338);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarStartButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarSummaryButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarReportButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarAbbreviationsButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarChooseTestsButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarManageStyleSheetsButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarSelectStyle);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarEditStyleSheetButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarChooseSectionButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarGettingStartedButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarUsingPerfectItButton);
            this.PerfectIt3OwnCommandbar.Controls.Add(this.ToolbarAboutButton);
            this.PerfectIt3OwnCommandbar.SupportedApps = ObroVik.MSO.OBDELIXOfficeHostApp.ohaWord;
            this.PerfectIt3OwnCommandbar.UpdateCounter = 19;
            //
            // ToolbarStartButton
            //
            this.ToolbarStartButton.Caption = EmbeddedStrings.GetString(-1637678812);
            this.ToolbarStartButton.ControlTag = EmbeddedStrings.GetString(-1637671301);
            this.ToolbarStartButton.Image = 0;
            this.ToolbarStartButton.ImageList = this.ToolbarImages;
            this.ToolbarStartButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarStartButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarStartButton.UpdateCounter = 26;
            this.ToolbarStartButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonCallPerfectIt_OnClick_1);
            //
            // ToolbarSummaryButton
            //
            this.ToolbarSummaryButton.Caption = EmbeddedStrings.GetString(-1637671412);
            this.ToolbarSummaryButton.ControlTag = EmbeddedStrings.GetString(-1637671388);
            this.ToolbarSummaryButton.Image = 1;
            this.ToolbarSummaryButton.ImageList = this.ToolbarImages;
            this.ToolbarSummaryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarSummaryButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarSummaryButton.UpdateCounter = 24;
            this.ToolbarSummaryButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonShowResults_OnClick_1);
            //
            // ToolbarReportButton
            //
            this.ToolbarReportButton.Caption = EmbeddedStrings.GetString(-1637671479);
            this.ToolbarReportButton.ControlTag = EmbeddedStrings.GetString(-1637671450);
            this.ToolbarReportButton.Image = 2;
            this.ToolbarReportButton.ImageList = this.ToolbarImages;
            this.ToolbarReportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarReportButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarReportButton.UpdateCounter = 23;
            this.ToolbarReportButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonReport_OnClick_1);
            //
            // ToolbarAbbreviationsButton
            //
            this.ToolbarAbbreviationsButton.Caption = EmbeddedStrings.GetString(-1637670960);
            this.ToolbarAbbreviationsButton.ControlTag = EmbeddedStrings.GetString(-1637671541);
            this.ToolbarAbbreviationsButton.Image = 3;
            this.ToolbarAbbreviationsButton.ImageList = this.ToolbarImages;
            this.ToolbarAbbreviationsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarAbbreviationsButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarAbbreviationsButton.UpdateCounter = 16;
            this.ToolbarAbbreviationsButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonHelp_OnClick);
            //
            // ToolbarChooseTestsButton
            //
            this.ToolbarChooseTestsButton.Caption = EmbeddedStrings.GetString(-1637671016);
            this.ToolbarChooseTestsButton.ControlTag = EmbeddedStrings.GetString(-1637671588);
            this.ToolbarChooseTestsButton.Image = 4;
            this.ToolbarChooseTestsButton.ImageList = this.ToolbarImages;
            this.ToolbarChooseTestsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarChooseTestsButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarChooseTestsButton.UpdateCounter = 15;
            this.ToolbarChooseTestsButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonTestWorkArea_OnClick);
            //
            // ToolbarManageStyleSheetsButton
            //
            this.ToolbarManageStyleSheetsButton.Caption = EmbeddedStrings.GetString(-1637671074);
            this.ToolbarManageStyleSheetsButton.ControlTag = EmbeddedStrings.GetString(-1637671583);
            this.ToolbarManageStyleSheetsButton.Image = 5;
            this.ToolbarManageStyleSheetsButton.ImageList = this.ToolbarImages;
            this.ToolbarManageStyleSheetsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarManageStyleSheetsButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarManageStyleSheetsButton.UpdateCounter = 17;
            this.ToolbarManageStyleSheetsButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonManageStyleSheet_OnClick);
            //
            // ToolbarSelectStyle
            //
            this.ToolbarSelectStyle.Caption = EmbeddedStrings.GetString(-1637671670);
            this.ToolbarSelectStyle.ControlTag = EmbeddedStrings.GetString(-1637671642);
            this.ToolbarSelectStyle.Enabled = false;
            this.ToolbarSelectStyle.UpdateCounter = 10;
            this.ToolbarSelectStyle.Change += new ObroVik.MSO.OBDELIXChange_EventHandler(this.SelectStyle_OnAction);
            //
            // ToolbarEditStyleSheetButton
            //
            this.ToolbarEditStyleSheetButton.Caption = EmbeddedStrings.GetString(-1637671733);
            this.ToolbarEditStyleSheetButton.ControlTag = EmbeddedStrings.GetString(-1637671710);
            this.ToolbarEditStyleSheetButton.Enabled = false;
            this.ToolbarEditStyleSheetButton.Image = 6;
            this.ToolbarEditStyleSheetButton.ImageList = this.ToolbarImages;
            this.ToolbarEditStyleSheetButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarEditStyleSheetButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarEditStyleSheetButton.UpdateCounter = 15;
            this.ToolbarEditStyleSheetButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonEditSheet_OnClick);
            //
            // ToolbarChooseSectionButton
            //
            this.ToolbarChooseSectionButton.Caption = EmbeddedStrings.GetString(-1637671753);
            this.ToolbarChooseSectionButton.ControlTag = EmbeddedStrings.GetString(-1637671764);
            this.ToolbarChooseSectionButton.Enabled = false;
            this.ToolbarChooseSectionButton.Image = 7;
            this.ToolbarChooseSectionButton.ImageList = this.ToolbarImages;
            this.ToolbarChooseSectionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarChooseSectionButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarChooseSectionButton.UpdateCounter = 17;
            this.ToolbarChooseSectionButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.ToolbarChooseSection_OnClick);
            //
            // ToolbarGettingStartedButton
            //
            this.ToolbarGettingStartedButton.Caption = EmbeddedStrings.GetString(-1637671137);
            this.ToolbarGettingStartedButton.ControlTag = EmbeddedStrings.GetString(-1637671823);
            this.ToolbarGettingStartedButton.Image = 8;
            this.ToolbarGettingStartedButton.ImageList = this.ToolbarImages;
            this.ToolbarGettingStartedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarGettingStartedButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarGettingStartedButton.UpdateCounter = 15;
            this.ToolbarGettingStartedButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonGettingStarted_OnClick_1);
            //
            // ToolbarUsingPerfectItButton
            //
            this.ToolbarUsingPerfectItButton.Caption = EmbeddedStrings.GetString(-1637671202);
            this.ToolbarUsingPerfectItButton.ControlTag = EmbeddedStrings.GetString(-1637671910);
            this.ToolbarUsingPerfectItButton.Image = 9;
            this.ToolbarUsingPerfectItButton.ImageList = this.ToolbarImages;
            this.ToolbarUsingPerfectItButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarUsingPerfectItButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarUsingPerfectItButton.UpdateCounter = 16;
            this.ToolbarUsingPerfectItButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonUsingPerfectIt_OnClick_1);
            //
            // ToolbarAboutButton
            //
            this.ToolbarAboutButton.Caption = EmbeddedStrings.GetString(-1637675500);
            this.ToolbarAboutButton.ControlTag = EmbeddedStrings.GetString(-1637671889);
            this.ToolbarAboutButton.Image = 10;
            this.ToolbarAboutButton.ImageList = this.ToolbarImages;
            this.ToolbarAboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarAboutButton.Style = ObroVik.MSO.OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            this.ToolbarAboutButton.UpdateCounter = 15;
            this.ToolbarAboutButton.Click += new ObroVik.MSO.OBDELIXClick_EventHandler(this.RibbonAbout_OnClick_1);
            //
            // PerfectItOwnRibbon
            //
            this.PerfectItOwnRibbon.Caption = EmbeddedStrings.GetString(-1637678812);
            this.PerfectItOwnRibbon.Controls.Add(this.RibbonGroupStart);
            this.PerfectItOwnRibbon.Controls.Add(this.RibbonGroupResults);
            this.PerfectItOwnRibbon.Controls.Add(this.RibbonGroupTests);
            this.PerfectItOwnRibbon.Controls.Add(this.RibbonGroupStyleSheets);
            this.PerfectItOwnRibbon.Controls.Add(this.RibbonGroupHelp);
            this.PerfectItOwnRibbon.Id = EmbeddedStrings.GetString(-1637671952);
            this.PerfectItOwnRibbon.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            //
            // RibbonGroupStart
            //
            this.RibbonGroupStart.Caption = EmbeddedStrings.GetString(-1637672052);
            this.RibbonGroupStart.Controls.Add(this.RibbonStartButton);
            this.RibbonGroupStart.Id = EmbeddedStrings.GetString(-1637672008);
            this.RibbonGroupStart.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonGroupStart.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            //
            // RibbonStartButton
            //
            this.RibbonStartButton.Caption = EmbeddedStrings.GetString(-1637678660);
            this.RibbonStartButton.Id = EmbeddedStrings.GetString(-1637672074);
            this.RibbonStartButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonStartButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonStartButton.ShowCaption = false;
            this.RibbonStartButton.Size = ObroVik.MSO.OBDELIXRibbonXControlSize.Large;
            this.RibbonStartButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonCallPerfectIt_OnClick);
            //
            // RibbonGroupResults
            //
            this.RibbonGroupResults.Caption = EmbeddedStrings.GetString(-1637672177);
            this.RibbonGroupResults.Controls.Add(this.RibbonSummaryButton);
            this.RibbonGroupResults.Controls.Add(this.RibbonReportButton);
            this.RibbonGroupResults.Controls.Add(this.RibbonAbbreviationsButton);
            this.RibbonGroupResults.Id = EmbeddedStrings.GetString(-1637672131);
            this.RibbonGroupResults.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonGroupResults.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            //
            // RibbonSummaryButton
            //
            this.RibbonSummaryButton.Caption = EmbeddedStrings.GetString(-1637678918);
            this.RibbonSummaryButton.Id = EmbeddedStrings.GetString(-1637672245);
            this.RibbonSummaryButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonSummaryButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonSummaryButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonResults_OnClick);
            //
            // RibbonReportButton
            //
            this.RibbonReportButton.Caption = EmbeddedStrings.GetString(-1637678994);
            this.RibbonReportButton.Id = EmbeddedStrings.GetString(-1637672320);
            this.RibbonReportButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonReportButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonReportButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonReport_OnClick);
            //
            // RibbonAbbreviationsButton
            //
            this.RibbonAbbreviationsButton.Caption = EmbeddedStrings.GetString(-1637670960);
            this.RibbonAbbreviationsButton.Id = EmbeddedStrings.GetString(-1637672359);
            this.RibbonAbbreviationsButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonAbbreviationsButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonAbbreviationsButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonHelp_OnClick_1);
            //
            // RibbonGroupTests
            //
            this.RibbonGroupTests.Caption = EmbeddedStrings.GetString(-1637672426);
            this.RibbonGroupTests.Controls.Add(this.RibbonChooseTestsButton);
            this.RibbonGroupTests.Id = EmbeddedStrings.GetString(-1637672422);
            this.RibbonGroupTests.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonGroupTests.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            //
            // RibbonChooseTestsButton
            //
            this.RibbonChooseTestsButton.Caption = EmbeddedStrings.GetString(-1637671016);
            this.RibbonChooseTestsButton.Id = EmbeddedStrings.GetString(-1637672496);
            this.RibbonChooseTestsButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonChooseTestsButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonChooseTestsButton.Size = ObroVik.MSO.OBDELIXRibbonXControlSize.Large;
            this.RibbonChooseTestsButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonTestWorkArea_OnClick_1);
            //
            // RibbonGroupStyleSheets
            //
            this.RibbonGroupStyleSheets.Caption = EmbeddedStrings.GetString(-1637672471);
            this.RibbonGroupStyleSheets.Controls.Add(this.RibbonManageStyleSheetsButton);
            this.RibbonGroupStyleSheets.Controls.Add(this.RibbonStyleSheetDropDown);
            this.RibbonGroupStyleSheets.Controls.Add(this.RibbonEditStyleSheetButton);
            this.RibbonGroupStyleSheets.Controls.Add(this.RibbonChooseSectionButton);
            this.RibbonGroupStyleSheets.Id = EmbeddedStrings.GetString(-1637672550);
            this.RibbonGroupStyleSheets.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonGroupStyleSheets.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            //
            // RibbonManageStyleSheetsButton
            //
            this.RibbonManageStyleSheetsButton.Caption = EmbeddedStrings.GetString(-1637671074);
            this.RibbonManageStyleSheetsButton.Id = EmbeddedStrings.GetString(-1637672624);
            this.RibbonManageStyleSheetsButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonManageStyleSheetsButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonManageStyleSheetsButton.Size = ObroVik.MSO.OBDELIXRibbonXControlSize.Large;
            this.RibbonManageStyleSheetsButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonManageStyleSheet_OnClick_1);
            //
            // RibbonStyleSheetDropDown
            //
            this.RibbonStyleSheetDropDown.Caption = EmbeddedStrings.GetString(-1637671670);
            this.RibbonStyleSheetDropDown.Enabled = false;
            this.RibbonStyleSheetDropDown.Id = EmbeddedStrings.GetString(-1637672599);
            this.RibbonStyleSheetDropDown.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonStyleSheetDropDown.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonStyleSheetDropDown.SelectedItemId = EmbeddedStrings.GetString(-1637672672);
            this.RibbonStyleSheetDropDown.SizeString = EmbeddedStrings.GetString(-1637672664);
            this.RibbonStyleSheetDropDown.OnAction += new ObroVik.MSO.OBDELIXRibbonOnActionSelected_EventHandler(this.RibbonSelectStyle_OnAction);
            //
            // RibbonEditStyleSheetButton
            //
            this.RibbonEditStyleSheetButton.Caption = EmbeddedStrings.GetString(-1637671733);
            this.RibbonEditStyleSheetButton.Enabled = false;
            this.RibbonEditStyleSheetButton.Id = EmbeddedStrings.GetString(-1637672759);
            this.RibbonEditStyleSheetButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonEditStyleSheetButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonEditStyleSheetButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonEditSheet_OnClick_1);
            //
            // RibbonChooseSectionButton
            //
            this.RibbonChooseSectionButton.Caption = EmbeddedStrings.GetString(-1637671753);
            this.RibbonChooseSectionButton.Enabled = false;
            this.RibbonChooseSectionButton.Id = EmbeddedStrings.GetString(-1637672826);
            this.RibbonChooseSectionButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonChooseSectionButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonChooseSectionButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonChooseSection_OnClick);
            //
            // RibbonGroupHelp
            //
            this.RibbonGroupHelp.Caption = EmbeddedStrings.GetString(-1637672865);
            this.RibbonGroupHelp.Controls.Add(this.RibbonGettingStartedButton);
            this.RibbonGroupHelp.Controls.Add(this.RibbonUsingPerfectItButton);
            this.RibbonGroupHelp.Controls.Add(this.RibbonAboutButton);
            this.RibbonGroupHelp.Id = EmbeddedStrings.GetString(-1637672896);
            this.RibbonGroupHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonGroupHelp.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            //
            // RibbonGettingStartedButton
            //
            this.RibbonGettingStartedButton.Caption = EmbeddedStrings.GetString(-1637671137);
            this.RibbonGettingStartedButton.Id = EmbeddedStrings.GetString(-1637672930);
            this.RibbonGettingStartedButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonGettingStartedButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonGettingStartedButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonGettingStarted_OnClick);
            //
            // RibbonUsingPerfectItButton
            //
            this.RibbonUsingPerfectItButton.Caption = EmbeddedStrings.GetString(-1637671202);
            this.RibbonUsingPerfectItButton.Id = EmbeddedStrings.GetString(-1637673001);
            this.RibbonUsingPerfectItButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonUsingPerfectItButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonUsingPerfectItButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonUsingPerfectIt_OnClick);
            //
            // RibbonAboutButton
            //
            this.RibbonAboutButton.Caption = EmbeddedStrings.GetString(-1637671271);
            this.RibbonAboutButton.Id = EmbeddedStrings.GetString(-1637672980);
            this.RibbonAboutButton.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.RibbonAboutButton.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrWordDocument;
            this.RibbonAboutButton.OnClick += new ObroVik.MSO.OBDELIXRibbonOnAction_EventHandler(this.RibbonAbout_OnClick);
            //
            // RibbonImages
            //
            this.RibbonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(EmbeddedStrings.GetString(-1637673051))));
            this.RibbonImages.TransparentColor = System.Drawing.Color.Transparent;
            this.RibbonImages.Images.SetKeyName(0, EmbeddedStrings.GetString(-1637673125));
            this.RibbonImages.Images.SetKeyName(1, EmbeddedStrings.GetString(-1637673097));
            this.RibbonImages.Images.SetKeyName(2, EmbeddedStrings.GetString(-1637673109));
            this.RibbonImages.Images.SetKeyName(3, EmbeddedStrings.GetString(-1637673203));
            this.RibbonImages.Images.SetKeyName(4, EmbeddedStrings.GetString(-1637673183));
            this.RibbonImages.Images.SetKeyName(5, EmbeddedStrings.GetString(-1637673253));
            this.RibbonImages.Images.SetKeyName(6, EmbeddedStrings.GetString(-1637673232));
            this.RibbonImages.Images.SetKeyName(7, EmbeddedStrings.GetString(-1637673321));
            this.RibbonImages.Images.SetKeyName(8, EmbeddedStrings.GetString(-1637673329));
            this.RibbonImages.Images.SetKeyName(9, EmbeddedStrings.GetString(-1637673309));
            this.RibbonImages.Images.SetKeyName(10, EmbeddedStrings.GetString(-1637673380));
            //
            // RibbonSpareButton1
            //
            this.RibbonSpareButton1.Id = EmbeddedStrings.GetString(-1637673348);
            this.RibbonSpareButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
            //
            // RibbonSpareButton2
            //
            this.RibbonSpareButton2.Id = EmbeddedStrings.GetString(-1637673419);
            this.RibbonSpareButton2.ImageTransparentColor = System.Drawing.Color.Transparent;
            //
            // RibbonSpareButton3
            //
            this.RibbonSpareButton3.Id = EmbeddedStrings.GetString(-1637673534);
            this.RibbonSpareButton3.ImageTransparentColor = System.Drawing.Color.Transparent;
            //
            // AddinModule
            //
            this.AddinName = EmbeddedStrings.GetString(-1637678812);
            this.HandleShortcuts = true;
            this.RegisterForAllUsers = true;
            this.SupportedApps = ObroVik.MSO.OBDELIXOfficeHostApp.ohaWord;
            this.AddinInitialize += new ObroVik.MSO.OBDELIXEvents_EventHandler(this.addinModule_Addin_Initialize_Event);
            this.AddinStartupComplete += new ObroVik.MSO.OBDELIXEvents_EventHandler(this.addinModule_OBDELIXEvents_AddinStartupComplete);
            this.AddinBeginShutdown += new ObroVik.MSO.OBDELIXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);
            this.OnKeyDown += new ObroVik.MSO.OBDELIXKeyDown_EventHandler(this.OBDELIXEvents_KeyDown);
            this.OnTaskPaneBeforeCreate += new ObroVik.MSO.OBDELIXTaskPaneBeforeCreate_EventHandler(this.AddinModule_OnTaskPaneBeforeCreate);
            this.OnTaskPaneAfterCreate += new ObroVik.MSO.OBDELIXTaskPaneAfterCreate_EventHandler(this.AddinModule_OnTaskPaneAfterCreate);
            this.OnTaskPaneBeforeShow += new ObroVik.MSO.OBDELIXTaskPaneBeforeShow_EventHandler(this.OBDELIXEvents_TaskPaneBeforeShow);
            this.OnRibbonBeforeCreate += new ObroVik.MSO.OBDELIXRibbonBeforeCreate_EventHandler(this.AddinModule_OnRibbonBeforeCreate);
        }
        #endregion
    }
}
