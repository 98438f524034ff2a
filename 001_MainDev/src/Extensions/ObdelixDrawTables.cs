/*
 * Gives the Office 2016 themes their own button, window and text colors on top of
 * SkinPainterWD2013, which does all other drawing. InitThemeColor runs the base setup first and
 * then overwrites colors, so its values win. DrawBackGround and GetPaneTextColor read
 * pane.ThemeIndex each time they paint.
 */
using System.Drawing;

namespace ObroVik.Extensions {
#pragma warning disable 1591
    internal class SkinPainterWD2016 : SkinPainterWD2013 {

        internal SkinPainterWD2016(OBDELIXContainerControl owner) : base(owner) {
        }
        /// <summary>
        /// Lets the base class choose every color first, then replaces the focused and selected
        /// button colors. The switch reads pane.ThemeIndex, not the index argument.
        /// </summary>
        internal override void InitThemeColor(ThemeColorIndex index) {
            base.InitThemeColor(index);
            switch (pane.ThemeIndex) {
                case ThemeColorIndex.Office2016_DarkGray:
                    BtnColor.FocusedBegin = Color.FromArgb(43, 87, 154);
                    BtnColor.FocusedEnd = Color.FromArgb(43, 87, 154);
                    BtnColor.SelectedBegin = Color.FromArgb(34, 70, 123);
                    BtnColor.SelectedEnd = Color.FromArgb(34, 70, 123);
                    // Only the two dark themes replace the window background; the default branch
                    // keeps the background the base class set.
                    WndColor.Background = OfficeColor.cl2016DarkWndBack;
                    break;
                case ThemeColorIndex.Office2016_Black:
                    BtnColor.FocusedBegin = Color.FromArgb(43, 87, 154);
                    BtnColor.FocusedEnd = Color.FromArgb(43, 87, 154);
                    BtnColor.SelectedBegin = Color.FromArgb(34, 70, 123);
                    BtnColor.SelectedEnd = Color.FromArgb(34, 70, 123);
                    WndColor.Background = OfficeColor.cl2016BlackWndBack;
                    break;
                default:
                    BtnColor.FocusedBegin = Color.FromArgb(213, 225, 242);
                    BtnColor.FocusedEnd = Color.FromArgb(213, 225, 242);
                    BtnColor.SelectedBegin = Color.FromArgb(163, 189, 227);
                    BtnColor.SelectedEnd = Color.FromArgb(163, 189, 227);
                    break;
            }
        }
        protected internal override void DrawBackGround(Graphics dc, Rectangle rect) {
            bool isDraw = false;
            // Stays -1 for every theme except White (0) and MediumGray (10), so only those two try
            // the host gradient.
            int backIndex = -1;
            switch (pane.ThemeIndex) {
                case ThemeColorIndex.Office2016_White:
                    backIndex = 0;
                    break;
                case ThemeColorIndex.Office2016_MediumGray:
                    backIndex = 10;
                    break;
            }
            if (backIndex >= 0) {
                isDraw = DrawHostGradient(dc, rect, backIndex);
            }
            // Falls back to a flat pane.BackColor fill when no gradient was tried or
            // DrawHostGradient returned false.
            if (!isDraw) {
                FillColor(dc, rect, pane.BackColor);
            }
        }

        /// <summary>
        /// The state argument is not used and the color depends only on the theme. Light themes get
        /// dark gray, dark themes get white, and any theme not listed gets black.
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
    } //SkinPainterWD2016
}
