/*
 * Holds the per-host state that the thread hooks share: it owns up to four hook objects and a
 * lazily created OBDELIXIntResource, and tracks activation, focus and IME composition. The
 * keyboard hook reads ActiveForm, UseChildActivate and IsIMEComposition, and the get-message hook
 * writes IsIMEComposition, so these properties carry state between the hooks. Setting ActiveForm,
 * FormIsActive or FocusedForm sends window messages to the windows involved as well as storing the
 * value. The CTP methods and AdvancedCommand forward to intResource and return 1 when it is not
 * used, while Dispose and EnableHooks release hooks and null their fields.
 */
using System;
using System.Security.Permissions;
using ObroVik.Extensions;
using System.Windows.Forms;

namespace ObroVik.Extensions
{
    internal class OBDELIXCustomHostHook
    {
        #region variables
            /// <summary>
            /// Hook objects owned by this instance; each is disposed and set to null by Dispose, or
            /// one at a time by EnableHooks with enable false.
            /// </summary>
            internal OBDELIXKeyboardHook keyboardHook = null;           
            internal OBDELIXMessageHook messageHook = null;
            internal OBDELIXMessageRetHook messageRetHook = null;
            internal OBDELIXGetMessageHook getMessageHook = null;

      
            /// <summary>
            /// Not created in the constructor; InitializeIntResource builds it on the first
            /// AdvancedCommand, AddCTP or DeleteCTP call.
            /// </summary>
            internal OBDELIXIntResource intResource = null;

            internal bool MenuActive = false;
            /// <summary>
            /// Compared with v2007 by the CTP methods; nothing in this class assigns it, so it
            /// stays vUnknown unless set elsewhere.
            /// </summary>
            protected OBDELIXHostVersion hostVersion = OBDELIXHostVersion.vUnknown;
        #region Activation
            private bool useChildActivate = false;
            private bool formIsActive = false;
            private nint activeForm = IntPtr.Zero;
            /// <summary>
            /// Latch for MouseActivate: set by the first unhandled call and cleared by a handled
            /// one, so a run of unhandled calls changes ActiveForm only once.
            /// </summary>
            private bool mouseActivate = false;
        #endregion
            protected OBDELIXHostType hostType = OBDELIXHostType.Unknown;
            internal event DPIChangedEventHandler DPIChanged = null;
            internal event EraseBackgroundEventHandler HostEraseBackground = null;
            /// <summary>
            /// Form most recently told it has focus through DoFocused; compared by the FocusedForm
            /// setter.
            /// </summary>
            private nint focusedForm = IntPtr.Zero;
            private bool isIMEComposition = false;
        #endregion
        #region properties
            internal OBDELIXHostVersion HostVersion => this.hostVersion;

            internal bool UseChildActivate
            {
                get => useChildActivate;
                set => this.useChildActivate = value;
            }

            /// <summary>
            /// Acts only when the value changes. True calls the non-public static
            /// Application.FormActivated by reflection with arguments false and true. False sends
            /// WM_ACTIVATE to the thread's active window.
            /// </summary>
            internal bool FormIsActive
            {
                get => formIsActive;
                set
                {
                    if (value != this.formIsActive)
                    {
                        this.formIsActive = value;
                        if (this.formIsActive)
                        {
                            // Reflection call; the member name and argument list must match the
                            // Windows Forms Application class in use.
                            typeof(Application).InvokeMember("FormActivated",
                                System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static,
                                null, null, new object[] { false, true });
                        }
                        else
                        {
                            // wParam 1 is WA_ACTIVE, and lParam zero means no previously active
                            // window is given.
                            WindowsAPI.SendMessage(WindowsAPI.GetActiveWindow(),
                                WindowsMessages.WM_ACTIVATE, (IntPtr)1, IntPtr.Zero);
                        }
                    }
                }
            }

            /// <summary>
            /// A non-zero value is sent WM_ACTIVATE with WA_ACTIVE and the current activeForm as
            /// lParam before the comparison, so this happens even when the value is unchanged. Only
            /// a real change is stored, and clearing to zero first sends WM_ACTIVATE to the
            /// thread's active window.
            /// </summary>
            internal nint ActiveForm
            {
                get => activeForm;
                set
                {
                    if (value != IntPtr.Zero)
                        WindowsAPI.SendMessage(value, WindowsMessages.WM_ACTIVATE, (IntPtr)1, activeForm);

                    if ((IntPtr)activeForm != value)
                    {
                        if (value == IntPtr.Zero)
                            WindowsAPI.SendMessage(WindowsAPI.GetActiveWindow(),
                                WindowsMessages.WM_ACTIVATE, (IntPtr)1, IntPtr.Zero);
                        //setting the new value to the activeForm field
                        this.activeForm = value;
                    }
                }
            }

