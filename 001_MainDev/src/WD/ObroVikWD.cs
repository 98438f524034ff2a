using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Collections.Generic;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using ObroVik.Extensions;

namespace ObroVik.WD
{	
	/// <summary>
	///	Represents the method that handles the AfterTaskPaneHide event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	[ComVisible(false)]
	public delegate void	OBDELIXAfterTaskPaneHideEventHandler(object sender, OBDELIXAfterTaskPaneHideEventArgs e);

	/// <summary>
	///	Represents the method that handles the AfterTaskPaneShow event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	[ComVisible(false)]
	public delegate void	OBDELIXAfterTaskPaneShowEventHandler(object sender, OBDELIXAfterTaskPaneShowEventArgs e);

	/// <summary>
	///	Represents the method that handles the BeforeTaskPaneInstanceCreate event.
	/// </summary>	
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	[ComVisible(false)]
	public delegate void	OBDELIXBeforeTaskPaneInstanceCreateEventHandler(object sender, OBDELIXBeforeTaskPaneInstanceCreateEventArgs e);

	/// <summary>
	///	Represents the method that handles the BeforeTaskPaneShow event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	[ComVisible(false)]
	public delegate void	OBDELIXBeforeTaskPaneShowEventHandler(object sender, OBDELIXBeforeTaskPaneShowEventArgs e);

	/// <summary>
	///	Represents the method that handles the CloseButtonClick event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	[ComVisible(false)]
	public delegate void	OBDELIXCloseButtonClickEventHandler(object sender, OBDELIXCloseButtonClickEventArgs e);
		
	/// <summary>
	///	Represents the method that handles the DPIChanged event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	public delegate void	ADXDPIChangedEventHandler(object sender, ADXDPIChangedEventArgs e);

	/// <summary>
	///	Represents the method that handles the Enter event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	[ComVisible(false)]
	public delegate void	OBDELIXEnterEventHandler(object sender, OBDELIXEnterEventArgs e);

	/// <summary>
	/// Each member is a single bit in the high five bits of one byte, so they combine freely, and
	/// all five together make 0xF8. For example, ShortTerm | Now is 0x90. Bits 0x01 to 0x04 have no
	/// name, so a value that carries any of them prints as a plain number from ToString.
	/// </summary>
	[Flags]
	internal enum OBDELIXEntryIDFlags
	{
		/// <summary>
		/// ShortTerm is the top bit of the byte, and the members step down one bit at a time to
		/// NotReserved.
		/// </summary>
		ShortTerm   = 0x80,
		NotRecip    = 0x40,
		ThisSession = 0x20,
		Now         = 0x10,
		NotReserved = 0x08
	}

	/// <summary>
	///	Represents the method that handles the Error event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	[ComVisible(false)]
	public delegate void    OBDELIXErrorEventHandler(object sender, OBDELIXErrorEventArgs e);

	/// <summary>
	///	Represents the method that handles the Initialize event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	[ComVisible(false)]
	public delegate void	OBDELIXInitializeEventHandler(object sender, OBDELIXInitializeEventArgs e);

	/// <summary>
	///	Represents the method that handles the Leave event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>	
	[ComVisible(false)]
	public delegate void	OBDELIXLeaveEventHandler(object sender, OBDELIXLeaveEventArgs e);
	
	/// <summary>
	/// Represents the applications that host an Office Add-in.
	/// </summary>
	[Flags]
	[ComVisible(false)]
	internal enum OBDELIXOfficeHostApp
	{
		/// <summary>Unidentified.</summary>
		ohaUnknown = 0,
		/// <summary>Excel.</summary>
		ohaExcel = 1,
		/// <summary>Word.</summary>
		ohaWord = 2,
		/// <summary>Outlook.</summary>
		ohaOutlook = 4,
		/// <summary>PowerPoint.</summary>
		ohaPowerPoint = 8,
		/// <summary>Access.</summary>
		ohaAccess = 16,
		/// <summary>Project.</summary>
		ohaProject = 32,
		/// <summary>FrontPage.</summary>
		ohaFrontPage = 64,
		/// <summary>MapPoint.</summary>
		ohaMapPoint = 128,
		/// <summary>Visio.</summary>
		ohaVisio = 256,
		/// <summary>Publisher.</summary>
		ohaPublisher = 512,
	}

	/// <summary>
	/// Sequential layout fixes this field order for the native side. pType is one byte, so padding
	/// follows it up to the alignment that position needs. visible marshals as a four-byte Win32
	/// BOOL. themeIndex and splitterSize take two bytes each and sit next to each other at the end.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct OBDELIXOlCTPParams
	{
		/// <summary>
		/// pType is a byte, so only values 0 to 255 fit.
		/// </summary>
		internal byte pType;
		internal ObdelixDockPosition position;
		internal int size;
		/// <summary>
		/// splitter is unsigned, unlike the int Splitter field in AppWindowProperty, so negative
		/// values cannot be carried here.
		/// </summary>
		internal uint splitter;
		internal int hostVersion;
		internal bool visible;
		/// <summary>
		/// themeIndex is 16 bits wide, so any value assigned to it must lie within -32768 to 32767.
		/// </summary>
		internal short themeIndex;
		internal short splitterSize;
	}

	/// <summary>
	/// Represents the caching strategy for the Explorers / Inspectors collections.
	/// </summary>
	[ComVisible(false)]
	internal enum OBDELIXOlCachingStrategy
	{
		/// <summary>Doesn't cache.</summary>
		None,
		/// <summary>Each instance contains its own collection of the Inspectors / Explorers.</summary>
		NewInstanceForEachFolder,
		/// <summary>One instance of the AddinManager object in Outlook contains one collection of the Inspectors / Explorers.</summary>
		OneInstanceForAllFolders
	}

