/*
 * Supplies the behaviour hooks that ObdelixAppWindow.WndProc calls on show, hide, parent destroy
 * and position changes; all of them are empty except WM_DESTROY, which tells the receiver window
 * which embedded window went away. One instance is held statically: assigning Singleton while one
 * exists throws, even when the new value is null, and DisposeSingleton disposes and clears it so
 * another can be set. HideAllFormsInAllAddins sends msgHideAllRegionForms with wParam 1, so each
 * subclass in the window's chain forwards it on and then hides its own forms.
 */
using System;

namespace ObroVik.Extensions
{
    internal class ObdelixAppWindowBehaviour : IDisposable
    {
        public virtual void WM_PARENTNOTIFY_DESTROY(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam, ObdelixAppWindow appWindow)
        { }
        public virtual void WM_SHOWWINDOW_HIDE(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam, ObdelixAppWindow appWindow)
        { }
        public virtual void WM_SHOWWINDOW_SHOW(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam, ObdelixAppWindow appWindow)
        { }
        public virtual void WM_DESTROY(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam, ObdelixAppWindow appWindow)
        {
            AppWindowProperty wp = appWindow.Owner.fAppWindowProperty;
            // The host and embedded window handles from the owner's AppWindowProperty travel as
            // wParam and lParam to its receiver window.
            WindowsAPI.SendMessage(wp.ReceiverHandle, (int)SubclassMessages.msgObdelixDestroyEmbededWindow, wp.HostHandle, wp.WindowHandle);
        }
        public virtual void SHOW_WHEN_WINDOWPOSCHANGING(ObdelixAppWindow appWindow)
        { }
        public virtual void HIDE_WHEN_WINDOWPOSCHANGING(ObdelixAppWindow appWindow)
        { }

        #region Singleton
        private static ObdelixAppWindowBehaviour singleton = null;
        public static ObdelixAppWindowBehaviour Singleton
        {
            get { return singleton; }
            set
            {
                if (singleton != null)
                    throw new Exception("The ObdelixAppWindowBehaviour singleton already exists.");
                singleton = value;
            }
        }
        public static void DisposeSingleton()
        {
            if (singleton != null)
            {
                singleton.Dispose();
                // Clearing the field after Dispose lets a new instance be assigned without the
                // setter throwing.
                singleton = null;
            }
        }
        #endregion

        internal static void HideAllFormsInAllAddins(IntPtr WindowHandle)
        {
            Log.AddMessage("HideAllFormsInAllAddins");
            // A zero handle skips the message; wParam 1 is the value WndProc requires before it
            // hides forms.
            if (WindowHandle != IntPtr.Zero) SubclassMessages.msgHideAllRegionForms.SendMessage(WindowHandle, new IntPtr(1), IntPtr.Zero);
        }

        public virtual void Dispose()
        {
        }
    }
}
