/*
 * Base WH_MOUSE hook for the current thread or for the thread that owns a given window;
 * CallbackFunction here only forwards to the next hook. Derived hooks such as OBDELIXFormMouseHook
 * override it, fill the protected msg from lParam and then call this method so the chain
 * continues.
 */
using System;
using System.Security.Permissions;

namespace ObroVik.Extensions
{
    internal class OBDELIXMouseHook
    {
        #region Variables
        protected WindowsAPI.HookProc CallbackDelegate = null;
        protected nint HookHandle = IntPtr.Zero;
        /// <summary>
        /// Reused buffer that derived hooks overwrite with Marshal.PtrToStructure for each event.
        /// </summary>
        protected WindowsAPI.MOUSEHOOKSTRUCT msg = new WindowsAPI.MOUSEHOOKSTRUCT();
        #endregion

        public OBDELIXMouseHook()
        {
            this.CallbackDelegate = new WindowsAPI.HookProc(CallbackFunction);
            this.HookHandle = WindowsAPI.SetWindowsHookEx(WindowsAPI.HookType.WH_MOUSE, CallbackDelegate, IntPtr.Zero,
                (int)WindowsAPI.GetCurrentThreadId());
        }

        public OBDELIXMouseHook(nint HandleWindowOfThread)
        {
            uint threadID;
            int hook = (int)WindowsAPI.GetWindowThreadProcessId(HandleWindowOfThread, out threadID);
            CallbackDelegate = new WindowsAPI.HookProc(CallbackFunction);
            HookHandle = WindowsAPI.SetWindowsHookEx(WindowsAPI.HookType.WH_MOUSE,
                CallbackDelegate, IntPtr.Zero, hook);
        }

        public void Dispose()
        {
            if (HookHandle != IntPtr.Zero)
                WindowsAPI.UnhookWindowsHookEx(HookHandle);
        }

        protected virtual int CallbackFunction(int code, nint wParam, nint lParam)
        {
            return WindowsAPI.CallNextHookEx(HookHandle, code, wParam, lParam);
        }        
    }
}