	/// <summary>
	/// Represents a cause for the inspector's showing.
	/// </summary>
	internal enum OBDELIXOlCauseInspectorFormShowing
	{
		/// <summary>
		/// The values are explicit and contiguous from 0 to 7, so a new cause belongs at the end to
		/// keep the existing numbers stable.
		/// </summary>
		NewInspector = 0,
		ChangingWordInspectorHandle = 1,
		PreviewOff = 2,
		InspectorActivate = 3,
		ItemApplyMethod = 4,
		FormShowMethod = 5,
		ChangingItemLayout = 6,
		/// <summary>
		/// This is 7, while Transaction.RefreshInspectorTab is 1. The two enums share the name but
		/// not the number, so a cast between them does not carry the meaning.
		/// </summary>
		RefreshInspectorTab = 7
	}

	/// <summary>
	/// The values are implicit, from Initialize 0 through ViewSwich 9, so inserting a member
	/// renumbers everything after it. default(OBDELIXOlCodeContext) is Initialize. NewInspector
	/// here is 1, while OBDELIXOlCauseInspectorFormShowing.NewInspector is 0, so the two enums
	/// cannot be interchanged by cast.
	/// </summary>
	internal enum OBDELIXOlCodeContext
	{
		Initialize, NewInspector, InspectorClose, InspectorActivate,
        /// <summary>
        /// ViewSwich is the last member at 9. New contexts added after it leave the existing values
        /// unchanged.
        /// </summary>
        UnregisterInspector, NewExplorer, ExplorerClose, FolderEvent, WebViewProcess, ViewSwich
	}

	/// <summary>
	/// Represents the Microsoft Outlook's standard default folders.
	/// </summary>
	[ComVisible(false)]
	internal enum OBDELIXOlDefaultFolders
	{
		/// <summary>The Deleted Items folder for the default Message Store.</summary>
		olFolderDeletedItems = 3,
		/// <summary>The Outbox folder for the default Message Store.</summary>
		olFolderOutbox = 4,
		/// <summary>The Sent Items folder for the default Message Store.</summary>
		olFolderSentMail = 5,
		/// <summary>The Inbox folder for the default Message Store.</summary>
		olFolderInbox = 6,
		/// <summary>The Calendar folder in the default Message Store.</summary>
		olFolderCalendar = 9,
		/// <summary>The Contacts folder in the default Message Store.</summary>
		olFolderContacts = 10,
		/// <summary>The Journal folder in the default Message Store.</summary>
		olFolderJournal = 11,
		/// <summary>The Notes folder in the default Message Store.</summary>
		olFolderNotes = 12,
		/// <summary>The Tasks folder in the default Message Store.</summary>
		olFolderTasks = 13,		
		/// <summary>The Drafts folder in the default Message Store.</summary>
		olFolderDrafts = 16,
		/// <summary>The AllPublicFolders folder.</summary>
		olPublicFoldersAllPublicFolders = 18,
		/// <summary>The Conflicts folder in the default Message Store.</summary>
		olFolderConflicts = 19,
		/// <summary>The SyncIssues folder in the default Message Store.</summary>
		olFolderSyncIssues = 20,
		/// <summary>The LocalFailures folder in the default Message Store.</summary>
		olFolderLocalFailures = 21,
		/// <summary>The ServerFailures folder in the default Message Store.</summary>
		olFolderServerFailures = 22,
		/// <summary>The Junk folder.</summary>
		olFolderJunk = 23,
	}

	/// <summary>
	/// Specifies the valid type of Item objects.
	/// </summary>
	[Flags()]
	internal enum OBDELIXOlExplorerItemTypes
	{
		/// <summary>The item is unknown.</summary>
		olUnknownItem = 0,
		/// <summary>A Message item.</summary>
		olMailItem = 1,
		/// <summary>An Appointment item.</summary>
		olAppointmentItem = 2,
		/// <summary>A Contact item.</summary>
		olContactItem = 4,
		/// <summary>A Task item.</summary>
		olTaskItem =8,
		/// <summary>A Journal item.</summary>
		olJournalItem =16,
		/// <summary>A Note item.</summary>
		olNoteItem =32,
		/// <summary>A Post item.</summary>
		olPostItem =64,
		/// <summary>A Distribution item.</summary>
		olDistributionListItem =128
	}

	/// <summary>
	/// Specifies the layout of a UserTaskPane object in an Explorer.
	/// </summary>
	[ComVisible(false)]
	internal enum OBDELIXOlExplorerLayout
	{
		/// <summary>The layout of a UserTaskPane is unknown.</summary>
		Unknown,
		/// <summary>The UserTaskPane docked at the top of the SubPane area.</summary>
		TopSubpane,
		/// <summary>The UserTaskPane docked at the bottom of the SubPane area.</summary>
		BottomSubpane,
		/// <summary>The UserTaskPane docked at the right of the SubPane area.</summary>
		RightSubpane,
		/// <summary>The UserTaskPane undocked in the WebView pane area.</summary>
		WebViewPane = 5,
		/// <summary>The UserTaskPane docked at the left of the SubPane area.</summary>
		LeftSubpane = 6,
		/// <summary>The UserTaskPane docked at the bottom in the OutlookBar area.</summary>
		BottomOutlookBar = 7,
		/// <summary>The UserTaskPane docked at the bottom in the NavigationPane area.</summary>
		BottomNavigationPane = 8,
		/// <summary>The UserTaskPane docked at the bottom in the TodoBar area.</summary>
		BottomTodoBar = 9,
		/// <summary>The UserTaskPane docked at the top in the Reading Pane area.</summary>
		TopReadingPane = 10,
		/// <summary>The UserTaskPane docked at the bottom in the Reading Pane area.</summary>
		BottomReadingPane = 11,
		/// <summary>The UserTaskPane docked at the left in the Reading Pane area.</summary>
		LeftReadingPane = 12,
		/// <summary>The UserTaskPane docked at the right in the Reading Pane area.</summary>
		RightReadingPane = 13,
		/// <summary>The UserTaskPane docked in or around the Reading Pane area.</summary>
		ReadingPane = 101,
		/// <summary>The UserTaskPane docked in or around the FolderView area.</summary>
		FolderView = 102
	}

