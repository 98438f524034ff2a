/*
 * Base class for WH_CALLWNDPROCRET hooks, which see a message after the window procedure has
 * handled it, installed on the current thread or on the thread that owns a given window. For each
 * HC_ACTION event the CWPRETSTRUCT, which includes the procedure's result, is copied into one
 * reused instance. It is passed with the raw wParam to the overridable DefaultHandler, which does
 * nothing here. Every event is forwarded to the next hook unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace ObroVik.Extensions
{
    internal class OBDELIXMessageRetHook
    {
        #region Variables
        protected WindowsAPI.HookProc CallbackDelegate = null;
        protected nint HookHandle = IntPtr.Zero;
        protected WindowsAPI.WINDOWPOS wpos = new WindowsAPI.WINDOWPOS();
        private WindowsAPI.CWPRETSTRUCT msg = new WindowsAPI.CWPRETSTRUCT();
        #endregion
        public OBDELIXMessageRetHook()
        {
            this.CallbackDelegate = new WindowsAPI.HookProc(CallbackFunction);
            this.HookHandle = WindowsAPI.SetWindowsHookEx(WindowsAPI.HookType.WH_CALLWNDPROCRET, CallbackDelegate,
                IntPtr.Zero, (int)WindowsAPI.GetCurrentThreadId());
        }

        public OBDELIXMessageRetHook(nint HandleWindowOfThread)
        {
            uint threadID;
            // The return value of GetWindowThreadProcessId is the owning thread's id, used as the
            // hook thread.
            int hook = (int)WindowsAPI.GetWindowThreadProcessId(HandleWindowOfThread, out threadID);
            CallbackDelegate = new WindowsAPI.HookProc(CallbackFunction);            
            HookHandle = WindowsAPI.SetWindowsHookEx(WindowsAPI.HookType.WH_CALLWNDPROCRET,
                CallbackDelegate, IntPtr.Zero, hook);
        }

        public void Dispose()
        {
            if (HookHandle != IntPtr.Zero)
                WindowsAPI.UnhookWindowsHookEx(HookHandle);
        }

        protected virtual void DefaultHandler(nint wParam, ref WindowsAPI.CWPRETSTRUCT msg)
        {
        }

        protected virtual int CallbackFunction(int code, nint wParam, nint lParam)
        {
            if (code == 0)
            {
                //get the message from the lParam pointer
                Marshal.PtrToStructure(lParam, msg);
                DefaultHandler(wParam, ref msg);
            }
            return WindowsAPI.CallNextHookEx(HookHandle, code, wParam, lParam);
        }
    }
}
