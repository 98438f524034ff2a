/*
 * Routes exceptions caught in the Word extension to the forms manager. Each error is logged with
 * its stack trace inside an indented log scope, then passed to DoProcessError, or reported as a
 * warning when no manager is attached.
 */
using System;

using ObroVik.Extensions;

namespace ObroVik.WD
{
    internal class ADXXWdExceptionManager : ExceptionManager
    {
        private OBDELIXWordTaskPanesManager _formsManager = null;

        internal ADXXWdExceptionManager(OBDELIXWordTaskPanesManager formsManager) : base()
        {
            Log.AddMessage("ADXXWdExceptionManager");
            _formsManager = formsManager;
        }
      
        internal override void InternalProcessError(Exception e, object sender, string whereHappened)
        {
            using (LogIndent indent = new LogIndent("ADXXWdExceptionManager.InternalProcessError"))
            {
                Log.AddException(whereHappened + ": " + e.Message, e.StackTrace);
                if (_formsManager != null)
                {
                    _formsManager.DoProcessError(e, sender, whereHappened);
                }
                else
                {
                    Log.AddWarning("ADXXWdExceptionManager: _formsManager == null");
                }
            }
        }

        public override void Dispose()
        {
            // Clears the shared ExceptionManager.Instance only if it still points to this object,
            // so a newer instance is left in place.
            if (Instance == this) ExceptionManager.Instance = null;
            else Log.AddWarning("ExceptionManager.Instance != this");

            _formsManager = null;
        }
    }
}
