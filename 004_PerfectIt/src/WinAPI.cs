using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace IxvoTro
{
    // the add-in's window calls; the window functions hand on to the framework's WindowsAPI (WinAPI.Windows.cs)
    internal static partial class WinAPI
    {
        internal const uint WM_LBUTTONDOWN = 0x0201;

        // tree view messages and flags
        internal const uint TV_FIRST = 0x1100;
        internal const uint TVM_GETITEM = TV_FIRST + 62;
        internal const uint TVM_SETITEM = TV_FIRST + 63;
        internal const uint TVM_SETEXTENDEDSTYLE = TV_FIRST + 44;
        internal const int TVIS_STATEIMAGEMASK = 0xF000;

        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct TV_ITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        // the screen's dots per inch (96 at 100 % scaling)
        internal static int GetSystemDpi()
        {
            using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
            {
                return (int)Math.Round(screen.DpiX);
            }
        }
    }
}
