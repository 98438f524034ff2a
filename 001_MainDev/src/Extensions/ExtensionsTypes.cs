/*
 * Defines the shared vocabulary of the extension layer: numeric command codes, host and version
 * identifiers, layout and state enums, and plain structs whose field order is their binary layout
 * when handed to native window code. Nothing here has behaviour of its own. Other code casts these
 * values to and from integers, so each explicit number is part of a contract and must not be
 * renumbered. The version enums line up with the major version strings that
 * WordApplicationWrapper.WordVersion matches, for example 16 for a version containing "16.0".
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObroVik.Extensions
{
    /// <summary>
    /// Declared over uint, so a cast yields 102 or 103 directly as an unsigned value; the two
    /// members form a register and unregister pair.
    /// </summary>
    internal enum OBDELIXAdvCommand : uint
    {
        RegisterMainLoopHandler = 102,
        UnregisterMainLoopHandler = 103
    }

    /// <summary>
    /// Pack = 1 removes all padding, so each field starts right after the previous one, and
    /// reordering or retyping a field shifts every later offset. A bool field marshals by default
    /// as a 4-byte Win32 BOOL, so visible takes four bytes, not one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ADXCTPParams
    {
        internal byte pType;
        internal ObdelixDockPosition position;
        internal int size;
        internal uint splitter;
        internal int hostVersion;
        internal bool visible;
        internal short themeIndex;
        /// <summary>
        /// With Pack = 1 the offsets are 0, 1, 5, 9, 13, 17, 21 and 23, giving 25 bytes in all.
        /// </summary>
        internal short splitterSize;
    }

    /// <summary>
    /// Backed by byte, the same width as ADXCTPParams.pType.
    /// </summary>
    internal enum ADXCTPUpdateParamType : byte
    {
        None = 0,
        UpdateSize = 1,
        SetSize = 2,
        SetSplitter = 3,
        ThemeChanged = 4
    }

    /// <summary>
    /// No StructLayout attribute, but C# structs default to sequential layout, so field order still
    /// fixes the marshalled layout, here with default packing. position is a plain int here, unlike
    /// the enum in ADXCTPParams.
    /// </summary>
    internal struct ADXCTPVisibleParams
    {
        internal int position;
        internal int appHandle;
        internal bool visible;
    }

    /// <summary>
    /// ComVisible(false) keeps this public enum out of COM type-library export while it stays
    /// usable from .NET code.
    /// </summary>
    [ComVisible(false)]
    public enum OBDELIXDrawControlState
    {
        Up = 0,
        Focused = 1,
        Down = 2,
        Disabled = 3,
        Selected = 4
    }

    public enum OBDELIXDrawControlType
    {
        None = 0,
        Next = 1,
        Previous = 2,
        CaptionControl = 3,
        Menu = 4,
        Close = 5,
        Minimize = 6,
        Splitter = 7,
        ScrollNext = 8,
        ScrollPrevious = 9,
        Separator = 10
    }

    /// <summary>
    /// [Flags] lets members combine with bitwise OR; for example, keyboard | getMessage is 17.
    /// Testing one hook means masking, as in (value &amp; mouse) != 0. The byte backing caps the
    /// set at eight bits, of which six are used.
    /// </summary>
    [Flags]
    internal enum OBDELIXEnabledHooks : byte
    {
        none = 0,
        keyboard = 1,
        mouse = 2,
        callWndProc = 4,
        retWndProc = 8,
        getMessage = 16,
        intResourceNet = 32
    }

    [ComVisible(false)]
    internal enum OBDELIXExcelVersion
    {
        vUnknown = 0,
        v2000 = 9,
        v2002 = 10,
        v2003 = 11,
        v2007 = 12,
        v2010 = 14,
        v2013 = 15,
        v2016 = 16,
        v2007WPS = 112
    }

    [ComVisible(false)]
    internal enum OBDELIXHostType
    {
        /// <summary>
        /// Unknown is -1, not 0, so a default-initialised field of this type reads as Excel.
        /// </summary>
        Unknown = -1,
        Excel = 0,
        Word = 1,
        Outlook = 2,
        PowerPoint = 3
    }

    [ComVisible(false)]
    internal enum OBDELIXHostVersion
    {
        vUnknown = 0,
        v2000 = 9,
        v2002 = 10,
        v2003 = 11,
        v2007 = 12,
        v2010 = 14,
        v2013 = 15,
        v2016 = 16
    }

    internal enum OBDELIXIntRegionType
    {
        Unknown = 0,
        Supergrid = 1,
        TaskView = 2,
        ReadingPane = 3,
        NavigationPane = 4,
        TodoBar = 5,
        Notes = 6,
        Journal = 7,
        WebView = 8
    }

    [ComVisible(false)]
    internal enum OBDELIXInternalRegionBorderStyle
    {
        None = 0,
        FixedSingle = 1
    }

    internal enum OBDELIXKeyFilterAction
    {
        SendToHostApplication = 3,
        SendToObdelixForm = 48
    }

    internal struct OBDELIXKeyInfo
    {
        public bool Alt;
        public bool Control;
        public bool Shift;
        public Keys KeyCode;
        public int KeyValue;
        public AuditKeyState State;
    }

    [ComVisible(false)]
    internal enum OBDELIXOrdersLayout
    {
        olVTotal = 10,
        olHTotal = 11
    }

    [ComVisible(false)]
    internal enum OBDELIXPowerPointVersion
    {
        vUnknown = 0,
        v2000 = 9,
        v2002 = 10,
        v2003 = 11,
        v2007 = 12,
        v2010 = 14,
        v2013 = 15,
        v2016 = 16
    }

    /// <summary>
    /// Each member is a single bit: 1 to 16 for the edges and client, 256 to 2048 for docked forms.
    /// The enum lacks [Flags], so a combined value such as Left | DockLeft (257) is legal but
    /// prints as a bare number.
    /// </summary>
    [ComVisible(false)]
    internal enum OBDELIXWindowLayout
    {
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        Client = 16,
        DockLeft = 256,
        DockRight = 512,
        DockTop = 1024,
        DockBottom = 2048
    }

    [ComVisible(false)]
    internal enum OBDELIXWordVersion
    {
        vUnknown = 0,
        v2000 = 9,
        v2002 = 10,
        v2003 = 11,
        v2007 = 12,
        v2010 = 14,
        v2013 = 15,
        v2016 = 16
    }

    [ComVisible(false)]
    internal enum AddinConnectedState
    {
        Unknown = 0,
        Inactive = 1,
        Active = 2
    }

    internal struct ObdelixBlinkingParam
    {
        public uint Interval;
        public uint Period;
        public OBDELIXWindowLayout Layout;
        public uint Reserved;
        public IntPtr FormHandle;
    }

    /// <summary>
    /// Values are explicit and sparse, so arithmetic on them has no meaning, and a new code must
    /// take an unused number.
    /// </summary>
    internal enum ObdelixCommand
    {
        obdelixUnknown = 0,
        obdelixEmulateTab = 11,
        obdelixEmulateKey = 22,
        obdelixShortCut = 33,
        obdelixSetFocus = 44,
        obdelixFormLeave = 55,
        obdelixKeyFilter = 66,
        obdelixCreateWindowParam = 77,
        obdelixAuditWindowParam = 88,
        obdelixMenuActive = 99,
        obdelixFormFocused = 111,
        obdelixPostMessageCmd = 122,
        obdelixHideForm = 133,
        obdelixFormActivate = 144,
        obdelixSetChildMode = 155,
        obdelixBlinking = 166,
        obdelixActivateClientLayout = 177,
        obdelixExistCompleteRegion = 188,
        obdelixActivateCompleteReplacement = 199,
        obdelixVerifySplitConstraints = 211,
        obdelixExistAllowedRegionState = 222,
        obdelixDockUpdate = 233,
        obdelixPeekMessage = 244,
        obdelixPostRefresh = 266,
        obdelixPostHideCTP = 277,
        obdelixShowAsync = 288,
        obdelixUnlockUpdate = 299,
        obdelixSetSplitterMove = 311,
        obdelixSetSplitterSize = 322,
        obdelixHideServiceForm = 344,
        obdelixActivateHost = 355,
        obdelixWebViewRefresh = 366,
        obdelixRefreshHost = 377,
        obdelixRefreshCTP = 388,
        obdelixTrackMainWindow = 399,
        obdelixInspectorClose = 411,
        obdelixInvalidate = 412,
        obdelixDPIChanged = 415
    }

    /// <summary>
    /// The default value 0 is dockLeft, so an unset dock position reads as left.
    /// </summary>
    internal enum ObdelixDockPosition
    {
        dockLeft = 0,
        dockTop = 1,
        dockRight = 2,
        dockBottom = 3
    }

    internal struct ObdelixDragItemListHeader
    {
        public IntPtr ListItems;
        public int Count;
        public bool Allowed;
    }

    internal struct ObdelixDragItemParams
    {
        public DragWindowLayouts DragLayout;
        public ObdelixItemType ItemType;
        public bool Disabled;
        public IntPtr ItemHandle;
        public IntPtr Reserved;
    }

    internal struct ObdelixDragLayoutParams
    {
        internal ObdelixItemType ItemType;
        internal OBDELIXWindowLayout Layout;
        internal bool Disabled;
        internal int LayoutSize;
        internal IntPtr AppHandle;
    }

    internal struct ObdelixDragOverMinimizedParams
    {
        internal int KeyState;
        internal WindowsAPI.POINT pt;
        internal IntPtr DataObject;
        internal int Effect;
        internal bool Expand;
    }

    /// <summary>
    /// Caption is marshalled as an inline fixed buffer of 60 characters, so a longer caption is cut
    /// to 59 characters plus the terminator. With the default ANSI charset, each character takes
    /// one byte.
    /// </summary>
    internal struct ObdelixFormParam
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
        public string Caption;
        public IntPtr FormHandle;
        public IntPtr AppHandle;
        public IntPtr NewWindowProc;
        public IntPtr OldWindowProc;
        public OBDELIXWindowLayout Layout;
        /// <summary>
        /// ItemType is a plain int here, so callers cast ObdelixItemType values; for example,
        /// (int)ObdelixItemType.XLMain is 20.
        /// </summary>
        public int ItemType;
        public IntPtr List;
        public int Count;
        public WindowsAPI.WINDOWPOS MainPos;
    }

    /// <summary>
    /// Unlike ObdelixFormParam, Caption here is a pointer, so the string lives in memory allocated
    /// elsewhere and must stay valid while native code reads the structure. The three Reserved
    /// pointers extend the layout after MainPos.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct ObdelixFormParamEx
    {
        public IntPtr Caption;
        public IntPtr FormHandle;
        public IntPtr AppHandle;
        public IntPtr NewWindowProc;
        public IntPtr OldWindowProc;
        public OBDELIXWindowLayout Layout;
        public int ItemType;
        public IntPtr List;
        public int Count;
        public WindowsAPI.WINDOWPOS MainPos;
        public IntPtr Reserved1;
        public IntPtr Reserved2;
        public IntPtr Reserved3;
    }

    internal enum ObdelixGradientDirection
    {
        gdNormal = 0,
        gdInverse = 1
    }

    internal enum ObdelixGradientStyle
    {
        gtCornerTopLeft = 0,
        gtCornerTopRight = 1,
        gtCornerBottomRight = 2,
        gtCornerBottomLeft = 3,
        gtDiagonalRising = 4,
        gtDiagonalFalling = 5,
        gtEllipse = 6,
        gtPyramid = 7,
        gtVerticalToCenter = 8,
        gtHorizontalToCenter = 9,
        gtLeftToRight = 10,
        gtTopToBottom = 11
    }

    internal enum ObdelixInternalRegionState
    {
        ssUnknown = 0,
        ssNormal = 1,
        ssHidden = 2,
        ssMinimized = 3
    }

    /// <summary>
    /// Values are explicit and not in declaration order; OlDefaultInspector is 100, while
    /// OlWordMailInspector after it is 13. WordContextArgs passes
    /// OlEnvelopeCommandBarForWordInspectorPreviwControl (28) to Utils.GetAppWindowHandle to look
    /// up a window.
    /// </summary>
    internal enum ObdelixItemType
    {
        OlUnknown = 0,
        OlFolderList = 1,
        OlOutlookBar = 2,
        OlNavigationPane = 3,
        OlMail = 4,
        OlAppointment = 5,
        OlContact = 6,
        OlJournal = 7,
        OlNote = 8,
        OlTask = 9,
        OlReadingPane = 10,
        OlTodoBar = 11,
        OlMailInspector = 12,
        OlDefaultInspector = 100,
        OlWordMailInspector = 13,
        OlEnvelopeCommandBarForWordInspectorPreviwControl = 28,
        OlAppointmentInspector = 14,
        OlTaskInspector = 15,
        OlContactInspector = 16,
        OlDistributionListInspector = 33,
        OlJournalInspector = 17,
        OlWebViewPane = 18,
        OlReportInspector = 19,
        OlMeetingInspector = 32,
        OlSharingInspector = 34,
        OlMobileInspector = 35,
        Ol10651066 = 10651066,
        Ol1067 = 1067,
        XLMain = 20,
        XLDesc = 21,
        XLSheet = 22,
        WDMain = 40,
        WDDocument = 41,
        PPMain = 50,
        PPDocument = 51,
        OfficeTaskPane = 110
    }
}
