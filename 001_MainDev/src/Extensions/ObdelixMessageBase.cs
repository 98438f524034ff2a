using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObroVik.Extensions;

namespace ObroVik.Extensions
{
	///	<summary>
	///	Represents the parameter structure associated with a <see cref="AppWindowMessageHandler"/>.
	///	</summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct ObdelixMessageCluster
	{
		/// <summary>
		/// Sequential layout keeps wParam ahead of lParam in memory. Each field is pointer-sized,
		/// so the struct is 8 bytes in a 32-bit process and 16 bytes in a 64-bit one.
		/// </summary>
		internal IntPtr wParam;
		internal IntPtr lParam;
	}

	///	<summary>
	///	Specifies the naming of the custom pane button.
	///	</summary>
	[Flags]
	internal enum ObdelixPaneButton
	{
		/// <summary>The buttons are not supported.</summary>
		pbNone = 0,
		/// <summary>The button that returns the task-pane to the previous state.</summary>
		pbBack	= 0x200,
		/// <summary>The button that displays a list of featured task panes.</summary>
		pbNext	= 0x400,
		/// <summary>The button that displays the task pane menu.</summary>
		pbMenu  = 0x800,
		/// <summary>The button that closes the task pane.</summary>
		pbClose = 0x1000,
		/// <summary>The button that extends the pane.</summary>
		pbDots   = 0x100
	}

	///	<summary>
	///	Specifies the layout of the pane.
	///	</summary>
	internal enum ObdelixPaneLayout
	{			
		/// <summary>The vertical layout.</summary>
		plVertical = 0,		
		/// <summary>The horizontal layout.</summary>
		plHorizontal = 1	
	}

	///	<summary>
	///	Specifies the kind of event for the refresh pane.
	///	</summary>
	internal enum ObdelixRefreshKind
	{
		/// <summary>Reserved.</summary>
		None,
		/// <summary>Picture changed.</summary>
		Picture = 0x100 ,
		/// <summary>Caption changed.</summary>
		Caption = 0x200,
		/// <summary>LightReset changed.</summary>
		LighReset = 0x400
	}
	
	///	<summary>
	///	Contains general information about a region state.
	///	</summary>
	internal struct ObdelixRegionParam 
	{
		/// <summary>Reserved.</summary>
		public int Size;
		/// <summary>Specifies the state of the region.</summary>
		public ObdelixInternalRegionState State;
	}
		
	///	<summary>
	///	Specifies the kind of part.
	///	</summary>
	internal enum ObdelixSkinPartKind
	{								
		/// <summary>The header.</summary>
		Header = 0x0,
		/// <summary>The header when minimized.</summary>
		HeaderMinimize = 0x1,
		/// <summary>The separator.</summary>
		Separator =	0x2,
		/// <summary>The button.</summary>
		Button = 0x3,
		/// <summary>The button when minimized.</summary>
		ButtonMinimize =0x4,
		/// <summary>The item caption.</summary>
		GalleryItemCaption = 0x5,
		/// <summary>The shadow.</summary>
		Shadow = 0x6,
		/// <summary>The floating window shadow.</summary>
		FloatingShadow = 0x7,	
		/// <summary>The frame color.</summary>
		FrameColor = 0x8,	
		/// <summary>The background.</summary>
		BackGround = 0x9	
	}

	///	<summary>
	///	Specifies the motion of the splitter.
	///	</summary>
	[ComVisible(false)]
	internal enum ObdelixSplitMotion : byte
	{
		/// <summary>The splitter is traversed.</summary>
		traverse = 0,
		/// <summary>The splitter is dragged.</summary>
		dragging = 1,
		/// <summary>The splitter frame is drawn.</summary>
		frame = 2
	}

	///	<summary>
	///	Specifies the styling type.
	///	</summary>
	internal enum ObdelixTaskPanePreset
	{
		/// <summary>The default predefined set of the task pane properties.</summary>
		tpsDefault = 0,
		/// <summary>The Microsoft Windows XP preset.</summary>
		tpsXP = 0x1
	}

