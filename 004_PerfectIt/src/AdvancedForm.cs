using System;
using System.Text;
using System.Windows.Forms;
using TorvoTor.PerfectIt.Styles;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.PerfectIt.Core.Configuration;

namespace IxvoTro
{
    /// <summary>
    ///  Open the 'Style sheet evaluation' form allowing for behaviours to be specified for the selected style sheet, and to select the style sheet to use.
    /// </summary>
    public partial class AdvancedForm : Form
	{
        /// <summary>
        /// logger object
        /// </summary>
        readonly ILoggerService Logger;

        /// <summary>
        /// Current default style sheet used
        /// </summary>
        public string strDefaultStyle;
        
        /// <summary>
        /// current setting of read only for the currently selected style sheet
        /// </summary>
        public bool readOnly;

        /// <summary>
        /// The user preferences
        /// </summary>
        private UserPreferences oUserPrefs;

        /// <summary>
        /// is the currently selected style sheet actually an added one? i.e, does it exist in the list of style sheets in the database?
        /// </summary>
        private bool blnAdded = false;
        
        /// <summary>
        /// application name
        /// </summary>
        private string strProgramName;

        /// <summary>
        /// is it a search or a replace
        /// </summary>
        private int intChooseFunction = 0;

        /// <summary>
        /// is there an error needing application exit
        /// </summary>
        bool blnError = false;

        #region Class Methods
        /// <summary>
        /// Constructor for the form
        /// </summary>
        /// <param name="objStyles">styles utility object</param>
        /// <param name="logger">Logger object</param>
        /// <param name="defaultStyle">Default style needs to be evaluated - for error reporting</param>
        /// <param name="oPrefs">The user preferences object</param>
        /// <param name="strProgramName">The program name</param>
        /// <param name="chooseFunction">The search/replace function identifier</param>
        public AdvancedForm(TorvoTor.PerfectIt.Styles.Definitions objStyles, ILoggerService logger, string defaultStyle , UserPreferences oPrefs, string strProgramName, int chooseFunction)
		{
            InitializeComponent();
            this.strProgramName = strProgramName;
            oStyles = objStyles;
            oUserPrefs = oPrefs;
            Logger = logger;
            intChooseFunction = chooseFunction;
            Cursor.Current = Cursors.WaitCursor;
            strDefaultStyle = defaultStyle;
            GetStyleDetails();
            if (blnAdded == true)
                cmbStyleSheets.Text = oStyles.CurrentStyle;
            else
            {
                cmbStyleSheets.Text = "(Default)";
                oStyles.CurrentStyle = "(Default)";
            }
            // customised build: show the program name and hide the help button
            if (IxvoTro.Properties.Settings.Default.Solriza)
            {
                lblStyleSheetEditor.Text = lblStyleSheetEditor.Text.Replace(EmbeddedStrings.GetString(-1637675085), this.strProgramName);
                cmdHelp.Visible = false;
            }

            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Work out the list of style sheets available, prompt only to select/Read only for added ones
        /// </summary>
        void GetStyleDetails()
        {
            try
            {
                cmbStyleSheets.Items.Clear();
                string[] strTables = new string[] { };
                strTables = oStyles.GetTables(string.Empty,string.Empty);
                if (oStyles.HitError == false)
                {
                    // add all the items
                    for (int i = 0; i <= strTables.GetUpperBound(0); i++)
                    {
                        if (string.IsNullOrEmpty(strTables[i]) == false)
                        {
                            cmbStyleSheets.Items.Add(strTables[i]);
                            if (strTables[i] == oStyles.CurrentStyle)
                                blnAdded = true;
                        }
                    }
                }
                else
                {
                    // hit an error we need to quit
                    HitError = true;
                    this.Close();
                }
            }
            catch (Exception q)
            {
                Cursor.Current = Cursors.Default;
                HitError = true;
                Logger.LogDebug(q);
                Close();
                return;
            }
        }
        /// <summary>
        /// Provide common styles sheet utilities functions
        /// </summary>
        public TorvoTor.PerfectIt.Styles.Definitions oStyles { get; set; }

        /// <summary>
        /// Were there any errors that need exiting the app
        /// </summary>
        public bool HitError
        {
            get { return blnError; }
            set { blnError = value; }
        }

        /// <summary>
        /// Stop the form from being resized from its border
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            //Trick to remove nchittest on border so the form can't be resized
            //but the window isn't affected and the text is displayed.
            if (m.Msg == 0x84)
            {
                int value = m.Result.ToInt32();
                if (value >= 10 && value <= 17)
                    m.Result = new IntPtr(18);
            }
        }

