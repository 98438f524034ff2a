using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ObroVik;

namespace IxvoTro
{
    // the add-in's window calls, handed on to the framework's WindowsAPI
    internal static partial class WinAPI
    {
        internal static IntPtr GetActiveWindow()
        {
            return WindowsAPI.GetActiveWindow();
        }

        internal static IntPtr GetActiveWindow(string className)
        {
            return WindowsAPI.GetActiveWindow(className);
        }

        internal static IntPtr GetDesktopWindow()
        {
            return WindowsAPI.GetDesktopWindow();
        }

        internal static IntPtr GetFocus()
        {
            return WindowsAPI.GetFocus();
        }

        internal static bool GetWindowRect(IntPtr hWnd, out RECT rect)
        {
            WindowsAPI.RECT r;
            bool found = WindowsAPI.GetWindowRect(hWnd, out r);
            rect = new RECT { Left = r.Left, Top = r.Top, Right = r.Right, Bottom = r.Bottom };
            return found;
        }

        internal static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            return WindowsAPI.SendMessage(hWnd, (int)msg, wParam, lParam);
        }

        // a message whose lParam points to a tree view item: the item is passed in memory and read back
        internal static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref TV_ITEM lParam)
        {
            IntPtr item = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TV_ITEM)));
            try
            {
                Marshal.StructureToPtr(lParam, item, false);
                IntPtr result = WindowsAPI.SendMessage(hWnd, (int)msg, wParam, item);
                lParam = (TV_ITEM)Marshal.PtrToStructure(item, typeof(TV_ITEM));
                return result;
            }
            finally
            {
                Marshal.FreeHGlobal(item);
            }
        }

        internal static bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            return WindowsAPI.PostMessage(hWnd, (int)msg, wParam, lParam);
        }

        // the owner of the add-in's dialogs: Word's window, else the active window (none: the dialog has no owner)
        internal static IWin32Window GetOwnerWindow()
        {
            IntPtr handle = WindowsAPI.GetActiveWindow(ResourceHelper.WordWindowClassNameOne);
            if (handle == IntPtr.Zero)
                handle = WindowsAPI.GetActiveWindow();
            return handle == IntPtr.Zero ? null : Control.FromHandle(handle);
        }

        /// <summary>
        /// The first child of the parent that belongs to this process, whose class name contains the class and
        /// whose caption contains the caption (an empty one matches any); with mustVisible only a visible one.
        /// </summary>
        internal static IntPtr FindMainWindowInProcess(IntPtr parent, string caption, string className, bool mustVisible)
        {
            IntPtr child = WindowsAPI.GetWindow(parent, WindowsAPI.GW_CHILD);
            while (child != IntPtr.Zero)
            {
                uint processId;
                WindowsAPI.GetWindowThreadProcessId(child, out processId);
                if (processId == WindowsAPI.GetCurrentProcessId())
                {
                    bool classMatches = className == string.Empty || WindowsAPI.GetClassName(child).IndexOf(className) >= 0;
                    bool captionMatches = caption == string.Empty || WindowsAPI.GetWindowText(child).IndexOf(caption) >= 0;
                    if (classMatches && captionMatches && (!mustVisible || WindowsAPI.IsWindowVisible(child)))
                        return child;
                }
                child = WindowsAPI.GetWindow(child, WindowsAPI.GW_HWNDNEXT);
            }
            return IntPtr.Zero;
        }
    }
}
