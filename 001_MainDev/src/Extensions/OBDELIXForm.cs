using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ObroVik.Extensions
{
    /// <summary>
    /// The size and state of the region a form occupies in its host window.
    /// </summary>
    internal class ObdelixFormRegion
    {
        private readonly OBDELIXForm owner;
        internal ObdelixInternalRegionState fState = ObdelixInternalRegionState.ssUnknown;
        private int size = 0;

        internal ObdelixFormRegion(OBDELIXForm owner)
        {
            this.owner = owner;
        }

        internal ObdelixInternalRegionState State
        {
            get { return fState; }
            set { fState = value; }
        }

        // the width (left, right) or height (top, bottom) of the region in pixels
        internal int Size
        {
            get { return size; }
            set { size = value; }
        }

        // takes the size from the region as it is laid out now
        internal void UpdateParam()
        {
            if (owner.ContainerPane != null && owner.ContainerPane.Visible && fState == ObdelixInternalRegionState.ssNormal)
                owner.ContainerPane.GetUserSize(ref size);
        }
    }

    /// <summary>
    /// The base of the forms the framework embeds in a host window: the form is shown inside a container pane
    /// (header, close button, splitter) that takes a region at one side of a window of the host; the host window
    /// gives the region up through a window procedure put in front of its own (ObdelixAppWindow).
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class OBDELIXForm : Form
    {
        internal const int msgTRUE = Utils.obdelixMessageResult;
        internal const string SizeKeyValue = "Size";

        internal AppWindowProperty fAppWindowProperty = new AppWindowProperty();
        internal OBDELIXContainerControl fContainerPane = null;
        internal IntPtr fEmulateWindow = IntPtr.Zero;
        internal bool fInjected = false;
        internal bool fIsClientLayout = false;
        internal int fItemType = 0;
        internal Color oldBackColor;

        private ObdelixAppWindow appWindow = null;
        private ObdelixFormRegion formRegion;
        private ObdelixFormParam formParam = new ObdelixFormParam();
        private int hostVersion = 0;
        private IntPtr hostHandle = IntPtr.Zero;
        private OBDELIXWindowLayout layout = OBDELIXWindowLayout.Right;
        private bool lockVisible = false;
        private bool lockedVisible = false;
        private bool enableSize = true;
        private int userSize = 0;
        private int dpi = 96;

        public OBDELIXForm()
        {
            formRegion = new ObdelixFormRegion(this);
            oldBackColor = BackColor;
        }

        #region Properties
        internal ObdelixAppWindow AppWindow { get { return appWindow; } }
        internal OBDELIXContainerControl ContainerPane { get { return fContainerPane; } }
        internal ObdelixFormRegion FormRegion { get { return formRegion; } }
        internal ObdelixFormParam FormParam { get { return formParam; } }
        internal IntPtr HostHandle { get { return hostHandle; } }
        internal int HostVersion { get { return hostVersion; } }
        internal int ItemType { get { return fItemType; } }
        internal bool Injected { get { return fInjected; } }
        internal bool IsClientLayout { get { return fIsClientLayout; } }
        internal OBDELIXWindowLayout ObdelixLayout { get { return layout; } }
        internal int DPI { get { return dpi; } }

        // the container pane the form is shown in
        internal IntPtr ObdelixHandle
        {
            get { return fContainerPane != null && fContainerPane.IsHandleCreated ? fContainerPane.Handle : IntPtr.Zero; }
        }

        // while set, Visible only records what event handlers want and the form is not shown or hidden
        internal bool LockVisible
        {
            get { return lockVisible; }
            set
            {
                if (value && !lockVisible) lockedVisible = base.Visible;
                lockVisible = value;
            }
        }

        public new bool Visible
        {
            get { return lockVisible ? lockedVisible : base.Visible; }
            set
            {
                if (lockVisible) lockedVisible = value;
                else if (value) Show();
                else Hide();
            }
        }

        // the form holds the focus
        internal bool Active
        {
            get { return base.Visible && ContainsFocus; }
        }

        // the user may size the region
        internal bool EnableSize
        {
            get { return enableSize; }
        }
        #endregion

        #region Initialization
        internal void Initialize(int hostVersion)
        {
            this.hostVersion = hostVersion;
            this.TopLevel = false;
            this.FormBorderStyle = FormBorderStyle.None;
        }

        internal void SetHostHandle(AppWindowProperty appWindowProperty)
        {
            this.hostHandle = appWindowProperty.HostHandle;
            this.fAppWindowProperty.HostHandle = appWindowProperty.HostHandle;
        }

        internal void InitProperties(AppWindowProperty appWindowProperty)
        {
            Utils.CopyAppWindowProperty(ref fAppWindowProperty, appWindowProperty);
            this.fItemType = appWindowProperty.ItemType;
            this.hostVersion = appWindowProperty.HostVersion;
            this.layout = (OBDELIXWindowLayout)appWindowProperty.Layout;
            this.fIsClientLayout = this.layout == OBDELIXWindowLayout.Client;
            if (formRegion.fState == ObdelixInternalRegionState.ssUnknown)
                formRegion.fState = DefaultRegionState;
            if (formRegion.Size <= 0)
                formRegion.Size = LoadRegionSize();
            InitFormParamStructure();
        }

        internal void InitFormParamStructure()
        {
            formParam.Caption = fAppWindowProperty.Caption;
            formParam.FormHandle = this.Handle;
            formParam.AppHandle = fAppWindowProperty.WindowHandle;
            formParam.Layout = this.layout;
            formParam.ItemType = this.fItemType;
            if (appWindow != null)
            {
                formParam.NewWindowProc = appWindow.NewWindowProc;
                formParam.OldWindowProc = appWindow.OldWindowProc;
                formParam.MainPos = appWindow.MainPos;
            }
        }
        #endregion

        #region Showing and hiding
        public new virtual void Show()
        {
            ShowInternal();
        }

        public new virtual void Hide()
        {
            HideInternal();
        }

        // embeds the form: the container pane takes its region at the layout side of the host window
        internal void ShowInternal()
        {
            IntPtr windowHandle = fAppWindowProperty.WindowHandle;
            if (windowHandle == IntPtr.Zero || !WindowsAPI.IsWindow(windowHandle))
                return;

            if (fContainerPane == null)
            {
                CreateContainerPane();
                fContainerPane.Initialize(fItemType, hostHandle);
                oldBackColor = BackColor;
                if (UseOfficeThemeBackColor()) BackColor = GetBackColor();
            }
            fContainerPane.SetCaption(fAppWindowProperty.Caption);

            if (appWindow == null || appWindow.Handle != windowHandle)
            {
                ReleaseAppWindow();
                appWindow = new ObdelixAppWindow(this, fContainerPane);
                appWindow.Handle = windowHandle;
                appWindow.InitMainPos();
                appWindow.SetCurrentProcToOldWindowProc();
                appWindow.SetNewWindowProc();
            }
            InitFormParamStructure();
            if (fContainerPane.ContainerForm.Count == 0)
                fContainerPane.ContainerForm.AddForm(formParam);

            fContainerPane.Embed(appWindow.Parent);
            if (formRegion.fState == ObdelixInternalRegionState.ssHidden || formRegion.fState == ObdelixInternalRegionState.ssUnknown)
                formRegion.fState = ObdelixInternalRegionState.ssNormal;
            fInjected = true;
            base.Visible = true;
            fContainerPane.Visible = true;
            appWindow.ObdelixRefresh();
        }

        // gives the region back to the host window and hides the form
        internal void HideInternal()
        {
            if (fInjected && appWindow != null)
            {
                formRegion.UpdateParam();
                SaveRegionSize();
                WindowsAPI.WINDOWPOS mainPos = appWindow.MainPos;
                appWindow.RestoreWndProc();
                if (fContainerPane != null) fContainerPane.Visible = false;
                if (WindowsAPI.IsWindow(appWindow.Handle) && (mainPos.cx + mainPos.cy) > 0)
                    WindowsAPI.SetWindowPosAndRestoreStyle(appWindow.Handle, IntPtr.Zero, mainPos.x, mainPos.y, mainPos.cx, mainPos.cy,
                        WindowsAPI.SWP_NOZORDER | WindowsAPI.SWP_NOACTIVATE);
                appWindow.Dispose();
                appWindow = null;
            }
            else if (fContainerPane != null)
            {
                fContainerPane.Visible = false;
            }
            fInjected = false;
            base.Visible = false;
        }

        private void ReleaseAppWindow()
        {
            if (appWindow != null)
            {
                if (WindowsAPI.IsWindow(appWindow.Handle)) appWindow.RestoreWndProc();
                appWindow.Dispose();
                appWindow = null;
            }
        }

        internal void ShowOnTop()
        {
            if (fContainerPane != null) fContainerPane.BringToFront();
            BringToFront();
        }

        // shows the form of the region's list at the index in place of this one
        internal void ObdelixExtract(int index)
        {
            if (fContainerPane == null) return;
            OBDELIXContainerItem item = fContainerPane.ContainerForm[index];
            if (item == null) return;
            Control form = Control.FromHandle(item.Param.FormHandle);
            if (form != null && form != this)
            {
                form.Visible = true;
                form.BringToFront();
            }
            UpdateDockLayout();
        }

        internal void UpdateDockLayout()
        {
            UpdateDockLayout(false);
        }

        internal void UpdateDockLayout(bool force)
        {
            if (fContainerPane == null || appWindow == null) return;
            if (force) fContainerPane.NeedResize();
            fContainerPane.DoResize(force);
        }

        // the host asks to repaint the part of the window the region covers
        internal void UpdateRegion(IntPtr wParam, IntPtr lParam)
        {
            if (fContainerPane != null) fContainerPane.Invalidate(true);
            Invalidate(true);
        }

        // whether the region may take the size the point describes
        internal bool VerifyConstraints(Point size)
        {
            int wanted = IsVerticalLayout() ? size.X : size.Y;
            if (!enableSize || wanted < Utils.MinAppWindowWidth) return false;
            if (!OnOBDELIXSplitterMove(IsVerticalLayout() ? new Size(wanted, Height) : new Size(Width, wanted))) return false;
            SetUserSize(wanted);
            return true;
        }

        internal void SetUserSize(int size)
        {
            userSize = size;
            formRegion.Size = size;
        }

        internal bool IsVerticalLayout()
        {
            return layout == OBDELIXWindowLayout.Left || layout == OBDELIXWindowLayout.Right ||
                layout == OBDELIXWindowLayout.DockLeft || layout == OBDELIXWindowLayout.DockRight;
        }

        // the form is shown in an Outlook inspector (a window of one item) rather than in an explorer
        internal bool IsInspector()
        {
            switch ((ObdelixItemType)fItemType)
            {
                case ObdelixItemType.OlMailInspector:
                case ObdelixItemType.OlDefaultInspector:
                case ObdelixItemType.OlWordMailInspector:
                case ObdelixItemType.OlAppointmentInspector:
                case ObdelixItemType.OlTaskInspector:
                case ObdelixItemType.OlContactInspector:
                case ObdelixItemType.OlDistributionListInspector:
                case ObdelixItemType.OlJournalInspector:
                case ObdelixItemType.OlReportInspector:
                case ObdelixItemType.OlMeetingInspector:
                case ObdelixItemType.OlSharingInspector:
                case ObdelixItemType.OlMobileInspector:
                    return true;
                default:
                    return false;
            }
        }

        internal bool IsDockLayout()
        {
            return layout == OBDELIXWindowLayout.DockLeft || layout == OBDELIXWindowLayout.DockRight ||
                layout == OBDELIXWindowLayout.DockTop || layout == OBDELIXWindowLayout.DockBottom;
        }

        // a window of the host that has its own view panes negotiates the region with them (Outlook, Excel views)
        internal bool IsSupportAdjacentWindow()
        {
            return fEmulateWindow != IntPtr.Zero;
        }

        internal void OBDELIXPostMessage(IntPtr wParam, IntPtr lParam)
        {
            if (!IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(delegate { OnOBDELIXPostMessageReceived(wParam, lParam); }));
        }
        #endregion

        #region Region state
        internal ObdelixInternalRegionState GetRegionState()
        {
            if (!fInjected) return ObdelixInternalRegionState.ssUnknown;
            return formRegion.fState;
        }

        internal void SetRegionState(ObdelixInternalRegionState state)
        {
            if (OBDELIXEventRaising.IsRegionStateLocked) return;
            if (!IsRegionStateAllowed(state)) return;
            if (formRegion.fState == state) return;
            formRegion.UpdateParam();
            formRegion.fState = state;
            if (!fInjected) return;
            if (state == ObdelixInternalRegionState.ssHidden)
            {
                HideByManager(false);
                return;
            }
            if (fContainerPane != null) fContainerPane.NeedResize();
            if (appWindow != null) appWindow.ObdelixRefresh();
        }
        #endregion

        #region DPI and keys
        internal void PerformDPI(IntPtr hwnd, int newDpi)
        {
            if (hwnd != hostHandle || newDpi == dpi) return;
            OnOBDELIXBeforeDPIChanged();
            float factor = (float)newDpi / dpi;
            dpi = newDpi;
            Scale(new SizeF(factor, factor));
            if (fContainerPane != null) fContainerPane.NeedResize();
            if (appWindow != null) appWindow.ObdelixRefresh();
            OnADXDPIChanged(newDpi, newDpi / 96f);
        }

        internal void DoKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        internal void DoKeyUp(KeyEventArgs e)
        {
            OnKeyUp(e);
        }
        #endregion

        #region Region size in the registry (in hundredths of points, as the managers keep the sizes of the positions)
        private string RegionSizeValueName()
        {
            return ObdelixLayoutKey() + SizeKeyValue;
        }

        private int LoadRegionSize()
        {
            using (RegistryKey key = ObdelixRegistryKey())
            {
                object value = key != null ? key.GetValue(RegionSizeValueName(), 0) : 0;
                int size = value is int ? (int)value : 0;
                return size > 0 ? Utils.ToPixels(size, dpi) / 100 : 0;
            }
        }

        private void SaveRegionSize()
        {
            if (formRegion.Size <= 0) return;
            using (RegistryKey key = ObdelixRegistryKey())
            {
                if (key != null) key.SetValue(RegionSizeValueName(), formRegion.Size * 7200 / dpi);
            }
        }
        #endregion

        #region Virtual members the kinds of forms refine
        internal virtual bool IsExpandFromMinimizedState() { return true; }
        internal virtual void OnOBDELIXEnter() { }
        internal virtual void OnOBDELIXLeave() { }
        internal virtual void HideByManager(bool UsingVisibleProperty) { HideInternal(); }
        internal void HideByManager() { HideByManager(false); }
        internal virtual void OnOBDELIXPostMessageReceived(IntPtr wParam, IntPtr lParam) { }

        internal virtual RegistryKey ObdelixRegistryKey()
        {
            return Registry.CurrentUser.CreateSubKey(@"Software\ObroVik\" + GetType().Name);
        }

        internal virtual bool ObdelixLockWindowUpdate(IntPtr HwndLock)
        {
            return WindowsAPI.APILockWindowUpdate(HwndLock);
        }

        internal virtual ObdelixInternalRegionState GetDefaultRegionState() { return DefaultRegionState; }
        internal virtual Color GetBackColor()
        {
            if (fContainerPane != null && fContainerPane.Painter != null)
                return fContainerPane.Painter.WndColor.Background;
            return BackColor;
        }
        internal virtual ObdelixVisualStyle GetVisualStyle() { return ObdelixVisualStyle.Office2007Plus; }
        internal virtual void CreateContainerPane() { fContainerPane = new OBDELIXContainerControl(this); }
        internal virtual string ObdelixLayoutKey() { return layout.ToString(); }
        internal virtual IntPtr PositionInZOrder { get { return IntPtr.Zero; } }
        internal virtual bool EnableOverDragMinimizeEvent() { return false; }
        internal virtual void DoAppWindowProcessWM_PARENTNOTIFY(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam) { }
        internal virtual void SetDragItems(ref ArrayList ADragItems) { }
        protected virtual int GetSplitterSize() { return Utils.DefaultSplitterSize; }
        internal int SplitterSize { get { return GetSplitterSize(); } }
        internal virtual bool IsDragDropAllowed() { return false; }
        internal virtual ObdelixInternalRegionState DefaultRegionState { get { return ObdelixInternalRegionState.ssNormal; } }
        internal virtual bool IsRegionStateAllowed(ObdelixInternalRegionState state) { return true; }
        internal virtual bool UseOfficeThemeBackColor() { return false; }
        internal virtual void GetDragLayoutParams(ref ObdelixDragLayoutParams lParams) { }
        internal virtual void SetDragForm(ObdelixItemType AItemType, OBDELIXWindowLayout ALayout) { }
        internal virtual bool OnOBDELIXSplitterMove(Size newSize) { return true; }
        internal virtual void OnDragOverMinimized(IDataObject dataObject, int keyState, Point pt, ref DragDropEffects effect, ref bool expand) { }
        protected virtual void OnADXDPIChanged(int dpi, float dpiFactor) { }
        protected virtual void OnOBDELIXBeforeDPIChanged() { }
        #endregion

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            OnOBDELIXEnter();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            OnOBDELIXLeave();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseAppWindow();
                // the pane goes with the form, the form not again with the pane
                OBDELIXContainerControl pane = fContainerPane;
                fContainerPane = null;
                if (pane != null)
                {
                    if (Parent == pane) pane.Controls.Remove(this);
                    pane.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