	///	<summary>
	///	Specifies the visual style.
	///	</summary>
	[ComVisible(false)]
	internal enum ObdelixVisualStyle
	{
		/// <summary>The default visual task pane style.</summary>
		Default, 
		/// <summary>The Office System Microsoft Office 2007 visual style.</summary>
		Office2007Plus
	}

	///	<summary>
	///	Represents the method that handles a cell event.
	///	</summary>
	/// <param name="editorType">Reserved.</param>
	internal delegate void ObdelixXLCellEventHandler(int editorType);

	/// <summary>
	/// Represents the Add Window Command.
	/// </summary>
	internal enum AppNegotiateFunctionCode
	{
		/// <summary>Reserved.</summary>
		Unknown = 0,
		/// <summary>Add the custom window.</summary>
		AddCustomWindowToTop,
		/// <summary>Replaces the window handle.</summary>
		ReplacePrevWindow,
		/// <summary>Replaces the window handle.</summary>
		ReplaceNextWindow,
		/// <summary>Reserved.</summary>
		GetReservedRect,
		/// <summary>Reserved.</summary>
		PlaceWindowAdjacentToRect,
		/// <summary>Recalculates the pane layout.</summary>
		RecalcPaneLayout,
		/// <summary>Reserved.</summary>
		GetFullClientArea
	}

	/// <summary>
	/// Represents a structure description for the AppWindowController class.
	/// </summary>	
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	internal struct AppWindowControllerParam
	{		
		/// <summary>
		/// Pack = 4 caps alignment at four bytes. In a 64-bit process, PrevHandle and NextHandle
		/// are therefore not padded out to 8-byte boundaries. The native definition must use the
		/// same packing, or the handles are read from the wrong offsets.
		/// </summary>
		internal WindowsAPI.RECT FullClientAreaRect;
		internal WindowsAPI.RECT PreviewAreaRect;
		internal IntPtr PrevHandle;
		internal IntPtr NextHandle;
	}

	/// <summary>
	/// Represents the method that encapsulates the hooked Windows message handler.
	/// </summary>
	/// <param name="wParam">The WParam value associated with the message.</param>
	/// <param name="lParam">The LParam value associated with the message.</param>	
	/// <param name="uMsg">The Windows message (uMsg) associated with the message.</param>
	internal delegate IntPtr AppWindowMessageHandler(int uMsg, IntPtr wParam, IntPtr lParam);
	
	/// <summary>
	/// Represents the task-pane properties.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct AppWindowProperty
	{
		/// <summary>
		/// Sequential layout makes this field order the native layout, so inserting, removing or
		/// reordering a field shifts every later offset. IntPtr fields are 4 bytes in a 32-bit
		/// process and 8 bytes in a 64-bit one, so the offsets also differ by bitness.
		/// </summary>
		public IntPtr EmulateWindowHandle;
		public IntPtr WindowHandle;
		public int Offset;
		public int VisibleState;
		public IntPtr HostHandle;
		public int Layout;
		public int ItemType;
		public int ContainerType;
		/// <summary>
		/// LPStr marshals Caption as a null-terminated ANSI string in the system code page.
		/// Characters outside that code page do not survive the conversion, and a null Caption
		/// crosses as a null pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.LPStr)]
		public string Caption;
		public int HostVersion;
		public int Splitter;
		public IntPtr ReceiverHandle;
		/// <summary>
		/// Each bool field marshals in the default Win32 BOOL form, which is four bytes wide, not
		/// one. Any non-zero native value reads back as true.
		/// </summary>
		public bool AlwaysShowHeader;
		public bool CloseButton;
		public bool SplitterButton;
		/// <summary>
		/// This field is as wide as the enum's underlying type, so changing that type changes the
		/// size of the whole struct.
		/// </summary>
		public OBDELIXInternalRegionBorderStyle RegionBorder;
	}

