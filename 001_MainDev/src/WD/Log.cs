/*
 * Static facade inside ObroVik.WD that forwards every call and property to ObroVik.Extensions.Log
 * and adds no logic of its own. Code in this namespace resolves the bare name Log to this class,
 * so each member spells out the full ObroVik.Extensions.Log. Shortening that name would make a
 * member call itself and recurse until the stack overflows. The message list, indent level and
 * default log file live only in the Extensions class, so both names read and write the same log.
 */
using ObroVik.Extensions;

namespace ObroVik.WD
{
    public class Log
    {
        public static void AddException(string mes, string detailedInfo)
        {
            ObroVik.Extensions.Log.AddException(mes, detailedInfo);
        }

        public static void AddSystemInfo(string info)
        {
            ObroVik.Extensions.Log.AddSystemInfo(info);
        }

        public static void AddMessage(string mes)
        {
            ObroVik.Extensions.Log.AddMessage(mes);
        }

        public static void AddWarning(string mes)
        {
            ObroVik.Extensions.Log.AddWarning(mes);
        }

        public static void AddIndent()
        {
            ObroVik.Extensions.Log.AddIndent();
        }

        public static void RemoveIndent()
        {
            ObroVik.Extensions.Log.RemoveIndent();
        }

        /// <summary>
        /// The count is handed over unchanged; how it limits the retained messages is decided by
        /// the Extensions log.
        /// </summary>
        public static void SetCountLastMessages(int count)
        {
            ObroVik.Extensions.Log.SetCountLastMessages(count);
        }

        public static string GetMessages()
        {
            return ObroVik.Extensions.Log.GetMessages();
        }

        public static void ShowMessages(string caption)
        {
            ObroVik.Extensions.Log.ShowMessages(caption);
        }

        public static void ClearMessages()
        {
            ObroVik.Extensions.Log.ClearMessages();
        }

        public static void Save(string fileName)
        {
            ObroVik.Extensions.Log.Save(fileName);
        }

        public static bool SaveLogToFilebyDefaultAfterAddingEachMessage
        {
            get { return ObroVik.Extensions.Log.SaveLogToFilebyDefaultAfterAddingEachMessage; }
            set { ObroVik.Extensions.Log.SaveLogToFilebyDefaultAfterAddingEachMessage = value; }
        }

        public static bool SaveLogToFilebyDefaultWhenManagerIsDisposed
        {
            get { return ObroVik.Extensions.Log.SaveLogToFilebyDefaultWhenManagerIsDisposed; }
            set { ObroVik.Extensions.Log.SaveLogToFilebyDefaultWhenManagerIsDisposed = value; }
        }

        public static string LogFileByDefault
        {
            get { return ObroVik.Extensions.Log.LogFileByDefault; }
            set { ObroVik.Extensions.Log.LogFileByDefault = value; }
        }
    }
}
