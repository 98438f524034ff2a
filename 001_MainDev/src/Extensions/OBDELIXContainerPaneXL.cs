/*
 * Adapts the container pane to its host by checking the host version. Alongside painter choice,
 * header height, edge padding and header offset, it adjusts screen positions by single pixels.
 * OffsetPanePosition moves and resizes both this pane's ScreenPos and the ScreenPos of AppWindow,
 * using a separate table for v2007, v2010 and other versions below v2013. It skips all of this
 * when there is no AppWindow or the host is v2013 or newer. Unlike its sibling pane types, the
 * owner constructor is internal and HostEnableWindow has an empty override.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace ObroVik.Extensions
{
#region OBDELIXContainerControlXL
	[ComVisible(false)]
	public class OBDELIXContainerControlXL: OBDELIXContainerControl
	{
		protected OBDELIXContainerControlXL(): base()
		{ }

		/// <summary>
		/// This constructor is internal, so only code in the same assembly can create this pane
		/// with an owner.
		/// </summary>
		internal OBDELIXContainerControlXL(OBDELIXForm owner): base(owner)
		{ }

		internal override void Initialize(int ItemType, System.IntPtr AHostHandle)
		{
			base.Initialize(ItemType, AHostHandle);
			// Base initialization runs first, and newDesign is only ever set to true here, never
			// cleared.
			if ((int)AppVersion >= (int)OBDELIXHostVersion.v2013)
				this.newDesign = true;
		}

		internal override SkinPainter CreatePainter(int hostVersion)
		{
			// Only v2013 exactly gets the 2013 painter. Values from v2016 up get the 2016 painter,
			// and every other value gets the classic one.
			if (hostVersion >= (int)OBDELIXHostVersion.v2016)
				return new SkinPainterXL2016(this);
			if (hostVersion == (int)OBDELIXHostVersion.v2013)
				return new SkinPainterXL2013(this);
			return new SkinPainterXL(this);
		}

		/// <summary>
		/// The body is empty, so enabling or disabling through this call has no effect for this
		/// pane.
		/// </summary>
		internal override void HostEnableWindow(bool enabled)
		{}

		internal override bool EnableSeparator()
		{
			return true;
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
					if (IsHiddenState())
						return new Padding(2, 2, 2, 2);
					// Unlike its sibling pane types, this one keeps a 2-pixel gap on the edge that
					// faces the host. For example, a Left-docked form gives (5, 5, 2, 6).
					switch (FormLayout)
					{
						case OBDELIXWindowLayout.Left:
							return new Padding(5, 5, 2, 6);
						case OBDELIXWindowLayout.Right:
							return new Padding(2, 5, 5, 6);
						case OBDELIXWindowLayout.Top:
							return new Padding(5, 5, 5, 2);
						case OBDELIXWindowLayout.Bottom:
							return new Padding(5, 2, 5, 6);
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

		internal override void OffsetPanePosition()
		{
			// Every branch below changes AppWindow or reads state next to it, so the method does
			// nothing when there is no AppWindow. It also does nothing from v2013 on.
			if (this.AppWindow == null)
				return;
			if ((int)AppVersion >= (int)OBDELIXHostVersion.v2013)
				return;

			if (this.AppVersion == OBDELIXHostVersion.v2007)
			{
				switch (FormLayout)
				{
					case OBDELIXWindowLayout.Left:
						// On v2007 Left, the pane and the app window both move right by 1 while
						// the app window narrows by 1, so the app window's right edge stays where
						// it was. Bottom has no case and is not changed.
						this.ScreenPos.x++;
						this.AppWindow.ScreenPos.x++;
						this.AppWindow.ScreenPos.cx -= 1;
						break;
					case OBDELIXWindowLayout.Right:
						// On v2007 Right and Top, the pane is moved only while it is hidden.
						if (this.IsHiddenState())
						{
							this.ScreenPos.x--;
							this.AppWindow.ScreenPos.cx -= 1;
						}
						break;
					case OBDELIXWindowLayout.Top:
						if (this.IsHiddenState())
						{
							this.ScreenPos.y++;
							this.AppWindow.ScreenPos.y++;
							this.AppWindow.ScreenPos.cy--;
						}		
						break;
				}
			}
			else if (this.AppVersion == OBDELIXHostVersion.v2010)
			{
				switch (this.FormLayout)
				{
					case OBDELIXWindowLayout.Left:
						// On v2010 Left, moving the app window to x-1 and widening it to cx+1
						// keeps its right edge fixed. The pane moves up 1 and grows by 2 in
						// height, so it reaches one pixel past both its top and bottom edges.
						this.ScreenPos.x--;
						this.AppWindow.ScreenPos.x --;
						this.AppWindow.ScreenPos.cx += 1;
						this.ScreenPos.y -= 1;
						this.ScreenPos.cy += 2;
						break;
					case OBDELIXWindowLayout.Right:
						// The pane moves right by 1 while the app window widens by 1 toward it.
						this.ScreenPos.x++;
						this.AppWindow.ScreenPos.cx += 1;
						this.ScreenPos.y -= 1;
						this.ScreenPos.cy += 2;
						break;
					case OBDELIXWindowLayout.Top:
						this.ScreenPos.y--;
						this.AppWindow.ScreenPos.y --;
						this.AppWindow.ScreenPos.cy += 1;
						break;
					// The app window's y stays the same and its height grows by 1, so its bottom
					// edge moves down to meet the pane, which has moved down by 1.
					case OBDELIXWindowLayout.Bottom:
						this.ScreenPos.y++;
						this.AppWindow.ScreenPos.cy += 1;
						break;
				}
			}
			else 
			{
				// This branch covers every version below v2013 other than v2007 and v2010, which
				// includes versions older than v2007.
				switch (FormLayout)
				{
					case OBDELIXWindowLayout.Left:
						this.ScreenPos.x++;
						this.ScreenPos.y += 1;
						this.ScreenPos.cy -= 1;
						break;
					case OBDELIXWindowLayout.Right:
						this.ScreenPos.x--;
						this.AppWindow.ScreenPos.cx -= 1;
						this.ScreenPos.y += 1;
						this.ScreenPos.cy -= 1;
						break;
					case OBDELIXWindowLayout.Top:
						// The pane moves right by 1 and narrows by 1, so its right edge stays in
						// place. Bottom does the same without moving y.
						this.ScreenPos.x++;
						this.ScreenPos.cx -= 1;
						this.ScreenPos.y++;
						break;
					case OBDELIXWindowLayout.Bottom:
						this.ScreenPos.x++;
						this.ScreenPos.cx -= 1;
						break;
				}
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
				// On v2013+ the header is moved one pixel along x when the pane layout is
				// horizontal, and along y otherwise. Other parts use the base offset.
				if (kind == ObdelixSkinPartKind.Header)
					return this.PaneLayout == ObdelixPaneLayout.plHorizontal ? new System.Drawing.Point(1,0) : new System.Drawing.Point(0,1);
			}
			return base.GetSkinPartOffset(kind);
		}
	}
#endregion
}