	/// <summary>
	/// Represents the keystates structure for WH_KEYBOARD_LL hook.
	/// </summary>
	internal struct AuditKey
	{				
		/// <summary>
		/// A default AuditKey has EnableAction false and State 0. Zero is neither csPressed (15)
		/// nor csReleased (240), so a fresh value matches no known key state.
		/// </summary>
		internal bool EnableAction;		
		internal AuditKeyState State;
	}

	/// <summary>
	/// Represents the key states.
	/// </summary>
	internal enum AuditKeyState
	{
		/// <summary>The key pressed.</summary>
		csPressed = 15,
		/// <summary>The key released.</summary>
		csReleased = 240
		}

	/// <summary>
	/// Represents the colors for rendering button.
	/// </summary>
	internal struct ButtonColor
	{
		/// <summary>
		/// Any color left unassigned stays Color.Empty. Focused, Selected and Pane each come as a
		/// Begin and End pair.
		/// </summary>
		public Color Border; 
		public Color BorderShadow;
		public Color Background;
		public Color FocusedBegin;
		public Color FocusedEnd;
		public Color SelectedBegin;
		public Color SelectedEnd;
		public Color PaneBegin;
		public Color PaneEnd;
	}

	/// <summary>
	/// Represents the index in the image list.
	/// </summary>
	internal enum ButtonImageIndex
	{
		/// <summary>
		/// Implicit indices run btnNext 0, btnBack 1, btnMenu 2, btnClose 3, and the image list
		/// must hold its images in that order. Inserting a member shifts every later index. Next
		/// comes before Back here, while ObdelixPaneButton gives pbBack (0x200) the lower value
		/// than pbNext (0x400), so the order of one enum cannot be used to derive the other.
		/// </summary>
		btnNext,
		btnBack,
		btnMenu,
		btnClose
	}

	internal delegate bool CustomCheckHandle(IntPtr Handle);
	/// <summary>
	/// This passes the raw window handle and the DPI value. The public ADXDPIChangedEventHandler
	/// instead passes a sender and event args.
	/// </summary>
	internal delegate void DPIChangedEventHandler(IntPtr hwnd, int dpi); 

	///	<summary>
	///	Represents the method that handles an erase background event.
	///	</summary>
	///	<param name="hwnd">The window handle.</param>
	///	<param name="hdc">The deveice context of window.</param>
	internal delegate void EraseBackgroundEventHandler(IntPtr hwnd, IntPtr hdc);

	///	<summary>
	///	Specifies the parameters captured for the exit loop event.
	///	</summary>
	///	<param name="mainHandle">The main window handle.</param>
	///	<param name="hrgn">The region handle.</param>
	internal delegate void ExitSizeMoveHandler(IntPtr mainHandle, IntPtr hrgn);

	///	<summary>
	///	Specifies the drag window layout.
	///	</summary>
	[Flags]
	internal enum DragWindowLayouts
	{
		/// <summary>Reserved.</summary>
		Unknown = 0,

		/// <summary>Left layout.</summary>
		Left =  1 <<  0,
		/// <summary>Right layout.</summary>
		Right = 1 <<  1,
		/// <summary>Top layout.</summary>
		Top = 1 <<  2,
		/// <summary>Bottom layout.</summary>
		Bottom =  1 <<  3,
		/// <summary>CLient layout.</summary>
		Client = 1 <<  4,
		/// <summary>All layouts.</summary>
		All = Left | Right | Top | Bottom | Client
	}

	///	<summary>
	///	Specifies the drawing mode.
	///	</summary>
	internal enum DrawMode
	{
		/// <summary>
		/// drwThemed is 0, so default(DrawMode) and any unset field select the themed mode.
		/// </summary>
		drwThemed,
		drwSimple
	};
	
	///	<summary>
	///	Specifies the event options.
	///	</summary>
	[Flags]
	internal enum EventOptions
	{
		/// <summary>Reserved.</summary>
		Unknown = 0,

