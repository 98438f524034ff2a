/*
 * Keeps a list of tracked host windows, each with child windows whose position and visibility
 * changes are passed on to tracker objects. TrackWindows finds or creates a TrackMainWindow per
 * host handle through InitExplorer or InitInspector, and posts a check message for an unknown host
 * in InitHost. UpdateWindowParams and UpdateWindowState take window notifications, look up the
 * host by handle and pass them to that host's entry, which either updates every child or only the
 * one matching the handle. TrackExplorer looks up its panes by class name and control ID and holds
 * them in fields, so each pane is searched for only until it is found.
 */
using System;
using System.Collections.Generic; 
using System.Windows.Forms;

namespace ObroVik.Extensions
{
	internal class TrackWindows
	{
		/// <summary>
		/// Sent as wParam with msgObdelixManagerCommand to the hook receiver, with the host handle
		/// as lParam, when InitHost meets a handle that is not tracked.
		/// </summary>
		private const int ADXHM_CHECK_ISADXHOSTWINDOW = 399;

		List<TrackMainWindow> windows = null;
		/// <summary>
		/// Reentrancy guards: a nested call made while an update is running returns false and does
		/// nothing. The two flags are separate, so a state update may still run during a position
		/// update.
		/// </summary>
		private bool updating = false;
		private bool updatingState = false;
		private OBDELIXHostVersion hostVersion = OBDELIXHostVersion.vUnknown;

		internal OBDELIXHostVersion HostVersion
		{
			get { return this.hostVersion; }
		}

		internal TrackWindows(OBDELIXHostVersion version)
		{
			this.hostVersion = version;
			this.windows = new List<TrackMainWindow>();
		}

		/// <summary>
		/// Linear search by main handle; returns the first match, or null when the host is not
		/// tracked.
		/// </summary>
		private TrackMainWindow FindWindow(IntPtr hostHandle)
		{
			foreach (TrackMainWindow w in this.windows)
			{
				if (w.MainHandle == hostHandle)
					return w;
			}
			return null;
		}

		/// <summary>
		/// An unknown host is not added here; the posted message leaves that to the receiver. A
		/// known host rescans its child windows with no state update.
		/// </summary>
		internal void InitHost(IntPtr hostHande)
		{
			TrackMainWindow w = this.FindWindow(hostHande);
			if (w == null)
				SubclassMessages.msgObdelixManagerCommand.PostMessage(ADXOLHook.Instance.ReceiverHandle, 
					(IntPtr)ADXHM_CHECK_ISADXHOSTWINDOW, hostHande);
			else
				w.InitTrackWindows(false);
		}
		
		internal void InitExplorer(IntPtr hostHandle)
		{
			TrackMainWindow w = this.FindWindow(hostHandle);
			if (w == null)
			{
				// Relies on the enum order: v2010 and any later value get TrackExplorer2010.
				if (this.hostVersion >= OBDELIXHostVersion.v2010)
					w = new TrackExplorer2010(this, hostHandle);
				else
					w = new TrackExplorer(this, hostHandle);
				this.windows.Add(w);
			}
			// Runs for new and existing entries alike, so a repeat call can pick up panes that
			// were missing on an earlier scan.
			w.InitTrackWindows(false);
		}
		
		/// <summary>
		/// itemType is used only when the entry is created; later calls for the same handle ignore
		/// it.
		/// </summary>
		internal void InitInspector(IntPtr hostHandle, ObdelixItemType itemType, bool updateState)
		{
			TrackMainWindow w = this.FindWindow(hostHandle);
			if (w == null)
			{
				w = new TrackInspector(this, hostHandle, itemType);
				this.windows.Add(w);
			}
			w.InitTrackWindows(updateState);
		}

		private bool IsExplorer(IntPtr hostHandle)
		{
			return Utils.FindAnyChildWindow(hostHandle, String.Empty, "rctrl_renwnd32", false) != IntPtr.Zero;
		}

		/// <summary>
		/// Returns true when the notification was handled. If the host itself is being shown, its
		/// panes are rescanned before the position update is passed on.
		/// </summary>
		internal bool UpdateWindowParams(IntPtr hostHandle, IntPtr trackHandle, ref WindowsAPI.WINDOWPOS wPos)
		{
			bool result = false;
			if (!this.updating)
			{
				this.updating = true;
				try
				{
					TrackMainWindow w = this.FindWindow(hostHandle);
					if (w != null)
					{
						if (hostHandle == trackHandle && (wPos.flags & WindowsAPI.SWP_SHOWWINDOW) > 0)
							w.InitTrackWindows(false);
						result = w.UpdateTrackParams(trackHandle, ref wPos);
					}
					else
					{
						// An untracked window of class rctrl_renwnd32 being shown on its own is
						// passed to InitHost and reported as handled.
						if (hostHandle == trackHandle && (wPos.flags & WindowsAPI.SWP_SHOWWINDOW) > 0)
							if (WindowsAPI.GetClassName(trackHandle) == "rctrl_renwnd32")
							{
								this.InitHost(hostHandle);
								result = true;
							}
					}
				}
				finally
				{
					this.updating = false;
				}
			}
			return result;
		}

