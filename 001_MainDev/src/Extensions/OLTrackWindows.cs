using System;
using System.Runtime.InteropServices;

namespace ObroVik.Extensions
{
	/// <summary>
	/// A window of Outlook the regions follow (reading pane, navigation pane, to-do bar): its place in the main
	/// window and its state. When it moves the regions at it get msgWMIPosChange, when its state changes
	/// msgHostVisibleChanging.
	/// </summary>
	internal class TrackWindow
	{
		protected IntPtr handle = IntPtr.Zero;
		protected WindowsAPI.WINDOWPOS pos;
		protected TrackWindowState state = TrackWindowState.Off;

		internal TrackWindow(IntPtr trackHandle, ref WindowsAPI.WINDOWPOS wPos)
		{
			this.handle = trackHandle;
			this.pos = wPos;
			this.state = (wPos.flags & WindowsAPI.SWP_SHOWWINDOW) > 0 ? this.GetState() : TrackWindowState.Off;
		}

		internal IntPtr Handle
		{
			get { return this.handle; }
		}

		internal TrackWindowState State
		{
			get { return this.state; }
		}

		internal void UpdateParams(ref WindowsAPI.WINDOWPOS wPos)
		{
			if (this.handle == IntPtr.Zero) return;
			if ((wPos.flags & WindowsAPI.SWP_NOMOVE) == 0)
			{
				this.pos.x = wPos.x;
				this.pos.y = wPos.y;
			}
			if ((wPos.flags & WindowsAPI.SWP_NOSIZE) == 0)
			{
				this.pos.cx = wPos.cx;
				this.pos.cy = wPos.cy;
			}
			this.pos.flags = wPos.flags;
			IntPtr lp = ObdelixMarshal.NewPtr(this.pos);
			try
			{
				SubclassMessages.msgWMIPosChange.SendMessage(this.handle, IntPtr.Zero, lp);
			}
			finally
			{
				Marshal.FreeHGlobal(lp);
			}
			this.UpdateState();
		}

		internal void UpdateState()
		{
			if (this.handle == IntPtr.Zero) return;
			TrackWindowState newState = this.GetState();
			if (newState != this.state)
			{
				this.state = newState;
				SubclassMessages.msgHostVisibleChanging.SendMessage(this.handle, (IntPtr)(int)newState, this.handle);
			}
		}

		protected virtual TrackWindowState GetState()
		{
			if (!WindowsAPI.IsWindowVisible(this.handle)) return TrackWindowState.Off;
			if (WindowsAPI.EmptySize(this.handle)) return TrackWindowState.Minimize;
			return TrackWindowState.Normal;
		}

		internal virtual void Dispose()
		{
			this.handle = IntPtr.Zero;
		}
	}

	// the reading pane is on or off
	internal class OLReadingPaneTrackWindow : TrackWindow
	{
		internal OLReadingPaneTrackWindow(IntPtr trackHandle, ref WindowsAPI.WINDOWPOS wPos) : base(trackHandle, ref wPos)
		{
		}

		protected override TrackWindowState GetState()
		{
			return WindowsAPI.IsWindowVisible(this.handle) && !WindowsAPI.EmptySize(this.handle) ? TrackWindowState.Normal : TrackWindowState.Off;
		}
	}

	// a side bar that can be folded to a narrow strip (navigation pane, to-do bar)
	internal class OLSideBarTrackWindow : TrackWindow
	{
		private const int MinimizedWidth = 40;

		internal OLSideBarTrackWindow(IntPtr trackHandle, ref WindowsAPI.WINDOWPOS wPos) : base(trackHandle, ref wPos)
		{
		}

		protected override TrackWindowState GetState()
		{
			if (!WindowsAPI.IsWindowVisible(this.handle)) return TrackWindowState.Off;
			WindowsAPI.RECT r;
			WindowsAPI.GetWindowRect(this.handle, out r);
			return r.Width <= MinimizedWidth ? TrackWindowState.Minimize : TrackWindowState.Normal;
		}
	}

	internal class OLNavigationPaneTrackWindow : OLSideBarTrackWindow
	{
		internal OLNavigationPaneTrackWindow(IntPtr trackHandle, ref WindowsAPI.WINDOWPOS wPos) : base(trackHandle, ref wPos)
		{
		}
	}

	internal class OLTodoBarTrackWindow : OLSideBarTrackWindow
	{
		internal OLTodoBarTrackWindow(IntPtr trackHandle, ref WindowsAPI.WINDOWPOS wPos) : base(trackHandle, ref wPos)
		{
		}
	}

