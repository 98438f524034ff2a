/*
 * Keeps an in-memory diagnostic log and wraps named window messages used to talk between windows.
 * Log is a static facade whose calls all forward to one shared InfoLog. InfoLog holds system info,
 * exception blocks and timestamped messages, and can format, show or save them. LogIndent and
 * LogEvent bracket a block of log lines in a using statement, raising the indent on entry and
 * lowering it on Dispose. WinAPIMessage gets or holds a message id, records each registration into
 * the log's system info, and sends or posts that id; CustomWindowMessage pairs one with a
 * callback.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;	// Marshalling
using Microsoft.Win32;

namespace ObroVik.Extensions
{
  /// <summary>
  /// Helper class (internal use)
  /// </summary>
  internal class WatchEngineMessages
  {
    public WatchEngineMessages()
    {
    }
    /// <summary>
    /// Each field gets its id when this class's static fields are initialized, and each
    /// registration adds a "Registered message name=id" line to the log's system info.
    /// </summary>
    public static WinAPIMessage msgTest = new WinAPIMessage("WM_OBDELIX_TEST");
    public static WinAPIMessage msgDeleteEmulateWindow = new WinAPIMessage("WM_ADXDELETEEMULATEWINDOW");
    public static WinAPIMessage msgWindowEngineHide = new WinAPIMessage("WM_OBDELIX_WINDOW_ENGINE_HIDE");
    public static WinAPIMessage msgWordEditorHide = new WinAPIMessage("WM_OBDELIX_WORDEDITOR_HIDE");
    public static WinAPIMessage msgRemoveControlledResizeWindow = new WinAPIMessage("WM_REMOVECONTROLLEDRESIZEWINDOW");
    public static WinAPIMessage msgShowChildWindowMessage = new WinAPIMessage("WM_NET_ShowChildWindowMessage");
    public static WinAPIMessage msgNeedRefreshFoldersMessage = new WinAPIMessage("WM_OBDELIX_NeedRefreshFoldersMessage");
    public static WinAPIMessage msgCloseServiceFormForNotWordInspector = new WinAPIMessage("WM_OBDELIX_CLOSE_SERVICE_FORM_FOR_NOT_WORD_INSPECTOR");
    public static WinAPIMessage msgCloseSuperGridServiceForm = new WinAPIMessage("WM_OBDELIX_CLOSE_SUPERGRID_SERVICE_FORM");
    public static WinAPIMessage msgCloseReadingPaneServiceForm = new WinAPIMessage("WM_OBDELIX_CLOSE_READINGPANE_SERVICE_FORM");
    public static WinAPIMessage msgInformToShowDockLayout = new WinAPIMessage("WM_INFORMTOSHOWDOCKLAYOUT");
    public static WinAPIMessage msgAddSearchEngine = new WinAPIMessage("WM_OBDELIX_ADDSEARCHENGINE");
    public static WinAPIMessage msgNavigationPaneShow = new WinAPIMessage("WM_OBDELIX_NAVIGATION_PANE_SHOW");
    public static WinAPIMessage msgNavigationPaneHide = new WinAPIMessage("WM_OBDELIX_NAVIGATION_PANE_HIDE");
    public static WinAPIMessage msgNavigationPaneMinimize = new WinAPIMessage("WM_OBDELIX_NAVIGATION_PANE_MINIMIZE");
    public static WinAPIMessage msgFolderListShow = new WinAPIMessage("WM_OBDELIX_FOLDER_LIST_SHOW");
    public static WinAPIMessage msgFolderListHide = new WinAPIMessage("WM_OBDELIX_FOLDER_LIST_HIDE");
    public static WinAPIMessage msgTodoBarShow = new WinAPIMessage("WM_OBDELIX_TODO_BAR_SHOW");
    public static WinAPIMessage msgTodoBarHide = new WinAPIMessage("WM_OBDELIX_TODO_BAR_HIDE");
    public static WinAPIMessage msgTodoBarMinimize = new WinAPIMessage("WM_OBDELIX_TODO_BAR_MINIMIZE");
    public static WinAPIMessage msgReadingPaneMove = new WinAPIMessage("WM_NET_MoveReadingPaneWindowMessage");
    public static WinAPIMessage msgGetActualInspectorCount = new WinAPIMessage("WM_OBDELIX_GET_ACTUAL_INSPECTORS_COUNT");
    public static WinAPIMessage msgUpdateLatestKnownInspectorCount = new WinAPIMessage("WM_OBDELIX_UPDATE_LATEST_KNOWN_INSPECTORS_COUNT");
    public static WinAPIMessage msgFindOutsideInspector = new WinAPIMessage("WM_OBDELIX_FIND_OUTSIDE_INSPECTOR");
    public static WinAPIMessage msgWordPreviewOn = new WinAPIMessage("WM_OBDELIX_WORDINSPPREVIEW_ON");
    public static WinAPIMessage msgWordPreviewOff = new WinAPIMessage("WM_OBDELIX_WORDINSPPREVIEW_OFF");
    public static WinAPIMessage msgOutlookBarShow = new WinAPIMessage("WM_OBDELIX_OUTLOOK_BAR_SHOW");
    public static WinAPIMessage msgOutlookBarHide = new WinAPIMessage("WM_OBDELIX_OUTLOOK_BAR_HIDE");
    public static WinAPIMessage msgBackStageShow = new WinAPIMessage("WM_OBDELIX_BACKSTAGE_SHOW");
  }

  /// <summary>
  /// Helper class (internal use)
  /// </summary>
  internal class SubclassMessages
  {
    public SubclassMessages()
    {
    }
    /// <summary>
    /// Like the fields above, these ids come from registration by name, so any window that
    /// registers the same name gets the same id to compare against.
    /// </summary>
    public static WinAPIMessage msgObdelixDestroyEmbededWindow = new WinAPIMessage("WM_OBDELIX_DESTROY_EMBEDED_WINDOW");
    public static WinAPIMessage msgReadingPaneHideFromSbcls = new WinAPIMessage("WM_OBDELIX_READING_PANE_HIDE_FROM_SBCLS");
    public static WinAPIMessage msgReadingPaneShow = new WinAPIMessage("WM_OBDELIX_READING_PANE_SHOW");
    public static WinAPIMessage msgReadingPaneHide = new WinAPIMessage("WM_OBDELIX_READING_PANE_HIDE");
    public static WinAPIMessage msgReadingPaneMinimize = new WinAPIMessage("WM_OBDELIX_READING_PANE_MINIMIZE");
    public static WinAPIMessage msgDelProc = new WinAPIMessage("WM_ADXDELPROC");
    public static WinAPIMessage msgSetOldProc = new WinAPIMessage("WM_ADXSETOLDPROC");
    public static WinAPIMessage msgSetNewProc = new WinAPIMessage("WM_ADXSETNEWPROC");
    public static WinAPIMessage msgGetContainerForm = new WinAPIMessage("WM_ADXGETCONTAINERFORM");
    public static WinAPIMessage msgAddForm = new WinAPIMessage("WM_ADXADDFORM");
    public static WinAPIMessage msgDeleteForm = new WinAPIMessage("WM_ADXDELETEFORM");
    public static WinAPIMessage msgSetContainer = new WinAPIMessage("WM_ADXSETCONTAINER");
    public static WinAPIMessage msgGetAppWindowPos = new WinAPIMessage("WM_ADXGETAPPWINDOWPOS");
    public static WinAPIMessage msgGetRegionParam = new WinAPIMessage("WM_ADXGETREGIONPARAM");
    public static WinAPIMessage msgGetRegionSize = new WinAPIMessage("WM_ADXGETREGIONSIZE");
    public static WinAPIMessage msgSetRegionParam = new WinAPIMessage("WM_ADXSETREGIONPARAM");
    public static WinAPIMessage msgUpdateFormParam = new WinAPIMessage("WM_ADXUPDATEFORMPARAM");
    public static WinAPIMessage msgSetMainPos = new WinAPIMessage("WM_ADXSETMAINPOS");
    public static WinAPIMessage msgCloseAppWindow = new WinAPIMessage("WM_ADXCLOSEAPPWINDOW");
    public static WinAPIMessage msgSetLatestProc = new WinAPIMessage("WM_ADXSETLATESTPROC");
    public static WinAPIMessage msgExists = new WinAPIMessage("WM_ADXEXIST");
    public static WinAPIMessage msgExistsLayout = new WinAPIMessage("WM_ADXEXISTLAYOUT");
    public static WinAPIMessage msgExistServiceForm = new WinAPIMessage("WM_ADXEXISTSERVICEFORM");
    public static WinAPIMessage msgWMIGetControl = new WinAPIMessage("WM_ADXWMIGETCONTROL");
    public static WinAPIMessage msgWMIPosChange = new WinAPIMessage("WM_ADXWMIPOSCHANGE");
    public static WinAPIMessage msgWMISetPos = new WinAPIMessage("WM_ADXWMISETPOS");
    public static WinAPIMessage msgObdelixCommand = new WinAPIMessage("WM_ADXCOMMAND");
    public static WinAPIMessage msgObdelixManagerCommand = new WinAPIMessage("WM_ADXMANAGERCOMMAND");
    public static WinAPIMessage msgObdelixMouseLeave = new WinAPIMessage("WM_ADXMOUSELEAVE");
    public static WinAPIMessage msgMSOBroadcastChange = new WinAPIMessage("WM_MSO_BROADCASTCHANGE");
    public static WinAPIMessage msgSetActivate = new WinAPIMessage("WM_ADXSETACTIVATE");
    public static WinAPIMessage msgGetTypeSublass = new WinAPIMessage("WM_ADXGETTYPESUBCLASS");
    public static WinAPIMessage msgObdelixCloseButtonClick = new WinAPIMessage("WM_ADXCLOSEBUTTONCLICK");
    public static WinAPIMessage msgHideAllRegionForms = new WinAPIMessage("WM_ADXHIDEALLREGIONFORMS");
    public static WinAPIMessage msgGetPicture = new WinAPIMessage("WM_ADXGETPICTURE");
    public static WinAPIMessage msgSupportMinimize = new WinAPIMessage("WM_ADXSUPPORTMINIMIZE");
    public static WinAPIMessage msgContainerShowFloating = new WinAPIMessage("WM_ADXCONTAINERSHOWFLOATING");
    public static WinAPIMessage msgContainerHideFloating = new WinAPIMessage("WM_ADXCONTAINERHIDEFLOATING");
    public static WinAPIMessage msgShowFloating = new WinAPIMessage("WM_ADXSHOWFLOATING");
    public static WinAPIMessage msgHideFloating = new WinAPIMessage("WM_ADXHIDEFLOATING");
    public static WinAPIMessage msgSetFloatingPos = new WinAPIMessage("WM_ADXSETFLOATINGPOS");
    public static WinAPIMessage msgGetDragLaoyoutParams = new WinAPIMessage("WM_ADXGETDRAGLAYOUTPARAMS");
    public static WinAPIMessage msgSetDragForm = new WinAPIMessage("WM_ADXSETDRAGFORM");
    public static WinAPIMessage msgSetDragItems = new WinAPIMessage("WM_ADXSETDRAGITEMS");
    public static WinAPIMessage msgGetFormDefaultSize = new WinAPIMessage("WM_ADXGETFORMDEFAULTSIZE");
    public static WinAPIMessage msgDragOverMinimized = new WinAPIMessage("WM_ADXDRAGOVERMINIMIZED");
    public static WinAPIMessage msgRedesignSupport = new WinAPIMessage("WM_ADXREDESIGNSUPPORT");
    public static WinAPIMessage msgUpdateClipRegion = new WinAPIMessage("WM_ADXUPDATECLIPREGION");
    public static WinAPIMessage msgCTPVisibleChanged = new WinAPIMessage("WM_ADXCTP_VISIBLECHANGED");
    public static WinAPIMessage msgMayBeWordViewWasChanged = new WinAPIMessage("WM_ADXMAYBEWORDVIEWWASCHANGED");
    public static WinAPIMessage msgStartTransaction = new WinAPIMessage("WM_ADXSTARTTRANSACTION");
    public static WinAPIMessage msgEndTransaction = new WinAPIMessage("WM_ADXENDTRANSACTION");
    /// <summary>
    /// This and the next field use the two-argument constructor, so the given number is used as the
    /// id as is, with no registration and no system-info line.
    /// </summary>
    public static WinAPIMessage msgNegotiateWindowPane = new WinAPIMessage("WM_NEGOTIATE_WINDOW_PANE", 33790);
    public static WinAPIMessage msgRemovingWndProc = new WinAPIMessage("WM_REMOVING_WNDPROC", 33789);
    public static WinAPIMessage msgSwapController = new WinAPIMessage("WM_ADXSWAPCONTROLLER");
    public static WinAPIMessage msgContainerRefresh = new WinAPIMessage("WM_ADXCONTAINERREFRESH");
    public static WinAPIMessage msgGetCaption = new WinAPIMessage("WM_ADXGETCAPTION");   
    public static WinAPIMessage msgGetCaptionEx = new WinAPIMessage("WM_ADXGETCAPTION_EX");    
    public static WinAPIMessage msgHostVisibleChanging = new WinAPIMessage("WM_ADXHOSTVISIBLE");    
  }

  /// <summary>
  /// Class implementing access to methods of the IInfoLog interface (internal use)
  /// </summary>
  internal class Log
  {
    public static string AddinName = string.Empty;

    /// <summary>
    /// Forwards to InfoLog.AddException, which writes to Trace, stores a full exception block and
    /// adds four prefixed lines to the message log.
    /// </summary>
    public static void AddException(string mes, string detailedInfo)
    {
      _infoLog.AddException(mes, detailedInfo);
    }
    /// <summary>
    /// Enumerates the host's COMAddIns collection through late-bound reflection and writes one
    /// system-info line per add-in; a null argument does nothing. Any exception while reading is
    /// caught and logged as a warning instead of propagating.
    /// </summary>
    public static void AddAddinsInfo(object outlookApplication)
    {
      if (outlookApplication != null)
      {
        Log.AddMessage("CheckAddins");
        Log.AddIndent();
        try
        {
          object comAddIns = null;
          // InvokeMember with BindingFlags.GetProperty reads the COM property by name at run time,
          // so no compile-time reference to the host's type library is needed.
          comAddIns = outlookApplication.GetType().InvokeMember("COMAddIns", BindingFlags.GetProperty, null, outlookApplication, new object[] { });
          try
          {
            // The return exits through the finally below; comAddIns is null here, so nothing is
            // released.
            if (comAddIns == null)
            {
              Log.AddWarning("COM AddIns have not been determined.");
              return;
            }
            //
            object CountItems = comAddIns.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, comAddIns, new object[] { });
            // The collection is indexed from 1 to Count inclusive, so Item is called with 1, 2, …
            // Count.
            for (int i = 1; i <= Convert.ToInt32(CountItems); i++)
            {
              object item = null;
              item = comAddIns.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, comAddIns, new object[] { i });
              try
              {
                // Each property comes back as object and is converted; Convert.ToString turns a
                // null property into an empty string.
                bool connect = Convert.ToBoolean(item.GetType().InvokeMember("Connect", BindingFlags.GetProperty, null, item, new object[] { }));
                string progID = Convert.ToString(item.GetType().InvokeMember("ProgID", BindingFlags.GetProperty, null, item, new object[] { }));
                string desctiption = Convert.ToString(item.GetType().InvokeMember("Description", BindingFlags.GetProperty, null, item, new object[] { }));
                // Argument {5} leads the line so connected add-ins stand out, e.g. item 2 of 5,
                // connected, gives "* Add-in 2:5, ProgID: …, Connect: True, …".
                Log.AddSystemInfo(string.Format("{5} Add-in {0}:{1}, ProgID: {2}, Connect: {3}, Description: {4}",
                  i, CountItems, progID, connect, desctiption, (connect) ? "* " : " "));
              }
              finally
              {
                // Each item's runtime callable wrapper is released as soon as its line is written,
                // even if reading a property threw.
                if (item != null)
                  Marshal.ReleaseComObject(item);
              }
            }
          }
          finally
          {
            // The collection is released after the loop on both normal and failing paths.
            if (comAddIns != null)
            {
              Marshal.ReleaseComObject(comAddIns);
            }
          }
        }
        catch (Exception ex)
        {
          Log.AddWarning(ex.Message);
        }
        Log.RemoveIndent();
      }
    }
    /// <summary>
    /// Duplicates are dropped by InfoLog, so repeating the same info string stores it once.
    /// </summary>
    public static void AddSystemInfo(string info)
    {
      _infoLog.AddSystemInfo(info);
    }
    public static void AddMessage(string mes)
    {
      _infoLog.AddMessage(mes);
    }
    public static void AddWarning(string mes)
    {
      _infoLog.AddWarning(mes);
    }
    /// <summary>
    /// Indent is a shared counter, not per thread: every later message from any thread gets the
    /// extra prefix until RemoveIndent.
    /// </summary>
    public static void AddIndent()
    {
      _infoLog.AddIndent();
    }
    public static void RemoveIndent()
    {
      _infoLog.RemoveIndent();
    }
    /// <summary>
    /// Sets how many newest messages are kept; lowering it trims stored messages at once, and 0 or
    /// less clears them and stops new ones from being stored.
    /// </summary>
    public static void SetCountLastMessages(int count)
    {
      _infoLog.SetCountLastMessages(count);
    }
    /// <summary>
    /// Returns the system info, exceptions and messages as one formatted text.
    /// </summary>
    public static string GetMessages()
    {
      return _infoLog.GetMessages();
    }
    /// <summary>
    /// Blocks the calling thread until the user closes the modal window.
    /// </summary>
    public static void ShowMessages(string caption)
    {
      _infoLog.ShowMessages(caption);
    }
    public static void ClearMessages()
    {
      _infoLog.ClearMessages();
    }
    /// <summary>
    /// Overwrites the target file with the full GetMessages text, creating its folder first.
    /// </summary>
    public static void Save(string fileName)
    {
      _infoLog.Save(fileName);
    }
    /// <summary>
    /// When true, every stored message rewrites the default log file, so a failing save surfaces as
    /// an exception from AddMessage and its siblings.
    /// </summary>
    public static bool SaveLogToFilebyDefaultAfterAddingEachMessage
    {
      get { return _infoLog.SaveLogToFileByDefaultAfterAddingEachMessage; }
      set { _infoLog.SaveLogToFileByDefaultAfterAddingEachMessage = value; }
    }
    public static bool SaveLogToFilebyDefaultWhenManagerIsDisposed
    {
      get { return _infoLog.SaveLogToFileByDefaultWhenManagerIsDisposed; }
      set { _infoLog.SaveLogToFileByDefaultWhenManagerIsDisposed = value; }
    }
    public static string LogFileByDefault
    {
      get { return _infoLog.LogFileByDefault; }
      set { _infoLog.LogFileByDefault = value; }
    }

    /// <summary>
    /// The single backing log shared by every static member, keeping the newest 10000 messages.
    /// </summary>
    private static IInfoLog _infoLog = new InfoLog(10000);
    public Log() { }
  }

  /// <summary>
  /// Class implementing the indent into the log (internal use)
  /// </summary>
  internal class LogIndent : IDisposable
  {
    /// <summary>
    /// Kept for Dispose, which writes the closing marker only if this is non-empty and
    /// _addBeginEndSuffix is set.
    /// </summary>
    private string _message = string.Empty;
    private bool _addBeginEndSuffix = false;

    /// <summary>
    /// Meant for a using block: DoBefore runs first, then the indent is raised; Dispose lowers it
    /// again.
    /// </summary>
    public LogIndent()
    {
      DoBefore();
      Log.AddIndent();
    }
    /// <summary>
    /// message must not be null, since its Length is read. A non-empty message is logged at the
    /// outer level before the indent, with no closing marker on Dispose.
    /// </summary>
    public LogIndent(string message)
    {
      DoBefore();

      _message = message;
      if (message.Length > 0)
      {
        Log.AddMessage(message);
      }
      Log.AddIndent();
    }
    /// <summary>
    /// With addBeginEndSuffix true and a non-empty message, logs "{+message" on entry and
    /// "{-message" on Dispose, both at the outer indent level.
    /// </summary>
    public LogIndent(string message, bool addBeginEndSuffix)
    {
      DoBefore();

      _message = message;
      _addBeginEndSuffix = addBeginEndSuffix;

      if (_message.Length > 0 && _addBeginEndSuffix)
      {
        Log.AddMessage("{+" + _message);
      }
      Log.AddIndent();
    }
    /// <summary>
    /// RemoveIndent comes before the closing marker so "{-message" lines up with "{+message";
    /// DoAfter runs last so a subclass's trailing line follows the marker.
    /// </summary>
    public virtual void Dispose()
    {
      Log.RemoveIndent();

      if (_message.Length > 0 && _addBeginEndSuffix)
      {
        Log.AddMessage("{-" + _message);
      }

      DoAfter();
    }
    /// <summary>
    /// These are called from the constructors and Dispose, so an override runs before the derived
    /// constructor body.
    /// </summary>
    public virtual void DoBefore() { }
    public virtual void DoAfter() { }
  }

  /// <summary>
  /// Class implementing the write of event information into the log (internal use)
  /// </summary>
  internal class LogEvent : LogIndent
  {
    /// <summary>
    /// Logs "Event " plus the message with begin and end markers; e.g. new LogEvent("Click") yields
    /// an empty entry, "{+Event Click", the indented lines inside the using block, "{-Event Click",
    /// and another empty entry.
    /// </summary>
    public LogEvent(string message)
      : base("Event " + message, true)
    {
    }
    /// <summary>
    /// The empty entries still get the time and thread columns, setting events apart from
    /// neighbouring lines.
    /// </summary>
    public override void DoBefore()
    {
      Log.AddMessage(string.Empty);
    }
    public override void DoAfter()
    {
      Log.AddMessage(string.Empty);
    }
  }


  /// <summary>
  /// Class implementing the getting access to the IInfoLog interface methods (internal use)
  /// </summary>
  internal class InfoLog : IInfoLog, IDisposable
  {
    /// <summary>
    /// Written once into system info by every InfoLog constructor, as its first line.
    /// </summary>
    private static string _additionalVersionIdentifier = "";

    /// <summary>
    /// Upper bound on stored messages; a value of 0 or less stops new messages from being stored.
    /// </summary>
    private int _countLastMessages = 0;
    private int _indentCount = 0;
    /// <summary>
    /// Repeated once per indent level, so an indent count of 2 gives "----" before the message
    /// text.
    /// </summary>
    private string _indent = "--";
    /// <summary>
    /// Prefix for the four lines that AddException puts into the message log, marking them apart
    /// from ordinary entries.
    /// </summary>
    private string _exceptionPrefix = " | ";
    private string _logFileByDefault = @"C:\ADXXOlLog.txt";

    private bool _saveLogToFileByDefaultAfterAddingEachMessage = false;
    private bool _saveLogToFileByDefaultWhenManagerIsDisposed = false;

    /// <summary>
    /// Messages are stored newest first; system info and exceptions are appended in arrival order
    /// and never trimmed.
    /// </summary>
    private System.Collections.Specialized.StringCollection _messages = new System.Collections.Specialized.StringCollection();
    private System.Collections.Specialized.StringCollection _systemInfo = new System.Collections.Specialized.StringCollection();
    private System.Collections.Specialized.StringCollection _exceptions = new System.Collections.Specialized.StringCollection();

    public InfoLog(int countLastMessages)
    {
      _countLastMessages = countLastMessages;
      AddSystemInfo("AdditionalVersionIdentifier: " + _additionalVersionIdentifier);
    }
    /// <summary>
    /// Removes from the end, which holds the oldest entries; e.g. limit 3 with [d, c, b, a] drops
    /// a.
    /// </summary>
    private void PutToRightsCountLastMessages()
    {
      while (_messages.Count > _countLastMessages)
      {
        _messages.RemoveAt(_messages.Count - 1);
      }
    }
    /// <summary>
    /// Builds "time&lt;TAB&gt;thread id&lt;TAB&gt;indent+text" and inserts it at index 0, then
    /// trims to the limit and, if set, saves the whole log to the default file.
    /// </summary>
    private void InternalAddMessage(string mes)
    {
		// Locking _messages makes insert, trim and save one step per message for callers that go
		// through here.
		lock (_messages)
		{
			if (_countLastMessages > 0)
			{
				string indent = string.Empty;
				// Reads the shared indent counter at the moment the message is added.
				for (int i = 1; i <= _indentCount; i++)
				{
					indent += _indent;
				}
				// DateTime.Now.ToString uses the current culture's format; ManagedThreadId tells
				// apart messages from different threads.
				_messages.Insert(0, string.Format("{0}\t{1}\t{2}{3}",
					System.DateTime.Now.ToString(),
					System.Threading.Thread.CurrentThread.ManagedThreadId.ToString(),
					indent, mes));

				PutToRightsCountLastMessages();

				// Save runs inside the lock, so a thread adding a message waits while another
				// rewrites the file.
				if (_saveLogToFileByDefaultAfterAddingEachMessage)
				{
					Save(_logFileByDefault);
				}
			}
		}
    }
    /// <summary>
    /// The full text is written to Trace listeners and kept in _exceptions with its time, separate
    /// from the message list and its limit.
    /// </summary>
    public void AddException(string mes, string detailedInfo)
    {
      Trace.WriteLine(mes + ": " + detailedInfo);
      
      string exceptionTime = DateTime.Now.ToString();
      // Each block ends with a newline, so GetMessages shows a blank line between exceptions.
      _exceptions.Add(mes + Environment.NewLine
        + "Exception time: " + exceptionTime + Environment.NewLine
        + detailedInfo + Environment.NewLine);

          // Because each line is inserted at the front, the log reads top to bottom as " | ", " |
          // message", " | Exception time: …", " | ".
          InternalAddMessage(_exceptionPrefix);
          InternalAddMessage(_exceptionPrefix + "Exception time: " + exceptionTime);
          InternalAddMessage(_exceptionPrefix + mes);
          InternalAddMessage(_exceptionPrefix);
    }
    /// <summary>
    /// The exact-match IndexOf check makes this idempotent, which absorbs repeated registration
    /// lines.
    /// </summary>
    public void AddSystemInfo(string info)
    {
			if (_systemInfo.IndexOf(info) == -1)
			{
				_systemInfo.Add(info);
			}
    }

    internal void AddCurrentMethod()
    {
    }

    public void AddMessage(string mes)
    {
      InternalAddMessage(mes);
    }
    /// <summary>
    /// Warnings are ordinary messages prefixed with "*!* " and count against the same limit.
    /// </summary>
    public void AddWarning(string mes)
    {
      InternalAddMessage(@"*!* " + mes);
    }
    public void AddIndent()
    {
      _indentCount++;
    }
    /// <summary>
    /// Clamped at zero, so an extra RemoveIndent cannot make the counter negative.
    /// </summary>
    public void RemoveIndent()
    {
      _indentCount = Math.Max(_indentCount - 1, 0);
    }
    /// <summary>
    /// Trims at once instead of waiting for the next message.
    /// </summary>
    public void SetCountLastMessages(int count)
    {
      _countLastMessages = count;
      PutToRightsCountLastMessages();
    }
    /// <summary>
    /// Sections come out in a fixed order: System Info, Exceptions, then Log, each with a title and
    /// an underline, and each entry preceded by a newline.
    /// </summary>
    public string GetMessages()
    {
      string result = string.Empty;

      string fullSystemInfo = string.Empty;
      for (int i = 0; i < _systemInfo.Count; i++)
      {
        fullSystemInfo = fullSystemInfo + Environment.NewLine + _systemInfo[i];
      }
      // Strings are concatenated in loops, so the cost grows with the square of the entry count.
      result = result + Environment.NewLine + "System Info:" + Environment.NewLine
        + @"===========" + Environment.NewLine + fullSystemInfo;

      string fullExceptions = string.Empty;
      for (int i = 0; i < _exceptions.Count; i++)
      {
        fullExceptions = fullExceptions + Environment.NewLine + _exceptions[i];
      }
      result = result + Environment.NewLine + "Exceptions:" + Environment.NewLine
        + @"===========" + Environment.NewLine + fullExceptions;

      string fullMessage = string.Empty;
      for (int i = 0; i < _messages.Count; i++)
      {
        fullMessage = fullMessage + Environment.NewLine + _messages[i];
      }
      result = result + Environment.NewLine + "Log:" + Environment.NewLine
        + @"===========" + Environment.NewLine + fullMessage;

      return result;
    }
    /// <summary>
    /// Handler for the viewer's menu item: saves to the chosen file only if the user confirms the
    /// dialog.
    /// </summary>
    private void SaveAs_Click(object sender, EventArgs e)
    {
      SaveFileDialog dialog = new SaveFileDialog();
      dialog.Filter = "Text files (*.txt)|*.txt";
      dialog.DefaultExt = "txt";
      dialog.InitialDirectory = @"c:\";
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        Save(dialog.FileName);
      }
    }
    /// <summary>
    /// Builds a throwaway form with a "Save as ..." menu and a full-size read-only-in-practice text
    /// box, shows it modally and disposes it after it closes.
    /// </summary>
    public void ShowMessages(string caption)
    {
      Form form = new Form();

      MainMenu appMenu = new MainMenu();
      MenuItem menuItem = new MenuItem();
      TextBox textBox = new TextBox();

      form.SuspendLayout();

      form.Text = caption;
      form.Menu = appMenu;
      appMenu.MenuItems.AddRange(new MenuItem[] { menuItem });
      menuItem.Text = "Save as ...";
      menuItem.Click += new System.EventHandler(this.SaveAs_Click);
      
      textBox.Multiline = true;
      textBox.AcceptsReturn = true;
      textBox.Dock = DockStyle.Fill;
      textBox.ScrollBars = ScrollBars.Both;

      form.Controls.Add(textBox);
      
      // The text is a snapshot taken now; messages added while the window is open do not appear.
      textBox.Text = GetMessages();

      form.ResumeLayout(false);
      form.PerformLayout();

      // Clears the selection so the text is not shown highlighted when the window opens.
      textBox.SelectionLength = 0;

      // SaveAs_Click can run during this modal loop, saving the current log state, not the
      // snapshot.
      form.ShowDialog();

      form.Dispose(); form = null;
    }

    public void ClearMessages()
    {
      _messages.Clear();
    }
    /// <summary>
    /// Path.GetDirectoryName gives the folder part, which is created with any missing parents
    /// before the file is opened.
    /// </summary>
    public void Save(string fileName)
    {
      System.IO.FileStream f = null;
      System.IO.StreamWriter writer = null;
      string filePath = Path.GetDirectoryName(fileName);
      if (!Directory.Exists(filePath))
      {
        Directory.CreateDirectory(filePath);
      }
      try
      {
        // FileMode.Create replaces an existing file, so each save holds only the current log.
        f = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
        writer = new System.IO.StreamWriter(f);
        writer.WriteLine(this.GetMessages());
        writer.Close();
        f.Close();
      }
      catch (Exception ex)
      {
        // On any failure the writer and stream are closed before the exception is rethrown to the
        // caller.
        if (writer != null) writer.Close();
        if (f != null) f.Close();
        throw ex;
      }
    }

    /// <summary>
    /// After this the collections are null, so any later call on this instance that touches them
    /// throws.
    /// </summary>
    public void Dispose()
    {
      _messages.Clear(); _messages = null;
      _systemInfo.Clear(); _systemInfo = null;
      _exceptions.Clear(); _exceptions = null;
    }

    public bool SaveLogToFileByDefaultAfterAddingEachMessage
    {
      get { return _saveLogToFileByDefaultAfterAddingEachMessage; }
      set { _saveLogToFileByDefaultAfterAddingEachMessage = value; }
    }
    public bool SaveLogToFileByDefaultWhenManagerIsDisposed
    {
      get { return _saveLogToFileByDefaultWhenManagerIsDisposed; }
      set { _saveLogToFileByDefaultWhenManagerIsDisposed = value; }
    }
    public string LogFileByDefault
    {
      get { return _logFileByDefault; }
      set { _logFileByDefault = value; }
    }
  }

  /// <summary>
  /// Pairs a WinAPIMessage with a MessageHandler so a receiver can route that message's wParam and
  /// lParam to the callback.
  /// </summary>
  internal class CustomWindowMessage : IDisposable
  {
    internal string Name
    {
      // Both getters tolerate a missing message, giving an empty name and id 0 instead of
      // throwing.
      get { return (msg != null) ? msg.Name : string.Empty; }
    }
    internal int ID
    {
      // The cast uses WinAPIMessage's implicit int conversion, which returns its id.
      get { return (msg != null) ? (int) msg : 0; }
    }
    internal IntPtr ReceiverHandle
    {
      get { return rcvHandle; }
      set { rcvHandle = value; }
    }
    internal bool StopProcess = false;

    private IntPtr rcvHandle = IntPtr.Zero;
    private WinAPIMessage msg = null;

    /// <summary>
    /// Protected so subclasses can replace ProcessMessage yet still reach the callback.
    /// </summary>
    protected MessageHandler handler = null;

    internal CustomWindowMessage(WinAPIMessage message, MessageHandler callBack)
    {
      msg = message;
      handler = callBack;
    }

    /// <summary>
    /// Returns IntPtr.Zero when no handler was given; otherwise returns whatever the handler
    /// returns.
    /// </summary>
    internal virtual IntPtr ProcessMessage(IntPtr wParam, IntPtr lParam)
    {
      return (handler != null) ? handler(wParam, lParam) : IntPtr.Zero;
    }

    public virtual void Dispose() { }
  }

  /// <summary>
  /// Holds a message name and id, converts implicitly to int, and sends or posts that id to a
  /// window handle.
  /// </summary>
  internal class WinAPIMessage
  {
    private int id = 0;
    private string name = string.Empty;

    public WinAPIMessage(string MessageName)
    {
      name = MessageName;
      // Asks WindowsAPI.RegisterWindowMessage for the name's id and records the pair in the log's
      // system info.
      id = (int)WindowsAPI.RegisterWindowMessage(name);
      Log.AddSystemInfo(string.Format("Registered message {0}={1} ", name, id));
    }
    /// <summary>
    /// Uses the given id as is, with no registration and no log entry.
    /// </summary>
    public WinAPIMessage(string msgName, int msgID)
    {
      name = msgName;
      id = msgID;
    }
    public override string ToString()
    {
      return name;
    }
    public string Name
    {
      get { return name; }
    }
    /// <summary>
    /// message must not be null, since its id is read directly.
    /// </summary>
    public static implicit operator int(WinAPIMessage message)
    {
      return message.id;
    }
    /// <summary>
    /// Sends synchronously and compares the returned value as an int, e.g. a reply of 1 with
    /// resultValue 1 gives true; the handle is not checked for zero here.
    /// </summary>
    public bool CheckMessageResult(IntPtr WindowHandle, IntPtr wParam, IntPtr lParam, int resultValue)
    {
      IntPtr result = WindowsAPI.SendMessage(WindowHandle, id, wParam, lParam);
      return (int)result == resultValue;
    }
    /// <summary>
    /// A zero handle is skipped and yields IntPtr.Zero; otherwise the call waits for the target
    /// window to process the message.
    /// </summary>
    public IntPtr SendMessage(IntPtr handle, IntPtr wParam, IntPtr lParam)
    {
      return (handle != IntPtr.Zero) ? WindowsAPI.SendMessage(handle, id, wParam, lParam) : IntPtr.Zero;
    }
    /// <summary>
    /// Queues the message and returns at once with no result; a zero handle is skipped.
    /// </summary>
    public void PostMessage(IntPtr handle, IntPtr wParam, IntPtr lParam)
    {
      if (handle != IntPtr.Zero)
        WindowsAPI.PostMessage(handle, id, wParam, lParam);
    }
    /// <summary>
    /// Each call builds a new CustomWindowMessage bound to this message and the given callback.
    /// </summary>
    internal CustomWindowMessage GetReceiver(MessageHandler callback)
    {
      return new CustomWindowMessage(this, callback);
    }
  }
}