        /// <summary>
        /// User has selected a different style sheet, load it and check whether it's read only
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmbStyleSheets_SelectedIndexChanged(object e, System.EventArgs m)
        {
            oStyles.CurrentStyle = cmbStyleSheets.Text;
            oStyles.CheckIfReadOnly();
            readOnly = oStyles.readOnly;
        }

        /// <summary>
        /// Close down the form
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmdClose_Click(object e, System.EventArgs m)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Load up the style sheet utility
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmdStyleSheet_Click(object e, System.EventArgs m)
        {
            TorvoTor.PerfectIt.Core.Test o = new TorvoTor.PerfectIt.Core.Test(Logger, default(TestTypes), default(TestRunTypes), string.Empty);
            o.editMode = 0;

            try
            {
                using (IxvoTro.StyleSheetEditor StyleSheetEditor = new StyleSheetEditor(o, oStyles,Logger,readOnly, strProgramName))
                {
                    if (StyleSheetEditor.ShowDialog(WinAPI.GetOwnerWindow()) == DialogResult.OK)
                    {
                    }
                    HitError = StyleSheetEditor.HitError;
                }
            }
            catch (Exception q)
            {
                Logger.LogDebug(q);
                HitError = true;
                Close();
            }

        }

        /// <summary>
        /// Display a message box with various options
        /// </summary>
        /// <param name="strMessageBoxText">message box contents</param>
        /// <param name="strMessageBoxTitle">message box title</param>
        /// <param name="blnCancel">whether to show cancel button</param>
        /// <returns>yes/no/other</returns>
        DialogResult ShowMyMessageBox(string strMessageBoxText, string strMessageBoxTitle, bool blnCancel)
        {
            Msgbox o = new Msgbox(strMessageBoxText, strMessageBoxTitle, blnCancel);
            o.StartPosition = FormStartPosition.CenterParent;
            o.ShowDialog();
            return o.DialogResult;
        }


