using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ObroVik.Extensions;

namespace ObroVik.WD
{
    // Names and helpers the Word part of the framework shares.
    internal class Globals
    {
        // the host application types, numbered as the add-in module reports its HostType
        internal enum HostType
        {
            Unknown = 0,
            XL = 1,
            WD = 2,
            OL = 4,
            PP = 8
        }

        // the window class of Word's main window
        internal const string WordWindowClassName = "OpusApp";

        // the registry key (under Word's add-ins key and under the add-in's own key) of the task pane settings
        internal const string ADXWDForm = "ADXWDForm";

        internal static string ProductVersionAndPackage()
        {
            AssemblyName name = typeof(Globals).Assembly.GetName();
            return String.Format("{0} {1} ({2})", name.Name, name.Version, Environment.Is64BitProcess ? "x64" : "x86");
        }

        internal static bool CompareOBDELIXStrings(string str1, string str2)
        {
            return Utils.CompareOBDELIXStrings(str1, str2);
        }

        // the position of value in str, ignoring case; -1 when it is not there
        internal static int IndexOfOBDELIXString(string str, string value)
        {
            return Utils.OBDELIXCultureInfo.CompareInfo.IndexOf(str, value, System.Globalization.CompareOptions.IgnoreCase);
        }

        // releases a host object reached through COM; managed host objects need no release
        internal static void ReleaseComObject(object obj)
        {
            if (obj != null && Marshal.IsComObject(obj))
                Marshal.ReleaseComObject(obj);
        }
    }
}
