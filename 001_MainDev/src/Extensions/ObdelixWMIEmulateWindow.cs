/*
 * Hosts an existing child control inside a new native window placed between the control and its
 * parent, so that size changes can be passed on to the control. The constructor creates the
 * window, fits it to the parent's client area and reparents the control into it; Dispose reverses
 * this. WndProc answers custom messages: one returns the hosted control, one follows parent or
 * control size changes by resizing this window, and one resizes the control on a separate thread
 * to a requested size less the offsets measured at construction. Until the constructor sets
 * fResponse, every message gets default handling.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace ObroVik.Extensions {
    #region ObdelixWMIEmulateWindow

    internal class ObdelixWMIEmulateWindow : NativeWindow, IDisposable {
        public ObdelixWMIEmulateWindow(IntPtr ControlHandle) {
            Log.AddMessage("ObdelixWMIEmulateWindow");
            Log.AddIndent();
            try {
                CreateParams cp = new CreateParams();
                cp.Caption = Utils.ObdelixWMIEmulateWindowCaption;
                this.CreateHandle(cp);
                WindowsAPI.SetWindowLongCheckUnicode(this.Handle, WindowsAPI.GWL_STYLE, (IntPtr)0x54000000);
                fControlHandle = ControlHandle;
                fResponse = true;
                // With a handle of zero or less, the window is created but not attached to any
                // control.
                if ((int)fControlHandle > 0) {
                    WindowsAPI.RECT r1;
                    WindowsAPI.GetWindowRect(fControlHandle, out r1);
                    Log.AddMessage("fControlHandle.Rect" + r1.ToString());
                    WindowsAPI.GetWindowRect(WindowsAPI.GetParent(fControlHandle), out fRect);
                    Log.AddMessage("Parent.fControlHandle.Rect" + fRect.ToString());
                    // The offsets are the parent's outer size minus the control's outer size minus
                    // 4, taken before fRect is reused. For example, a parent 800 wide around a
                    // control 780 wide gives OffsetX 16.
                    OffsetX = fRect.Right - fRect.Left - (r1.Right - r1.Left) - 4;
                    OffsetY = fRect.Bottom - fRect.Top - (r1.Bottom - r1.Top) - 4;
                    WindowsAPI.SetParent(this.Handle, WindowsAPI.GetParent(fControlHandle));
                    // fRect now holds the parent's client size, which msgWMIPosChange compares
                    // against later.
                    WindowsAPI.GetClientRect(WindowsAPI.GetParent(fControlHandle), out fRect);
                    MainPos.x = 0;
                    MainPos.y = 0;
                    MainPos.cx = fRect.Right - fRect.Left;
                    MainPos.cy = fRect.Bottom - fRect.Top;
                    WindowsAPI.SetWindowPosAndRestoreStyle(this.Handle, IntPtr.Zero, MainPos.x, MainPos.y, MainPos.cx, MainPos.cy, WindowsAPI.SWP_NOACTIVATE | WindowsAPI.SWP_NOZORDER);
                    fParentControlHandle = WindowsAPI.GetParent(fControlHandle);
                    // Focus is remembered across the reparenting and restored if SetParent moved
                    // it.
                    IntPtr fWinHandleFocus = WindowsAPI.GetFocus();
                    WindowsAPI.SetParent(fControlHandle, this.Handle);
                    if (fWinHandleFocus != WindowsAPI.GetFocus())
                        WindowsAPI.SetFocus(fWinHandleFocus);

                    WindowsAPI.ShowWindowAsync(this.Handle, 1);
                    // Baseline control client size for msgWMIPosChange.
                    WindowsAPI.GetClientRect(fControlHandle, out fControlRect);
                }
            }
            finally {
                Log.RemoveIndent();
            }
        }

        private IntPtr fParentControlHandle = IntPtr.Zero;
        private IntPtr fControlHandle = IntPtr.Zero;

        private WindowsAPI.WINDOWPOS MainPos;

        private WindowsAPI.RECT fRect;
        private WindowsAPI.RECT fControlRect;
        private int OffsetX = 0;
        private int OffsetY = 0;

        internal bool fResponse = false;

        public void Dispose() {
            // The control goes back to its original parent only while both windows still exist.
            if (WindowsAPI.IsWindow(fParentControlHandle) && WindowsAPI.IsWindow(fControlHandle)) {
                WindowsAPI.SetParent(fControlHandle, fParentControlHandle);
            }
            fParentControlHandle = IntPtr.Zero;
            WindowsAPI.ShowWindow(this.Handle, WindowsAPI.SHOWWINDOW.SW_HIDE);
            WindowsAPI.SetParent(this.Handle, WindowsAPI.GetDesktopWindow());
            this.DestroyHandle();
        }

        protected override void WndProc(ref Message m) {
            if (!fResponse) {
                this.DefWndProc(ref m);
                return;
            }
            try {
                if (m.Msg == 0) {
                    this.DefWndProc(ref m);
                    return;
                }

                if (m.Msg == (int)SubclassMessages.msgWMIGetControl) {
                    m.Result = fControlHandle;
                    return;
                }

                if (m.Msg == (int)SubclassMessages.msgWMIPosChange) {
                    WindowsAPI.RECT rect;
                    WindowsAPI.GetClientRect(fControlHandle, out rect);
                    // Adds the change in width to the change in height of the control's client
                    // area since the baseline. For example, width up 10 with height unchanged
                    // gives 10, so a resize is needed.
                    bool needRePosControl = (rect.Right - rect.Left - (fControlRect.Right - fControlRect.Left) + (rect.Bottom - rect.Top - (fControlRect.Bottom - fControlRect.Top))) != 0;
                    WindowsAPI.RECT Rect;
                    WindowsAPI.GetClientRect(WindowsAPI.GetParent(this.Handle), out Rect);
                    int ofsetX = 0, ofsetY = 0;
                    // Growth of the parent's client area since fRect; this window is resized by
                    // the same amount without moving. For example, a parent widened by 50 makes
                    // MainPos.cx 50 larger.
                    ofsetX = Rect.Right - Rect.Left - (fRect.Right - fRect.Left);
                    ofsetY = Rect.Bottom - Rect.Top - (fRect.Bottom - fRect.Top);
                    if (ofsetX != 0 || ofsetY != 0) {
                        fRect = Rect;
                        MainPos.cx = MainPos.cx + ofsetX;
                        MainPos.cy = MainPos.cy + ofsetY;
                        WindowsAPI.SetWindowPosAndRestoreStyle(this.Handle, IntPtr.Zero, 0, 0, MainPos.cx, MainPos.cy, WindowsAPI.SWP_NOMOVE | WindowsAPI.SWP_NOZORDER | WindowsAPI.SWP_NOACTIVATE);
                    } else {
                        // With the parent unchanged, a change in the control's size only updates
                        // the baseline and reapplies the current size.
                        if (needRePosControl) {
                            fControlRect = rect;
                            WindowsAPI.SetWindowPosAndRestoreStyle(this.Handle, IntPtr.Zero, 0, 0, MainPos.cx, MainPos.cy, WindowsAPI.SWP_NOMOVE | WindowsAPI.SWP_NOZORDER | WindowsAPI.SWP_NOACTIVATE);
                        }
                    }
                }

                // msgWMIPosChange does not return, so it also reaches this check and the default
                // handling below.
                if (m.Msg == (int)SubclassMessages.msgWMISetPos) {
                    // The WINDOWPOS is copied out of LParam here, so the worker thread never reads
                    // the message's memory.
                    WindowsAPI.WINDOWPOS wPos = ObdelixMarshal.PtrToWINDOWPOS(m.LParam);
                    ProcessWMISetPosClass process = new ProcessWMISetPosClass(fControlHandle, wPos, OffsetX, OffsetY);
                    System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(process.Work));
                    thread.Start();
                }
                if (m.Msg == (int)ObdelixSubclassConstants.WM_ERASEBKGND) {
                    // Returning 1 reports the background as erased, so the default erase is
                    // skipped.
                    m.Result = (IntPtr)1;
                    return;
                }
                this.DefWndProc(ref m);
            }
            catch (Exception ex) {
                // Any exception is logged with the message and both parameters in hex, and the
                // message then gets default handling.
                Log.AddException(ex.Message, string.Format("ObdelixWMIEmulateWindow.WndProc({0:x}; {1:x}; {2:x})", m.Msg, m.WParam.ToInt64(), m.LParam.ToInt64()));
                this.DefWndProc(ref m);
            }
        }
        #region Nested Types

        /// <summary>
        /// Carries a copy of the target handle, the requested size and the offsets to the worker
        /// thread.
        /// </summary>
        private class ProcessWMISetPosClass {
            private WindowsAPI.WINDOWPOS wPos;
            private int OffsetX = 0;
            private int OffsetY = 0;
            private IntPtr fControlHandle = IntPtr.Zero;
            public ProcessWMISetPosClass(IntPtr fControlHandle, WindowsAPI.WINDOWPOS pos, int OffsetX, int OffsetY) {
                this.fControlHandle = fControlHandle;
                this.wPos = pos;
                this.OffsetX = OffsetX;
                this.OffsetY = OffsetY;
            }
            public void Work() {
                // Sizes the control to the requested width and height less the offsets, keeping
                // its position and skipping redraw.
                WindowsAPI.SetWindowPosAndRestoreStyle(fControlHandle, IntPtr.Zero, 0, 0, wPos.cx - OffsetX, wPos.cy - OffsetY, WindowsAPI.SWP_NOMOVE | WindowsAPI.SWP_NOREDRAW | WindowsAPI.SWP_NOACTIVATE | WindowsAPI.SWP_FRAMECHANGED);
            }
        }

        #endregion
        private static object lockObject = new object();
    }

    #endregion

}
