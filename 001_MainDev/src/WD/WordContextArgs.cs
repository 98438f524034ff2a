/*
 * Captures the Word context a task pane would attach to: the native host window handle, the active
 * document and window wrappers, an optional protected window, and the resulting document type.
 * Every constructor stores the manager and its application wrapper, then calls
 * InitializeActiveContext. That method either takes a given handle or derives one from the active
 * window, and classifies the document only when a handle was found. IsValidForTaskPaneCreating
 * reports whether that lookup succeeded. Dispose releases the document wrapper and drops the
 * handle and application reference.
 */
using System;
using System.Windows.Forms;
using ObroVik.Extensions;


namespace ObroVik.WD
{
    internal class WordContextArgs : IDisposable
    {
        private OBDELIXWordTaskPanesManager formsManager;
        private WordApplicationWrapper wordApplication;

        private IntPtr hostHandle = IntPtr.Zero;
        private DocumentWrapper document = null;
        private WindowWrapper window = null;
        private ProtectedWindowWrapper protectedWindow = null;

        private WordDocumentType documentType = WordDocumentType.Unknown;

        private ContextCause contextCause = ContextCause.Unknown;

        /// <summary>
        /// Passing IntPtr.Zero makes InitializeActiveContext search for the host window itself.
        /// </summary>
        internal WordContextArgs(OBDELIXWordTaskPanesManager FormsManager)
        {
            Log.AddMessage("WordContextArgs");
            formsManager = FormsManager;
            wordApplication = FormsManager.WordApplication;
            InitializeActiveContext(IntPtr.Zero);
        }

        /// <summary>
        /// protectedWindow is set before InitializeActiveContext runs, because both the handle
        /// lookup and the document type read it.
        /// </summary>
        internal WordContextArgs(OBDELIXWordTaskPanesManager FormsManager, ProtectedWindowWrapper ProtectedWindow)
        {
            Log.AddMessage("WordContextArgs (ProtectedWindow)");
            formsManager = FormsManager;
            wordApplication = FormsManager.WordApplication;
            protectedWindow = ProtectedWindow;
            InitializeActiveContext(IntPtr.Zero);
        }

        /// <summary>
        /// A non-zero handle is used as is, without reading the document or window. window then
        /// stays null, and the type depends only on the command bar check.
        /// </summary>
        internal WordContextArgs(OBDELIXWordTaskPanesManager FormsManager, IntPtr HostHandle)
        {
            Log.AddMessage("WordContextArgs 2");
            formsManager = FormsManager;
            wordApplication = FormsManager.WordApplication;
            InitializeActiveContext(HostHandle);
        }

        public void Dispose()
        {
            hostHandle = IntPtr.Zero;
            
            if (document != null)
            {
                document.Dispose();
                document = null;
            }
            
            wordApplication = null;
        }
        
        public IntPtr HostHandle { get { return hostHandle; } }

        public WordDocumentType DocumentType { get { return documentType; } }

        public bool IsValidForTaskPaneCreating { get { return HostHandle != IntPtr.Zero; } }

        public ContextCause ContextCause { get { return contextCause; } set { contextCause = value; } }
    
        /// <summary>
        /// Takes the active window with Word's window class only if it belongs to this process;
        /// otherwise hostHandle is left unchanged. The log prints the handle in hex, 0 when nothing
        /// was taken.
        /// </summary>
        private void SetHostHandleFromActiveWindow()
        {
            IntPtr wnd = (IntPtr)WindowsAPI.GetActiveWindow(Globals.WordWindowClassName);
            if (WindowsAPI.HandleFromCurrentProcess(wnd)) 
            {
                hostHandle = wnd;
            }
            Log.AddMessage(string.Format("SetHostHandleFromActiveWindow 1: {0:X}", (int)(IntPtr)hostHandle));
        }

        /// <summary>
        /// Utils.FindMainWindowInProcess looks under the desktop for a window with this caption and
        /// Word's class; a zero result leaves the previous handle in place.
        /// </summary>
        private void SetHostHandleFromMainWindow(string WindowName)
        {
            Log.AddMessage("SetHostHandleFromMainWindow: " + WindowName);
            IntPtr wnd = Utils.FindMainWindowInProcess(
                WindowsAPI.GetDesktopWindow(), WindowName, Globals.WordWindowClassName, false);
            if (wnd != IntPtr.Zero) hostHandle = wnd;
        }

        private void SetHostHandle(IntPtr HostHandle)
        {
            hostHandle = HostHandle;
        }

        private void InitializeActiveContext(IntPtr HostHandle)
        {
            if (HostHandle == IntPtr.Zero)
            {
                SetHostHandleFromActiveWindow();
                // Failures while reading documents or windows are logged and swallowed, so the
                // context can end up with a handle but no document or window.
                try
                {
                    if (wordApplication.DocumensCount > 0)
                    {
                        document = wordApplication.GetActiveDocument();
                    }
                    else Log.AddWarning("wordApplication.DocumensCount = 0");

                    if (wordApplication.WindowsCount > 0)
                    {
                        window = wordApplication.GetActiveWindow();
                    }
                    else Log.AddWarning("wordApplication.WindowsCount = 0");
                }
                catch (Exception e)
                {
                    Log.AddWarning("InitializeActiveContext" + e.Message);
                }

                // The caption fallback runs only when the active-window lookup found nothing and a
                // window wrapper exists.
                if (hostHandle == IntPtr.Zero)
                {
                    if (window != null) SetHostHandleFromMainWindow(window.Caption);
                }

                // A protected window is looked up by its caption even when a handle was already
                // found, and a successful match replaces that handle.
                if (protectedWindow != null)
                {
                    Log.AddMessage("ProtectedWindow: " + protectedWindow.Caption);
                    SetHostHandleFromMainWindow(protectedWindow.Caption);
                }
            }
            else
            {
                SetHostHandle(HostHandle);
            }

            if (hostHandle != IntPtr.Zero)
            {
                SetActiveContextDocumentType();
            }
        }
        
        /// <summary>
        /// Chooses ProtectedWindow whenever a protected window was given. Otherwise EnvelopeVisible
        /// gives a first guess, and the visibility of the envelope command bar window decides. A
        /// missing or hidden command bar forces Standard even if the envelope is visible. A visible
        /// one keeps the first guess, or sets WordEmailDocument when there was no window and the
        /// type is still Unknown.
        /// </summary>
        private void SetActiveContextDocumentType()
        {
            if (protectedWindow != null)
            {
                documentType = WordDocumentType.ProtectedWindow;
            }
            else
            {
                if (window != null)
                {
                    if (window.EnvelopeVisible)
                    {
                        documentType = WordDocumentType.WordEmailDocument;
                    }
                    else
                    {  
                        documentType = WordDocumentType.Standard;
                    }
                }

                // The Word version goes in as its enum number, for example 16 for v2016, to find
                // the command bar belonging to this host window.
                IntPtr cBarHandle = Utils.GetAppWindowHandle((int)formsManager.WordVersion, 
                    ObdelixItemType.OlEnvelopeCommandBarForWordInspectorPreviwControl, HostHandle);

                bool notWordEmailDocument = cBarHandle == IntPtr.Zero || (cBarHandle != IntPtr.Zero && !WindowsAPI.IsWindowVisible(cBarHandle));
                if (notWordEmailDocument)
                {
                    documentType = WordDocumentType.Standard;
                }
                else
                {
                    if (documentType == WordDocumentType.Unknown)
                    {
                        documentType = WordDocumentType.WordEmailDocument;
                    }
                }
            }
        }
    }
}
