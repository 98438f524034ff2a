// Stand-in for user32/kernel32/imm32 (namespace ObroVik, class WindowsAPI): the structures, constants,
// enums and delegates of the Win32 calls that 001 makes, laid out as Win32 lays them out.
using System;
using System.Runtime.InteropServices;

namespace ObroVik
{
    public static partial class WindowsAPI
    {
        public delegate IntPtr WindowProc(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam);
        public delegate int HookProc(int code, nint wParam, nint lParam);
        public delegate IntPtr CustomWindowProc(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam, ref bool handled);

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }

            public int Width { get { return Right - Left; } }
            public int Height { get { return Bottom - Top; } }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;

            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public int flags;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWINFO
        {
            public uint cbSize;
            public RECT rcWindow;
            public RECT rcClient;
            public uint dwStyle;
            public uint dwExStyle;
            public uint dwWindowStatus;
            public uint cxWindowBorders;
            public uint cyWindowBorders;
            public ushort atomWindowType;
            public ushort wCreatorVersion;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public POINT pt;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class MSGClass
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public POINT pt;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CWPSTRUCT
        {
            public IntPtr lParam;
            public IntPtr wParam;
            public int message;
            public IntPtr hWnd;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CWPRETSTRUCT
        {
            public nint result;
            public IntPtr lParam;
            public IntPtr wParam;
            public int message;
            public IntPtr hWnd;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MOUSEHOOKSTRUCT
        {
            public POINT pt;
            public IntPtr hwnd;
            public uint wHitTestCode;
            public IntPtr dwExtraInfo;
        }

        public enum HookType
        {
            WH_GETMESSAGE = 3,
            WH_CALLWNDPROC = 4,
            WH_KEYBOARD = 2,
            WH_MOUSE = 7,
            WH_CALLWNDPROCRET = 12
        }

        public enum GetAncestorFlags
        {
            GetParent = 1,
            GetRoot = 2,
            GetRootOwner = 3
        }

        public enum GetWindowCmd
        {
            FIRST = 0,
            LAST = 1,
            NEXT = 2,
            PREV = 3,
            OWNER = 4,
            CHILD = 5
        }

        public enum WindowLongFlags
        {
            GWL_WNDPROC = -4,
            GWL_HINSTANCE = -6,
            GWL_ID = -12,
            GWL_STYLE = -16,
            GWL_EXSTYLE = -20
        }

        [Flags]
        public enum SetWindowPosFlags : uint
        {
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_NOZORDER = 0x0004,
            SWP_NOREDRAW = 0x0008,
            SWP_NOACTIVATE = 0x0010,
            SWP_FRAMECHANGED = 0x0020,
            SWP_SHOWWINDOW = 0x0040,
            SWP_HIDEWINDOW = 0x0080
        }

        [Flags]
        public enum WINDOWPOSFlags
        {
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_NOZORDER = 0x0004,
            SWP_NOREDRAW = 0x0008,
            SWP_NOACTIVATE = 0x0010,
            SWP_FRAMECHANGED = 0x0020,
            SWP_SHOWWINDOW = 0x0040,
            SWP_HIDEWINDOW = 0x0080
        }

        [Flags]
        public enum WindowStyles : uint
        {
            WS_CLIPSIBLINGS = 0x04000000,
            WS_CLIPCHILDREN = 0x02000000,
            WS_VISIBLE = 0x10000000,
            WS_CHILD = 0x40000000,
            WS_POPUP = 0x80000000
        }

        public enum SHOWWINDOW
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5
        }

        public enum ScrollType
        {
            none = 0,
            horizontal = 1,
            vertical = 2
        }

        public enum WindowsMessages
        {
            WM_PAINT = 0x000F,
            WM_GETDLGCODE = 0x0087
        }

        public enum WindowMessages
        {
            WM_UPDATEUISTATE = 0x0128
        }

        public const int GWL_WNDPROC = -4;
        public const int GWL_ID = -12;
        public const int GWL_STYLE = -16;
        public const int GWL_EXSTYLE = -20;

        public const int GW_HWNDNEXT = 2;
        public const int GW_CHILD = 5;
        public const int wCmd_GW_HWNDNEXT = 2;
        public const int wCmd_GW_CHILD = 5;

        public const int SWP_NOSIZE = 0x0001;
        public const int SWP_NOMOVE = 0x0002;
        public const int SWP_NOZORDER = 0x0004;
        public const int SWP_NOREDRAW = 0x0008;
        public const int SWP_NOACTIVATE = 0x0010;
        public const int SWP_FRAMECHANGED = 0x0020;
        public const int SWP_SHOWWINDOW = 0x0040;
        public const int SWP_HIDEWINDOW = 0x0080;

        public static readonly IntPtr HWND_TOP = IntPtr.Zero;
        public static readonly IntPtr HWND_BOTTOM = new IntPtr(1);

        public const int WS_CHILD = 0x40000000;
        public const int WS_EX_TOPMOST = 0x00000008;

        public const int WM_ACTIVATE = 0x0006;
        public const int WM_SETFOCUS = 0x0007;
        public const int WM_KILLFOCUS = 0x0008;
        public const int WM_ERASEBKGND = 0x0014;
        public const int WM_ACTIVATEAPP = 0x001C;
        public const int WM_MOUSEACTIVATE = 0x0021;
        public const int WM_WINDOWPOSCHANGING = 0x0046;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_SYSCOMMAND = 0x0112;
        public const int WM_ENTERIDLE = 0x0121;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_EXITSIZEMOVE = 0x0232;
        public const int WM_DPICHANGED = 0x02E0;

        public const int WA_INACTIVE = 0;
        public const int MK_LBUTTON = 0x0001;
        public const int SC_KEYMENU = 0xF100;

        public static bool x64 { get { return IntPtr.Size == 8; } }
        public static bool x32 { get { return IntPtr.Size == 4; } }
    }
}