	/// <summary>
	/// Specifies a value that indicates in which user interface elements of an Explorer window the user task pane can be docked or undocked.
	/// </summary>
	[Flags()]
	internal enum OBDELIXOlExplorerLayoutGroups
	{
		/// <summary>The layout groups is unknown.</summary>		
		Unknown =	0,
		/// <summary>The user interface element.</summary>
		OutlookBar =	1 << 0,
		/// <summary>The user interface element.</summary>	
		NavigationPane =	1 << 1,
		/// <summary>The user interface element.</summary>
		ReadingPane = 1 << 2,		
		/// <summary>The user interface element.</summary>		
		TodoBar = 1 << 3,
		/// <summary>The user interface element.</summary>		
		SuperGrid = 1 << 4,
		/// <summary>The user interface element.</summary>		
		WebViewPane = 1 << 5,
		/// <summary>The user interface element.</summary>		
		Dock = 1 << 6,
		/// <summary>The user interface element.</summary>		
		All = OutlookBar | NavigationPane | ReadingPane | TodoBar | SuperGrid | WebViewPane | Dock
	}

	/// <summary>
	/// Specifies the valid type of Item objects.
	/// </summary>
	[Flags()]
	internal enum OBDELIXOlInspectorItemTypes
	{
		/// <summary>The item is unknown.</summary>
		olUnknown =0,
		/// <summary>A Recipient item.</summary>
		olRecipient =1,
		/// <summary>An Appointment item.</summary>
		olAppointment =2,
		/// <summary>A Meeting request item.</summary>
		olMeetingRequest =4,
		/// <summary>A Meeting cancellation item.</summary>
		olMeetingCancellation =8,
		/// <summary>A Negative response for a meeting.</summary>
		olMeetingResponseNegative =16,
		/// <summary>A List of response for a meeting.</summary>
		olMeetingResponseTentative =64,
		///<summary>A Positive response for a meeting.</summary>
		olMeetingResponsePositive =32,
		///<summary>A Contact item.</summary>
		olContact =128,
		///<summary>A Journal item.</summary>
		olJournal =256,
		///<summary>A Mail item.</summary>
		olMail =512,
		///<summary>A Post item.</summary>
		olPost =1024,
		///<summary>A Task item.</summary>
		olTask =2048,
		///<summary>A Task request item.</summary>
		olTaskRequest =4096,
		///<summary>A Task request update item.</summary>
		olTaskRequestUpdate =8192,
		///<summary>A Task request accept item.</summary>
		olTaskRequestAccept =16384,
		///<summary>A Task request decline item.</summary>
		olTaskRequestDecline =32768,
		///<summary>A Distribution item.</summary>
		olDistributionList =65536,
		///<summary>A Report item.</summary>
		olReport =131072,
		///<summary>A Sharing item.</summary>
		olSharing 	=262144,
		///<summary>A Mobile note item.</summary>
		olMobile 	=524288	
	}

	/// <summary>
	/// Specifies the layout of a UserTaskPane object in an Inspector.
	/// </summary>
	[ComVisible(false)]
	internal enum OBDELIXOlInspectorLayout
	{
		/// <summary>The layout of a taskpane is unknown.</summary>
		Unknown,
		/// <summary>The UserTaskPane docked at the top of the SubPane area.</summary>
		TopSubpane,
		/// <summary>The UserTaskPane docked at the bottom of the SubPane area.</summary>
		BottomSubpane,
		/// <summary>The UserTaskPane docked at the right of the SubPane area.</summary>
		RightSubpane,
		/// <summary>The UserTaskPane docked at the left of the SubPane area.</summary>
		LeftSubpane,
		/// <summary>The UserTaskPane docked in or around the message text area.</summary>
		InspectorRegion = 103
	}

	/// <summary>
	/// Specifies the view mode of an Item or a Form.
	/// </summary>
	[Flags()]
	internal enum OBDELIXOlInspectorMode
	{
		/// <summary>If the Item or the Form in a Read Mode.</summary>
		Read = 0x0001,
		/// <summary>If the Item or the Form in a Compose (Write) Mode.</summary>
		Compose = 0x0002
	}

	/// <summary>
	/// Specifies the type of the email editor.
	/// </summary>
	internal enum OBDELIXOlMailPostInspectorType
	{
		/// <summary>Reserved.</summary>
		Unknown,
		/// <summary>Standard Outlook Editor.</summary>
		Standard,
		/// <summary>Word as the email editor.</summary>
		WordEditor
	}

	/// <summary>
	/// Represents the constants used to specify the type of pane.
	/// </summary>
	[ComVisible(false)]
	internal enum OBDELIXOlPane
	{
		/// <summary>The rectangular area where messages are shown-either the InfoBar and message header region, or the InfoBar, message header region, and preview pane.</summary>
		olFolderList	= 2,
		/// <summary>The section where the Buttons (Mail, Contacts, and so on) or Navigation Buttons (in Outlook 2003) or the Navigation Pane (in Outlook 2007) are located.</summary>
		olNavigationPane = 4,
		/// <summary>The OutlookBar pane.</summary>
		olOutlookBar = 1,
		/// <summary>The rectangular are below the selected item where you can preview the item without opening it.</summary>
		olPreview = 3
	}

	/// <summary>
	/// Specifies the layout of the reading pane in an Explorer window.
	/// </summary>
	[Flags()]
	internal enum OBDELIXOlReadingPaneLayout
	{
		/// <summary>
		/// These are exact codes: Right 7221, Bottom 7222, Off 7223. An uninitialized value is 0
		/// and names none of them.
		/// </summary>
		Right = 7221,
		Bottom = 7222,
		Off = 7223,
	}

	/// <summary>
	/// Outlook splitter behavior constants.
	/// </summary>
	[ComVisible(false)]
	internal enum OBDELIXOlSplitterBehavior
	{
		/// <summary>No splitter.</summary>
		None,
		/// <summary>Standard splitter.</summary>
		Standard,
	}

	/// <summary>
	/// Represents a constant for type of subpane.
	/// </summary>
	[ComVisible(false)]
	internal enum OBDELIXOlSubPaneType
	{
		/// <summary>Unknown.</summary>
		Unknown,

