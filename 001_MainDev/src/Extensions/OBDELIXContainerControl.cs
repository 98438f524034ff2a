using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ObroVik.Extensions
{
	#region OBDELIXContainerControl
	/// <summary>
	/// The pane that holds an OBDELIXForm in the region it takes from a host window: a splitter on the side
	/// that faces the host window, a header with the caption and the close button, and the form below it.
	/// </summary>
	[ComVisible(false)]
	public class OBDELIXContainerControl: Control
	{
		private OBDELIXForm owner = null;
		private ObdelixContainer containerForm = null;
		private SkinPainter painter = null;
		private OBDELIXHostVersion appVersion = OBDELIXHostVersion.vUnknown;
		private ThemeColorIndex themeIndex = ThemeColorIndex.Unknown;
		private int itemType = 0;
		private int headerHeight = 0;
		private int splitterSize = -1;
		private string caption = string.Empty;
		// the pane's own place in the host window's parent
		internal WindowsAPI.WINDOWPOS ScreenPos = new WindowsAPI.WINDOWPOS();
		private bool headerHighlight = false;
		private bool needResize = true;
		private OBDELIXDrawControlState closeState = OBDELIXDrawControlState.Up;
		private bool splitterDragging = false;
		private Point dragStart;
		internal bool newDesign = false;
		internal bool fIsInspector = false;
		// the pane's header, splitter and buttons painted once for the background
		internal Image fPaneBitmap = null;
		// the parts of the pane the background does not paint under
		internal ObdelixPaneParts fMainParts = null;

		protected OBDELIXContainerControl(): base()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			containerForm = new ObdelixContainer(this);
			Visible = false;
		}

		public OBDELIXContainerControl(OBDELIXForm owner): this()
		{
			this.owner = owner;
		}

		#region Properties
		internal OBDELIXForm Owner { get { return owner; } }
		internal ObdelixAppWindow AppWindow { get { return owner != null ? owner.AppWindow : null; } }
		internal OBDELIXHostVersion AppVersion { get { return appVersion; } }
		internal bool NewDesign { get { return newDesign; } }
		internal SkinPainter Painter { get { return painter; } }
		internal ThemeColorIndex ThemeIndex { get { return themeIndex; } }
		internal ObdelixTaskPanePreset Preset { get { return ObdelixTaskPanePreset.tpsDefault; } }
		internal ObdelixContainer ContainerForm { get { return containerForm; } }
		internal int ItemType { get { return itemType; } }
		internal ObdelixItemType FormItemType { get { return (ObdelixItemType)itemType; } }
		internal IntPtr ObdelixHandle { get { return Handle; } }
		internal string Caption { get { return caption; } }

		internal OBDELIXWindowLayout FormLayout
		{
			get { return owner != null ? owner.ObdelixLayout : OBDELIXWindowLayout.Right; }
		}

		internal ObdelixPaneLayout PaneLayout
		{
			get
			{
				switch (FormLayout)
				{
					case OBDELIXWindowLayout.Top:
					case OBDELIXWindowLayout.Bottom:
					case OBDELIXWindowLayout.DockTop:
					case OBDELIXWindowLayout.DockBottom:
						return ObdelixPaneLayout.plHorizontal;
					default:
						return ObdelixPaneLayout.plVertical;
				}
			}
		}

		private Rectangle PaneBounds
		{
			get { return new Rectangle(ScreenPos.x, ScreenPos.y, ScreenPos.cx, ScreenPos.cy); }
			set
			{
				ScreenPos.x = value.X;
				ScreenPos.y = value.Y;
				ScreenPos.cx = value.Width;
				ScreenPos.cy = value.Height;
			}
		}

		internal virtual int HeaderHeight
		{
			get { return headerHeight > 0 ? headerHeight : GetDPISize(20); }
			set { headerHeight = value; }
		}

		public new virtual Padding Padding
		{
			get { return base.Padding; }
			set { base.Padding = value; }
		}

		internal virtual IntPtr PositionInZOrder { get { return IntPtr.Zero; } }

		internal int SplitterSize
		{
			get
			{
				if (owner == null || owner.fAppWindowProperty.Splitter == 0) return 0;
				return GetDPISize(splitterSize >= 0 ? splitterSize : owner.SplitterSize);
			}
		}
		#endregion

		#region Initialization
		internal virtual void Initialize(int ItemType, IntPtr AHostHandle)
		{
			itemType = ItemType;
			appVersion = owner != null ? (OBDELIXHostVersion)owner.HostVersion : OBDELIXHostVersion.vUnknown;
			themeIndex = ReadThemeIndex(appVersion);
			painter = CreatePainter((int)appVersion);
			painter.InitThemeColor(themeIndex);
			BackColor = painter.WndColor.Background;
			Font = SystemFonts.MessageBoxFont;
		}

		internal virtual SkinPainter CreatePainter(int hostVersion)
		{
			return new SkinPainter(this);
		}

		// the Office theme the user chose (Office stores it per version under Common\UI Theme)
		private static ThemeColorIndex ReadThemeIndex(OBDELIXHostVersion version)
		{
			int theme = 0;
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + (int)version + @".0\Common"))
			{
				if (key != null) theme = Convert.ToInt32(key.GetValue("UI Theme", 0));
			}
			switch (version)
			{
				case OBDELIXHostVersion.v2016:
					switch (theme)
					{
						case 3: return ThemeColorIndex.Office2016_DarkGray;
						case 4: return ThemeColorIndex.Office2016_Black;
						case 5: return ThemeColorIndex.Office2016_White;
						default: return ThemeColorIndex.Office2016_Colorful;
					}
				case OBDELIXHostVersion.v2013:
					switch (theme)
					{
						case 1: return ThemeColorIndex.Office2013_LightGray;
						case 2: return ThemeColorIndex.Office2013_DarkGray;
						default: return ThemeColorIndex.Office2013_White;
					}
				case OBDELIXHostVersion.v2010:
					switch (theme)
					{
						case 2: return ThemeColorIndex.Office2010_Silver;
						case 3: return ThemeColorIndex.Office2010_Black;
						default: return ThemeColorIndex.Office2010_Blue;
					}
				case OBDELIXHostVersion.v2007:
					return ThemeColorIndex.Office2007_Blue;
				default:
					return ThemeColorIndex.Classic;
			}
		}

		internal void SetCaption(string value)
		{
			caption = value ?? string.Empty;
			Invalidate();
		}

		// puts the pane in the host window and the form in the pane
		internal void Embed(IntPtr parentHandle)
		{
			if (WindowsAPI.GetParent(Handle) != parentHandle)
				WindowsAPI.SetParent(Handle, parentHandle);
			if (owner != null && WindowsAPI.GetParent(owner.Handle) != Handle)
				WindowsAPI.SetParent(owner.Handle, Handle);
			NeedResize();
		}
		#endregion

		#region Virtual members the hosts refine
		internal virtual void OffsetPanePosition()
		{
		}

		internal virtual bool ObdelixLockWindowUpdate(IntPtr HwndLock)
		{
			return WindowsAPI.APILockWindowUpdate(HwndLock);
		}

		internal virtual Point GetSkinPartOffset(ObdelixSkinPartKind kind)
		{
			return Point.Empty;
		}

		internal virtual bool EnableUpdateUIState()
		{
			return true;
		}

		internal virtual bool EnableSeparator()
		{
			return false;
		}

		internal virtual void HostEnableWindow(bool enable)
		{
			Enabled = enable;
		}

		// the Office theme changed: new colours, the painted parts again
		internal virtual void DoThemeChanged()
		{
			themeIndex = ReadThemeIndex(appVersion);
			painter.InitThemeColor(themeIndex);
			BackColor = painter.WndColor.Background;
			ReleasePaneBitmap();
			Invalidate();
		}

		internal virtual void GetButtonSize(OBDELIXDrawControlType kind, ref int AWidth, ref int AHeight)
		{
			AHeight = Math.Max(0, HeaderHeight - 4);
			AWidth = AHeight;
		}

		// the layouts (OBDELIXLayoutsOL bits) in which other regions of the host window are shown
		internal virtual int GetExistingLayouts()
		{
			int layouts = 0;
			ObdelixAppWindow appWindow = AppWindow;
			if (appWindow == null) return layouts;
			IntPtr proc = WindowsAPI.GetWindowLongCheckUnicode(appWindow.Handle, WindowsAPI.GWL_WNDPROC);
			OBDELIXWindowLayout[] sides = { OBDELIXWindowLayout.Left, OBDELIXWindowLayout.Top, OBDELIXWindowLayout.Right, OBDELIXWindowLayout.Bottom };
			OBDELIXLayoutsOL[] bits = { OBDELIXLayoutsOL.loLeft, OBDELIXLayoutsOL.loTop, OBDELIXLayoutsOL.loRight, OBDELIXLayoutsOL.loBottom };
			for (int i = 0; i < sides.Length; i++)
			{
				if (sides[i] == FormLayout) continue;
				if (WindowsAPI.CallWindowProc(proc, appWindow.Handle, (int)SubclassMessages.msgExistsLayout, (IntPtr)(int)sides[i], IntPtr.Zero) == (IntPtr)OBDELIXForm.msgTRUE)
					layouts |= (int)bits[i];
			}
			return layouts;
		}

		// the part of the host window the host's own content takes
		internal virtual WindowsAPI.RECT GetSuperGridArea(IntPtr hostHandle)
		{
			WindowsAPI.RECT area;
			WindowsAPI.GetWindowRect(hostHandle, out area);
			return area;
		}

		// the host window lost part of its area: its scroll bars are drawn again where they are now
		internal virtual void UpdateAppScrollBar()
		{
			if (AppWindow != null) WindowsAPI.Invalidate(AppWindow.Handle);
		}
		#endregion

		#region States and sizes
		internal int GetDPISize(int size)
		{
			int dpi = owner != null ? owner.DPI : 96;
			return WindowsAPI.MulDiv(size, dpi, 96);
		}

		internal bool IsHiddenState()
		{
			return owner != null && owner.FormRegion.fState == ObdelixInternalRegionState.ssHidden;
		}

		internal bool IsMinimizedState()
		{
			return owner != null && owner.FormRegion.fState == ObdelixInternalRegionState.ssMinimized;
		}

		internal bool IsDockLayout()
		{
			return owner != null && owner.IsDockLayout();
		}

		internal bool IsClientLayout()
		{
			return owner != null && owner.IsClientLayout;
		}

		internal bool IsDockMinimizedState()
		{
			return IsDockLayout() && IsMinimizedState();
		}

		internal bool IsHeaderPresent()
		{
			if (owner == null) return false;
			return owner.fAppWindowProperty.AlwaysShowHeader || owner.fAppWindowProperty.CloseButton || containerForm.Count > 1 || IsMinimizedState();
		}

		internal bool IsHeaderHighlight()
		{
			return headerHighlight;
		}

		// the item of the region's list under the mouse
		private int highlightedItem = -1;

		internal bool IsItemHighlight(int index)
		{
			return index >= 0 && index == highlightedItem;
		}

		internal bool IsItemHighlight(OBDELIXContainerItem item)
		{
			return item != null && IsItemHighlight(containerForm.GetIndex(item.Param));
		}

		internal int TaskMenuItemHeight { get { return GetDPISize(22); } }
		internal int TaskIconWidth { get { return GetDPISize(16); } }
		internal int TaskIconHeight { get { return GetDPISize(16); } }
		internal int TaskButtonOffset { get { return GetDPISize(4); } }

		// the size of the region as the user left it: width for left/right, height for top/bottom
		internal void GetUserSize(ref int size)
		{
			if (PaneBounds.IsEmpty) return;
			size = PaneLayout == ObdelixPaneLayout.plVertical ? PaneBounds.Width : PaneBounds.Height;
		}

		// the size the region takes now
		private int RegionSize(int available)
		{
			int size;
			if (IsMinimizedState())
				size = HeaderHeight + (PaneLayout == ObdelixPaneLayout.plVertical ? Padding.Horizontal : Padding.Vertical);
			else
			{
				size = owner.FormRegion.Size;
				if (size <= 0)
				{
					size = PaneLayout == ObdelixPaneLayout.plVertical ? owner.Width + Padding.Horizontal : owner.Height + Padding.Vertical;
					if (PaneLayout == ObdelixPaneLayout.plHorizontal && IsHeaderPresent()) size += HeaderHeight;
					size += SplitterSize;
					owner.FormRegion.Size = size;
				}
			}
			return Math.Max(0, Math.Min(size, available - Utils.MinAppWindowWidth));
		}

		// splits the host window's rectangle (MainPos) into the pane's and the one left to the host window (ScreenPos)
		internal void RecalcScreenPosition()
		{
			ObdelixAppWindow appWindow = AppWindow;
			if (appWindow == null || owner == null) return;
			WindowsAPI.WINDOWPOS main = appWindow.MainPos;
			WindowsAPI.WINDOWPOS screen = main;
			switch (FormLayout)
			{
				case OBDELIXWindowLayout.Left:
				case OBDELIXWindowLayout.DockLeft:
				{
					int size = RegionSize(main.cx);
					PaneBounds = new Rectangle(main.x, main.y, size, main.cy);
					screen.x = main.x + size;
					screen.cx = main.cx - size;
					break;
				}
				case OBDELIXWindowLayout.Top:
				case OBDELIXWindowLayout.DockTop:
				{
					int size = RegionSize(main.cy);
					PaneBounds = new Rectangle(main.x, main.y, main.cx, size);
					screen.y = main.y + size;
					screen.cy = main.cy - size;
					break;
				}
				case OBDELIXWindowLayout.Bottom:
				case OBDELIXWindowLayout.DockBottom:
				{
					int size = RegionSize(main.cy);
					screen.cy = main.cy - size;
					PaneBounds = new Rectangle(main.x, main.y + screen.cy, main.cx, size);
					break;
				}
				case OBDELIXWindowLayout.Client:
					PaneBounds = new Rectangle(main.x, main.y, main.cx, main.cy);
					break;
				default:
				{
					int size = RegionSize(main.cx);
					screen.cx = main.cx - size;
					PaneBounds = new Rectangle(main.x + screen.cx, main.y, size, main.cy);
					break;
				}
			}
			appWindow.ScreenPos = screen;
			OffsetPanePosition();
		}

		internal void NeedResize()
		{
			needResize = true;
		}

		// puts the pane at its place in the host window and lays out its parts
		internal virtual void DoResize(bool force)
		{
			if (PaneBounds.IsEmpty || !IsHandleCreated) return;
			if (force || needResize || Bounds != PaneBounds)
			{
				needResize = false;
				WindowsAPI.SetWindowPosAndRestoreStyle(Handle, PositionInZOrder, PaneBounds.X, PaneBounds.Y, PaneBounds.Width, PaneBounds.Height,
					WindowsAPI.SWP_NOACTIVATE | (PositionInZOrder == IntPtr.Zero ? WindowsAPI.SWP_NOZORDER : 0));
				Anchor = AnchorOfLayout();
			}
			LayoutOwner();
			Invalidate();
		}

		// keeps the pane at its side when the host window is resized
		private AnchorStyles AnchorOfLayout()
		{
			switch (FormLayout)
			{
				case OBDELIXWindowLayout.Left:
				case OBDELIXWindowLayout.DockLeft:
					return AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
				case OBDELIXWindowLayout.Top:
				case OBDELIXWindowLayout.DockTop:
					return AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
				case OBDELIXWindowLayout.Bottom:
				case OBDELIXWindowLayout.DockBottom:
					return AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
				case OBDELIXWindowLayout.Client:
					return AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
				default:
					return AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			}
		}

		internal void DoAfterResize()
		{
			if (AppWindow != null && Visible) DoResize(false);
		}

		internal Rectangle SplitterBounds
		{
			get
			{
				Rectangle r = ClientRectangle;
				int size = SplitterSize;
				if (size <= 0) return Rectangle.Empty;
				switch (FormLayout)
				{
					case OBDELIXWindowLayout.Left:
					case OBDELIXWindowLayout.DockLeft:
						return new Rectangle(r.Right - size, r.Top, size, r.Height);
					case OBDELIXWindowLayout.Top:
					case OBDELIXWindowLayout.DockTop:
						return new Rectangle(r.Left, r.Bottom - size, r.Width, size);
					case OBDELIXWindowLayout.Bottom:
					case OBDELIXWindowLayout.DockBottom:
						return new Rectangle(r.Left, r.Top, r.Width, size);
					case OBDELIXWindowLayout.Client:
						return Rectangle.Empty;
					default:
						return new Rectangle(r.Left, r.Top, size, r.Height);
				}
			}
		}

		// the pane without its splitter and padding
		private Rectangle InnerBounds
		{
			get
			{
				Rectangle r = ClientRectangle;
				int size = SplitterSize;
				if (size > 0)
				{
					switch (FormLayout)
					{
						case OBDELIXWindowLayout.Left:
						case OBDELIXWindowLayout.DockLeft:
							r.Width -= size;
							break;
						case OBDELIXWindowLayout.Top:
						case OBDELIXWindowLayout.DockTop:
							r.Height -= size;
							break;
						case OBDELIXWindowLayout.Bottom:
						case OBDELIXWindowLayout.DockBottom:
							r.Y += size;
							r.Height -= size;
							break;
						case OBDELIXWindowLayout.Client:
							break;
						default:
							r.X += size;
							r.Width -= size;
							break;
					}
				}
				Padding p = Padding;
				return new Rectangle(r.X + p.Left, r.Y + p.Top, Math.Max(0, r.Width - p.Horizontal), Math.Max(0, r.Height - p.Vertical));
			}
		}

		internal Rectangle HeaderBounds
		{
			get
			{
				if (!IsHeaderPresent()) return Rectangle.Empty;
				Rectangle inner = InnerBounds;
				return new Rectangle(inner.X, inner.Y, inner.Width, Math.Min(HeaderHeight, inner.Height));
			}
		}

		internal Rectangle CloseButtonBounds
		{
			get
			{
				Rectangle header = HeaderBounds;
				if (header.IsEmpty || owner == null || !owner.fAppWindowProperty.CloseButton) return Rectangle.Empty;
				int width = 0, height = 0;
				GetButtonSize(OBDELIXDrawControlType.Close, ref width, ref height);
				return new Rectangle(header.Right - width - 2, header.Top + (header.Height - height) / 2, width, height);
			}
		}

		// gives the form the part of the pane below the header
		private void LayoutOwner()
		{
			if (owner == null) return;
			Rectangle inner = InnerBounds;
			Rectangle header = HeaderBounds;
			if (!header.IsEmpty)
			{
				inner.Y += header.Height;
				inner.Height = Math.Max(0, inner.Height - header.Height);
			}
			if (owner.Bounds != inner) owner.Bounds = inner;
		}

		internal void SetItemsList()
		{
			NeedResize();
			Invalidate();
		}

		// the user dragged the splitter by the distance
		internal void SetSplitterMove(short dx, short dy)
		{
			if (owner == null || PaneBounds.IsEmpty) return;
			int size;
			switch (FormLayout)
			{
				case OBDELIXWindowLayout.Left:
				case OBDELIXWindowLayout.DockLeft:
					size = PaneBounds.Width + dx;
					break;
				case OBDELIXWindowLayout.Top:
				case OBDELIXWindowLayout.DockTop:
					size = PaneBounds.Height + dy;
					break;
				case OBDELIXWindowLayout.Bottom:
				case OBDELIXWindowLayout.DockBottom:
					size = PaneBounds.Height - dy;
					break;
				default:
					size = PaneBounds.Width - dx;
					break;
			}
			Point wanted = PaneLayout == ObdelixPaneLayout.plVertical ? new Point(size, PaneBounds.Height) : new Point(PaneBounds.Width, size);
			if (owner.VerifyConstraints(wanted) && AppWindow != null)
			{
				NeedResize();
				AppWindow.ObdelixRefresh();
			}
		}

		// the caption or picture of a form of the region changed
		internal void ContainerRefresh(ObdelixRefreshKind kind, bool force, IntPtr lParam)
		{
			if (kind == ObdelixRefreshKind.Caption && owner != null)
				caption = owner.Text;
			if (force) NeedResize();
			Invalidate();
		}

		// lights the header up to draw the user's attention to the pane
		internal bool HighlightRequest(IntPtr lParam)
		{
			if (!Visible) return false;
			headerHighlight = lParam != IntPtr.Zero;
			Invalidate();
			return true;
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			if (painter == null)
			{
				base.OnPaint(e);
				return;
			}
			painter.DrawBackGround(e.Graphics, ClientRectangle);
			DrawParts(e.Graphics);
		}

		// the splitter, the header with caption and close button, the border
		private void DrawParts(Graphics g)
		{
			Rectangle splitter = SplitterBounds;
			if (!splitter.IsEmpty) painter.DrawSplitter(g, splitter);
			Rectangle header = HeaderBounds;
			if (!header.IsEmpty)
			{
				if (IsMinimizedState()) painter.DrawHeaderMinimize(g, header, 0);
				else painter.DrawHeader(g, header, 0);
				Rectangle close = CloseButtonBounds;
				Rectangle text = new Rectangle(header.X + GetDPISize(4), header.Y, Math.Max(0, (close.IsEmpty ? header.Right : close.Left) - header.X - GetDPISize(4)), header.Height);
				TextRenderer.DrawText(g, caption, Font, text, painter.GetPaneTextColor(OBDELIXDrawControlState.Up),
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
				if (!close.IsEmpty) painter.DrawPaneButton(g, close, OBDELIXDrawControlType.Close, closeState, 1f);
			}
			if (owner != null && owner.fAppWindowProperty.RegionBorder == OBDELIXInternalRegionBorderStyle.FixedSingle)
				painter.DrawBorder(g, ClientRectangle, 1);
		}

		// paints the pane's parts once into fPaneBitmap (transparent where the background shows)
		internal void PaintBitmap(int width, int height)
		{
			ReleasePaneBitmap();
			if (painter == null || width <= 0 || height <= 0) return;
			Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.Transparent);
				DrawParts(g);
			}
			fPaneBitmap = bitmap;
			if (fMainParts == null) fMainParts = new ObdelixPaneParts(this);
		}

		private void ReleasePaneBitmap()
		{
			if (fPaneBitmap != null)
			{
				fPaneBitmap.Dispose();
				fPaneBitmap = null;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			ReleasePaneBitmap();
			base.OnResize(e);
		}
		#endregion

		#region Mouse
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left) return;
			if (CloseButtonBounds.Contains(e.Location))
			{
				closeState = OBDELIXDrawControlState.Down;
				Invalidate(CloseButtonBounds);
			}
			else if (SplitterBounds.Contains(e.Location))
			{
				splitterDragging = true;
				dragStart = e.Location;
				Capture = true;
			}
			else if (HeaderBounds.Contains(e.Location) && IsMinimizedState() && owner.IsExpandFromMinimizedState())
			{
				owner.SetRegionState(ObdelixInternalRegionState.ssNormal);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (splitterDragging) return;
			OBDELIXDrawControlState state = CloseButtonBounds.Contains(e.Location)
				? (e.Button == MouseButtons.Left ? OBDELIXDrawControlState.Down : OBDELIXDrawControlState.Focused)
				: OBDELIXDrawControlState.Up;
			if (state != closeState)
			{
				closeState = state;
				Invalidate(CloseButtonBounds);
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (closeState != OBDELIXDrawControlState.Up)
			{
				closeState = OBDELIXDrawControlState.Up;
				Invalidate(CloseButtonBounds);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (splitterDragging)
			{
				splitterDragging = false;
				Capture = false;
				SetSplitterMove((short)(e.X - dragStart.X), (short)(e.Y - dragStart.Y));
				return;
			}
			bool clicked = closeState == OBDELIXDrawControlState.Down && CloseButtonBounds.Contains(e.Location);
			closeState = OBDELIXDrawControlState.Up;
			Invalidate(CloseButtonBounds);
			if (clicked && owner != null)
				SubclassMessages.msgObdelixCloseButtonClick.SendMessage(owner.fAppWindowProperty.ReceiverHandle, owner.Handle, IntPtr.Zero);
		}
		#endregion

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == (int)SubclassMessages.msgObdelixCommand && (int)m.WParam == 322)
			{
				// the splitter size changes
				splitterSize = (int)m.LParam;
				NeedResize();
				if (AppWindow != null) AppWindow.ObdelixRefresh();
				m.Result = new IntPtr(OBDELIXForm.msgTRUE);
				return;
			}
			base.WndProc(ref m);
		}
	}
	#endregion

	/// <summary>
	/// The parts of a container pane its background is not painted under: the form it holds.
	/// </summary>
	internal class ObdelixPaneParts
	{
		private readonly OBDELIXContainerControl pane;

		internal ObdelixPaneParts(OBDELIXContainerControl pane)
		{
			this.pane = pane;
		}

		// takes the parts, moved by dx and dy, out of the region
		internal void UpdateRegion(Region region, int dx, int dy)
		{
			if (pane.Owner == null || !pane.Owner.Visible) return;
			Rectangle form = pane.Owner.Bounds;
			form.Offset(dx, dy);
			region.Exclude(form);
		}
	}

	/// <summary>
	/// The sides of a region at which other regions of the host window are shown.
	/// </summary>
	[Flags]
	internal enum OBDELIXLayoutsOL
	{
		loNone = 0,
		loLeft = 1,
		loTop = 2,
		loRight = 4,
		loBottom = 8
	}
}
