using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace ObroVik.Tests
{
    // A Word-like window as the Word stand-in builds it: OpusApp > _WwF > _WwB > _WwG.
    public class WordWindow : Form
    {
        public readonly Control DocumentFrame;
        public readonly Control DocumentView;

        public WordWindow(string documentName)
        {
            Name = "OpusApp";
            Text = documentName + " - Word";
            StartPosition = FormStartPosition.Manual;
            Bounds = new System.Drawing.Rectangle(0, 0, 900, 600);
            DocumentFrame = new Panel { Name = "_WwF", Dock = DockStyle.Fill };
            Control box = new Panel { Name = "_WwB", Dock = DockStyle.Fill };
            DocumentView = new Panel { Name = "_WwG", Dock = DockStyle.Fill };
            box.Controls.Add(DocumentView);
            DocumentFrame.Controls.Add(box);
            Controls.Add(DocumentFrame);
        }
    }

    // The Word objects the framework reaches late-bound, and Word's application events as a connection point.
    public class WordApplication : IConnectionPointContainer, IConnectionPoint
    {
        private static readonly Guid ApplicationEvents4 = new Guid("00020A01-0000-0000-C000-000000000046");
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int lastCookie;

        public WordApplication(string documentName, string caption)
        {
            ActiveDocument = new WordDocument { Name = documentName };
            ActiveWindow = new WordWindowObject { Caption = caption };
            Documents = new WordCollection { Count = 1 };
            Windows = new WordCollection { Count = 1 };
        }

        public string Version { get { return "16.0"; } }
        public bool ShowWindowsInTaskbar { get { return true; } }
        public WordDocument ActiveDocument { get; private set; }
        public WordWindowObject ActiveWindow { get; private set; }
        public WordCollection Documents { get; private set; }
        public WordCollection Windows { get; private set; }

        public int AdvisedSinks { get { return sinks.Count; } }

        // raises an event of ApplicationEvents4 on the advised sinks
        public void Raise(string eventName, params object[] args)
        {
            foreach (object sink in sinks.Values.ToList())
            {
                Type events = sink.GetType().GetInterfaces().First(i => i.GUID == ApplicationEvents4);
                events.GetMethod(eventName).Invoke(sink, args);
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == ApplicationEvents4 ? this : null;
        }

        public void GetConnectionInterface(out Guid pIID) { pIID = ApplicationEvents4; }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie) { sinks.Remove(dwCookie); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
    }

    public class WordDocument
    {
        public string Name { get; set; }
    }

    public class WordWindowObject
    {
        public string Caption { get; set; }
        public bool EnvelopeVisible { get { return false; } }
    }

    public class WordCollection
    {
        public int Count { get; set; }
    }
}
