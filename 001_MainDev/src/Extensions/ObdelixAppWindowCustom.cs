/*
 * Subclasses a native window by swapping its window procedure for a managed delegate and passing
 * unhandled messages to the saved previous procedure. The base class holds the delegate, the saved
 * procedure and the handle. The derived scroll window does the swap when Handle is set to a
 * window, and undoes it when Handle is cleared, either by Dispose or when message 0x000B arrives.
 * A private query message answered with 77 lets another instance see that a window already carries
 * this subclass and leave it alone.
 */
#region Using directives

using System;

#endregion

namespace ObroVik.Extensions
{
    #region ObdelixAppWindowCustom

    internal class ObdelixAppWindowCustom : IDisposable
    {
        internal IntPtr NewWindowProc = IntPtr.Zero;
        internal IntPtr OldWindowProc;
        /// <summary>
        /// Created once in the constructor and kept in this field so the delegate stays reachable
        /// for as long as the window calls it as its procedure.
        /// </summary>
        internal WindowsAPI.WindowProc NewWindowProcDelegate = null;

        internal IntPtr fHandle = IntPtr.Zero;
        virtual internal IntPtr Handle
        {
            get { return fHandle; }
            set { fHandle = value; }
        }

        private IntPtr fParent = IntPtr.Zero;
        internal IntPtr Parent
        {
            get { return fParent; }
            set { fParent = value; }
        }

        internal ObdelixAppWindowCustom()
        {
            fHandle = IntPtr.Zero;
            NewWindowProcDelegate = new WindowsAPI.WindowProc(MainWndProc);
        }

        virtual public void Dispose()
        {
            NewWindowProcDelegate = null;
        }

        internal IntPtr MainWndProc(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam)
        {
            return WndProc(hwnd, uMsg, wParam, lParam);
        }

        virtual internal IntPtr WndProc(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam)
        {
            // Messages the subclass does not handle go to the procedure that was saved when the
            // handle was assigned.
            return WindowsAPI.CallWindowProc(OldWindowProc, hwnd, uMsg, wParam, lParam);
        }
    }
    #endregion

    #region ObdelixAppScrollWindow

    internal class ObdelixAppScrollWindow : ObdelixAppWindowCustom
    {

        #region Constructors

        internal ObdelixAppScrollWindow()
            : base()
        {
        }

        internal ObdelixAppScrollWindow(IntPtr AHandle)
            : base()
        {
            this.Handle = AHandle;
        }

        #endregion

        override public void Dispose()
        {
            // Clearing Handle first puts the original procedure back while the delegate is still
            // referenced; only then does the base call drop the delegate.
            Handle = IntPtr.Zero;
            base.Dispose();
        }

        internal override IntPtr Handle
        {
            get { return fHandle; }
            set
            {
                if (this.fHandle != value)
                {
                    if (value != IntPtr.Zero)
                    {
                        this.OldWindowProc = WindowsAPI.GetWindowLongCheckUnicode(value, WindowsAPI.GWL_WNDPROC);
                        // Sends the exists query to the window's current procedure. A reply of 77
                        // means an instance of this class already subclassed it, so fHandle stays
                        // unchanged and the procedure just read is discarded.
                        if ((int)WindowsAPI.CallWindowProc(this.OldWindowProc, value, (int)SubclassMessages.msgExists, IntPtr.Zero, IntPtr.Zero) != 77)
                        {
                            WindowsAPI.SetWindowProcCheckUnicode(value, WindowsAPI.GWL_WNDPROC, this.NewWindowProcDelegate);
                            this.fHandle = value;
                        }
                        else this.OldWindowProc = IntPtr.Zero;
                    }
                    else
                    {
                        // Assigning zero restores the saved procedure only if one was installed,
                        // then resets both fields so a later assignment starts fresh.
                        if (this.fHandle != IntPtr.Zero && this.OldWindowProc != IntPtr.Zero) WindowsAPI.SetWindowLongCheckUnicode(this.fHandle, WindowsAPI.GWL_WNDPROC, this.OldWindowProc);
                        this.fHandle = IntPtr.Zero;
                        this.OldWindowProc = IntPtr.Zero;
                    }
                }
            }
        }

        internal override IntPtr WndProc(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam)
        {
            // Message 0x000B detaches the subclass and is answered with 0 here rather than
            // reaching the original procedure.
            if (uMsg == 0x000B)
            {
                Handle = IntPtr.Zero;
                return (IntPtr)0;
            }
            else if (uMsg == (int)SubclassMessages.msgExists)
            {
                return (IntPtr)77;
            }
            else return base.WndProc(hwnd, uMsg, wParam, lParam);
        }
    }
    #endregion

}
