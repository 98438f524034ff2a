// Stand-in for the Add-in Express core's add-in module (the class Office loads through COM).
//
// Host contract (what a host program such as stubs/WordHost uses, and nothing else):
//   HostConnect(application)   hands the module Word's Application: sets HostApplication / HostType (Word),
//                              raises OnHostApplicationInitialized, AddinInitialize (to the connection-point sinks
//                              first, then the event), OnRibbonBeforeCreate for each ribbon tab, connects every
//                              OBDELIXWordAppEvents component to the Application's events, then AddinStartupComplete.
//   HostDisconnect()           raises AddinBeginShutdown (sinks, then event), disconnects the Word events, raises
//                              AddinFinalize to the sinks and forgets the Application.
//   HostRibbonTabs             the module's ribbon tabs (OBDELIXRibbonTab components of GetContainer()).
//   HostKeyDown(vk, ctrl, shift) raises OnKeyDown (when HandleShortcuts is on) and answers its Handled.
//   Ribbon controls: tab/group Caption, Controls, Visible; button Caption, Enabled, HostClick();
//   drop-down Items (each Caption), SelectedItemIndex, HostSelect(index).
// 001's task-pane managers connect to the module's start-up and shutdown events through a connection point
// (IConnectionPointContainer, IID 441D6D15-71C6-43f7-89AF-B56EA1516DAE): the sink's methods of that interface
// named AddinInitialize, AddinStartupComplete, AddinBeginShutdown and AddinFinalize are called.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32;

namespace ObroVik.MSO
{
    [ComVisible(true)]
    public class OBDELIXAddinModule : Component, IConnectionPointContainer
    {
        public static readonly Guid AddinEventsIID = new Guid("441D6D15-71C6-43f7-89AF-B56EA1516DAE");

        private static OBDELIXAddinModule currentInstance;
        private readonly Dictionary<Guid, OBDELIXConnectionPoint> connectionPoints = new Dictionary<Guid, OBDELIXConnectionPoint>();
        private IContainer ownContainer;

        public OBDELIXAddinModule()
        {
            connectionPoints.Add(AddinEventsIID, new OBDELIXConnectionPoint(this, AddinEventsIID));
            currentInstance = this;
        }

        public static OBDELIXAddinModule CurrentInstance
        {
            get { return currentInstance; }
        }

        public object HostApplication { get; private set; }

        public OBDELIXOfficeHostApp HostType { get; private set; }

        // the major version of the host, read from its Application.Version ("16.0" -> 16)
        public int HostMajorVersion
        {
            get
            {
                string version = Convert.ToString(HostApplication.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, HostApplication, new object[] { }));
                return int.Parse(version.Split('.')[0]);
            }
        }

        public string AddinName { get; set; }
        public bool HandleShortcuts { get; set; }
        public bool RegisterForAllUsers { get; set; }
        public OBDELIXOfficeHostApp SupportedApps { get; set; }