        /// <summary>
        /// User has chosen to add a new values from a style sheet file - load in and use form to set name
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmdAddStyleSheet_Click(object e, System.EventArgs m)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Style and format control file (*" + TorvoTor.PerfectIt.Styles.Definitions.strOLD_PERFECTIT_BASELINE_EXTN + ";*" + TorvoTor.PerfectIt.Styles.Definitions.strPERFECTIT_BASELINE_EXTN + ")|*" + TorvoTor.PerfectIt.Styles.Definitions.strOLD_PERFECTIT_BASELINE_EXTN + ";*" + TorvoTor.PerfectIt.Styles.Definitions.strPERFECTIT_BASELINE_EXTN + "|All files (*.*)|*.*";
            openFileDialog1.Title = "Load a style sheet (or PerfectIt 2 baseline) file";
            string strFile = string.Empty;
            string strFileName = string.Empty;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                strFile = openFileDialog1.FileName;
            }
            if (string.IsNullOrEmpty(strFile) == false)
            {
                int intLastBackslash = strFile.LastIndexOf("\\") + 1;
                strFileName = strFile.Substring(intLastBackslash, strFile.Length - intLastBackslash);
                strFileName = strFileName.Replace(TorvoTor.PerfectIt.Styles.Definitions.strOLD_PERFECTIT_BASELINE_EXTN, string.Empty);
                strFileName = strFileName.Replace(TorvoTor.PerfectIt.Core.Configuration.AppSettings.strDOT_XML, string.Empty);
                strFileName = strFileName.Replace(TorvoTor.PerfectIt.Styles.Definitions.strPERFECTIT_WORDBASELINE_EXTN, string.Empty);
                strFileName = strFileName.Replace(TorvoTor.PerfectIt.Styles.Definitions.strPERFECTIT_BASELINE_EXTN, string.Empty);
                try
                {
                    string[] strTables = new string[] { };
                    strTables = oStyles.GetTables(string.Empty, string.Empty);
                    for (int i = 0; i <= strTables.GetUpperBound(0); i++)
                    {
                        if (strTables[i] == strFileName)
                        {
                            strFileName = strFileName + "+";
                            break;
                        }
                    }// for i
                    using (InputBox o = new InputBox("Name of style sheet to create:", strFileName))
                    {
                        o.StartPosition = FormStartPosition.CenterParent;
                        bool blnAdd = true;
                        strFileName = "";
                        if (o.ShowDialog(this) == DialogResult.OK)
                        {
                            strFileName = o.TextInputted;
                        }
                        if (string.IsNullOrEmpty(strFileName) == false)
                        {
                            // check it's not already there, cannot overwrite or create a duplicate
                            for (int i = 0; i <= strTables.GetUpperBound(0); i++)
                            {
                                if (strTables[i] == strFileName)
                                {
                                    blnAdd = false;
                                    break;
                                }
                            }
                            if (blnAdd == true)
                            {
                                // check the file has the right xml strings in it
                                string strXMLString = string.Empty;
                                if (System.IO.File.Exists(strFile) == true)
                                {
                                    System.IO.StreamReader oRead = new System.IO.StreamReader(strFile, System.Text.Encoding.GetEncoding(1252));
                                    strXMLString = oRead.ReadToEnd();
                                    oRead.Close();
                                }
                                if (strXMLString.IndexOf(AppSettings.strROOTSTART) > -1)
                                {
                                    // appear to be a v2 or v3 style sheet, load it
                                    oStyles.Combine(true, strFileName, strFile);
                                    if (oStyles.HitError == false)
                                    {
                                        GetStyleDetails();
                                        // set it to display
                                        cmbStyleSheets.Text = strFileName;
                                        // set combo
                                        oStyles.CurrentStyle = strFileName;
                                        // run the readonly sub
                                        oStyles.CheckIfReadOnly();

                                        // get the global variable
                                        readOnly = oStyles.readOnly;
                                    }
                                    else
                                    {
                                        // hit an error we need to quit
                                        HitError = true;
                                        this.Close();
                                    }

                                }
                                else
                                {
                                    // check for style sheet V1
                                    string strVersion = string.Empty;
                                    string strParentDoc = string.Empty;
                                    bool blnOldV3Baseline = oStyles.blnVerifyPerfectItOldFile(strXMLString, ref strParentDoc, ref strVersion);
                                    if (blnOldV3Baseline == true)
                                    {
                                        oStyles.UpgradeVersionOneStyle(strFileName, true, string.Empty);
                                        if (oStyles.HitError == false)
                                        {
                                            GetStyleDetails();
                                            // set it to display
                                            cmbStyleSheets.Text = strFileName;
                                            // set combo
                                            oStyles.CurrentStyle = strFileName;
                                        }
                                        else
                                        {
                                            // hit an error we need to quit
                                            HitError = true;
                                            this.Close();
                                        }
                                    }
                                    else
                                        ShowMyMessageBox("The style sheet file does not appear to be a PerfectIt style sheet, it cannot be imported.", "Import style sheet file", false);
                                }// can't load this file, it's not a styles file for perfectit
                            }// end block adding 
                            else
                                ShowMyMessageBox("The style name already exists in the evaluation templates. Either delete the existing style sheet first, or give the new style a different name.", "Import style sheet file", false);
                        }// end if string.isnotorempty(strFile)
                    }// end using() user enters style sheet name
                }
                catch (Exception q)
                {
                    HitError = true;
                    Logger.LogDebug(q);
                    Close();
                }
            }// end if not ok (didn't cancel) 
        }

        /// <summary>
        /// Export the current style sheet to a file
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmdExport_Click(object e, System.EventArgs m)
        {
            // which file format to export in
            bool blnOtherFormat = false;
            bool blnProceed = true;
            DialogResult result = ShowMyMessageBox(EmbeddedStrings.GetString(-1637673924), EmbeddedStrings.GetString(-1637673995), true);
            if (result == DialogResult.No)
                blnOtherFormat = true;
            else if (result == DialogResult.Cancel)
                blnProceed = false;
            if (blnProceed == true)
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = EmbeddedStrings.GetString(-1637674010);
                saveFileDialog1.Title = EmbeddedStrings.GetString(-1637674112);
                saveFileDialog1.FileName = oStyles.CurrentStyle + TorvoTor.PerfectIt.Styles.Definitions.strOLD_PERFECTIT_BASELINE_EXTN;
                string strFile = string.Empty;
                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    strFile = saveFileDialog1.FileName;
                }
                if (string.IsNullOrEmpty(strFile) == false)
                {
                    try
                    {
                        oStyles.CurrentStyle = cmbStyleSheets.Text;
                        oStyles.Export(oStyles.CurrentStyle, strFile, blnOtherFormat, string.Empty);
                        if (oStyles.HitError == true)
                        {
                            // hit an error we need to quit
                            HitError = true;
                            this.Close();
                        }
                    }
                    catch (Exception q)
                    {
                        HitError = true;
                        Logger.LogDebug(q);
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Merge the values from a style sheet file into the current style sheet
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmdCombine_Click(object e, System.EventArgs m)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = EmbeddedStrings.GetString(-1637674010);
            openFileDialog1.Title = "Load a style sheet (or PerfectIt 2 baseline) file";
            string strFile = string.Empty;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                strFile = openFileDialog1.FileName;
            }
            if (string.IsNullOrEmpty(strFile) == false)
            {
                // check the file has the right xml strings in it
                string strXMLString = string.Empty;
                if (System.IO.File.Exists(strFile) == true)
                {
                    try
                    {
                        using (System.IO.StreamReader oRead = new System.IO.StreamReader(strFile, System.Text.Encoding.GetEncoding(1252)))
                        {
                            strXMLString = oRead.ReadToEnd();
                            oRead.Close();
                        }
                    }
                    catch (Exception q)
                    {
                        HitError = true;
                        Logger.LogDebug(q);
                        Close();
                        return;
                    }
                }
                if (strXMLString.IndexOf(AppSettings.strROOTSTART) > -1)
                {
                    bool blnProceed = false;
                    oStyles.CurrentStyle = cmbStyleSheets.Text;
                    // work out the file name without its folder and extension
                    string strShortName = strFile;
                    int intLastBackslash = strFile.LastIndexOf("\\");
                    if (intLastBackslash > -1)
                        strShortName = strFile.Substring(intLastBackslash + 1, strFile.Length - intLastBackslash - 1);
                    int intLastDot = strShortName.LastIndexOf(EmbeddedStrings.GetString(-1637675063));
                    if (intLastDot > 0)
                        strShortName = strShortName.Substring(0, intLastDot);
                    // the file must not be the current style sheet itself
                    if (strXMLString.IndexOf(EmbeddedStrings.GetString(-1637674310) + oStyles.CurrentStyle + AppSettings.strROOTSTART) == -1)
                    {
                        using (ConfirmBox o = new ConfirmBox(false, EmbeddedStrings.GetString(-1637674334) + strShortName + EmbeddedStrings.GetString(-1637674423) + oStyles.CurrentStyle + EmbeddedStrings.GetString(-1637674388), true, EmbeddedStrings.GetString(-1637674552), false, EmbeddedStrings.GetString(-1637674526), string.Empty))
                        {
                            o.StartPosition = FormStartPosition.CenterParent;
                            if (o.ShowDialog(this) == DialogResult.OK)
                                blnProceed = true;
                        }
                        if (blnProceed == true)
                        {
                            try
                            {
                                if (oStyles.Combine(false, oStyles.CurrentStyle, strFile))
                                {
                                    if (oStyles.HitError == true)
                                    {
                                        // hit an error we need to quit
                                        HitError = true;
                                        this.Close();
                                    }
                                }
                                else
                                    ShowMyMessageBox(EmbeddedStrings.GetString(-1637674594), "Import style sheet file", false);
                            }
                            catch (Exception q)
                            {
                                HitError = true;
                                Logger.LogDebug(q);
                                Close();
                            }
                        }
                    }
                    else
                        System.Windows.Forms.MessageBox.Show(EmbeddedStrings.GetString(-1637674649));
                }
                else
                    System.Windows.Forms.MessageBox.Show(EmbeddedStrings.GetString(-1637674815));
            }
        }

        /// <summary>
        /// Delete the current database
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmdDelete_Click(object e, System.EventArgs m)
        {
            oStyles.CurrentStyle = cmbStyleSheets.Text;
            if (oStyles.CurrentStyle != "(Default)")
            {
                bool blnProceed = false;
                using (ConfirmBox o = new ConfirmBox(false, "Delete the style sheet '" + oStyles.CurrentStyle + "' from both this template and your global settings?", true, string.Empty, false, "Yes", "No"))
                {
                    o.StartPosition = FormStartPosition.CenterParent;
                    if (o.ShowDialog(this) == DialogResult.OK)
                        blnProceed = true;
                }
                if (blnProceed == true)
                {
                    try
                    {
                        // drop it
                        oStyles.DatabaseDo(TorvoTor.PerfectIt.Styles.Definitions.DataBaseAction.Drop, oStyles.CurrentStyle,string.Empty);
                        if (oStyles.HitError == false)
                        {
                            string strOldCurrent = oStyles.CurrentStyle;
                            oStyles.CurrentStyle = "(Default)";
                            GetStyleDetails();
                            cmbStyleSheets.Text = oStyles.CurrentStyle;
                            // if it's the global one, set it to default
                            if (oUserPrefs.CurrentStyle == strOldCurrent)
                                oUserPrefs.CurrentStyle = oStyles.CurrentStyle;
                        }
                        else
                        {
                            // hit an error we need to quit
                            HitError = true;
                            this.Close();
                        }
                    }
                    catch (Exception q)
                    {
                        HitError = true;
                        Logger.LogDebug(q);
                        Close();
                    }
                }
            }
            else
                System.Windows.Forms.MessageBox.Show("You cannot delete the '(Default)' style sheet, it is the base of all style sheets.");
        }

        /// <summary>
        /// Create a new style sheet
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmdNew_Click(object e, System.EventArgs m)
        {
            bool blnProceed = false;
            // the new style sheet name
            string strStyleSheetName;
            // ask for name of new style sheet
            using (InputBox o = new InputBox("Name of style sheet to create:", string.Empty))
            {
                o.StartPosition = FormStartPosition.CenterParent;
                if (o.ShowDialog(this) == DialogResult.OK)
                {
                    strStyleSheetName = o.TextInputted;
                    blnProceed = true;
                }
                else
                {
                    strStyleSheetName = string.Empty;
                    blnProceed = false;
                }
            }
            // did we proceed to ask for a name
            if (blnProceed == true)
            {
                // make sure they've filled it in
                if (string.IsNullOrEmpty(strStyleSheetName) == false)
                {
                    // create an upper case version for checking existing names
                    string strEntered = strStyleSheetName.ToUpper();
                    // does the name already exist
                    bool blnAdd = false;
                    // also check there's no existing name in the list!
                    for (int i = 0; i < cmbStyleSheets.Items.Count; i++)
                    {
                        // check each name for a match
                        string strItem = cmbStyleSheets.Items[i].ToString();
                        strItem = strItem.ToUpper();
                        if (strEntered == strItem)
                            blnAdd = true;// a match means the name is already taken
                    }
                    // if it doesn't already exist
                    if (blnAdd == false)
                    {
                        try
                        {
                            // create the new stylesheet
                            oStyles.DatabaseDo(TorvoTor.PerfectIt.Styles.Definitions.DataBaseAction.Create, strStyleSheetName,string.Empty);
                            if (oStyles.HitError == false)
                            {
                                GetStyleDetails();
                                oStyles.CurrentStyle = strStyleSheetName;
                                cmbStyleSheets.Text = oStyles.CurrentStyle;
                                readOnly = false;
                            }
                            else
                            {
                                // hit an error we need to quit
                                HitError = true;
                                this.Close();
                            }
                        }
                        catch (Exception q)
                        {
                            HitError = true;
                            Logger.LogDebug(q);
                            Close();
                        }
                    }
                    else
                        System.Windows.Forms.MessageBox.Show("Style sheet name already exists - choose a different name");
                }
            }
        }

        /// <summary>
        /// Show the options for text sections to exclude
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmdOptions_Click(object e, System.EventArgs m)
        {
            try
            {
                bool blnReadOnly = false;
                // copy location of db in case something wrong
                oUserPrefs.DoWeCopyDB(Logger, ref blnReadOnly);
                if (blnReadOnly == true)
                {
                    // copy the style sheet mdb into our own temp one
                    Logger.LogInfo("copying global styles db to local space for PerfectIt options");
                    oStyles = new Definitions(Logger);
                    oStyles.CheckDatabases = true;
                    oStyles.AutoUpgradeStyles();
                    // get a new list of styles to check for this style sheet, just in case it's not there
                    string[] strTables = new string[] { };
                    strTables = oStyles.GetTables(string.Empty,string.Empty);
                    bool blnSSFound = false;
                    for (int i = 0; i <= strTables.GetUpperBound(0); i++)
                    {
                        if (strTables[i] == AppSettings.strDEFAULT_STYLESHEET_NAME)
                            blnSSFound = true;
                    }
                    if (blnSSFound == false)
                        oStyles.DatabaseDo(TorvoTor.PerfectIt.Styles.Definitions.DataBaseAction.Create, "(Default)",string.Empty);

                }

                oStyles.GetTextSections();
                // excluded text sections
                using (TextToExclude textToExclude = new TextToExclude(oStyles, Logger, intChooseFunction))
                {
                    if (textToExclude.ShowDialog() == DialogResult.OK)
                    {
                        oStyles = textToExclude.oStyles;
                    }
                    HitError = textToExclude.HitError;
                }
            }
            catch (Exception q)
            {
                Logger.LogDebug(q);
                HitError = true;
                Close();
            }
        }

        /// <summary>
        /// Show the help topic for this screen
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmdHelp_Click(object e, System.EventArgs m)
        {
            // get directory of this application
            try
            {
                string apppath = System.IO.Path.GetDirectoryName(System.Uri.UnescapeDataString(new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Path));
                string strPath = System.IO.Path.Combine(apppath, AppSettings.strWORDHARNESSHELP);
                System.Windows.Forms.Help.ShowHelp(this, strPath, HelpNavigator.TopicId, EmbeddedStrings.GetString(-1637674904));
            }
            catch (Exception q)
            {
                HitError = true;
                Logger.LogDebug(q);
                Close();
            }
        }

		#endregion
    }
}