		///	<summary>Locked the Window Group state.</summary>
		LockRegionState  = 1 << 0,

		///	<summary>Available the Window Group state.</summary>
		AvailableRegionState = 1 << 1,

		///	<summary>Locked changed the tabs of the inspector form.</summary>
		LockRefreshInspectorTab  = 1 << 2
	}

	///	<summary>
	///	Specifies the Find condition.
	///	</summary>
	[Flags()]	
	internal enum FindWindowCondition
	{	
		/// <summary>The default value.</summary>
		Default = 0,

		///	<summary>Window may be any visible state.</summary>
		AnyVisibleState	= 1 << 0,

		///	<summary>Window must be visible.</summary>
		WindowMustVisible = 1 << 1,

		/// <summary>Window must be visible and a minimum visibility of 30 percent.</summary>
		WindowMustVisibleAndMorePixel = 1 << 2,
		
		///	<summary>Dock to right.</summary>
		DockRight = 1 << 3,
		///	<summary>Dock to left.</summary>
		DockLeft =  1 << 4,
		///	<summary>Dock to top.</summary>
		DockTop = 1 << 5,
		///	<summary>Dock to bottom.</summary>
		DockBottom = 1 << 6
	}

	/// <summary>
	/// Represents the chunk of a task-pane area.
	/// </summary>
	[ComVisible(false)]
	public enum HitTestType
	{		
		/// <summary>The undefined chunk.</summary>
		Unknown, 
		/// <summary>The task-pane area.</summary>
		TaskPane,
		/// <summary>The header area.</summary>
		Header,
		/// <summary>The container area.</summary>
		Container,
		/// <summary>The items area in the container.</summary>
		ContainerItem,
		/// <summary>The splitter area.</summary>
		Splitter,
		/// <summary>The button area in splitter.</summary>
		SplitterButton,
		/// <summary>The back button area in the task-pane header.</summary>
		BackButton,
		/// <summary>The next button area in the task-pane header.</summary>
		NextButton,
		/// <summary>The menu button area in the task-pane header.</summary>
		MenuButton,
		/// <summary>The close button area in the task-pane header.</summary>
		CloseButton,
		/// <summary>The minimize/maximize button area in shared header area.</summary>
		MinimizeButton,
		/// <summary>The logo area in the task-pane header.</summary>
		Icon,	
		/// <summary>The caption area in the task-pane header.</summary>
		Caption,
		/// <summary>The Scroll Up button in items area in container.</summary>
		ScrollUp,
		/// <summary>The Scroll Down button in items area in container.</summary>
		ScrollDown
	}
	
	/// <summary>
	/// Defines methods, properties and events for an individual logging class.
	/// </summary>
	internal interface IInfoLog
	{	
		/// <summary>
		/// Logs an exception.
		/// </summary>
		/// <param name="mes">The exception message to be logged.</param>
		/// <param name="detailedInfo">The exception detailed info to be logged.</param>
		void AddException(string mes, string detailedInfo);

		/// <summary>
		/// Logs a system information.
		/// </summary>
		/// <param name="info">The information to be logged.</param>
		void AddSystemInfo(string info);
		
		/// <summary>
		/// Logs an arbitrary message.
		/// </summary>
		/// <param name="mes">The message to be logged.</param>
		void AddMessage(string mes);

		/// <summary>
		/// Logs a warning message.
		/// </summary>
		/// <param name="mes">The message to be logged.</param>
		void AddWarning(string mes);

		/// <summary>
		/// Indents the next messages logged.
		/// </summary>
		void AddIndent();
		
		/// <summary>
		/// Removes the current indentation.
		/// </summary>
		void RemoveIndent();
		
		/// <summary>
		/// 	<para>Gets and sets the value which determines auto saving the log file.</para>
		/// 	<para>If it equals <b>true</b>, any arbitrary message written to the log file is then saved automatically according to the value of the <see cref="LogFileByDefault"/> property.</para>
		/// </summary>
		bool SaveLogToFileByDefaultAfterAddingEachMessage {get; set;}
		
