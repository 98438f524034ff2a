/*
 * Word-specific reactions to messages on a subclassed host window. On destroy, on a child's
 * destroy notification and on hide, it hides the add-in forms attached to that window through
 * HideAllFormsInAllAddins. Destroy and hide lock drawing of the host window around the hiding and
 * unlock it in finally, so the screen is not left locked if hiding throws.
 */
using System;
using ObroVik.Extensions;

namespace ObroVik.WD
{
    internal class ObdelixWordAppWindowBehaviour : ObdelixAppWindowBehaviour
    {
		public override void WM_DESTROY(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam, ObdelixAppWindow appWindow)
        {
            using (new LogEvent("ObdelixWordAppWindowBehaviour.WM_DESTROY"))
			{
				AppWindowProperty Prop = appWindow.Owner.fAppWindowProperty;

                WindowsAPI.LockWindowUpdate(Prop.HostHandle);
				try
				{
					ObdelixAppWindowBehaviour.HideAllFormsInAllAddins(Prop.WindowHandle);
				}
				finally
				{
					WindowsAPI.LockWindowUpdate(IntPtr.Zero);
				}
			}
		}

        public override void WM_PARENTNOTIFY_DESTROY(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam, ObdelixAppWindow appWindow)
        {
            if (OBDELIXWordTaskPanesManager.Singleton.ShowWindowsInTaskbar)
			{
				// For WM_PARENTNOTIFY carrying WM_DESTROY, lParam holds the handle of the child
				// being destroyed.
				int WindowHandle = (int)lParam;

				AppWindowProperty Prop = appWindow.Owner.fAppWindowProperty;
                int wndCount = OBDELIXWordTaskPanesManager.Singleton.WordApplication.WindowsCount;
                // Hides only when Word has more than one window and the destroyed child's parent
                // is this window; with a single Word window, nothing is hidden here.
                if (wndCount > 1 && (IntPtr)Prop.WindowHandle == WindowsAPI.GetParent((IntPtr)WindowHandle))
				{
					ObdelixAppWindowBehaviour.HideAllFormsInAllAddins(Prop.WindowHandle);
				}
			}
	
        }

        public override void WM_SHOWWINDOW_HIDE(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam, ObdelixAppWindow appWindow)
        {
            AppWindowProperty Prop = appWindow.Owner.fAppWindowProperty;

            WindowsAPI.LockWindowUpdate(Prop.HostHandle);
            try
            {
                ObdelixAppWindowBehaviour.HideAllFormsInAllAddins(Prop.WindowHandle);
            }
            finally
            {
                WindowsAPI.LockWindowUpdate(IntPtr.Zero);
            }

            Log.AddMessage("Send msgMayBeWordViewWasChanged");
            // Posted rather than sent, so the receiver handles it after this handler returns;
            // wParam carries the host handle.
            WindowsAPI.PostMessage(Prop.ReceiverHandle, (int)SubclassMessages.msgMayBeWordViewWasChanged, Prop.HostHandle, IntPtr.Zero);
        }
    }
}
