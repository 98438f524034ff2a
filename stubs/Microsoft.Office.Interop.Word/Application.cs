// Stand-in for Word's object model (Microsoft.Office.Interop.Word): _Application / Application, Documents,
// Windows, Window and Selection. A document has a Window only while something shows it: WordHost makes one
// (Document.NewWindow) for the form it shows the document in and attaches the form to it (Hwnd, usable size);
// with no window (batch use, tests) the documents, ranges and selections work the same.
// Word's application events reach .NET handlers as the events below, and COM sinks (an add-in framework's) through
// the connection point of ApplicationEvents4 (IConnectionPointContainer): the sink's interface with that IID is
// found and its method of the event's name is called, as a dispatch call would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

namespace Microsoft.Office.Interop.Word
{
    public abstract class _Application
    {
        internal readonly List<Document> documents = new List<Document>();
        internal Document active;
        private int untitled;

        public string Version => "16.0";
        public bool Visible { get; set; }
        public bool ScreenUpdating { get; set; } = true;
        public bool ShowWindowsInTaskbar { get; set; } = true;
        public string UserName { get; set; } = Environment.UserName;

        public Documents Documents => new Documents((Application)this);

        public Document ActiveDocument => active ?? throw new System.Runtime.InteropServices.COMException("This command is not available because no document is open.");

        public Window ActiveWindow => active?.window ?? throw new System.Runtime.InteropServices.COMException("This command is not available because no document window is open.");

        public Windows Windows => new Windows(documents.Select(d => d.window).Where(w => w != null).ToList());

        public Selection Selection => active?.Selection;

        public void Activate()
        {
            if (active != null) Activate(active);
        }

        internal void Activate(Document doc)
        {
            bool changed = active != doc;
            active = doc;
            if (doc.window != null) ((Application)this).RaiseWindowActivate(doc, doc.window);
            if (changed) ((Application)this).RaiseDocumentChange();
        }

        internal Document Open(string fileName)
        {
            var doc = new Document((Application)this, Path.GetFullPath(fileName));
            // Word reports a file it cannot read (missing, or not a document) as a COM error
            try { DocumentFile.Load(doc, doc.FullName); }
            catch (Exception e) when (!(e is System.Runtime.InteropServices.COMException))
            {
                throw new System.Runtime.InteropServices.COMException("Word experienced an error trying to open the file. (" + doc.FullName + ")", e);
            }
            doc.Saved = true;
            Register(doc);
            ((Application)this).RaiseDocumentOpen(doc);
            return doc;
        }

        internal Document Add()
        {
            var doc = new Document((Application)this, Path.Combine(Environment.CurrentDirectory, "Document" + (++untitled)));
            doc.Main.Append("\r", CharFormat.Plain);
            doc.Saved = true;
            Register(doc);
            ((Application)this).RaiseNewDocument(doc);
            return doc;
        }

        private void Register(Document doc)
        {
            documents.Add(doc);
            active = doc;
            doc.Selection.HostSelectionChanged += () =>
            {
                if (doc.window != null) ((Application)this).RaiseWindowSelectionChange(doc.Selection);
            };
            ((Application)this).RaiseDocumentChange();
        }

        /// <summary>Closes the document unless a DocumentBeforeClose handler cancels.</summary>
        internal bool CloseDocument(Document doc)
        {
            if (((Application)this).RaiseDocumentBeforeClose(doc)) return false;
            documents.Remove(doc);
            if (active == doc)
            {
                active = documents.LastOrDefault();
                ((Application)this).RaiseDocumentChange();
            }
            return true;
        }

    }