            /// <summary>
            /// Does nothing unless UseChildActivate is set. Example: two unhandled calls in a row
            /// set ActiveForm once to the handle that Utils.IsObdelixFormHandle returns through
            /// value, or to zero when it returns false; the second call stops at the latch until a
            /// handled call resets it.
            /// </summary>
            internal void MouseActivate(nint hwnd, bool handled)
            {
                if (this.UseChildActivate)
                {
                    if (handled)
                        this.mouseActivate = false;
                    else
                    {
                        if (mouseActivate)
                            return;

                        this.mouseActivate = true;

                        nint value = IntPtr.Zero;
                        if (Utils.IsObdelixFormHandle(hwnd, ref value))
                            this.ActiveForm = value;
                        else
                            this.ActiveForm = IntPtr.Zero;
                    }

                }
            }

            internal OBDELIXHostType HostType => hostType;

            /// <summary>
            /// On a change the old form gets DoFocused false before the new form gets DoFocused
            /// true, and a zero handle on either side skips its notification. Example: A to B
            /// notifies A false, then B true; zero to B notifies only B; A to zero notifies only A.
            /// </summary>
            internal nint FocusedForm
            {
                get => focusedForm;
                set
                {
                    if ((IntPtr)focusedForm != value)
                    {
                        if ((IntPtr)focusedForm != IntPtr.Zero)
                        {
                            this.DoFocused(this.focusedForm, false);
                            if ((IntPtr)value != IntPtr.Zero)
                                this.DoFocused(value, true);
                        }
                        else if ((IntPtr)value != IntPtr.Zero)
                        {
                            this.DoFocused(value, true);
                        }
                        this.focusedForm = value;
                    }
                }
            }

            /// <summary>
            /// Set while the get-message hook sees an IME composition in progress; while it is true
            /// the keyboard hook reports keys as unhandled, so they continue down the hook chain.
            /// </summary>
            internal bool IsIMEComposition
            {
                get => isIMEComposition;
                set
                {
                    if (value != this.isIMEComposition)
                    {
                        this.isIMEComposition = value;
                    }
                }
            }
            #endregion

        public OBDELIXCustomHostHook()
        {
        }

        /// <summary>
        /// Only the objects that exist are disposed, and each field is then nulled, so a second
        /// Dispose does nothing more.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.keyboardHook != null)
            {
                keyboardHook.Dispose();
                this.keyboardHook = null;
            }

            if (this.messageHook != null)
            {
                messageHook.Dispose();
                this.messageHook = null;
            }

            if (this.messageRetHook != null)
            {
                messageRetHook.Dispose();                
                this.messageRetHook = null;
            }

            if (this.getMessageHook != null)
            {
                getMessageHook.Dispose();
                this.getMessageHook = null;
            }
            if (this.intResource != null)
            {
                intResource.Dispose();
                this.intResource = null;
            }
        }

        /// <summary>
        /// Resets the added-in form activation.
        /// </summary>
        internal void ResetActiveForm()
        {
            // Writes the field directly and bypasses the ActiveForm setter, so no WM_ACTIVATE is
            // sent.
            activeForm = IntPtr.Zero;
        }
        internal void DoFocused(nint handleFocused, bool flagFocused)
        {
            // Synchronous custom msgObdelixCommand with wParam 111 and lParam 1 for focused or 0
            // for unfocused.
            WindowsAPI.SendMessage(handleFocused, (int)SubclassMessages.msgObdelixCommand, (IntPtr)111, (IntPtr)Convert.ToInt32(flagFocused));
        }

        /// <summary>
        /// Both Do methods raise their event only when a handler is attached and are no-ops
        /// otherwise.
        /// </summary>
        internal void DoDPIChanged(nint hwnd, int dpi)
        {
            if (this.DPIChanged != null)
                this.DPIChanged(hwnd, dpi);
        }

