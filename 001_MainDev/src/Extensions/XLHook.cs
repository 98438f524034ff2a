using System;
using System.Runtime.InteropServices;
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
	internal class ADXXLGetMessageHook :
		OBDELIXGetMessageHook
	{
		private const int WM_IME_KEYDOWN = 0x0290;
		private const int WM_DEADCHAR = 0x0103;

		private WindowsAPI.CustomSubclass wndProcHandler = null;
		public ADXXLGetMessageHook(ADXXLHook parent)
			: base()
		{
			this.fParent = parent;
		}
		protected override void DefaultHandler(ref WindowsAPI.MSGClass message)
		{
			base.DefaultHandler(ref message);
			switch (message.message)
            {
				case (uint)WM_IME_KEYDOWN:
					Control c = null;
					if (Utils.IsObdelixFormControl(message.hwnd, ref c))
                    {
                        if (wndProcHandler == null)
                        {
                            wndProcHandler = new WindowsAPI.CustomSubclass();
                            wndProcHandler.OnCallRetWndProc += new WindowsAPI.CustomWindowProc(this.OnCallRetWndProc);
                            wndProcHandler.Handle = message.hwnd;
                        }
                    }
					break;
			}
		}
        private IntPtr OnCallRetWndProc(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (uMsg)
            {
                case WM_IME_KEYDOWN:
                    bool flag = WindowsAPI.PreProcessMessages(hwnd, (uint)WindowsAPI.WM_KEYDOWN, (uint)WM_DEADCHAR);
                    wndProcHandler.Dispose();
                    wndProcHandler = null;
                    break;
            }
            return IntPtr.Zero;
        }
    }
	internal class ADXXLMessageRetHook :
		OBDELIXMessageRetHook
    {
		private const int WM_IME_CHAR = 0x0286;
		private const int WM_CHAR = 0x0102;
		private const int WM_DEADCHAR = 0x0103;

		private ADXXLHook fParent = null;
		public ADXXLMessageRetHook(ADXXLHook parent) : base()
        {
			this.fParent = parent;
        }
        protected override void DefaultHandler(IntPtr wParam, ref WindowsAPI.CWPRETSTRUCT msg)
        {
			Control c = null;
            switch (msg.message)
            {
                case WM_IME_CHAR:
                    if (Utils.IsObdelixFormControl(msg.hWnd, ref c))
                    {
                        bool flag = WindowsAPI.PreProcessMessages(msg.hWnd, (uint)WM_CHAR, (uint)WM_DEADCHAR);
                    }
                    break;
                case WindowsAPI.WM_MOUSEACTIVATE:
					this.fParent.MouseActivate(msg.hWnd, true);
                    break;
            }
        }
    }

	internal class ADXXLMessageHook :
		OBDELIXMessageHook
	{
		private const int WM_SIZE = 0x0005;
		private const int WM_WINDOWPOSCHANGED = 0x0047;
		private const int WM_PARENTNOTIFY = 0x0210;
		private const int WM_CAPTURECHANGED = 0x0215;
		private const int WM_RBUTTONDOWN = 0x0204;
		private const int WM_MBUTTONDOWN = 0x0207;
		private const int SWP_FRAMECHANGED = 0x0020;
		private const int MSGF_MENU = 2;
		private const int ADXHM_ACTIVATE_OBDELIX_CONTROL = 44;
		private const int ADXHM_CHECK_OBDELIX_WINDOWS = 355;
		private const int ADXM_CHECK_XL_REFRESHING = 377;

		private ADXXLHook fParent = null;
		protected IntPtr HostHandle = IntPtr.Zero;
		protected IntPtr ActiveControl = IntPtr.Zero;
		protected IntPtr ActiveFocus = IntPtr.Zero;
		protected IntPtr FormHandle = IntPtr.Zero;
		protected IntPtr LastFocus = IntPtr.Zero;
		private bool fEditMode = false;

		public ADXXLMessageHook(IntPtr ObdelixHostHandle, ADXXLHook parent) : base()
		{
			this.HostHandle = ObdelixHostHandle;
			this.fParent = parent;
		}
		private int GetEditorType(string editorClass)
		{
			switch (editorClass)
			{
				case "EXCEL6":
					return 1;
				case "EXCEL<":
					return 2;
				case "EXCEL=":
					return 3;
				default:
					return 0;
			}
		}
		protected override void DefaultHandler(bool currentThread, ref WindowsAPI.CWPSTRUCT msg)
		{
			string className = "";
			IntPtr handle = IntPtr.Zero;

			switch (msg.message)
			{
				case WindowsAPI.WM_MOUSEACTIVATE:
					{
						fParent.MouseActivate(msg.hWnd, false);
						break;
					}
				case WM_WINDOWPOSCHANGED:
					if (this.fParent.HostVersion >= OBDELIXHostVersion.v2007)
					{
						WindowsAPI.WINDOWPOS wPos = (WindowsAPI.WINDOWPOS)Marshal.PtrToStructure(msg.lParam, typeof(WindowsAPI.WINDOWPOS));
						bool flag1 = (wPos.flags & WindowsAPI.SWP_SHOWWINDOW) > 0;
						bool flag2 = (wPos.flags & WindowsAPI.SWP_HIDEWINDOW) > 0;
						bool flag3 = (wPos.flags & SWP_FRAMECHANGED) == 0;
						className = WindowsAPI.GetClassName(msg.hWnd);
						if (flag1 || flag2)
						{
                            bool flag4 = className == "EXCEL7";
							if (className == "XLMAIN" || flag4)
							{
								IntPtr hWnd = WindowsAPI.GetAncestor(msg.hWnd, WindowsAPI.GetAncestorFlags.GetRoot);
								if (flag1 && flag3)
                                {
                                    SubclassMessages.msgHostVisibleChanging.PostMessage(this.fParent.ReceiverHandle, (IntPtr)1, hWnd);
                                }
                                if (flag2 && className == "XLMAIN")
                                {
                                    SubclassMessages.msgHostVisibleChanging.SendMessage(this.fParent.ReceiverHandle, IntPtr.Zero, hWnd);
                                }
                            }
						}
					}
					break;
				case WM_SIZE:
					if (msg.wParam == IntPtr.Zero && this.fParent.Excel2Refresh)
					{
						className = WindowsAPI.GetClassName(msg.hWnd);
						if (this.fParent.RefreshingWindow == IntPtr.Zero && className == "MsoCommandBar")
						{
							IntPtr parentWindow = WindowsAPI.GetParent(msg.hWnd);
							if (WindowsAPI.GetClassName(parentWindow) == "EXCEL2")
							{
								int bars = ((IntPtr)msg.lParam).ToInt32();
								int width = bars & 0x0000FFFF;
								int height = (bars & 0x7FFF0000) >> 0x10;
								Rectangle r = WindowsAPI.GetWindowRect(parentWindow);
								if (r.Width != width || r.Height != height)
								{
									string str1 = WindowsAPI.GetWindowText(msg.hWnd);
									if (str1 != "Status Bar" && str1 != "Ribbon" && str1.Trim() != String.Empty)
									{
										IntPtr hWnd = msg.hWnd;
										IntPtr desktopHandle = WindowsAPI.GetDesktopWindow();
										IntPtr commWnd = Utils.FindAnyChildWindow(desktopHandle, Utils.OBDELIXXlReceiverWindowCaption, String.Empty, false);
										if (commWnd != IntPtr.Zero)
											SubclassMessages.msgObdelixCommand.PostMessage(commWnd, (IntPtr)ADXM_CHECK_XL_REFRESHING, hWnd);
									}
								}
							}
						}
					}
					break;
				case WindowsAPI.WM_SYSCOMMAND:
					if (fParent.HostVersion == OBDELIXHostVersion.v2000 || fParent.HostVersion == OBDELIXHostVersion.v2002 || fParent.HostVersion == OBDELIXHostVersion.v2003)
                    {
						if (((IntPtr)msg.wParam).ToInt32() == WindowsAPI.SC_KEYMENU) this.fParent.MenuActive = true;
					}
					break;
				
				case WindowsAPI.WM_ENTERIDLE:
					if (fParent.HostVersion == OBDELIXHostVersion.v2000 || fParent.HostVersion == OBDELIXHostVersion.v2002 || fParent.HostVersion == OBDELIXHostVersion.v2003)
					{
						if (!fParent.MenuActive && WindowsAPI.GetClassName(msg.hWnd) == "XLMAIN" && ((IntPtr)msg.wParam).ToInt32() == MSGF_MENU)
							fParent.MenuActive = true;
					}
					break;
				case WM_CAPTURECHANGED:
					if (fParent.HostVersion == OBDELIXHostVersion.v2000 || fParent.HostVersion == OBDELIXHostVersion.v2002 || fParent.HostVersion == OBDELIXHostVersion.v2003)
					{
						if (fParent.MenuActive && msg.lParam == IntPtr.Zero)
						{
							className = WindowsAPI.GetClassName(msg.hWnd);
							if (className == "MsoCommandBar" || className == "MsoCommandBarPopup")
								fParent.MenuActive = false;
						}
					}
					break;
                case WindowsAPI.WM_ERASEBKGND:
                    if (WindowsAPI.GetParent(msg.hWnd) == IntPtr.Zero)
						fParent.DoHostEraseBackground(msg.hWnd, msg.wParam);
                    break;
				case WindowsAPI.WM_SETFOCUS:
					this.ActiveFocus = msg.hWnd;
					if (!Utils.IsObdelixFormHandle(this.ActiveFocus, ref handle))
						fParent.FocusedForm = IntPtr.Zero;
					else
						fParent.FocusedForm = handle;
					className = WindowsAPI.GetClassName(msg.hWnd);
					if (!fEditMode)
					{
						int refType = this.GetEditorType(className);
						if ((WindowsAPI.GetClassName(msg.wParam) == "EXCEL7" && refType == 1 || refType == 2) || refType == 3)
						{
							fParent.DoBeforeCellEdit(refType);
							fEditMode = true;
						}
					}
					break;
				case WindowsAPI.WM_KILLFOCUS:
					if (this.fParent.HostVersion == OBDELIXHostVersion.v2007 || this.fParent.HostVersion == OBDELIXHostVersion.v2010)
                    {
			            if (WindowsAPI.GetClassName(msg.hWnd) == "NetUIHWND")
			            {
				            className = WindowsAPI.GetClassName(WindowsAPI.GetParent(msg.hWnd));
				            if (className == "NUIPane")
				            {
					            this.fParent.MenuActive = false;
					            if (Utils.IsObdelixFormHandle(this.LastFocus, ref handle))
						            if (WindowsAPI.IsWindowVisible(this.LastFocus))	
							            WindowsAPI.PostMessage(handle, (int)SubclassMessages.msgObdelixCommand, (IntPtr)ADXHM_ACTIVATE_OBDELIX_CONTROL, this.LastFocus);
			            }
		            }
		            else
		            {
                        if (WindowsAPI.GetClassName(msg.wParam) == "NetUIHWND")
			            {
				            className = WindowsAPI.GetClassName(WindowsAPI.GetParent(msg.wParam));
				            if (className == "NUIPane")
				            {
					            this.fParent.MenuActive = true;
					            this.LastFocus = msg.hWnd;
				            }
			            }
		            }
	            }
				if (!Utils.IsObdelixFormHandle(msg.wParam, ref handle))
					fParent.FocusedForm = IntPtr.Zero;
				else
					fParent.FocusedForm = handle;
				string className1 = WindowsAPI.GetClassName(msg.wParam);
				className = WindowsAPI.GetClassName(msg.hWnd);
				if (this.fEditMode)
				{
					if (className1 == "EXCEL7" || className == "XLMAIN")
					{
						fParent.DoAfterCellEdit(0);
						fEditMode = false;
					}
				}
				break;
			case WindowsAPI.WM_ACTIVATEAPP:
				this.fParent.ResetActiveForm();
				break;
			case WindowsAPI.WM_ACTIVATE:
				if (WindowsAPI.GetClassName(msg.hWnd) == "XLMAIN")
				{
					int state = ((IntPtr)msg.wParam).ToInt32() & 0xFFFF;
					int mode = ((IntPtr)msg.wParam).ToInt32() >> 0x10;
					if (state != WindowsAPI.WA_INACTIVE && mode == 0)
					{
						if (this.ActiveControl != IntPtr.Zero)
						{
							IntPtr root = msg.hWnd;
							if (this.fParent.HostVersion >= OBDELIXHostVersion.v2013)
								root = WindowsAPI.GetAncestor(this.ActiveControl, WindowsAPI.GetAncestorFlags.GetRoot);
							if (root == msg.hWnd)
								WindowsAPI.PostMessage(this.ActiveControl, (int)SubclassMessages.msgObdelixCommand,
									(IntPtr)ADXHM_ACTIVATE_OBDELIX_CONTROL, IntPtr.Zero);
						}
						this.ActiveControl = IntPtr.Zero;
					}
					else
					{
						if (Utils.IsObdelixFormHandle(this.ActiveFocus, ref this.FormHandle))
							this.ActiveControl = this.FormHandle;
					}
					if (msg.wParam != IntPtr.Zero)
						Utils.SendMessageFindWindows(WindowsAPI.GetDesktopWindow(), IntPtr.Zero, Utils.OBDELIXXlReceiverWindowCaption, "",
							(int)SubclassMessages.msgObdelixCommand, (IntPtr)ADXHM_CHECK_OBDELIX_WINDOWS, msg.hWnd, true);
				}
				break;
			
			case WM_PARENTNOTIFY:
				short eventMessage = (short)((IntPtr)msg.wParam).ToInt32();
				if (eventMessage == WindowsAPI.WM_LBUTTONDOWN || eventMessage == WM_RBUTTONDOWN || eventMessage == WM_MBUTTONDOWN)
				{
					if (this.fParent.FocusedForm != IntPtr.Zero)
					{
						if (WindowsAPI.GetClassName(msg.hWnd) == "XLDESK")
						{
							IntPtr window = WindowsAPI.GetParent(msg.hWnd);
							if (WindowsAPI.IsWindowVisible(window))
								WindowsAPI.SetFocus(window);
						}
					}
				}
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
			case WindowsAPI.WM_EXITSIZEMOVE:
                if (fParent.HostVersion >= OBDELIXHostVersion.v2013)
				{
					if (WindowsAPI.GetParent(msg.hWnd) == IntPtr.Zero)
                    {
						fParent.DoExitSizeMove(msg.hWnd, msg.wParam);
                    }
                }
				break;
            }
		}
	}

	internal class ADXXLHook : OBDELIXCustomHostHook
	{
		public event ObdelixXLCellEventHandler BeforeCellEdit = null;
		public event ObdelixXLCellEventHandler AfterCellEdit = null;
		public ExitSizeMoveHandler ExitSizeMove = null;
		private IntPtr hostHandle = IntPtr.Zero;
		private IntPtr refreshingWindow = IntPtr.Zero;
		private bool excel2Refresh = false;
		private IntPtr receiverHandle = IntPtr.Zero;

		internal IntPtr ReceiverHandle
		{
			get { return this.receiverHandle; }
		}

		public ADXXLHook(int AHostVersion, IntPtr AHostHandle, IntPtr rcvHandle)
		{
			this.receiverHandle = rcvHandle;
			this.hostHandle = AHostHandle;
			this.hostVersion = (OBDELIXHostVersion)AHostVersion;
			this.hostType = OBDELIXHostType.Excel;
			if (!RegistrySettings.DisableWndProcHook)
				messageHook = new ADXXLMessageHook(AHostHandle, this);

            if (!RegistrySettings.DisableRetWndProcHook)
				messageRetHook = new ADXXLMessageRetHook(this);

            if (!RegistrySettings.DisableGetMessageHook)
				getMessageHook = new ADXXLGetMessageHook(this);

            if (!RegistrySettings.DisableKeyboardHook)
				keyboardHook = new ADXXLKeyboardHook(AHostHandle, this);
		}

		internal bool Excel2Refresh
		{
			get
			{
                return excel2Refresh || (this.hostVersion >= OBDELIXHostVersion.v2007 && this.hostVersion <= OBDELIXHostVersion.v2010);
			}
			set { excel2Refresh = value; }
		}

		internal void DoBeforeCellEdit(int editorType)
		{
			if (BeforeCellEdit != null)
				BeforeCellEdit(editorType);
		}
        internal void DoAfterCellEdit(int editorType)
		{
			if (AfterCellEdit != null)
				AfterCellEdit(editorType);
		}
		internal void DoExitSizeMove(IntPtr mainHandle, IntPtr hrgn)
		{
			if (ExitSizeMove != null)
				ExitSizeMove(mainHandle, hrgn);
        }
        internal override void EnableHooks(OBDELIXEnabledHooks hookID, bool enable)
		{
            if (enable)
            {
                switch (hookID)
                {
                    case OBDELIXEnabledHooks.keyboard:
                        if (keyboardHook == null)
                            keyboardHook = new ADXXLKeyboardHook(hostHandle, this);
                        break;
                    case OBDELIXEnabledHooks.callWndProc:
                        if (messageHook == null)
                            messageHook = new ADXXLMessageHook(IntPtr.Zero, this);
                        break;
                    case OBDELIXEnabledHooks.retWndProc:
                        if (messageRetHook == null)
                            messageRetHook = new ADXXLMessageRetHook(this);
                        break;
                    case OBDELIXEnabledHooks.getMessage:
                        if (getMessageHook == null)
                            getMessageHook = new ADXXLGetMessageHook(this);
                        break;
                    default:
                        break;
                }
            }
            else
				base.EnableHooks(hookID, enable);
		}
		internal IntPtr RefreshingWindow
		{
			get { return refreshingWindow; }
			set { refreshingWindow = value; }
		}
	}
}
