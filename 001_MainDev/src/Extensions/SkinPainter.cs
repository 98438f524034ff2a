using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ObroVik.Extensions {
#pragma warning disable 1591
    /// <summary>
    /// Paints a container pane in the colours of its host's theme. The parts (background strips of the themes,
    /// button glyphs) come from one skin bitmap, which is drawn here.
    /// </summary>
    internal class SkinPainter {
        private const int PartSize = 16;
        private const int BackGroundHeight = 32;
        private static Bitmap skinBitmap = null;

        protected OBDELIXContainerControl pane;
        protected OBDELIXHostVersion appVersion;
        protected bool newDesign;
        internal ButtonColor BtnColor;
        internal WindowColor WndColor;
        internal OfficeColors OfficeColor = new OfficeColors();

        internal SkinPainter(OBDELIXContainerControl owner) {
            pane = owner;
            appVersion = owner.AppVersion;
            newDesign = owner.NewDesign;
        }

        #region Theme colours
        internal virtual void InitThemeColor(ThemeColorIndex index) {
            newDesign = pane.NewDesign;
            switch (index) {
                case ThemeColorIndex.Office2016_Colorful:
                case ThemeColorIndex.Office2016_White:
                case ThemeColorIndex.Office2013_White:
                    WndColor.Background = OfficeColor.cl2013WhiteWndBack;
                    WndColor.Border = Color.FromArgb(212, 212, 212);
                    break;
                case ThemeColorIndex.Office2016_MediumGray:
                case ThemeColorIndex.Office2013_LightGray:
                    WndColor.Background = OfficeColor.cl2013LightWndBack;
                    WndColor.Border = Color.FromArgb(198, 198, 198);
                    break;
                case ThemeColorIndex.Office2016_DarkGray:
                case ThemeColorIndex.Office2013_DarkGray:
                    WndColor.Background = OfficeColor.cl2013DarkWndBack;
                    WndColor.Border = Color.FromArgb(171, 171, 171);
                    break;
                case ThemeColorIndex.Office2016_Black:
                    WndColor.Background = OfficeColor.cl2016BlackWndBack;
                    WndColor.Border = Color.FromArgb(68, 68, 68);
                    break;
                case ThemeColorIndex.Office2010_Blue:
                    WndColor.Background = OfficeColor.cl2010BlueWndBackBegin;
                    WndColor.Border = OfficeColor.cl2010BlueWndFrame;
                    break;
                case ThemeColorIndex.Office2010_Silver:
                    WndColor.Background = OfficeColor.cl2010SilverWndBackBegin;
                    WndColor.Border = OfficeColor.cl2010SilverWndFrame;
                    break;
                case ThemeColorIndex.Office2010_Black:
                    WndColor.Background = OfficeColor.cl2010BlackWndBackBegin;
                    WndColor.Border = OfficeColor.cl2010BlackWndFrame;
                    break;
                default:
                    WndColor.Background = OfficeColor.clXPClassicWndBack;
                    WndColor.Border = OfficeColor.clXPClassicWndFrame;
                    break;
            }
            WndColor.Shadow = Color.FromArgb(64, 0, 0, 0);
            WndColor.Caption = GetPaneTextColor(OBDELIXDrawControlState.Up);
            BtnColor.Border = OfficeColor.clXPClassicBtnFrame;
            BtnColor.BorderShadow = WndColor.Border;
            BtnColor.Background = WndColor.Background;
            BtnColor.FocusedBegin = OfficeColor.clXPClassicBtnFocusedBegin;
            BtnColor.FocusedEnd = OfficeColor.clXPClassicBtnFocusedEnd;
            BtnColor.SelectedBegin = OfficeColor.clXPClassicBtnSelectBegin;
            BtnColor.SelectedEnd = OfficeColor.clXPClassicBtnSelectEnd;
            BtnColor.PaneBegin = OfficeColor.clXPClassicPaneBegin;
            BtnColor.PaneEnd = OfficeColor.clXPClassicPaneEnd;
        }

        internal virtual Color GetPaneTextColor(OBDELIXDrawControlState state) {
            if (state == OBDELIXDrawControlState.Disabled)
                return SystemColors.GrayText;
            return pane.ThemeIndex == ThemeColorIndex.Office2016_Black ? Color.White : Color.FromArgb(59, 59, 59);
        }
        #endregion

        #region Parts of the pane
        protected internal virtual void DrawBackGround(Graphics dc, Rectangle rect) {
            FillColor(dc, rect, pane.BackColor);
        }

        internal virtual void DrawHeader(Graphics dc, Rectangle rect, int BorderSize) {
            if (pane.IsHeaderHighlight())
                FillColor(dc, rect, BtnColor.FocusedBegin);
            DrawHeaderBorder(dc, rect, BorderSize);
        }

        internal virtual void DrawHeaderMinimize(Graphics dc, Rectangle rect, int BorderSize) {
            DrawHeader(dc, rect, BorderSize);
        }

        internal virtual void DrawHeaderBorder(Graphics dc, Rectangle rect, int width) {
            if (width > 0)
                DrawFrame(dc, rect, width, WndColor.Border);
        }

        internal virtual void DrawBorder(Graphics dc, Rectangle rect, int depth) {
            if (depth > 0)
                DrawFrame(dc, rect, depth, WndColor.Border);
        }

        internal virtual void DrawSplitter(Graphics dc, Rectangle rect) {
            FillColor(dc, rect, WndColor.Background);
            using (Pen pen = new Pen(WndColor.Border)) {
                if (rect.Width < rect.Height)
                    dc.DrawLine(pen, rect.Left + rect.Width / 2, rect.Top, rect.Left + rect.Width / 2, rect.Bottom);
                else
                    dc.DrawLine(pen, rect.Left, rect.Top + rect.Height / 2, rect.Right, rect.Top + rect.Height / 2);
            }
        }

        internal virtual void DrawSplitterButton(Graphics dc, Rectangle rect, OBDELIXDrawControlState state) {
            DrawButtonState(dc, rect, state);
            Rectangle skin = GetSkinRect(OBDELIXDrawControlType.Splitter, state);
            DrawImage(dc, GetImageRect(rect, skin), skin);
        }

        internal virtual void DrawSeparator(Graphics dc, Rectangle rect) {
            using (Pen pen = new Pen(WndColor.Border)) {
                dc.DrawLine(pen, rect.Left, rect.Top + rect.Height / 2, rect.Right, rect.Top + rect.Height / 2);
            }
        }

        internal virtual void DrawPaneButton(Graphics dc, Rectangle btnRect, OBDELIXDrawControlType btnImage, OBDELIXDrawControlState state, float alpha) {
            if (btnImage == OBDELIXDrawControlType.Splitter) {
                DrawSplitterButton(dc, btnRect, state);
                return;
            }
            DrawButtonState(dc, btnRect, state);
            Rectangle skin = GetSkinRect(btnImage, state);
            DrawImage(dc, GetImageRect(btnRect, skin), skin, state == OBDELIXDrawControlState.Disabled ? alpha * 0.5f : alpha);
        }

        private void DrawButtonState(Graphics dc, Rectangle rect, OBDELIXDrawControlState state) {
            switch (state) {
                case OBDELIXDrawControlState.Focused:
                    FillGradient(dc, rect, BtnColor.FocusedBegin, BtnColor.FocusedEnd);
                    break;
                case OBDELIXDrawControlState.Down:
                case OBDELIXDrawControlState.Selected:
                    FillGradient(dc, rect, BtnColor.SelectedBegin, BtnColor.SelectedEnd);
                    break;
            }
        }

        internal virtual void DrawMenuItem(Graphics dc, MenuItem menuItem, Rectangle rect, Font font, DrawItemState state, ObdelixTaskPanePreset preset) {
            bool selected = (state & DrawItemState.Selected) == DrawItemState.Selected || pane.IsItemHighlight(menuItem.Index);
            FillColor(dc, rect, selected ? BtnColor.FocusedBegin : WndColor.Background);
            OBDELIXContainerItem item = pane.ContainerForm[menuItem.Index];
            string caption = item != null ? item.Param.Caption : menuItem.Text;
            Rectangle text = new Rectangle(rect.Left + pane.TaskButtonOffset + rect.Height, rect.Top, Math.Max(0, rect.Width - rect.Height - pane.TaskButtonOffset), rect.Height);
            using (Font itemFont = menuItem.DefaultItem ? new Font(font, FontStyle.Bold) : new Font(font, font.Style)) {
                TextRenderer.DrawText(dc, caption, itemFont, text, GetPaneTextColor(OBDELIXDrawControlState.Up), TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            if (item != null && item.Icon != null)
                dc.DrawImage(item.Icon, new Rectangle(rect.Left + (rect.Height - pane.TaskIconWidth) / 2, rect.Top + (rect.Height - pane.TaskIconHeight) / 2, pane.TaskIconWidth, pane.TaskIconHeight));
        }

        internal virtual void DrawGalleryItem(Graphics dc, Rectangle rect, OBDELIXContainerItem item, OBDELIXDrawControlState state, float alpha) {
            if (state == OBDELIXDrawControlState.Up && pane.IsItemHighlight(item))
                state = OBDELIXDrawControlState.Focused;
            DrawButtonState(dc, rect, state);
        }

        // the shadow of a floating pane: darker at the pane, fading out
        internal void DrawShadow(Graphics canvas, Rectangle rect) {
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, WndColor.Shadow, Color.FromArgb(0, WndColor.Shadow), LinearGradientMode.Vertical)) {
                canvas.FillRectangle(brush, rect);
            }
        }
        #endregion

        #region Drawing helpers
        internal void FillColor(Graphics dc, Rectangle rect, Color color) {
            using (SolidBrush brush = new SolidBrush(color)) {
                dc.FillRectangle(brush, rect);
            }
        }

        protected void FillGradient(Graphics dc, Rectangle rect, Color begin, Color end) {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, begin, end, LinearGradientMode.Vertical)) {
                dc.FillRectangle(brush, rect);
            }
        }

        protected void DrawGradient(Graphics dc, Rectangle rect) {
            FillGradient(dc, rect, BtnColor.PaneBegin, BtnColor.PaneEnd);
        }

        protected void DrawFrame(Graphics dc, Rectangle rect, int width, Color color) {
            using (Pen pen = new Pen(color, width)) {
                pen.Alignment = PenAlignment.Inset;
                dc.DrawRectangle(pen, rect.X, rect.Y, Math.Max(0, rect.Width - 1), Math.Max(0, rect.Height - 1));
            }
        }

        protected void DrawFrame3D(Graphics dc, Rectangle rect, int width, Border3DStyle style, Border3DSide sides) {
            for (int i = 0; i < width; i++) {
                Rectangle r = Rectangle.Inflate(rect, -i, -i);
                ControlPaint.DrawBorder3D(dc, r, style, sides);
            }
        }

        // stretches the column of the theme's background strip over the rectangle; false when there is no such column
        protected bool DrawHostGradient(Graphics dc, Rectangle rect, int index) {
            Rectangle part = GetSkinRect(ObdelixSkinPartKind.BackGround, OBDELIXDrawControlState.Up);
            if (index < 0 || index >= part.Width || rect.Width <= 0 || rect.Height <= 0) return false;
            Color top = SkinResourceBitmap.GetPixel(part.X + index, part.Top);
            Color bottom = SkinResourceBitmap.GetPixel(part.X + index, part.Bottom - 1);
            FillGradient(dc, rect, top, bottom);
            return true;
        }

        protected void DrawImage(Graphics dc, Rectangle dest, Rectangle source) {
            DrawImage(dc, dest, source, 1f);
        }

        protected void DrawImage(Graphics dc, Rectangle dest, Rectangle source, float alpha) {
            using (ImageAttributes attributes = new ImageAttributes()) {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = alpha;
                attributes.SetColorMatrix(matrix);
                dc.DrawImage(SkinResourceBitmap, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        // the skin part centred in the button
        protected Rectangle GetImageRect(Rectangle btnRect, Rectangle skinRect) {
            int width = Math.Min(btnRect.Width, pane.GetDPISize(skinRect.Width));
            int height = Math.Min(btnRect.Height, pane.GetDPISize(skinRect.Height));
            return new Rectangle(btnRect.Left + (btnRect.Width - width) / 2, btnRect.Top + (btnRect.Height - height) / 2, width, height);
        }

        protected Rectangle GetSkinRect(OBDELIXDrawControlType type, OBDELIXDrawControlState state) {
            return new Rectangle(PartSize * (int)type, BackGroundHeight, PartSize, PartSize);
        }

        protected Rectangle GetSkinRect(ObdelixSkinPartKind kind, OBDELIXDrawControlState state) {
            return new Rectangle(0, 0, PartSize, BackGroundHeight);
        }

        // the skin: the background strips of the Office 2013/2016 themes (columns 0, 5 and 10) and the button glyphs
        protected static Bitmap SkinResourceBitmap {
            get {
                if (skinBitmap == null)
                    skinBitmap = CreateSkinBitmap();
                return skinBitmap;
            }
        }

        private static Bitmap CreateSkinBitmap() {
            Bitmap bitmap = new Bitmap(PartSize * 11, BackGroundHeight + PartSize, PixelFormat.Format32bppArgb);
            OfficeColors colors = new OfficeColors();
            using (Graphics g = Graphics.FromImage(bitmap)) {
                g.Clear(Color.Transparent);
                Color[] strips = { colors.cl2013WhiteWndBack, colors.cl2013LightWndBack, colors.cl2013DarkWndBack, colors.cl2013DarkWndBack };
                for (int i = 0; i < strips.Length; i++) {
                    using (SolidBrush brush = new SolidBrush(strips[i]))
                        g.FillRectangle(brush, i * 5, 0, i == strips.Length - 1 ? PartSize - i * 5 : 5, BackGroundHeight);
                }
                using (Pen pen = new Pen(Color.FromArgb(68, 68, 68), 1.5f)) {
                    int y = BackGroundHeight;
                    Rectangle r;
                    r = GlyphRect(OBDELIXDrawControlType.Close, y);
                    g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                    g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
                    r = GlyphRect(OBDELIXDrawControlType.Minimize, y);
                    g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                    r = GlyphRect(OBDELIXDrawControlType.Next, y);
                    g.DrawLines(pen, new[] { new Point(r.Left + 2, r.Top), new Point(r.Right - 2, r.Top + r.Height / 2), new Point(r.Left + 2, r.Bottom) });
                    r = GlyphRect(OBDELIXDrawControlType.ScrollNext, y);
                    g.DrawLines(pen, new[] { new Point(r.Left + 2, r.Top), new Point(r.Right - 2, r.Top + r.Height / 2), new Point(r.Left + 2, r.Bottom) });
                    r = GlyphRect(OBDELIXDrawControlType.Previous, y);
                    g.DrawLines(pen, new[] { new Point(r.Right - 2, r.Top), new Point(r.Left + 2, r.Top + r.Height / 2), new Point(r.Right - 2, r.Bottom) });
                    r = GlyphRect(OBDELIXDrawControlType.ScrollPrevious, y);
                    g.DrawLines(pen, new[] { new Point(r.Right - 2, r.Top), new Point(r.Left + 2, r.Top + r.Height / 2), new Point(r.Right - 2, r.Bottom) });
                    r = GlyphRect(OBDELIXDrawControlType.Menu, y);
                    g.DrawLines(pen, new[] { new Point(r.Left, r.Top + 3), new Point(r.Left + r.Width / 2, r.Bottom - 3), new Point(r.Right, r.Top + 3) });
                    r = GlyphRect(OBDELIXDrawControlType.CaptionControl, y);
                    g.DrawLines(pen, new[] { new Point(r.Left, r.Top + 3), new Point(r.Left + r.Width / 2, r.Bottom - 3), new Point(r.Right, r.Top + 3) });
                    r = GlyphRect(OBDELIXDrawControlType.Splitter, y);
                    for (int i = 0; i < 3; i++)
                        g.DrawRectangle(pen, r.Left + r.Width / 2, r.Top + i * r.Height / 2, 1, 1);
                    r = GlyphRect(OBDELIXDrawControlType.Separator, y);
                    g.DrawLine(pen, r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2);
                }
            }
            return bitmap;
        }

        private static Rectangle GlyphRect(OBDELIXDrawControlType type, int y) {
            return new Rectangle(PartSize * (int)type + 4, y + 4, PartSize - 8, PartSize - 8);
        }
        #endregion
    } //SkinPainter

    // Word: blue accents
    internal class SkinPainterWD : SkinPainter {
        internal SkinPainterWD(OBDELIXContainerControl owner) : base(owner) {
        }
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            BtnColor.FocusedBegin = Color.FromArgb(255, 231, 162);
            BtnColor.FocusedEnd = Color.FromArgb(255, 215, 108);
            BtnColor.SelectedBegin = Color.FromArgb(255, 189, 105);
            BtnColor.SelectedEnd = Color.FromArgb(255, 171, 63);
        }
    } //SkinPainterWD

    internal class SkinPainterWD2013 : SkinPainterWD {
        internal SkinPainterWD2013(OBDELIXContainerControl owner) : base(owner) {
        }
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            BtnColor.FocusedBegin = Color.FromArgb(213, 225, 242);
            BtnColor.FocusedEnd = Color.FromArgb(213, 225, 242);
            BtnColor.SelectedBegin = Color.FromArgb(163, 189, 227);
            BtnColor.SelectedEnd = Color.FromArgb(163, 189, 227);
        }
        protected internal override void DrawBackGround(Graphics dc, Rectangle rect) {
            int backIndex = 10 - ((29 - (int)pane.ThemeIndex) * 5);
            if (!DrawHostGradient(dc, rect, backIndex))
                FillColor(dc, rect, pane.BackColor);
        }
    } //SkinPainterWD2013

    // Excel: green accents
    internal class SkinPainterXL : SkinPainter {
        internal SkinPainterXL(OBDELIXContainerControl owner) : base(owner) {
        }
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            BtnColor.FocusedBegin = Color.FromArgb(255, 231, 162);
            BtnColor.FocusedEnd = Color.FromArgb(255, 215, 108);
            BtnColor.SelectedBegin = Color.FromArgb(255, 189, 105);
            BtnColor.SelectedEnd = Color.FromArgb(255, 171, 63);
        }
    } //SkinPainterXL

    internal class SkinPainterXL2013 : SkinPainterXL {
        internal SkinPainterXL2013(OBDELIXContainerControl owner) : base(owner) {
        }
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            BtnColor.FocusedBegin = Color.FromArgb(211, 240, 224);
            BtnColor.FocusedEnd = Color.FromArgb(211, 240, 224);
            BtnColor.SelectedBegin = Color.FromArgb(159, 213, 183);
            BtnColor.SelectedEnd = Color.FromArgb(159, 213, 183);
        }
        protected internal override void DrawBackGround(Graphics dc, Rectangle rect) {
            int backIndex = 10 - ((29 - (int)pane.ThemeIndex) * 5);
            if (!DrawHostGradient(dc, rect, backIndex))
                FillColor(dc, rect, pane.BackColor);
        }
    } //SkinPainterXL2013

    internal class SkinPainterXL2016 : SkinPainterXL2013 {
        internal SkinPainterXL2016(OBDELIXContainerControl owner) : base(owner) {
        }
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            switch (pane.ThemeIndex) {
                case ThemeColorIndex.Office2016_DarkGray:
                case ThemeColorIndex.Office2016_Black:
                    BtnColor.FocusedBegin = Color.FromArgb(33, 115, 70);
                    BtnColor.FocusedEnd = Color.FromArgb(33, 115, 70);
                    BtnColor.SelectedBegin = Color.FromArgb(16, 92, 50);
                    BtnColor.SelectedEnd = Color.FromArgb(16, 92, 50);
                    break;
            }
        }
    } //SkinPainterXL2016

    // Outlook: blue accents
    internal class SkinPainterOL : SkinPainter {
        internal SkinPainterOL(OBDELIXContainerControl owner) : base(owner) {
        }
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            BtnColor.FocusedBegin = Color.FromArgb(255, 231, 162);
            BtnColor.FocusedEnd = Color.FromArgb(255, 215, 108);
            BtnColor.SelectedBegin = Color.FromArgb(255, 189, 105);
            BtnColor.SelectedEnd = Color.FromArgb(255, 171, 63);
        }
    } //SkinPainterOL

    internal class SkinPainterOL2013 : SkinPainterOL {
        internal SkinPainterOL2013(OBDELIXContainerControl owner) : base(owner) {
        }
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            BtnColor.FocusedBegin = Color.FromArgb(205, 230, 247);
            BtnColor.FocusedEnd = Color.FromArgb(205, 230, 247);
            BtnColor.SelectedBegin = Color.FromArgb(146, 192, 224);
            BtnColor.SelectedEnd = Color.FromArgb(146, 192, 224);
        }
        protected internal override void DrawBackGround(Graphics dc, Rectangle rect) {
            int backIndex = 10 - ((29 - (int)pane.ThemeIndex) * 5);
            if (!DrawHostGradient(dc, rect, backIndex))
                FillColor(dc, rect, pane.BackColor);
        }
    } //SkinPainterOL2013

    internal class SkinPainterOL2016 : SkinPainterOL2013 {
        internal SkinPainterOL2016(OBDELIXContainerControl owner) : base(owner) {
        }
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            switch (pane.ThemeIndex) {
                case ThemeColorIndex.Office2016_DarkGray:
                case ThemeColorIndex.Office2016_Black:
                    BtnColor.FocusedBegin = Color.FromArgb(0, 114, 198);
                    BtnColor.FocusedEnd = Color.FromArgb(0, 114, 198);
                    BtnColor.SelectedBegin = Color.FromArgb(0, 103, 179);
                    BtnColor.SelectedEnd = Color.FromArgb(0, 103, 179);
                    break;
            }
        }
    } //SkinPainterOL2016
#pragma warning restore 1591
}
