/*
 * Intercepts keystrokes on the current thread through a WH_KEYBOARD hook and routes them to hosted
 * Windows Forms controls. For each HC_ACTION event, DefaultHandler finds the focused control, or
 * the parent's ActiveForm, and walks up to its top-level ancestor. When that ancestor is a
 * child-style ContainerControl, it fills obdelixKeyEvent from AuditKeys and asks the form through
 * msgObdelixCommand whether to take the key. If the form takes it, KeyPreview handlers run first,
 * and PreProcessKey then rebuilds the key and character messages and dispatches them straight to
 * the focused window. A true result makes CallbackFunction swallow the key by returning 1, while
 * an active IME composition lets it through to the host.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using ObroVik.Extensions;
using System.Windows.Forms;

namespace ObroVik.Extensions
{
    internal class OBDELIXKeyboardHook
    {
        #region Variables
        /// <summary>
        /// Read by IsInputKey, which queries IME open status only when the major version is at most
        /// WIN_XP.
        /// </summary>
        private System.Version OSVersion = Environment.OSVersion.Version;
            /// <summary>
            /// CallbackDelegate - delegate to the CallbackFunction method 
            /// </summary>
            protected WindowsAPI.HookProc CallbackDelegate = null;
            /// <summary>
            /// HookHandle - handle to the keyboard hook procedure 
            /// </summary>
            protected nint HookHandle = IntPtr.Zero;
            /// <summary>
            /// HostHandle - Handle of the host application window 
            /// </summary>
            protected nint HostHandle = IntPtr.Zero;

            /// <summary>
            /// Filled for each key by DefaultHandler and copied into ObdelixKeyEventPtr for the
            /// form query.
            /// </summary>
            protected OBDELIXKeyInfo obdelixKeyEvent;
            protected nint ObdelixKeyEventPtr = IntPtr.Zero;
            /// <summary>
            /// Holds the result of the last GetKeyFilterAction call.
            /// </summary>
            protected OBDELIXKeyFilterAction keyFilterAction = OBDELIXKeyFilterAction.SendToObdelixForm;
            /// <summary>
            /// Reset at the start of every callback; true means the current keystroke was consumed.
            /// </summary>
            protected bool lockMessage = false;

            protected OBDELIXCustomHostHook fParent = null;
            internal OBDELIXCustomHostHook Parent => fParent;
            /// <summary>
            /// Supplies the pressed state of each key; DefaultHandler reads the current key plus
            /// Alt, Shift and Ctrl from it.
            /// </summary>
            public OBDELIXAuditKeys AuditKeys = new OBDELIXAuditKeys();
        #endregion

        public OBDELIXKeyboardHook()
        {
            // Unmanaged buffer sized to OBDELIXKeyInfo, allocated once, reused for every key and
            // freed in Dispose.
            this.ObdelixKeyEventPtr = Marshal.AllocHGlobal(Marshal.SizeOf(this.obdelixKeyEvent));
            // The delegate is kept in a field so it stays alive while the hook is installed.
            this.CallbackDelegate = new WindowsAPI.HookProc(CallbackFunction);
            this.HookHandle = WindowsAPI.SetWindowsHookEx(WindowsAPI.HookType.WH_KEYBOARD, CallbackDelegate,
                IntPtr.Zero, (int)WindowsAPI.GetCurrentThreadId());
        }

        public virtual void Dispose()
        {
            WindowsAPI.UnhookWindowsHookEx(HookHandle);
            Marshal.FreeHGlobal(this.ObdelixKeyEventPtr);
        }

        /// <summary>
        /// Arrow keys and Tab ask the control through WM_GETDLGCODE whether it wants
        /// DLGC_WANTARROWS or DLGC_WANTTAB; modifier bits are masked off first. Any other key
        /// counts as input, except on XP-era systems, where a control of type ElementHost with an
        /// open IME gives false. Example: Tab on a control whose dialog code lacks DLGC_WANTTAB
        /// gives false.
        /// </summary>
        protected bool IsInputKey(Control control, Keys keyData)
        {
            uint flags = 0;
            bool result = true;
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Left:
                    flags = WindowsFlags.DLGC_WANTARROWS;
                    break;
                case Keys.Tab:
                    flags = WindowsFlags.DLGC_WANTTAB;
                    break;
                default:
                    if (OSVersion.Major <= (Int32)OSVersions.WIN_XP && control != null)
                    {
                        IntPtr hIMC = WindowsAPI.ImmGetContext(control.Handle);
                        bool isIMEOpen = WindowsAPI.ImmGetOpenStatus(hIMC);
                        WindowsAPI.ImmReleaseContext(control.Handle, hIMC);
                        return !isIMEOpen || !(control.GetType().Name == "ElementHost");
                    }
                    return result;
            }
            // A control whose handle is not created yet is treated as not wanting arrows or Tab.
            return control.IsHandleCreated && (((int)(long)WindowsAPI.SendMessage(control.Handle, WindowsMessages.WM_GETDLGCODE, IntPtr.Zero, IntPtr.Zero)) & flags) != 0;
        }

        /// <summary>
        /// Replays a hooked key as window messages to the focused window and reports whether it was
        /// delivered. Key codes of 255 or more and a null control return false without sending
        /// anything.
        /// </summary>
        protected bool PreProcessKey(Control control, int KeyCode, int KeyData, bool sysMessage)
        {
            bool handled = false;
            if (KeyCode >= 255)
                return handled;

            if (control != null)
            {
                int realKeyCode = KeyCode;
                IntPtr Focus = IntPtr.Zero;
                IntPtr focusedControl = IntPtr.Zero;

                Focus = WindowsAPI.GetFocus();
                focusedControl = Focus;
                bool pressed = AuditKeys[(Keys)KeyCode].State == AuditKeyState.csPressed;
                // If the IME reports this key as its virtual key, the key is sent as
                // VK_PROCESSKEY; on key-down it goes back to the real code when
                // WindowsAPI.PreProcessMessages returns true for the composition message range.
                if (WindowsAPI.ImmGetVirtualKey(focusedControl) == KeyCode)
                {

                    realKeyCode = (int)PlatformSdk.VK_PROCESSKEY;
                    if (pressed)
                    {
                        if (WindowsAPI.PreProcessMessages(focusedControl,
                                                            (uint)WindowsMessages.WM_IME_STARTCOMPOSITION,
                                                            (uint)WindowsMessages.WM_IME_COMPOSITION))
                            realKeyCode = KeyCode;
                    }
                }
                // A press becomes WM_KEYDOWN, or WM_SYSKEYDOWN when sysMessage is true; a release
                // becomes the matching key-up and always uses the real key code. Example:
                // releasing F with only Alt held gives WM_SYSKEYUP with the F key code.
                int msg = sysMessage ? WindowsMessages.WM_SYSKEYDOWN : WindowsMessages.WM_KEYDOWN;
                if (!pressed)
                {
                    msg = sysMessage ? WindowsMessages.WM_SYSKEYUP : WindowsMessages.WM_KEYUP;
                    realKeyCode = KeyCode;
                }

                //get the message
                Message message = Message.Create(focusedControl, msg, (IntPtr)(realKeyCode), (IntPtr)KeyData);
                WindowsAPI.MSG msgNative = this.GetMSG(message);
                // Counted as handled as soon as the key message is built, whether or not the
                // control consumes it.
                handled = true;



                //First let the control preprocess the message
                PreProcessControlState preProcResult = control.PreProcessControlMessage(ref message);
                // Unless PreProcessControlMessage consumed it, the key message goes straight to
                // the window procedure through DispatchMessageW or DispatchMessageA, chosen to
                // match the window; it is not posted to the queue.
                if (preProcResult != PreProcessControlState.MessageProcessed)
                {
                    if (WindowsAPI.IsWindowUnicode(focusedControl))
                        WindowsAPI.DispatchMessageW(ref msgNative);
                    else
                        WindowsAPI.DispatchMessageA(ref msgNative);

                }
                //If this is an input key, preprocess it.
                if (IsInputKey(control, (Keys)((long)KeyCode | (int)Control.ModifierKeys)))
                {
                    //get the char messages
                    uint minKeyboardMessage = (uint)(sysMessage ? PlatformSdk.WM_SYSCHAR : PlatformSdk.WM_CHAR);
                    // For system keys the range is WM_SYSCHAR alone; otherwise it runs from
                    // WM_CHAR through WM_DEADCHAR.
                    uint maxKeyboardMessage = (uint)(sysMessage ? PlatformSdk.WM_SYSCHAR : PlatformSdk.WM_DEADCHAR);
                    // A character already in the queue is used as it is; otherwise
                    // TranslateMessage is tried and the queue is peeked once more. Both of these
                    // peeks use remove flag 0.
                    bool peeked = WindowsAPI.PeekMessageA(out msgNative, new HandleRef(null, Focus), minKeyboardMessage, maxKeyboardMessage, 0);
                    if (peeked || WindowsAPI.TranslateMessage(ref msgNative))
                    {
                        if (!peeked)
                            peeked = WindowsAPI.PeekMessageA(out msgNative, new HandleRef(null, Focus), minKeyboardMessage, maxKeyboardMessage, 0);
                        if (peeked)
                        {
                            // The peeked character is removed with remove flag 1 by the W or A
                            // call that matches the window. On key-down it is offered to
                            // PreProcessControlMessage, unless the key message was already
                            // processed, and is dispatched only if not consumed; on key-up it is
                            // dispatched directly.
                            if (WindowsAPI.IsWindowUnicode(msgNative.hwnd))
                            {
                                WindowsAPI.PeekMessageW(out msgNative, new HandleRef(null, Focus), msgNative.message, msgNative.message, 1);
                                if(pressed)
                                {
                                    if(preProcResult != PreProcessControlState.MessageProcessed)
                                    {
                                        message = Message.Create(msgNative.hwnd, (int)msgNative.message, msgNative.wParam, msgNative.lParam);
                                        preProcResult = control.PreProcessControlMessage(ref message);
                                    }

                                    if (preProcResult != PreProcessControlState.MessageProcessed)
                                        WindowsAPI.DispatchMessageW(ref msgNative);
                                }
                                else
                                    WindowsAPI.DispatchMessageW(ref msgNative);
                                handled = true;
                            }
                            else
                            {
                                // The same removal and dispatch sequence for non-Unicode windows.
                                WindowsAPI.PeekMessageA(out msgNative, new HandleRef(null, Focus), msgNative.message, msgNative.message, 1);
                                if (pressed)
                                {
                                    if (preProcResult != PreProcessControlState.MessageProcessed)
                                    {
                                        message = Message.Create(msgNative.hwnd, (int)msgNative.message, msgNative.wParam, msgNative.lParam);
                                        preProcResult = control.PreProcessControlMessage(ref message);
                                    }

                                    if (preProcResult != PreProcessControlState.MessageProcessed)
                                        WindowsAPI.DispatchMessageA(ref msgNative);
                                }
                                else
                                    WindowsAPI.DispatchMessageA(ref msgNative);
                                handled = true;
                            }
                        }
                    }
                }

                // During IME composition the result is forced to false, so the key also continues
                // down the hook chain even though messages were already dispatched.
                if (fParent.IsIMEComposition)
                    handled = false;
            }
            return handled;
        }

        /// <summary>
        /// Copies obdelixKeyEvent into the unmanaged buffer and sends its pointer synchronously
        /// with msgObdelixCommand and wParam 66. A reply with both low bits set, such as 3 or 7,
        /// sends the key to the host application; any other reply, such as 0, 1 or 2, keeps it for
        /// the form.
        /// </summary>
        protected OBDELIXKeyFilterAction GetKeyFilterAction(nint hwndForm)
        {
			// copy the structure to the unmanaged memory
            Marshal.StructureToPtr(this.obdelixKeyEvent, this.ObdelixKeyEventPtr, false);


            int refusedRouting = (int)WindowsAPI.SendMessage(hwndForm, 
                                                             (int)SubclassMessages.msgObdelixCommand, 
                                                             (IntPtr)66, 
                                                             this.ObdelixKeyEventPtr);

            if ((refusedRouting & 0x03) == 0x03)
                return OBDELIXKeyFilterAction.SendToHostApplication;
            else
                return OBDELIXKeyFilterAction.SendToObdelixForm;
        }

        /// <summary>
        /// Copies only the window, message, wParam and lParam; the other MSG fields keep their
        /// defaults.
        /// </summary>
        internal WindowsAPI.MSG GetMSG(Message message)
        {
            WindowsAPI.MSG m = new WindowsAPI.MSG();
            m.message = (uint)message.Msg;
            m.hwnd = message.HWnd;
            m.wParam = message.WParam;
            m.lParam = message.LParam;
            return m;
        }

        /// <summary>
        /// Returns true only when the key was consumed for a hosted child form; any other case
        /// returns false, so the key passes on.
        /// </summary>
        protected virtual bool DefaultHandler(nint wParam, nint lParam)
        {
            bool handled = false;
            //Find the focused window
            nint focusedForm = WindowsAPI.GetFocus();
            //if not found, use the active form
            Control focusedControl = Control.FromChildHandle(focusedForm);
            // When focus is on a window that Windows Forms does not own, the parent's ActiveForm
            // is used instead.
            if (focusedControl == null && fParent.ActiveForm != IntPtr.Zero)
                focusedControl = Control.FromHandle(fParent.ActiveForm);

            //if there is a Control that matches, then 
            if (focusedControl != null)
            {
                // Walks to the outermost Control ancestor, which is the form that receives the
                // routing query.
                Control wndTemp = focusedControl.Parent == null ? focusedControl : focusedControl.Parent;
                while (wndTemp != null && wndTemp.Parent != null)
                    wndTemp = wndTemp.Parent;

                if (wndTemp is ContainerControl)
                {
                    int windowStyles = (int)WindowsAPI.GetWindowLongCheckUnicode((IntPtr)wndTemp.Handle, WindowsAPI.GWL_STYLE);
                    // Only forms with the WS_CHILD style, embedded in a host window, are handled;
                    // a top-level form's keys are passed on.
                    if((windowStyles & WindowsAPI.WS_CHILD) == 0)
                        return false;

                    // The low 32 bits of wParam give the virtual key, and those of lParam the
                    // keystroke flags such as repeat count, scan code and transition bits.
                    int virtKey = (int)((long)wParam & 0xffffffff);
                    int keyboardStatus = (int)((long)lParam & 0xffffffff);
                    			
                    Keys obdelixKeyCode = (Keys)(virtKey);
                    AuditKeyState obdelixKeyState = this.AuditKeys[obdelixKeyCode].State;

                    bool obdelixKeyAltState = this.AuditKeys[Keys.Menu].State == AuditKeyState.csPressed;
                    // Shift and Ctrl are not reported as modifiers of themselves. Example: Shift
                    // alone gives Shift false; Alt alone gives sysMessage true, and Alt plus Ctrl
                    // gives false.
                    bool obdelixKeyShiftState = this.AuditKeys[Keys.ShiftKey].State == AuditKeyState.csPressed && obdelixKeyCode != Keys.ShiftKey;
                    bool obdelixKeyCtrlState = this.AuditKeys[Keys.ControlKey].State == AuditKeyState.csPressed && obdelixKeyCode != Keys.ControlKey;
                    bool sysMessage = obdelixKeyAltState && !obdelixKeyShiftState && !obdelixKeyCtrlState;

                    this.obdelixKeyEvent.Alt = obdelixKeyAltState;
                    this.obdelixKeyEvent.Control = obdelixKeyCtrlState;
                    this.obdelixKeyEvent.Shift = obdelixKeyShiftState;
                    this.obdelixKeyEvent.KeyCode = obdelixKeyCode;
                    this.obdelixKeyEvent.State = obdelixKeyState;
                    this.obdelixKeyEvent.KeyValue = keyboardStatus;
                    // The form decides the route; when it declines and UseChildActivate is set,
                    // ActiveForm is cleared.
                    this.keyFilterAction = this.GetKeyFilterAction(wndTemp.Handle);
                    if (this.keyFilterAction == OBDELIXKeyFilterAction.SendToObdelixForm)
                    {
                        OBDELIXForm ctlObdelixForm = wndTemp as OBDELIXForm;
                        if (ctlObdelixForm != null)
                        {
                            // KeyPreview handlers run first, and SuppressKeyPress set by them
                            // marks the key handled and skips PreProcessKey.
                            bool keyPreview = ctlObdelixForm != null && ctlObdelixForm.KeyPreview;
                        
                            if (keyPreview && ctlObdelixForm != null)
                            {
                                // Adds the modifier keys held now to the raw wParam to build the
                                // KeyEventArgs value.
                                Keys keyData = (Keys)((long)wParam | (int)Control.ModifierKeys);
                                KeyEventArgs e = new KeyEventArgs(keyData);
                                if (obdelixKeyState == AuditKeyState.csPressed) 
                                    ctlObdelixForm.DoKeyDown(e);
                                else 
                                    ctlObdelixForm.DoKeyUp(e);
                                handled = e.SuppressKeyPress;
                            }
                            if (!handled)
                            {
                                // KeyPreview is turned off only for the PreProcessKey call and set
                                // back afterwards; the form's KeyDown or KeyUp has already run
                                // above.
                                if (keyPreview && ctlObdelixForm != null)
                                    ctlObdelixForm.KeyPreview = false;
                                handled = this.PreProcessKey(focusedControl, virtKey, keyboardStatus, sysMessage);
                                if (keyPreview && ctlObdelixForm != null)
                                    ctlObdelixForm.KeyPreview = keyPreview;
                            }
                        }

                    }
                    else
                        if (this.fParent.UseChildActivate) this.fParent.ActiveForm = IntPtr.Zero;

                    // IME composition overrides every earlier decision and lets the key through.
                    if (this.fParent != null && this.fParent.IsIMEComposition)
                        handled = false;
                }
            }
            return handled;
        }

        /// <summary>
        /// A consumed key still calls the next hook, but with zero wParam and lParam, and returns 1
        /// so the system discards the keystroke; otherwise the original values and the chain's
        /// result are returned.
        /// </summary>
        protected virtual int CallbackFunction(int code, nint wParam, nint lParam)
        {
            this.lockMessage = false;

            if (code == 0)
            {
                this.lockMessage = DefaultHandler(wParam, lParam);
            }

            if (this.lockMessage)
            {
                WindowsAPI.CallNextHookEx(HookHandle, code, IntPtr.Zero, IntPtr.Zero);
                return 1;
            }
            else
                return WindowsAPI.CallNextHookEx(HookHandle, code, wParam, lParam);
        }
    }
}
