/*
 * Paint routines for a chain of skin painters: SkinPainterPP extends SkinPainter,
 * SkinPainterPP2013 extends it, and SkinPainterPP2016 extends that, each overriding only what
 * differs. SkinPainterPP picks the header border and splitter look from the host version and
 * preset. SkinPainterPP2013 changes to a flat look with solid BtnColor fills and empty border,
 * separator and minimize routines. SkinPainterPP2016 sets theme-dependent colors and samples the
 * skin background for only two themes. Each InitThemeColor calls its base first, and all drawing
 * reads theme, layout and preset from the shared pane.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.Extensions {

#pragma warning disable 1591
    /// <summary>
    /// Overrides only the header border and splitter and leaves every other routine to SkinPainter.
    /// </summary>
    internal class SkinPainterPP : SkinPainter {
        internal SkinPainterPP(OBDELIXContainerControl owner) : base(owner) {
        }
        internal override void DrawHeaderBorder(Graphics dc, Rectangle rect, int width) {
            // Draws nothing for the new design or for a zero or negative border width.
            if (newDesign || width <= 0)
                return;
            // One pixel narrower than rect, so the right edge of the frame falls inside the area;
            // the height is unchanged.
            Rectangle inner = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height);
            // The default preset gets a raised 3D frame on all four sides. Other presets get a
            // flat frame in WndColor.Border, except on v2003, where no frame is drawn.
            if (pane.Preset == ObdelixTaskPanePreset.tpsDefault) {
                DrawFrame3D(
                    dc, inner, width, Border3DStyle.RaisedInner, Border3DSide.Left | Border3DSide.Top |
                        Border3DSide.Right | Border3DSide.Bottom
                    );
            } else if (OBDELIXHostVersion.v2003 != appVersion) {
                DrawFrame(dc, inner, width, WndColor.Border);
            }
        }
        internal override void DrawSplitter(Graphics dc, Rectangle rect) {
            // Only v2007 draws the splitter as a gradient; every other version keeps the base
            // look.
            switch (appVersion) {
                case OBDELIXHostVersion.v2007:
                    DrawGradient(dc, rect);
                    break;
                default:
                    base.DrawSplitter(dc, rect);
                    break;
            }
        }

    } //SkinPainterPP

    /// <summary>
    /// Flat style: button and item states appear as solid fills from BtnColor, while the border,
    /// separator and header minimize routines draw nothing.
    /// </summary>
    internal class SkinPainterPP2013 : SkinPainterPP {
        internal SkinPainterPP2013(OBDELIXContainerControl owner) : base(owner) {
        }
        /// <summary>
        /// Sets the same four colors for every theme. Begin and End are equal, so any gradient
        /// drawn from them is flat.
        /// </summary>
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            BtnColor.FocusedBegin = Color.FromArgb(211, 240, 224);
            BtnColor.FocusedEnd = Color.FromArgb(211, 240, 224);
            BtnColor.SelectedBegin = Color.FromArgb(159, 213, 183);
            BtnColor.SelectedEnd = Color.FromArgb(159, 213, 183);
        }
        /// <summary>
        /// Left empty so the frame that SkinPainterPP would draw is not drawn.
        /// </summary>
        internal override void DrawHeaderBorder(Graphics dc, Rectangle rect, int width) {
        }
        internal override void DrawMenuItem(Graphics dc, MenuItem menuItem, Rectangle rect, Font font, DrawItemState state, ObdelixTaskPanePreset preset) {
            // The icon column is 1.2 times the task item height, rounded. For a height of 20 it is
            // 24 pixels, so a 16-pixel icon sits 4 pixels from the left and, centered in the
            // 20-pixel item height, 2 pixels from the top.
            int menuItemHeight = (int)Math.Round(pane.TaskMenuItemHeight * 1.2);
            bool isHighlight = pane.IsItemHighlight(menuItem.Index);
            Graphics graph = dc;
            SolidBrush whiteSb = new SolidBrush(Color.Black);

            // Selected or highlighted items get the focused fill; all others get
            // WndColor.Background.
            if ((state & DrawItemState.Selected) == DrawItemState.Selected | isHighlight) {
                FillColor(dc, rect, BtnColor.FocusedBegin);
            } else {
                FillColor(dc, rect, WndColor.Background);
            }
            int index = menuItem.Index;
            // A negative index, or an item with no application handle, gets only the background
            // fill.
            if (index >= 0) {
                OBDELIXContainerItem item = pane.ContainerForm[index];
                if (item.Param.AppHandle != IntPtr.Zero) {
                    if (null != item.Icon) {
                        int iconWidth = pane.TaskIconWidth;
                        int iconHeight = pane.TaskIconHeight;
                        Rectangle iconRect = new Rectangle(rect.Left +
                            (menuItemHeight - iconWidth) / 2, rect.Top +
                            (pane.TaskMenuItemHeight - iconHeight) / 2, iconWidth,
                            iconHeight
                            );
                        graph.DrawImage(item.Icon, iconRect);
                    }
                    string Caption = item.Param.Caption;
                    // The default item is drawn in bold, and this font copy is disposed right
                    // after the text is drawn.
                    Font mif = menuItem.DefaultItem ? new Font(font, FontStyle.Bold) : new Font(font, font.Style);
                    // Measured with the regular font, so vertical centering uses the non-bold
                    // height, truncated to whole pixels before halving.
                    SizeF ms = dc.MeasureString(Caption, font);
                    whiteSb.Color = Color.FromArgb(59, 59, 59);

                    // The text starts after the icon column plus TaskButtonOffset. For a 30-pixel
                    // row and a 14-pixel text height, it starts 8 pixels below rect.Top.
                    graph.DrawString(Caption, mif, whiteSb, new PointF(pane.TaskButtonOffset + rect.Left + menuItemHeight, rect.Top + (rect.Height - ms.ToSize().Height) / 2));
                    mif.Dispose();
                }
            }

            // Reached on every path, so the brush is disposed even when only the background was
            // drawn.
            if (whiteSb != null) whiteSb.Dispose();           
        }
        internal override void DrawHeaderMinimize(Graphics dc, Rectangle rect, int BorderSize) {

        }
        /// <summary>
        /// Other states fill only when the pane highlights the item; otherwise nothing is drawn
        /// here. The alpha argument is not used.
        /// </summary>
        internal override void DrawGalleryItem(Graphics dc, Rectangle rect, OBDELIXContainerItem item, OBDELIXDrawControlState state, float alpha) {
            switch (state) {
                case OBDELIXDrawControlState.Focused:
                    FillColor(dc, rect, BtnColor.FocusedBegin);
                    break;
                case OBDELIXDrawControlState.Down:
                case OBDELIXDrawControlState.Selected:
                    FillColor(dc, rect, BtnColor.SelectedBegin);
                    break;
                default:
                    if (pane.IsItemHighlight(item)) {
                        FillColor(dc, rect, BtnColor.FocusedBegin);
                    }
                    break;
            }
        }
        internal override void DrawPaneButton(Graphics dc, Rectangle btnRect, OBDELIXDrawControlType btnImage, OBDELIXDrawControlState state, float alpha) {
            // Splitter buttons have their own routine and skip the fill and glyph steps below.
            if (OBDELIXDrawControlType.Splitter == btnImage) {
                this.DrawSplitterButton(dc, btnRect, state);
                return;
            }
            switch (state) {
                case OBDELIXDrawControlState.Focused:
                    FillColor(dc, btnRect, BtnColor.FocusedBegin);
                    break;
                case OBDELIXDrawControlState.Down:
                case OBDELIXDrawControlState.Selected:
                    FillColor(dc, btnRect, BtnColor.SelectedBegin);
                    break;
            }
            // The glyph is taken from the skin bitmap region for this button type and state and
            // drawn over the fill. Disabled buttons are drawn at half opacity; the alpha argument
            // is not used.
            Rectangle btnskinRect = GetSkinRect(btnImage, state);

            if (state == OBDELIXDrawControlState.Disabled) {
                DrawImage(dc, GetImageRect(btnRect, btnskinRect), btnskinRect, 0.5f);
            } else {
                DrawImage(dc, GetImageRect(btnRect, btnskinRect), btnskinRect);
            }
        }
        internal override void DrawSeparator(Graphics dc, Rectangle rect) {
        }
        /// <summary>
        /// Fills the header only while it is highlighted; BorderSize is not used.
        /// </summary>
        internal override void DrawHeader(Graphics dc, Rectangle rect, int BorderSize) {
            if (pane.IsHeaderHighlight()) {
                FillColor(dc, rect, BtnColor.FocusedBegin);
            }
        }
        protected internal override void DrawBackGround(Graphics dc, Rectangle rect) {
            // The sample offset into the skin's background part moves by 5 per theme value: a
            // ThemeIndex of 29 gives 10, 28 gives 5 and 27 gives 0, and lower values give negative
            // offsets.
            int backIndex = 10 - ((29 - (int)pane.ThemeIndex) * 5);
            bool isDraw = false;
            Color clBackGround = pane.BackColor;
            Rectangle bgRect = GetSkinRect(ObdelixSkinPartKind.BackGround, OBDELIXDrawControlState.Up);
            // Top and bottom layouts take one solid color from the top or bottom pixel row of that
            // part. Other layouts try the host gradient, and if it fails the fill uses
            // pane.BackColor.
            switch (pane.FormLayout) {
                case OBDELIXWindowLayout.Top:
                    clBackGround = SkinResourceBitmap.GetPixel(bgRect.X + backIndex, bgRect.Y);
                    break;
                case OBDELIXWindowLayout.Bottom:
                    clBackGround = SkinResourceBitmap.GetPixel(bgRect.X + backIndex, bgRect.Bottom - 1);
                    break;
                default:
                    isDraw = DrawHostGradient(dc, rect, backIndex);
                    break;
            }
            if (!isDraw) {
                FillColor(dc, rect, clBackGround);
            }
        }
        internal override void DrawBorder(Graphics dc, Rectangle rect, int depth) {
        }
    } //SkinPainterPP2013

    /// <summary>
    /// Keeps the 2013 flat drawing but sets button and background colors per theme and limits skin
    /// sampling to two themes.
    /// </summary>
    internal class SkinPainterPP2016 : SkinPainterPP2013 {
        internal SkinPainterPP2016(OBDELIXContainerControl owner) : base(owner) {
        }
        /// <summary>
        /// The two dark themes share button colors and differ only in window background. Every
        /// other theme uses lighter button tones and keeps the base background.
        /// </summary>
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);

            switch (pane.ThemeIndex) {
                case ThemeColorIndex.Office2016_DarkGray:
                    BtnColor.FocusedBegin = Color.FromArgb(210, 71, 38);
                    BtnColor.FocusedEnd = Color.FromArgb(210, 71, 38);
                    BtnColor.SelectedBegin = Color.FromArgb(184, 59, 29);
                    BtnColor.SelectedEnd = Color.FromArgb(184, 59, 29);
                    WndColor.Background = OfficeColor.cl2016DarkWndBack;
                    break;
                case ThemeColorIndex.Office2016_Black:
                    BtnColor.FocusedBegin = Color.FromArgb(210, 71, 38);
                    BtnColor.FocusedEnd = Color.FromArgb(210, 71, 38);
                    BtnColor.SelectedBegin = Color.FromArgb(184, 59, 29);
                    BtnColor.SelectedEnd = Color.FromArgb(184, 59, 29);
                    WndColor.Background = OfficeColor.cl2016BlackWndBack;
                    break;
                default:
                    BtnColor.FocusedBegin = Color.FromArgb(252, 228, 220);
                    BtnColor.FocusedEnd = Color.FromArgb(252, 228, 220);
                    BtnColor.SelectedBegin = Color.FromArgb(245, 186, 157);
                    BtnColor.SelectedEnd = Color.FromArgb(245, 186, 157);
                    break;
            }
        }
        protected internal override void DrawBackGround(Graphics dc, Rectangle rect) {
            // Only White (offset 0) and MediumGray (offset 10) sample the skin or try the
            // gradient; every other theme fills with pane.BackColor.
            int backIndex = -1;
            switch (pane.ThemeIndex) {
                case ThemeColorIndex.Office2016_White:
                    backIndex = 0;
                    break;
                case ThemeColorIndex.Office2016_MediumGray:
                    backIndex = 10;
                    break;
            }
            bool isDraw = false;
            Color clBackGround = pane.BackColor;
            if (backIndex >= 0) {
                Rectangle bgRect = GetSkinRect(ObdelixSkinPartKind.BackGround, OBDELIXDrawControlState.Up);
                switch (pane.FormLayout) {
                    case OBDELIXWindowLayout.Top:
                        clBackGround = SkinResourceBitmap.GetPixel(bgRect.X + backIndex, bgRect.Y);
                        break;
                    case OBDELIXWindowLayout.Bottom:
                        clBackGround = SkinResourceBitmap.GetPixel(bgRect.X + backIndex, bgRect.Bottom - 1);
                        break;
                    default:
                        isDraw = DrawHostGradient(dc, rect, backIndex);
                        break;
                }
            }
            if (!isDraw) {
                FillColor(dc, rect, clBackGround);
            }
        }
        /// <summary>
        /// Same mapping as SkinPainterWD2016: state is ignored, light themes get dark gray, dark
        /// themes white and unlisted themes black.
        /// </summary>
        internal override System.Drawing.Color GetPaneTextColor(OBDELIXDrawControlState state) {
            Color result = Color.Black;
            switch (pane.ThemeIndex) {
                case ThemeColorIndex.Office2016_Colorful:
                case ThemeColorIndex.Office2016_MediumGray:
                case ThemeColorIndex.Office2016_White:
                    result = Color.FromArgb(59, 59, 59);
                    break;
                case ThemeColorIndex.Office2016_DarkGray:
                case ThemeColorIndex.Office2016_Black:
                    result = Color.White;
                    break;
            }
            return result;
        }
    } //SkinPainterPP2016

#pragma warning restore 1591
}
