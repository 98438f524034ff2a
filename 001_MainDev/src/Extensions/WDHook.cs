using System;
using System.Windows.Forms;
using System.Reflection.Emit;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Resources;
using System.Runtime.Versioning;
using System.Drawing;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Runtime.Serialization.Formatters;

namespace ObroVik.Extensions
{
	internal class ADXWDKeyboardHook :
		OBDELIXKeyboardHook
	{
		public ADXWDKeyboardHook(ADXWDHook parent)
			: base()
		{
			this.fParent = parent;
		}
	}
	internal class ADXWDMessageRetHook :
		OBDELIXMessageRetHook
	{
		private const int MA_ACTIVATEANDEAT = 2;

		private ADXWDHook fParent = null;
		public ADXWDMessageRetHook(ADXWDHook parent) : base()
		{
			this.fParent = parent;
		}
		protected override void DefaultHandler(IntPtr wParam, ref WindowsAPI.CWPRETSTRUCT msg)
		{
			switch (msg.message)
			{
				case WindowsAPI.WM_MOUSEACTIVATE:
                    if (msg.result == MA_ACTIVATEANDEAT)
					{
                        Point p = Control.MousePosition;
						WindowsAPI.RECT r;
                        WindowsAPI.GetWindowRect(msg.hWnd, out r);
						p.Offset(-r.Left, -r.Top);
                        WindowsAPI.PostMessage(msg.hWnd, WindowsAPI.WM_LBUTTONDOWN, (IntPtr)WindowsAPI.MK_LBUTTON,
							(IntPtr)(p.X + (p.Y << 16)));
					}
					break;
			}
		}
	}

	internal class ADXWDMessageHook :
		OBDELIXMessageHook
	{
		private const int WM_CAPTURECHANGED = 0x0215;
		private const int MSGF_MENU = 2;

		private ADXWDHook fParent;
		private IntPtr lastFocus = IntPtr.Zero;
		public ADXWDMessageHook(ADXWDHook parent) : base()
		{
			this.fParent = parent;
		}
		protected override void DefaultHandler(bool currentThread, ref WindowsAPI.CWPSTRUCT msg)
		{
			IntPtr handle = IntPtr.Zero;

			switch (msg.message)
			{
				case WindowsAPI.WM_SYSCOMMAND:
					if (this.fParent.HostVersion <= OBDELIXHostVersion.v2003)
					{
						if (((IntPtr)msg.wParam).ToInt32() == WindowsAPI.SC_KEYMENU) this.fParent.MenuActive = true;
					}
					break;

				case WindowsAPI.WM_ENTERIDLE:
					if (fParent.HostVersion <= OBDELIXHostVersion.v2003)
					{
						if (!fParent.MenuActive && WindowsAPI.GetClassName(msg.hWnd) == "OpusApp" && ((IntPtr)msg.wParam).ToInt32() == MSGF_MENU)
							fParent.MenuActive = true;
					}
					break;
				case WM_CAPTURECHANGED:
					if (fParent.HostVersion <= OBDELIXHostVersion.v2003)
					{
						if (fParent.MenuActive)
							if (WindowsAPI.GetClassName(msg.hWnd) == "MsoCommandBar" && msg.lParam == IntPtr.Zero)
							{
								fParent.MenuActive = false;
							}
					}
					break;
				case WindowsAPI.WM_SETFOCUS:
					IntPtr form = msg.hWnd;
					if (!Utils.IsObdelixFormHandle(form, ref handle))
						fParent.FocusedForm = IntPtr.Zero;
					else
						fParent.FocusedForm = handle;
					break;
				case WindowsAPI.WM_KILLFOCUS:

					if (this.fParent.HostVersion == OBDELIXHostVersion.v2007 || this.fParent.HostVersion == OBDELIXHostVersion.v2010)
					{
						if (WindowsAPI.GetClassName(msg.hWnd) == "NetUIHWND")
						{
							string cls = WindowsAPI.GetClassName(WindowsAPI.GetParent(msg.hWnd));
							if (cls == "NUIPane")
							{
                                this.fParent.MenuActive = false;
								if (Utils.IsObdelixFormHandle(this.lastFocus, ref handle))
									WindowsAPI.SetFocus(this.lastFocus);
							}
						}
						else
						{
							if (WindowsAPI.GetClassName(msg.wParam) == "NetUIHWND")
							{
								string cls = WindowsAPI.GetClassName(WindowsAPI.GetParent(msg.wParam));
								if (cls == "NUIPane")
								{
									this.fParent.MenuActive = true;
									this.lastFocus = msg.hWnd;
								}
							}
						}
					}

					if (!Utils.IsObdelixFormHandle(msg.wParam, ref handle))
						fParent.FocusedForm = IntPtr.Zero;
					else
						fParent.FocusedForm = handle;
					break;
#if !COMPILE_XL2003
				case WindowsAPI.WM_DPICHANGED:
					if (this.fParent != null)
					{
						Int32 dpi = (Int32)((IntPtr)msg.wParam).ToInt64();
						fParent.DoDPIChanged(msg.hWnd, dpi & 0xFFFF);
					}
					break;
#endif
			}
		}
	}
	
	internal class ADXWDGetMessageHook :
		OBDELIXGetMessageHook
	{
		public ADXWDGetMessageHook(ADXWDHook parent) : base()
		{
			this.fParent = parent;
		}
	}

	internal class ADXWDHook : OBDELIXCustomHostHook
	{
		public ADXWDHook(int AHostVersion)
		{
			this.hostVersion = (OBDELIXHostVersion)AHostVersion;
			this.hostType = OBDELIXHostType.Word;
			if (!RegistrySettings.DisableWndProcHook)
				messageHook = new ADXWDMessageHook(this);

            if (!RegistrySettings.DisableRetWndProcHook)
				messageRetHook = new ADXWDMessageRetHook(this);

            if (!RegistrySettings.DisableGetMessageHook)
				getMessageHook = new ADXWDGetMessageHook(this);

            if (!RegistrySettings.DisableKeyboardHook)
				keyboardHook = new ADXWDKeyboardHook(this);
		}
		internal override void EnableHooks(OBDELIXEnabledHooks hookID, bool enable)
		{
            if (enable)
            {
                switch (hookID)
                {
                    case OBDELIXEnabledHooks.keyboard:
                        if (keyboardHook == null)
                            keyboardHook = new ADXWDKeyboardHook(this);
                        break;
                    case OBDELIXEnabledHooks.callWndProc:
                        if (messageHook == null)
                            messageHook = new ADXWDMessageHook(this);
                        break;
                    case OBDELIXEnabledHooks.getMessage:
                        if (getMessageHook == null)
                            getMessageHook = new ADXWDGetMessageHook(this);
                        break;
                    case OBDELIXEnabledHooks.retWndProc:
                        if (messageRetHook == null)
                            messageRetHook = new ADXWDMessageRetHook(this);
                        break;
                    default:
                        break;
                }
            }
            else
				base.EnableHooks(hookID, enable);
		}
	}
}