		/// <summary>
		/// Gets and sets the directory and the name of the file by default to log the information to.
		/// </summary>
		string LogFileByDefault {get; set;}

		/// <summary>
		/// <para>Gets and sets the values which determines auto saving the log file side when the manager is disposed.</para>
		/// <para>If it equals <b>true</b>, any arbitrary message written to the log file is then saved automatically according to the value of the <see cref="LogFileByDefault"/> property.</para>
		/// </summary>
		bool SaveLogToFileByDefaultWhenManagerIsDisposed {get; set;}

		/// <summary>
		/// Specifies how many last messages are stored in the internal buffer.
		/// </summary>
		/// <param name="count">The number of the last messages captured.</param>
		void SetCountLastMessages(int count);

		/// <summary>
		/// Gets the log as a string.
		/// </summary>
		/// <returns>Returns the log as a string.</returns>
		string GetMessages();
		/// <summary>
		/// Displays the log.
		/// </summary>
		/// <param name="caption">The name of the form caption when it is shown.</param>
		void ShowMessages(string caption);
		/// <summary>
		/// Clears the log.
		/// </summary>
		void ClearMessages();
		/// <summary>
		/// Saves the log.
		/// </summary>
		/// <param name="fileName">The Name of the file to be saved.</param>
		void Save(string fileName);
	}

	///	<summary>
	///	Specifies application event handling.
	///	</summary>
	internal interface IProcessHookEvent
	{
		///	<summary>
		///	The OnHookEvent method.
		///	</summary>
		///	<param name="hWnd">The window handle.</param>
		///	<param name="Message">The message number.</param>
		///	<param name="wParam">The WParam field of the message.</param>
		///	<param name="lParam">The LParam field of the message.</param>
		void ProcessHookEvent(IntPtr hWnd, int Message, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Specifies whether the exception monitoring is enabled or not.
		/// </summary>
		bool StopWatch {get; set;}
		/// <summary>
		/// Gets the window handle used to host the control.
		/// </summary>
		IntPtr HostHandle {get;}

		/// <summary>
		/// Gets the handle of the associated window.
		/// </summary>
		IntPtr WindowHandle {get;}
	}

	/// <summary>
	/// In a 32-bit process, Cdecl makes the caller clean the stack, so the native function pointer
	/// type must also be declared cdecl. A 64-bit process has a single calling convention, and
	/// there this setting has no effect. A delegate handed to native code as a function pointer
	/// must stay referenced from managed code for as long as native code may call it, or the
	/// garbage collector can reclaim it.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int IntAddCTPProc(object CTPFactory, object CTPParentWindow, IntPtr PCTPParam);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int IntAdvancedCommandProc(uint cfunc, IntPtr pcParam);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int IntDeleteCTPProc(int position, object CTPParentWindow);
	/// <summary>
	/// PCTPParam is only an address. The handler must read or write the structure behind it in
	/// unmanaged memory.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int IntUpdateCTPProc(object CTPParentWindow, IntPtr PCTPParam);	

	/// <summary>
	/// AWindowPos arrives by value, so changes made to it inside the handler are not seen by the
	/// native caller.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void IntUpdateOLExplorerParamProc(IntPtr ARegionHandle, WindowsAPI.WINDOWPOS AWindowPos);

	///	<summary>
	///	Describes the menu colors.
	///	</summary>
	internal struct MenuColor
	{
		// Background color
		public Color Background;
		// Item background color
		public Color ItemBackground;
		// Item left area of icon
		public Color	ItemIconArea;
		// Item border color
		public Color ItemBorder;
		// Item selected color
		public Color ItemSelected;
	}

	///	<summary>
	///	Represents the method that handles a received message.
	///	</summary>
	///	<param name="wParam">The WParam field of the message.</param>
	///	<param name="lParam">The LParam field of the message.</param>
	internal delegate IntPtr MessageHandler(IntPtr wParam, IntPtr lParam);

