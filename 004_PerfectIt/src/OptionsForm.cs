/*
 * Shows a tabbed options dialog that loads a UserPreferences object into check boxes, radio
 * buttons and a tree of tests, and writes the user's choices back into that same object. The
 * constructor assigns each available test number (1 to 57) to a category, builds one tree node per
 * category with its tests as children, then ticks the tests the preferences mark as selected. Test
 * names act as the link between tree nodes and test numbers, so the constructor, the hover handler
 * and the save handler all look tests up by display name. SelectAll and UpdateButtonState keep the
 * show/hide button text in step with the tree's check marks.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TorvoTor;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Preferences;

using IBApp = IxvoTro.Properties.Settings;
using Resources = IxvoTro.Properties.Resources;

namespace IxvoTro
{
    public class OptionsForm : Form
    {
        /// <summary>
        /// Passed to every Test built by the hover handler, so it must be set before the tree can
        /// raise hover events.
        /// </summary>
        private readonly ILoggerService Logger;

        /// <summary>
        /// The save handler in InitializeComponent writes the dialog's choices into this same
        /// object and then calls Write on it.
        /// </summary>
        public UserPreferences oPreferences;

        /// <summary>
        /// Indexed by test number, 1 to 57. The value is a category number from 1 to 9. Zero means
        /// the test is unavailable or not in the switch, and it gets no tree node.
        /// </summary>
        public int[] arrTestCategories;
        public bool notFirstClick = false;
        /// <summary>
        /// Indexed by test number. Tree nodes carry these strings as their text, so a node is
        /// mapped back to its number by comparing strings.
        /// </summary>
        private string[] arrTestNames;
        /// <summary>
        /// Indexed by test number by the hover handler, which shows entry i for test i.
        /// </summary>
        private string[] arrTestDescriptions;
        public bool[] arrTestsSelected;

        /// <summary>
        /// Kept so the hover handler can rebuild the default info text when the pointer is not over
        /// a known test.
        /// </summary>
        private string strThisProgram = string.Empty;
        private TabControl tbcOptions;
        private TabPage tabPageTests;
        private TabPage tabPagePreferences;
        private Label lblJumpToEditLocation;
        private RadioButton radioButtonForceRevisionsOn;
        private RadioButton radioButtonRevsCurr;
        private RadioButton radioButtonRevsOff;
        private Label lblRevisionsModePanel;
        private Label lblBackgroundChecking;
        private CheckBox chkRevisionsModeWarning;
        private CheckBox chkBalloons;
        private Label lblBalloons;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;
        private TabPage tabPage1;
        private TabPage tabPageTestInfo;
        private ExTreeView treeTestsMain;
        private GroupBox grpTestInfo;
        private Label lblTestInfo;
        private Button btnShowHide;
        private Label lblFastMode;
        private RadioButton radioButtonFastMode;
        private RadioButton radioButtonSlowMode;
        private Label lblRefreshMode;
        private Label lblRefreshMode2;
        private GroupBox groupBoxJumpOptions;
        private CheckBox chkJumpLocation;
        private CheckBox chkJumpError;
        private Label lblNavigationInfo;
        private GroupBox groupBoxMessagesAndHelp;
        private System.ComponentModel.IContainer components = null;

        public OptionsForm(ILoggerService logger, UserPreferences oPrefs, string strProgName)
        {
            // Controls must exist before the preference values below are copied into them.
            InitializeComponent();

            oPreferences = oPrefs;
            Logger = logger;

            chkBalloons.Checked = oPrefs.BalloonHelp;
            chkRevisionsModeWarning.Checked = oPrefs.RevisionsModeWarning;
            chkJumpError.Checked = oPrefs.JumpError;
            chkJumpLocation.Checked = oPrefs.JumpLocation;

            // If RevMode matches none of the three values, the designer default
            // (radioButtonRevsOff checked) stays in effect.
            if (oPrefs.RevMode == UserPreferences.RevisionsMode.ForceOn)
                radioButtonForceRevisionsOn.Checked = true;
            else if (oPrefs.RevMode == UserPreferences.RevisionsMode.Off)
                radioButtonRevsOff.Checked = true;
            else if (oPrefs.RevMode == UserPreferences.RevisionsMode.Current)
                radioButtonRevsCurr.Checked = true;

            if (oPrefs.FastMode == true)
                radioButtonFastMode.Checked = true;
            else
                radioButtonSlowMode.Checked = true;

            // In that mode every occurrence of Resources.iePerfectIt in these labels is replaced
            // by the name that PerfectItName returns.
            string strSolriza = ProgramProperties.PerfectItName(IBApp.Default.Solriza);
            // Modify the text for solriza
            if (IBApp.Default.Solriza == true)
            {
                lblBalloons.Text = lblBalloons.Text.Replace($"{Resources.iePerfectIt}", strSolriza);
                lblRevisionsModePanel.Text = lblRevisionsModePanel.Text.Replace($"{Resources.iePerfectIt}", strSolriza);
                lblJumpToEditLocation.Text = lblJumpToEditLocation.Text.Replace($"{Resources.iePerfectIt}", strSolriza);
                lblRefreshMode2.Text = lblRefreshMode2.Text.Replace($"{Resources.iePerfectIt}", strSolriza);
                lblRefreshMode.Text = lblRefreshMode.Text.Replace($"{Resources.iePerfectIt}", strSolriza);
                btnHelp.Visible = false; // Hide help button
            }
            else
            {
                // Tabs are added in the order test info, tests, preferences, tabPage1, so index 3
                // removes tabPage1, which holds the refresh mode radio buttons. FastMode is still
                // saved from those hidden radio buttons.
                tbcOptions.TabPages.RemoveAt(3);
            }

            string strThing = strProgName;
            strThisProgram = strProgName;
            // We need to substitute program name in the test information label
            lblTestInfo.Text = Resources.TestInfoIntro + " " + strThing + " " + Resources.TestInfoSub;

            // Set up test names and descriptions
            arrTestCategories = new int[58];
            // Index 0 is never filled. The tree loop runs from 1 to 9, so all nine named
            // categories get a node.
            string[] arrTestCategoryNames = new string[10];
            arrTestCategoryNames[1] = Resources.TestCategoryNameTypographic;
            arrTestCategoryNames[2] = Resources.TestCategoryNameInternalInconsistencyGeneric;
            arrTestCategoryNames[3] = Resources.TestCategoryNameStyleCrossReferencingOmissions;
            arrTestCategoryNames[5] = Resources.TestCategoryNameSpelling;
            arrTestCategoryNames[4] = Resources.TestCategoryNameNameRelated;
            arrTestCategoryNames[6] = Resources.TestCategoryNameInternalInconsistencyStructure;
            arrTestCategoryNames[7] = Resources.TestCategoryNameAbbreviations;
            arrTestCategoryNames[8] = Resources.TestCategoryNameFormattingClean;
            arrTestCategoryNames[9] = Resources.TestCategoryNameRevisionReport;

            // Set up all Tests array
            arrTestNames = new string[58];
            TestsAvailable objListTestsAvailable = new TestsAvailable();
            // Indexed by test number like the other arrays, so it must hold at least 58 entries.
            bool[] arrListTestsAvailable = objListTestsAvailable.arrTestsAvailable(IBApp.Default.Solriza);
            for (int i = 1; i <= 57; i++)
            {
                Test objIETest = new Test(logger, (TestTypes)i, TestRunTypes.Select, string.Empty);
                arrTestNames[i] = objIETest.TestType.DisplayName;
                bool blnThisTestAvailable = arrListTestsAvailable[i];
                if (blnThisTestAvailable == true)
                {
                    // A test's place within its category comes from its number, not from the order
                    // of the cases. For example, case 6 is listed after 12, but test 6 is visited
                    // first in the loop, so it appears above tests 7, 8 and 12 in category 2. Test
                    // 19 goes to category 1, and 14 goes to category 4.
                    switch (i)
                    {
                        case 1:
                            arrTestCategories[i] = 1;
                            break; //Typographical
                        case 2:
                            arrTestCategories[i] = 1;
                            break;
                        case 3:
                            arrTestCategories[i] = 1;
                            break;
                        case 4:
                            arrTestCategories[i] = 1;
                            break;

                        case 7:
                            arrTestCategories[i] = 2;
                            break; //Internal Inconsistency/Generic
                        case 8:
                            arrTestCategories[i] = 2;
                            break;
                        case 12:
                            arrTestCategories[i] = 2;
                            break;
                        case 6:
                            arrTestCategories[i] = 2;
                            break;
                        case 9:
                            arrTestCategories[i] = 2;
                            break;
                        case 13:
                            arrTestCategories[i] = 2;
                            break;
                        case 16:
                            arrTestCategories[i] = 2;
                            break;
                        case 17:
                            arrTestCategories[i] = 2;
                            break;
                        case 18:
                            arrTestCategories[i] = 2;
                            break;

                        case 19:
                            arrTestCategories[i] = 1;
                            break;

                        case 20:
                            arrTestCategories[i] = 4;
                            break; //Name related.
                        case 39:
                            arrTestCategories[i] = 4;
                            break;
                        case 41:
                            arrTestCategories[i] = 4;
                            break;
                        case 42:
                            arrTestCategories[i] = 4;
                            break;
                        case 14:
                            arrTestCategories[i] = 4;
                            break;

                        case 21:
                            arrTestCategories[i] = 3;
                            break;
                        case 23:
                            arrTestCategories[i] = 3;
                            break;
                        case 25:
                            arrTestCategories[i] = 3;
                            break;
                        case 27:
                            arrTestCategories[i] = 3;
                            break;
                        case 29:
                            arrTestCategories[i] = 3;
                            break;
                        case 31:
                            arrTestCategories[i] = 3;
                            break;
                        case 33:
                            arrTestCategories[i] = 3;
                            break;

                        case 35:
                            arrTestCategories[i] = 5;
                            break; //Spelling
                        case 36:
                            arrTestCategories[i] = 5;
                            break;

                        case 44:
                            arrTestCategories[i] = 6;
                            break; //Internal Inconsistency/Structure
                        case 45:
                            arrTestCategories[i] = 6;
                            break;
                        case 46:
                            arrTestCategories[i] = 6;
                            break;
                        case 47:
                            arrTestCategories[i] = 6;
                            break;

                        case 48:
                            arrTestCategories[i] = 7;
                            break; //Abbreviations
                        case 49:
                            arrTestCategories[i] = 7;
                            break;
                        case 50:
                            arrTestCategories[i] = 7;
                            break;
                        case 51:
                            arrTestCategories[i] = 7;
                            break;
                        case 52:
                            arrTestCategories[i] = 7;
                            break;

                        case 54:
                            arrTestCategories[i] = 8;
                            break; //Formatting/Clean
                        case 37:
                        case 38:
                            arrTestCategories[i] = 8;
                            break;
                        case 57:
                            arrTestCategories[i] = 9;
                            break; //Revision report.
                    }
                }
            }

            Test objIEGroupTest = new Test(logger, TestTypes.AbbreviationsGroup, TestRunTypes.Select, string.Empty);
            // One call returns the descriptions for all tests, indexed by test number.
            arrTestDescriptions = objIEGroupTest.TestDescriptionsForSelector(false);

            // Define the Tree View stucture for the tests.
            TreeView objTreeTests = treeTestsMain;
            objTreeTests.BeginUpdate();

            for (int i = 1; i <= 9; i++)
            {
                if (!string.IsNullOrEmpty(arrTestCategoryNames[i]))
                {
                    // Two passes are needed because the child array must be sized before it is
                    // filled. For example, if only tests 35 and 36 are available, category 5 gets
                    // a two-element array with them in that order. A category with no tests still
                    // gets an empty parent node.
                    int iIECount = 0;
                    for (int j = 1; j <= 57; j++)
                    {
                        if (arrTestCategories[j] == i)
                        {
                            iIECount++;
                        }
                    }

                    TreeNode[] objTreeSubNodes = new TreeNode[iIECount];
                    iIECount = 0;
                    for (int j = 1; j <= 57; j++)
                    {
                        if (arrTestCategories[j] == i)
                        {
                            objTreeSubNodes[iIECount] = new TreeNode(arrTestNames[j]);
                            iIECount++;
                        }
                    }

                    TreeNode objTreeMainNode = new TreeNode(arrTestCategoryNames[i], objTreeSubNodes);
                    objTreeTests.Nodes.Add(objTreeMainNode);
                }
            }

            objTreeTests.Refresh();
            objTreeTests.EndUpdate();

            // Populate all Tests selected flag array.
            oPreferences = oPrefs;
            // Runs after the controls were set from oPrefs at the top of the constructor, so those
            // controls keep the values from before this read. Only TestsSelected is taken from the
            // reloaded data.
            oPreferences.Read(false);
            arrTestsSelected = oPreferences.TestsSelected;

            // Set the check marks in 'treeTests'
            foreach (TreeNode objMain in objTreeTests.Nodes)
            {
                foreach (TreeNode objSub in objMain.Nodes)
                {
                    string strIETestName = objSub.Text;
                    if (!string.IsNullOrEmpty(strIETestName))
                    {
                        // Every index with the same display name is checked, so a node is ticked
                        // if any test sharing its name is selected. TestsSelected must have an
                        // entry at each index up to 57.
                        for (int i = 1; i <= 57; i++)
                        {
                            if (strIETestName == arrTestNames[i])
                            {
                                if (arrTestsSelected[i] == true)
                                    objSub.Checked = true;
                            }
                        }
                    }
                }
            }

            // Sets the show/hide button text for the initial check marks.
            UpdateButtonState();
            FormSizeDisplayFix();
        }

        // Prevents resizing the window from its borders and corners
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Hit-test codes 10 to 17 are the window's left, right, top and bottom edges and its
            // four corners. For example, HTBOTTOMRIGHT (17) becomes HTBORDER (18), so the cursor
            // shows no resize arrow and dragging does nothing.
            if (m.Msg == 0x84) // WM_NCHITTEST
            {
                int iResult = m.Result.ToInt32();
                if ((iResult >= 10) && (iResult <= 17))
                    m.Result = (IntPtr)18; // Treat sizing edges as a plain border
            }
        }

        private void FormSizeDisplayFix()
        {
            // In High DPI maximise text height otherwise unsightly clipping
            int iDPI = Utils.DPI;
            // Only above the 96 DPI baseline. At 96 DPI the tree keeps its default item height.
            if (iDPI > 96)
                treeTestsMain.ItemHeight = Utils.ScaleInt(16);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // CodeBase is a file URI, so it is parsed and unescaped to get a file path, and
                // the help file is looked for beside the running assembly.
                string strLoadDirectory = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
                string strHelpFileName = Path.Combine(strLoadDirectory, Resources.HelpFileName);
                // Any failure here, such as a missing help file, is swallowed and nothing is
                // shown.
                Help.ShowHelp(this, strHelpFileName, HelpNavigator.TopicId, "TipsPanel");
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void Options_Load(object sender, EventArgs e) { }

        private void updateButtonState_Change(object sender, EventArgs e)
        {
            UpdateButtonState();
        }

        private void UpdateButtonState()
        {
            // Update the Button based on the tree state
            bool blnAllSectionsSelected = AreAllSectionsSelected();
            // Picks btnShowHideHide when every test is ticked and btnShowHideShow otherwise, so
            // the button names the action SelectAll will take next.
            btnShowHide.Text = blnAllSectionsSelected ? Resources.btnShowHideHide : Resources.btnShowHideShow;
        }

        private bool AreAllSectionsSelected()
        {
            // Only child (test) nodes are checked; category check boxes are ignored. An empty tree
            // counts as all selected. The break leaves only the inner loop, but the result is
            // already false by then.
            bool blnAllSectionsSelected = true;

            foreach (TreeNode objMain in treeTestsMain.Nodes)
            {
                foreach (TreeNode objSub in objMain.Nodes)
                {
                    if (!objSub.Checked)
                    {
                        blnAllSectionsSelected = false;
                        break;
                    }
                }
            }

            return blnAllSectionsSelected;
        }

        private void SelectAll(object sender, EventArgs e)
        {
            // Toggles the whole tree. If every test is ticked, all are cleared; otherwise all
            // tests and category nodes are ticked, including ones that were ticked already.
            bool blnAllSectionsSelected = AreAllSectionsSelected();

            foreach (TreeNode objMain in treeTestsMain.Nodes)
            {
                foreach (TreeNode objSub in objMain.Nodes)
                {
                    objSub.Checked = !blnAllSectionsSelected;
                }

                objMain.Checked = !blnAllSectionsSelected;
            }

            UpdateButtonState();
        }

        private void Options_TreeTests_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) { }

        // Dispose - Clean up any resource being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four tab pages in the order that the constructor's RemoveAt(3) depends on,
        /// and wires the handlers. btnOK closes without saving. btnCancel copies the radio buttons
        /// and check boxes into oPreferences and builds a fresh 58-entry selection array, treating
        /// a node as selected when it is Checked or its StateImageIndex is 1. It then sets the
        /// first matching test number, calls Write, returns DialogResult.OK and closes. Tests
        /// without a tree node are saved as unselected. The hover handler searches the node's
        /// ToString text for each non-empty display name, because an empty name would match any
        /// node. It shows the first match's description, or the default info text if nothing
        /// matches.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            tbcOptions = new TabControl();
            tabPageTestInfo = new TabPage();
            grpTestInfo = new GroupBox();
            btnShowHide = new Button();
            lblTestInfo = new Label();
            tabPageTests = new TabPage();
            chkRevisionsModeWarning = new CheckBox();
            lblBalloons = new Label();
            radioButtonForceRevisionsOn = new RadioButton();
            radioButtonRevsCurr = new RadioButton();
            radioButtonRevsOff = new RadioButton();
            lblRevisionsModePanel = new Label();
            lblBackgroundChecking = new Label();
            tabPagePreferences = new TabPage();
            groupBoxJumpOptions = new GroupBox();
            chkJumpError = new CheckBox();
            chkJumpLocation = new CheckBox();
            lblNavigationInfo = new Label();
            groupBoxMessagesAndHelp = new GroupBox();
            chkBalloons = new CheckBox();
            lblJumpToEditLocation = new Label();
            tabPage1 = new TabPage();
            lblFastMode = new Label();
            radioButtonFastMode = new RadioButton();
            radioButtonSlowMode = new RadioButton();
            lblRefreshMode2 = new Label();
            lblRefreshMode = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            btnHelp = new Button();
            treeTestsMain = new ExTreeView();
            tbcOptions.SuspendLayout();
            tabPageTestInfo.SuspendLayout();
            grpTestInfo.SuspendLayout();
            tabPageTests.SuspendLayout();
            tabPagePreferences.SuspendLayout();
            groupBoxJumpOptions.SuspendLayout();
            groupBoxMessagesAndHelp.SuspendLayout();
            tabPage1.SuspendLayout();
            SuspendLayout();
            // 
            // TabControlOptions
            // 
            tbcOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbcOptions.Controls.Add(tabPageTestInfo);
            tbcOptions.Controls.Add(tabPageTests);
            tbcOptions.Controls.Add(tabPagePreferences);
            tbcOptions.Controls.Add(tabPage1);
            tbcOptions.Location = new Point(10, 10);
            tbcOptions.Margin = new Padding(2);
            tbcOptions.Name = "tbcOptions";
            tbcOptions.SelectedIndex = 0;
            tbcOptions.Size = new Size(307, 326);
            tbcOptions.TabIndex = 0;
            // 
            // tabPageTestInfo
            // 
            tabPageTestInfo.Controls.Add(grpTestInfo);
            tabPageTestInfo.Controls.Add(treeTestsMain);
            tabPageTestInfo.Location = new Point(4, 22);
            tabPageTestInfo.Margin = new Padding(2);
            tabPageTestInfo.Name = "tabPageTestInfo";
            tabPageTestInfo.Size = new Size(299, 300);
            tabPageTestInfo.TabIndex = 0;
            tabPageTestInfo.Text = Resources.TestsOptionsTab;
            tabPageTestInfo.UseVisualStyleBackColor = true;
            // 
            // grpTestInfo
            // 
            grpTestInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            grpTestInfo.Controls.Add(btnShowHide);
            grpTestInfo.Controls.Add(lblTestInfo);
            grpTestInfo.Location = new Point(6, 232);
            grpTestInfo.Margin = new Padding(2);
            grpTestInfo.Name = "grpTestInfo";
            grpTestInfo.Padding = new Padding(2);
            grpTestInfo.Size = new Size(286, 59);
            grpTestInfo.TabIndex = 5;
            grpTestInfo.TabStop = false;
            grpTestInfo.Text = Resources.TestInfoTitle;
            // 
            // btnShowHide
            // 
            btnShowHide.Location = new Point(198, 16);
            btnShowHide.Margin = new Padding(2);
            btnShowHide.Name = "btnShowHide";
            btnShowHide.Size = new Size(81, 24);
            btnShowHide.TabIndex = 6;
            btnShowHide.Text = Resources.btnShowHideShow;
            btnShowHide.UseVisualStyleBackColor = true;
            btnShowHide.Click += SelectAll;
            // 
            // lblTestInfo
            // 
            lblTestInfo.Location = new Point(6, 17);
            lblTestInfo.Margin = new Padding(2, 0, 2, 0);
            lblTestInfo.Name = "lblTestInfo";
            lblTestInfo.Size = new Size(184, 36);
            lblTestInfo.TabIndex = 0;
            lblTestInfo.Text = Resources.TestInfoIntro;
            // 
            // tabPageTests
            // 
            tabPageTests.Controls.Add(chkRevisionsModeWarning);
            tabPageTests.Controls.Add(lblBalloons);
            tabPageTests.Controls.Add(radioButtonForceRevisionsOn);
            tabPageTests.Controls.Add(radioButtonRevsCurr);
            tabPageTests.Controls.Add(radioButtonRevsOff);
            tabPageTests.Controls.Add(lblRevisionsModePanel);
            tabPageTests.Controls.Add(lblBackgroundChecking);
            tabPageTests.Location = new Point(4, 22);
            tabPageTests.Margin = new Padding(2);
            tabPageTests.Name = "tabPageTests";
            tabPageTests.Padding = new Padding(2);
            tabPageTests.Size = new Size(299, 300);
            tabPageTests.TabIndex = 1;
            tabPageTests.Text = Resources.OptionsTab1Title;
            tabPageTests.UseVisualStyleBackColor = true;
            // 
            // chkRevisionsModeWarning
            // 
            chkRevisionsModeWarning.AutoSize = true;
            chkRevisionsModeWarning.Location = new Point(11, 224);
            chkRevisionsModeWarning.Margin = new Padding(2);
            chkRevisionsModeWarning.Name = "chkRevisionsModeWarning";
            chkRevisionsModeWarning.Size = new Size(96, 17);
            chkRevisionsModeWarning.TabIndex = 6;
            chkRevisionsModeWarning.Text = Resources.NRM;
            chkRevisionsModeWarning.UseVisualStyleBackColor = true;
            // 
            // lblBalloons
            // 
            lblBalloons.Location = new Point(8, 193);
            lblBalloons.Margin = new Padding(2, 0, 2, 0);
            lblBalloons.Name = "lblBalloons";
            lblBalloons.Size = new Size(284, 29);
            lblBalloons.TabIndex = 5;
            lblBalloons.Text = Resources.TXT_BALLOONS;
            // 
            // radioButtonForceRevisionsOn
            // 
            radioButtonForceRevisionsOn.AutoSize = true;
            radioButtonForceRevisionsOn.Location = new Point(11, 163);
            radioButtonForceRevisionsOn.Margin = new Padding(2);
            radioButtonForceRevisionsOn.Name = "radioButtonForceRevisionsOn";
            radioButtonForceRevisionsOn.Size = new Size(151, 17);
            radioButtonForceRevisionsOn.TabIndex = 4;
            radioButtonForceRevisionsOn.Text = Resources.RADIOFORCEON;
            radioButtonForceRevisionsOn.UseVisualStyleBackColor = true;
            // 
            // radioButtonRevsCurr
            // 
            radioButtonRevsCurr.AutoSize = true;
            radioButtonRevsCurr.Location = new Point(11, 141);
            radioButtonRevsCurr.Margin = new Padding(2);
            radioButtonRevsCurr.Name = "radioButtonRevsCurr";
            radioButtonRevsCurr.Size = new Size(222, 17);
            radioButtonRevsCurr.TabIndex = 3;
            radioButtonRevsCurr.Text = Resources.RADIOCURRENT;
            radioButtonRevsCurr.UseVisualStyleBackColor = true;
            // 
            // radioButtonRevsOff
            // 
            radioButtonRevsOff.AutoSize = true;
            radioButtonRevsOff.Checked = true;
            radioButtonRevsOff.Location = new Point(11, 119);
            radioButtonRevsOff.Margin = new Padding(2);
            radioButtonRevsOff.Name = "radioButtonRevsOff";
            radioButtonRevsOff.Size = new Size(147, 17);
            radioButtonRevsOff.TabIndex = 2;
            radioButtonRevsOff.TabStop = true;
            radioButtonRevsOff.Text = Resources.RADIOTURNOFF;
            radioButtonRevsOff.UseVisualStyleBackColor = true;
            // 
            // lblRevisionsModePanel
            // 
            lblRevisionsModePanel.Location = new Point(8, 50);
            lblRevisionsModePanel.Margin = new Padding(2, 0, 2, 0);
            lblRevisionsModePanel.Name = "lblRevisionsModePanel";
            lblRevisionsModePanel.Size = new Size(284, 66);
            lblRevisionsModePanel.TabIndex = 1;
            lblRevisionsModePanel.Text = resources.GetString("lblRevisionsModePanel.Text");
            // 
            // lblBackgroundChecking
            // 
            lblBackgroundChecking.Location = new Point(8, 10);
            lblBackgroundChecking.Margin = new Padding(2, 0, 2, 0);
            lblBackgroundChecking.Name = "lblBackgroundChecking";
            lblBackgroundChecking.Size = new Size(284, 40);
            lblBackgroundChecking.TabIndex = 0;
            lblBackgroundChecking.Text = Resources.TXT_REVISIONSMODE1;
            // 
            // tabPagePreferences
            // 
            tabPagePreferences.Controls.Add(groupBoxJumpOptions);
            tabPagePreferences.Controls.Add(groupBoxMessagesAndHelp);
            tabPagePreferences.Location = new Point(4, 22);
            tabPagePreferences.Margin = new Padding(2);
            tabPagePreferences.Name = "tabPagePreferences";
            tabPagePreferences.Padding = new Padding(2);
            tabPagePreferences.Size = new Size(299, 300);
            tabPagePreferences.TabIndex = 0;
            tabPagePreferences.Text = Resources.OptionsTab2Title;
            tabPagePreferences.UseVisualStyleBackColor = true;
            // 
            // groupBoxJumpOptions
            // 
            groupBoxJumpOptions.Controls.Add(chkJumpError);
            groupBoxJumpOptions.Controls.Add(chkJumpLocation);
            groupBoxJumpOptions.Controls.Add(lblNavigationInfo);
            groupBoxJumpOptions.Location = new Point(5, 89);
            groupBoxJumpOptions.Margin = new Padding(2);
            groupBoxJumpOptions.Name = "groupBoxJumpOptions";
            groupBoxJumpOptions.Padding = new Padding(2);
            groupBoxJumpOptions.Size = new Size(289, 134);
            groupBoxJumpOptions.TabIndex = 4;
            groupBoxJumpOptions.TabStop = false;
            groupBoxJumpOptions.Text = Resources.TXT_NAVIGATIONGROUP;
            // 
            // chkJumpError
            // 
            chkJumpError.AutoSize = true;
            chkJumpError.Location = new Point(7, 104);
            chkJumpError.Margin = new Padding(2);
            chkJumpError.Name = "chkJumpError";
            chkJumpError.Size = new Size(240, 17);
            chkJumpError.TabIndex = 3;
            chkJumpError.Text = Resources.TXT_NAVIGATIONERROR;
            chkJumpError.UseVisualStyleBackColor = true;
            // 
            // chkJumpLocation
            // 
            chkJumpLocation.AutoSize = true;
            chkJumpLocation.Location = new Point(7, 82);
            chkJumpLocation.Margin = new Padding(2);
            chkJumpLocation.Name = "chkJumpLocation";
            chkJumpLocation.Size = new Size(208, 17);
            chkJumpLocation.TabIndex = 2;
            chkJumpLocation.Text = Resources.TXT_NAVIGATIONFORMATTING;
            chkJumpLocation.UseVisualStyleBackColor = true;
            // 
            // lblNavigationInfo
            // 
            lblNavigationInfo.Location = new Point(5, 20);
            lblNavigationInfo.Margin = new Padding(2, 0, 2, 0);
            lblNavigationInfo.Name = "lblNavigationInfo";
            lblNavigationInfo.Size = new Size(282, 58);
            lblNavigationInfo.TabIndex = 1;
            lblNavigationInfo.Text = Resources.TXT_NAVIGATIONINFO;
            // 
            // groupBoxMessagesAndHelp
            // 
            groupBoxMessagesAndHelp.Controls.Add(chkBalloons);
            groupBoxMessagesAndHelp.Controls.Add(lblJumpToEditLocation);
            groupBoxMessagesAndHelp.Location = new Point(5, 5);
            groupBoxMessagesAndHelp.Margin = new Padding(2);
            groupBoxMessagesAndHelp.Name = "groupBoxMessagesAndHelp";
            groupBoxMessagesAndHelp.Padding = new Padding(2);
            groupBoxMessagesAndHelp.Size = new Size(289, 74);
            groupBoxMessagesAndHelp.TabIndex = 3;
            groupBoxMessagesAndHelp.TabStop = false;
            groupBoxMessagesAndHelp.Text = Resources.TXT_PREFERENCESGROUP;
            // 
            // chkBalloons
            // 
            chkBalloons.AutoSize = true;
            chkBalloons.Location = new Point(7, 42);
            chkBalloons.Margin = new Padding(2);
            chkBalloons.Name = "chkBalloons";
            chkBalloons.Size = new Size(113, 17);
            chkBalloons.TabIndex = 2;
            chkBalloons.Text = Resources.BALLOONS;
            chkBalloons.UseVisualStyleBackColor = true;
            // 
            // lblJumpToEditLocation
            // 
            lblJumpToEditLocation.AutoSize = true;
            lblJumpToEditLocation.Location = new Point(5, 20);
            lblJumpToEditLocation.Margin = new Padding(2, 0, 2, 0);
            lblJumpToEditLocation.Name = "lblJumpToEditLocation";
            lblJumpToEditLocation.Size = new Size(216, 13);
            lblJumpToEditLocation.TabIndex = 1;
            lblJumpToEditLocation.Text = Resources.TXT_PREFERENCES;
            // 
            // TabPage1
            // 
            tabPage1.Controls.Add(lblFastMode);
            tabPage1.Controls.Add(radioButtonFastMode);
            tabPage1.Controls.Add(radioButtonSlowMode);
            tabPage1.Controls.Add(lblRefreshMode2);
            tabPage1.Controls.Add(lblRefreshMode);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Margin = new Padding(2);
            tabPage1.Name = "TabPage1";
            tabPage1.Padding = new Padding(2);
            tabPage1.Size = new Size(299, 300);
            tabPage1.TabIndex = 2;
            tabPage1.Text = Resources.OptionsTab4Title;
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblFastMode
            // 
            lblFastMode.Location = new Point(8, 193);
            lblFastMode.Margin = new Padding(2, 0, 2, 0);
            lblFastMode.Name = "lblFastMode";
            lblFastMode.Size = new Size(284, 46);
            lblFastMode.TabIndex = 10;
            lblFastMode.Text = Resources.FastModeDescription;
            // 
            // radioButtonFastMode
            // 
            radioButtonFastMode.AutoSize = true;
            radioButtonFastMode.Location = new Point(11, 164);
            radioButtonFastMode.Margin = new Padding(2);
            radioButtonFastMode.Name = "radioButtonFastMode";
            radioButtonFastMode.Size = new Size(242, 17);
            radioButtonFastMode.TabIndex = 9;
            radioButtonFastMode.Text = Resources.FastModeRadioButton;
            radioButtonFastMode.UseVisualStyleBackColor = true;
            // 
            // radioButtonSlowMode
            // 
            radioButtonSlowMode.AutoSize = true;
            radioButtonSlowMode.Checked = true;
            radioButtonSlowMode.Location = new Point(11, 143);
            radioButtonSlowMode.Margin = new Padding(2);
            radioButtonSlowMode.Name = "radioButtonSlowMode";
            radioButtonSlowMode.Size = new Size(142, 17);
            radioButtonSlowMode.TabIndex = 8;
            radioButtonSlowMode.TabStop = true;
            radioButtonSlowMode.Text = Resources.SlowModeRadioButton;
            radioButtonSlowMode.UseVisualStyleBackColor = true;
            // 
            // lblRefreshMode2
            // 
            lblRefreshMode2.Location = new Point(8, 62);
            lblRefreshMode2.Margin = new Padding(2, 0, 2, 0);
            lblRefreshMode2.Name = "lblRefreshMode2";
            lblRefreshMode2.Size = new Size(284, 79);
            lblRefreshMode2.TabIndex = 7;
            lblRefreshMode2.Text = resources.GetString("lblRefreshMode2.Text");
            // 
            // lblRefreshMode
            // 
            lblRefreshMode.Location = new Point(8, 11);
            lblRefreshMode.Margin = new Padding(2, 0, 2, 0);
            lblRefreshMode.Name = "lblRefreshMode";
            lblRefreshMode.Size = new Size(284, 44);
            lblRefreshMode.TabIndex = 6;
            lblRefreshMode.Text = Resources.TextBoxRefreshMode;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOK.Location = new Point(114, 345);
            btnOK.Margin = new Padding(2);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(98, 24);
            btnOK.TabIndex = 4;
            btnOK.Text = Resources.ButtonCancel;
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += (object sender, EventArgs e) => { Close(); };
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.Location = new Point(218, 345);
            btnCancel.Margin = new Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(98, 24);
            btnCancel.TabIndex = 3;
            btnCancel.Text = Resources.ButtonOK;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += (object sender, EventArgs e) => {
                if (radioButtonForceRevisionsOn.Checked)
                    oPreferences.RevMode = UserPreferences.RevisionsMode.ForceOn;
                else if (radioButtonRevsOff.Checked)
                    oPreferences.RevMode = UserPreferences.RevisionsMode.Off;
                else if (radioButtonRevsCurr.Checked)
                    oPreferences.RevMode = UserPreferences.RevisionsMode.Current;

                oPreferences.BalloonHelp = chkBalloons.Checked;
                oPreferences.RevisionsModeWarning = chkRevisionsModeWarning.Checked;
                oPreferences.JumpError = chkJumpError.Checked;
                oPreferences.JumpLocation = chkJumpLocation.Checked;
                if (radioButtonFastMode.Checked)
                    oPreferences.FastMode = true;
                else
                    oPreferences.FastMode = false;

                arrTestsSelected = new bool[58];
                foreach (TreeNode objMain in treeTestsMain.Nodes)
                {
                    foreach (TreeNode objSub in objMain.Nodes)
                    {
                        if ((objSub.StateImageIndex == 1) || (objSub.Checked))
                        {
                            string strIETestName = objSub.Text;
                            if (!string.IsNullOrEmpty(strIETestName))
                            {
                                for (int i = 1; i <= 57; i++)
                                {
                                    if (strIETestName == arrTestNames[i])
                                    {
                                        arrTestsSelected[i] = true;
                                        break;  //Found the node test - no need to keep looking
                                    }
                                }
                            }
                        }
                    }
                }
                oPreferences.TestsSelected = arrTestsSelected;
                oPreferences.Write();
                this.DialogResult = DialogResult.OK;
                Close();
                };
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnHelp.Location = new Point(9, 345);
            btnHelp.Margin = new Padding(2);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(99, 24);
            btnHelp.TabIndex = 5;
            btnHelp.Text = Resources.btnHelp;
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // treeTestsMain
            // 
            treeTestsMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeTestsMain.CheckBoxes = true;
            treeTestsMain.Location = new Point(6, 10);
            treeTestsMain.Margin = new Padding(2);
            treeTestsMain.Name = "treeTestsMain";
            treeTestsMain.Size = new Size(286, 218);
            treeTestsMain.TabIndex = 4;
            treeTestsMain.NodeMouseHover += (object sender, TreeNodeMouseHoverEventArgs e) => {
                string strHovered = e.Node.ToString();
                bool blnFound = false;
                for (int i = 1; i <= 57; i++)
                {
                    Test objIETest = new Test(Logger, (TestTypes)i, TestRunTypes.Select, string.Empty);
                    string strTestName = objIETest.TestType.DisplayName;
                    if (!string.IsNullOrEmpty(strTestName))
                    {
                        if (strHovered.IndexOf(strTestName) > -1)
                        {
                            blnFound = true;
                            lblTestInfo.Text = arrTestDescriptions[i];
                            break;
                        }
                    }
                }
                if (!blnFound)
                    lblTestInfo.Text = Resources.TestInfoIntro + " " + strThisProgram +
                                       " " + Resources.TestInfoSub;
                };
            treeTestsMain.NodeMouseClick += Options_TreeTests_NodeMouseClick;
            treeTestsMain.Click += updateButtonState_Change;
            // 
            // OptionsForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(326, 379);
            Controls.Add(btnHelp);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(tbcOptions);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OptionsForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.OptionsTitle;
            Load += Options_Load;
            tbcOptions.ResumeLayout(false);
            tabPageTestInfo.ResumeLayout(false);
            grpTestInfo.ResumeLayout(false);
            tabPageTests.ResumeLayout(false);
            tabPageTests.PerformLayout();
            tabPagePreferences.ResumeLayout(false);
            groupBoxJumpOptions.ResumeLayout(false);
            groupBoxJumpOptions.PerformLayout();
            groupBoxMessagesAndHelp.ResumeLayout(false);
            groupBoxMessagesAndHelp.PerformLayout();
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