		internal bool UpdateWindowState(IntPtr hostHandle, IntPtr trackHandle)
		{
			bool result = false;
			if (!this.updatingState)
			{
				this.updatingState = true;
				try
				{
					TrackMainWindow w = this.FindWindow(hostHandle);
					if (w != null)
						result = w.UpdateTrackState(trackHandle);
				}
				finally
				{
					this.updatingState = false;
				}
			}
			return result;
		}

		/// <summary>
		/// A host handle is removed by building a new list without it, and the entry is disposed
		/// after the swap. Any other handle that has a parent is offered to each host in turn until
		/// a RemoveTrack call returns true. The base RemoveTrack returns true without removing
		/// anything, so an entry of the base type ends that search.
		/// </summary>
		internal void DeleteWindow(IntPtr handle)
		{
			TrackMainWindow w = this.FindWindow(handle);
			if (w != null)
			{
				TrackMainWindow wDelete = null;
				List<TrackMainWindow> newList = new List<TrackMainWindow>();
				foreach (TrackMainWindow wItem in this.windows)
				{
					if (wItem.MainHandle != handle)
						newList.Add(wItem);
					else
						wDelete = wItem;
				}
				this.windows = newList;
				if (wDelete != null)
					wDelete.Dispose();
			}
			else
			{
				if (WindowsAPI.GetParent(handle) != IntPtr.Zero)
				{
					foreach (TrackMainWindow wItem in this.windows)
					{
						if (wItem.RemoveTrack(handle))
							break;
					}
				}
			}
		}
	}
	
	internal class TrackMainWindow
	{
		protected List<TrackWindow> windows = null;
		protected IntPtr mainHandle = IntPtr.Zero;
		protected TrackWindows owner = null;
		/// <summary>
		/// Reused for every broadcast; only its flags are set before it is passed to the children.
		/// </summary>
		private WindowsAPI.WINDOWPOS refreshPos = new WindowsAPI.WINDOWPOS();

		internal IntPtr MainHandle
		{
			get { return this.mainHandle; }
		}

		internal TrackMainWindow(TrackWindows _owner, IntPtr _handle)
		{
			this.owner = _owner;
			this.mainHandle = _handle;
			this.windows = new List<TrackWindow>();
		}

		internal virtual void InitTrackWindows(bool updateState)
		{
			this.UpdateTrackState(this.mainHandle);
		}

		protected TrackWindow FindWindow(IntPtr handle)
		{
			foreach (TrackWindow w in this.windows)
			{
				if (w.Handle == handle)
					return w;
			}
			return null;
		}

		internal virtual bool UpdateTrackParams(IntPtr handle, ref WindowsAPI.WINDOWPOS wPos)
		{
			if (handle == this.mainHandle) // update all trackwindows
			{
				// NOMOVE and NOSIZE are added so the children get the host's show and hide flags
				// with no geometry. For example, SWP_SHOWWINDOW comes in and each child gets
				// SWP_SHOWWINDOW|SWP_NOMOVE|SWP_NOSIZE. The result is true even when there are no
				// children.
				this.refreshPos.flags = wPos.flags | WindowsAPI.SWP_NOMOVE | WindowsAPI.SWP_NOSIZE;
				foreach (TrackWindow trackWindow in this.windows)
					trackWindow.UpdateParams(ref this.refreshPos);
				return true;
			}
			else
			{
				TrackWindow w = this.FindWindow(handle);
				if (w != null)
					w.UpdateParams(ref wPos);
				else
				{
					// An unknown child is only added while it is being shown. The base TryAddTrack
					// returns null, so there it is reported as unhandled.
					if ((wPos.flags & WindowsAPI.SWP_SHOWWINDOW) > 0)
						w = this.TryAddTrack(handle, ref wPos);
				}
				return w != null;
			}
		}
		
		internal virtual bool UpdateTrackState(IntPtr handle)
		{
			if (handle == this.mainHandle) // update all trackwindows
			{
				foreach (TrackWindow trackWindow in this.windows)
					trackWindow.UpdateState();
				return true;
			}
			else
			{
				TrackWindow w = this.FindWindow(handle);
				if (w != null)
					w.UpdateState();
				return w != null;
			}
		}

		/// <summary>
		/// Returns the existing tracker if the handle is already listed. A windowType other than
		/// the three pane types returns null and adds nothing.
		/// </summary>
		internal TrackWindow Add(IntPtr trackHandle, ref WindowsAPI.WINDOWPOS pos, Type windowType)
		{
			TrackWindow w = FindWindow(trackHandle);
			if (w == null)
			{
				if (windowType == typeof(OLReadingPaneTrackWindow))
					this.windows.Add(w = new OLReadingPaneTrackWindow(trackHandle, ref pos));
				else if (windowType == typeof(OLNavigationPaneTrackWindow))
					this.windows.Add(w = new OLNavigationPaneTrackWindow(trackHandle, ref pos));
				else if (windowType == typeof(OLTodoBarTrackWindow))
					this.windows.Add(w = new OLTodoBarTrackWindow(trackHandle, ref pos));
			}
			return w;
		}

