/*
 * A borderless, non-taskbar Windows Forms pane that docks inside Word's windows, driven by an
 * OBDELIXWordTaskPanesManager and one OBDELIXWordTaskPanesCollectionItem that supply its settings.
 * The manager first calls Initialize to attach itself and the item, then SetContext, and then
 * ObdelixWdShow and ObdelixWdHide to change visibility; these raise the before-show, after-show
 * and after-hide events. Public Show and Hide keep the isHiddenByDeveloper flag current and route
 * through the manager or ObdelixWdHide. The many overrides answer the OBDELIXForm base from the
 * item's settings: region states, splitter size, drop positions, back color and visual style.
 * Events are raised inside OBDELIXEventRaising scopes, and handler exceptions are logged or passed
 * to an exception manager rather than rethrown.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Microsoft.Win32;
using System.Diagnostics;
using ObroVik.Extensions;
using ObroVik.WD;

namespace ObroVik.WD {

  #region OBDELIXWordTaskPane

  /// <summary>
  /// Keeps the pane out of the Visual Studio toolbox and the designer's component tray, so it is
  /// only created and placed in code.
  /// </summary>
  [ToolboxItem(false), DesignTimeVisible(false)]
  [global::System.CLSCompliant(true)]
  public class OBDELIXWordTaskPane : OBDELIXForm
  {
    /// <summary>
    /// InitializeComponent never fills this container, so it stays null unless components are added
    /// to it. Dispose releases it only on the disposing path.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Set by SetCollection and cleared to null in Dispose through ReleaseCollection.
    /// </summary>
    private OBDELIXWordCachedTaskPanesCollection collection = null;
    /// <summary>
    /// Makes OnLoad run the base load logic at most once. It is set in a finally block, so a base
    /// load that throws still counts as done.
    /// </summary>
    private bool wasLoad = false;
    /// <summary>
    /// Set true by Hide, by HideByManager when the Visible property was used, and by a show that a
    /// before-show handler cancels. Show sets it back to false. The manager reads it through
    /// IsHiddenByDeveloper and can set it through MarkHiddenByDeveloper.
    /// </summary>
    private bool isHiddenByDeveloper = false;
    #region Initializations
		
    public OBDELIXWordTaskPane()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
		}
    #endregion Initializations

    #region Release resources
    /// <summary>
    /// At run time the pane hides itself before it drops its manager and item references. In design
    /// mode only the base disposal runs, because no manager or item was ever attached.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      Log.AddMessage(string.Format("OBDELIXWordTaskPane.Dispose({0})", disposing));
      if (!DesignMode)
      {
        if (this.Visible) 
        { 
          // This goes through the overridden Hide, so the after-hide event can still fire. It must
          // come before item is nulled below, because ObdelixWdHide logs Item.Position.
          this.Hide();
        }
        manager = null;
        item = null;
        ReleaseWordObjects();
        ReleaseCollection();
        if( disposing )
        {
          if(components != null)
          {
            components.Dispose();
            components = null;
          }
        }
        base.Dispose( disposing );
      }
      else
      {
        base.Dispose( disposing );
      }
    }
    #endregion Release resources

    #region ADXWDManager support
    /// <summary>
    /// Holds "Unknown" until the first ObdelixWdShow, which replaces it through
    /// UpdateObdelixLayoutKey. The ObdelixLayoutKey override returns it to the base.
    /// </summary>
    internal string obdelixLayoutKey = "Unknown";
    private OBDELIXWordTaskPanesCollectionItem item = null;
    private OBDELIXWordTaskPanesManager manager = null;

    internal void SetCollection(OBDELIXWordCachedTaskPanesCollection collection)
    {
      this.collection = collection;
    }
    private void ReleaseCollection()
    {
      this.collection = null;
    }
    /// <summary>
    /// This must be called before showing the pane or before any override that reads Item without a
    /// null check. It stores both references and then passes the manager's WordVersion, cast to
    /// int, to the base Initialize.
    /// </summary>
    internal void Initialize(OBDELIXWordTaskPanesManager formsManager, OBDELIXWordTaskPanesCollectionItem collectionItem)
    {
      manager = formsManager;
      item = collectionItem;
      this.Initialize((int) formsManager.WordVersion);
    }
    /// <summary>
    /// Copies the caller's window properties into fAppWindowProperty. That field is what
    /// SetDragItems and the WM_PARENTNOTIFY handler later compare handles against.
    /// </summary>
    internal void SetContext(WordContextArgs contextArgs, AppWindowProperty appWindowProperty)
    {
      SetWordObjects(contextArgs);
      Utils.CopyAppWindowProperty(ref fAppWindowProperty, appWindowProperty);
    }
    private void ReleaseContext()
    {
      ReleaseWordObjects();
    }
    private void SetWordObjects(WordContextArgs contextArgs)
    {
    }
    private void ReleaseWordObjects()
    {
    }
    #endregion ADXWDManager support

    #region Windows Form Designer generated code
    
    private void InitializeComponent()
    {
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.AutoScroll = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "OBDELIXWordTaskPane";
      this.ShowInTaskbar = false;
      this.Text = "OBDELIXWordTaskPane";
    }
    #endregion

    #region Public members
    /// <summary>
    /// The host handle that SetHostHandle fills during ObdelixWdShow. SetDragForm locks window
    /// updates on it.
    /// </summary>
    [Browsable(false)]
    public IntPtr CurrentWordWindowHandle { get { return this.HostHandle; } }

    /// <summary>
    /// LockVisible is only true while ObdelixWdShow waits on the before-show event, so a Show call
    /// from that handler just sets Visible. Otherwise the manager decides through TryShow. Any
    /// exception is passed to ExceptionManager, including the one raised when no manager has been
    /// attached yet.
    /// </summary>
    public override void Show()
    {
      try
      {
        Log.AddMessage("OBDELIXWordTaskPane.Show");
        this.isHiddenByDeveloper = false;
        if (LockVisible)
        {
          Visible = true;
        }
        else
        {
          WordTaskPanesManager.TryShow(this);
        }
      }
      catch (Exception ex)
      {
        ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// An explicit Hide always counts as developer-hidden, and it always asks ObdelixWdHide to
    /// raise events.
    /// </summary>
    public override void Hide()
    {
      this.isHiddenByDeveloper = true;
      ObdelixWdHide(true);
    }

    /// <summary>
    /// Declared with new so that the base member is public on this type. It only forwards its
    /// arguments to the base.
    /// </summary>
    public new void OBDELIXPostMessage(IntPtr wParam, IntPtr lParam)
    {
      base.OBDELIXPostMessage(wParam, lParam);
    }

    /// <summary>
    /// Resolved again on every read through GetWindowObj. It returns null when the Word window or
    /// its document child window cannot be found.
    /// </summary>
    [Description("Returns an Word.Window object (a COM object) representing the window in which the specified pane instance is shown. You must release this object after use (via Marshal.ReleaseComObject).")]
    [Browsable(false)]
    public object WindowObj
    {
      get
      {
        return GetWindowObj();
      }
    }
    #endregion Public members

    #region Events

    /// <summary>
    /// Raised from OnADXDPIChanged with new arguments that carry the DPI and the scale factor.
    /// </summary>
    [Category("Pane Toolkit"), Description("Occurs when the host window has handled a new DPI. Use this event to change the size, location and fonts of controls on the task pane.")]
    public event ADXDPIChangedEventHandler ADXDPIChanged = null;

    [Category("Pane Toolkit"), Description("Occurs when the host window gets the WM_DPICHANGED message.")]
    public event EventHandler OBDELIXBeforeDPIChanged = null;

    /// <summary>
    /// Raised while ObdelixWdShow holds LockVisible true. A handler that calls Hide therefore only
    /// clears Visible, and the show then ends as cancelled.
    /// </summary>
    [Category("Pane Toolkit"), Description("Occurs before the OBDELIXWordTaskPane is displayed.")]
    public event OBDELIXBeforeTaskPaneShowEventHandler OBDELIXBeforeTaskPaneShow;

    [Category("Pane Toolkit"), Description("Occurs after the OBDELIXWordTaskPane is displayed.")]
    public event OBDELIXAfterTaskPaneShowEventHandler OBDELIXAfterTaskPaneShow;

    /// <summary>
    /// Fires only when ObdelixWdHide really hides a pane that was visible and Injected and was
    /// asked to raise events.
    /// </summary>
    [Category("Pane Toolkit"), Description("Occurs just after the OBDELIXWordTaskPane is hidded.")]
    public event OBDELIXAfterTaskPaneHideEventHandler OBDELIXAfterTaskPaneHide;

    [Category("Pane Toolkit"), Description("Occurs when the task pane is entered.")]
    public event OBDELIXEnterEventHandler OBDELIXEnter;

    [Category("Pane Toolkit"), Description("Occurs when the input focus leaves the task pane.")]
    public event OBDELIXLeaveEventHandler OBDELIXLeave;

    [Category("Pane Toolkit"), Description("Occurs after the OBDELIXPostMessage method is called.")]
    public event OBDELIXPostMessageReceivedEventHandler OBDELIXPostMessageReceived;
    
    /// <summary>
    /// Raised by OnOBDELIXCloseButtonClick with arguments that belong to the caller. The caller
    /// reads CloseForm and DisableItem back from them after the handlers have run.
    /// </summary>
    [Category("Pane Toolkit"), Description("Occurs when the user clicks on the Close button.")]
    public event OBDELIXCloseButtonClickEventHandler OBDELIXCloseButtonClick;

    public delegate void OBDELIXSplitterMoveEventHandler(object sender, OBDELIXSplitterMoveEventArgs e);
    /// <summary>
    /// Carries the proposed size to the handlers. OnOBDELIXSplitterMove reads Cancel back
    /// afterwards to accept or refuse the move. Its Dispose does nothing and exists only so the
    /// arguments can sit in a using statement.
    /// </summary>
    public class OBDELIXSplitterMoveEventArgs : IDisposable
    {
      public System.Drawing.Size NewRegionSize { get { return newRegionSize; } }
      public bool Cancel {get{return cancel;} set{cancel = value;}}

      private System.Drawing.Size newRegionSize = new System.Drawing.Size();

      private bool cancel = false;

      internal OBDELIXSplitterMoveEventArgs(Size ARegionSize, bool ACancel)
      {
        this.newRegionSize = ARegionSize;
        this.cancel = ACancel;
      }

      void IDisposable.Dispose() {}
    }
    [Category("Pane Toolkit"), Description("Occurs when the user drags the splitter.")]
    public event OBDELIXSplitterMoveEventHandler OBDELIXSplitterMove;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DragOverMinimized_EventHandler(object sender, OBDELIXDragOverMinimizedEventArgs e);
    /// <summary>
    /// Reuses the DragEventArgs fields and adds Expand. OnDragOverMinimized copies Effect and
    /// Expand back to its caller after the handlers have run.
    /// </summary>
    public class OBDELIXDragOverMinimizedEventArgs : DragEventArgs, IDisposable
    {
      public bool Expand { get { return _expand; } set { _expand = value; } }

      private bool _expand = false;

      internal OBDELIXDragOverMinimizedEventArgs(IDataObject data, int keyState, int x, int y, DragDropEffects allowedEffect, DragDropEffects effect, bool expand)
        : base(data, keyState, x, y, allowedEffect, effect)
      {
        this._expand = expand;
      }

      void IDisposable.Dispose() { }
    }
    [Category("Pane Toolkit"), Description("Occurs when an object is dragged over the OBDELIXWordTaskPane and the OBDELIXWordTaskPane is minimised.")]
    public event DragOverMinimized_EventHandler OBDELIXDragOverMinimized;

    /// <summary>
    /// Reads Item without a null check, so it needs Initialize to have been called first.
    /// </summary>
    internal override bool IsExpandFromMinimizedState()
    {
      return Item.RestoreFromMinimizedState;
    }
    /// <summary>
    /// The handler is copied to a local so that an unsubscribe between the null check and the call
    /// cannot leave a null delegate. The call runs under an OBDELIXEventRaising scope with
    /// LockRegionState, and exceptions are only logged.
    /// </summary>
    internal override void OnOBDELIXEnter()
    {
      OBDELIXEnterEventHandler handler = OBDELIXEnter;
      if (handler != null)
      {
        try
        {
          using (OBDELIXEnterEventArgs ev = new OBDELIXEnterEventArgs())
          using (OBDELIXEventRaising locker = new OBDELIXEventRaising("OBDELIXEnter", EventOptions.LockRegionState))
          {
            handler(this, ev);
          }
        }
        catch (Exception ex)
        {
          Log.AddException("OnOBDELIXEnter: " + ex.Message, ex.StackTrace + " " + ex.Source);
        }
      }
    }
    /// <summary>
    /// Follows the same pattern as OnOBDELIXEnter, for the leave event.
    /// </summary>
    internal override void OnOBDELIXLeave()
    {
      OBDELIXLeaveEventHandler handler = OBDELIXLeave;
      if (handler != null)
      {
        try
        {
          using (OBDELIXLeaveEventArgs ev = new OBDELIXLeaveEventArgs())
          using (OBDELIXEventRaising locker = new OBDELIXEventRaising("OBDELIXLeave", EventOptions.LockRegionState))
          {
            handler(this, ev);
          }
        }
        catch (Exception ex)
        {
          Log.AddException("OnOBDELIXLeave: " + ex.Message, ex.StackTrace + " " + ex.Source);
        }
      }
    }
    /// <summary>
    /// Only a hide made through the Visible property marks the pane as developer-hidden. Other
    /// hides by the manager leave the flag as it was.
    /// </summary>
    internal override void HideByManager(bool UsingVisibleProperty)
    {
      if (UsingVisibleProperty)
      {
        this.isHiddenByDeveloper = true;
      }
      ObdelixWdHide(true);
    }
    /// <summary>
    /// Raised with the two message parameters wrapped in the event arguments. Exceptions are
    /// logged, not passed to the exception manager.
    /// </summary>
    internal override void OnOBDELIXPostMessageReceived(IntPtr wParam, IntPtr lParam)
    {
      OBDELIXPostMessageReceivedEventHandler handler = this.OBDELIXPostMessageReceived;
      if (handler != null)
      {
        try
        {
          using (OBDELIXPostMessageReceivedEventArgs ev = new OBDELIXPostMessageReceivedEventArgs(wParam, lParam))
          using (OBDELIXEventRaising locker = new OBDELIXEventRaising("OBDELIXPostMessageReceived", EventOptions.LockRegionState))
          {
            handler(this, ev);
          }
        }
        catch (Exception ex)
        {
          Log.AddException("OnOBDELIXPostMessageEvent: " + ex.Message, ex.StackTrace + " " + ex.Source);
        }
      }
    }
    /// <summary>
    /// Builds the per-user registry path one level at a time. CreateSubKey opens a key that already
    /// exists and creates a missing one, so this works on the first run as well.
    /// </summary>
    internal override RegistryKey ObdelixRegistryKey()
    {
      RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software")
        .CreateSubKey(@"Microsoft")
        .CreateSubKey(@"Office")
        .CreateSubKey(@"Word")
        .CreateSubKey(@"AddIns")
        .CreateSubKey(@"ADXWDForm");
      return key;
    }
    /// <summary>
    /// The Win32 window-update lock is applied only when HostVersion is below 14. For version 14
    /// and above the call reports success without locking anything.
    /// </summary>
    internal override bool ObdelixLockWindowUpdate(IntPtr HwndLock)
    {
      if (HostVersion < 14)
        return WindowsAPI.APILockWindowUpdate(HwndLock);
      else
        return true;
    }
    /// <summary>
    /// Converts the item's public enum to the internal enum by numeric value, so the two enums must
    /// keep matching values.
    /// </summary>
    internal override ObdelixInternalRegionState GetDefaultRegionState()
    {
      return (ObdelixInternalRegionState)this.Item.DefaultRegionState;
    }
    internal override Color GetBackColor()
    {
      // By default some Ribbon dialogs are returning Windows Typical grey color as the parent task pane's background colour. 
      // Windows Typical grey = Color.FromArgb(240, 240, 240);
      // This changed colour if drawn onto the Word 2007 Ribbon's toolbar background appears as a very light grey strip at the edge of a dialog.
      // As an attempt to fix this issue retrieve the task pane's background colour and use a slightly darker shade.
      if (this.fContainerPane != null && this.fContainerPane.Painter != null)
      {
        WindowColor wndColor = this.fContainerPane.Painter.WndColor;
        // Versions 11, 12 and 14 get the painter's background darkened by 5. Versions 15 and 16
        // use the painter's background as it is. Any other version, or a pane with no painter,
        // falls back to the form's own BackColor.
        switch (this.HostVersion)
        {
          case 11:
          case 12:
          case 14:
            return Utils.DarkerColor(wndColor.Background, 5);
          case 15:
          case 16:
            return wndColor.Background;
          default:
            return this.BackColor;
        }
      }
      return this.BackColor;
    }
    /// <summary>
    /// Without a manager, or for a style other than the two mapped ones, the base class chooses the
    /// style.
    /// </summary>
    internal override ObdelixVisualStyle GetVisualStyle()
    {
      if (manager != null)
      {
        switch (manager.VisualStyle)
        {
          case OBDELIXWordVisualStyle.Default:
            return ObdelixVisualStyle.Default;
          case OBDELIXWordVisualStyle.Office2007Plus:
            return ObdelixVisualStyle.Office2007Plus;
          default:
            return base.GetVisualStyle();
        }
      }
      else
      {
        return base.GetVisualStyle();
      }
    }
    internal override void CreateContainerPane()
    {
      this.fContainerPane = new OBDELIXContainerControlWD(this);
    }
    /// <summary>
    /// Starts from the Word main window. If an "OPH Previewer Parent Window" child exists, the
    /// "_WwG" window is searched for inside it; otherwise it is searched for under the main window.
    /// If any step finds nothing, null is returned.
    /// </summary>
    private object GetWindowObj()
    {
      object result = null;
      IntPtr HwndWordMain = this.AppWindow.Handle;
      if (HwndWordMain != IntPtr.Zero) // root (Microsoft Word - test.doc)
      {
        IntPtr HwndOPH = Utils.FindAnyChildWindow(HwndWordMain, string.Empty, "OPH Previewer Parent Window", true);
        if (HwndOPH != IntPtr.Zero)
          HwndWordMain = Utils.FindAnyChildWindow(HwndOPH, string.Empty, "_WwG", true);
        else
          HwndWordMain = Utils.FindAnyChildWindow(HwndWordMain, string.Empty, "_WwG", true);
      }
     
      if (HwndWordMain != IntPtr.Zero) // _WwG
      {
        result = WindowsAPI.GetAccessibleObjectFromHandle(HwndWordMain, 0xFFFFFFF0u);
      }
      return result;
    }
    internal override string ObdelixLayoutKey()
    {
      return this.obdelixLayoutKey;
    }
    internal override IntPtr PositionInZOrder
    {
      get { return (IntPtr)1; }
    }
    /// <summary>
    /// True only while a handler is attached, so the base can skip the drag-over work when nobody
    /// listens.
    /// </summary>
    internal override bool EnableOverDragMinimizeEvent()
    {
      return OBDELIXDragOverMinimized != null;
    }
    internal override void DoAppWindowProcessWM_PARENTNOTIFY(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam)
    {
      // Do Hide if the task pane host window is about to destroy
      int loword = WindowsAPI.LOWORD((int)wParam);
      if (loword == 2) // WM_DESTROY
      {
        AppWindowProperty appWindowProperty = this.fAppWindowProperty;
        // For a WM_PARENTNOTIFY destroy notification, lParam carries the child window being
        // destroyed. The manager is asked to hide the pane only when that child is the window
        // recorded in fAppWindowProperty.
        if (appWindowProperty.WindowHandle == lParam)
        {
          if (this.manager != null)
          {
            this.manager.DoHideFormWhenWindowIsDestroyed(appWindowProperty.HostHandle, hwnd);
          }
        }
      }
    }

    /// <summary>
    /// Requires every bit of AllowedDropPosition to be set in the item's mask. For example, a mask
    /// of Left|Right asked for Top gives (Left|Right)&amp;Top = 0, which differs from Top, so
    /// nothing is added. When the check passes and a window handle is known, one enabled WDMain
    /// entry is appended for that side.
    /// </summary>
    private void SetDragItems(ref System.Collections.ArrayList ADragItems, 
      DragWindowLayouts dragWindowLayouts, OBDELIXWordAllowedDropPositions AllowedDropPosition)
    {
      if ((this.Item.AllowedDropPositions & AllowedDropPosition) != AllowedDropPosition)
        return;

      ObdelixItemType AItemType = ObdelixItemType.WDMain;
      IntPtr hwnd = this.fAppWindowProperty.WindowHandle;
      if (hwnd != IntPtr.Zero)
      {
        ObdelixDragItemParams dragItemParams = new ObdelixDragItemParams();
        dragItemParams.Disabled = false;
        dragItemParams.DragLayout = dragWindowLayouts;
        dragItemParams.ItemType = AItemType;
        dragItemParams.ItemHandle = hwnd;
        dragItemParams.Reserved = IntPtr.Zero;
        ADragItems.Add(dragItemParams);
      }
    }

    /// <summary>
    /// Does nothing while the pane is hidden or dragging is not allowed. Otherwise it tries Bottom,
    /// Top, Left and Right in that order, so it can append up to four entries, all for the same
    /// window handle.
    /// </summary>
    internal override void SetDragItems(ref System.Collections.ArrayList ADragItems)
    {
      if (!this.Visible)
        return;

      if (!this.Item.IsDragDropAllowed)
        return;

      using (new WordContextArgs(this.WordTaskPanesManager))
      {
      }
      this.SetDragItems(ref ADragItems, DragWindowLayouts.Bottom, OBDELIXWordAllowedDropPositions.Bottom);
      this.SetDragItems(ref ADragItems, DragWindowLayouts.Top, OBDELIXWordAllowedDropPositions.Top);
      this.SetDragItems(ref ADragItems, DragWindowLayouts.Left, OBDELIXWordAllowedDropPositions.Left);
      this.SetDragItems(ref ADragItems, DragWindowLayouts.Right, OBDELIXWordAllowedDropPositions.Right);
    }

    /// <summary>
    /// SendMessage is synchronous, so the pane's own window procedure has handled the new size by
    /// the time this returns.
    /// </summary>
    internal void SetSplitterSize(int size)
    {
      WindowsAPI.SendMessage(this.ObdelixHandle, (int)SubclassMessages.msgObdelixCommand, (IntPtr)322, (IntPtr)size);
    }
    /// <summary>
    /// Returns 4 when no item is attached; otherwise the item decides.
    /// </summary>
    protected override int GetSplitterSize()
    {
      if (Item != null)
        return Item.SplitterSize;
      else
        return 4;
    }
    internal override bool IsDragDropAllowed()
    {
      return Item.IsDragDropAllowed;
    }
    /// <summary>
    /// Uses the item's value when an item is attached, cast by number through int, and falls back
    /// to the base otherwise.
    /// </summary>
    internal override ObdelixInternalRegionState DefaultRegionState
    {
      get
      {
        if (Item != null)
        {
          int state = (int)Item.DefaultRegionState;
          return (ObdelixInternalRegionState)state;
        }
        else
          return base.DefaultRegionState;
      }
    }
    /// <summary>
    /// With an item, the normal, minimized and hidden states each follow the matching item flag,
    /// and any other state is allowed. Without an item, the base decides.
    /// </summary>
    internal override bool IsRegionStateAllowed(ObdelixInternalRegionState state)
    {
      if (Item != null)
        switch (state)
        {
          case ObdelixInternalRegionState.ssNormal:
            return Item.IsNormalStateAllowed;
          case ObdelixInternalRegionState.ssMinimized:
            return Item.IsMinimizedStateAllowed;
          case ObdelixInternalRegionState.ssHidden:
            return Item.IsHiddenStateAllowed;
          default:
            return true;
        }
      return base.IsRegionStateAllowed(state);
    }
    internal override bool UseOfficeThemeBackColor()
    {
      return Item.UseOfficeThemeForBackground;
    }
    /// <summary>
    /// Leaves lParams untouched when the pane is hidden or dragging is not allowed. Disabled
    /// mirrors the manager's drop-position check. LayoutSize takes the current size of that side of
    /// the app window when it is positive. Otherwise the manager's stored size is converted to
    /// pixels at the pane's DPI and divided by 100 with integer division; for example, 29950
    /// becomes 299.
    /// </summary>
    internal override void GetDragLayoutParams(ref ObdelixDragLayoutParams lParams)
    {
      if (!this.Visible)
        return;

      if (!this.Item.IsDragDropAllowed)
        return;

      lParams.Disabled = !this.WordTaskPanesManager.CheckAllowedDropPosition(this.Item, lParams.Layout);
      OBDELIXWordTaskPanePosition Position = this.WordTaskPanesManager.GetPosition(lParams.ItemType, lParams.Layout);

      int size = Utils.GetSize(lParams.AppHandle, lParams.Layout);
      if (size > 0)
        lParams.LayoutSize = size;
      else
        lParams.LayoutSize = Utils.ToPixels(this.WordTaskPanesManager.GetPositionSize(Position), this.DPI) / 100;
    }
    #endregion
    #region ADXWDManager support

    /// <summary>
    /// Does nothing for a layout the manager forbids. The position is written and the pane
    /// activated only when the position actually changes. The finally block releases the update
    /// lock even if that step throws.
    /// </summary>
    internal override void SetDragForm(ObdelixItemType AItemType, OBDELIXWindowLayout ALayout)
    {
      if (WordTaskPanesManager.CheckAllowedDropPosition(this.Item, ALayout))
      {
        this.ObdelixLockWindowUpdate(this.CurrentWordWindowHandle);
        try
        {
          OBDELIXWordTaskPanePosition Position = WordTaskPanesManager.GetPosition(AItemType, ALayout);
          if (this.Item.Position != Position)
          {
            this.Item.Position = Position;
            this.Activate();
          }
        }
        finally
        {
          this.ObdelixLockWindowUpdate(IntPtr.Zero);
        }
      }
    }
    /// <summary>
    /// Exceptions from handlers are passed to ExceptionManager. The arguments stay with the caller,
    /// so any values set before a handler threw remain visible there.
    /// </summary>
    internal void OnOBDELIXCloseButtonClick(OBDELIXCloseButtonClickEventArgs args)
    {
      OBDELIXCloseButtonClickEventHandler handler = this.OBDELIXCloseButtonClick;
      if (handler != null)
      {
        try
        {
          using (OBDELIXEventRaising locker = new OBDELIXEventRaising("OBDELIXCloseButtonClick", EventOptions.LockRegionState))
          {
            handler(this, args);
          }
        }
        catch (Exception ex)
        {
          ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }
      }
    }
    /// <summary>
    /// Returns false only when a handler sets Cancel. If a handler throws, OK stays true and the
    /// move goes ahead. With no handler attached, the base decides.
    /// </summary>
    internal override bool OnOBDELIXSplitterMove(Size newSize)
    {
      if (OBDELIXSplitterMove != null)
      {
        bool OK = true;
        try
        {
          bool cancel = false;
          using (OBDELIXWordTaskPane.OBDELIXSplitterMoveEventArgs ev = new OBDELIXWordTaskPane.OBDELIXSplitterMoveEventArgs(newSize, cancel))
          using (OBDELIXEventRaising locker = new OBDELIXEventRaising("OBDELIXSplitterMove", EventOptions.LockRegionState))
          {
            OBDELIXSplitterMove(this, ev);
            OK = !ev.Cancel;
          }
        }
        catch (Exception ex)
        {
          ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }
        return OK;
      }
      else
        return base.OnOBDELIXSplitterMove(newSize);
    }
    /// <summary>
    /// The allowed effect is always Move. effect and expand are written back only after all
    /// handlers return, so a handler that throws leaves both as they came in. Errors go to
    /// OBDELIXExceptionManager.DoError.
    /// </summary>
    internal override void OnDragOverMinimized(IDataObject dataObject, int keyState, Point pt, ref DragDropEffects effect, ref bool expand)
    {
      if (OBDELIXDragOverMinimized != null)
      {
        try
        {
          using (OBDELIXWordTaskPane.OBDELIXDragOverMinimizedEventArgs ev = new OBDELIXWordTaskPane.OBDELIXDragOverMinimizedEventArgs(dataObject, keyState, pt.X, pt.Y, DragDropEffects.Move, effect, expand))
          using (OBDELIXEventRaising locker = new OBDELIXEventRaising("OBDELIXDragOverMinimized", EventOptions.LockRegionState))
          {
            OBDELIXDragOverMinimized(this, ev);
            effect = ev.Effect;
            expand = ev.Expand;
          }
        }
        catch (Exception ex)
        {
          OBDELIXExceptionManager.DoError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }
      }
    }
    /// <summary>
    /// Nothing here catches exceptions, so an exception from a handler propagates to the base
    /// caller.
    /// </summary>
    protected override void OnADXDPIChanged(int dpi, float dpiFactor)
    {
      if (ADXDPIChanged != null)
        ADXDPIChanged(this, new ADXDPIChangedEventArgs(dpi, dpiFactor));
    }
    protected override void OnOBDELIXBeforeDPIChanged()
    {
        if (OBDELIXBeforeDPIChanged != null)
            OBDELIXBeforeDPIChanged(this, new System.EventArgs());
    }

    /// <summary>
    /// Runs after the before-show event, so a handler's changes to the pane's Text or to the item's
    /// Splitter reach the window properties used for the show.
    /// </summary>
    internal void UpdateAppWindowPropertyAfterBeforeFormShowEvent(ref AppWindowProperty appWindowProperty)
    { // OBDELIXWordTaskPane specification
      appWindowProperty.Splitter = (int)this.Item.Splitter;
      appWindowProperty.Caption = this.Text;
    }
    /// <summary>
    /// Null until Initialize has attached a manager.
    /// </summary>
    [Description("Returns a reference to the Word.Application in the context of which the add-in works.")]
    [Browsable(false)]
    public object WordAppObj
    {
      get
      {
        if (manager != null)
          return manager.WordAppObj;
        else
          return null;
      }
    }
    [Description("Returns a reference to the Word Forms Manager")]
    [Browsable(false)]
    public OBDELIXWordTaskPanesManager WordTaskPanesManager
    {
      get
      {
        return manager;
      }
    }
    [Description("Returns the add-in module.")]
    [Browsable(false)]
    public object AddinModule
    {
      get
      {
        if (manager != null)
          return manager.AddinModule;
        else
          return null;
      }
    }
    /// <summary>
    /// Null until Initialize. Several overrides read it without a null check.
    /// </summary>
    [Description("Returns a reference to the item of the OBDELIXWordTaskPanesManager.Items collection that controls the form.")]
    [Browsable(false)]
    public OBDELIXWordTaskPanesCollectionItem Item
    {
      get
      {
        return item;
      }
    }
    /// <summary>
    /// The getter reports the item's default state while the base state is still ssUnknown. The
    /// setter converts to the internal enum by numeric value.
    /// </summary>
    [Description("Returns or sets the state of a region for a visible OBDELIXWordTaskPane.")]
    [Browsable(false)]
    public OBDELIXRegionState RegionState
    {
      get
      {
        ObdelixInternalRegionState state = this.GetRegionState();
        if (state == ObdelixInternalRegionState.ssUnknown)
          return this.Item.DefaultRegionState;
        else
          return (OBDELIXRegionState)state;
      }
      set
      {
        SetRegionState((ObdelixInternalRegionState)value);
      }
    }  
    /// <summary>
    /// Does nothing for a pane that is not visible. Under LockVisible, meaning inside the
    /// before-show event, it only clears Visible so that ObdelixWdShow sees the show as cancelled.
    /// Otherwise the pane is really hidden.
    /// </summary>
    internal void ObdelixWdHide(bool raiseEvents)
    {
      try
      {
        Log.AddMessage("OBDELIXWordTaskPane.ObdelixWdHide");
        Log.AddIndent();
        if (!this.Visible)
        {
          Log.AddWarning("form is hidden");
          return;
        }
        if (Item != null)
        {
          Log.AddMessage(Item.Position.ToString());
        }
        if (LockVisible)
        {
          Visible = false;
        }
        else
        {
          // This is captured before base.Hide, because Visible is already false afterwards and the
          // after-hide event would never fire.
          bool useEvents = this.Visible && Injected; 
          base.Hide();
          ReleaseWordObjects();
          if (raiseEvents && useEvents)
          {
            using (OBDELIXAfterTaskPaneHideEventArgs ev = new OBDELIXAfterTaskPaneHideEventArgs())
              OnOBDELIXAfterFormHide(ev);
          }
        }
        Log.RemoveIndent();
      }
      catch(Exception ex)
      {
        ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
      }
    }
    /// <summary>
    /// Stops with a warning when no manager or item is attached. It prepares the host handle and
    /// properties, raises the before-show event with LockVisible true, and then treats a Visible
    /// that is still true as permission to finish the show. A cancelled show marks the pane as
    /// developer-hidden instead.
    /// </summary>
    internal void ObdelixWdShow(AppWindowProperty appWindowProperty, bool raiseEvents)
    {
      try
      {
        Log.AddMessage("OBDELIXWordTaskPane.ObdelixWdShow");
        Log.AddIndent();

        if (WordTaskPanesManager == null)
        {
          Log.AddWarning("WordTaskPanesManager == null");
          return;
        }
        if (Item == null)
        {
          Log.AddWarning("Item == null");
          return;
        }

        UpdateObdelixLayoutKey((ObdelixItemType)appWindowProperty.ItemType);
        bool OK = true;
        // Caption is set here with the current text for SetHostHandle and InitProperties. It is
        // set again after the before-show event in case a handler changed Text.
        appWindowProperty.Caption = this.Text;
        SetHostHandle(appWindowProperty);
        InitProperties(appWindowProperty);
        LockVisible = true;
        Visible = true;
        if (raiseEvents)
        {
          using (OBDELIXBeforeTaskPaneShowEventArgs ev = new OBDELIXBeforeTaskPaneShowEventArgs())
            OnOBDELIXBeforeFormShow(ev);
        }
        UpdateAppWindowPropertyAfterBeforeFormShowEvent(ref appWindowProperty);
        // Before-show handlers can clear Visible, directly or through Hide, to cancel the show.
        // Reading it here decides whether ShowInternal runs.
        OK = Visible;
        LockVisible = false;
        if (OK)
        {
          ShowInternal();
          if (raiseEvents)
          {
            using (OBDELIXAfterTaskPaneShowEventArgs ev = new OBDELIXAfterTaskPaneShowEventArgs())
              OnOBDELIXAfterFormShow(ev);
          }
        }
        else
        {
          this.isHiddenByDeveloper = true;
          ReleaseWordObjects();
        }
        Log.RemoveIndent();
      }
      catch(Exception ex)
      {
        ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
      }
    }
    /// <summary>
    /// The key is the text form of the item's current Position. Without an item, the previous key
    /// is kept.
    /// </summary>
    internal void UpdateObdelixLayoutKey(ObdelixItemType ItemType)
    {
      if (this.Item != null)
        this.obdelixLayoutKey = this.Item.Position.ToString();
    }
    #endregion
    #region Implementation

    /// <summary>
    /// Unlike the other events, before-show and after-show run under AvailableRegionState rather
    /// than LockRegionState. Exceptions go to ExceptionManager.
    /// </summary>
    private void OnOBDELIXBeforeFormShow(OBDELIXBeforeTaskPaneShowEventArgs e)
    {
      OBDELIXBeforeTaskPaneShowEventHandler handler = this.OBDELIXBeforeTaskPaneShow;
      if (handler != null)
      {
        try
        {
          using (OBDELIXEventRaising locker = new OBDELIXEventRaising("OBDELIXBeforeTaskPaneShow", EventOptions.AvailableRegionState))
          {
            handler(this, e);
          }
        }
        catch (Exception ex)
        {
          ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }
      }
    }
    private void OnOBDELIXAfterFormShow(OBDELIXAfterTaskPaneShowEventArgs e)
    {
      OBDELIXAfterTaskPaneShowEventHandler handler = this.OBDELIXAfterTaskPaneShow;
      if (handler != null)
      {
        try
        {
          using (OBDELIXEventRaising locker = new OBDELIXEventRaising("OBDELIXAfterTaskPaneShow", EventOptions.AvailableRegionState))
          {
            handler(this, e);
          }
        }
        catch (Exception ex)
        {
          ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }
      }
    }
    /// <summary>
    /// The after-hide event is raised under LockRegionState, as Enter, Leave and the splitter
    /// events are.
    /// </summary>
    private void OnOBDELIXAfterFormHide(OBDELIXAfterTaskPaneHideEventArgs e)
    {
      OBDELIXAfterTaskPaneHideEventHandler handler = this.OBDELIXAfterTaskPaneHide;
      if (handler != null)
      {
        try
        {
          using (OBDELIXEventRaising locker = new OBDELIXEventRaising("OBDELIXAfterTaskPaneHide", EventOptions.LockRegionState))
          {
            handler(this, e);
          }
        }
        catch (Exception ex)
        {
          ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }
      }
    }
    internal void MarkHiddenByDeveloper(bool value)
    {
      this.isHiddenByDeveloper = value;
    }
    internal bool IsHiddenByDeveloper
    {
      get
      {
        return this.isHiddenByDeveloper;
      }
    }
    internal bool GetWordWindowHasBeenDisplayed()
    {
      return this.WordWindowHasBeenDisplayed;
    }
    /// <summary>
    /// This class only ever sets it to true, in WndProc. It stays false until the host window has
    /// been seen visible.
    /// </summary>
    internal bool WordWindowHasBeenDisplayed = false;
    /// <summary>
    /// Checked on every message before the base handles it. The first message that arrives after
    /// the host window becomes visible sets the flag.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      // The Word docking container is shown or hidden
      if (HostHandle != IntPtr.Zero &&
        !WordWindowHasBeenDisplayed &&
        WindowsAPI.IsWindowVisible(HostHandle))
      {
        WordWindowHasBeenDisplayed = true;
      }
      base.WndProc(ref m);
    }
    #endregion

    #region IDE events
		
    /// <summary>
    /// Guarded by wasLoad so that a repeated OnLoad call does not run the base load logic, and
    /// handlers, a second time.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      try
      {
        if (!this.wasLoad)
        {
          try
          {
            base.OnLoad(e);
          }
          finally
          {
            this.wasLoad = true;
          }
        }
      }
      catch (Exception ex)
      {
        ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
      }
    }
    #endregion IDE events
  }
  #endregion OBDELIXWordTaskPane

  #region Event arguments
  /// <summary>
  /// These event-argument classes carry no data. The empty Dispose only lets the raising code wrap
  /// them in using statements.
  /// </summary>
  public class OBDELIXBeforeTaskPaneShowEventArgs : EventArgs, IDisposable
  {
    internal OBDELIXBeforeTaskPaneShowEventArgs() : base() {}
    void IDisposable.Dispose() {}
  }
  public class OBDELIXAfterTaskPaneShowEventArgs : EventArgs, IDisposable
  {
    internal OBDELIXAfterTaskPaneShowEventArgs() : base() {}
    void IDisposable.Dispose() {}
  }
  public class OBDELIXAfterTaskPaneHideEventArgs : EventArgs, IDisposable
  {
    internal OBDELIXAfterTaskPaneHideEventArgs() : base() {}
    void IDisposable.Dispose() {}
  }
  /// <summary>
  /// The Enter, Leave and post-message arguments do not derive from EventArgs. They only implement
  /// IDisposable.
  /// </summary>
  public class OBDELIXEnterEventArgs : IDisposable
  {
    internal OBDELIXEnterEventArgs() : base() {}
    void IDisposable.Dispose() {}
  }
  public class OBDELIXLeaveEventArgs : IDisposable
  {
    internal OBDELIXLeaveEventArgs() : base() {}
    void IDisposable.Dispose() {}
  }
  public class OBDELIXPostMessageReceivedEventArgs : IDisposable
  {
    internal OBDELIXPostMessageReceivedEventArgs(IntPtr wParam, IntPtr lParam)
    {
      _wParam = wParam;
      _lParam = lParam;
    }

    void IDisposable.Dispose() {}
    public IntPtr WParam { get { return _wParam; } }
    public IntPtr LParam { get { return _lParam; } }
    private IntPtr _wParam = IntPtr.Zero;
    private IntPtr _lParam = IntPtr.Zero;
  }
  /// <summary>
  /// CloseForm starts as true and DisableItem as false. The checks in the setters make no
  /// difference to the result, which is the same as a plain assignment.
  /// </summary>
  public class OBDELIXCloseButtonClickEventArgs : IDisposable
  {
    public bool CloseForm {
      get { return _closeForm; }
      set { if (value != _closeForm) _closeForm = value; }
    }
    public bool DisableItem {
      get { return _disableItem; }
      set { if (value != _disableItem) _disableItem = value; }
    }

    private bool _closeForm = true;
    private bool _disableItem = false;

    internal OBDELIXCloseButtonClickEventArgs()
      : base()
    {}

    void IDisposable.Dispose() {}
  }
  /// <summary>
  /// The defaults of 96 and 1 are always overwritten by the only constructor.
  /// </summary>
  public class ADXDPIChangedEventArgs : EventArgs, IDisposable
  {
    public int DPI { get { return dpi; } }
    public float DPIFactor { get { return dpiFactor; } }
    private int dpi = 96;
    private float dpiFactor = 1f;
    internal ADXDPIChangedEventArgs (int dpi, float dpiFactor)
    {
      this.dpi = dpi;
      this.dpiFactor = dpiFactor;
    }
    void IDisposable.Dispose() { }
  }
  #endregion
}
