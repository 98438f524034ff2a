/*
 * Base class for WH_CALLWNDPROC hooks, installed on the current thread or on the thread that owns
 * a given window. For each HC_ACTION event the CWPSTRUCT at lParam is copied into one reused
 * instance and passed to the overridable DefaultHandler, which does nothing here. The
 * currentThread flag is true when wParam is non-zero, meaning the current thread sent the message.
 * Every event is forwarded to the next hook.
 */
using System;

namespace ObroVik.Extensions
{
    using System;
    using System.Runtime.InteropServices;

    internal class OBDELIXMessageHook
    {
        #region Variables
        protected WindowsAPI.HookProc CallbackDelegate = null;
        protected nint HookHandle = IntPtr.Zero;
        private WindowsAPI.CWPSTRUCT msg = new WindowsAPI.CWPSTRUCT();
        #endregion

        public OBDELIXMessageHook()
        {
            this.CallbackDelegate = new WindowsAPI.HookProc(CallbackFunction);
            this.HookHandle = WindowsAPI.SetWindowsHookEx(WindowsAPI.HookType.WH_CALLWNDPROC, CallbackDelegate,
                IntPtr.Zero, (int)WindowsAPI.GetCurrentThreadId());
        }

        public OBDELIXMessageHook(nint HandleWindowOfThread)
        {
            uint threadID;
            // The return value of GetWindowThreadProcessId is the owning thread's id, used as the
            // hook thread; the process id output is not used.
            int hook = (int)WindowsAPI.GetWindowThreadProcessId(HandleWindowOfThread, out threadID);
            CallbackDelegate = new WindowsAPI.HookProc(CallbackFunction);
            HookHandle = WindowsAPI.SetWindowsHookEx(WindowsAPI.HookType.WH_CALLWNDPROC,
                CallbackDelegate, IntPtr.Zero, hook);
        }

        public virtual void Dispose()
        {
            if (HookHandle != IntPtr.Zero)
            {
                WindowsAPI.UnhookWindowsHookEx(HookHandle);
            }
        }

        protected virtual void DefaultHandler(bool currentThread, ref WindowsAPI.CWPSTRUCT msg)
        {
        }

        protected virtual int CallbackFunction(int code, nint wParam, nint lParam)
        {
            if (code == 0)
            {
                Marshal.PtrToStructure(lParam, msg);
                DefaultHandler(wParam == 0 ? false : true, ref msg);
            }
			return WindowsAPI.CallNextHookEx(HookHandle, code, wParam, lParam);        
		}
    }
}