		/// <summary>Explorer's subpane.</summary>
		Explorer,

		/// <summary>Inspector's subpane.</summary>
		Inspector,

		/// <summary>Explorer's reading pane.</summary>
		ReadingPane
	}
	
	/// <summary>
	/// This enum has the same members and values as ObdelixVisualStyle and OBDELIXWordVisualStyle:
	/// Default 0 and Office2007Plus 1. A cast between them keeps its meaning only while all three
	/// stay in this order.
	/// </summary>
	[ComVisible(false)]
	internal enum OBDELIXOlVisualStyle
	{
		Default, Office2007Plus
	}

	/// <summary>
	/// Represents the Microsoft Outlook versions.
	/// </summary>
	internal enum OBDELIXOutlookVersion
	{		
		/// <summary>Unknown.</summary>
		vUnknown = 0,
		/// <summary>Microsoft Office Outlook 2000.</summary>
		v2000 = 9,
		/// <summary>Microsoft Office Outlook 2002.</summary>
		v2002 = 10,
		/// <summary>Microsoft Office Outlook 2003.</summary>
		v2003 = 11,
		/// <summary>Microsoft Office Outlook 2007.</summary>
		v2007 = 12,
		/// <summary>Microsoft Office Outlook 2010.</summary>
		v2010 = 14,
		/// <summary>Microsoft Office Outlook 2013.</summary>
		v2013 = 15,
		/// <summary>Microsoft Office Outlook 2016.</summary>
		v2016 = 16
	}

	/// <summary>
	///	Represents the method that handles the PostMessageReceived event.
	/// </summary>
	/// <param name="sender">The source from which the event originated.</param>
	/// <param name="e">The data for the event.</param>
	[ComVisible(false)]
	public delegate void    OBDELIXPostMessageReceivedEventHandler(object sender, OBDELIXPostMessageReceivedEventArgs e);

	///	<summary>
	///	Specifies the available border style for a taskpane.
	///	</summary>
	/// <example>This example specifies the border style to FixedSingle for a <b>Taskpane</b> with the ID '6330F060-EF86-4a23-AC74-7AD98EA6DFC1'.
	///    <para/>
	///    <para>For C#:</para>
	///    <code>
	///    taskpane1.RegionBorder = OBDELIXRegionBorderStyle.FixedSingle;
	///    </code>
	///    <para/>
	///    <para>For VB:</para>
	///    <code>
	///    taskpane1.RegionBorder = 1
	///    </code>
	/// </example>
	[ComVisible(false)]
	public enum OBDELIXRegionBorderStyle 
	{ 
		/// <summary>The taskpane displays without a border.</summary>
		None,
		/// <summary>The taskpane displays a default border<para/>.</summary>
		FixedSingle 
	}


	/// <summary>
	/// Specifies the state of a taskpane.
	/// </summary>
	public enum OBDELIXRegionState 
	{
		/// <summary>The taskpane is displayed at its normal size `(i.e., as the user last resized it).</summary>
		Normal = 1,
		/// <summary>The taskpane is hidden.</summary>
		Hidden = 2,
		/// <summary>The taskpane is minimized as an icon on the taskbar.</summary>
		Minimized = 3
	}

	/// <summary>
	/// Specifies the suggested service type for the window's controllers.
	/// </summary>
	[Flags()]
	internal enum ServiceFormTypes
	{
		/// <summary>Ignored SuperGrid form.</summary>
		SuperGrid = 16,
		/// <summary>Ignored ReadingPane form.</summary>
		ReadingPane = 32,
		/// <summary>Ignored Inspector form.</summary>
		Inspector = 64
	}


	/// <summary>
	/// Defines the synchronization events used by an Office document.
	/// </summary>
	[ComVisible(false)]
	public enum OBDELIXSyncEventType
	{
		/// <summary>The document has been initiated for synchronization. This allows the add-in to save a copy (including any changes) locally before being over-written by the server version.</summary>
		seDownloadInitiated,
		/// <summary>The document was downloaded successfully.</summary>
		seDownloadSucceeded,
		/// <summary>The document download failed.</summary>
		seDownloadFailed,
		/// <summary>The document has been initiated for upload. This allows the add-in to prompt the user to resolve any issues with file name, the conflict in file names, etc.</summary>
		seUploadInitiated,
		/// <summary>The document was uploaded successfully.</summary>
		seUploadSucceeded,
		/// <summary>The document upload failed.</summary>
		seUploadFailed,
		/// <summary>The document download completed without any changes.</summary>
		seDownloadNoChange,
		/// <summary>The document download was cancelled because the user is working offline.</summary>
		seOffline
	}

	/// <summary>
	/// Defines drop positions.
	/// </summary>
	[Flags]
	public enum OBDELIXWordAllowedDropPositions
	{
		/// <summary>Reserved.</summary>
		Unknown		  = 0,
		/// <summary>Top position.</summary>
		Top			      = 1 << 0,
		/// <summary>Bottom position.</summary>
		Bottom		    = 1 << 1,
		/// <summary>Right position.</summary>
		Right		      = 1 << 2,
		/// <summary>Left position.</summary>
		Left		      = 1 << 3
	}

	///	<summary>
	///	Defines constants for types of document splitter behaviors.
	///	</summary>
	[ComVisible(false)]
	public enum OBDELIXWordSplitter
	{
		/// <summary>No document splitter.</summary>
		None,
		/// <summary>Standard document splitter.</summary>
		Standard,
	}

	/// <summary>
	/// Specifies the taskpane position.
	/// </summary>
	[ComVisible(false)]
	public enum OBDELIXWordTaskPanePosition
	{
		/// <summary>Reserved.</summary>
		Unknown = 0,
		///<summary>Top position.</summary>
		Top = 1,
		///<summary>Bottom position.</summary>
		Bottom = 2,
		///<summary>Right position.</summary>
		Right = 3,
		///<summary>Left position.</summary>
		Left = 6
	}

	/// <summary>
	/// This enum must match OBDELIXOlVisualStyle and ObdelixVisualStyle value for value, because a
	/// cast between them relies on Default being 0 and Office2007Plus being 1.
	/// </summary>
	[ComVisible(false)]
	public enum OBDELIXWordVisualStyle
	{
		Default, Office2007Plus
	}

