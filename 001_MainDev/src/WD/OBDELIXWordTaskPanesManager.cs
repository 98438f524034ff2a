/*
 * Embeds Windows Forms task panes into Word windows and manages their life cycle for one add-in
 * module. SetOwner wraps the add-in module and connects a sink to its events. For a Word host,
 * DoAddinInitialize then creates the Word application wrapper, a message receiver window, a Word
 * event sink and a hook. The handlers for window activation, document change and protected-view
 * activation all lead to DoProcessContextWindow, which drops panes of hidden hosts and calls
 * DoShowForm for each collection item to find or create that item's pane for the window and show
 * it. The last constructed instance is exposed through the static Singleton, process-wide flags
 * live in the nested State class, and Dispose tears everything down through FullFinalizeClass.
 */
using System;
using System.ComponentModel.Design;
using ObroVik.Extensions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ObroVik.WD {
/// <summary>
/// Represents the Add-in Express Word Task Panes Manager component. 
/// Use it to display any Windows Forms form in the Word host application window. 
/// </summary>
    [OBDELIXToolBoxItem(typeof(OBDELIXWordTaskPanesManager), "Resources.OBDELIXWordTaskPanesManager.ico", "Resources.OBDELIXWordTaskPanesManager-11.ico")]
    [System.ComponentModel.Design.Serialization.DesignerSerializer("ObroVik.WD.Design.OBDELIXWordTaskPanesManagerCodeDomSerializer, ObroVik.WD.2005.Design", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design")]
    [System.ComponentModel.ToolboxItem(false)]
    [ComVisible(true), Guid("ADE6F0D5-1005-406d-B1BF-F9879F000001")]
    [System.ComponentModel.Designer("ObroVik.WD.Design.OBDELIXWordTaskPanesManagerDesigner, ObroVik.WD.2005.Design")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultProperty("Items")]
    public sealed class OBDELIXWordTaskPanesManager : System.ComponentModel.Component {

        /// <summary>
        /// Collection of pane items, created in the constructor and disposed first in
        /// FullFinalizeClass; every show, hide and delete pass loops over it.
        /// </summary>
        private OBDELIXWordTaskPanesCollection items = null;
        /// <summary>
        /// Exposes the protected DesignMode flag so other types in the assembly can skip runtime
        /// work at design time.
        /// </summary>
        internal bool DesignModeInternal { get { return DesignMode; } }

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Each connector attaches the paired sink object to a COM object's connection point; the
        /// two pairs are released connector first, sink second.
        /// </summary>
        private ConnectionPointConnector addinModuleConnector = null;
        private AddinEvents addinModuleEvents = null;
        private ConnectionPointConnector wordApplicationConnector = null;
        private WordApplicationEvents wordApplicationEvents = null;

        private bool disposed = false;

        /// <summary>
        /// Set to this in InitializeClass and cleared in FullFinalizeClass, so with several
        /// instances the most recently constructed one wins until any of them is disposed.
        /// </summary>
        private static OBDELIXWordTaskPanesManager singleton = null;
        internal static OBDELIXWordTaskPanesManager Singleton { get { return singleton; } }

        /// <summary>
        /// Matches the DefaultValue attribute on VisualStyle, so the designer serializes the
        /// property only when it differs from this value.
        /// </summary>
        private OBDELIXWordVisualStyle visualStyle = OBDELIXWordVisualStyle.Office2007Plus;

        /// <summary>
        /// Stays null unless the host type is Word; while null, WordVersion reports vUnknown and
        /// DoAddinInitialize stops early.
        /// </summary>
        private WordApplicationWrapper _wordApplication = null;
        /// <summary>
        /// The assembly that called SetOwner.
        /// </summary>
        private System.Reflection.Assembly callingAssembly = null;
        /// <summary>
        /// Host window handle most recently taken through the full DoProcessContextWindow path;
        /// DoWindowActivate compares it with the newly activated window.
        /// </summary>
        internal IntPtr lastProcessedContextWindow = IntPtr.Zero;
        private bool showWindowsInTaskbar = false;

        /// <summary>
        /// Hidden window that receives the close-button and view-change messages; its handle is
        /// handed to every shown pane through AppWindowProperty.ReceiverHandle.
        /// </summary>
        private ADXXReceiverWindow receiverWindow = null;

        private AddinModuleWrapper addinModuleWrapper = null;

        /// <summary>
        /// Word hook created in CreateHook; its DPIChanged event is forwarded to every pane
        /// instance.
        /// </summary>
        private ADXWDHook wordHook = null;

        public OBDELIXWordTaskPanesManager() : base() {
            InitializeClass();
        }
        /// <summary>
        /// Adding the component to the container makes the container's disposal dispose this
        /// manager as well.
        /// </summary>
        public OBDELIXWordTaskPanesManager(System.ComponentModel.IContainer container){
            if (container != null)
                container.Add(this);
            InitializeClass();
        }
        /// <summary>
        /// The disposed flag turns repeat calls into no-ops, which matters because
        /// DoAddinBeginShutdown calls Dispose and an owning container may call it again. Runtime
        /// teardown runs whether or not disposing is true, so it also happens on the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (!disposed) {
                disposed = true;
                if (!DesignMode)
                {
                    FullFinalizeClass();
                }
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(true);
            }
        }
        /// <summary>
        /// Stores the assembly passed in by SetOwner, which is the assembly of the code that called
        /// SetOwner.
        /// </summary>
        private void SetCallingAssembly(System.Reflection.Assembly assembly) {
            Log.AddMessage("SetCallingAssembly");
            callingAssembly = assembly;
        }

        private void ReleaseCallingAssembly() {
            Log.AddMessage("ReleaseCallingAssembly");
            callingAssembly = null;
        }

        /// <summary>
        /// The collection receives this manager so its items can call back into it.
        /// </summary>
        private void CreateItems() {
            Log.AddMessage("CreateItems");
            items = new OBDELIXWordTaskPanesCollection(this);
        }

        private void DisposeItems()
        {
            if (items != null) {
                Log.AddMessage("DisposeItems");
                items.Dispose();
                items = null;
            }
        }

        /// <summary>
        /// Skipped at design time. An exception manager that is already installed is kept and only
        /// a warning is logged. DisposeExceptionManager later disposes whatever instance is
        /// installed at that moment.
        /// </summary>
        private void CreateExceptionManager() {
            if (!DesignMode) {
                Log.AddMessage("CreateExceptionManager");
                if (ExceptionManager.Instance == null) {
                    ExceptionManager.Instance = new ADXXWdExceptionManager(this);
                }
                else {
                    Log.AddWarning("ExceptionManager.Instance != null");
                }
            }
        }
        private void DisposeExceptionManager()
        {
            if (ExceptionManager.Instance != null) {
                Log.AddMessage("DisposeExceptionManager");
                ExceptionManager.Instance.Dispose();
                ExceptionManager.Instance = null;
            }
        }

        /// <summary>
        /// Unlike the exception manager, this runs at design time too; an existing singleton is
        /// kept and a warning is logged.
        /// </summary>
        private void CreateObdelixAppWindowBehaviour()
        {
            if (ObdelixAppWindowBehaviour.Singleton == null) {
                ObdelixAppWindowBehaviour.Singleton = new ObdelixWordAppWindowBehaviour();
            }
            else {
                Log.AddWarning("ObdelixAppWindowBehaviour.Singleton != null");
            }
        }
        private void DisposeObdelixAppWindowBehaviour()
        {
            ObdelixAppWindowBehaviour.DisposeSingleton();
        }

        /// <summary>
        /// Picks the sink class and the connection point interface GUID by Word version; 2003
        /// through 2016 share one sink. Any other value, including vUnknown, throws.
        /// DoAddinInitialize calls this only after it has checked that the wrapper exists and the
        /// version is known.
        /// </summary>
        private void CreateWordEvents()
        {
            switch (WordVersion)
            {
                case OBDELIXWordVersion.v2000:
                    wordApplicationEvents = new WordApplicationEvents2000(this, WordApplication.Object);
                    wordApplicationConnector = new ConnectionPointConnector(wordApplicationEvents, WordApplication.Object, new Guid("000209fe-0000-0000-c000-000000000046"));
                    break;
                case OBDELIXWordVersion.v2002:
                    wordApplicationEvents = new WordApplicationEvents2002(this, WordApplication.Object);
                    wordApplicationConnector = new ConnectionPointConnector(wordApplicationEvents, WordApplication.Object, new Guid("00020A00-0000-0000-C000-000000000046"));
                    break;
                case OBDELIXWordVersion.v2003:
                case OBDELIXWordVersion.v2007:
                case OBDELIXWordVersion.v2010:
                case OBDELIXWordVersion.v2013:
                case OBDELIXWordVersion.v2016:
                    wordApplicationEvents = new WordApplicationEvents2003(this, WordApplication.Object);
                    wordApplicationConnector = new ConnectionPointConnector(wordApplicationEvents, WordApplication.Object, new Guid("00020A01-0000-0000-C000-000000000046"));
                    break;
                default:
                    throw new Exception("Unknown PowerPoint Version.");
            }
        }
        /// <summary>
        /// The connection is released before the sink object it delivers to is disposed; both
        /// fields are nulled so a second call does nothing.
        /// </summary>
        private void DisposeWordEvents()
        {
            Log.AddMessage("DisposeWordEvents");
            if (wordApplicationConnector != null)
            {
                Log.AddMessage("wordApplicationConnector.Dispose();");
                wordApplicationConnector.Dispose();
                wordApplicationConnector = null;
            }
            if (wordApplicationEvents != null)
            {
                Log.AddMessage("wordApplicationEvents.Dispose();");
                wordApplicationEvents.Dispose();
                wordApplicationEvents = null;
            }
        }

        private void CreateAddinModuleWrapper(object AddinModule)
        {
            Log.AddMessage("CreateAddinModuleWrapper");
            addinModuleWrapper = new AddinModuleWrapper(AddinModule);
        }
        private void DisposeAddinModuleWrapper()
        {
            Log.AddMessage("DisposeAddinModuleWrapper");
            if (addinModuleWrapper != null)
            {
                addinModuleWrapper.Dispose();
                addinModuleWrapper = null;
            }
        }

        /// <summary>
        /// Registry settings are loaded from the add-in's own key before the hook is built, so this
        /// needs an owner set by SetOwner. The hook receives the Word version as its integer enum
        /// value.
        /// </summary>
        private void CreateHook()
        {
            Log.AddMessage("CreateHook");
            RegistrySettings.Load(AddinModuleWrapper.GetRegistryKeyName(AddinModule));
            wordHook = new ADXWDHook((int)WordVersion);
            WordHook.DPIChanged += new DPIChangedEventHandler(OnHookDPIChanged);
        }
        /// <summary>
        /// Unsubscribing with a new delegate instance works because delegates compare equal by
        /// target and method.
        /// </summary>
        private void DisposeHook()
        {
            if (wordHook != null)
            {
                Log.AddMessage("DisposeHook");
                WordHook.DPIChanged -= new DPIChangedEventHandler(OnHookDPIChanged);
                wordHook.Dispose();
                wordHook = null;
            }
        }

        /// <summary>
        /// For a non-Word host the wrapper is not created and _wordApplication stays null, which
        /// DoAddinInitialize treats as the signal to stop.
        /// </summary>
        private void CreateWordApplicationWrapper() {
            if (AddinModuleWrapper.HostType == (int)Globals.HostType.WD)
            {
                Log.AddMessage("CreateWordApplicationWrapper");
                _wordApplication = new WordApplicationWrapper(AddinModuleWrapper.HostApplication);
            }
        }
        private void DisposeWordApplicationWrapper()
        {
            Log.AddMessage("DisposeWordApplicationWrapper");
            if (_wordApplication != null)
            {
                Log.AddMessage("DisposeWordApplicationWrapper");
                _wordApplication.Dispose();
                _wordApplication = null;
            }
        }

        /// <summary>
        /// Registers two message handlers: a pane's close button goes to OnRegionCloseButtonClick,
        /// and a possible view change goes to OnCheckMayBeViewWasChangedMessage. It must exist
        /// before any pane is shown, otherwise ReceiverWindowHandle is zero.
        /// </summary>
        private void CreateReceiverWindow() {
            Log.AddMessage("CreateReceiverWindow");
            receiverWindow = new ADXXReceiverWindow("OBDELIXWdReceiverWindowCaption");
            receiverWindow.AddMessage(SubclassMessages.msgObdelixCloseButtonClick.GetReceiver(OnRegionCloseButtonClick));
            receiverWindow.AddMessage(SubclassMessages.msgMayBeWordViewWasChanged.GetReceiver(OnCheckMayBeViewWasChangedMessage));
        }
        private void DisposeReceiverWindow() {
            if (receiverWindow != null) {
                Log.AddMessage("DisposeReceiverWindow");
                receiverWindow.Dispose();
                receiverWindow = null;
            }
        }

        /// <summary>
        /// Needs the add-in module wrapper, so SetOwner creates the wrapper before calling this.
        /// </summary>
        private void CreateAddinModuleEvents() {
            Log.AddMessage("CreateAddinModuleEvents");
            addinModuleEvents = new AddinEvents(this);
            addinModuleConnector = new ConnectionPointConnector(addinModuleEvents, AddinModuleWrapper.AddinModuleObj, new Guid("441D6D15-71C6-43f7-89AF-B56EA1516DAE"));
        }
        private void DisposeAddinModuleEvents() {
            Log.AddMessage("DisposeAddinModuleEvents");
            if (addinModuleConnector != null) {
                Log.AddMessage("DisposeAddinModuleConnector");
                addinModuleConnector.Dispose();
                addinModuleConnector = null;
            }
            if (addinModuleEvents != null) {
                Log.AddMessage("DisposeAddinModuleEvents");
                addinModuleEvents.Dispose();
                addinModuleEvents = null;
            }
        }

        /// <summary>
        /// Undoes what SetOwner set up: the calling assembly, the module wrapper and the module
        /// event connection.
        /// </summary>
        private void ReleaseOwner() {
            using (LogIndent l = new LogIndent("ReleaseOwner")) {
                ReleaseCallingAssembly();
                DisposeAddinModuleWrapper();
                DisposeAddinModuleEvents();
            }
        }

        /// <summary>
        /// Runs in both constructors: the collection first, then the process-wide exception manager
        /// and window behaviour singletons, and finally the static Singleton points at this
        /// instance.
        /// </summary>
        private void InitializeClass() {
            CreateItems();
            CreateExceptionManager();
            CreateObdelixAppWindowBehaviour();
            singleton = this;
        }

        /// <summary>
        /// Items go first; receiver window, hook, owner, Word events and Word wrapper are released
        /// only outside design mode; the global singletons are cleared last. Any exception is
        /// routed to the exception manager instead of escaping Dispose.
        /// </summary>
        private void FullFinalizeClass() {
            Log.AddMessage("FullFinalizeClass");
            try {
                DisposeItems();
                if (!DesignMode) {
                    DisposeReceiverWindow();
                    DisposeHook();
                    ReleaseOwner();
                    DisposeWordEvents();
                    DisposeWordApplicationWrapper();
                }
                DisposeExceptionManager();
                DisposeObdelixAppWindowBehaviour();
                singleton = null;
            } catch (Exception ex) {
                ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            }
        }

#region OBDELIXWordTaskPanesManagerProperties
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Returns the add-in module the component is located on.")]
        public object AddinModule { get {
            // Returns null until SetOwner has succeeded, and again after ReleaseOwner.
            if (AddinModuleWrapper != null) {
                return AddinModuleWrapper.AddinModuleObj;
            }
            else {
                return null;
           }
        } }

        [System.ComponentModel.Description("This member supports the Add-in Express infrastructure and is not intended to be used directly from your code.")]
        public void SetOwner(object AddinModule) {
            try {
                if (!DesignMode) {
                    Log.AddSystemInfo("Start Time: " + System.DateTime.Now.ToString());
                    Log.AddSystemInfo(Globals.ProductVersionAndPackage());
                    Log.AddMessage("SetOwner");
                    if (AddinModule == null) {
                        throw new ArgumentException("Can not initialize owner to null");
                    }
                    if (AddinModuleWrapperInitialized) {
                        throw new Exception("Effort set initialized owner");
                    }
                    CreateAddinModuleWrapper(AddinModule);
                    if (!AddinModuleWrapper.CheckAddinModuleTypeCompatibility(new string[] { "OBDELIXAddinModule", "OBDELIXWordModule", "OBDELIXWordAddin", "OBDELIXAddin" })) {
                        DisposeAddinModuleWrapper();
                        return;
                    }
                    SetCallingAssembly(System.Reflection.Assembly.GetCallingAssembly());
                    CreateAddinModuleEvents();
                }
            } catch (Exception ex) {
                ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Returns a reference to Word.Application (a COM object).")]
        public object WordAppObj { 
            // Reads through WordApplication, which is null until DoAddinInitialize has created the
            // wrapper for a Word host.
            get { return WordApplication.Object; }
        }

        [SupportedInVisualDesigner]
        [System.ComponentModel.Description("A collection of items that manage form embedding. Every item (of the OBDELIXWordTaskPanesCollectionItem type) specifies the form to be embedded as well as the position and other aspects of form embedding.")] 
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public OBDELIXWordTaskPanesCollection Items
        {
            get { return items; }
            set { items = value; }
        }

        [System.ComponentModel.Category("Add-in Express"), System.ComponentModel.Description("Gets or sets the visual style of Word task panes.")]
        [System.ComponentModel.DefaultValue(OBDELIXWordVisualStyle.Office2007Plus)]
        public OBDELIXWordVisualStyle VisualStyle {
            get {
                return visualStyle;
            }
            set {
                visualStyle = value;
            }
        }
#endregion OBDELIXWordTaskPanesManagerProperties

#region OBDELIXWordTaskPanesManagerEvents
        /// <summary>
        /// Raised from DoAddinInitialize after pane positions are loaded from the registry and
        /// before the receiver window, Word events and hook are created.
        /// </summary>
        [System.ComponentModel.Category("Add-in Express"), System.ComponentModel.Description("Occurs before the Word Forms Manager is initialized.")] 
        public event OBDELIXInitializeEventHandler OBDELIXInitialize;

        /// <summary>
        /// Raised by DoShowForm each time an item has no pane for the current host window; the
        /// handler may set Cancel or change TaskPaneClassType on the arguments.
        /// </summary>
        [System.ComponentModel.Category("Add-in Express"), System.ComponentModel.Description("Occurs before a form instance (of the OBDELIXWordTaskPane Type) is created. Allows preventing the creation of the instance. ")] 
        public event OBDELIXBeforeTaskPaneInstanceCreateEventHandler OBDELIXBeforeTaskPaneInstanceCreate;

        /// <summary>
        /// Raised by DoProcessError; a handler that sets Handled stops the default
        /// OBDELIXExceptionManager.DoError handling.
        /// </summary>
        [System.ComponentModel.Category("Add-in Express"), System.ComponentModel.Description("Occurs when the OBDELIXWordTaskPanesManager generates an exception.")] 
        public event OBDELIXErrorEventHandler OBDELIXError;
#endregion OBDELIXWordTaskPanesManagerEvents

        private ADXXReceiverWindow ReceiverWindow { get { return receiverWindow; } }

        /// <summary>
        /// True from a successful SetOwner until ReleaseOwner, which is what makes a second
        /// SetOwner call fail.
        /// </summary>
        private bool AddinModuleWrapperInitialized { get { return addinModuleWrapper != null; } }
        private AddinModuleWrapper AddinModuleWrapper { get { return addinModuleWrapper; } }

        internal ADXWDHook WordHook { get { return wordHook; } }
        internal WordApplicationWrapper WordApplication { get { return _wordApplication; } }
        /// <summary>
        /// vUnknown whenever no Word wrapper exists. ObdelixLockWindowUpdate relies on the enum's
        /// ordering to compare versions.
        /// </summary>
        internal OBDELIXWordVersion WordVersion { 
            get { 
                if (WordApplication != null) {
                    return WordApplication.WordVersion;
                }
                else {
                    return OBDELIXWordVersion.vUnknown;
                }
            } 
        }
        internal System.Reflection.Assembly CallingAssembly {
            get { return callingAssembly; }
        }

        /// <summary>
        /// Shows a form
        /// </summary>
        /// <param name="Item">An item in the forms collection.</param>
        internal void DoShowForm(OBDELIXWordTaskPanesCollectionItem Item, WordContextArgs ContextArgs)
        {
            // An item is shown only when it has a position other than Unknown, a non-empty class
            // name and is enabled. Panes are looked up per host handle, so each Word window gets
            // its own instance of each item's pane. Errors, including a failed creation, end in
            // the catch and go to the exception manager.
            Log.AddMessage("DoShowForm");
            bool VisibleChanged = false;
            bool PropertiesIsSetToShowUpForm = ((Item.Position != OBDELIXWordTaskPanePosition.Unknown) && 
                                                (Item.TaskPaneClassName.Length > 0) && 
                                                (Item.Enabled == true));

            if (PropertiesIsSetToShowUpForm == false)
            {
                Log.AddMessage("!PropertiesIsSetToShowUpForm");
                return;
            }

            try
            {
                AppWindowProperty Prop = new AppWindowProperty();

                // The item fills the window properties from the context; the receiver handle is
                // added so the pane can post its messages back to this manager.
                Item.SetAppWindowProperty(ContextArgs, ref Prop);
                Prop.ReceiverHandle = ReceiverWindowHandle;

                // The handle is cast to int, so a zero handle, meaning no target window was found,
                // skips the item.
                if ((int)Prop.WindowHandle > 0)
                {
                    // The thread's DPI context follows the host window before any form is created,
                    // so a new pane is built under that window's DPI.
                    DPIAwareAPI.SetThreadDPIContext(Prop.HostHandle);

                    OBDELIXWordTaskPane form = Item.FindForm(ContextArgs.HostHandle);
                    if (form == null)
                    {
                        // The event arguments are disposed when the block ends. A canceled event
                        // leaves form null, so nothing is shown for this item in this window.
                        using (OBDELIXBeforeTaskPaneInstanceCreateEventArgs e = new OBDELIXBeforeTaskPaneInstanceCreateEventArgs(Item))
                        {
                            OnOBDELIXBeforeFormInstanceCreate(e);
                            if (!e.Cancel)
                            {
                                // Creates the pane from the type left in the event arguments,
                                // which a handler may have replaced.
                                form = Item.CreateTaskPane(e.TaskPaneClassType);
                                if (form == null)
                                {
                                    Log.AddWarning(String.Format("A {0} form has not been created.", Item.AssemblyTaskPaneClassName));
                                    throw new Exception(String.Format("A {0} form has not been created.", Item.TaskPaneClassName));
                                }
                            }
                        }

                    }

                    if (form != null) 
                    {
                        // A pane that is already visible, was closed by the user through its close
                        // button (IsHiddenByDeveloper), or is Injected is left alone, so repeated
                        // context events do not show it twice.
                        if (!form.Visible && !form.IsHiddenByDeveloper && !form.Injected)
                        {
                            form.SetContext(ContextArgs, Prop);
                            form.ObdelixWdShow(Prop, true);
                        }
                    }
                }
            }
            catch (Exception ex) {
                ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Linear search over every item's instances; returns null when no pane owns the handle.
        /// </summary>
        internal OBDELIXWordTaskPane FindFormByHandle(IntPtr formHandle)
        {
            for (int I = 0; I < Items.Count; I++)
                foreach (OBDELIXWordTaskPane form in Items[I].taskPaneInstances)
                {
                    if (form.Handle == formHandle)
                        return form;
                }
            return null;
        }

        /// <summary>
        /// Receiver-window handler for the close-button message: the first parameter is taken as
        /// the pane's window handle, and zero is returned as the message result.
        /// </summary>
        internal IntPtr OnRegionCloseButtonClick(IntPtr formHandle, IntPtr param)
        {
            OBDELIXWordTaskPane form = FindFormByHandle(formHandle);
            DoRegionCloseButtonClick(form);
            return IntPtr.Zero;
        }

        /// <summary>
        /// All add-ins first hide their panes bound to the destroyed window handle, then this
        /// manager's items hide their panes for the host handle.
        /// </summary>
        internal void DoHideFormWhenWindowIsDestroyed(IntPtr HostHandle, IntPtr WindowHandle) {
            ObdelixAppWindowBehaviour.HideAllFormsInAllAddins(WindowHandle);
          
            for (int I = 0; I < Items.Count; I++)
                Items[I].HideFormsByHostHandle(HostHandle);          
        }

        /// <summary>
        /// The flag is passed through unchanged to each item, which performs the actual removal.
        /// </summary>
        internal void DeleteFormsForNotVisibleHostHandle(bool OnlyForWordWindowHasBeenDisplayed)
        {
            for (int I = 0; I < Items.Count; I++)
                Items[I].DeleteFormsForNotVisibleHostHandle(OnlyForWordWindowHasBeenDisplayed);
        }
        internal void DeleteFormsByHostHandle(IntPtr HostHandle)
        {
            for (int I = 0; I < Items.Count; I++)
                Items[I].DeleteFormsByHostHandle(HostHandle);
        }
        internal void HideFormsByHostHandle(IntPtr HostHandle)
        {
            Log.AddMessage("HideFormsByHostHandle");
            for (int I = 0; I < Items.Count; I++)
                Items[I].HideFormsByHostHandle(HostHandle);
        }

        /// <summary>
        /// Items are processed in collection order; DoShowForm catches its own errors, so one
        /// failing item does not stop the rest.
        /// </summary>
        internal void DoShowForms(WordContextArgs Context)
        {
            for (int I = 0; I < Items.Count; I++)
                DoShowForm(Items[I], Context);
        }

        /// <summary>
        /// A document change is handled like an activation of the host window, except that
        /// ContextCause is not set here.
        /// </summary>
        internal void DoDocumentChange(WordContextArgs Context)
        {
            DoProcessContextWindow(Context);            
        }
        internal void DoProtectedViewWindowOpen(WordContextArgs Context)
        {
        }
        /// <summary>
        /// Only the activation of a protected-view window leads to pane processing.
        /// </summary>
        internal void DoProtectedViewWindowActivate(WordContextArgs Context)
        {
            DoProcessContextWindow(Context);
        }

        /// <summary>
        /// A sweep of all Word windows is scheduled only when a different window had been processed
        /// before. Example: the very first activation sees Zero and does no sweep; activating
        /// window B after window A was processed sets the flag. ContextCause is stamped on the
        /// context before processing.
        /// </summary>
        internal void DoWindowActivate(WordContextArgs Context)
        {
            bool FireAnotherAppsHandler = false;
            if (lastProcessedContextWindow != Context.HostHandle)
            {
                if (lastProcessedContextWindow != IntPtr.Zero)
                {
                    FireAnotherAppsHandler = true;
                }
            }
            Context.ContextCause = ContextCause.WindowActivate;

            DoProcessContextWindow(Context);
            
            //перепроверка всех других запущенных приложений
            if (FireAnotherAppsHandler)
            {
                // Re-runs the context processing for every visible Word window of this process, so
                // panes in the other windows are checked again.
                DoProcessAllWordWindows();
            }
        }

        /// <summary>
        /// Receiver-window handler: panes of hosts that are no longer visible are removed first,
        /// then the host handle carried by the message is processed as a fresh context that is
        /// disposed afterwards.
        /// </summary>
        internal IntPtr OnCheckMayBeViewWasChangedMessage(IntPtr hostHandle, IntPtr param)
        {
            DeleteFormsForNotVisibleHostHandle(true);
            using (LogIndent l = new LogIndent("DoCheckMayBeViewWasChangedMessage")) {
                using (WordContextArgs Context = new WordContextArgs(this, hostHandle)) {
                    DoProcessContextWindow(Context);
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Panes of hidden hosts are pruned on every call, even when the context is rejected
        /// afterwards. Unknown documents, e-mail documents and contexts not valid for pane creation
        /// return early and leave lastProcessedContextWindow unchanged.
        /// </summary>
        internal void DoProcessContextWindow(WordContextArgs Context)
        {
            Log.AddMessage("DoProcessActiveAPIWindow " + Context.DocumentType.ToString());
            DeleteFormsForNotVisibleHostHandle(true);

            if (Context.DocumentType == WordDocumentType.Unknown)
            {
                Log.AddMessage("return " + Context.DocumentType.ToString());
                return;
            }
            if (Context.DocumentType == WordDocumentType.WordEmailDocument)
            {
                Log.AddMessage("return " + Context.DocumentType.ToString());
                return;
            }
            
            if (!Context.IsValidForTaskPaneCreating)
            {
                Log.AddMessage("return not IsValidForTaskPaneCreating");
                return;
            }
            
            try {
                // Drawing of the host is suspended while the panes are shown, and the finally
                // block releases the lock even if showing throws.
                ObdelixLockWindowUpdate(Context.HostHandle);
                DoShowForms(Context);
            }
            finally
            {
                ObdelixLockWindowUpdate(IntPtr.Zero);
            }
            // Reached only when panes were processed, so DoWindowActivate compares against the
            // last window that actually got panes.
            lastProcessedContextWindow = Context.HostHandle;
        }

        /// <summary>
        /// Hides the panes of every add-in bound to the destroyed window while drawing of the host
        /// is locked; the lock is always released.
        /// </summary>
        internal void DoDestroyAppWindowHandle(IntPtr HostHandle, IntPtr WindowHandle)
        {
            ObdelixLockWindowUpdate(HostHandle);
            try
            {
                ObdelixAppWindowBehaviour.HideAllFormsInAllAddins(WindowHandle);
            }
            finally
            {
                ObdelixLockWindowUpdate(IntPtr.Zero);
            }
        }

        /// <summary>
        /// The pane's own close handler decides first. CloseForm marks the pane hidden by the
        /// developer, which DoShowForm checks so the pane is not shown again, and then hides it.
        /// DisableItem disables the item, which makes DoShowForm skip the item for all windows.
        /// </summary>
        internal void DoRegionCloseButtonClick(OBDELIXWordTaskPane form)
        {
            try {
                using (OBDELIXCloseButtonClickEventArgs closeArgs = new OBDELIXCloseButtonClickEventArgs())
                {
                    form.OnOBDELIXCloseButtonClick(closeArgs);
                    if (closeArgs.CloseForm)
                    {
                        form.MarkHiddenByDeveloper(true);                        
                        form.ObdelixWdHide(true);
                    }
                    if (closeArgs.DisableItem)
                    {
                        OBDELIXWordTaskPanesCollectionItem item = form.Item;
                        item.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Every item is reported as WDDocument, whatever its settings.
        /// </summary>
        internal ObdelixItemType GetObdelixItemType(OBDELIXWordTaskPanesCollectionItem Item)
        {
            return ObdelixItemType.WDDocument;
        }

        /// <summary>
        /// The four positions map one-to-one to layouts; Unknown or any other value throws.
        /// </summary>
        internal OBDELIXWindowLayout GetObdelixLayout(OBDELIXWordTaskPanesCollectionItem Item, ObdelixItemType ItemType)
        {
            switch (Item.Position)
            {
                case OBDELIXWordTaskPanePosition.Top:
                    return OBDELIXWindowLayout.Top;
                case OBDELIXWordTaskPanePosition.Bottom:
                    return OBDELIXWindowLayout.Bottom;
                case OBDELIXWordTaskPanePosition.Right:
                    return OBDELIXWindowLayout.Right;
                case OBDELIXWordTaskPanePosition.Left:
                    return OBDELIXWindowLayout.Left;
                default:
                    throw new Exception("GetObdelixLayout: The accordance not found.");
            }
        }

        /// <summary>
        /// Zero before the receiver window is created and after it is disposed; DoShowForm hands
        /// this value to every pane.
        /// </summary>
        internal IntPtr ReceiverWindowHandle
        {
            get
            {
                if (receiverWindow == null)
                    return IntPtr.Zero;
                else
                    return receiverWindow.Handle;
            }
        }

        /// <summary>
        /// Maps one-to-one and never throws: Unknown and any out-of-range value give Unknown.
        /// </summary>
        internal static OBDELIXWordAllowedDropPositions ConvertPositionToAllowedDropPosition(OBDELIXWordTaskPanePosition Position)
        {
            switch (Position)
            {
                case OBDELIXWordTaskPanePosition.Bottom:
                    return OBDELIXWordAllowedDropPositions.Bottom;
                case OBDELIXWordTaskPanePosition.Left:
                    return OBDELIXWordAllowedDropPositions.Left;
                case OBDELIXWordTaskPanePosition.Right:
                    return OBDELIXWordAllowedDropPositions.Right;
                case OBDELIXWordTaskPanePosition.Top:
                    return OBDELIXWordAllowedDropPositions.Top;
                case OBDELIXWordTaskPanePosition.Unknown:
                    return OBDELIXWordAllowedDropPositions.Unknown;
                default:
                    return OBDELIXWordAllowedDropPositions.Unknown;
            }
        }

        /// <summary>
        /// Only items that allow drag and drop have a position stored in the registry, so only
        /// those reload it.
        /// </summary>
        internal void LoadPositionsFromRegistry() {
            Log.AddMessage("LoadPositionsFromRegistry");
            foreach (OBDELIXWordTaskPanesCollectionItem item in Items) {
                if (item.IsDragDropAllowed) {
                    item.LoadPositionFromRegistry();
                }
            }
        }

        /// <summary>
        /// True when the layout equals any of the four drop positions the item allows. Example:
        /// allowed Left|Right with layout Right: Bottom fails the flag test, Left passes it but
        /// maps to Left, Right passes and maps to Right, so the result is true.
        /// </summary>
        internal bool CheckAllowedDropPosition(OBDELIXWordTaskPanesCollectionItem Item, OBDELIXWindowLayout WindowLayout)
        {
            if (CompareAllowedDropPositionsAndWindowLayout(Item, WindowLayout, OBDELIXWordAllowedDropPositions.Bottom))
                return true;
            if (CompareAllowedDropPositionsAndWindowLayout(Item, WindowLayout, OBDELIXWordAllowedDropPositions.Left))
                return true;            
            if (CompareAllowedDropPositionsAndWindowLayout(Item, WindowLayout, OBDELIXWordAllowedDropPositions.Right))
                return true;
            if (CompareAllowedDropPositionsAndWindowLayout(Item, WindowLayout, OBDELIXWordAllowedDropPositions.Top))
                return true;

            return false;                
        }

        internal bool CompareAllowedDropPositionsAndWindowLayout(OBDELIXWordTaskPanesCollectionItem Item, 
                                                                OBDELIXWindowLayout WindowLayout, 
                                                                OBDELIXWordAllowedDropPositions AllowedDropPosition)
        {
            // Flag test: every bit of the single position must be set in the item's allowed set.
            if ((Item.AllowedDropPositions & AllowedDropPosition) == AllowedDropPosition)
            {
                OBDELIXWindowLayout Lt = GetOBDELIXWindowLayout(AllowedDropPosition);
                if (Lt ==  WindowLayout)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the four single positions map to a layout; combined flags or Unknown throw.
        /// </summary>
        internal OBDELIXWindowLayout GetOBDELIXWindowLayout(OBDELIXWordAllowedDropPositions AllowedDropPosition)
        {
            switch (AllowedDropPosition)
            {
                case OBDELIXWordAllowedDropPositions.Top:
                    return OBDELIXWindowLayout.Top;
                case OBDELIXWordAllowedDropPositions.Bottom:
                    return OBDELIXWindowLayout.Bottom;
                case OBDELIXWordAllowedDropPositions.Right:
                    return OBDELIXWindowLayout.Right;
                case OBDELIXWordAllowedDropPositions.Left:
                    return OBDELIXWindowLayout.Left;
                default:
                    throw new Exception("GetObdelixLayout: The OBDELIXWindowLayout is not found.");
            }
        }

        /// <summary>
        /// Only the WDMain item type is mapped. Every other item type, including WDDocument,
        /// reaches the throw, while an unmatched layout under WDMain returns Unknown.
        /// </summary>
        internal OBDELIXWordTaskPanePosition GetPosition(ObdelixItemType ItemType, OBDELIXWindowLayout WindowLayout)
        {
            switch (ItemType)
            {
                case ObdelixItemType.WDMain:
                {
                    switch (WindowLayout)
                    {
                        case OBDELIXWindowLayout.Bottom:
                            return OBDELIXWordTaskPanePosition.Bottom;
                        case OBDELIXWindowLayout.Left:
                            return OBDELIXWordTaskPanePosition.Left;
                        case OBDELIXWindowLayout.Right:
                            return OBDELIXWordTaskPanePosition.Right;
                        case OBDELIXWindowLayout.Top:
                            return OBDELIXWordTaskPanePosition.Top;
                        default:
                            return OBDELIXWordTaskPanePosition.Unknown;
                    }
                }
            }
            throw new Exception("GetPosition: The OBDELIXWordTaskPanePosition is not found.");
        }

        /// <summary>
        /// Reads the value named by the position's name followed by OBDELIXForm.SizeKeyValue from
        /// the shared key, with 0 as the default. A missing key, a missing value or a value that is
        /// not a 32-bit integer gives 0.
        /// </summary>
        internal int GetPositionSize(OBDELIXWordTaskPanePosition Position)
        {
            object Result = null;
            RegistryKey AppKey = ObdelixRegistryKey();
            if (AppKey != null)
            {
                Result = AppKey.GetValue(Position.ToString() + OBDELIXForm.SizeKeyValue, 0);
                if (Result != null)
                    if (Result is Int32)
                        return (Int32)Result;
                AppKey.Close();
            }
            return 0;
        }

        /// <summary>
        /// CreateSubKey opens each level if it already exists and creates it otherwise, so the path
        /// under HKEY_CURRENT_USER is ensured on every call. The key is static and shared by all
        /// add-ins, unlike ObdelixLocalRegistryKey.
        /// </summary>
        internal static RegistryKey ObdelixRegistryKey()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("Microsoft").CreateSubKey("Office").CreateSubKey("Word").CreateSubKey("AddIns").CreateSubKey(Globals.ADXWDForm);
            return key;
        }
        /// <summary>
        /// Builds a subkey under the add-in module's own registry key; returns null when no owner
        /// is set or the module gives no base key.
        /// </summary>
        internal RegistryKey ObdelixLocalRegistryKey()
        {
            if (AddinModule != null) {
                RegistryKey BaseKey = AddinModuleWrapper.GetRegistryKey(AddinModule);

                if (BaseKey != null) {
                    RegistryKey key = BaseKey.CreateSubKey(Globals.ADXWDForm);
                    return key;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the process-wide flag that the finally block of DoAddinInitialize sets.
        /// </summary>
        internal bool WasAddinInitialize
        {
            get { return OBDELIXWordTaskPanesManager.State.WasAddinInitialize; }
        }

        /// <summary>
        /// Enumerates windows of the Word window class, skips those that are hidden or belong to
        /// another process, and processes each remaining one in its own disposed context.
        /// </summary>
        private void DoProcessAllWordWindows()
        {
            WindowsAPI.FindWindowUtil fwu = null;
            fwu = new WindowsAPI.FindWindowUtil(IntPtr.Zero, 0, Globals.WordWindowClassName, string.Empty);
            foreach (IntPtr maybeWordWindowHandle in fwu.Handles)
            {
                if (WindowsAPI.IsWindowVisible(maybeWordWindowHandle))
                {
                    if (WindowsAPI.HandleFromCurrentProcess(maybeWordWindowHandle))
                    {
                        using (WordContextArgs Context = new WordContextArgs(this, maybeWordWindowHandle))
                        {
                            DoProcessContextWindow(Context);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Called by DoAddinInitialize only when Word already has open documents, so windows that
        /// existed before initialization also get their panes.
        /// </summary>
        private void ProcessEnableByCOMAddinsDialog()
        {
            DoProcessAllWordWindows();
        }
        internal bool ShowWindowsInTaskbar
        {
            get
            {
                return showWindowsInTaskbar;
            }
        }

        /// <summary>
        /// Runs the Word setup only for a Word host. State is reset and isAddinInitialize is held
        /// true during setup. The order matters: the wrapper and a known version come first, then
        /// positions, the initialize event, the receiver window needed by DoShowForm, the
        /// version-dependent Word events and the hook. The finally block marks initialization as
        /// done even after an early return or an error.
        /// </summary>
        internal void DoAddinInitialize(object sender, EventArgs ea)
        {
            Log.AddMessage("DoAddinInitialize");
            try
            {
                ObroVik.Extensions.Log.AddinName = AddinModuleWrapper.GetAddinName(AddinModule);

                if (AddinModuleWrapper.HostType == (int)Globals.HostType.WD)
                {
                    OBDELIXWordTaskPanesManager.State.Restore();
                    OBDELIXWordTaskPanesManager.State.isAddinInitialize = true;

                    CreateWordApplicationWrapper();

                    if (_wordApplication == null)
                    {
                        Log.AddMessage("This application is not Word");
                        return;
                    }

                    if (WordVersion == OBDELIXWordVersion.vUnknown) 
                        return;

                    LoadPositionsFromRegistry();
                    OnOBDELIXInitialize();
                    CreateReceiverWindow();
                    CreateWordEvents();
                    CreateHook();
                    // When the add-in loads into a Word that already has documents open, no
                    // activation event arrives for those windows, so they are processed here.
                    if (WordApplication.DocumensCount > 0)
                    {
                        ProcessEnableByCOMAddinsDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            }
            finally 
            {
                OBDELIXWordTaskPanesManager.State.isAddinInitialize = false;
                OBDELIXWordTaskPanesManager.State.WasAddinInitialize = true;
            }
        }
        internal void DoAddinStartupComplete(object sender, EventArgs ea)
        {
            Log.AddMessage("DoAddinStartupComplete");
#warning Bug in MS Office, I have to create a dummy Form to recover internal Word mechanism
            // Nothing happens when no Word wrapper exists; otherwise a Form is constructed and
            // disposed at once without being shown.
            if (WordVersion == OBDELIXWordVersion.vUnknown) return;

            Form AppWindowBehaviourForm = new Form();
            AppWindowBehaviourForm.Dispose();
        }

        /// <summary>
        /// isShutdown is true only while the panes are hidden and deleted. The finally block then
        /// disposes the whole manager even for a non-Word host, so the manager's state is torn down
        /// at this point.
        /// </summary>
        internal void DoAddinBeginShutdown(object sender, EventArgs e)
        {
            Log.AddMessage("DoAddinBeginShutdown");
            try
            {
                OBDELIXWordTaskPanesManager.State.isShutdown = true;
                if (_wordApplication == null) 
                    return;                
                DeleteAllForms();
            }
            finally 
            {
                OBDELIXWordTaskPanesManager.State.isShutdown = false;
                Dispose();
            }
        }

        /// <summary>
        /// Only logs; the teardown has already happened in DoAddinBeginShutdown.
        /// </summary>
        internal void DoAddinFinalize(object sender, EventArgs e)
        {
            Log.AddMessage("DoAddinFinalize");
        }
        
        /// <summary>
        /// Gives OBDELIXError handlers the first chance; only an unhandled error reaches
        /// OBDELIXExceptionManager.DoError, which receives the original location text.
        /// </summary>
        internal void DoProcessError(Exception e, object sender, string whereHappened)
        {
            Log.AddWarning(String.Format("ProcessError {0}", whereHappened));
            using (OBDELIXErrorEventArgs Args = new OBDELIXErrorEventArgs(e))
            {
                OnOBDELIXError(Args);
                if (!Args.Handled)
                {
                    OBDELIXExceptionManager.DoError(e, this, whereHappened);
                }
            }
        }

        /// <summary>
        /// For a hidden pane, builds a context from the current Word state and reruns DoShowForm
        /// for the pane's item, which shows that item's pane for the current host window.
        /// </summary>
        internal void TryShow(OBDELIXWordTaskPane form)
        {
            if (!form.Visible)
            {
                using (WordContextArgs Context = new WordContextArgs(this))
                {
                    DoShowForm(form.Item, Context);
                }
            }
        }

        /// <summary>
        /// Raises the event with fresh arguments that are disposed afterwards. A handler exception
        /// is routed to the exception manager, so DoAddinInitialize goes on creating the receiver
        /// window, events and hook.
        /// </summary>
        private void OnOBDELIXInitialize()
        {
            if (OBDELIXInitialize != null)
            {
                try
                {
                    using (OBDELIXInitializeEventArgs e = new OBDELIXInitializeEventArgs())
                    {
                        Log.AddMessage("Before OBDELIXInitialize");
                        OBDELIXInitialize(this, e);
                        Log.AddMessage("After OBDELIXInitialize");
                    }
                }
                catch (Exception ex)
                {
                    ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// The handler runs inside an OBDELIXEventRaising scope with LockRegionState. If the
        /// handler throws, the exception is routed to the exception manager and DoShowForm still
        /// reads whatever Cancel value the arguments hold.
        /// </summary>
        private void OnOBDELIXBeforeFormInstanceCreate(OBDELIXBeforeTaskPaneInstanceCreateEventArgs e)
        {
            if (OBDELIXBeforeTaskPaneInstanceCreate != null)
            {
                try {
                    using (OBDELIXEventRaising l = new OBDELIXEventRaising("OBDELIXBeforeTaskPaneInstanceCreate", EventOptions.LockRegionState)) {
                        OBDELIXBeforeTaskPaneInstanceCreate(this, e);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        private void OnOBDELIXInitialize(OBDELIXInitializeEventArgs e)
        {
            if (OBDELIXInitialize != null)
            {
                try {
                    using (OBDELIXEventRaising l = new OBDELIXEventRaising("OBDELIXInitialize", EventOptions.LockRegionState)) {
                        OBDELIXInitialize(this, e);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Raised inside the same event scope as the other events; a throwing handler leaves
        /// Handled unchanged, which DoProcessError then reads.
        /// </summary>
        private void OnOBDELIXError(OBDELIXErrorEventArgs e)
        {
            if (OBDELIXError != null)
            {
                try {
                    using (OBDELIXEventRaising l = new OBDELIXEventRaising("OBDELIXError", EventOptions.LockRegionState)) {
                        OBDELIXError(this, e);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionManager.ProcessError(ex, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Forwards the window handle and the new DPI to every pane instance of every item,
        /// skipping null entries; each pane handles the change itself.
        /// </summary>
        private void OnHookDPIChanged(IntPtr hwnd, int dpi) {
            foreach (OBDELIXWordTaskPanesCollectionItem i in Items) {
                foreach (OBDELIXWordTaskPane f in i.TaskPaneInstances) {
                    if (f != null) f.PerformDPI(hwnd, dpi);
                }
            }
        }

        private OBDELIXWordTaskPane CreateForm(OBDELIXWordTaskPanesCollectionItem Item)
        {
            if (Item == null) return null;
            if (CallingAssembly == null) return null;
            
            object InstanceForm = null;
            InstanceForm = CallingAssembly.CreateInstance(Item.AssemblyTaskPaneClassName);

            if (InstanceForm == null) return null;
            if (InstanceForm is OBDELIXWordTaskPane)
            {
                return InstanceForm as OBDELIXWordTaskPane;
            }
            return null;
        }

        /// <summary>
        /// Two passes over all items: inactive panes are hidden first, then all remaining panes.
        /// </summary>
        private void HideAllForms()
        {
            for (int I = 0; I < Items.Count; I++)
                Items[I].HideAllNotActiveForms();
            for (int I = 0; I < Items.Count; I++)
                Items[I].HideAllForms();
        }
        /// <summary>
        /// Panes are hidden before they are deleted; DoAddinBeginShutdown calls this.
        /// </summary>
        private void DeleteAllForms()
        {
            HideAllForms();
            for (int I = 0; I < Items.Count; I++)
                Items[I].DeleteAllForms();
        }

        /// <summary>
        /// Drawing of the window is locked only for Word versions ordered before 2010; a zero
        /// handle releases the lock. For later versions nothing is done and true is returned.
        /// </summary>
        private bool ObdelixLockWindowUpdate(IntPtr HwndLock)
        {
            if (WordVersion < OBDELIXWordVersion.v2010)
                return WindowsAPI.APILockWindowUpdate(HwndLock);

            return true;                                   
        }

        /// <summary>
        /// Process-wide static flags shared by every manager instance; they are not tied to any
        /// single instance.
        /// </summary>
        internal class State
        {
            public static bool isShutdown = false;

            public static bool WasAddinInitialize = false;
            public static bool isAddinInitialize = false;

            /// <summary>
            /// Called at the start of DoAddinInitialize, so every flag starts from false for each
            /// initialization.
            /// </summary>
            public static void Restore()
            {
                isShutdown = false;
                WasAddinInitialize = false;
                isAddinInitialize = false;
            }
        }
    }
}