        internal void DoHostEraseBackground(nint hwndHost, nint hdc)
        {
            if (this.HostEraseBackground != null)
                this.HostEraseBackground(hwndHost, hdc);
        }

        internal void InitializeIntResource()
        {
            Log.AddMessage("InitializeInResource");
            this.intResource = new OBDELIXIntResource();
        }

        /// <summary>
        /// Returns 1 unless the host version is v2007 or later, in which case it returns the result
        /// of intResource.DoAddCTP.
        /// </summary>
        public int AddCTP(object CTPFactory, object CTPParentWindow, IntPtr pCTPParam)
        {
            int iRetVal = 1;
            using (new LogIndent("OBDELIXOlHook.AddCTP"))
            {
                if (this.hostVersion >= OBDELIXHostVersion.v2007)
                {
                    // since the intResource creation is postponed until the first call of AdvancedCommand,
                    // we need to create the intResource here due to the order of execution
                    if (intResource == null)
                        this.InitializeIntResource();
                    if (intResource != null)
                        iRetVal = intResource.DoAddCTP(CTPFactory, CTPParentWindow, pCTPParam);
                }                
            }
            return iRetVal;
        }

        /// <summary>
        /// Unlike AddCTP and DeleteCTP, this does not create intResource, so a call made before any
        /// creating call returns 1 and does nothing.
        /// </summary>
        public int UpdateCTP(object CTPParentWindow, IntPtr pCTPParam)
        {
            int iRetVal = 1;
            if (this.hostVersion >= OBDELIXHostVersion.v2007)
            {
                using (new LogIndent("OBDELIXOlHook.UpdateCTP"))
                {
                    if (intResource != null)
                        iRetVal = intResource.DoUpdateCTP(CTPParentWindow, pCTPParam);
                }
            }
            return iRetVal;
        }

        /// <summary>
        /// The position is only logged here and passed through unchanged; below v2007 the result is
        /// 1.
        /// </summary>
        public int DeleteCTP(int position, object CTPParentWindow)
        {
            if (this.hostVersion >= OBDELIXHostVersion.v2007)
            {
                using (new LogIndent("OBDELIXOlHook.DeleteCTP. Position = " + position))
                {
                    // since the intResource creation is postponed until the first call of AdvancedCommand,
                    // we need to create the intResource here due to the order of execution
                    if(intResource == null)
                        this.InitializeIntResource();
                    if (intResource != null)
                        return intResource.DoDeleteCTP(position, CTPParentWindow);
                    return 1;
                }
            }
            return 1;
        }

        /// <summary>
        /// Does not check hostVersion, unlike the CTP methods; it returns intResource's result, or
        /// 1 only if creation left the field null.
        /// </summary>
        public int AdvancedCommand(OBDELIXAdvCommand cfunc, IntPtr pcParam)
        {
            // since intResource creation generates WRONG activation, we need to create
            // intResource here, in the first call of AdvancedCommand
            if (intResource == null)
                this.InitializeIntResource();
            if (intResource != null)
                return intResource.DoAdvancedCommand(cfunc, pcParam);
            return 1;
        }

        /// <summary>
        /// Enables or disables the hooks.
        /// </summary>
        /// <param name="hookID">OBDELIXEnabledHooks</param>
        /// <param name="enable">bool</param>
        internal virtual void EnableHooks(OBDELIXEnabledHooks hookID, bool enable)
        {
            // In this class only disabling does anything: enable true, an unlisted hookID or a
            // hook that is already null leaves every field unchanged.
            if (!enable)
            {
                switch (hookID)
                {
                    case OBDELIXEnabledHooks.keyboard:
                        if (this.keyboardHook != null)
                        {
                            keyboardHook.Dispose();
                            this.keyboardHook = null;
                        }
                        break;
                    case OBDELIXEnabledHooks.callWndProc:
                        if (this.messageHook != null)
                        {
                            messageHook.Dispose();
                            this.messageHook = null;
                        }
                        break;
                    case OBDELIXEnabledHooks.retWndProc:
                        if (this.messageRetHook != null)
                        {
                            messageRetHook.Dispose();
                            this.messageRetHook = null;
                        }
                        break;
                    case OBDELIXEnabledHooks.getMessage:
                        if (this.getMessageHook != null)
                        {
                            this.getMessageHook.Dispose();
                            this.getMessageHook = null;
                        }
                        break;
                }
            }
        }
    }
}
