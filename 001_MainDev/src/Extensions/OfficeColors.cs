/*
 * Holds fixed color values grouped by Office generation and theme, plus an off-screen drawing
 * surface tied to a window. OfficeColors is a plain set of instance fields with no behavior.
 * CompatibleBitmap creates a bitmap compatible with a window's device context and wraps it as a
 * Bitmap with a Graphics on top. It rebuilds all three only when Update gets a new size, hands
 * them out through implicit conversions, and after Dispose both conversions yield null.
 */
using System;
using System.Drawing;

namespace ObroVik.Extensions {
#pragma warning disable 1591
    /// <summary>
    /// Every color is an instance field set by its initializer, and none is readonly or static, so
    /// each instance starts with the same palette and can be changed on its own. Begin/End pairs
    /// serve two-color fills, Frame and Border fields serve outlines, and Item and Btn fields serve
    /// item and button states.
    /// </summary>
    internal class OfficeColors {
        /*2010*/
        internal Color cl2010BluePaneBegin = Color.FromArgb(219, 225, 231);
        /// <summary>
        /// Equal to the Begin value above, so a fill between this pair comes out as one flat color;
        /// the silver pane pair below is the same.
        /// </summary>
        internal Color cl2010BluePaneEnd = Color.FromArgb(219, 225, 231);
        internal Color cl2010BlueWndFrame = Color.FromArgb(187, 200, 216);
        internal Color cl2010BlueWndBackBegin = Color.FromArgb(197, 216, 238);
        internal Color cl2010BlueWndBackEnd = Color.FromArgb(194, 212, 232);
        
        // Theme = blue
        internal Color cl2010BlueItemSelected = Color.FromArgb(253, 244, 183);
        /// <summary>
        /// The blue and silver groups use identical selected and pressed colors; only the black
        /// group has its own grays.
        /// </summary>
        internal Color cl2010BlueItemPressed = Color.FromArgb(255, 216, 108);
        internal Color cl2010BlueItemBack = Color.FromArgb(219, 225, 231);


        internal Color cl2010SilverPaneBegin = Color.FromArgb(219, 225, 231);
        internal Color cl2010SilverPaneEnd = Color.FromArgb(219, 225, 231);
        internal Color cl2010SilverWndFrame = Color.FromArgb(211, 215, 234);
        internal Color cl2010SilverWndBackBegin = Color.FromArgb(205, 209, 214);
        internal Color cl2010SilverWndBackEnd = Color.FromArgb(218, 222, 227);
        
        // Theme = silver
        internal Color cl2010SilverItemSelected = Color.FromArgb(253, 244, 183);
        internal Color cl2010SilverItemPressed = Color.FromArgb(255, 216, 108);
        internal Color cl2010SilverItemBack = Color.FromArgb(219, 225, 231);

        internal Color cl2010BlackPaneBegin = Color.FromArgb(189, 189, 189);
        /// <summary>
        /// Unlike the blue and silver pairs, the black pane pair runs from a lighter to a darker
        /// gray, so a fill between them shows a visible gradient.
        /// </summary>
        internal Color cl2010BlackPaneEnd = Color.FromArgb(145, 145, 145);
        internal Color cl2010BlackWndFrame = Color.FromArgb(117, 117, 117);
        internal Color cl2010BlackWndBackBegin = Color.FromArgb(111, 111, 111);
        internal Color cl2010BlackWndBackEnd = Color.FromArgb(72, 72, 72);
        
        // Theme = black
        internal Color cl2010BlackItemSelected = Color.FromArgb(189, 189, 189);
        internal Color cl2010BlackItemPressed = Color.FromArgb(128, 128, 128);
        /// <summary>
        /// Among the 2010 groups, only black defines separate item and button border colors.
        /// </summary>
        internal Color cl2010BlackItemBorder = Color.FromArgb(106, 106, 106);
        internal Color cl2010BlackItemBack = Color.FromArgb(89, 89, 89);
        internal Color cl2010BlackBtnBorder = Color.FromArgb(53, 53, 53);

        /*2013*/
        internal Color cl2013WhiteWndBack = Color.White;
        /// <summary>
        /// The 2013 group has only one window background per theme, with no frame, pane or item
        /// colors.
        /// </summary>
        internal Color cl2013LightWndBack = Color.FromArgb(245, 245, 245);
        internal Color cl2013DarkWndBack = Color.FromArgb(227, 227, 227);

