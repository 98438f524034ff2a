/*
 * Builds a Word task pane: the constructor sets up logging and licensing services, then resets a
 * debug text file or loads multi-document settings, then builds the screen. It then reads the
 * stored license or trial state, reads user preferences, loads style definitions and fills the
 * all-tests menu from the available test list. ApplyLicense and CheckTrial decide which of two
 * start-up paths runs: a licensed or trial path that loads style databases, or a lapsed path that
 * shows only the default style. LayoutPanes places the lazily created child panes into a vertical
 * or horizontal container, depending on where the pane is docked and on a mode value.
 * GetMinimumContainerSize and OnContainerResize then size the vertical layout and collapse panes
 * when it gets too short. The shared state that drives these choices is isVerticalLayout,
 * layoutMode, FunctionChooser and the scaled height fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using ObroVik.ToolbarControls;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Entities;
using TorvoTor.Licensing.Core.Extensions;
using TorvoTor.Licensing.Core.Models;
using TorvoTor.Logging;
using IxvoTro.Entities;
using IxvoTro.Helpers;
using IxvoTro.Licensing;
using TorvoTor.PerfectIt.Core; 
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Preferences; 
using TorvoTor.PerfectIt.Styles;
using NetSpell.SpellChecker;
using IxvoTro.MultiDoc;

namespace IxvoTro
{
	public partial class PerfectItTaskPane : ObroVik.WD.OBDELIXWordTaskPane, ITaskPane
	{
		/// <summary>
		/// These four services are taken from ServiceHelper once, in the constructor, and every
		/// later licensing and logging step uses them.
		/// </summary>
		private readonly ILoggerService logger;
		private readonly ILicenseRegistration licenseRegistration;
		private readonly ILicenseModel licenseModel;
		private readonly ILicenseActivationService licenseActivationService;

		/// <summary>
		/// These are mode values. LayoutPanes compares its mode argument against them, and
		/// GetMinimumContainerSize compares FunctionChooser against them. Any other value selects
		/// the default layout, which holds the test info, error and fix panes.
		/// </summary>
		const int withNoneOpened = 0;
		const int secondOption = 57;

		/// <summary>
		/// Both heights are scaled by Utils.ScaleInt. GetMinimumContainerSize uses compactHeight
		/// for secondOption and defaultHeight for every other mode except the start mode, and
		/// subtracts the task list's button panel offset from either.
		/// </summary>
		private int defaultHeight = Utils.ScaleInt(386);
		private int compactHeight = Utils.ScaleInt(260);

		/// <summary>
		/// The constructor fills indexes 0 to 2. OnContainerResize compares the vertical container
		/// height against them to collapse the style tip pane, collapse the error pane and suppress
		/// the style tip pane, in that order.
		/// </summary>
		private int[] panelMinimumHeights = new int[5];
		/// <summary>
		/// OnContainerResize sets this to the resized control's height, and the horizontal branch
		/// of LayoutPanes sets it to the pane height.
		/// </summary>
		private int lastHeight = 0;
		private int layoutMode = 0;
		private IndicatorsPane indicatorsPane = null;
		private StartOptionsPane startOptionsPane = null;
		private StyleTipContainerPane styleTipContainer = null;
		private FixContainerPane fixContainer = null;
		private ErrorContainerPane errorContainer = null;
		private StartInstructionsPane startInstructionsPane = null;
		private StartButtonsPane startButtonsPane = null;
		private CurrentTestInfoPane currentTestInfoPane = null;
		private AdditionalInfoPane additionalInfoPane = null;
		private TaskListContainerPane taskListContainer = null;

		/// <summary>
		/// LayoutPanes sets this. GetMinimumContainerSize and OnContainerResize act only while it
		/// is true.
		/// </summary>
		private bool isVerticalLayout = true;

		private ObroVik.WD.OBDELIXWordTaskPanePosition taskPanePosition = ObroVik.WD.OBDELIXWordTaskPanePosition.Right;

		/// <summary>
		/// Each container is created on the first LayoutPanes call in its orientation and is then
		/// cleared and reused on later calls.
		/// </summary>
		private VerticalContainer verticalContainer = null;
		private HorizontalContainer horizontalContainer = null;

		/// <summary>
		/// These are column holders for the horizontal layout only. The constructor creates them,
		/// each scaled to 300 wide and docked left, and LayoutPanes empties and refills them.
		/// </summary>
		private System.Windows.Forms.Panel leftPanel = null;
		private System.Windows.Forms.Panel middlePanel = null;
		private System.Windows.Forms.Panel rightPanel = null;

		/// <summary>
		/// The constructor fills these from GetTrafficLightIcon after its try block: thirdImage
		/// with index 0, secondImage with 1 and firstImage with 2.
		/// </summary>
		private Image firstImage = null;
		private Image secondImage = null;
		private Image thirdImage = null;

		private decimal scaleFactor = 50m;
		private System.ComponentModel.IContainer components = null;

		private MultiDocWriterCollection multiDocWriters;
		private MultiDocSettingsModel multiDocSettingsModel;
		private MultiDocController multiDocControllerInstance;
		private MultiTestContainerPane multiTestContainerPane;
		private string documentName;
		private UserPreferences userPreferences;
		private StringTable progressState;
		private bool hideSecondaryLists;
		private Definitions styleDefinitions;
		private bool nagAccepted;
		private bool trialValid;
		private NagType nagType;
		private int originalHeight;
		private int originalWidth;
		public SentenceToInvestigate[] sentences;
		public string[,] arrHyphenMatches;
		private string duplicatePrevention;
		public Spelling oSpell;
		public AddinModule perfectItRibbon;
		public Word.Range docRange;
		public Word.Range[,] arrMainMatches;
		public Word.Range[,] arrReverseRanges;
		public Word.Range[,] arrExtraMainMatches;
		public Word.Range[,] arrExtraReverseRanges;
		public Word.Document docTesting;
		public int[,] arrCountResults;
		public int[,] arrExtraCountResults;
		public int[,] arrCountResultsClassic;
		public string[,] arrStringResults;
		public bool blnSelectionSearch;
		public int PointInFunctionOnScreen;
		public string strPhrasesInCaps;
		public int FunctionChooser;
		private SectionsOfDocument documentSections;
		private GatherInfo gatherInfo;
		private Test currentTest;
		private string acronymList;
		private string[,] acronymDefinitions;
		/// <summary>
		/// This starts as the preferences' TestsSelected array. For a Standard license, entries for
		/// tests that are not available in Standard are set to false.
		/// </summary>
		public bool[] arrTestsSelected;
		private WaitForm waitForm;
		public string strLog;
		private bool continueTesting;
		private bool finishedAllTests;
		private bool isReporting;
		private StyleResults styleResults = new StyleResults();
		private string[,] functionLabels;
		private string[,] replacementStrings;
		private string[,] extraMainMatchTexts;
		private string[,] extraReverseMatchTexts;
		private string[,] fixArray;
		private string[,] reverseFixArray;
		private string[,] extraFixArray;
		private string[,] extraReverseFixArray;
		private string[] descriptionTexts;
		private string[,] optionButtonTexts;
		private string[,] editedTexts;
		private bool[] displayFlags;
		private MyListBoxProperties firstListBoxProperties;
		private MyListBoxProperties extraListBox;
		private MyListBoxProperties reverseListBox;
		private MyListBoxProperties errorsListProps;
		private MyListBoxProperties additionalTasksListBoxProperties;
		private int currentViewMode;
		private int fixMode;
		public bool blnMouseDown;
		private string currentStyleName;
		private string defaultStyleName;
		private string bespokeStyleDescription;
		private string documentPath;
		private string normalizedDocText;
		private int maxCount;
		private bool[] functionCompleted;
		private bool isDirty;
		public DateTime startTime;
		public DateTime endTime;
		private Word.Application wordApp;
		public bool blnKeyBoardMode;
		public bool blnChangesOnly;
		private int majorVersion;
		private bool isSpellingOn;
		private int errorCount;
		private bool isApplyingChanges;
		private int pendingCount;
		private decimal minimumScore;
		private decimal maximumScore;
		private decimal progressAccumulated;
		private decimal progressTarget;
		public bool blnMustClose;
		private bool isPaused;
		/// <summary>
		/// The constructor allocates both arrays with 57 rows, matching the 57 test indexes walked
		/// in the Standard-license check.
		/// </summary>
		private int[,] countResultsByTest;
		private int[,] countResultsSummary;
		private string errorSummary;
		private bool isUpdating;
		private int savedUsableHeight;
		private bool balloonShown;
		private StringTable.TableMode pendingBalloon;
		private OBDELIXWordControlAdapter controlAdapter;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem startMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fixMenuItem;
		private System.Windows.Forms.ToolStripMenuItem allTestsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fixMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem firstMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ignoreAllMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printMenuItem;
		private System.Windows.Forms.ToolStripMenuItem solrizaMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tipsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem balloonMenuItem;
		private System.Windows.Forms.ToolStripMenuItem licenseMenuItem;
		private System.Windows.Forms.Timer balloonTimer;

		#region Properties

		/// <summary>
		/// The collection is created on first read with a single JSON writer. Because of the ??
		/// assignment, every later read returns the same instance.
		/// </summary>
		public MultiDocWriterCollection MultiDocWriter { get => multiDocWriters ?? (multiDocWriters = new MultiDocWriterCollection().Add(new MultiDocJsonWriter())); }
		public MultiDocSettingsModel MultiDocSettings { get => multiDocSettingsModel ?? (multiDocSettingsModel = new MultiDocSettingsModel()); }
		/// <summary>
		/// The controller is built from MultiDocSettings, so the first read of this property also
		/// creates the settings model if it does not exist yet.
		/// </summary>
		public MultiDocController MultiDocController { get => multiDocControllerInstance ?? (multiDocControllerInstance = new MultiDocController(MultiDocSettings)); }
		#endregion Properties

		/// <summary>
		/// The order of steps matters. The stored license must be read before ApplyLicense, the
		/// trial is checked only when no license verifies, and preferences are read before the
		/// tests are pruned and the menu is built. Any exception goes to HandleError, so the pane
		/// can be left partly initialised.
		/// </summary>
		public PerfectItTaskPane()
		{
			InitializeComponent();

			logger = ServiceHelper.Logger;
			licenseRegistration = ServiceHelper.LicenseRegistrationService;
			licenseModel = ServiceHelper.LicenseModel;
			licenseActivationService = ServiceHelper.LicenseActivationService;

			// These scaled thresholds are used in OnContainerResize. A vertical container shorter
			// than a threshold, plus the visible indicator height, collapses or suppresses the
			// matching pane.
			panelMinimumHeights[0] = Utils.ScaleInt(524);
			panelMinimumHeights[1] = Utils.ScaleInt(508);
			panelMinimumHeights[2] = Utils.ScaleInt(482);


			//horizontal layout panels
			leftPanel = new System.Windows.Forms.Panel();
			leftPanel.Width = Utils.ScaleInt(300);
			leftPanel.Dock = System.Windows.Forms.DockStyle.Left;

			middlePanel = new System.Windows.Forms.Panel();
			middlePanel.Width = Utils.ScaleInt(300);
			middlePanel.Dock = System.Windows.Forms.DockStyle.Left;

			rightPanel = new System.Windows.Forms.Panel();
			rightPanel.Width = Utils.ScaleInt(300);
			rightPanel.Dock = System.Windows.Forms.DockStyle.Left;


			int iconSize = Utils.ScaleInt(16);
			// The icon is requested at 16 logical pixels, scaled for the display.
			this.Icon = new System.Drawing.Icon(ResourceImages.GetIcon01(), new Size(iconSize, iconSize));

			try
			{

				// The path is computed up front but is used only when multi-document mode is off.
				string path = FileHelper.FullFilePath(@"\Debug01.txt");

				documentName = ProgramProperties.PerfectItName(Properties.Settings.Default.Solriza);

				// In multi-document mode only the controller settings are loaded. Otherwise the
				// debug file is kept short: a 5000-byte file is emptied because it exceeds 4000, a
				// 3000-byte file is left as is, and a missing file is created empty.
				if (Properties.Settings.Default.MultiDoc)
				{
					MultiDocController.LoadSettings();
				}
				else
				{
					FileInfo fi1 = new FileInfo(path);

					if (fi1.Exists)
					{
						long fileLength = fi1.Length;

						if (fileLength > 4000)
						{
							//erase existing text
							using (StreamWriter sw4 = new StreamWriter(path))
							{
								sw4.Write("");
							}

						}
					}
					else
					{
						//create/write in one shot within this using statement
						using (StreamWriter sw1 = new StreamWriter(path))
						{
							sw1.Write("");
						}
					}
				}

				// The size is captured before MakeScreen rebuilds the layout. originalWidth is
				// read again after ApplyLicense, which can change the title.
				originalHeight = Height;
				originalWidth = Width;
				MakeScreen();

				// The multi-test pane starts hidden. ApplyLicense shows it again only in
				// multi-document mode with a verified license, so this line must run before that
				// call.
				GetMultiTestPane().Visible = false;

				logger.LogInfo("Just made HomeControl at " + DateTime.Now.ToString());

				LoggerRedirect.RedirectLogger(logger);
				blnMustClose = false;
				// ApplyLicense reads CurrentLicense, so the stored license has to be loaded first.
				licenseModel.CurrentLicense = licenseRegistration.ReadStoredLicense();
				logger.LogInfo("About to take Licensing Step 1 at " + DateTime.Now.ToString());
				LoggerRedirect.RedirectLogger(logger);
				// Despite its name, the field holds ApplyLicense's result: true when a stored
				// license exists and verifies, false otherwise.
				hideSecondaryLists = ApplyLicense();
				trialValid = false;
				originalWidth = Width;

				// HitError can be set while the stored license is read. In that case the else
				// branch shows the log text and disables every top-level control.
				if (!licenseRegistration.HitError)
				{
					bool revertToStandardProgram = false;

					userPreferences = new UserPreferences();
					// This first preferences object exists only for DoWeCopyDB, which may set
					// revertToStandardProgram through the ref argument. A fresh object is read
					// later.
					userPreferences.DoWeCopyDB(logger, ref revertToStandardProgram);

					bool keepTrying = false;

					// Without a verified license the title gets a trial suffix, unless the Solriza
					// setting is on, and the trial is checked. A freshly installed trial sets
					// keepTrying, which forces the style upgrade below.
					if (!hideSecondaryLists)
					{

						if (!Properties.Settings.Default.Solriza)
							Text = documentName + " - Trial Version evaluation";
						else
							Text = documentName;

						trialValid = CheckTrial(ref keepTrying);

						if (licenseRegistration.HitError)
						{
							// A licensing error at this point leaves the pane visible but disables
							// every top-level control, and construction goes on to the next steps.
							ShowErrorFormAndContinue(logger.ToString(), false);

							foreach (Control ctrl in Controls)
							{
								ctrl.Enabled = false;
							}
						}
						else
						{
							if (keepTrying)
								revertToStandardProgram = true;
						}
					}

					// UpgradeStyles builds its own Definitions instance. The constructor replaces
					// it later with a new one when it builds styleDefinitions for the license
					// paths.
					if (revertToStandardProgram)
						UpgradeStyles();

					if (!licenseRegistration.HitError)
					{

						logger.LogInfo("Taking Step 2 in Licensing at " + DateTime.Now.ToString());
						LoggerRedirect.RedirectLogger(logger);

						// The license menu item is hidden for verified non-Standard licenses. When
						// no license verifies, the block below shows it again with a Buy caption,
						// so that later block decides the final state.
						if (licenseModel.CurrentLicense != null && licenseModel.CurrentLicense.LicenseType != LicenseType.Standard)
							licenseMenuItem.Visible = false;

						if (Properties.Settings.Default.Solriza)
						{
							solrizaMenuItem.Visible = false;
							tipsMenuItem.Visible = false;
						}

						if (!hideSecondaryLists)
						{
							licenseMenuItem.Visible = true;
							licenseMenuItem.Text = "Buy " + documentName;
						}

						// A new preferences object is read here, so the values used from now on
						// come from Read and not from the earlier DoWeCopyDB instance.
						userPreferences = new UserPreferences();
						userPreferences.Read(Properties.Settings.Default.Solriza);
						arrTestsSelected = userPreferences.TestsSelected;


						Assembly thisAssembly = Assembly.GetExecutingAssembly();
						AssemblyName assemblyName = thisAssembly.GetName();
						Version ver = assemblyName.Version;
						string sVer = ver.Major.ToString();
						majorVersion = Convert.ToInt32(sVer);

                        if (licenseModel.CurrentLicense != null)
						{
							if (licenseModel.CurrentLicense.LicenseType == LicenseType.Standard)
							{
								//verify that users have chosen only standard tests
								//if not, uncheck them.
								

								for (int i = 0; i < 57; i++)
								{
									// For a Standard license, each index from 0 to 56 is cast to
									// TestTypes, and a throwaway Test is built only to ask
									// testAvailableInStandard. Tests that are not available are
									// deselected.
									Test oTest = new Test(logger, (TestTypes)i, TestRunTypes.SingleFile, string.Empty);

									if (!oTest.testAvailableInStandard())
										arrTestsSelected[i] = false;
								}
							}
						}

						countResultsByTest = new int[57, 3];
						countResultsSummary = new int[57, 2];
						progressState = new StringTable();

						TestsAvailable ta = new TestsAvailable();
						// tempArray has one flag per test index and drives which entries appear in
						// the all-tests menu below.
						bool[] tempArray = ta.arrTestsAvailable(Properties.Settings.Default.Solriza);

						styleDefinitions = new Definitions(logger);
						styleDefinitions.solriZa = Properties.Settings.Default.Solriza;
						// This default style name is replaced by the "Choose a Style" placeholder
						// in multi-document mode when the pane is licensed or in trial.
						styleDefinitions.CurrentStyle = "American Legal 3.2";

						// A verified license or a running trial loads the style databases and the
						// full style list. Otherwise the combo box gets only the default style as
						// its single item.
						if (hideSecondaryLists || trialValid)
						{
							styleDefinitions.CheckDatabases = true;
							if (Properties.Settings.Default.MultiDoc)
								styleDefinitions.CurrentStyle = "Choose a Style";

							// The argument is false only when the trial was just installed in this
							// run, and true in every other case.
							if (keepTrying)
								FillListOfStyles(false);
							else
								FillListOfStyles(true);
							
							if (userPreferences.BalloonHelp)
								GetStartOptionsPane().EnableCheckBox.Checked = true;

							//We added a new style, American Legal 3.3, optically and in the database
							//When present, we need to remove the corresponding 3.2 style and recombine

							if (userPreferences.NeedToAddAmericanLegalStyle31 && userPreferences.ListOfStyles != "Choose a Style")
							{
								// When the old 3.2 style is unmodified, it is removed from the
								// database. The current and default style names are rewritten from
								// 3.2 to 3.3, and the standalone " American Legal 3.3" entry is
								// stripped from ListOfStyles before the combined entry is added.
								// For example, a CurrentStyle of "American Legal 3.2" becomes
								// "American Legal 3.3".
								if (!userPreferences.NeedToAddAmericanLegalStyle3)
								{
									if (styleDefinitions.IsUnmodifiedStyle("American Legal 3.2"))
									{
										styleDefinitions.DatabaseDo(Definitions.DataBaseAction.Remove, "American Legal 3.2", String.Empty);
										userPreferences.ListOfStyles = userPreferences.ListOfStyles.Replace(" American Legal 3.3", String.Empty);
										userPreferences.CurrentStyle = userPreferences.CurrentStyle.Replace("American Legal 3.2", "American Legal 3.3");
										userPreferences.DefaultStyle = userPreferences.DefaultStyle.Replace("American Legal 3.2", "American Legal 3.3");
									}
								}

								//  Check if there's an XML file present in the same location as the executable.
								string fullDirectoryPath = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
								// The XML file is looked up beside the running assembly, using the
								// unescaped CodeBase path. If it exists, it is combined into the
								// definitions, a marker entry is prepended to ListOfStyles, and
								// the preferences are written and the list refilled. The empty
								// catch means a bad or unreadable file does not stop start-up.
								string filePathEXE = Path.Combine(fullDirectoryPath, @"ExtraStyle33.xml");
								FileInfo fi1 = new FileInfo(filePathEXE);
								try
								{
									if (fi1.Exists)
									{
										styleDefinitions.Combine(true, "American Legal 3.3", filePathEXE);
										userPreferences.ListOfStyles = @"PLEASE DO NOT REMOVE OR MODIFY THIS STYLE. It is a sample for PerfectIt and should only be removed when it is no longer required. You may add additional rules.((3.3))" + userPreferences.ListOfStyles;
										userPreferences.Write();
										FillListOfStyles(true);

									}
								}
								catch
								{

								}

							}

							// Balloon help is reset before the style balloon is queued, so the
							// queued balloon starts from a clean state.
							ResetBalloonHelp();
							QueueStyleBalloon();

							// The tracked flag makes the row addition run at most once. Rows are
							// added only while the flag is unset and a real style list exists, and
							// the flag is set true in both branches.
							if (!userPreferences.TrackedItems.Get<bool>("InParagraphInCaps") && userPreferences.ListOfStyles != "Choose a Style")
							{
								styleDefinitions.AddRowsForSettingsToAllStyles();
								userPreferences.TrackedItems.Set("InParagraphInCaps",true);
							}
							else
								userPreferences.TrackedItems.Set("InParagraphInCaps", true);

						}
						else
						{
							GetStartOptionsPane().ChoiceComboBox.Items.Add(styleDefinitions.CurrentStyle);
							GetStartOptionsPane().ChoiceComboBox.Text = styleDefinitions.CurrentStyle;
						}

                        // tsmi holds the current submenu header. Items in the grouped cases are
                        // added to whichever header was created last.
                        ToolStripMenuItem tsmi = new ToolStripMenuItem() { Name = "default3333333", Text = "" };

                        for (int i = 0; i <= tempArray.GetUpperBound(0); i++)
						{
							if (tempArray[i])
							{

								Test oTest = new Test(logger, (TestTypes)i, TestRunTypes.SingleFile, string.Empty);

								bool allowed = true;

								if (licenseModel.CurrentLicense != null)
								{
									if (licenseModel.CurrentLicense.LicenseType == LicenseType.Standard)
									{
										if (oTest.testAvailableInStandard() == false)
											allowed = false;
									}
								}

								bool oneOnly = false;
								bool specialOne = false;
								string sMenuText = "";

								// Six indexes (1, 3, 23, 44, 48 and 50) open a new submenu with a
								// fixed caption and add themselves to it. The thirteen oneOnly
								// indexes join the most recent submenu. The cases with only a
								// break act like unlisted indexes and become top-level items. For
								// example, index 1 creates "Checks on Terms", and index 2 then
								// lands inside that submenu.
								switch (i)
								{
									case 1:
									case 3:
									case 23:
									case 44:
									case 48:
									case 50:
                                        if (i == 23)
											sMenuText = "Checks on Abbreviations";
										else if (i == 1)
											sMenuText = "Checks on Terms";
										else if (i == 3)
											sMenuText = "Checks on Style Guideline Terms";
										else if (i == 44)
											sMenuText = "Checks on Inconsistent Terms";
										else if (i == 48)
											sMenuText = "Checks on Cross-References";
										else if (i == 50)
											sMenuText = "Checks on Styles";

										specialOne = true;
										oneOnly = true;
										break;
									case 2:
									case 4:
									case 25:
									case 27:
									case 29:
									case 31:
									case 33:
									case 45:
									case 46:
									case 47:
									case 49:
									case 51:
									case 52:
										oneOnly = true;
										break;
									case 24:
										break;
									case 26:
										break;
									case 28:
										break;
									case 30:
										break;
									case 32:
										break;
								}

								// Disallowed tests get no menu item at all. The item name is the
								// display name with its spaces removed, and each header name is
								// its caption without spaces plus "T".
								if (allowed == true)
								{
									ToolStripMenuItem tempStud = new ToolStripMenuItem();
									string sText = oTest.TestType.DisplayName;
									tempStud.Name = sText.Replace(" ", "");
									tempStud.Text = sText;

									if (oneOnly == true)
									{
										if (specialOne == true)
										{
											tsmi = new ToolStripMenuItem() { Name = sMenuText.Replace(" ", "") + "T", Text = sMenuText };
										}


										tsmi.DropDownItems.Add(tempStud);
										//Need Event Handler for tempStud only.
										tempStud.Click += new EventHandler(SelectTestFromMenu);
										// A header is added to the all-tests menu only once, when
										// it is created. Later oneOnly items reach the menu
										// through its DropDownItems.
										if (specialOne == true)
										{
											allTestsMenuItem.DropDownItems.Add(tsmi);
										}
									}
									else
									{
										allTestsMenuItem.DropDownItems.Add(tempStud);
										//Need Event Handler for tempStud only.
										tempStud.Click += new EventHandler(SelectTestFromMenu);
									}
								}
							}
						}
					}
				}
				else
				{
					ShowErrorFormAndContinue(logger.ToString(), false);
					foreach (Control ctrl in Controls)
					{
						ctrl.Enabled = false;
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure during initialisation is reported here, and construction then
				// continues to the traffic-light images below.
				HandleError(ex, "A problem occurred when initializing the Perfect It pane: " + Environment.NewLine, false);
			}

			// These calls sit outside the try block, so the images are loaded even when
			// initialisation failed.
			thirdImage = GetTrafficLightIcon(0);
			secondImage = GetTrafficLightIcon(1);
			firstImage = GetTrafficLightIcon(2);
		}

		/// <summary>
		/// Builds a fresh Definitions with database checks on, lets it upgrade the stored styles
		/// automatically, and then refills the style list with false as the argument.
		/// </summary>
		private void UpgradeStyles()
		{
			logger.LogInfo("Taking Step 3A in Licensing at " + DateTime.Now.ToString());
			LoggerRedirect.RedirectLogger(logger);

			//initialize Definitions.
			styleDefinitions = new Definitions(logger);
			styleDefinitions.solriZa = Properties.Settings.Default.Solriza;
			styleDefinitions.CheckDatabases = true;
			styleDefinitions.AutoUpgradeStyles();
			FillListOfStyles(false);
		}

		/// <summary>
		/// Reads the stored trial into the license model. When nothing could be read and the expiry
		/// is still DateTime.MinValue, the code installs a trial, reads it again and sets
		/// keepTrying. The result is whether the current time is before the expiry, and nagType is
		/// set to match. For example, an expiry of tomorrow returns true with FreeTrial.
		/// </summary>
		private bool CheckTrial(ref bool keepTrying)
		{
			TrialData trialData = new TrialData();
			bool blnRead = licenseRegistration.ReadStoredTrial(out trialData);
			licenseModel.Trial = trialData;

			// Both conditions are needed: a failed read with a real expiry date does not install a
			// new trial.
			if (!blnRead && licenseModel.Trial.Expiry == DateTime.MinValue)
			{
				licenseRegistration.InstallTrial(0);

				blnRead = licenseRegistration.ReadStoredTrial(out trialData);
				licenseModel.Trial = trialData;
				keepTrying = true;
			}

			logger.LogInfo("blnRead: " + blnRead + " at " + DateTime.Now.ToString());
			logger.LogInfo("_LicenseModel.Trial.Expiry " + licenseModel.Trial.Expiry + " at " + DateTime.Now.ToString());
			LoggerRedirect.RedirectLogger(logger);

			// This comparison uses local time against the stored expiry, and an unset expiry of
			// MinValue always counts as ended.
			bool trialGoing = DateTime.Now < licenseModel.Trial.Expiry;
			nagType = trialGoing ? NagType.FreeTrial : NagType.FreeTrialExpired;

			return trialGoing;
		}

		/// <summary>
		/// Returns false and leaves the title alone when there is no license or VerifyLicense
		/// rejects it. For a verified license it sets the title and any expiry nag, hides two
		/// task-list buttons, shows the multi-test pane in multi-document mode, and returns true.
		/// </summary>
		private bool ApplyLicense()
		{
			if (licenseModel.CurrentLicense == null || !licenseRegistration.VerifyLicense(licenseModel.CurrentLicense))
			{
				return false;
			}
			else
			{
				if (Properties.Settings.Default.Solriza)
				{
					Text = documentName + " - Licensed to " + licenseModel.CurrentLicense.Name;
				}
				else
				{
					string tempStr = Convert.ToString(licenseModel.CurrentLicense.LicenseType);
					// For BuisnessStyleSupport, the title shows the assembly's major version
					// instead of the license type name.
					if (licenseModel.CurrentLicense.LicenseType == LicenseType.BuisnessStyleSupport)
					{
						Assembly thisAssembly = Assembly.GetExecutingAssembly();
						AssemblyName assemblyName = thisAssembly.GetName();
						tempStr = assemblyName.Version.Major.ToString();
					}

					Text = documentName + " " + tempStr + " - Licensed to " + licenseModel.CurrentLicense.Name;
				}

				if (licenseModel.CurrentLicense.LicenseVersion == LicenseVersion.TimedLicenseKey)
				{
					// This is an explicit cast, so a timed license carrying any other properties
					// type throws InvalidCastException, which the constructor's catch handles.
					var licenseProperties = (TimedLicenseProperties)licenseModel.CurrentLicense.LicenseProperties;
					var daysUntilExpiry = licenseProperties.Expiry.DaysUntil();
					// Zero or fewer days marks the subscription as expired, and 1 to 30 days marks
					// it as expiring. For example, 12 days gives SubscriptionExpiring, while 45
					// days leaves nagType unchanged.
					if (daysUntilExpiry <= 0)
					{
						nagType = NagType.SubscriptionExpired;
					}
					else if (daysUntilExpiry <= 30)
					{
						nagType = NagType.SubscriptionExpiring;
					}
				}

				GetTaskListPane().FifthButton.Visible = false;
				GetTaskListPane().ThirdHiddenButton.Visible = false;


				if (Properties.Settings.Default.MultiDoc)
				{
					GetMultiTestPane().Visible = true;
				}

				return true;
			}
		}

		/// <summary>
		/// Each pane and container is disposed and then set to null, so a second Dispose call skips
		/// them and the lazy getters would create new ones.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (leftPanel != null) leftPanel.Dispose();
				leftPanel = null;
				if (middlePanel != null) middlePanel.Dispose();
				middlePanel = null;
				if (rightPanel != null) rightPanel.Dispose();
				rightPanel = null;
				if (indicatorsPane != null) indicatorsPane.Dispose();
				indicatorsPane = null;
				if (startOptionsPane != null) startOptionsPane.Dispose();
				startOptionsPane = null;
				if (styleTipContainer != null) styleTipContainer.Dispose();
				styleTipContainer = null;
				if (multiTestContainerPane != null) multiTestContainerPane.Dispose();
				multiTestContainerPane = null;
				if (fixContainer != null) fixContainer.Dispose();
				fixContainer = null;
				if (errorContainer != null) errorContainer.Dispose();
				errorContainer = null;
				if (startInstructionsPane != null) startInstructionsPane.Dispose();
				startInstructionsPane = null;
				if (startButtonsPane != null) startButtonsPane.Dispose();
				startButtonsPane = null;
				if (currentTestInfoPane != null) currentTestInfoPane.Dispose();
				currentTestInfoPane = null;
				if (additionalInfoPane != null) additionalInfoPane.Dispose();
				additionalInfoPane = null;
				if (taskListContainer != null) taskListContainer.Dispose();
				taskListContainer = null;
				if (verticalContainer != null) verticalContainer.Dispose();
				verticalContainer = null;
				if (horizontalContainer != null) horizontalContainer.Dispose();
				horizontalContainer = null;
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Removes every child, resets the docking, then fills a vertical container when the pane
		/// is docked left or right, or a horizontal one otherwise. The mode picks one of three pane
		/// sets: the start set, the secondOption set, or the default set of test panes.
		/// </summary>
		private void LayoutPanes(int mode)
		{
			layoutMode = mode;
			// Suspending layout while many controls are added and re-docked avoids a layout pass
			// for each change. ResumeLayout at the end applies them all at once.
			SuspendLayout();
			Controls.Clear();

			GetIndicatorsPane().Dock = DockStyle.Bottom;
			GetStartButtonsPane().Dock = DockStyle.Top;
			GetStartInstructionsPane().Dock = DockStyle.Top;
			GetStartOptionsPane().Dock = DockStyle.Top;
			GetStyleTipPane().Dock = DockStyle.Top;
			GetStartInstructionsPane().Dock = DockStyle.Top;
			GetErrorPane().Dock = DockStyle.Top;
			GetStyleTipPane().Dock = DockStyle.Top;
			GetMultiTestPane().Dock = DockStyle.Top;
			GetTaskListPane().Dock = DockStyle.Left;

			if (GetTaskPanePosition() == ObroVik.WD.OBDELIXWordTaskPanePosition.Right || GetTaskPanePosition() == ObroVik.WD.OBDELIXWordTaskPanePosition.Left)
			{
				isVerticalLayout = true;
				if (verticalContainer == null)
				{
					verticalContainer = new VerticalContainer();
					verticalContainer.LayoutResize += new EventHandler(OnContainerResize);
					verticalContainer.verticalTableLayout1.GetMinimumSize = new Func<Size>(GetMinimumContainerSize);
				}
				verticalContainer.Clear();
				Controls.Add(verticalContainer);
				// In the vertical layout the start options pane is hidden on every call, even
				// though the start mode places it in row 2.
				GetStartOptionsPane().Visible = false;

				switch (mode)
				{
					case withNoneOpened:
						verticalContainer.verticalTableLayout1.Controls.Add(GetStartInstructionsPane(), 0, 0);
						verticalContainer.verticalTableLayout1.Controls.Add(GetStartButtonsPane(), 0, 1);
						verticalContainer.verticalTableLayout1.Controls.Add(GetStartOptionsPane(), 0, 2);
						verticalContainer.verticalTableLayout1.Controls.Add(GetMultiTestPane(), 0, 5);
						verticalContainer.verticalTableLayout1.Controls.Add(GetIndicatorsPane(), 0, 6);
						verticalContainer.headerPanel.Controls.Add(menuStrip);
						break;
					case secondOption:
						verticalContainer.verticalTableLayout1.Controls.Add(GetAdditionalInfoPane(), 0, 0);
						verticalContainer.verticalTableLayout1.Controls.Add(GetStartInstructionsPane(), 0, 1);
						verticalContainer.verticalTableLayout1.Controls.Add(GetTaskListPane(), 0, 3);
						verticalContainer.verticalTableLayout1.Controls.Add(GetStyleTipPane(), 0, 4);
						verticalContainer.verticalTableLayout1.Controls.Add(GetMultiTestPane(), 0, 5);
						verticalContainer.verticalTableLayout1.Controls.Add(GetIndicatorsPane(), 0, 6);
						verticalContainer.headerPanel.Controls.Add(menuStrip);
						break;
					default:
						verticalContainer.verticalTableLayout1.Controls.Add(GetCurrentTestInfoPane(), 0, 0);
						verticalContainer.verticalTableLayout1.Controls.Add(GetErrorPane(), 0, 1);
						verticalContainer.verticalTableLayout1.Controls.Add(GetFixPane(), 0, 2);
						verticalContainer.verticalTableLayout1.Controls.Add(GetTaskListPane(), 0, 3);
						verticalContainer.verticalTableLayout1.Controls.Add(GetStyleTipPane(), 0, 4);
						verticalContainer.verticalTableLayout1.Controls.Add(GetMultiTestPane(), 0, 5);
						verticalContainer.verticalTableLayout1.Controls.Add(GetIndicatorsPane(), 0, 6);
						verticalContainer.headerPanel.Controls.Add(menuStrip);
						break;
				}
			}
			else
			{
				isVerticalLayout = false;
				if (horizontalContainer == null)
					horizontalContainer = new HorizontalContainer();
				horizontalContainer.Clear();
				// The horizontal branch records the pane height, then rebuilds the three column
				// panels from scratch so no pane stays in an old column.
				lastHeight = Height;
				leftPanel.Controls.Clear();
				middlePanel.Controls.Clear();
				rightPanel.Controls.Clear();
				Controls.Add(horizontalContainer);
				GetStartOptionsPane().Visible = false;
				GetStartOptionsPane().Dock = DockStyle.Left;
				GetStyleTipPane().Dock = DockStyle.Left;
				GetErrorPane().Dock = DockStyle.Left;
				GetTaskListPane().Dock = DockStyle.Left;
				GetMultiTestPane().Dock = DockStyle.Left;

				switch (mode)
				{
					case withNoneOpened:
						leftPanel.Controls.Add(GetIndicatorsPane());
						leftPanel.Controls.Add(GetStartButtonsPane());
						leftPanel.Controls.Add(GetStartInstructionsPane());
						horizontalContainer.LeftLayoutPanel.Controls.Add(leftPanel, 0, 0);
						horizontalContainer.LeftLayoutPanel.Controls.Add(GetStartOptionsPane(), 1, 0);
						horizontalContainer.LeftLayoutPanel.Controls.Add(GetMultiTestPane(), 2, 0);
						horizontalContainer.TopPanel.Controls.Add(menuStrip);
						break;
					case secondOption:
						GetStartInstructionsPane().Dock = DockStyle.Left;
						leftPanel.Controls.Add(GetStartInstructionsPane());
						leftPanel.Controls.Add(GetIndicatorsPane());
						leftPanel.Controls.Add(GetAdditionalInfoPane());
						horizontalContainer.LeftLayoutPanel.Controls.Add(leftPanel, 0, 0);
						horizontalContainer.LeftLayoutPanel.Controls.Add(GetTaskListPane(), 1, 0);
						horizontalContainer.LeftLayoutPanel.Controls.Add(GetStyleTipPane(), 2, 0);
						horizontalContainer.LeftLayoutPanel.Controls.Add(GetMultiTestPane(), 3, 0);
						horizontalContainer.TopPanel.Controls.Add(menuStrip);
						break;
					default:
						leftPanel.Controls.Add(GetErrorPane());
						leftPanel.Controls.Add(GetIndicatorsPane());
						leftPanel.Controls.Add(GetCurrentTestInfoPane());
						horizontalContainer.LeftLayoutPanel.Controls.Add(leftPanel, 0, 0);
						horizontalContainer.LeftLayoutPanel.Controls.Add(GetTaskListPane(), 1, 0);
						middlePanel.Controls.Add(GetStyleTipPane());
						middlePanel.Controls.Add(GetFixPane());
						horizontalContainer.LeftLayoutPanel.Controls.Add(middlePanel, 2, 0);
						horizontalContainer.LeftLayoutPanel.Controls.Add(GetMultiTestPane(), 3, 0);
						horizontalContainer.TopPanel.Controls.Add(menuStrip);
						break;
				}
				horizontalContainer.Refresh();
			}
			ResumeLayout();
		}

		/// <summary>
		/// This method is installed as the vertical table's GetMinimumSize callback. It switches on
		/// FunctionChooser, not on the mode last passed to LayoutPanes. Only the height is set, and
		/// the width stays 0. For example, with defaultHeight at 386, an offset of 20 and a visible
		/// 30-pixel indicator pane with 6 pixels of vertical margin, the height is 386 - 20 + 36 =
		/// 402.
		/// </summary>
		private Size GetMinimumContainerSize()
		{
			if (isVerticalLayout && verticalContainer != null)
			{
				Size requestedSizeHere = Size.Empty;

				switch (FunctionChooser)
				{
					case withNoneOpened:
						// In the start mode the minimum reaches the bottom of the start buttons,
						// or the bottom of the options pane when that pane is visible, plus that
						// pane's bottom margin.
						requestedSizeHere.Height = GetStartButtonsPane().Bottom + GetStartButtonsPane().Margin.Bottom;
						if (GetStartOptionsPane().Visible) requestedSizeHere.Height = GetStartOptionsPane().Bottom + GetStartOptionsPane().Margin.Bottom;
						break;
					case secondOption:
						requestedSizeHere.Height = compactHeight - GetTaskListPane().GetButtonPanelOffset();
						break;
					default:
						requestedSizeHere.Height = defaultHeight - GetTaskListPane().GetButtonPanelOffset();
						break;
				}

				if (GetIndicatorsPane().Visible) requestedSizeHere.Height = requestedSizeHere.Height + (GetIndicatorsPane().Height + GetIndicatorsPane().Margin.Vertical);

				return requestedSizeHere;
			}
			else
				return Size.Empty;
		}

		/// <summary>
		/// This handler is wired to the container's LayoutResize and is also called directly when
		/// the indicators pane's visibility changes. A visible indicators pane raises every
		/// threshold by its height plus vertical margin. For example, 524 plus 36 means the style
		/// tip pane collapses below 560.
		/// </summary>
		private void OnContainerResize(object sender, EventArgs e)
		{
			if (isVerticalLayout && verticalContainer != null)
            {
				Control hasChanged = sender as Control;

				// A sender that is not a Control is ignored, so lastHeight and the collapse states
				// keep their previous values.
				if (hasChanged != null)
				{
					int quickRemovedHeight = GetIndicatorsPane().Visible ? GetIndicatorsPane().Height + GetIndicatorsPane().Margin.Vertical : 0;

					GetStyleTipPane().SetCollapsed((verticalContainer.Height < panelMinimumHeights[0] + quickRemovedHeight));
					GetErrorPane().SetCollapsed((verticalContainer.Height < panelMinimumHeights[1] + quickRemovedHeight));
					GetStyleTipPane().SetSuppressed((verticalContainer.Height < panelMinimumHeights[2] + quickRemovedHeight));

					lastHeight = hasChanged.Height;
				}
				
			}
		}

		/// <summary>
		/// The pane is created hidden. Because its VisibleChanged handler is attached only when the
		/// pane is created, it is subscribed exactly once.
		/// </summary>
		internal IndicatorsPane GetIndicatorsPane()
		{
			if (indicatorsPane == null)
			{
				indicatorsPane = new IndicatorsPane(); 
				indicatorsPane.Visible = false;
				indicatorsPane.VisibleChanged += new EventHandler(OnIndicatorsVisibleChanged);
			}
			return indicatorsPane;
		}

		/// <summary>
		/// Runs the collapse checks again and refreshes the layout, so showing or hiding the
		/// indicators shifts the thresholds at once. It does nothing before a vertical container
		/// exists.
		/// </summary>
		private void OnIndicatorsVisibleChanged(object sender, EventArgs e)
		{
			if (verticalContainer != null)
			{
				OnContainerResize(verticalContainer.verticalTableLayout1, null);
				verticalContainer.RefreshLayout();
			}
		}
	}

}