    public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
    public delegate void ApplicationEvents4_NewDocumentEventHandler(Document Doc);
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);
    public delegate void ApplicationEvents4_DocumentChangeEventHandler();
    public delegate void ApplicationEvents4_WindowActivateEventHandler(Document Doc, Window Wn);
    public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler(Selection Sel);

    public class Application : _Application, IConnectionPointContainer
    {
        /// <summary>The IID of Word's ApplicationEvents4, the source interface of the application's connection point.</summary>
        public static readonly Guid ApplicationEvents4 = new Guid("00020A01-0000-0000-C000-000000000046");
        private readonly ApplicationEventsPoint eventsPoint;

        /// <summary>A Word with no document open (WordHost makes one; so can a batch caller or a test).</summary>
        public Application()
        {
            eventsPoint = new ApplicationEventsPoint(this);
        }

        public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        public event ApplicationEvents4_NewDocumentEventHandler NewDocument;
        public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
        public event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
        public event ApplicationEvents4_WindowActivateEventHandler WindowActivate;
        public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;

        internal void RaiseDocumentOpen(Document doc)
        {
            DocumentOpen?.Invoke(doc);
            eventsPoint.Raise("DocumentOpen", doc);
        }

        internal void RaiseNewDocument(Document doc)
        {
            NewDocument?.Invoke(doc);
            eventsPoint.Raise("NewDocument", doc);
        }

        internal void RaiseDocumentChange()
        {
            DocumentChange?.Invoke();
            eventsPoint.Raise("DocumentChange");
        }

        internal void RaiseWindowActivate(Document doc, Window window)
        {
            WindowActivate?.Invoke(doc, window);
            eventsPoint.Raise("WindowActivate", doc, window);
        }

        internal void RaiseWindowSelectionChange(Selection selection) => WindowSelectionChange?.Invoke(selection);

        internal bool RaiseDocumentBeforeClose(Document doc)
        {
            bool cancel = false;
            DocumentBeforeClose?.Invoke(doc, ref cancel);
            object[] args = { doc, cancel };
            eventsPoint.Raise("DocumentBeforeClose", args);
            return (bool)args[1];
        }

        /// <summary>Closes the open documents (a handler of DocumentBeforeClose may keep one open) and tells the
        /// sinks that Word quits.</summary>
        public void Quit(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            foreach (Document doc in documents.ToList())
                doc.Close(SaveChanges, OriginalFormat, RouteDocument);
            eventsPoint.Raise("Quit");
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException("Word's stand-in finds its connection point only by IID.");
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == ApplicationEvents4 ? eventsPoint : null;
        }
    }

    /// <summary>The connection point of Word's application events: holds the advised sinks.</summary>
    internal class ApplicationEventsPoint : IConnectionPoint
    {
        private readonly Application application;
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int lastCookie;

        internal ApplicationEventsPoint(Application application) { this.application = application; }

        public void GetConnectionInterface(out Guid pIID) { pIID = Application.ApplicationEvents4; }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = application; }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie) => sinks.Remove(dwCookie);

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException("Word's stand-in does not enumerate its connections.");
        }

        /// <summary>Calls the method named eventName of each sink's ApplicationEvents4 interface; by-reference
        /// arguments come back in args.</summary>
        internal void Raise(string eventName, params object[] args)
        {
            foreach (object sink in sinks.Values.ToList())
            {
                Type events = sink.GetType().GetInterfaces().FirstOrDefault(i => i.GUID == Application.ApplicationEvents4);
                MethodInfo method = events?.GetMethod(eventName);
                if (method == null) continue;
                // as in Word, a sink that fails does not stop Word or the other sinks
                try { method.Invoke(sink, args); }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine("Word: an event sink failed in " + eventName + ": " + e.InnerException);
                }
            }
        }
    }

    public class Documents : IEnumerable
    {
        private readonly Application app;
        internal Documents(Application app) { this.app = app; }
        public int Count => app.documents.Count;

        public Document Item(object Index)
        {
            if (Index is string name)
                return app.documents.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(d.FullName, name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.");
            return app.documents[Convert.ToInt32(Index) - 1];
        }

        public Document Item(ref object Index) => Item(Index);

        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null,
            object OpenAndRepair = null, object DocumentDirection = null, object NoEncodingDialog = null, object XMLTransform = null)
        {
            return app.Open(Convert.ToString(FileName));
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform) =>
            Open(FileName, ConfirmConversions, ReadOnly, AddToRecentFiles, PasswordDocument, PasswordTemplate, Revert,
                WritePasswordDocument, WritePasswordTemplate, Format, Encoding, Visible, OpenAndRepair, DocumentDirection,
                NoEncodingDialog, XMLTransform);

        public Document Add(object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null) => app.Add();

        public IEnumerator GetEnumerator() => app.documents.ToList().GetEnumerator();
    }

    public class Windows : IEnumerable
    {
        private readonly List<Window> items;
        internal Windows(List<Window> items) { this.items = items; }
        public int Count => items.Count;
        public Window Item(object Index) => items[Convert.ToInt32(Index) - 1];
        public Window Item(ref object Index) => Item(Index);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Window
    {
        private readonly Document doc;
        private int hwnd;
        internal Window(Document doc) { this.doc = doc; }

        public Document Document => doc;
        public Selection Selection => doc.Selection;
        /// <summary>The document's name, as Word shows it in the title "&lt;name&gt; - Word".</summary>
        public string Caption => doc.Name;
        public int Hwnd => hwnd;
        public bool EnvelopeVisible { get; set; }
        public bool DisplayRulers { get; set; }
        public int UsableWidth { get; private set; }
        public int UsableHeight { get; private set; }

        public void Activate() => doc.Application.Activate(doc);

        /// <summary>WordHost: the window now shows in the form with this handle.</summary>
        public void HostAttach(int handle) => hwnd = handle;

        /// <summary>WordHost: the size of the document view (Word's usable area), in pixels.</summary>
        public void HostResize(int width, int height)
        {
            UsableWidth = width;
            UsableHeight = height;
        }

        /// <summary>Raised when the document's name (hence the title) changes.</summary>
        public event Action HostCaptionChanged;
        internal void OnCaptionChanged() => HostCaptionChanged?.Invoke();
    }

    /// <summary>The document's selection: a range that the window shows and that Find moves along.</summary>
    public class Selection : Range
    {
        internal Selection(Story story) : base(story, 0, 0) { }

        /// <summary>Raised when the selection moves (the host shows it).</summary>
        public event Action HostSelectionChanged;

        internal override void OnMoved() => HostSelectionChanged?.Invoke();

        internal void SetSpanFrom(Range r)
        {
            if (r.Story != Story) return;
            SetSpan(r.Start, r.End);
        }

        public Range Range => new Range(Story, Start, End);

        public int HomeKey(object Unit = null, object Extend = null)
        {
            var unit = (WdUnits)Int(Unit, (int)WdUnits.wdLine);
            int target = unit == WdUnits.wdStory ? 0 : Story.ParagraphStart(Start);
            int moved = Start - target;
            if (Int(Extend, 0) != 0) SetSpan(target, End); else SetSpan(target, target);
            return moved;
        }

    }
}