        /*2016*/
        internal Color cl2016ColorfulkWndBack = Color.FromArgb(223, 223, 222);
        internal Color cl2016DarkWndBack = Color.FromArgb(106, 106, 106);
        internal Color cl2016BlackWndBack = Color.FromArgb(37, 37, 37);
        /// <summary>
        /// Focus and selection colors, with selected slightly darker than focused.
        /// </summary>
        internal Color cl2016StyleBtnFocused = Color.FromArgb(0, 114, 198);
        internal Color cl2016StyleBtnSelected = Color.FromArgb(0, 103, 179);

        internal Color clVistaAeroWndFrame = Color.FromArgb(153, 180, 209);
        /// <summary>
        /// Uses the system control color instead of a fixed RGB value; the XP classic background
        /// does the same.
        /// </summary>
        internal Color clVistaAeroWndBack = SystemColors.Control;
        internal Color clVistaAeroBtnFrame = Color.FromArgb(105, 187, 227);
        internal Color clVistaAeroBtnFrameShadow = Color.FromArgb(79, 143, 174);
        internal Color clVistaAeroItemFrame = Color.FromArgb(213, 213, 213);
        internal Color clVistaAeroItemBack = Color.FromArgb(247, 247, 247);
        /*XP*/
        internal Color clXPClassicWndFrame = Color.FromArgb(208, 204, 196);
        internal Color clXPClassicWndBack = SystemColors.Control;
        internal Color clXPClassicPaneBegin = Color.FromArgb(247, 243, 247);
        internal Color clXPClassicPaneEnd = Color.FromArgb(214, 211, 206);
        internal Color clXPClassicBtnFrame = Color.FromArgb(8, 36, 107);
        /// <summary>
        /// Begin and End match in both classic button pairs, so classic buttons fill flat.
        /// </summary>
        internal Color clXPClassicBtnFocusedBegin = Color.FromArgb(181, 190, 214);
        internal Color clXPClassicBtnFocusedEnd = Color.FromArgb(181, 190, 214);
        internal Color clXPClassicBtnSelectBegin = Color.FromArgb(247, 247, 247);
        internal Color clXPClassicBtnSelectEnd = Color.FromArgb(247, 247, 247);
        internal Color clXPClassicItemFrame = Color.FromArgb(166, 166, 166);
        internal Color clXPClassicItemSelected = Color.FromArgb(182, 189, 210);
        internal Color clXPClassicItemPressed = Color.FromArgb(133, 146, 181);
        internal Color clXPClassicItemBack = Color.FromArgb(236, 234, 231);
        /*XPStyle*/
        internal Color clXPStyleBtnFocusedBegin = Color.FromArgb(255, 235, 189);
        internal Color clXPStyleBtnFocusedEnd = Color.FromArgb(255, 211, 148);
        /*XPBlue*/
        internal Color clXPBlueWndFrame = Color.FromArgb(123, 164, 224);
        internal Color clXPBlueWndBack = Color.FromArgb(196, 218, 250);
        internal Color clXPBluePaneBegin = Color.FromArgb(216, 233, 253);
        internal Color clXPBluePaneEnd = Color.FromArgb(123, 164, 224);
        internal Color clXPBlueBtnFrame = Color.FromArgb(0, 44, 148);
        internal Color clXPBlueBtnSelectBegin = Color.FromArgb(231, 239, 255);
        internal Color clXPBlueBtnSelectEnd = Color.FromArgb(156, 190, 239);
        internal Color clXPBlueItemFrame = Color.FromArgb(95, 138, 208);
        /// <summary>
        /// The XP blue, homestead and metallic groups share the same item selected and pressed
        /// colors and differ in frame, background, pane and button colors.
        /// </summary>
        internal Color clXPBlueItemSelected = Color.FromArgb(239, 231, 162);
        internal Color clXPBlueItemPressed = Color.FromArgb(237, 158, 47);
        internal Color clXPBlueItemBack = Color.FromArgb(204, 225, 252);
        /*XPHomeSteadWndBack*/
        internal Color clXPHomeSteadWndFrame = Color.FromArgb(181, 196, 143);
        internal Color clXPHomeSteadWndBack = Color.FromArgb(242, 241, 228);
        internal Color clXPHomeSteadPaneBegin = Color.FromArgb(239, 243, 214);
        internal Color clXPHomeSteadPaneEnd = Color.FromArgb(181, 199, 140);
        internal Color clXPHomeSteadBtnFrame = Color.FromArgb(57, 93, 57);
        internal Color clXPHomeSteadBtnSelectBegin = Color.FromArgb(239, 239, 214);
        internal Color clXPHomeSteadBtnSelectEnd = Color.FromArgb(198, 211, 165);
        internal Color clXPHomeSteadItemFrame = Color.FromArgb(166, 177, 137);
        internal Color clXPHomeSteadItemSelected = Color.FromArgb(239, 231, 162);
        internal Color clXPHomeSteadItemPressed = Color.FromArgb(237, 158, 47);
        internal Color clXPHomeSteadItemBack = Color.FromArgb(232, 231, 204);
        /*XPMetallic*/
        internal Color clXPMetallicWndFrame = Color.FromArgb(153, 151, 181);
        internal Color clXPMetallicWndBack = Color.FromArgb(243, 243, 247);
        internal Color clXPMetallicPaneBegin = Color.FromArgb(247, 243, 255);
        internal Color clXPMetallicPaneEnd = Color.FromArgb(148, 146, 181);
        internal Color clXPMetallicBtnFrame = Color.FromArgb(74, 73, 107);
        internal Color clXPMetallicBtnSelectBegin = Color.FromArgb(231, 235, 247);
        internal Color clXPMetallicBtnSelectEnd = Color.FromArgb(198, 195, 214);
        internal Color clXPMetallicItemFrame = Color.FromArgb(171, 171, 189);
        internal Color clXPMetallicItemSelected = Color.FromArgb(239, 231, 162);
        internal Color clXPMetallicItemPressed = Color.FromArgb(237, 158, 47);
        internal Color clXPMetallicItemBack = Color.FromArgb(229, 229, 238);
        /*XPRoyale*/
        internal Color clXPRoyalePaneBegin = Color.FromArgb(247, 247, 247);
        /// <summary>
        /// XPRoyale supplies only a pane pair.
        /// </summary>
        internal Color clXPRoyalePaneEnd = Color.FromArgb(239, 235, 239);
        /*Office2007Style*/
        internal Color cl2007StyleBtnFocusedBegin = Color.FromArgb(255, 245, 204);
        /// <summary>
        /// Unlike most button pairs here, the 2007 focused and selected pairs differ between Begin
        /// and End, giving real gradients.
        /// </summary>
        internal Color cl2007StyleBtnFocusedEnd = Color.FromArgb(255, 220, 122);
        internal Color cl2007StyleBtnSelectedBegin = Color.FromArgb(252, 151, 61);
        internal Color cl2007StyleBtnSelectedEnd = Color.FromArgb(255, 184, 94);
        internal Color cl2007StyleBtnFrameFocused = Color.FromArgb(255, 189, 105);
        internal Color cl2007StyleBtnFrameSelected = Color.FromArgb(251, 203, 60);
        /*Theme = blue*/
        internal Color cl2007BluePaneBegin = Color.FromArgb(227, 239, 255);
        internal Color cl2007BluePaneEnd = Color.FromArgb(179, 212, 255);
        internal Color cl2007BlueWndFrame = Color.FromArgb(101, 147, 207);
        internal Color cl2007BlueWndBackBegin = Color.FromArgb(227, 239, 255);
        internal Color cl2007BlueWndBackEnd = Color.FromArgb(101, 145, 205);
        /// <summary>
        /// The 2007 blue, silver and black groups share one pressed color; silver has its own
        /// selected color.
        /// </summary>
        internal Color cl2007BlueItemSelected = Color.FromArgb(239, 231, 162);
        internal Color cl2007BlueItemPressed = Color.FromArgb(251, 140, 60);
        /*Theme = blue*/
        internal Color cl2007BlueItemBack = Color.FromArgb(213, 228, 242);
        /*Theme = silver*/
        internal Color cl2007SilverPaneBegin = Color.FromArgb(242, 242, 249);
        internal Color cl2007SilverPaneEnd = Color.FromArgb(153, 151, 181);
        internal Color cl2007SilverWndFrame = Color.FromArgb(111, 112, 116);
        internal Color cl2007SilverWndBackBegin = Color.FromArgb(240, 241, 242);
        internal Color cl2007SilverWndBackEnd = Color.FromArgb(155, 159, 166);
        internal Color cl2007SilverItemSelected = Color.FromArgb(255, 238, 194);
        internal Color cl2007SilverItemPressed = Color.FromArgb(251, 140, 60);
        /*Theme = silver*/
        internal Color cl2007SilverItemBack = Color.FromArgb(230, 230, 237);
        /*Theme = black*/
        internal Color cl2007BlackPaneBegin = Color.FromArgb(255, 255, 255);
        internal Color cl2007BlackPaneEnd = Color.FromArgb(189, 193, 200);
        internal Color cl2007BlackWndFrame = Color.FromArgb(76, 83, 92);
        internal Color cl2007BlackWndBackBegin = Color.FromArgb(240, 241, 242);
        /// <summary>
        /// The black window background runs from near-white to near-black, the widest range of the
        /// 2007 groups.
        /// </summary>
        internal Color cl2007BlackWndBackEnd = Color.FromArgb(15, 15, 15);
        internal Color cl2007BlackItemSelected = Color.FromArgb(239, 231, 162);
        internal Color cl2007BlackItemPressed = Color.FromArgb(251, 140, 60);
        /*Theme = black*/
        internal Color cl2007BlackItemBack = Color.FromArgb(235, 235, 235);
        /// <summary>
        /// Does nothing; every field already has its value from its initializer.
        /// </summary>
        public OfficeColors() {
        }
    } //OfficeColors
    /// <summary>
    /// Owns three linked resources that are released together: a GDI bitmap handle, the Bitmap
    /// built from it and the Graphics drawing on that Bitmap.
    /// </summary>
    internal class CompatibleBitmap {
        Bitmap bitmap = null;
        IntPtr hBitmap = IntPtr.Zero;
        Graphics graphics = null;
        /// <summary>
        /// Window whose device context sets the bitmap's format; set once by the constructor and
        /// reused on every rebuild.
        /// </summary>
        IntPtr hwnd = IntPtr.Zero;

