/*
 * Wraps a Word Application COM object and reads its properties by late binding through
 * InvokeMember. Counts are fetched first, so no active document or window is requested when none
 * exists. The collection objects used for counting are released at once. Results come back as new
 * DocumentWrapper or WindowWrapper instances, which callers dispose, as
 * GetShowWindowsInTaskbarProperty does. The major version is parsed from the Version string,
 * cached once known, and decides whether ShowWindowsInTaskbar is read or assumed.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;

using ObroVik.Extensions;

namespace ObroVik.WD
{
    internal class WordApplicationWrapper : COMObjectWrapper
    {
        /// <summary>
        /// Cache for WordVersion, where vUnknown means not yet determined. An unrecognised or empty
        /// version string therefore causes a fresh query on each access.
        /// </summary>
        OBDELIXWordVersion wordVersion = OBDELIXWordVersion.vUnknown;

        public WordApplicationWrapper(object WordApplicationObject, bool NewRef, bool SelfReleasing)
            : base(WordApplicationObject, NewRef, SelfReleasing)
        {
        }

        public WordApplicationWrapper(object WordApplicationObject) : base(WordApplicationObject, false, false) { }

        public object Object { get { return comObject; } }

        public DocumentWrapper GetActiveDocument()
        {
            // A count of 0, including one from a failed count read, returns null without touching
            // ActiveDocument.
            if (DocumensCount == 0)
            {
                return null;
            }

            object ObjT = GetActiveDocumentObj(Object); 
            try
            {
                if (ObjT != null)
                {
                    return new DocumentWrapper(ObjT, false, true);
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                ObjT = null;
            }           
        }

        /// <summary>
        /// Static so it can run on a raw application object. Any exception, including one from a
        /// null argument, is logged as a warning and turned into null.
        /// </summary>
        public static object GetActiveDocumentObj(object WordApplicationObj)
        {
            try
            {
                return WordApplicationObj.GetType().InvokeMember("ActiveDocument", BindingFlags.GetProperty, null, WordApplicationObj, new object[] { });
            }
            catch (Exception e)
            {
                Log.AddWarning("WordApplicationWrapper.ActiveDocument: " + e.Message);
                return null;
            }
        }

        public WindowWrapper GetActiveWindow()
        {
            if (WindowsCount == 0)
            {
                return null;
            }
            object ObjT = GetActiveWindowObj(Object); 
            try
            {
                if (ObjT != null)
                {
                    return new WindowWrapper(ObjT, false, true);
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                ObjT = null;
            }
        }

        public static object GetActiveWindowObj(object WordApplicationObj)
        {
            try
            {
                return WordApplicationObj.GetType().InvokeMember("ActiveWindow", BindingFlags.GetProperty, null, WordApplicationObj, new object[] { });
            }
            catch (Exception e)
            {
                Log.AddWarning("WordApplicationWrapper.ActiveWindow: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads Application.Windows.Count and returns 0 when the collection is null or any step
        /// throws. The Windows collection is released in finally whenever it was obtained.
        /// Convert.ToInt32 accepts the boxed count whatever its numeric type.
        /// </summary>
        public static int GetWindowsCount(object WordApplicationObj)
        {
            object WndObj = null;
            int Result = 0;
            try
            {
                WndObj = WordApplicationObj.GetType().InvokeMember("Windows", BindingFlags.GetProperty, null, WordApplicationObj, new object[] { });
                if (WndObj != null)
                {
                    Result = Convert.ToInt32(WndObj.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, WndObj, new object[] { }));
                }
            }
            catch (Exception e)
            {
                Log.AddWarning("WordApplicationWrapper.ActiveWindow: " + e.Message);
            }
            finally
            {
                if (WndObj != null)
                {
                    Globals.ReleaseComObject(WndObj);
                    WndObj = null;
                }
            }
            return Result;
        }

        /// <summary>
        /// Same pattern for Documents.Count: 0 on null or failure, and the collection is released
        /// in finally.
        /// </summary>
        public static int GetDocumentsCount(object WordApplicationObj)
        {
            object DocsObj = null;
            int Result = 0;
            try
            {
                DocsObj = WordApplicationObj.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, WordApplicationObj, new object[] { });
                if (DocsObj != null)
                {
                    Result = Convert.ToInt32(DocsObj.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, DocsObj, new object[] { }));
                }
            }
            catch (Exception e)
            {
                Log.AddWarning("WordApplicationWrapper.ActiveWindow: " + e.Message);
            }
            finally
            {
                if (DocsObj != null)
                {
                    Globals.ReleaseComObject(DocsObj);
                    DocsObj = null;
                }
            }
            return Result;
        }

        /// <summary>
        /// Each read makes a new late-bound round trip; nothing is cached.
        /// </summary>
        public int WindowsCount { get { return GetWindowsCount(Object); } }

        public int DocumensCount { get { return GetDocumentsCount(Object); } }

        public string Version { get { return GetVersion(Object); } }

        /// <summary>
        /// Not wrapped in try, so a failure here propagates to the caller, including through
        /// WordVersion. Convert.ToString turns a null result into an empty string.
        /// </summary>
        public static string GetVersion(object WordApplicationObj)
        {
            return Convert.ToString(WordApplicationObj.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, WordApplicationObj, new object[] { }, CultureInfo.CurrentUICulture));
        }

        /// <summary>
        /// Returns false when there is no active window; the wrapper is fetched only to confirm one
        /// exists and is disposed straight away. For v2000 and for v2013 or later, the answer is
        /// true without reading the property. For v2010 (14), ShowWindowsInTaskbar is read from
        /// Word, while v2016 (16) returns true directly.
        /// </summary>
        public bool GetShowWindowsInTaskbarProperty()
        {
            WindowWrapper wndWrapper = GetActiveWindow();
            if (wndWrapper != null)
            {
                wndWrapper.Dispose();

                if (WordVersion == OBDELIXWordVersion.v2000 || (int)WordVersion >= (int)OBDELIXWordVersion.v2013) return true;
                if (Object != null) return Convert.ToBoolean(Object.GetType().InvokeMember("ShowWindowsInTaskbar", BindingFlags.GetProperty, null, Object, new object[] { }));
                else return false;
            }
            else return false;
        }

        public OBDELIXWordVersion WordVersion
        {
            get
            {
                // A known version is returned from the cache without another COM call.
                if (wordVersion != OBDELIXWordVersion.vUnknown) return wordVersion;

                // Version calls Word each time it is read, so this block can make up to eight
                // calls.
                if (Version.Length > 0)
                {
                    // The checks run in order and each match overwrites the previous one, so the
                    // last matching pattern wins. A non-negative result from
                    // Globals.IndexOfOBDELIXString counts as a match.
                    if (Globals.IndexOfOBDELIXString(Version, "9.0") >= 0) wordVersion = OBDELIXWordVersion.v2000;
                    if (Globals.IndexOfOBDELIXString(Version, "10.0") >= 0) wordVersion = OBDELIXWordVersion.v2002;
                    if (Globals.IndexOfOBDELIXString(Version, "11.0") >= 0) wordVersion = OBDELIXWordVersion.v2003;
                    if (Globals.IndexOfOBDELIXString(Version, "12.0") >= 0) wordVersion = OBDELIXWordVersion.v2007;
                    if (Globals.IndexOfOBDELIXString(Version, "14.0") >= 0) wordVersion = OBDELIXWordVersion.v2010;
                    if (Globals.IndexOfOBDELIXString(Version, "15.0") >= 0) wordVersion = OBDELIXWordVersion.v2013;
                    if (Globals.IndexOfOBDELIXString(Version, "16.0") >= 0) wordVersion = OBDELIXWordVersion.v2016;

                    // An empty Version skips both parsing and this log line and leaves vUnknown.
                    Log.AddSystemInfo("Word version: " + wordVersion);
                }

                return wordVersion;
            }
        }
    }
}
