using System;

namespace ObroVik.Extensions
{
    // The Win32 message numbers, flags and versions the framework uses by name.
    internal class WindowsMessages
    {
        internal const int WM_ACTIVATE = 0x0006;
        internal const int WM_PAINT = 0x000F;
        internal const int WM_ACTIVATEAPP = 0x001C;
        internal const int WM_NCHITTEST = 0x0084;
        internal const int WM_GETDLGCODE = 0x0087;
        internal const int WM_NCLBUTTONDOWN = 0x00A1;
        internal const int WM_NCRBUTTONDOWN = 0x00A4;
        internal const int WM_NCMBUTTONDOWN = 0x00A7;
        internal const int WM_KEYDOWN = 0x0100;
        internal const int WM_KEYUP = 0x0101;
        internal const int WM_SYSKEYDOWN = 0x0104;
        internal const int WM_SYSKEYUP = 0x0105;
        internal const int WM_IME_STARTCOMPOSITION = 0x010D;
        internal const int WM_IME_ENDCOMPOSITION = 0x010E;
        internal const int WM_IME_COMPOSITION = 0x010F;
        internal const int WM_LBUTTONDOWN = 0x0201;
        internal const int WM_RBUTTONDOWN = 0x0204;
        internal const int WM_MBUTTONDOWN = 0x0207;
    }

    internal class WindowMessages
    {
        internal const int WM_WINDOWPOSCHANGING = 0x0046;
        internal const int WM_UPDATEUISTATE = 0x0128;
    }

    internal class PlatformSdk
    {
        internal const int WM_CHAR = 0x0102;
        internal const int WM_DEADCHAR = 0x0103;
        internal const int WM_SYSCHAR = 0x0106;
        internal const int VK_PROCESSKEY = 0xE5;
    }

    internal class WindowsFlags
    {
        internal const int DLGC_WANTARROWS = 0x0001;
        internal const int DLGC_WANTTAB = 0x0002;
    }

    internal class OSVersions
    {
        // the major version number of Windows XP
        internal const int WIN_XP = 5;
    }

    internal class ObdelixSubclassConstants
    {
        internal const int WM_ERASEBKGND = 0x0014;
    }
}