		protected virtual TrackWindow TryAddTrack(IntPtr handle, ref WindowsAPI.WINDOWPOS wPos)
		{
			return null;
		}

		internal virtual bool RemoveTrack(IntPtr handle)
		{
			return true;
		}

		internal virtual void Dispose()
		{
			foreach (TrackWindow w in this.windows)
				w.Dispose();
		}
	}

	internal class TrackExplorer : TrackMainWindow
	{
		protected TrackWindow readingPane = null;
		protected TrackWindow navigationPane = null;
		protected TrackWindow todoBar = null;

		internal TrackExplorer(TrackWindows _owner, IntPtr _handle) : base(_owner, _handle)
		{
		}
		
		/// <summary>
		/// Each pane is searched for only while its field is null. The reading pane is an
		/// rctrl_renwnd32 child found inside the first rctrl_renwnd32 child of the host. For each
		/// pane found, the rectangle is taken relative to the main handle, and SWP_SHOWWINDOW is
		/// set only if the pane has the visible style.
		/// </summary>
		internal override void InitTrackWindows(bool updateState)
		{
			WindowsAPI.WINDOWPOS wndPos = new WindowsAPI.WINDOWPOS();
			IntPtr h = IntPtr.Zero;
			if (this.readingPane == null)
			{
				h = Utils.FindAnyChildWindow(this.MainHandle, String.Empty, "rctrl_renwnd32", false);
				if (h != IntPtr.Zero)
				{
					h = Utils.FindAnyChildWindow(h, String.Empty, "rctrl_renwnd32", false);
					if (h != IntPtr.Zero)
					{
						wndPos.flags = 0;
						if (WindowsAPI.CheckVisibleStyle(h))
							wndPos.flags |= WindowsAPI.SWP_SHOWWINDOW;
						WindowsAPI.RectToWindowPos(WindowsAPI.GetWindowRect(h, this.MainHandle), ref wndPos);
						this.readingPane = this.Add(h, ref wndPos, typeof(OLReadingPaneTrackWindow));
					}
				}
			}
			if (this.navigationPane == null)
			{
				h = Utils.FindChildWindowWithControlID(this.MainHandle, String.Empty, "AfxWndW", String.Empty, false, 0x67);				
				if (h != IntPtr.Zero)
				{
					wndPos.flags = 0;
					if (WindowsAPI.CheckVisibleStyle(h))
						wndPos.flags |= WindowsAPI.SWP_SHOWWINDOW;
					WindowsAPI.RectToWindowPos(WindowsAPI.GetWindowRect(h, this.MainHandle), ref wndPos);
					this.navigationPane = this.Add(h, ref wndPos, typeof(OLNavigationPaneTrackWindow));
				}
			}
			// The to-do bar is looked up only when the host version is exactly v2007.
			if (this.todoBar == null && this.owner.HostVersion == OBDELIXHostVersion.v2007)
			{
				h = Utils.FindChildWindowWithControlID(this.MainHandle, String.Empty, "AfxWndW", String.Empty, false, 0x68);
				if (h != IntPtr.Zero)
				{
					wndPos.flags = 0;
					if (WindowsAPI.CheckVisibleStyle(h))
						wndPos.flags |= WindowsAPI.SWP_SHOWWINDOW;
					WindowsAPI.RectToWindowPos(WindowsAPI.GetWindowRect(h, this.MainHandle), ref wndPos);
					this.todoBar = this.Add(h, ref wndPos, typeof(OLTodoBarTrackWindow));
				}
			}

			// The base call then pushes the current state to every child, including those just
			// added.
			base.InitTrackWindows(updateState);
		}

		protected override TrackWindow TryAddTrack(IntPtr trackHandle, ref WindowsAPI.WINDOWPOS wPos)
		{
			TrackWindow w = null;
			string s = WindowsAPI.GetClassName(trackHandle);
			// A shown window is treated as a reading pane only if it has this class and its window
			// ID is 0x66.
			if (s == "rctrl_renwnd32")
			{
				int id = ((IntPtr)WindowsAPI.GetWindowLongCheckUnicode(trackHandle, WindowsAPI.GWL_ID)).ToInt32();
				if (id == 0x66)
					w = this.Add(trackHandle, ref wPos, typeof(OLReadingPaneTrackWindow));
			}
			return w;
		}

		internal override bool RemoveTrack(IntPtr handle)
		{
			TrackWindow wDelete = null;
			foreach (TrackWindow wItem in this.windows)
			{
				if (wItem.Handle == handle)
				{
					wDelete = wItem;
					break;
				}
			}
			if (wDelete != null)
			{
				// Clears whichever pane field pointed at the removed tracker, so the next
				// InitTrackWindows can look that pane up again.
				wDelete.Dispose();
				this.windows.Remove(wDelete);
				if (wDelete == this.readingPane)
					this.readingPane = null;
				if (wDelete == this.navigationPane)
					this.navigationPane = null;
				if (wDelete == this.todoBar)
					this.todoBar = null;
				return true;
			}
			else
				return false;	
		}
	}
}
