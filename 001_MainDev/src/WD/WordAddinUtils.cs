/*
 * Small late-bound helpers for a Word application object. They read ActiveDocument or ActiveWindow
 * by reflection and turn any failure into a logged warning and a null result. One more helper
 * produces a fresh runtime wrapper for a COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using ObroVik.Extensions;

namespace ObroVik.WD
{
    internal class WordUtils
    {
		internal static object NewRefObj(object Obj)
		{
			if (Obj != null)
			{
				// GetIUnknownForObject adds a reference and Release takes it back, leaving the
				// count unchanged. The pointer stays valid because Obj still holds the object
				// while GetObjectForIUnknown wraps it.
				IntPtr pIUnk = Marshal.GetIUnknownForObject(Obj);
				Marshal.Release(pIUnk);
				return Marshal.GetObjectForIUnknown(pIUnk);
			}
			else return null;
		}

		internal static object GetActiveDocument(object WordApplication)
		{
            try
            {
				return WordApplication.GetType().InvokeMember("ActiveDocument", BindingFlags.GetProperty,
					null, WordApplication, new object[] {});
            }
            catch (Exception e)
            {
                Log.AddWarning("WordUtils.GetActiveDocument: " + e.Message);
                return null;
            }
		}

		internal static object GetActiveWindow(object WordApplication)
		{
            try
            {
                return WordApplication.GetType().InvokeMember("ActiveWindow", BindingFlags.GetProperty,
                    null, WordApplication, new object[] { });
            }
            catch (Exception e)
            {
                Log.AddWarning("WordUtils.GetActiveWindow: " + e.Message);
                return null;
            }
		}
    }
}