        // the add-in's own registry key under HKEY_CURRENT_USER
        public string RegistryKey
        {
            get { return @"Software\" + GetType().Namespace + @"\" + (AddinName ?? GetType().Name); }
        }

        public event OBDELIXEvents_EventHandler AddinInitialize;
        public event OBDELIXEvents_EventHandler AddinStartupComplete;
        public event OBDELIXEvents_EventHandler AddinBeginShutdown;
        public event OBDELIXKeyDown_EventHandler OnKeyDown;
        public event OBDELIXTaskPaneBeforeCreate_EventHandler OnTaskPaneBeforeCreate;
        public event OBDELIXTaskPaneAfterCreate_EventHandler OnTaskPaneAfterCreate;
        public event OBDELIXTaskPaneBeforeShow_EventHandler OnTaskPaneBeforeShow;
        public event OBDELIXRibbonBeforeCreate_EventHandler OnRibbonBeforeCreate;

        // the container that holds the module's components (the designer's "components")
        public virtual IContainer GetContainer()
        {
            if (ownContainer == null)
                ownContainer = new Container();
            return ownContainer;
        }

        // removes the module's controls from its command bars
        public virtual void UninstallControls()
        {
            foreach (OBDELIXCommandBar bar in ModuleComponents().OfType<OBDELIXCommandBar>())
                bar.Controls.Clear();
        }

        protected virtual void OnHostApplicationInitialized()
        {
        }

        // COM registration: the Word add-in key that makes Word load the add-in by its ProgId
        public static void OBDELIXRegister(Type t)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddinKeyName(t)))
            {
                key.SetValue("FriendlyName", t.Name);
                key.SetValue("LoadBehavior", 3);
            }
        }

        public static void OBDELIXUnregister(Type t)
        {
            Registry.CurrentUser.DeleteSubKeyTree(AddinKeyName(t), false);
        }

        private static string AddinKeyName(Type t)
        {
            ProgIdAttribute progId = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
            return @"Software\Microsoft\Office\Word\Addins\" + (progId != null ? progId.Value : t.FullName);
        }

        #region host contract
        public void HostConnect(object application)
        {
            HostApplication = application;
            HostType = OBDELIXOfficeHostApp.ohaWord;
            currentInstance = this;
            OnHostApplicationInitialized();

            RaiseToSinks("AddinInitialize");
            if (AddinInitialize != null)
                AddinInitialize(this, EventArgs.Empty);

            // Word's document ribbon is the one ribbon the module's tabs go on
            if (HostRibbonTabs.Any() && OnRibbonBeforeCreate != null)
                OnRibbonBeforeCreate(this, "Microsoft.Word.Document");

            foreach (OBDELIXWordAppEvents wordEvents in ModuleComponents().OfType<OBDELIXWordAppEvents>())
                wordEvents.Connect(application);

            RaiseToSinks("AddinStartupComplete");
            if (AddinStartupComplete != null)
                AddinStartupComplete(this, EventArgs.Empty);
        }

        public void HostDisconnect()
        {
            RaiseToSinks("AddinBeginShutdown");
            if (AddinBeginShutdown != null)
                AddinBeginShutdown(this, EventArgs.Empty);

            foreach (OBDELIXWordAppEvents wordEvents in ModuleComponents().OfType<OBDELIXWordAppEvents>())
                wordEvents.Disconnect();

            RaiseToSinks("AddinFinalize");
            HostApplication = null;
        }

        public IEnumerable<OBDELIXRibbonTab> HostRibbonTabs
        {
            get { return ModuleComponents().OfType<OBDELIXRibbonTab>().ToList(); }
        }

        public bool HostKeyDown(int virtualKey, bool ctrl, bool shift)
        {
            if (!HandleShortcuts || OnKeyDown == null)
                return false;
            OBDELIXKeyDownEventArgs e = new OBDELIXKeyDownEventArgs(virtualKey, ctrl, shift);
            OnKeyDown(this, e);
            return e.Handled;
        }
        #endregion

        private IEnumerable<IComponent> ModuleComponents()
        {
            IContainer container = GetContainer();
            if (container == null)
                return Enumerable.Empty<IComponent>();
            return container.Components.Cast<IComponent>();
        }

        private void RaiseToSinks(string eventName)
        {
            connectionPoints[AddinEventsIID].Raise(eventName);
        }

        #region IConnectionPointContainer
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException("The stand-in module only finds its connection point by IID.");
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            OBDELIXConnectionPoint point;
            connectionPoints.TryGetValue(riid, out point);
            ppCP = point;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && currentInstance == this)
                currentInstance = null;
            base.Dispose(disposing);
        }
    }

    // one connection point of the module: holds the advised sinks and calls their methods by name
    internal class OBDELIXConnectionPoint : IConnectionPoint
    {
        private readonly IConnectionPointContainer container;
        private readonly Guid iid;
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int lastCookie;

        public OBDELIXConnectionPoint(IConnectionPointContainer container, Guid iid)
        {
            this.container = container;
            this.iid = iid;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = iid;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = container;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            sinks.Remove(dwCookie);
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException("The stand-in connection point is not enumerated.");
        }

        // calls the method of the sink's interface with this point's IID, as a dispatch call would
        public void Raise(string methodName, params object[] args)
        {
            foreach (object sink in sinks.Values.ToList())
            {
                Type sinkInterface = sink.GetType().GetInterfaces().FirstOrDefault(i => i.GUID == iid);
                MethodInfo method = sinkInterface != null ? sinkInterface.GetMethod(methodName) : null;
                if (method != null)
                    method.Invoke(sink, args);
            }
        }
    }
}