	///	<summary>
	///	Describes the items colors.
	///	</summary>
	internal struct TaskItemColor
	{
		/// <summary>The Background color of the item.</summary>
		public Color	Background;
		/// <summary>The Selected color of the item.</summary>
		public Color Selected;
		/// <summary>The Pressed color of the item.</summary>
		public Color Pressed;
		/// <summary>The Border color of the item.</summary>
		public Color Border;
	}	
		
	///	<summary>
	///	Specifies the theme of the color scheme.
	///	</summary>
	[ComVisible(false)]
	public enum ThemeColorIndex 
	{
		/// <summary>Unidentified.</summary>
		Unknown = -1,
		/// <summary>Classic Windows.</summary>
		Classic		= 0,
		/// <summary>Blue theme of the Microsoft Windows XP.</summary>
		Luna_Blue	= 1,
		/// <summary>Olive theme of the Microsoft Windows XP.</summary>
		Luna_Olive	= 2,
		/// <summary>Silver theme of the Microsoft Windows XP.</summary>
		Luna_Silver	= 3,
		/// <summary>Royal theme of the Microsoft Windows XP.</summary>
		Royale		= 4,
		/// <summary>Blue theme of the Office Professional 2007.</summary>
		Office2007_Blue = 10,
		/// <summary>Silver theme of the Office Professional 2007.</summary>
		Office2007_Silver = 11,
		/// <summary>Black theme of the Office Professional 2007.</summary>
		Office2007_Black = 12,
		/// <summary>Aero theme of the Microsoft Windows Vista.</summary>
		Aero		= 20,		
		/// <summary>Blue theme of the Office Professional 2010.</summary>
		Office2010_Blue = 23,
		/// <summary>Silver theme of the Office Professional 2010.</summary>
		Office2010_Silver = 24,
		/// <summary>Black theme of the Office Professional 2010.</summary>
		Office2010_Black = 25,
		/// <summary>White theme of the Microsoft Office 2013.</summary>
		Office2013_White = 27,
		/// <summary>LightGray theme of the Microsoft Office 2013.</summary>
		Office2013_LightGray = 28,
		/// <summary>DarkGray theme of the Microsoft Office 2013.</summary>
		Office2013_DarkGray = 29,
		/// <summary>Colorful theme of the Microsoft Office 2016.</summary>
		Office2016_Colorful = 30,
		/// <summary>MediumGray theme of the Microsoft Office 2016.</summary>
		Office2016_MediumGray = 31,
		/// <summary>DarkGray theme of the Microsoft Office 2016.</summary>
		Office2016_DarkGray = 32,
		/// <summary>Black theme of the Microsoft Office 2016.</summary>
		Office2016_Black = 33,
		/// <summary>White theme of the Microsoft Office 2016.</summary>
		Office2016_White = 34
	}

	/// <summary>
	/// Specifies tracking window event state.
	/// </summary>
	internal enum TrackWindowState
	{		
		/// <summary>The tracking window event is off.</summary>
		Off = 0,
		/// <summary>The host window state is minimized.</summary>
		Minimize = 1,
		/// <summary>The host window state is normal.</summary>
		Normal = 2
	}

	/// <summary>
	/// Specifies the type of transaction in the request.
	/// </summary>
	internal enum Transaction
	{
		/// <summary>Any transaction.</summary>
		ANY = 0,
		/// <summary>Force to RefreshInspectorTab.</summary>
		RefreshInspectorTab = 1,
		/// <summary>Force to Updated Inspector form showing.</summary>
		HookTransaction = 2
	}

	/// <summary>
	/// Describes the window colors.
	/// </summary>
	internal struct WindowColor
	{
		/// <summary>The window border color.</summary>
		public Color Border;
		/// <summary>The window background color.</summary>
		public Color Background;
		/// <summary>The window floating shadow color.</summary>
		public Color  Shadow;
		/// <summary>The window caption color.</summary>
		public Color Caption;
	}
}
