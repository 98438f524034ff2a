using System;
using System.Diagnostics;

namespace ObroVik.Extensions
{
    // The error handler of the framework: every component reports its exceptions through ExceptionManager.ProcessError;
    // the manager that created the instance (ADXXWdExceptionManager for Word) decides what happens to them.
    internal class ExceptionManager : IDisposable
    {
        private static ExceptionManager instance = null;
        internal static ExceptionManager Instance
        {
            get { return instance; }
            set { instance = value; }
        }

        internal ExceptionManager()
        {
        }

        internal static void ProcessError(Exception e, object sender, string whereHappened)
        {
            if (instance != null)
                instance.InternalProcessError(e, sender, whereHappened);
            else
                OBDELIXExceptionManager.DoError(e, sender, whereHappened);
        }

        internal virtual void InternalProcessError(Exception e, object sender, string whereHappened)
        {
            OBDELIXExceptionManager.DoError(e, sender, whereHappened);
        }

        public virtual void Dispose()
        {
            if (instance == this) instance = null;
        }
    }

    // The last stop of an error nobody handled: it is written to the log and to the trace listeners.
    internal class OBDELIXExceptionManager
    {
        internal static void DoError(Exception e, object sender, string whereHappened)
        {
            string source = sender != null ? sender.GetType().Name : string.Empty;
            Log.AddException(whereHappened + ": " + e.Message, e.StackTrace);
            Trace.TraceError("{0} ({1}): {2}", whereHappened, source, e);
        }
    }
}
