/*
 * Adapts the container pane to its host by checking the host version. From v2013 on it uses the
 * new design: a header height sized by GetDPISize, padding per docking edge, a one-pixel header
 * offset and a flat background when printing. Older versions mostly use the base control's
 * behaviour. Each override reads AppVersion again on every call, and CreatePainter chooses the
 * skin painter from the version it is passed.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace ObroVik.Extensions
{
	#region OBDELIXContainerControlPP
	[ComVisible(false)]
	public class OBDELIXContainerControlPP: OBDELIXContainerControl
	{
		protected OBDELIXContainerControlPP(): base()
		{ }

		public OBDELIXContainerControlPP(OBDELIXForm owner): base(owner)
		{ }

		/// <exclude/>
		internal override void Initialize(int ItemType, System.IntPtr AHostHandle)
		{
			// Runs after the base setup, and it only ever sets newDesign to true; it never clears
			// it.
			base.Initialize(ItemType, AHostHandle);
			if ((int)AppVersion >= (int)OBDELIXHostVersion.v2013)
				this.newDesign = true;
		}

		internal override SkinPainter CreatePainter(int hostVersion)
		{
			// Versions from v2016 up get the 2016 painter, and only v2013 exactly gets the 2013
			// one. Any value above v2013 but below v2016 falls through to the classic painter.
			if (hostVersion >= (int)OBDELIXHostVersion.v2016)
				return new SkinPainterPP2016(this);
			if (hostVersion == (int)OBDELIXHostVersion.v2013)
				return new SkinPainterPP2013(this);
			return new SkinPainterPP(this);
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

		/// <summary>
		/// The body is empty, so calls made through the base type apply no position offset to this
		/// pane.
		/// </summary>
		internal override void OffsetPanePosition()
		{
		}

		public override Padding Padding
		{
			get
			{
				if ((int)AppVersion >= (int)OBDELIXHostVersion.v2013)
				{
					// Padding takes (left, top, right, bottom), and a hidden pane gets 2 on every
					// side. For example, a Left-docked form gives 5, 5, 0, 6.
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
							return new Padding(5, 0, 5, 5);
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

		internal override bool EnableSeparator()
		{
			return true;
		}

		internal override void DoResize(bool checkIgnore)
		{
			// The checkIgnore argument is ignored, and the base always receives true.
			base.DoResize(true);
		}

		internal override bool ObdelixLockWindowUpdate(IntPtr HwndLock)
		{
			// Only hosts older than v2010 get a real lock call. Newer hosts are told the call
			// succeeded even though nothing is locked.
			if (this.AppVersion < OBDELIXHostVersion.v2010)
				return WindowsAPI.APILockWindowUpdate(HwndLock);
			return true;
		}

		protected override void OnPrint(PaintEventArgs e)
		{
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
				// horizontal, and along y otherwise. Other parts, and older versions, use the base
				// offset.
				if (kind == ObdelixSkinPartKind.Header)
					return this.PaneLayout == ObdelixPaneLayout.plHorizontal ? new System.Drawing.Point(1,0) : new System.Drawing.Point(0,1);
			}
			return base.GetSkinPartOffset(kind);
		}
	}
	#endregion
}