	// Outlook 2010 and later: the navigation pane is a NetUI host window (control id 103)
	internal class TrackExplorer2010 : TrackExplorer
	{
		internal TrackExplorer2010(TrackWindows _owner, IntPtr _handle) : base(_owner, _handle)
		{
		}

		internal override void InitTrackWindows(bool updateState)
		{
			if (this.navigationPane == null)
			{
				IntPtr h = Utils.FindChildWindowWithControlID(this.MainHandle, String.Empty, "NetUINativeHWNDHost", String.Empty, false, 103);
				if (h != IntPtr.Zero)
				{
					WindowsAPI.WINDOWPOS wndPos = new WindowsAPI.WINDOWPOS();
					if (WindowsAPI.CheckVisibleStyle(h))
						wndPos.flags |= WindowsAPI.SWP_SHOWWINDOW;
					WindowsAPI.RectToWindowPos(WindowsAPI.GetWindowRect(h, this.MainHandle), ref wndPos);
					this.navigationPane = this.Add(h, ref wndPos, typeof(OLNavigationPaneTrackWindow));
				}
			}
			base.InitTrackWindows(updateState);
		}
	}

	// an inspector window: the regions follow the inspector itself
	internal class TrackInspector : TrackMainWindow
	{
		private readonly ObdelixItemType itemType;

		internal TrackInspector(TrackWindows _owner, IntPtr _handle, ObdelixItemType _itemType) : base(_owner, _handle)
		{
			this.itemType = _itemType;
		}

		internal ObdelixItemType ItemType
		{
			get { return this.itemType; }
		}

		internal override void InitTrackWindows(bool updateState)
		{
			if (updateState)
				base.InitTrackWindows(updateState);
		}
	}

	/// <summary>
	/// The Outlook host hook: it follows Outlook's windows (TrackWindows) from the messages they get.
	/// </summary>
	internal class ADXOLHook : OBDELIXCustomHostHook
	{
		private static ADXOLHook instance = null;
		private readonly IntPtr receiverHandle;
		private readonly TrackWindows tracks;

		internal static ADXOLHook Instance
		{
			get { return instance; }
		}

		internal IntPtr ReceiverHandle
		{
			get { return this.receiverHandle; }
		}

		internal TrackWindows Tracks
		{
			get { return this.tracks; }
		}

		public ADXOLHook(int AHostVersion, IntPtr rcvHandle)
		{
			this.hostVersion = (OBDELIXHostVersion)AHostVersion;
			this.hostType = OBDELIXHostType.Outlook;
			this.receiverHandle = rcvHandle;
			this.tracks = new TrackWindows(this.hostVersion);
			instance = this;
			if (!RegistrySettings.DisableWndProcHook)
				messageHook = new ADXOLMessageHook(this);
			if (!RegistrySettings.DisableGetMessageHook)
				getMessageHook = new OBDELIXGetMessageHook();
		}

		internal void Release()
		{
			if (instance == this) instance = null;
		}
	}

	internal class ADXOLMessageHook : OBDELIXMessageHook
	{
		private const int WM_DESTROY = 0x0002;
		private const int WM_SHOWWINDOW = 0x0018;
		private const int WM_WINDOWPOSCHANGED = 0x0047;

		private readonly ADXOLHook fParent;

		public ADXOLMessageHook(ADXOLHook parent) : base()
		{
			this.fParent = parent;
		}

		protected override void DefaultHandler(bool currentThread, ref WindowsAPI.CWPSTRUCT msg)
		{
			switch (msg.message)
			{
				case WM_WINDOWPOSCHANGED:
					if (msg.lParam != IntPtr.Zero)
					{
						WindowsAPI.WINDOWPOS wPos = ObdelixMarshal.PtrToWINDOWPOS(msg.lParam);
						IntPtr root = WindowsAPI.GetAncestor(msg.hWnd, WindowsAPI.GetAncestorFlags.GetRoot);
						this.fParent.Tracks.UpdateWindowParams(root, msg.hWnd, ref wPos);
					}
					break;
				case WM_SHOWWINDOW:
					this.fParent.Tracks.UpdateWindowState(WindowsAPI.GetAncestor(msg.hWnd, WindowsAPI.GetAncestorFlags.GetRoot), msg.hWnd);
					break;
				case WM_DESTROY:
					this.fParent.Tracks.DeleteWindow(msg.hWnd);
					break;
			}
		}
	}
}
