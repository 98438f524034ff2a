/*
 * Adapts the container pane to its host by checking the host version. It picks a skin painter, a
 * header height, padding per docking edge, a header offset and a printing style, switching to the
 * new design from v2013. It also handles WM_WINDOWPOSCHANGING in WndProc. On a v2010 host whose
 * owner form is hidden, it removes the show flag before the base handler sees the message. Any
 * exception in that handling is logged and reported instead of being rethrown.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace ObroVik.Extensions
{
	#region OBDELIXContainerControlWD
	[ComVisible(false)]
	public class OBDELIXContainerControlWD: OBDELIXContainerControl
	{
		protected OBDELIXContainerControlWD(): base()
		{ }

		public OBDELIXContainerControlWD(OBDELIXForm owner): base(owner)
		{ }

		internal override void Initialize(int ItemType, System.IntPtr AHostHandle)
		{
			base.Initialize(ItemType, AHostHandle);
			// Base initialization runs first, and newDesign is only ever set to true here, never
			// cleared.
			if ((int)AppVersion >= (int)OBDELIXHostVersion.v2013)
				this.newDesign = true;
		}

		/// <summary>
		/// The body is empty, so calls made through the base type apply no position offset to this
		/// pane.
		/// </summary>
		internal override void OffsetPanePosition()
		{
		}

		internal override SkinPainter CreatePainter(int hostVersion)
		{
			// Only v2013 exactly gets the 2013 painter. Values from v2016 up get the 2016 painter,
			// and every other value gets the classic one.
			if (hostVersion >= (int)OBDELIXHostVersion.v2016)
				return new SkinPainterWD2016(this);
			if (hostVersion == (int)OBDELIXHostVersion.v2013)
				return new SkinPainterWD2013(this);
			return new SkinPainterWD(this);
		}

		internal override int HeaderHeight
		{
			get
			{
				if ((int)AppVersion >= (int)OBDELIXHostVersion.v2013)
					return GetDPISize(23);
				return base.HeaderHeight;
			}
			set
			{
				base.HeaderHeight = value;
			}	
		}

		public override Padding Padding
		{
			get
			{
				if ((int)AppVersion >= (int)OBDELIXHostVersion.v2013)
				{
					// A hidden pane gets 2 on every side. Unlike its sibling pane types, a
					// Bottom-docked form keeps 2 pixels at the top here: (5, 2, 5, 5).
					if (IsHiddenState())
						return new Padding(2, 2, 2, 2);
					switch (FormLayout)
					{
						case OBDELIXWindowLayout.Left:
							return new Padding(5, 5, 0, 6);
						case OBDELIXWindowLayout.Right:
							return new Padding(0, 5, 5, 5);
						case OBDELIXWindowLayout.Top:
							return new Padding(5, 5, 5, 0);
						case OBDELIXWindowLayout.Bottom:
							return new Padding(5, 2, 5, 5);
						default:
							return new Padding(0, 0, 0, 0);
					}					
				}
				else if ((int)this.AppVersion < (int)OBDELIXHostVersion.v2007)
				{
					// Before v2007, every layout except Bottom reserves 2 pixels at the top. From
					// v2007 up to v2013 the base padding is used.
					if (FormLayout != OBDELIXWindowLayout.Bottom)
						return new Padding(0, 2, 0, 0);
					return base.Padding;
				}
				else
					return base.Padding;
			}
		}

		internal override System.IntPtr PositionInZOrder
		{
			get
			{
				return (System.IntPtr)1;
			}
		}

		internal override bool ObdelixLockWindowUpdate(IntPtr HwndLock)
		{
			// Only hosts older than v2010 get a real lock call. Newer hosts get true with nothing
			// locked.
			if (this.AppVersion < OBDELIXHostVersion.v2010)
				return WindowsAPI.APILockWindowUpdate(HwndLock);
			return true;
		}

		/// <exclude/>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			try
			{
				if (m.Msg == WindowsAPI.WM_WINDOWPOSCHANGING)
				{
					// WINDOWPOS is a struct read out of LParam, so changing pos only changes a
					// local copy until it is written back.
					WindowsAPI.WINDOWPOS pos = ObdelixMarshal.PtrToWINDOWPOS(m.LParam);
					bool showWindow = (pos.flags & WindowsAPI.SWP_SHOWWINDOW) > 0;

					// This checks the owner's HostVersion, not AppVersion, and the version must be
					// exactly v2010. The pane is kept from showing only while its owner form is
					// not visible.
					if (showWindow && (int)this.Owner.HostVersion == (int)OBDELIXHostVersion.v2010 && !this.Owner.Visible)
					{
						Log.AddMessage("EXCLUDE SWP_SHOWWINDOW");
						pos.flags &= ~WindowsAPI.SWP_SHOWWINDOW;
						// Writing the struct back into LParam is what makes the cleared flag reach
						// base.WndProc and the system. Without this step the window would still be
						// shown.
						System.Runtime.InteropServices.Marshal.StructureToPtr(pos, m.LParam, false);
					}
				}

				// This call sits inside the try, so exceptions thrown during base message handling
				// are caught too.
				base.WndProc (ref m);
			}
			catch (Exception ex)
			{
				// The scope string records the message, WParam and LParam in hexadecimal, so the
				// failing message can be identified in the log.
				string scope = string.Format("OBDELIXContainerPaneWD.WndProc({0:x}; {1:x}; {2:x})", m.Msg, m.WParam.ToInt64(), m.LParam.ToInt64());
				Log.AddException(ex.Message, scope);
				// The message result is set to zero before the error is passed on, and the
				// exception is not rethrown.
				m.Result = System.IntPtr.Zero;
				ExceptionManager.ProcessError(ex, this, "WndProc");
			}
		}

		protected override void OnPrint(PaintEventArgs e)
		{
			// From v2013, printing only fills the clip rectangle with BackColor through the
			// current painter.
			if ((int)AppVersion >= (int)OBDELIXHostVersion.v2013)
				this.Painter.FillColor(e.Graphics, e.ClipRectangle, this.BackColor);
			else
				base.OnPrint(e);
		}

		internal override System.Drawing.Point GetSkinPartOffset(ObdelixSkinPartKind kind)
		{
			if ((int)AppVersion >= (int)OBDELIXHostVersion.v2013)
			{
				if (kind == ObdelixSkinPartKind.Header)
					return this.PaneLayout == ObdelixPaneLayout.plHorizontal ? new System.Drawing.Point(1,0) : new System.Drawing.Point(0,1);
			}
			return base.GetSkinPartOffset(kind);
		}
	}
	#endregion
}