        /// <summary>
        /// Builds the first surface at once, so both implicit conversions have objects to return
        /// right after construction.
        /// </summary>
        internal CompatibleBitmap(IntPtr handle, int width, int height) {
            hwnd = handle;
            Update(width, height);
        }
        /// <summary>
        /// Disposes the Graphics before the Bitmap it draws on, deletes the GDI handle last, and
        /// nulls each field so that Update sees an empty slot and rebuilds.
        /// </summary>
        void Release() {
            if (graphics != null)
                graphics.Dispose();
            graphics = null;
            if (bitmap != null)
                bitmap.Dispose();
            bitmap = null;

            if (hBitmap != IntPtr.Zero)
                WindowsAPI.DeleteObject(hBitmap);
            hBitmap = IntPtr.Zero;
        }
        public void Dispose() {
            Release();
        }
        /// <summary>
        /// Keeps the current surface, and whatever was drawn on it, when the size is unchanged; a
        /// different size releases everything and builds anew. For example, calling Update(200,
        /// 100) twice creates one bitmap, but a later Update(300, 100) replaces all three objects,
        /// so references taken earlier through the conversions must be fetched again.
        /// </summary>
        public void Update(int width, int height) {
            if (bitmap != null) {
                Size sz = bitmap.Size;
                if (sz.Width != width || sz.Height != height)
                    Release();
            }
            if (bitmap == null) {
                // The window's DC is needed only so CreateCompatibleBitmap matches the window's
                // format, and it is given back before any drawing starts.
                System.IntPtr hDc = WindowsAPI.GetDC(hwnd);
                hBitmap = WindowsAPI.CreateCompatibleBitmap(hDc, width, height);
                bitmap = System.Drawing.Image.FromHbitmap(hBitmap);
                
                WindowsAPI.ReleaseDC(hwnd, hDc);
                WindowsAPI.DeleteDC(hDc);
                
                // The Graphics targets the Bitmap wrapper, not the GDI handle, so what is drawn
                // through it appears in the object the Bitmap conversion returns.
                graphics = Graphics.FromImage(bitmap);
            }
        }
        /// <summary>
        /// Returns the current field unchanged, so after Dispose the result is null; the Graphics
        /// conversion below works the same way.
        /// </summary>
        public static implicit operator Bitmap(CompatibleBitmap cBitmap) {
            return cBitmap.bitmap;
        }
        public static implicit operator Graphics(CompatibleBitmap cBitmap) {
            return cBitmap.graphics;
        }
    }

#pragma warning restore 1591
}