	/// <summary>
	/// Represents the form state.
	/// </summary>
	internal enum ActiveFormStatus
	{
		/// <summary>Unknown.</summary>
		Any,
		/// <summary>Active.</summary>
		Active,
		/// <summary>Unknown.</summary>
		NotActive
	}

	/// <summary>
	/// There is no StructLayout attribute, but a C# struct is laid out sequentially by default. The
	/// fields follow the Win32 CWPSTRUCT order: lParam first, then wParam, message and hwnd, which
	/// is the reverse of the usual hwnd, message, wParam, lParam order. In a 64-bit process the
	/// offsets are 0, 8, 16 and 24, for a total of 32 bytes. In a 32-bit process they are 0, 4, 8
	/// and 12, for 16 bytes.
	/// </summary>
	internal struct CWPSTRUCT 
	{	
		/// <summary>
		/// The field names are lowercase and do not match the wparam/lparam order used elsewhere,
		/// so take care when copying values across.
		/// </summary>
		public IntPtr lparam;
		public IntPtr wparam;
		/// <summary>
		/// message is 4 bytes wide. In a 64-bit process, 4 bytes of padding follow it so that hwnd
		/// lands on an 8-byte boundary at offset 24.
		/// </summary>
		public int   message;
		public IntPtr hwnd;
	}

	/// <summary>
	/// Contains information about window activate.
	/// </summary>
	internal enum ContextCause
	{
		/// <summary>Initial cause.</summary>
		Unknown,
		/// <summary>The cause is window activate event.</summary>
		WindowActivate,
		/// <summary>The cause is changing in document.</summary>
		DocumentChange,
		/// <summary>The cause is a new document.</summary>
		DocumentOpen
	}

	/// <summary>
	/// Represents the state of the embedded form.
	/// </summary>
	[ComVisible(false)]
	internal enum EmbeddedFormStates
	{
		/// <summary>The embedded form is visible.</summary>
		Visible = 1,
		/// <summary>The message refers to the embedded form.</summary>
		Active = 2
	}

