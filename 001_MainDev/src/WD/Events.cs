/*
 * Receives application events over COM and routes some of them to a task-pane manager.
 * ConnectionPointConnector looks up a connection point on a container object for one interface
 * GUID, advises a sink on it as soon as it is constructed, and unadvises with the stored cookie on
 * Dispose. WordApplicationEvents holds the manager and a wrapped application object and supplies
 * protected Do* handlers. Three sealed subclasses each implement one event interface explicitly
 * and forward its callbacks to those handlers, passing COM arguments to Globals.ReleaseComObject
 * in finally blocks. Handlers that forward to the manager build a WordContextArgs inside a using
 * block, so the args exist only for the length of that call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ObroVik.WD
{
    /// <summary>
    /// Ties one sink object to one connection point for the lifetime of the instance. The
    /// constructor subscribes and Dispose unsubscribes. A caller that never disposes it leaves the
    /// subscription in place, because no finalizer is declared here.
    /// </summary>
    internal class ConnectionPointConnector : IDisposable
    {
        #region IDisposable Members
        /// <summary>
        /// Disconnect must run before the fields are cleared, because it needs both the cookie and
        /// the connection point to call Unadvise. A second call finds the cookie at 0 and skips
        /// Unadvise, so only the field resets repeat.
        /// </summary>
        public void Dispose(){
            Disconnect();
            // Dropping these references is what lets the sink and container be collected once
            // Dispose returns. The connection point field itself is not cleared.
            _sinkObject = null;
            _connectionPointContainer = null;
            _requestedInterface = System.Guid.Empty;
        }
        #endregion

        /// <summary>
        /// Filled by FindConnectionPoint in Connect. It is kept after Disconnect, but Disconnect
        /// only uses it while the cookie is non-zero.
        /// </summary>
        IConnectionPoint m_oConnectionPoint;
        object _sinkObject;
        object _connectionPointContainer;
        /// <summary>
        /// Not readonly, because Connect passes it by ref to FindConnectionPoint and Dispose resets
        /// it to Guid.Empty.
        /// </summary>
        Guid _requestedInterface;

        /// <summary>
        /// Runs once, from the constructor. The container is cast to IConnectionPointContainer, the
        /// connection point for _requestedInterface is looked up, and if one is returned the sink
        /// is advised and the cookie stored.
        /// </summary>
        void Connect(){
            // A COM object that does not expose IConnectionPointContainer makes this cast throw
            // InvalidCastException, and that exception leaves through the constructor.
            IConnectionPointContainer cpc = (IConnectionPointContainer) _connectionPointContainer;
            cpc.FindConnectionPoint(ref _requestedInterface, out m_oConnectionPoint);
            // When no connection point comes back, Advise is skipped and m_Cookie stays 0, so
            // Disconnect later does nothing.
            if (m_oConnectionPoint != null )
                m_oConnectionPoint.Advise(_sinkObject, out m_Cookie);
        }

        /// <summary>
        /// Zero means "not advised". The field initializer runs before the constructor body, so the
        /// value is already 0 when Connect runs, even though the declaration appears after Connect.
        /// </summary>
        int m_Cookie = 0;

        /// <summary>
        /// The arguments are stored before Connect is called, because Connect reads all three
        /// fields. Any exception from Connect aborts construction, so the caller gets no instance
        /// to dispose.
        /// </summary>
        public ConnectionPointConnector(object sinkObject, object connectionPointContainer, Guid requestedInterface){
            _sinkObject = sinkObject;
            _connectionPointContainer = connectionPointContainer;
            _requestedInterface = requestedInterface;
            this.Connect();
        }
        
        /// <summary>
        /// Guarded by the cookie rather than by the connection point. For example, a lookup that
        /// returned a point but failed in Advise leaves the cookie at 0, and Unadvise is then not
        /// attempted.
        /// </summary>
        void Disconnect()
        {
            if(m_Cookie!=0){
                // Uses the same connection point and cookie that Advise produced in Connect.
                m_oConnectionPoint.Unadvise(m_Cookie);
                // Resetting the cookie makes repeated Dispose calls skip Unadvise instead of
                // unadvising the same cookie twice.
                m_Cookie = 0;
            }
        }
    }
    /// <summary>
    /// Holds interface identifiers as string constants. ConnectionPointConnector takes a
    /// System.Guid, so a caller has to convert one of these, for example with new Guid(string),
    /// before passing it in.
    /// </summary>
    internal class RequestedInterfaces
    {
        /// <summary>
        /// Each value is a GUID in registry string form. Guid parsing ignores letter case, so the
        /// mixed upper- and lower-case spellings here parse the same way.
        /// </summary>
        public const string WordAppEventsID2 = "000209fe-0000-0000-c000-000000000046";
        public const string WordAppEventsID3 = "00020A00-0000-0000-C000-000000000046";
        public const string WordAppEventsID4 = "00020A01-0000-0000-C000-000000000046";

        public const string AddinEventsID = "441D6D15-71C6-43f7-89AF-B56EA1516DAE";
    }
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface. COM callers
    /// then reach these objects only through the event interfaces that the subclasses implement
    /// explicitly.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal class WordApplicationEvents : IDisposable{

        /// <summary>
        /// The raw application object is wrapped right away. This instance owns the wrapper and
        /// disposes it in Dispose, while the manager is only referenced.
        /// </summary>
        public WordApplicationEvents(OBDELIXWordTaskPanesManager eventsHandler, object WordApplication){
            this.eventsHandler = eventsHandler;
            this.wordApplication = new WordApplicationWrapper(WordApplication);
            }

        /// <summary>
        /// The target for forwarded events. It becomes null after Dispose, which the handlers with
        /// null checks rely on.
        /// </summary>
        protected OBDELIXWordTaskPanesManager eventsHandler  = null;
        /// <summary>
        /// Owned here. It is created in the constructor and disposed and cleared in Dispose.
        /// </summary>
        protected WordApplicationWrapper wordApplication = null;

        #region IDisposable Members
        /// <summary>
        /// Virtual so the subclasses can override it. All three overrides only call this base
        /// method.
        /// </summary>
        public virtual void Dispose()
        {
            this.eventsHandler = null;
            // After the first Dispose the wrapper is null, so later calls skip disposing it again.
            if (this.wordApplication != null )
            {
                this.wordApplication.Dispose();
                this.wordApplication = null;
            }
        }
        #endregion

        /// <summary>
        /// Returns the same object as eventsHandler, so it is null after Dispose. The
        /// WordContextArgs built below receive it through this property.
        /// </summary>
        public OBDELIXWordTaskPanesManager FormsManager
        {
            get
            {
                return this.eventsHandler ;
            }
        }
        protected void DoStartup()
        {
            if (eventsHandler != null){
            }
        }
        protected void DoQuit()
        {
            if (eventsHandler != null){
            }
        }
        /// <summary>
        /// Builds a context from the manager and hands it to the manager's DoDocumentChange. No COM
        /// argument arrives with this event, so the callers have nothing to release.
        /// </summary>
        protected void DoDocumentChange()
        {
            // The args are disposed as soon as the manager's handler returns or throws. The
            // manager must not keep them beyond that call.
            using (WordContextArgs args = new WordContextArgs(this.FormsManager))
            {
                this.eventsHandler.DoDocumentChange(args);
            }
        }
        protected void DoDocumentOpen(object doc)
        {
            if (eventsHandler != null){
            }
        }
        protected void DoDocumentBeforeClose(object doc, ref bool cancel)
        {
            if (eventsHandler != null){
            }
        }
        protected void DoDocumentBeforePrint(object doc, ref bool cancel)
        {
            if (eventsHandler != null){
            }
        }
        protected void DoDocumentBeforeSave(object doc, ref bool saveAsUI, ref bool cancel)
        {
            if (eventsHandler != null){
            }
        }
        protected void DoNewDocument(object doc)
        {
            if (eventsHandler != null){
            }
        }
        /// <summary>
        /// Only the manager goes into WordContextArgs. The doc and wn arguments are not passed on,
        /// and each interface method that calls this one releases doc, and in the later interfaces
        /// wn as well, once it returns.
        /// </summary>
        protected void DoWindowActivate(object doc, object wn)
        {
            using (WordContextArgs args = new WordContextArgs(this.FormsManager))
            {
                this.eventsHandler.DoWindowActivate(args);
            }
        }
        protected void DoWindowDeactivate(object doc, object wn)
        {
            if (eventsHandler != null){
            }
        }
        protected void DoWindowSelectionChange(object sel)
        {
            if (eventsHandler != null){
            }
        }
        protected void DoWindowBeforeRightClick(object sel, ref bool cancel)
        {
            if (eventsHandler != null){
            }
        }
        protected void DoWindowBeforeDoubleClick(object sel, ref bool cancel)
        {
            if (eventsHandler != null){
            }
        }
        protected void DoEPostagePropertyDialog(object document){
            if (eventsHandler != null){
            }
        }
        protected void DoEPostageInsert(object document){
            if (eventsHandler != null){
            }
        }
        protected void DoMailMergeAfterMerge(object document, object documentResult){
            if (eventsHandler != null){
            }
        }
        protected void DoMailMergeAfterRecordMerge(object document){
            if (eventsHandler != null){
            }
        }
        protected void DoMailMergeBeforeMerge(object document, long startRecord, long endRecord, ref bool cancel){
            if (eventsHandler != null){
            }
        }
        protected void DoMailMergeBeforeRecordMerge(object document, ref bool cancel){
            if (eventsHandler != null){
            }
        }
        protected void DoMailMergeDataSourceLoad(object document){
            if (eventsHandler != null){
            }
        }
        protected void DoMailMergeDataSourceValidate(object document, ref bool handled){
            if (eventsHandler != null){
            }
        }
        protected void DoMailMergeWizardSendToCustom(object document){
            if (eventsHandler != null){
            }
        }
        protected void DoMailMergeWizardStateChange(object document, ref int fromState, ref int toState, ref bool handled){
            if (eventsHandler != null){
            }
        }
        protected void DoWindowSize(object document, object window)
        {
            if (eventsHandler != null){
            }
        }
        protected void DoXMLSelectionChange(object selection, object oldXMLNode, object newXMLNode, ref long reason){
            if (eventsHandler != null){
            }
        }
        protected void DoXMLValidationError(object xmlNode){
            if (eventsHandler != null){
            }
        }
        protected void DoDocumentSync(object document, OBDELIXSyncEventType syncEventType){
            if (eventsHandler != null){
            }
        }
        protected void DoEPostageInsertEx(object document, int cpDeliveryAddrStart, int cpDeliveryAddrEnd, int cpReturnAddrStart, int cpReturnAddrEnd, int xaWidth, int yaHeight, string bstrPrinterName, string bstrPaperFeed, bool fPrint, ref bool fCancel){
            if (eventsHandler != null){
            }
        }
        protected void DoMailMergeDataSourceValidate2(object doc, ref bool handled){
            if (eventsHandler != null){
            }
        }
        /// <summary>
        /// Forwards a protected-view activation to the manager when one is still attached, with the
        /// raw window wrapped for the duration of the call.
        /// </summary>
        protected void DoProtectedViewWindowActivate(object pvWindow)
        {
            if (eventsHandler != null)
            {
                // The nested using blocks dispose the args first and the wrapper second, in
                // reverse order of creation. The args therefore never outlive the wrapper they
                // were built with.
                using (ProtectedWindowWrapper pvw = new ProtectedWindowWrapper(pvWindow, false, false))
                using (WordContextArgs args = new WordContextArgs(this.FormsManager, pvw))
                {
                    // The manager sees only the args. The raw pvWindow is still handed to
                    // Globals.ReleaseComObject by the IWordApplicationEvents4 caller after this
                    // method returns.
                    this.eventsHandler.DoProtectedViewWindowActivate(args);
                }
            }
        }
        protected void DoProtectedViewWindowBeforeClose(object pvWindow, int closeReason, ref bool cancel)
        {
            if (eventsHandler != null)
            {
            }
        }

        protected void DoProtectedViewWindowBeforeEdit(object pvWindow, ref bool cancel)
        {
            if (eventsHandler != null)
            {
            }
        }

        protected void DoProtectedViewWindowDeactivate(object pvWindow)
        {
            if (eventsHandler != null)
            {
            }
        }
 
        /// <summary>
        /// Follows the same steps as DoProtectedViewWindowActivate: it wraps the window, builds
        /// args that carry the wrapper, calls the manager and disposes both. It also does nothing
        /// if the manager is already gone.
        /// </summary>
        protected void DoProtectedViewWindowOpen(object pvWindow)
        {
            if (eventsHandler != null)
            {
                using (ProtectedWindowWrapper pvw = new ProtectedWindowWrapper(pvWindow, false, false))
                using (WordContextArgs args = new WordContextArgs(this.FormsManager, pvw))
                {
                    this.eventsHandler.DoProtectedViewWindowOpen(args);
                }
            }
        }

        protected void DoProtectedViewWindowSize(object pvWindow)
        {
            if (eventsHandler != null)
            {
            }
        }
    }
    /// <summary>
    /// Implements IWordApplicationEvents2, the smallest of the three event interfaces here. Each
    /// member forwards to the matching Do* method of the base class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class WordApplicationEvents2000 : WordApplicationEvents, IWordApplicationEvents2{
        public WordApplicationEvents2000(OBDELIXWordTaskPanesManager eventsHandler, object WordApplication) : base(eventsHandler, WordApplication){
            }

        #region IDisposable Members
        /// <summary>
        /// Adds nothing to the base cleanup. It exists so that Dispose can be called through this
        /// type and still reach the base virtual.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
        #endregion

        #region IWordApplicationEvents2 Members
        /// <summary>
        /// Startup, Quit and DocumentChange carry no COM arguments, so they forward directly with
        /// no try/finally.
        /// </summary>
        void IWordApplicationEvents2.Startup(){
            this.DoStartup();
            }
        void IWordApplicationEvents2.Quit(){
            this.DoQuit();
            }
        void IWordApplicationEvents2.DocumentChange(){
            this.DoDocumentChange();
            }
        /// <summary>
        /// The try/finally makes Globals.ReleaseComObject run on doc whether DoDocumentOpen returns
        /// or throws. Any exception still propagates to the COM caller after the finally block.
        /// </summary>
        void IWordApplicationEvents2.DocumentOpen(object doc){
            try {this.DoDocumentOpen(doc);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
            }
        /// <summary>
        /// cancel is passed by ref through DoDocumentBeforeClose. A value the handler assigns there
        /// reaches the event's caller, and the finally block does not touch it.
        /// </summary>
        void IWordApplicationEvents2.DocumentBeforeClose(object doc, ref bool cancel){
            try {this.DoDocumentBeforeClose(doc, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
            }
        void IWordApplicationEvents2.DocumentBeforePrint(object doc, ref bool cancel){
            try {this.DoDocumentBeforePrint(doc, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
            }
        /// <summary>
        /// Both saveAsUI and cancel travel by ref, so a handler can change either flag before doc
        /// is handed to Globals.ReleaseComObject.
        /// </summary>
        void IWordApplicationEvents2.DocumentBeforeSave(object doc, ref bool saveAsUI, ref bool cancel){
            try {this.DoDocumentBeforeSave(doc, ref saveAsUI, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
            }
        void IWordApplicationEvents2.NewDocument(object doc){
            try {this.DoNewDocument(doc);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
            }
        void IWordApplicationEvents2.WindowActivate(object doc, object wn){
            try {this.DoWindowActivate(doc, wn);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
            }
        void IWordApplicationEvents2.WindowDeactivate(object doc, object wn){
            try {this.DoWindowDeactivate(doc, wn);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
            }
        void IWordApplicationEvents2.WindowSelectionChange(object sel){
            try {this.DoWindowSelectionChange(sel);}
            finally
            {
                Globals.ReleaseComObject(sel);
            }
            }
        void IWordApplicationEvents2.WindowBeforeRightClick(object sel, ref bool cancel){
            try {this.DoWindowBeforeRightClick(sel, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(sel);
            }
            }
        void IWordApplicationEvents2.WindowBeforeDoubleClick(object sel, ref bool cancel){
            try {this.DoWindowBeforeDoubleClick(sel, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(sel);
            }
            }
        #endregion
    }
    /// <summary>
    /// Implements IWordApplicationEvents3, which adds e-postage, mail-merge and window-size events
    /// to the set. It forwards them the same way, through the shared Do* handlers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class WordApplicationEvents2002 : WordApplicationEvents, IWordApplicationEvents3{
        public WordApplicationEvents2002(OBDELIXWordTaskPanesManager eventsHandler, object WordApplication) : base(eventsHandler, WordApplication){
            }

        #region IDisposable Members
        /// <summary>
        /// Only calls the base Dispose. No state of its own needs clearing.
        /// </summary>
        public override void Dispose(){
            base.Dispose();
            }
        #endregion

        #region IWordApplicationEvents3 Members

        void IWordApplicationEvents3.Startup(){
            this.DoStartup();
        }

        void IWordApplicationEvents3.Quit(){
            this.DoQuit();
        }

        void IWordApplicationEvents3.DocumentChange(){
            this.DoDocumentChange();
        }

        void IWordApplicationEvents3.DocumentOpen(object doc){
            try {this.DoDocumentOpen(doc);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        void IWordApplicationEvents3.DocumentBeforeClose(object doc, ref bool cancel){
            try {this.DoDocumentBeforeClose(doc, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        void IWordApplicationEvents3.DocumentBeforePrint(object doc, ref bool cancel){
            try {this.DoDocumentBeforePrint(doc, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        void IWordApplicationEvents3.DocumentBeforeSave(object doc, ref bool saveAsUI, ref bool cancel){
            try {this.DoDocumentBeforeSave(doc, ref saveAsUI, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        void IWordApplicationEvents3.NewDocument(object doc){
            try {this.DoNewDocument(doc);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        /// <summary>
        /// Both doc and wn are handed to Globals.ReleaseComObject in this interface, one after the
        /// other, after DoWindowActivate has finished.
        /// </summary>
        void IWordApplicationEvents3.WindowActivate(object doc, object wn){
            try {this.DoWindowActivate(doc, wn);}
            finally
            {
                Globals.ReleaseComObject(doc);
                Globals.ReleaseComObject(wn);
            }
        }

        void IWordApplicationEvents3.WindowDeactivate(object doc, object wn){
            try {this.DoWindowDeactivate(doc, wn);}
            finally
            {
                Globals.ReleaseComObject(doc);
                Globals.ReleaseComObject(wn);
            }
        }

        void IWordApplicationEvents3.WindowSelectionChange(object sel){
            try {this.DoWindowSelectionChange(sel);}
            finally
            {
                Globals.ReleaseComObject(sel);
            }
        }

        void IWordApplicationEvents3.WindowBeforeRightClick(object sel, ref bool cancel){
            try {this.DoWindowBeforeRightClick(sel, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(sel);
            }
        }

        void IWordApplicationEvents3.WindowBeforeDoubleClick(object sel, ref bool cancel){
            try {this.DoWindowBeforeDoubleClick(sel, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(sel);
            }
        }

        void IWordApplicationEvents3.EPostagePropertyDialog(object document){
            try {this.DoEPostagePropertyDialog(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents3.EPostageInsert(object document){
            try {this.DoEPostageInsert(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        /// <summary>
        /// Forwards both objects to DoMailMergeAfterMerge. The finally block calls
        /// Globals.ReleaseComObject on document only.
        /// </summary>
        void IWordApplicationEvents3.MailMergeAfterMerge(object document, object documentResult){
            try {this.DoMailMergeAfterMerge(document, documentResult);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents3.MailMergeAfterRecordMerge(object document){
            try {this.DoMailMergeAfterRecordMerge(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        /// <summary>
        /// startRecord and endRecord are plain values passed by value. Only cancel can flow back to
        /// the caller.
        /// </summary>
        void IWordApplicationEvents3.MailMergeBeforeMerge(object document, long startRecord, long endRecord, ref bool cancel){
            try {this.DoMailMergeBeforeMerge(document, startRecord, endRecord, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents3.MailMergeBeforeRecordMerge(object document, ref bool cancel){
            try {this.DoMailMergeBeforeRecordMerge(document, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents3.MailMergeDataSourceLoad(object document){
            try {this.DoMailMergeDataSourceLoad(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents3.MailMergeDataSourceValidate(object document, ref bool handled){
            try {this.DoMailMergeDataSourceValidate(document, ref handled);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents3.MailMergeWizardSendToCustom(object document){
            try {this.DoMailMergeWizardSendToCustom(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        /// <summary>
        /// fromState, toState and handled are all passed by ref. Whatever the handler writes to
        /// them is visible to the caller once this method returns.
        /// </summary>
        void IWordApplicationEvents3.MailMergeWizardStateChange(object document, ref int fromState, ref int toState, ref bool handled){
            try {this.DoMailMergeWizardStateChange(document, ref fromState, ref toState, ref handled);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        /// <summary>
        /// document and window are each handed to Globals.ReleaseComObject in order, even when
        /// DoWindowSize throws.
        /// </summary>
        void IWordApplicationEvents3.WindowSize(object document, object window){
            try {this.DoWindowSize(document, window);}
            finally
            {
                Globals.ReleaseComObject(document);
                Globals.ReleaseComObject(window);
            }
        }

        #endregion
    }
    /// <summary>
    /// Implements IWordApplicationEvents4, the largest of the three interfaces. It adds XML,
    /// document-sync, extended e-postage, a second data-source-validate and protected-view events
    /// on top of the earlier set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class WordApplicationEvents2003 : WordApplicationEvents, IWordApplicationEvents4{
        public WordApplicationEvents2003(OBDELIXWordTaskPanesManager eventsHandler, object WordApplication) : base(eventsHandler, WordApplication) {
            }

        #region IDisposable Members
        /// <summary>
        /// Like the other subclasses, it defers all cleanup to the base Dispose.
        /// </summary>
        public override void Dispose(){
            base.Dispose();
            }
        #endregion

        #region IWordApplicationEvents4 Members

        void IWordApplicationEvents4.Startup(){
            this.DoStartup();
        }

        void IWordApplicationEvents4.Quit(){
            this.DoQuit();
        }

        void IWordApplicationEvents4.DocumentChange(){
            this.DoDocumentChange();
        }

        void IWordApplicationEvents4.DocumentOpen(object doc){
            try {this.DoDocumentOpen(doc);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        void IWordApplicationEvents4.DocumentBeforeClose(object doc, ref bool cancel){
            try {this.DoDocumentBeforeClose(doc, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        void IWordApplicationEvents4.DocumentBeforePrint(object doc, ref bool cancel){
            try {this.DoDocumentBeforePrint(doc, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        void IWordApplicationEvents4.DocumentBeforeSave(object doc, ref bool saveAsUI, ref bool cancel){
            try {this.DoDocumentBeforeSave(doc, ref saveAsUI, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        void IWordApplicationEvents4.NewDocument(object doc){
            try {this.DoNewDocument(doc);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        void IWordApplicationEvents4.WindowActivate(object doc, object wn){
            try {this.DoWindowActivate(doc, wn);}
            finally
            {
                Globals.ReleaseComObject(doc);
                Globals.ReleaseComObject(wn);
            }
        }

        void IWordApplicationEvents4.WindowDeactivate(object doc, object wn){
            try {this.DoWindowDeactivate(doc, wn);}
            finally
            {
                Globals.ReleaseComObject(doc);
                Globals.ReleaseComObject(wn);
            }
        }

        void IWordApplicationEvents4.WindowSelectionChange(object sel){
            try {this.DoWindowSelectionChange(sel);}
            finally
            {
                Globals.ReleaseComObject(sel);
            }
        }

        void IWordApplicationEvents4.WindowBeforeRightClick(object sel, ref bool cancel){
            try {this.DoWindowBeforeRightClick(sel, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(sel);
            }
        }

        void IWordApplicationEvents4.WindowBeforeDoubleClick(object sel, ref bool cancel){
            try {this.DoWindowBeforeDoubleClick(sel, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(sel);
            }
        }

        void IWordApplicationEvents4.EPostagePropertyDialog(object document){
            try {this.DoEPostagePropertyDialog(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.EPostageInsert(object document){
            try {this.DoEPostageInsert(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.MailMergeAfterMerge(object document, object documentResult){
            try {this.DoMailMergeAfterMerge(document, documentResult);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.MailMergeAfterRecordMerge(object document){
            try {this.DoMailMergeAfterRecordMerge(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.MailMergeBeforeMerge(object document, long startRecord, long endRecord, ref bool cancel){
            try {this.DoMailMergeBeforeMerge(document, startRecord, endRecord, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.MailMergeBeforeRecordMerge(object document, ref bool cancel){
            try {this.DoMailMergeBeforeRecordMerge(document, ref cancel);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.MailMergeDataSourceLoad(object document){
            try {this.DoMailMergeDataSourceLoad(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.MailMergeDataSourceValidate(object document, ref bool handled){
            try {this.DoMailMergeDataSourceValidate(document, ref handled);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.MailMergeWizardSendToCustom(object document){
            try {this.DoMailMergeWizardSendToCustom(document);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.MailMergeWizardStateChange(object document, ref int fromState, ref int toState, ref bool handled){
            try {this.DoMailMergeWizardStateChange(document, ref fromState, ref toState, ref handled);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        void IWordApplicationEvents4.WindowSize(object document, object window){
            try {this.DoWindowSize(document, window);}
            finally
            {
                Globals.ReleaseComObject(document);
                Globals.ReleaseComObject(window);
            }
        }

        /// <summary>
        /// Three COM objects arrive with this event, and all three are released in the finally
        /// block. reason travels by ref, so the handler can change it before the releases run.
        /// </summary>
        void IWordApplicationEvents4.XMLSelectionChange(object selection, object oldXMLNode, object newXMLNode, ref long reason){
            try {this.DoXMLSelectionChange(selection, oldXMLNode, newXMLNode, ref reason);}
            finally
            {
                Globals.ReleaseComObject(selection);
                Globals.ReleaseComObject(oldXMLNode);
                Globals.ReleaseComObject(newXMLNode);
            }
        }

        void IWordApplicationEvents4.XMLValidationError(object xmlNode){
            try {this.DoXMLValidationError(xmlNode);}
            finally
            {
                Globals.ReleaseComObject(xmlNode);
            }
        }

        /// <summary>
        /// syncEventType is an enum value rather than a COM object. That is why only document is
        /// released.
        /// </summary>
        void IWordApplicationEvents4.DocumentSync(object document, OBDELIXSyncEventType syncEventType){
            try {this.DoDocumentSync(document, syncEventType);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        /// <summary>
        /// The address positions, size values, printer strings and print flag are all values.
        /// document is the only object released, and fCancel is the only value passed back by ref.
        /// </summary>
        void IWordApplicationEvents4.EPostageInsertEx(object document, int cpDeliveryAddrStart, int cpDeliveryAddrEnd, int cpReturnAddrStart, int cpReturnAddrEnd, int xaWidth, int yaHeight, string bstrPrinterName, string bstrPaperFeed, bool fPrint, ref bool fCancel){
            try{this.DoEPostageInsertEx(document, cpDeliveryAddrStart, cpDeliveryAddrEnd, cpReturnAddrStart, cpReturnAddrEnd, xaWidth, yaHeight, bstrPrinterName, bstrPaperFeed, fPrint, ref fCancel);}
            finally
            {
                Globals.ReleaseComObject(document);
            }
        }

        /// <summary>
        /// Follows the same pattern as MailMergeDataSourceValidate: handled goes by ref and doc is
        /// released afterwards.
        /// </summary>
        void IWordApplicationEvents4.MailMergeDataSourceValidate2(object doc, ref bool handled){
            try {this.DoMailMergeDataSourceValidate2(doc, ref handled);}
            finally
            {
                Globals.ReleaseComObject(doc);
            }
        }

        /// <summary>
        /// DoProtectedViewWindowActivate wraps pvWindow for the manager. This finally block is
        /// where the raw pvWindow reaches Globals.ReleaseComObject, after the wrapper and args have
        /// already been disposed.
        /// </summary>
        void IWordApplicationEvents4.ProtectedViewWindowActivate(object pvWindow)
        {
            try { this.DoProtectedViewWindowActivate(pvWindow); }
            finally
            {
                Globals.ReleaseComObject(pvWindow);
            }
        }

        /// <summary>
        /// closeReason is a plain int passed by value. cancel can be changed by the handler and
        /// flows back by ref.
        /// </summary>
        void IWordApplicationEvents4.ProtectedViewWindowBeforeClose(object pvWindow, int closeReason, ref bool cancel)
        {
            try { this.DoProtectedViewWindowBeforeClose(pvWindow, closeReason, ref cancel); }
            finally
            {
                Globals.ReleaseComObject(pvWindow);
            }
        }

        void IWordApplicationEvents4.ProtectedViewWindowBeforeEdit(object pvWindow, ref bool cancel)
        {
            try { this.DoProtectedViewWindowBeforeEdit(pvWindow, ref cancel); }
            finally
            {
                Globals.ReleaseComObject(pvWindow);
            }
        }

        void IWordApplicationEvents4.ProtectedViewWindowDeactivate(object pvWindow)
        {
            try { this.DoProtectedViewWindowDeactivate(pvWindow); }
            finally
            {
                Globals.ReleaseComObject(pvWindow);
            }
        }

        /// <summary>
        /// The call order matches activation: the wrapper and args are disposed inside
        /// DoProtectedViewWindowOpen, and the raw window is released afterwards.
        /// </summary>
        void IWordApplicationEvents4.ProtectedViewWindowOpen(object pvWindow)
        {
            try { this.DoProtectedViewWindowOpen(pvWindow); }
            finally
            {
                Globals.ReleaseComObject(pvWindow);
            }
        }

        /// <summary>
        /// Like the other protected-view members, it hands pvWindow to Globals.ReleaseComObject
        /// whether or not DoProtectedViewWindowSize throws.
        /// </summary>
        void IWordApplicationEvents4.ProtectedViewWindowSize(object pvWindow)
        {
            try { this.DoProtectedViewWindowSize(pvWindow); }
            finally
            {
                Globals.ReleaseComObject(pvWindow);
            }
        }

        #endregion
    }
}
