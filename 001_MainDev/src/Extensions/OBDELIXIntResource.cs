using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ObroVik.Extensions
{
    /// <summary>
    /// Keeps the custom task panes the host hook adds, updates and deletes, and the commands it is given
    /// (the main loop handler); each call answers 0 when done and 1 when it could not be done.
    /// </summary>
    internal class OBDELIXIntResource : IDisposable
    {
        private class CustomTaskPane
        {
            internal object Factory;
            internal object ParentWindow;
            internal ADXCTPParams Params;
        }

        private readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();
        private bool mainLoopHandlerRegistered = false;

        internal int DoAddCTP(object CTPFactory, object CTPParentWindow, IntPtr pCTPParam)
        {
            if (CTPParentWindow == null || pCTPParam == IntPtr.Zero) return 1;
            CustomTaskPane pane = new CustomTaskPane();
            pane.Factory = CTPFactory;
            pane.ParentWindow = CTPParentWindow;
            pane.Params = (ADXCTPParams)Marshal.PtrToStructure(pCTPParam, typeof(ADXCTPParams));
            panes.Add(pane);
            return 0;
        }

        internal int DoUpdateCTP(object CTPParentWindow, IntPtr pCTPParam)
        {
            if (pCTPParam == IntPtr.Zero) return 1;
            CustomTaskPane pane = panes.Find(p => p.ParentWindow == CTPParentWindow);
            if (pane == null) return 1;
            pane.Params = (ADXCTPParams)Marshal.PtrToStructure(pCTPParam, typeof(ADXCTPParams));
            return 0;
        }

        // deletes the pane at the dock position in the parent window
        internal int DoDeleteCTP(int position, object CTPParentWindow)
        {
            int index = panes.FindIndex(p => p.ParentWindow == CTPParentWindow && (int)p.Params.position == position);
            if (index < 0) return 1;
            panes.RemoveAt(index);
            return 0;
        }

        internal int DoAdvancedCommand(OBDELIXAdvCommand cfunc, IntPtr pcParam)
        {
            switch (cfunc)
            {
                case OBDELIXAdvCommand.RegisterMainLoopHandler:
                    mainLoopHandlerRegistered = true;
                    return 0;
                case OBDELIXAdvCommand.UnregisterMainLoopHandler:
                    mainLoopHandlerRegistered = false;
                    return 0;
                default:
                    return 1;
            }
        }

        public void Dispose()
        {
            panes.Clear();
            mainLoopHandlerRegistered = false;
        }
    }
}
