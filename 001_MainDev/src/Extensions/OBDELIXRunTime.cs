using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;	// Marshalling

using Microsoft.Win32;
using System.Reflection;

namespace ObroVik.Extensions
{
	internal class COMObjectWrapper : IDisposable
	{
		public static object NewRefObj(object Obj)
		{
			if(Obj != null)
			{
				IntPtr iUnknown = Marshal.GetIUnknownForObject(Obj);
				Marshal.Release(iUnknown);
				return Marshal.GetObjectForIUnknown(iUnknown);
			}

			return null;
		}

		//========================================================
		protected object comObject = null;
		private bool selfReleasing = false;

		public COMObjectWrapper(object ComObject, bool NewRef, bool SelfReleasing)
		{
			if(NewRef && !SelfReleasing)
			{
				throw new ArgumentException("The SelfReleasing parameter must be set to true when the NewRef parameter is true.");
			}

			this.selfReleasing = SelfReleasing;

			if(NewRef)
			{
				this.comObject = ObroVik.Extensions.COMObjectWrapper.NewRefObj(ComObject);
				this.selfReleasing = true;
			}
			else
			{
				this.comObject = ComObject;
			}

		}

		public virtual void Dispose()
		{
			if(this.comObject != null)
			{
				if(this.selfReleasing)
				{
					ObroVik.WD.Globals.ReleaseComObject(this.comObject);
				}

				this.comObject = null;
			}
		}
	}
	
	/// <summary>
	/// Helper class (internal use)
	/// </summary>
	internal class AddinModuleWrapper : IDisposable
	{
		/// <summary>
		/// Returns add-in module registry key (for internal use only)
		/// </summary>
		public static string GetRegistryKeyName(object AddinModuleObj)
		{
			return Convert.ToString(AddinModuleObj.GetType().InvokeMember("RegistryKey", BindingFlags.GetProperty, null, AddinModuleObj, new object[]{}));
		}

		/// <summary>
		/// Returns RegistryKey (for internal use only)
		/// </summary>
		public static Microsoft.Win32.RegistryKey GetRegistryKey(object AddinModuleObj)
		{
			try
			{
				switch(GetHostType(AddinModuleObj))
				{
					case 0: return null;
					default: 
						string sPath = GetRegistryKeyName(AddinModuleObj);
						string[] key = sPath.Split(new char[]{'\\'});
						if(key.Length > 2)
						{
							RegistryKey objRegKey = Registry.CurrentUser;
							for(int i = 0; i < key.Length; i++)
							{
								if(objRegKey != null)
								{
									RegistryKey objSubKey = objRegKey;
									objRegKey = objSubKey.OpenSubKey(key[i], true);
									if(objRegKey == null)
									{
										objRegKey = objSubKey.CreateSubKey(key[i]);
									}
									if(objSubKey != null) objSubKey.Close();
								} 
								else
								{
									return null;
								}
							}
							return objRegKey;
						} 
						else
						{
							return null;
						}
				}
			} 
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns HostType (for internal use only)
		/// </summary>
		public static int GetHostType(object AddinModuleObj)
		{
			return Convert.ToInt32(AddinModuleObj.GetType().InvokeMember("HostType", BindingFlags.GetProperty, null, AddinModuleObj, new object[]{}));
		}

		/// <summary>
		/// Returns AddinName (for internal use only)
		/// </summary>
		public static string GetAddinName(object AddinModuleObj)
		{
			return (string)AddinModuleObj.GetType().InvokeMember("AddinName", BindingFlags.GetProperty, null, AddinModuleObj, new object[]{});
		}

		/// <summary>
		/// Returns HostApplication (for internal use only)
		/// </summary>
		public static object GetHostApplication(object AddinModuleObj)
		{
			return AddinModuleObj.GetType().InvokeMember("HostApplication", BindingFlags.GetProperty, null, AddinModuleObj, new object[]{});
		}

		//------------------------
		private object addinModuleObj = null;

		/// <summary>
		/// Creates a new instance of the AddinModuleWrapper class (for internal use only)
		/// </summary>
		public AddinModuleWrapper(object AddinModuleObj)
		{
			this.addinModuleObj = AddinModuleObj;
		}

		/// <summary>
		/// Returns the host application type (for internal use only)
		/// </summary>
		public int HostType
		{
			get	{return ObroVik.Extensions.AddinModuleWrapper.GetHostType(this.AddinModuleObj);}
		}

		/// <summary>
		/// Returns the AddinModule class's base type name (for internal use only). Not for Access
		/// </summary>
		public string GetAddinModuleType()
		{
			string name = string.Empty;
			try
			{
				name = AddinModuleObj.GetType().BaseType.Name;
			}
			catch
			{
				name = string.Empty;
			}
			return name;
		}

		/// <summary>
		/// Check the AddinModule class's base type compatibility. Not for Access
		/// </summary>
		public bool CheckAddinModuleTypeCompatibility(string[] compatibilityAddinModuleTypes)
		{
			string currentType = this.GetAddinModuleType();
			for (int i = 0; i < compatibilityAddinModuleTypes.Length; i++)
			{
				if(!Utils.CompareOBDELIXStrings(currentType, compatibilityAddinModuleTypes[i]))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Returns HostApplication(for internal use only)
		/// </summary>
		public object HostApplication
		{
			get	{return ObroVik.Extensions.AddinModuleWrapper.GetHostApplication(this.AddinModuleObj);}
		}

		/// <summary>
		/// Returns the addin module object (for internal use only)
		/// </summary>
		public object AddinModuleObj
		{
			get {return this.addinModuleObj;}
		}

		/// <summary>
		/// Releases a AddinModule object (for internal use only)
		/// </summary>
		public void Dispose()
		{
			this.addinModuleObj = null;
		}
	}
}
