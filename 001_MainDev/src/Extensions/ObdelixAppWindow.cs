/*
 * Subclasses a host window so that its WndProc sits in a chain of window procedures. It handles a
 * few standard messages (destroy, show, redraw, position changes, UI state) and a set of
 * SubclassMessages that let several such subclasses on one window find each other, trade form and
 * region parameters and relink the chain; anything not consumed goes on to OldWindowProc through
 * CallWindowProc. MainPos holds the host window's placement and ScreenPos the pane's, and both
 * feed WM_WINDOWPOSCHANGING handling and ObdelixRefresh. SetCurrentProcToOldWindowProc, SetAddress
 * and SetNewWindowProc set up the two procedure addresses, while SwapWndProc, IntSwapWndProc and
 * RestoreWndProc take them out again, asking the chain to relink before writing GWL_WNDPROC
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ObroVik.Extensions
{
    internal class ObdelixAppWindow : ObdelixAppWindowCustom
    {
        internal override IntPtr Handle
        {
            get { return this.fHandle; }
            // Setting the handle also caches the window's parent and whether it is a Unicode
            // window, so both reflect the window at assignment time and are not refreshed later.
            set { this.fHandle = value; this.Parent = WindowsAPI.GetParent(this.fHandle); this.WindowUnicode = WindowsAPI.IsWindowUnicode(this.fHandle); }
        }
        internal OBDELIXForm Owner { get { return this.fOwner; } }

        #region Fields
        /// <summary>
        /// Dispose clears this field, and WndProc then forwards every message unchanged.
        /// </summary>
        private OBDELIXForm fOwner = null;
        private OBDELIXContainerControl fPane = null;
        private ObdelixContainer fContainer = null;
        /// <summary>
        /// Holds each window whose clip styles SetClippingStyle changed, together with the value to
        /// hand back to SetClipStyles in RestoreClippingStyle.
        /// </summary>
        private List<ClipWindow> clipWindows = new List<ClipWindow>();
        /// <summary>
        /// Placement of the host's main window, in the parent's client coordinates when filled by
        /// InitMainPos; it is written by WM_WINDOWPOSCHANGING, msgSetContainer and msgSetMainPos,
        /// and read by ObdelixRefresh and msgGetAppWindowPos.
        /// </summary>
        internal WindowsAPI.WINDOWPOS MainPos = new WindowsAPI.WINDOWPOS();
        /// <summary>
        /// Placement computed for the pane; during WM_WINDOWPOSCHANGING it is copied back into the
        /// caller's WINDOWPOS and then sent down the chain with msgWMISetPos.
        /// </summary>
        internal WindowsAPI.WINDOWPOS ScreenPos = new WindowsAPI.WINDOWPOS();
        internal WindowsAPI.WINDOWPOS OldScreenPos = new WindowsAPI.WINDOWPOS();
        internal bool WindowUnicode = true;
       
        /// <summary>
        /// While true, WndProc skips all special handling and passes every message straight to
        /// OldWindowProc.
        /// </summary>
        public bool GettingAddress = false;
        #endregion

        /// <summary>
        /// Raised only through DoNegotiateWindowMessage; with no handler attached, negotiation
        /// yields IntPtr.Zero, which callers read as "not handled".
        /// </summary>
        internal event AppWindowMessageHandler OnNegotiateWindowMessage = null;

        /// <summary>
        /// ItemType values for which ObdelixRefresh repositions the window even when the host
        /// window is not visible.
        /// </summary>
        private Int32[] RefreshItems = new Int32[] { 12, 14, 16, 33, 15, 17, 19, 32, 4, 1, 2, 3, 11, 5, 6, 7, 8, 9, 21, 22, 41, 51, 110};

        #region Methods
        public ObdelixAppWindow(OBDELIXForm owner, OBDELIXContainerControl pane)
        {
            fOwner = owner;
            fPane = pane;
            // The container is taken from the pane once here; WndProc later reads it through
            // fContainer and also through fPane.ContainerForm.
            fContainer = fPane.ContainerForm;
        }
        public override void Dispose()
        {
            fOwner = null;
            base.Dispose();
        }

        //----------------------------------------------------------------------
        internal void ResizeTaskPane()
        {
            // Resizes the owner's container pane when one exists and does nothing otherwise.
            if (fOwner.ContainerPane != null) fOwner.ContainerPane.DoResize(false);
        }
        //----------------------------------------------------------------------
        internal override IntPtr WndProc(System.IntPtr hwnd, int uMsg, System.IntPtr wParam, System.IntPtr lParam)
        {
            // After Dispose the subclass stays in the chain but acts as a plain pass-through.
            if (fOwner == null) return WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, uMsg, wParam, lParam);

            IntPtr hNextProc = IntPtr.Zero;
            Int32 Result = 0;
            try
            {
                #region Special Processing

                // A zero message number is logged and forwarded without any other handling.
                if (uMsg == 0) { Log.AddMessage("AppWindow.WndProc: Message = NULL"); return WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, uMsg, wParam, lParam); }

                if (GettingAddress)
                {
                    return WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, uMsg, wParam, lParam);
                }
                else if (uMsg == 0x2) { if (fContainer != null) fContainer.HideAllForm(fOwner); }                       // WM_DESTROY
                else if (uMsg == 0x18)
                {                                                   // WM_SHOWWINDOW
                    bool bHide = (Int32)wParam == 0;                 // HIDE when wParam == 0
                    if (bHide)
                        ObdelixAppWindowBehaviour.Singleton.WM_SHOWWINDOW_HIDE(hwnd, uMsg, wParam, lParam, this);
                    else
                        ObdelixAppWindowBehaviour.Singleton.WM_SHOWWINDOW_SHOW(hwnd, uMsg, wParam, lParam, this);
                  
                    Log.AddMessage("AppWindow.WM_SHOWWINDOW " + wParam.ToString());
                }
                else if (uMsg == 0xb) // WM_SETREDRAW
                {
                    // Disabling redraw (wParam zero) is swallowed, returning zero without reaching
                    // the old procedure, only for ItemType 10 on HostVersion below 14; every other
                    // WM_SETREDRAW is forwarded.
                    if (wParam == IntPtr.Zero && fOwner.ItemType == 10 && fOwner.HostVersion < 14)
                        return System.IntPtr.Zero;
                }
                else if (uMsg == 0x210)   // WM_PARENTNOTIFY
                {
                    // Shifting left then right by 16 keeps the low word sign-extended, which holds
                    // the child event code; for example wParam 0x00120002 gives 2, the destroy
                    // notification.
                    int Event = ((int)wParam << 16 >> 16);
                    if (Event == 2)          // WM_DESTROY
                    {
                        if (ObdelixAppWindowBehaviour.Singleton != null)
                        {
                            ObdelixAppWindowBehaviour.Singleton.WM_PARENTNOTIFY_DESTROY(hwnd, uMsg, wParam, lParam, this);
                        }
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgRemovingWndProc)
                {
                    // Another subclass is removing the procedure given in lParam; if that is the
                    // one this instance forwards to, this instance adopts wParam as its next
                    // procedure and returns 1 so the sender knows the chain was relinked and need
                    // not write GWL_WNDPROC.
                    if (lParam.Equals(this.OldWindowProc))
                    {
                        this.OldWindowProc = wParam;
                        return new IntPtr(1);
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgNegotiateWindowPane)
                {
                    // When adjacent windows are not supported, the message falls through to the
                    // old procedure.
                    if (this.fOwner != null && this.fOwner.IsSupportAdjacentWindow())
                        return this.DoNegotiateWindowMessage(uMsg, wParam, lParam);
                }
                else if (uMsg == (int)SubclassMessages.msgUpdateClipRegion)
                {   // Update ClipRegion
                    // The region is updated here first, then the message still goes down the chain
                    // so other subclasses update theirs, and TRUE is returned whatever they
                    // answer.
                    if (this.Owner != null) this.Owner.UpdateRegion(wParam, lParam);
                    WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, uMsg, wParam, lParam);
                    return new IntPtr(OBDELIXForm.msgTRUE);
                }
                else if (uMsg == 0x46)
                {   // WM_WINDOWPOSCHANING
                    WindowsAPI.WINDOWPOS mp = ObdelixMarshal.PtrToWINDOWPOS(lParam);
                    bool isSupport = this.fOwner != null && this.fOwner.IsSupportAdjacentWindow();     // для представлений - только свои методы
                    // True when the proposed size is non-zero; a WINDOWPOS with cx and cy both
                    // zero only moves or re-flags the window.
                    bool isCaption = ((mp.cx + mp.cy) > 0);
                    // True unless both SWP_NOSIZE and SWP_NOMOVE are set; for example flags
                    // SWP_NOSIZE|SWP_NOMOVE give false, and SWP_NOSIZE alone gives true.
                    bool IsSizePos = (mp.flags & (int)WindowsAPI.WINDOWPOSFlags.SWP_NOSIZE) <= 0 ||
                        (mp.flags & (int)WindowsAPI.WINDOWPOSFlags.SWP_NOMOVE) <= 0;
                    // True unless both SWP_NOREDRAW and SWP_FRAMECHANGED are set.
                    bool isActivate = ((mp.flags & (int)WindowsAPI.WINDOWPOSFlags.SWP_NOREDRAW) <= 0) ||
                        (mp.flags & (int)WindowsAPI.WINDOWPOSFlags.SWP_FRAMECHANGED) <= 0;

                    // A move or resize that carries no size is stored as the main window's
                    // placement without any further pane handling.
                    if (!isCaption && IsSizePos) this.MainPos = mp; // запоминаем размеры и позицию основного Окна

                    // Reads as (isCaption && isActivate) || isSupport, so supported owners always
                    // take this branch whatever the flags.
                    if (isCaption && isActivate || isSupport)
                    {
                        if (isSupport) this.DoNegotiateWindowMessage(uMsg, wParam, lParam);
                        else
                        {
                            // обновляем размеры/положение основного Окна - запоминаем - не поддерживается Согласование Окон PANE и CAPTION
                            this.MainPos = mp;
                            // The previous pane placement is saved before RecalcScreenPosition
                            // overwrites ScreenPos.
                            this.OldScreenPos = this.ScreenPos;
                            // пересчитываем размеры и положение Окна представления
                            if (this.fOwner.ContainerPane != null) this.fOwner.ContainerPane.RecalcScreenPosition();
                            // обновляем SWP_NOACTIVATE (для Окон HWND)
                            ObdelixMarshal.SaveToExistsPtr(this.ScreenPos, lParam);
                            // для FrameWorkMenu - изменяем размер по высоте
                            this.ResizeTaskPane();
                        }
                        // The old procedure sees the WINDOWPOS after ScreenPos was written into
                        // it, and its result is what this branch returns.
                        hNextProc = WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, uMsg, wParam, lParam); // корректировка в основном Окне
                        // меняем размер Окна
                        IntPtr lp = ObdelixMarshal.NewPtr(this.ScreenPos);
                        // The finally block frees the unmanaged ScreenPos copy on both the early
                        // return and the normal path.
                        try
                        {
                            // выход когда мы сами запустили эти процессы для обновления Регионов
                            if ((int)WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, (int)SubclassMessages.msgExists, IntPtr.Zero, IntPtr.Zero) == OBDELIXForm.msgTRUE) return hNextProc;

                            // Sends the pane placement down the chain so other subclasses on this
                            // window can adjust to it.
                            WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, (int)SubclassMessages.msgWMISetPos, System.IntPtr.Zero, lp);
                        }
                        finally { Marshal.FreeHGlobal(lp); }
                        return hNextProc;
                    }
                    else
                    {
                        // Only reached when the branch above is not taken; the show and hide flags
                        // are checked separately, so a WINDOWPOS carrying both raises both hooks.
                        bool IsShow = (mp.flags & (int)WindowsAPI.WINDOWPOSFlags.SWP_SHOWWINDOW) > 0;
                        bool IsHide = (mp.flags & (int)WindowsAPI.WINDOWPOSFlags.SWP_HIDEWINDOW) > 0;
                        // проталкиваем события ShowWindow/HideWindow
                        if (ObdelixAppWindowBehaviour.Singleton != null)
                        {
                            if (IsShow)
                            {
                                ObdelixAppWindowBehaviour.Singleton.SHOW_WHEN_WINDOWPOSCHANGING(this);
                            }
                            if (IsHide)
                            {
                                ObdelixAppWindowBehaviour.Singleton.HIDE_WHEN_WINDOWPOSCHANGING(this);
                            }
                        }
                    }
                }
                else if (uMsg == 0x47)
                {   // WM_WINDOWPOSCHANGED
                    hNextProc = WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, uMsg, wParam, lParam);
                    // The pane resizes after the old procedure has applied the new placement, not
                    // before.
                    if (this.fPane != null) this.fPane.DoAfterResize(); 
                    return hNextProc;
                }
                else if (uMsg == (int)SubclassMessages.msgUpdateFormParam)
                {   // UpdateFormParam
                    if (this.fContainer != null) this.fContainer.UpdateParam(lParam);
                }
                else if (uMsg == (int)SubclassMessages.msgObdelixCommand)
                {
                    // The command code travels in wParam and its argument in lParam; unknown codes
                    // fall through to the old procedure.
                    if ((int)wParam == 166)
                    {   // ObdelixHighlight
                        if (this.fPane != null && this.fPane.HighlightRequest(lParam)) return new IntPtr(OBDELIXForm.msgTRUE);
                    }
                    else if ((int)wParam == 177)
                    {   // Client
                        if (this.fPane.ContainerForm.ActivateClientLayout()) return new IntPtr(OBDELIXForm.msgTRUE);
                    }
                    else if ((int)wParam == 211)
                    {   // RESIZE
                        // lParam points to a POINT; TRUE is returned only when VerifyConstraints
                        // accepts it, otherwise the message continues down the chain.
                        WindowsAPI.POINT np = (WindowsAPI.POINT)Marshal.PtrToStructure(lParam, typeof(WindowsAPI.POINT));
                        if (this.Owner.VerifyConstraints(WindowsAPI.GetNetPoint(np))) return new IntPtr(OBDELIXForm.msgTRUE);
                    }
                    else if ((int)wParam == 311)
                    { // изменяем разделитель
                        Int64 Distance = (Int64)lParam;
                        // lParam packs two 16-bit values, the low word and the next word; for
                        // example 0x00C80064 gives SetSplitterMove(100, 200).
                        this.fPane.SetSplitterMove((short)(Distance & 0xFFFF), (short)((Distance & 0xFFFF0000) >> 16));
                    }
                    else if ((int)wParam == 344)
                    {   // CheckedClose
                        // Hides the owner only when at most one form remains and the owner is in
                        // client layout; the message is still forwarded afterwards.
                        if (this.fContainer.Count <= 1 && this.fOwner.fIsClientLayout) this.fOwner.Hide();
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgExists)
                {
                    // Answers TRUE when wParam is zero or matches the owner's ItemType and zero
                    // otherwise, without forwarding, so a sender learns whether a matching
                    // subclass sits at the point where the query enters the chain; for example
                    // wParam 0 gives TRUE and wParam 7 with ItemType 5 gives zero.
                    hNextProc = new IntPtr(OBDELIXForm.msgTRUE);
                    if (wParam != IntPtr.Zero && !((int)wParam == this.Owner.ItemType)) hNextProc = System.IntPtr.Zero;
                    return hNextProc;
                }
                else if (uMsg == (int)SubclassMessages.msgExistsLayout)
                {
                    // Matches when wParam equals the owner's layout and the owner is not in client
                    // layout; lParam may optionally point to a slot that receives the pane's
                    // handle.
                    if ((int)wParam == (int)this.fOwner.ObdelixLayout && !this.Owner.IsClientLayout)
                    {
                        if (lParam != IntPtr.Zero) Marshal.WriteIntPtr(lParam, this.fPane.ObdelixHandle);
                        return new IntPtr(OBDELIXForm.msgTRUE);
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgExistServiceForm)
                {
                    if (this.fOwner.ObdelixLayout == OBDELIXWindowLayout.Client && fContainer != null)
                    {
                        if (this.fContainer.ExistClientLayout()) return new IntPtr(OBDELIXForm.msgTRUE);
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgHideAllRegionForms)
                {
                    // With wParam 1 the message is first forwarded so every subclass further down
                    // hides its forms, and then this one hides its own.
                    if (wParam.ToInt32() == 1)
                    {
                        hNextProc = WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, uMsg, wParam, lParam);
                        if (this.fContainer != null) this.fContainer.HideAllForm(this.fOwner);
                        return hNextProc;
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgGetTypeSublass)
                {
                    // Answers with the fixed value 101 and does not forward.
                    return (IntPtr)101;
                }
                else if (uMsg == (int)SubclassMessages.msgAddForm)
                {
                    // Each of the form messages below acts only when ItemType and Layout in the
                    // passed parameters match this owner; otherwise the message goes on down the
                    // chain.
                    ObdelixFormParam p = ObdelixMarshal.PtrToObdelixFormParam(lParam);
                    if (this.fOwner.ItemType == p.ItemType && this.fOwner.ObdelixLayout == p.Layout)
                    {
                        this.fOwner.InitFormParamStructure();
                        // When the container is still empty, the owner's own parameters go in
                        // first so the owner is always part of the list.
                        if (this.fContainer.Count <= 0)
                        {
                            // добавление параметров первого OBDELIXForm при добавлении представления в пул Регионов
                            this.fContainer.AddForm(this.fOwner.FormParam);
                        }
                        // A form that is the owner itself is not added twice; in that case Result
                        // stays 0 and zero is returned although the message was consumed.
                        if (p.FormHandle != this.fOwner.Handle)
                        {
                            this.fContainer.AddForm(p);
                            this.fPane.SetItemsList();
                            this.fOwner.UpdateDockLayout(); 
                            Result = OBDELIXForm.msgTRUE;
                        }
                        return new IntPtr(Result);
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgSetActivate)
                {
                    ObdelixFormParam p = ObdelixMarshal.PtrToObdelixFormParam(lParam);
                    if (this.fOwner.ItemType == p.ItemType && this.fOwner.ObdelixLayout == p.Layout)
                    {
                        if (fContainer != null)
                        {
                            // A negative index means the form is not in this container, and the
                            // message is forwarded.
                            int nIndex = this.fContainer.GetIndex(p);
                            if (nIndex >= 0)
                            {
                                // находим OBDELIXForm и активируем его
                                this.fOwner.FormRegion.fState = ObdelixInternalRegionState.ssNormal; // normal state
                                this.fOwner.ObdelixExtract(nIndex);
                                return new IntPtr(OBDELIXForm.msgTRUE);
                            }
                        }
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgSetContainer)
                {
                    ObdelixFormParam p = new ObdelixFormParam() { MainPos = new WindowsAPI.WINDOWPOS() };
                    p = ObdelixMarshal.PtrToObdelixFormParam(lParam);
                    if (this.fOwner.ItemType == p.ItemType && this.fOwner.ObdelixLayout == p.Layout)
                    {
                        if (p.Count > 0)
                        {
                            // The passed list replaces the container contents and the pane is
                            // shown only when the list has entries; the owner is marked injected
                            // either way.
                            this.fContainer.MoveList(p.List, p.Count);
                            this.fPane.Show();
                        }
                        this.fOwner.fInjected = true;
                        Result = OBDELIXForm.msgTRUE;
                        this.MainPos = p.MainPos; // запоминаем атрибуты основного Окна, требуется при ресайзе

                        // wParam is optional: when non-zero it points to region parameters whose
                        // size and state are copied into the owner's region.
                        if (wParam != IntPtr.Zero)
                        {   // атрибуты Регионов Окна при дозагрузке остальных OBDELIXForm`s
                            ObdelixRegionParam rp = (ObdelixRegionParam)Marshal.PtrToStructure(wParam, typeof(ObdelixRegionParam));
                            if (!this.fOwner.EnableSize) this.fOwner.SetUserSize(rp.Size);
                            this.fOwner.FormRegion.Size = rp.Size;
                            // Only the low two bits of the state are kept; for example 6 becomes
                            // 2.
                            int nRegionState = (int)rp.State & 3;
                            // обнуляет OBDELIX_NOTSIZING (OBDELIX_NOTSIZING нельзя передавать), нужен для VerifyConstraints
                            this.fOwner.FormRegion.fState = (ObdelixInternalRegionState)nRegionState;
                        }
                        this.Owner.UpdateDockLayout(true); 
                        this.fOwner.ShowOnTop();
                        return new IntPtr(Result);
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgDeleteForm)
                {
                    ObdelixFormParam p = ObdelixMarshal.PtrToObdelixFormParam(lParam);
                    if (this.fOwner.ItemType == p.ItemType && this.fOwner.ObdelixLayout == p.Layout)
                    {
                        if (fContainer != null)
                        {
                            // Deletion is attempted only when the container has entries; an empty
                            // or missing container forwards the message.
                            if (fContainer.Count > 0)
                            {
                                fContainer.DeleteForm(p);
                                fPane.SetItemsList();
                                return new IntPtr(OBDELIXForm.msgTRUE);
                            }
                        }
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgGetAppWindowPos)
                {
                    // A non-zero wParam names a layout that must match a non-client owner; a zero
                    // wParam instead makes only the outermost subclass, whose NewWindowProc is the
                    // window's current procedure, answer.
                    if (wParam != IntPtr.Zero)
                    {
                        if (!this.fOwner.IsClientLayout && (int)wParam == (int)this.fOwner.ObdelixLayout)
                        {
                            // MainPos is written into the caller's buffer at lParam.
                            ObdelixMarshal.SaveToExistsPtr(this.MainPos, lParam);
                            return new IntPtr(OBDELIXForm.msgTRUE);
                        }
                    }
                    else
                    {
                        IntPtr ptr = IntPtr.Zero;
                        ptr = WindowsAPI.GetWindowLongCheckUnicode(Handle, (int)ObroVik.WindowsAPI.WindowLongFlags.GWL_WNDPROC);
                        if (ptr == this.NewWindowProc)
                        {
                            ObdelixMarshal.SaveToExistsPtr(this.MainPos, lParam);
                            return new IntPtr(OBDELIXForm.msgTRUE);
                        }
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgGetRegionParam)
                {
                    // lParam carries the layout to match and wParam points to the
                    // ObdelixRegionParam buffer to fill; with a zero buffer the message is
                    // forwarded.
                    if (((int)this.fOwner.ObdelixLayout == (int)lParam))
                    {
                        if (wParam != IntPtr.Zero)
                        {
                            ObdelixRegionParam p = new ObdelixRegionParam();
                            // When user sizing is disabled, the region parameters are refreshed
                            // before they are copied out.
                            if (!this.fOwner.EnableSize) this.fOwner.FormRegion.UpdateParam();
                            p.State = this.fOwner.FormRegion.State;
                            p.Size = this.fOwner.FormRegion.Size;
                            Marshal.StructureToPtr(p, wParam, false);
                            return new IntPtr(OBDELIXForm.msgTRUE);
                        }
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgSetRegionParam)
                {
                    if (((int)this.fOwner.ObdelixLayout == (int)lParam))
                    {
                        if (wParam != IntPtr.Zero)
                        {
                            ObdelixRegionParam p = new ObdelixRegionParam();
                            p = (ObdelixRegionParam)Marshal.PtrToStructure(wParam, typeof(ObdelixRegionParam));
                            // TRUE is returned even when the owner is not injected, in which case
                            // the passed values are ignored.
                            if (this.fOwner.Injected)
                            {
                                this.fOwner.FormRegion.State = p.State;
                                this.fOwner.FormRegion.Size = p.Size;
                            }
                            return new IntPtr(OBDELIXForm.msgTRUE);
                        }
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgGetRegionSize)
                {
                    if (((int)this.fOwner.ObdelixLayout == (int)lParam) && fPane != null)
                    {
                        if (wParam != IntPtr.Zero)
                        {
                            ObdelixRegionParam p = new ObdelixRegionParam();
                            this.fOwner.FormRegion.UpdateParam();
                            // Starts from the pane's user size; for top and bottom layouts with a
                            // header, the header height is added, so a size of 120 with a 24-pixel
                            // header reports 144.
                            if (fPane != null) fPane.GetUserSize(ref p.Size);
                            if ((this.Owner.ObdelixLayout == OBDELIXWindowLayout.Top ||
                                this.Owner.ObdelixLayout == OBDELIXWindowLayout.Bottom ||
                                this.Owner.ObdelixLayout == OBDELIXWindowLayout.DockTop ||
                                this.Owner.ObdelixLayout == OBDELIXWindowLayout.DockBottom) &&
                                fPane.IsHeaderPresent())
                                p.Size += (fPane.HeaderHeight);
                            p.State = this.fOwner.FormRegion.State;
                            Marshal.StructureToPtr(p, wParam, false);
                            return new IntPtr(OBDELIXForm.msgTRUE);
                        }
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgSetLatestProc)
                {
                    // For non-client layouts the sender's procedure is placed directly below this
                    // one, but only when no subclass below already answers msgExists with TRUE.
                    if (!(this.fOwner.ObdelixLayout == OBDELIXWindowLayout.Client))
                    {
                        if (!(OBDELIXForm.msgTRUE == (int)WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, (int)SubclassMessages.msgExists, IntPtr.Zero, IntPtr.Zero)))
                        {
                            // The slot at lParam receives this instance's previous next procedure,
                            // and the procedure read from wParam becomes the new next procedure.
                            Marshal.WriteIntPtr(lParam, this.OldWindowProc);
                            this.OldWindowProc = Marshal.ReadIntPtr(wParam);
                            return new IntPtr(OBDELIXForm.msgTRUE);
                        }
                    }
                    else
                    {
                        // In client layout both slots are saved first so they can be put back if
                        // relinking fails.
                        IntPtr Old = Marshal.ReadIntPtr(wParam);
                        IntPtr New = Marshal.ReadIntPtr(lParam);
                        // The sender receives this instance's NewWindowProc through lParam, so it
                        // ends up chaining to this subclass.
                        Marshal.WriteIntPtr(lParam, this.NewWindowProc);                           // подготовка передать Новую процедуру другим
                        try
                        {
                            IntPtr Curr = Marshal.AllocHGlobal(System.IntPtr.Size);   // выделяем память для Новой процедуры
                            Marshal.WriteIntPtr(Curr, this.NewWindowProc);                          // записываем Новую процедуру
                            // msgSetNewProc asks whichever subclass currently chains to
                            // NewWindowProc to chain to the procedure at wParam instead; anything
                            // other than TRUE throws so the catch below restores both slots and
                            // returns zero.
                            if (!(OBDELIXForm.msgTRUE == (int)WindowsAPI.SendMessage(hwnd, (int)SubclassMessages.msgSetNewProc, Curr, wParam))) throw new Exception("SendMessage(WM_ADXSETNEWPROC)");
                            Marshal.FreeHGlobal(Curr);
                        }
                        catch
                        {
                            Marshal.WriteIntPtr(wParam, Old);
                            Marshal.WriteIntPtr(lParam, New);
                            return System.IntPtr.Zero;
                        }
                        return new IntPtr(OBDELIXForm.msgTRUE);
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgSetMainPos)
                {
                    // Replaces MainPos with the WINDOWPOS at lParam and consumes the message.
                    WindowsAPI.WINDOWPOS p = ObdelixMarshal.PtrToWINDOWPOS(lParam);
                    this.MainPos = p;
                    return new IntPtr(OBDELIXForm.msgTRUE);
                }
                else if (uMsg == (int)SubclassMessages.msgGetContainerForm)
                {
                    if (this.fOwner != null)
                    {
                        ObdelixFormParam p = ObdelixMarshal.PtrToObdelixFormParam(lParam);
                        if (this.fOwner.ItemType == p.ItemType && this.fOwner.ObdelixLayout == p.Layout)
                        {
                            // For a matching owner, 99 is returned when the container is missing
                            // or empty and 55 when it holds forms; a non-matching owner forwards
                            // the message.
                            Result = 99;
                            if (fContainer != null)
                            {
                                if (fContainer.Count > 0)
                                {
                                    Result = 55;
                                }
                            }
                            return new IntPtr(Result);
                        }
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgDelProc)
                {
                    // wParam and lParam point to procedure addresses; only the subclass whose next
                    // procedure equals the one at wParam relinks to the one at lParam and answers
                    // TRUE, while others forward.
                    IntPtr Old = Marshal.ReadIntPtr(wParam);
                    if (this.OldWindowProc == Old)
                    {
                        this.OldWindowProc = Marshal.ReadIntPtr(lParam);
                        return new IntPtr(OBDELIXForm.msgTRUE);
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgSetNewProc)
                {
                    IntPtr Old = Marshal.ReadIntPtr(wParam);
                    if (this.OldWindowProc == Old)
                    {
                        this.OldWindowProc = Marshal.ReadIntPtr(lParam);
                        return new IntPtr(OBDELIXForm.msgTRUE);
                    }
                }
                else if (uMsg == (int)SubclassMessages.msgContainerRefresh)
                {
                    // The low byte of wParam selects the layout and the high byte is passed
                    // unshifted as the refresh kind; for example wParam 0x0203 matches layout 3
                    // with kind 0x0200.
                    if ((int)this.fOwner.ObdelixLayout == ((int)wParam & 0x00FF))
                    {
                        if (fPane != null)
                            fPane.ContainerRefresh((ObdelixRefreshKind)((int)wParam & 0xFF00), false, lParam);
                        return new IntPtr(OBDELIXForm.msgTRUE);
                    }
                }
                // если окно не отображается - Update() не работает
                else if (uMsg == (int)WindowsAPI.WindowMessages.WM_UPDATEUISTATE)
                {
                    // Low byte 2 is the UIS_CLEAR action; the pane can veto it, in which case zero
                    // is returned without forwarding.
                    if ((((int)wParam & 0x00FF) == 2))
                    {
                        if (fPane != null && !fPane.EnableUpdateUIState()) return IntPtr.Zero;
                    }
                }

                #endregion

                // Process a message as usual
                hNextProc = WindowsAPI.CallWindowProc(this.OldWindowProc, hwnd, uMsg, wParam, lParam);
                return hNextProc;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the message and both parameters in hex, and the
                // message then goes to DefWindowProc instead of the chain.
                Log.AddException(ex.Message, String.Format("AppWindow.WndProc({0:x}; {1:x}; {2:x})", uMsg, wParam.ToInt64(), lParam.ToInt64()));
            }
            return WindowsAPI.DefWindowProc(hwnd, uMsg, wParam, lParam);
        }
        //----------------------------------------------------------------------
        public void ObdelixRefresh()
        {
            #region
            // Reads as (ItemType 10 with HostVersion 11, 12 or 14) or (ItemType listed in
            // RefreshItems).
            bool NeedFixUp = this.fOwner.fItemType == 10 &&
                   (this.fOwner.HostVersion == 11 || this.fOwner.HostVersion == 12 || this.fOwner.HostVersion == 14) ||
                   (Array.IndexOf(this.RefreshItems, this.fOwner.fItemType) >= 0);
            #endregion
            // Because && binds looser than the non-short-circuit |, this means a non-zero handle
            // and (visible host or NeedFixUp), with IsWindowVisible always evaluated.
            if (this.Handle != IntPtr.Zero && WindowsAPI.IsWindowVisible(this.fOwner.HostHandle) | NeedFixUp)
            {
                IntPtr Result = IntPtr.Zero;
                WindowsAPI.WINDOWPOS p = new WindowsAPI.WINDOWPOS();
                if (fPane != null) fPane.NeedResize();  // принудительная обработка
                // для Представлений требуется запустить механизм согласования - CAPTION & PANE
                if (this.fOwner != null && this.fOwner.IsSupportAdjacentWindow())
                {
                    // An injected owner negotiates in-process through the event; otherwise the
                    // request is sent to the window so the subclass in its chain handles it.
                    if (this.fOwner.Injected)
                        Result = this.DoNegotiateWindowMessage((int)SubclassMessages.msgNegotiateWindowPane, new IntPtr(6), IntPtr.Zero);
                    else
                        Result = WindowsAPI.SendMessage(this.Handle, (int)SubclassMessages.msgNegotiateWindowPane, new IntPtr(6), IntPtr.Zero);
                    // A non-zero result means negotiation placed the windows itself, so the
                    // SetWindowPos path and the final Invalidate are skipped.
                    if (Result != IntPtr.Zero)
                    {
                        if (this.fOwner.HostVersion < 15) WindowsAPI.Invalidate(this.fOwner.HostHandle);
                        return;
                    }
                }
                try
                {
                    // GetRefreshPos supplies a placement when it can; otherwise MainPos is
                    // reapplied, and an emulated window is also sent msgWMISetPos with a temporary
                    // copy of MainPos.
                    if (Utils.GetRefreshPos(this.Handle, ref p))
                    {
                        DPIAwareAPI.SetThreadDPIContext(this.fOwner.HostHandle);
                        WindowsAPI.SetWindowPosAndRestoreStyle(this.Handle, IntPtr.Zero, p.x, p.y, p.cx, p.cy, (uint)(WindowsAPI.SetWindowPosFlags.SWP_NOZORDER | WindowsAPI.SetWindowPosFlags.SWP_NOACTIVATE));
                    }
                    else
                    {
                        WindowsAPI.SetWindowPosAndRestoreStyle(this.Handle, IntPtr.Zero, this.MainPos.x, this.MainPos.y, this.MainPos.cx, this.MainPos.cy, (uint)(WindowsAPI.SetWindowPosFlags.SWP_NOZORDER | WindowsAPI.SetWindowPosFlags.SWP_NOACTIVATE));
                        // пересчитываем размеры и положение Окна представления для Emulate
                        if (this.fOwner.fEmulateWindow != IntPtr.Zero)
                        {
                            IntPtr lp = ObdelixMarshal.NewPtr(this.MainPos);
                            WindowsAPI.SendMessage(this.Handle, (int)SubclassMessages.msgWMISetPos, System.IntPtr.Zero, lp);
                            Marshal.FreeHGlobal(lp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.AddException(ex.Message, "AppWindow.ObdelixRefresh (SetWindowPos)");
                }
                // Runs after either SetWindowPos path, and also after a logged failure in them.
                WindowsAPI.Invalidate(this.Handle);
            }
        }
        //----------------------------------------------------------------------
        internal void SetClippingStyle()
        {
            // The value returned by SetClipStyles is kept with the handle and handed back by
            // RestoreClippingStyle, so each call here must be paired with one restore.
            ClipWindow c = new ClipWindow();
            c.handle = this.fHandle;
            c.styles = WindowsAPI.SetClipStyles(this.fHandle);
            this.clipWindows.Add(c);

            // отсекаем Окна, которые находятся с указанным Окном в одной области Dock Layout
            if (this.fOwner != null && this.fOwner.IsDockLayout())
            {
                // Walks the host's child windows from the first child through successive siblings
                // until the handle reaches zero, changing and recording styles for visible ones
                // only.
                for (IntPtr handle = WindowsAPI.GetWindow(this.fOwner.HostHandle, (int)WindowsAPI.GetWindowCmd.CHILD); handle.ToInt32() > 0; handle = WindowsAPI.GetWindow(handle, (int)WindowsAPI.GetWindowCmd.NEXT))
                {
                    if (WindowsAPI.IsWindowVisible(handle))
                    {
                        ClipWindow c1 = new ClipWindow();
                        c1.handle = handle;
                        c1.styles = WindowsAPI.SetClipStyles(handle);
                        this.clipWindows.Add(c1);
                    }
                }
            }
        }
        //----------------------------------------------------------------------
        internal void RestoreClippingStyle()
        {
            if (this.clipWindows != null && this.clipWindows.Count > 0)
            {
                foreach (ClipWindow cw in this.clipWindows)
                {
                    // Handles destroyed since SetClippingStyle are skipped, and the list is
                    // cleared so a second restore does nothing.
                    if (WindowsAPI.IsWindow(cw.handle)) WindowsAPI.SetClipStyles(cw.handle, cw.styles);
                }
                this.clipWindows.Clear();
            }
        }
        //----------------------------------------------------------------------
        struct ClipWindow
        {
            internal IntPtr handle;
            internal WindowsAPI.WindowStyles styles;
        }
        //----------------------------------------------------------------------
        public IntPtr SetAddress(IntPtr AnyWindowHandle)
        {
            // Address = Delegate
            DelegatePtr p; p.addr = this.NewWindowProcDelegate;

            // Address of Function = Delegate
            IntPtr h1 = IntPtr.Zero;
            h1 = Marshal.AllocHGlobal(Marshal.SizeOf(p));
            try
            {
                Marshal.StructureToPtr(p, h1, false);
                FunctionPtr o = (FunctionPtr)Marshal.PtrToStructure(h1, typeof(FunctionPtr));
                this.NewWindowProc = o.addr;
            }
            finally
            {
                Marshal.FreeHGlobal(h1);
            }
            return this.NewWindowProc;
        }
        //----------------------------------------------------------------------
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DelegatePtr
        {
            public System.Delegate addr;
        }
        //----------------------------------------------------------------------
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct FunctionPtr
        {
            public IntPtr addr;
        }

        //----------------------------------------------------------------------
        internal void InitMainPos()
        {
            // Does nothing until both the handle and its parent are known.
            if (this.Handle != IntPtr.Zero && this.Parent != IntPtr.Zero)
            {
                if (!Utils.GetRefreshPos(this.Handle, ref this.MainPos))
                {
                    WindowsAPI.RECT rct;
                    // получаем размеры и положение основного Окна Хоста
                    WindowsAPI.GetWindowRect(this.Handle, out rct);
                    WindowsAPI.WINDOWINFO hostWindowInfo;
                    WindowsAPI.GetWindowInfo(this.Parent, out hostWindowInfo);
                    // GetWindowRect gives screen coordinates, so shifting by the parent's client
                    // origin turns them into parent-client coordinates; a window at screen (300,
                    // 200) with client origin (100, 50) becomes (200, 150).
                    WindowsAPI.OffsetRect(ref rct, -hostWindowInfo.rcClient.Left,
                        -hostWindowInfo.rcClient.Top);
                    WindowsAPI.RectToWindowPos(rct, ref this.MainPos);
                }
            }
        }

        //----------------------------------------------------------------------
        internal bool SwapWndProc(IntPtr newProc, IntPtr oldProc)
        {
            bool result = true;
            // Asks the chain to replace oldProc with newProc; when no subclass answers 1,
            // GWL_WNDPROC is set to newProc directly and false is returned.
            if (SubclassMessages.msgRemovingWndProc.SendMessage(this.Handle, newProc, oldProc) != (IntPtr)1)
            {
                result = false;
                WindowsAPI.SetWindowLongCheckUnicode(this.Handle, (int)WindowsAPI.WindowLongFlags.GWL_WNDPROC, newProc);
            }
            return result;
        }

        //----------------------------------------------------------------------
        internal void IntSwapWndProc()
        {
            // First asks whichever subclass chains to NewWindowProc to chain to OldWindowProc
            // instead; if none answers 1, the same request is repeated with msgDelProc, which
            // takes the two addresses through unmanaged slots.
            if (SubclassMessages.msgRemovingWndProc.SendMessage(this.Handle, this.OldWindowProc, this.NewWindowProc) != (IntPtr)1)
            {
                IntPtr newp = Marshal.AllocHGlobal(Marshal.SizeOf(this.NewWindowProc));
                Marshal.WriteIntPtr(newp, this.NewWindowProc);
                IntPtr oldp = Marshal.AllocHGlobal(Marshal.SizeOf(this.OldWindowProc));
                Marshal.WriteIntPtr(oldp, this.OldWindowProc);
                SubclassMessages.msgDelProc.SendMessage(this.Handle, newp, oldp);
                Marshal.FreeHGlobal(newp);
                Marshal.FreeHGlobal(oldp);
            }
        }

        //----------------------------------------------------------------------
        internal void RestoreWndProc()
        {
            // When this subclass is outermost its predecessor is restored directly; otherwise the
            // chain is asked to unlink it, and only when no subclass answers 1 is GWL_WNDPROC
            // overwritten with OldWindowProc.
            bool canRestore = (IntPtr)WindowsAPI.GetWindowLongCheckUnicode(this.Handle, (int)WindowsAPI.WindowLongFlags.GWL_WNDPROC) == this.NewWindowProc;
            if (!canRestore)
            {
                canRestore = SubclassMessages.msgRemovingWndProc.SendMessage(this.Handle, this.OldWindowProc, this.NewWindowProc) != (IntPtr)1;
            }
            if (canRestore) WindowsAPI.SetWindowLongCheckUnicode(this.Handle, (int)WindowsAPI.WindowLongFlags.GWL_WNDPROC, this.OldWindowProc);
        }

        internal IntPtr DoNegotiateWindowMessage(int uMsg, IntPtr wParam, IntPtr lParam)
        {
            if (this.OnNegotiateWindowMessage != null)
                return this.OnNegotiateWindowMessage(uMsg, wParam, lParam);
            else
                return IntPtr.Zero;
        }
        //----------------------------------------------------------------------
        #region Aggregation
        public bool CurrentProcEqualMyNewProc()
        {
            // True when this subclass is currently the outermost procedure on the window.
            return (IntPtr)WindowsAPI.GetWindowLongCheckUnicode(this.Handle, (int)WindowsAPI.WindowLongFlags.GWL_WNDPROC) == this.NewWindowProc;
        }

        public void RestoreOldWindowProc()
        {
            Log.AddMessage("RestoreOldWindowProc");
            // Writes OldWindowProc directly, without asking other subclasses in the chain.
            WindowsAPI.SetWindowLongCheckUnicode(this.Handle, (int)WindowsAPI.WindowLongFlags.GWL_WNDPROC, this.OldWindowProc);
        }

        public void SetNewWindowProc()
        {
            Log.AddMessage("SetNewWindowProc");
            // Installs the delegate and then stores the address the window reports, so later
            // comparisons against GWL_WNDPROC use the value actually installed.
            WindowsAPI.SetWindowProcCheckUnicode(Handle, (int)WindowsAPI.WindowLongFlags.GWL_WNDPROC,
                NewWindowProcDelegate);
            this.NewWindowProc = WindowsAPI.GetWindowLongCheckUnicode(this.Handle, (int)WindowsAPI.WindowLongFlags.GWL_WNDPROC);
        }

        public void SetCurrentProcToOldWindowProc()
        {
            Log.AddMessage("SetCurrentProcToOldWindowProc");
            // Captures the procedure currently installed; taken before SetNewWindowProc, it is the
            // procedure WndProc forwards to.
            this.OldWindowProc = WindowsAPI.GetWindowLongCheckUnicode(this.Handle, (int)WindowsAPI.WindowLongFlags.GWL_WNDPROC);
        }

        #endregion
        #endregion
    }
}
