using System;
using System.Security.Permissions;
using ObroVik.Extensions;
using ObroVik.WD;

namespace ObroVik.Extensions
{
    internal class HookWatchObject : IDisposable
    {
        public HookWatchObject() { }

        public virtual void Dispose()
        {
            Log.AddMessage(this.GetType().Name + ".dispose");
        }

        /// <summary>
        /// This method is used to capture the WM_SETREDRAW message that Word suspends repainting
        /// This method is empty but is implemented by decendant class.
        /// </summary>
        /// <param name="window">
        /// required
        /// Any conrol's Handle
        /// </param>
        public virtual void START_WM_SETREDRAW(nint window) { }

        /// <summary>
        /// This method is used to capture the WM_SETREDRAW message that Word resumes repainting
        /// This method is empty but is implemented by decendant class.
        /// </summary>
        /// <param name="window">
        /// required
        /// Any conrol's Handle
        /// </param>
        public virtual void END_WM_SETREDRAW(nint window) { }
    }

    internal class ControlHandleHookWatchObject : HookWatchObject, IProcessHookEvent
    {
        private bool _stopWatch = false;
        private nint _hostHandle = IntPtr.Zero;
        private nint _windowHandle = IntPtr.Zero;

        // WatchObject Engine set to hook or subclass
        // the window which is being watch over
        // default is by hook.
        private bool watchEngineIsHook = true;

        public ControlHandleHookWatchObject(nint hostHandle, nint windowHandle)
		{
            _hostHandle = hostHandle;
            _windowHandle = windowHandle;
		}

       public nint HostHandle
        {
            get => _hostHandle;
        }
        
        public nint WindowHandle
        {
            get => _windowHandle;
        }

        public virtual void ProcessHookEvent(nint hWnd, int Message, nint wParam, nint lParam) { }

        public bool StopWatch
        {
            get => _stopWatch;
            set => _stopWatch = value;
        }

        public override void Dispose()
        {
            this._hostHandle = IntPtr.Zero;
            this._windowHandle = IntPtr.Zero;
        }

        public bool WatchEngineIsHook
        {
            get => watchEngineIsHook;
			set => watchEngineIsHook = value;
		}
        public override void START_WM_SETREDRAW(nint window) { }
        public override void END_WM_SETREDRAW(nint window) { }

    }
}
