namespace IxvoTro
{
    // names, trace texts and messages of the add-in module
    internal static class ResourceHelper
    {
        // folder under the local application data that holds the module's shared files
        internal const string PerfectItCommon = "PerfectIt_Common";
        // the trace log: tracing is on only while this file exists
        internal const string logName = "AddinTrace.log";
        // holds the name of the document PerfectIt was last started on
        internal const string TaskPaneObjects = "TaskPaneDocument.txt";
        // log of start-up failures, kept across sessions
        internal const string PermanentLogFile = "StartupErrors.log";
        // class name of Word's main window
        internal const string WordWindowClassNameOne = "OpusApp";

        // trace texts
        internal const string AddinModule = "AddinModule";
        internal const string AddinModuleInitialized = "Add-in module initialised";
        internal const string PrepareResources = "Preparing ribbon images";
        internal const string Initialize = "Add-in initialise";
        internal const string CompleteStartup = "Add-in start-up complete";
        internal const string HostApplicationInitialized = "Host application initialised";
        internal const string CallPerfectIt = "Start PerfectIt called";
        internal const string CallPerfectItAfterWork = "Opening the task pane";
        internal const string CalPerfecrtItAfterWorkCompleted = "Task pane opened";
        internal const string StartupCritical = "Start-up";

        // messages
        internal const string CompatibilityError = "Compatibility error";
        internal const string Office2016 = "This version of PerfectIt supports Word 2007 to Word 2016. Please contact support for a version that works with your version of Word.";
        internal const string DefaultCompatibilityMessage = "PerfectIt could not start. Please close Word and try again; if the problem continues, please contact support.";
        internal const string ActivateToolbarInWord = "Please open a document before starting PerfectIt.";
        internal const string DefaultMessage = "Please click Start PerfectIt to open the task pane first.";
    }
}