	#region Word wrapper interface
	/// <summary>
	/// Defines the events exposed by the Microsoft Office Word Application object.
	/// </summary>
	[ComVisible(false), ComImport,
	Guid("000209fe-0000-0000-c000-000000000046"),
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IWordApplicationEvents2
	{
		/// <summary>
		/// StartupEvent - Occurs when Word starts.
		/// </summary>
		[DispId(1)]
		void Startup();

		/// <summary>
		/// QuitEvent - Occurs when Word quits.
		/// </summary>
		[DispId(2)]
		void Quit();

		/// <summary>
		/// DocumentChangeEvent - Occurs when another document is brought to the front or a new document is created.
		/// </summary>
		[DispId(3)]
		void DocumentChange();

		/// <summary>
		/// DocumentOpenEvent - Occurs when a document is opened.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		[DispId(4)]
		void DocumentOpen(object doc);

		/// <summary>
		/// DocumentBeforeCloseEvent - Occurs before a document is closed.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(6)]
		void DocumentBeforeClose(object doc, ref bool cancel);

		/// <summary>
		/// DocumentBeforePrintEvent - Occurs before a document is printed.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(7)]
		void DocumentBeforePrint(object doc, ref bool cancel);


		/// <summary>
		/// DocumentBeforeSaveEvent - Occurs before any open document is saved.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="saveAsUI">Type: False</param>
		/// <param name="cancel">Type: False</param>
		[DispId(8)]
		void DocumentBeforeSave(object doc, ref bool saveAsUI, ref bool cancel);

		/// <summary>
		/// NewDocumentEvent - Occurs when a new document is created.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		[DispId(9)]
		void NewDocument(object doc);

		/// <summary>
		/// WindowActivateEvent - Occurs when any document window is activated.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param> 
		/// <param name="wn">Type: Word.Window.</param> 
		[DispId(10)]
		void WindowActivate(object doc, object wn);

		/// <summary>
		/// WindowDeactivateEvent - Occurs when a document window loses focus.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param> 
		/// <param name="wn">Type: Word.Window.</param> 
		[DispId(11)]
		void WindowDeactivate(object doc, object wn);

		/// <summary>
		/// WindowSelectionChangeEvent - Occurs when the window selection changes.
		/// </summary>
		/// <param name="sel">Type: Word.Selection.</param> 
		[DispId(12)]
		void WindowSelectionChange(object sel);

		/// <summary>
		/// WindowBeforeRightClickEvent - Occurs before the user clicks the right mouse button.
		/// </summary>
		/// <param name="sel">Type: Word.Selection.</param>		
		/// <param name="cancel">Type: False</param>
		[DispId(13)]
		void WindowBeforeRightClick(object sel, ref bool cancel);

		/// <summary>
		/// WindowBeforeDoubleClickEvent - Occurs before the user double-clicks any items.
		/// </summary>
		/// <param name="sel">Type: Word.Selection.</param>		
		/// <param name="cancel">Type: False</param>
		[DispId(14)]
		void WindowBeforeDoubleClick(object sel, ref bool cancel);
	}

	/// <summary>
	/// Defines the events exposed by the Microsoft Office Word application object.
	/// </summary>
	[ComVisible(false), ComImport,
    Guid("00020A00-0000-0000-C000-000000000046"),
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IWordApplicationEvents3
	{
		/// <summary>
		/// StartupEvent - Occurs when Word starts.
		/// </summary>
		[DispId(1)]
		void Startup();

		/// <summary>
		/// QuitEvent - Occurs when Word quits.
		/// </summary>
		[DispId(2)]
		void Quit();

		/// <summary>
		/// DocumentChangeEvent - Occurs when another document is brought to the front or a new document is created.
		/// </summary>
		[DispId(3)]
		void DocumentChange();

		/// <summary>
		/// DocumentOpenEvent - Occurs when a document is opened.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		[DispId(4)]
		void DocumentOpen(object doc);

		/// <summary>
		/// DocumentBeforeCloseEvent - Occurs before a document is closed.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(6)]
		void DocumentBeforeClose(object doc, ref bool cancel);

		/// <summary>
		/// DocumentBeforePrintEvent - Occurs before a document is printed.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(7)]
		void DocumentBeforePrint(object doc, ref bool cancel);


		/// <summary>
		/// DocumentBeforeSaveEvent - Occurs before any open document is saved.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="saveAsUI">Type: False</param>
		/// <param name="cancel">Type: False</param>
		[DispId(8)]
		void DocumentBeforeSave(object doc, ref bool saveAsUI, ref bool cancel);

		/// <summary>
		/// NewDocumentEvent - Occurs when a new document is created.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		[DispId(9)]
		void NewDocument(object doc);

		/// <summary>
		/// WindowActivateEvent - Occurs when any document window is activated.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param> 
		/// <param name="wn">Type: Word.Window.</param> 
		[DispId(10)]
		void WindowActivate(object doc, object wn);

		/// <summary>
		/// WindowDeactivateEvent - Occurs when a document window loses focus.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param> 
		/// <param name="wn">Type: Word.Window.</param> 
		[DispId(11)]
		void WindowDeactivate(object doc, object wn);

		/// <summary>
		/// WindowSelectionChangeEvent - Occurs when the window selection changes.
		/// </summary>
		/// <param name="sel">Type: Word.Selection.</param> 
		[DispId(12)]
		void WindowSelectionChange(object sel);

		/// <summary>
		/// WindowBeforeRightClickEvent - Occurs before the user clicks the right mouse button.
		/// </summary>
		/// <param name="sel">Type: Word.Selection.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(13)]
		void WindowBeforeRightClick(object sel, ref bool cancel);

		/// <summary>
		/// WindowBeforeDoubleClickEvent - Occurs before the user double-clicks any items.
		/// </summary>
		/// <param name="sel">Type: Word.Selection.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(14)]
		void WindowBeforeDoubleClick(object sel, ref bool cancel);


		/// <summary>
		/// Allows customization of the electronic postage property dialog box.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		[DispId(15)]
		void EPostagePropertyDialog(object document); 

		/// <summary>
		/// Occurs when an EPostage object transitions from a state without an image to a state with an image. Use the EPostageInsert event to customize or override the default image for an EPostage object.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		[DispId(16)]
		void EPostageInsert(object document);

		/// <summary>
		/// Occurs after completing merge operations.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="documentResult">Type: Word.Document.</param>  
		[DispId(17)]
		void MailMergeAfterMerge(object document, object documentResult);

		/// <summary>
		/// Occurs after a record is merged.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>  
		[DispId(18)]
		void MailMergeAfterRecordMerge(object document);

		/// <summary>
		/// Occurs prior to any merge operations.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="startRecord">Type: <see cref="System.Int64"/>.</param>
		/// <param name="endRecord">Type: <see cref="System.Int64"/>.</param>
		/// <param name="cancel">Type: <see cref="System.Boolean"/>.</param>
		[DispId(19)]
		void MailMergeBeforeMerge(object document, long startRecord, long endRecord, ref bool cancel); 

		/// <summary>
		/// Occurs prior to merging each record.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="cancel">Type: <see cref="System.Boolean"/>.</param>
		[DispId(20)]
		void MailMergeBeforeRecordMerge(object document, ref bool cancel); 

		/// <summary>
		/// Occurs before the data source in the mail merge document is activated.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		[DispId(21)]
		void MailMergeDataSourceLoad(object document);

		/// <summary>
		/// Allows extensibility when a record is changed or an edit is committed to the data source for a Mail Merge document.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="handled">Type: <see cref="System.Boolean"/>.</param>
		[DispId(22)]
		void MailMergeDataSourceValidate(object document, ref bool handled);
		
		/// <summary>
		/// Allows custom handling of the mail merge wizard action Send to "/Someone"/ from step 6 of 6 of the merge wizard.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		[DispId(23)]
		void MailMergeWizardSendToCustom(object document);

		/// <summary>
		/// Occurs when the Mail Merge Wizard state changes.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="fromState">Type: <see cref="System.Int32"/>.</param>
		/// <param name="toState">Type: <see cref="System.Int32"/>.</param>
		/// <param name="handled">Type: <see cref="System.Boolean"/>.</param>
		[DispId(24)]
		void MailMergeWizardStateChange(object document, ref int fromState, ref int toState, ref bool handled);

		/// <summary>
		/// Occurs when a window is moved or resized.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		/// <param name="window">Type: Word.Window.</param> 		
		[DispId(25)]
		void WindowSize(object document, object window);

	}

	/// <summary>
	/// Defines the events exposed by the Microsoft Office Word application object.
	/// </summary>
	[ComVisible(false), ComImport,
	Guid("00020A01-0000-0000-C000-000000000046"),
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IWordApplicationEvents4
	{
		/// <summary>
		/// StartupEvent - Occurs when Word starts.
		/// </summary>
		[DispId(1)]
		void Startup();

		/// <summary>
		/// QuitEvent - Occurs when Word quits.
		/// </summary>
		[DispId(2)]
		void Quit();

		/// <summary>
		/// DocumentChangeEvent - Occurs when another document is brought to the front or a new document is created.
		/// </summary>
		[DispId(3)]
		void DocumentChange();

		/// <summary>
		/// DocumentOpenEvent - Occurs when a document is opened.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		[DispId(4)]
		void DocumentOpen(object doc);

		/// <summary>
		/// DocumentBeforeCloseEvent - Occurs before a document is closed.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(6)]
		void DocumentBeforeClose(object doc, ref bool cancel);

		/// <summary>
		/// DocumentBeforePrintEvent - Occurs before a document is printed.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(7)]
		void DocumentBeforePrint(object doc, ref bool cancel);


		/// <summary>
		/// DocumentBeforeSaveEvent - Occurs before any open document is saved.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="saveAsUI">Type: False</param>
		/// <param name="cancel">Type: False</param>
		[DispId(8)]
		void DocumentBeforeSave(object doc, ref bool saveAsUI, ref bool cancel);

		/// <summary>
		/// NewDocumentEvent - Occurs when a new document is created.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		[DispId(9)]
		void NewDocument(object doc);

		/// <summary>
		/// WindowActivateEvent - Occurs when any document window is activated.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param> 
		/// <param name="wn">Type: Word.Window.</param> 
		[DispId(10)]
		void WindowActivate(object doc, object wn);

		/// <summary>
		/// WindowDeactivateEvent - Occurs when a document window loses focus.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param> 
		/// <param name="wn">Type: Word.Window.</param> 
		[DispId(11)]
		void WindowDeactivate(object doc, object wn);

		/// <summary>
		/// WindowSelectionChangeEvent - Occurs when the window selection changes.
		/// </summary>
		/// <param name="sel">Type: Word.Selection.</param> 
		[DispId(12)]
		void WindowSelectionChange(object sel);

		/// <summary>
		/// WindowBeforeRightClickEvent - Occurs before the user clicks the right mouse button.
		/// </summary>
		/// <param name="sel">Type: Word.Selection.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(13)]
		void WindowBeforeRightClick(object sel, ref bool cancel);

		/// <summary>
		/// WindowBeforeDoubleClickEvent - Occurs before the user double-clicks any items.
		/// </summary>
		/// <param name="sel">Type: Word.Selection.</param>
		/// <param name="cancel">Type: False</param>
		[DispId(14)]
		void WindowBeforeDoubleClick(object sel, ref bool cancel);


		/// <summary>
		/// Allows customization of the electronic postage property dialog box.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		[DispId(15)]
		void EPostagePropertyDialog(object document); 

		/// <summary>
		/// Occurs when an EPostage object transitions from a state without an image to a state with an image. Use the EPostageInsert event to customize or override the default image for an EPostage object.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		[DispId(16)]
		void EPostageInsert(object document);

		/// <summary>
		/// Occurs after completing merge operations.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="documentResult">Type: Word.Document.</param> 		
		[DispId(17)]
		void MailMergeAfterMerge(object document, object documentResult);

		/// <summary>
		/// Occurs after a record is merged.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		[DispId(18)]
		void MailMergeAfterRecordMerge(object document);

		/// <summary>
		/// Occurs prior to any merge operations.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="startRecord">Type: <see cref="System.Int64"/>.</param>
		/// <param name="endRecord">Type: <see cref="System.Int64"/>.</param>
		/// <param name="cancel">Type: <see cref="System.Boolean"/>.</param>
		[DispId(19)]
		void MailMergeBeforeMerge(object document, long startRecord, long endRecord, ref bool cancel); 

		/// <summary>
		/// Occurs prior to merging each record.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="cancel">Type: <see cref="System.Boolean"/>.</param>
		[DispId(20)]
		void MailMergeBeforeRecordMerge(object document, ref bool cancel); 

		/// <summary>
		/// Occurs before the data source in the mail merge document is activated.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		[DispId(21)]
		void MailMergeDataSourceLoad(object document);

		/// <summary>
		/// Allows extensibility when a record is changed or an edit is committed to the data source for a Mail Merge document.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="handled">Type: <see cref="System.Boolean"/>.</param>
		[DispId(22)]
		void MailMergeDataSourceValidate(object document, ref bool handled);
		
		/// <summary>
		/// Allows custom handling of the mail merge wizard action Send to "/Someone"/ from step 6 of 6 of the merge wizard.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		[DispId(23)]
		void MailMergeWizardSendToCustom(object document);

		/// <summary>
		/// Occurs when the Mail Merge Wizard state changes.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="fromState">Type: <see cref="System.Int32"/>.</param>
		/// <param name="toState">Type: <see cref="System.Int32"/>.</param>
		/// <param name="handled">Type: <see cref="System.Boolean"/>.</param>
		[DispId(24)]
		void MailMergeWizardStateChange(object document, ref int fromState, ref int toState, ref bool handled);

		/// <summary>
		/// Occurs when a window is moved or resized.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 		
		/// <param name="window">Type: Word.Window.</param> 		
		[DispId(25)]
		void WindowSize(object document, object window);

		/// <summary>
		/// Occurs when the selection changes between structured Extensible Markup Language (XML) nodes.
		/// </summary>
		/// <param name="selection">Type: Word.Window.</param> 		
		/// <param name="oldXMLNode">Type: Word.XMLNode.</param> 		
		/// <param name="newXMLNode">Type: Word.XMLNode.</param> 		
		/// <param name="reason">Type: <see cref="System.Int64"/>.</param>		
		[DispId(26)]
		void XMLSelectionChange(object selection, object oldXMLNode, object newXMLNode, ref long reason);

		/// <summary>
		/// Occurs when an XML node fails validation.
		/// </summary>
		/// <param name="xmlNode">Type: Word.XMLNode.</param>		
		[DispId(27)]
		void XMLValidationError(object xmlNode); 

		/// <summary>
		/// Occurs when the synchronization of a shared Microsoft Office Word 2007 document has completed.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param>
		/// <param name="syncEventType">Type: OBDELIXSyncEventType.</param>
		[DispId(28)]
		void DocumentSync(object document, OBDELIXSyncEventType syncEventType); 
				
		/// <summary>
		/// Occurs when an EPostage object transitions from a state without an image to a state with an image. Use the EPostageInsertEx event to customize or override the default image for an EPostage object and to get information about the EPostage object's delivery address and return address.
		/// </summary>
		/// <param name="document">Type: Word.Document.</param> 
		/// <param name="cpDeliveryAddrStart">Type: <see cref="System.Int32"/>.</param>
		/// <param name="cpDeliveryAddrEnd">Type: <see cref="System.Int32"/>.</param>
		/// <param name="cpReturnAddrStart">Type: <see cref="System.Int32"/>.</param>
		/// <param name="cpReturnAddrEnd">Type: <see cref="System.Int32"/>.</param>
		/// <param name="xaWidth">Type: <see cref="System.Int32"/>.</param>
		/// <param name="yaHeight">Type: <see cref="System.Int32"/>.</param>
		/// <param name="bstrPrinterName">Type: System.String.</param>
		/// <param name="bstrPaperFeed">Type: System.String.</param>
		/// <param name="fPrint">Type: <see cref="System.Boolean"/>.</param>
		/// <param name="fCancel">Type: <see cref="System.Boolean"/>.</param>
		[DispId(29)]
		void EPostageInsertEx(object document, int cpDeliveryAddrStart, int cpDeliveryAddrEnd, int cpReturnAddrStart, int cpReturnAddrEnd, int xaWidth, int yaHeight, [MarshalAs(UnmanagedType.LPWStr)] string bstrPrinterName, [MarshalAs(UnmanagedType.LPWStr)] string bstrPaperFeed, bool fPrint, ref bool fCancel);

		/// <summary>
		/// Allows extensibility when a record is changed or an edit is committed to the data source for a Mail Merge document.
		/// </summary>
		/// <param name="doc">Type: Word.Document.</param>
		/// <param name="handled">Type: <see cref="System.Boolean"/>.</param>
		[DispId(30)]
		void MailMergeDataSourceValidate2(object doc, ref bool handled);	

		/// <summary>
		/// Occurs when the ProtectedViewWindow.Open event fires.
		/// </summary>
		/// <param name="pvWindow">Type: Word.ProtectedViewWindow.</param>
		[DispId(31)]
		void ProtectedViewWindowOpen([In, MarshalAs(UnmanagedType.Interface)] object pvWindow);

		/// <summary>
		/// Occurs when the document enters edit mode, and is invoked before allowing the action.
		/// </summary>
		/// <param name="pvWindow">Type: Word.ProtectedViewWindow.</param>
		/// <param name="cancel">Type: <see cref="System.Boolean"/>.</param>
		[DispId(32)]
		void ProtectedViewWindowBeforeEdit([In, MarshalAs(UnmanagedType.Interface)] object pvWindow, [In, Out] ref bool cancel);

		/// <summary>
		/// Occurs when the document leaves edit mode, and is invoked before allowing the action.
		/// </summary>
		/// <param name="pvWindow">Type: Word.ProtectedViewWindow.</param>
		/// <param name="closeReason">Type: <see cref="System.Int32"/>.</param>
		/// <param name="cancel">Type: <see cref="System.Boolean"/>.</param>
		[DispId(33)]
		void ProtectedViewWindowBeforeClose([In, MarshalAs(UnmanagedType.Interface)] object pvWindow, [In] int closeReason, [In, Out] ref bool cancel);

		/// <summary>
		/// Occurs when the ProtectedViewWindow.Size event fires.
		/// </summary>
		/// <param name="pvWindow">Type: Word.ProtectedViewWindow.</param>
		[DispId(34)]
		void ProtectedViewWindowSize([In, MarshalAs(UnmanagedType.Interface)] object pvWindow);

		/// <summary>
		/// Occurs when the activate event fires when the document window from the ProtectedViewWindow is active.
		/// </summary>
		/// <param name="pvWindow">Type: Word.ProtectedViewWindow.</param>
		[DispId(35)]
		void ProtectedViewWindowActivate([In, MarshalAs(UnmanagedType.Interface)] object pvWindow);

		/// <summary>
		/// Occurs when the deactivate event fires when the window is not active.
		/// </summary>
		/// <param name="pvWindow">Type: Word.ProtectedViewWindow.</param>
		[DispId(36)]
		void ProtectedViewWindowDeactivate([In, MarshalAs(UnmanagedType.Interface)] object pvWindow);
	}
	#endregion

	/// <summary>
	/// The values are explicit and non-contiguous: Folder is 2, and Explorer and Inspector are 34
	/// and 35. No member is 0, so default(OutlookClass) names none of them.
	/// </summary>
	internal enum OutlookClass
	{
		/// <summary>Explorer class.</summary>
		Explorer = 34, 
		/// <summary>Inspector class.</summary>
		Inspector = 35, 
		/// <summary>Folder class.</summary>
		Folder = 2
	}

	
	/// <summary>
	/// Specifies the kind of Shutdown Behavior.
	/// </summary>
	[ComVisible(false)]
	internal enum OutlookShutdownBehavior
	{
		/// <summary>Waiting for the end of working all of task panes.</summary>
		Slow,
		/// <summary>Abort working of task panes.</summary>
		Fast
	}

	/// <summary>
	/// Specifies the visible state of a form.
	/// </summary>
	internal enum VisibleState
	{	
		/// <summary>Unvisible state.</summary>
		Unknown = -1,
		/// <summary>Unvisible state.</summary>
		Unvisible,
		/// <summary>Visible state.</summary>
		Visible,
		/// <summary>Minimize state.</summary>
		Minimize
	}

	/// <summary>
	/// wdAutoPosition is 0, so an unset WDConstants reads as wdAutoPosition rather than as
	/// undefined.
	/// </summary>
	internal enum WDConstants
	{               
		/// <summary>
		/// wdUndefined (9999999) and wdToggle (9999998) differ by one, so an off-by-one slip turns
		/// one into the other.
		/// </summary>
		wdUndefined = 9999999,
		wdToggle = 9999998,
		/// <summary>
		/// wdFirst is 1, not 0, so it cannot be confused with wdAutoPosition.
		/// </summary>
		wdFirst = 1,
		/// <summary>
		/// wdBackward and wdForward are exact negatives of each other. 1073741823 is 0x3FFFFFFF,
		/// one below 2^30.
		/// </summary>
		wdBackward = -1073741823,
		wdForward = 1073741823,
		wdAutoPosition = 0, 
		wdCreatorCode = 1297307460
	}
	
	/// <summary>
	/// The values are implicit, from Unknown 0 to ProtectedWindow 3, so default(WordDocumentType)
	/// is Unknown and inserting a member shifts the later ones.
	/// </summary>
	internal enum WordDocumentType
	{
		Unknown,
		Standard,
		WordEmailDocument,
		ProtectedWindow
	}
}
