/*
 * Installs a WH_GETMESSAGE hook on the current thread to track IME composition. Each message taken
 * from the queue under HC_ACTION is copied into one reused MSGClass. WM_IME_STARTCOMPOSITION and
 * WM_IME_ENDCOMPOSITION set and clear the parent's IsIMEComposition, which the keyboard hook
 * reads. Messages are not changed and always go on to the next hook.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace ObroVik.Extensions
{

    internal class OBDELIXGetMessageHook
    {
        #region Variables
        protected WindowsAPI.HookProc CallbackDelegate = null;
        protected nint HookHandle = IntPtr.Zero;
        private WindowsAPI.MSGClass msg = new WindowsAPI.MSGClass();
        protected OBDELIXCustomHostHook fParent = null;
        internal OBDELIXCustomHostHook Parent => fParent;
        #endregion

        public OBDELIXGetMessageHook()
        {
            // The delegate is kept in a field so it is not garbage-collected while native code
            // still calls it.
            this.CallbackDelegate = new WindowsAPI.HookProc(CallbackFunction);
            this.HookHandle = WindowsAPI.SetWindowsHookEx(WindowsAPI.HookType.WH_GETMESSAGE, CallbackDelegate, IntPtr.Zero,
                (int)WindowsAPI.GetCurrentThreadId());
        }

        public void Dispose()
        {
            if (HookHandle != IntPtr.Zero)
            {
                WindowsAPI.UnhookWindowsHookEx(HookHandle);
            }
        }

        #region Message handling
        protected virtual void DefaultHandler(ref WindowsAPI.MSGClass message)
        {
            switch (message.message)
            {
                case WindowsMessages.WM_IME_STARTCOMPOSITION:
                    fParent.IsIMEComposition = true;
                    break;
                case WindowsMessages.WM_IME_ENDCOMPOSITION:
                    fParent.IsIMEComposition = false;
                    break;
            }
        }
        #endregion

        protected virtual int CallbackFunction(int code, nint wParam, nint lParam)
        {
            if (code == 0)
            {
                //get the message from the lParam pointer
                Marshal.PtrToStructure(lParam, msg);
                DefaultHandler(ref msg);
            }
            return WindowsAPI.CallNextHookEx(HookHandle, code, wParam, lParam);
        }
    }
}
