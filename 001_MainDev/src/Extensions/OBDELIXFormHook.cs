/*
 * Watches a form placed in a container window and asks the container to hide its floating state
 * when the user clicks elsewhere or switches away. OBDELIXFormHook creates a thread mouse hook, a
 * call-window-proc hook and, for out-of-process forms only, a 10 ms polling timer. Each of these
 * receives it as parent and reads its FormHandle, ContainerHandle and InProcess. A click outside
 * both the form and the container, deactivation of the application, or the cursor leaving this
 * process's windows each lead to a message to the container or the form. Dispose asks a live
 * container to hide, then releases the hooks, the timer and, out of process, mouse capture.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using ObroVik.Extensions;
using System.Threading;

namespace ObroVik.Extensions
{
    internal class OBDELIXFormHook
    {
        #region fields
        private bool fMouseCapture = false;
        /// <summary>
        /// Fixed at construction; false adds the mouse-leave timer and makes the code release mouse
        /// capture on WM_NCHITTEST and in Dispose.
        /// </summary>
        private bool fInProcess = true;
        private nint fFormHandle = IntPtr.Zero;
        private nint fContainerHandle = IntPtr.Zero;
        private OBDELIXFormMouseHook fMouseHook = null;
        private OBDELIXFormMessageHook fMessageHook = null;
        private OBDELIXFormMouseLeave fMouseLeaveThread = null;
        #endregion
        
        public OBDELIXFormHook(nint AContainerHandle, nint AFormHandle, bool AInProcess)
        {
            fInProcess = AInProcess;
            fFormHandle = AFormHandle;
            fContainerHandle = AContainerHandle;

            fMouseHook = new OBDELIXFormMouseHook(this);
            fMessageHook = new OBDELIXFormMessageHook(this);

            if (!fInProcess)
                fMouseLeaveThread = new OBDELIXFormMouseLeave(this);
        }

        public void Dispose()
        {
            // The hide request is sent only while the container window still exists.
            if (WindowsAPI.IsWindow(this.ContainerHandle))
                ContainerHideFloating();

            if (fMouseHook != null)
                fMouseHook.Dispose();

            if (fMessageHook != null)
                fMessageHook.Dispose();

            if (fMouseLeaveThread != null)
                fMouseLeaveThread.Dispose();

            // Setting false calls ReleaseCapture only if MouseCapture was previously true.
            if (!InProcess)
                MouseCapture = false;
        }

        /// <summary>
        /// Hides the Container created for the form when FLOATING
        /// </summary>
        internal void ContainerHideFloating()
        {
            // Custom message carrying the form handle as wParam and zero as lParam.
            ObroVik.Extensions.SubclassMessages.msgContainerHideFloating.SendMessage(ContainerHandle, FormHandle, IntPtr.Zero);
        }

        #region свойства-обертки для работы с данными
        /// <summary>
        /// Only a change calls the API: true captures the mouse to FormHandle, and false releases
        /// the thread's capture.
        /// </summary>
        internal bool MouseCapture
        {
            get => fMouseCapture;
            set
            {
                if (fMouseCapture != value)
                {
                    fMouseCapture = value;

                    if (fMouseCapture)
                        WindowsAPI.SetCapture(this.FormHandle);
                    else
                        WindowsAPI.ReleaseCapture();
                }
            }
        }

        internal bool InProcess => fInProcess;
        internal nint FormHandle => fFormHandle;
        internal nint ContainerHandle => fContainerHandle;
        #endregion
    }
    /// <summary>
    /// Polls the cursor on a timer and posts msgObdelixMouseLeave to the form only when the window
    /// under the cursor moves from this process to another.
    /// </summary>
    internal class OBDELIXFormMouseLeave
    {
        private OBDELIXFormHook fParent;
        private bool fMouseLeave = false;
        private uint processID = 0;
        private Timer timer = null;
        public OBDELIXFormMouseLeave(OBDELIXFormHook AParent)
        { 
            fParent = AParent;
            processID = WindowsAPI.GetCurrentProcessId();
            // Due time 0 and period 10 ms, so the first check runs at once; the callback runs on a
            // thread-pool thread, and the form is reached with PostMessage.
            timer = new Timer(new TimerCallback(TimerCallback), null, 0, 10);
        }

        public void Dispose()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Edge-triggered: only a false-to-true change posts the message. Staying outside posts
        /// nothing more, and coming back inside only resets the flag for the next exit.
        /// </summary>
        internal bool MouseLeave
        {
            get => fMouseLeave;
            set 
            { 
                if (fMouseLeave != value)
                {
                    fMouseLeave = value;
                    if(fMouseLeave)
                    WindowsAPI.PostMessage(fParent.FormHandle, (int)ObroVik.Extensions.SubclassMessages.msgObdelixMouseLeave, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }

        private void TimerCallback(Object state)
        {
            WindowsAPI.POINT point;
            
            WindowsAPI.GetCursorPos(out point);
            nint hWnd = WindowsAPI.WindowFromPoint(point);
            uint currentProcessID = 0;
            WindowsAPI.GetWindowThreadProcessId(hWnd, out currentProcessID);
            // Example: the cursor over another application's window gives a different process id,
            // so MouseLeave becomes true and one message is posted.
            MouseLeave = (currentProcessID != processID);                
        }
    }

    internal class OBDELIXFormMessageHook : OBDELIXMessageHook
    {
        private OBDELIXFormHook fParent;
        public OBDELIXFormMessageHook(OBDELIXFormHook AParent) : base() { fParent = AParent; }

        protected override void DefaultHandler(bool currentThread, ref WindowsAPI.CWPSTRUCT msg)
        {
            switch (msg.message)
            {
                // Activation (non-zero wParam) returns early; only deactivation hides the
                // container.
                case WindowsMessages.WM_ACTIVATEAPP:
                    if (!msg.wParam.Equals(IntPtr.Zero))
                        return;
                    Parent.ContainerHideFloating();
                    break;
                // For out-of-process forms, any hit-test message seen on this thread drops mouse
                // capture.
                case WindowsMessages.WM_NCHITTEST:
                    if (!Parent.InProcess)
                        Parent.MouseCapture = false;
                    break;
            }
        }

        internal OBDELIXFormHook Parent => fParent;
    }

    internal class OBDELIXFormMouseHook : OBDELIXMouseHook
    {
        //hook type = WH_MOUSE 
        private OBDELIXFormHook fParent;
        public OBDELIXFormMouseHook(OBDELIXFormHook AParent) : base() { fParent = AParent; }

        /// <summary>
        /// Only HC_ACTION (code 0) is inspected, and every event is passed on through the base
        /// CallNextHookEx, so clicks are observed, never swallowed.
        /// </summary>
        protected override int CallbackFunction(int code, nint wParam, nint lParam)
        {
            if (code == 0)
            {
                //get the MOUSEHOOKSTRUCT from it's pointer
                Marshal.PtrToStructure(lParam, this.msg);
                switch ((int)wParam)
                {
                    case WindowsMessages.WM_NCLBUTTONDOWN:
                    case WindowsMessages.WM_NCRBUTTONDOWN:
                    case WindowsMessages.WM_NCMBUTTONDOWN:
                    case WindowsMessages.WM_LBUTTONDOWN:
                    case WindowsMessages.WM_RBUTTONDOWN:
                    case WindowsMessages.WM_MBUTTONDOWN:
                        {
                            // The thread DPI context is set from the form before either window
                            // rectangle is read.
                            DPIAwareAPI.SetThreadDPIContext(fParent.FormHandle);

                            WindowsAPI.RECT rectForm;
                            WindowsAPI.GetWindowRect(fParent.FormHandle, out rectForm);

                            WindowsAPI.RECT rectContainer;
                            WindowsAPI.GetWindowRect(fParent.ContainerHandle, out rectContainer);

                            // A button press outside both rectangles hides the container unless
                            // the clicked window's root has WS_EX_TOPMOST. Example: a click in an
                            // ordinary host window hides it; a click in a topmost popup does not.
                            if (!(WindowsAPI.PtInRect(ref rectForm, this.msg.pt) || WindowsAPI.PtInRect(ref rectContainer, this.msg.pt)))
                            {
                                int exStyle = WindowsAPI.GetExWindowStyles(WindowsAPI.GetAncestor(msg.hwnd, WindowsAPI.GetAncestorFlags.GetRoot));
                                if ((exStyle & WindowsAPI.WS_EX_TOPMOST) == 0)
                                    fParent.ContainerHideFloating();
                            }
                        }
                        break;
                }
            }
            return base.CallbackFunction(code, wParam, lParam);
        }

        public OBDELIXFormHook Parent => fParent;
    }
}
