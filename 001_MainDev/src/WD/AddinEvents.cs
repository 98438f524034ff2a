using System;
using System.Runtime.InteropServices;

namespace ObroVik.WD
{
    /// <summary>
    /// The start-up and shutdown events of the add-in module, as its connection point raises them.
    /// </summary>
    [ComVisible(true), Guid(RequestedInterfaces.AddinEventsID), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface IAddinEvents
    {
        void AddinInitialize();
        void AddinStartupComplete();
        void AddinBeginShutdown();
        void AddinFinalize();
    }

    /// <summary>
    /// The sink the Word task panes manager connects to the add-in module: it hands each module event to the manager.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal class AddinEvents : IAddinEvents, IDisposable
    {
        private OBDELIXWordTaskPanesManager eventsHandler = null;

        public AddinEvents(OBDELIXWordTaskPanesManager eventsHandler)
        {
            this.eventsHandler = eventsHandler;
        }

        public void AddinInitialize()
        {
            if (eventsHandler != null) eventsHandler.DoAddinInitialize(this, EventArgs.Empty);
        }

        public void AddinStartupComplete()
        {
            if (eventsHandler != null) eventsHandler.DoAddinStartupComplete(this, EventArgs.Empty);
        }

        public void AddinBeginShutdown()
        {
            if (eventsHandler != null) eventsHandler.DoAddinBeginShutdown(this, EventArgs.Empty);
        }

        public void AddinFinalize()
        {
            if (eventsHandler != null) eventsHandler.DoAddinFinalize(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            eventsHandler = null;
        }
    }
}
