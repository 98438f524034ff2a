// Stand-in for the per-thread DPI awareness calls of user32 (namespace ObroVik, class DPIAwareAPI): the thread's
// DPI context is the DPI of the window it was last set from.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik
{
    public static class DPIAwareAPI
    {
        [ThreadStatic]
        private static int threadDpi;

        // makes the thread use the DPI of the window; returns the DPI it used before (0 when never set)
        public static int SetThreadDPIContext(IntPtr hwnd)
        {
            int previous = threadDpi;
            Control c = hwnd != IntPtr.Zero ? Control.FromHandle(hwnd) : null;
            if (c != null)
            {
                using (Graphics g = c.CreateGraphics())
                    threadDpi = (int)g.DpiX;
            }
            return previous;
        }
    }
}
