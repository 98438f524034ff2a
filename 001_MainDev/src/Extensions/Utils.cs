/*
 * Static helpers for a framework that places its own windows inside a host application's window
 * tree: layout constants, unit and colour arithmetic, a registry read and a role check, and mostly
 * Win32 window-tree searches. The search methods walk GW_CHILD and GW_HWNDNEXT chains, match class
 * name and window text by substring or prefix, and recurse when asked. GetAppWindowHandle and the
 * other host-specific lookups chain these searches by item type and host version to reach one
 * target window. Several routines exchange SubclassMessages with subclassed windows through
 * unmanaged buffers and treat a reply equal to obdelixMessageResult as handled. SendMessageCluster
 * and ReceiveMessageCluster split one buffer's lifetime between the sender and the receiving
 * window.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Principal;
using System.Globalization;
using System.IO;
using System.Text;

namespace ObroVik.Extensions
{
    // OBDELIX Framework - General routines
    internal class Utils
    {
        /// <summary>
        /// NormalizeSplitterSize keeps splitter sizes between DefaultSplitterSize and
        /// MaxSplitterSize. Changing either bound changes the range that every caller of that
        /// method gets back.
        /// </summary>
        internal const int DefaultSplitterSize = 4;
        internal const int CollapsedSplitterSize = 6;
        internal const int MaxSplitterSize = 20;
        internal const int MaxSplitterButtonSize = 10;
        internal const int ContainerHeight = 20;
        internal const int spltOff = 0;
        internal const int spltStandart = 1;
        internal const int spltAdvanced = 2;
        internal const int spltButtonSize = 18;
        internal const int MinAppWindowWidth = 10;
        internal const int MinAppWindowHeight = 10;
        internal const int MinAdjacentWindowWidth = 10;
        internal const int MinAdjacentWindowHeight = 10;
        internal const int MinCTPWindowWidth = 74;
        internal const int MinCTPWindowHeight = 33;
        internal const int MaxObdelixCaption = 60;
        internal const int DefaultBlinkInterval = 330;
        internal const int DefaultBlinkPeriod = 5;
        /// <summary>
        /// Reply value that a subclassed window returns to show it handled one of the private
        /// messages. GetSize, GetRefreshPos and the negotiation loop compare replies against it,
        /// and treat any other reply, including zero from a window that ignores the message, as
        /// unhandled.
        /// </summary>
        internal const Int32 obdelixMessageResult = 0x4D;
        internal const Int32 obdelixMessage_IsContainer = 0x0037;
        internal const Int32 obdelixMessage_IsOneForm = 0x63;
        internal const Int32 obdelixMessage_IsNET_Subclass = 0x65;
        internal const Int32 obdelixMessage_IsVCL_Subclass = 0xca;
        internal const int HeaderHeightDefault = 26;
        internal const int HeaderHeight2000 = 19;
        internal const int HeaderHeightXP = 26;
        internal const int HeaderHeightOEVista = 23;
        internal const int HeaderHeight2007 = 28;
        internal const int HeaderHeight2013 = 23;
        internal const int HeaderHeightCTPMinimizeV2013 = 72;
        internal const int HeaderHeightCTPMinimizeH2013 = 24;
        internal const int HeaderHeightCTPMinimizeV2010 = 66;
        internal const int HeaderHeightCTPMinimizeH2010 = 26;
        internal const int HeaderHeightCTPMinimizeV2007 = 70;
        internal const int HeaderHeightCTPMinimizeH2007 = 42;
        internal const int DefaultTaskButtonHeight = 17;
        internal const int DefaultTaskButtonWidth = 17;
        internal const int DefaultTaskItemHeight = 20;
        internal const int DefaultTaskButtonOffset = 4;
        internal const int DefaultTaskButtonInterval = 1;
        internal const int DefaultTaskSeparator = 2;
        internal const int DefaultMenuItemHeight = 22;
        internal const int HeaderHeight2000Minimize = 20;
        internal const int DefaultIconHeight = 16;
        internal const int DefaultIconWidth = 16;
        internal const int BorderWidthFloatingDefault = 6;
        internal const int BorderSize = 1;
        internal const int ObdelixFormID = 777;
        internal const int MaxFadeLifeTime = 20;
        internal const int ShadowMinimizeSize = 4;
        internal const int ShadowFloatingSize = 7;
        internal const int MinimizeLayoutSize = 50;
        internal const int reDesignVersion = 2;
        internal const int DefaultFadeInterval = 5;
        internal const int HighLightFadeInterval = 19;

        /// <summary>
        /// Maps a host version number to the frame window class that GetAppWindowHandle passes to
        /// FindMainWindowInProcess for PPMain. Versions 9 through 12 each have their own class and
        /// 14 and above share one. Any other value, meaning below 9 or exactly 13, throws a plain
        /// Exception, which is not caught anywhere in this class.
        /// </summary>
        internal static string PowerPointWindowClass(int HostVersion)
        {
            if (HostVersion == 9) return "PP9FrameClass";
            else if (HostVersion == 10) return "PP10FrameClass";
            else if (HostVersion == 11) return "PP11FrameClass";
            else if (HostVersion == 12) return "PP12FrameClass";
            else if (HostVersion >= 14) return "PPTFrameClass";
            else throw new Exception("PowerPointWindowClass: Unknown HostVersion.");
        }

        /// <summary>
        /// Asks a subclassed window for the size of one layout region. A block the size of
        /// ObdelixRegionParam is allocated and its pointer is sent as wParam, with the layout cast
        /// to an integer as lParam. The block is read back and its Size returned only when the
        /// reply equals obdelixMessageResult; every other reply yields -1.
        /// </summary>
        internal static Int32 GetSize(IntPtr WindowHandle, OBDELIXWindowLayout WindowLayout)
        {
            ObdelixRegionParam ARegionWindow = new ObdelixRegionParam();

            // The block belongs to this method. The window only writes into it during the
            // synchronous SendMessage, so it can be freed as soon as the call returns.
            IntPtr lpARegionWindow = Marshal.AllocHGlobal(Marshal.SizeOf(ARegionWindow));
            IntPtr AResult = IntPtr.Zero;
            try
            {

                AResult = WindowsAPI.SendMessage(WindowHandle, (int)SubclassMessages.msgGetRegionSize, lpARegionWindow, new IntPtr((Int32)WindowLayout));
                // Only a handled reply guarantees that the block was filled. Reading it after any
                // other reply would return uninitialised unmanaged memory.
                if (AResult.ToInt32() == obdelixMessageResult)//OnNETSubclass 
                {
                    ARegionWindow = (ObdelixRegionParam)Marshal.PtrToStructure(lpARegionWindow, typeof(ObdelixRegionParam));
                    return ARegionWindow.Size;
                }
            }
            finally
            {
                // Runs on both paths, the early return inside try and the fall-through to -1, so
                // the block is never kept.
                Marshal.FreeHGlobal(lpARegionWindow);
            }
            return -1;
        }

        /// <summary>
        /// Reads an integer registry value with a fallback. A null key, a missing name, or a value
        /// whose stored type does not come back as Int32 all give defValue. For example, a DWORD 5
        /// returns 5, but the string "5", or a QWORD that is read as Int64, returns defValue.
        /// </summary>
        internal static int RegGetValue(Microsoft.Win32.RegistryKey reg, string name, int defValue)
        {
            int result = defValue;
            if (reg != null)
            {
                // Passing defValue as GetValue's default covers a missing name, so only the type
                // test below can still reject the value.
                object v = reg.GetValue(name, defValue);
                if (v is Int32)
                    result = (int)v;
            }
            return result;
        }

        /// <summary>
        /// Fills a Rectangle from edge coordinates instead of a size. Left 10, top 20, right 50 and
        /// bottom 80 give X 10, Y 20, Width 40 and Height 60. The edges are not checked for order,
        /// so a right edge left of the left edge gives a negative width.
        /// </summary>
        internal static void SetRect(ref System.Drawing.Rectangle rect, Int32 left, Int32 top, Int32 right, Int32 bottom)
        {
            rect.X = left;
            rect.Y = top;
            rect.Width = right - left;
            rect.Height = bottom - top;
        }

        /// <summary>
        /// Converts at 72 points per inch. For example, 96 pixels at 96 dpi give 72 points, and 20
        /// pixels at 120 dpi give 12 points. The division is done in float, so a dpi of 0 returns
        /// infinity (or NaN for 0 pixels) instead of throwing.
        /// </summary>
        internal static float ToPoints(int pixels, int dpi)
        {
            return pixels * 72F / (float)dpi;
        }

        /// <summary>
        /// Inverse of ToPoints, rounded by Math.Round, whose default mode sends exact halves to the
        /// even neighbour. For example, 9 points at 96 dpi are exactly 12 pixels, while 1.875
        /// points at 96 dpi are 2.5 pixels and round to 2.
        /// </summary>
        internal static int ToPixels(float points, int dpi)
        {
            return (int)Math.Round(points * (float)dpi / 72F);
        }

        /// <summary>
        /// Moves a window into or out of a parent and keeps its style in step with the new
        /// relation. The order of the style change and the SetParent call differs between the two
        /// branches, so keep each branch's order when editing.
        /// </summary>
        internal static void ObdelixSetParent(System.IntPtr hwnd, System.IntPtr hwndParent, bool isChild)
        {
            // A zero parent makes the window top-level. It is reparented first, then loses
            // WS_CHILD and gains WS_POPUP.
            if (hwndParent == IntPtr.Zero)
            {
                WindowsAPI.SetParent(hwnd, hwndParent);
                WindowsAPI.UnSetWinAPIProperty(hwnd, WindowsAPI.WindowStyles.WS_CHILD);
                WindowsAPI.SetWinAPIProperty(hwnd, WindowsAPI.WindowStyles.WS_POPUP);
            }
            else
            {
                // WS_POPUP is always removed before reparenting. WS_CHILD is added only when
                // isChild is true, so with isChild false the window keeps whatever WS_CHILD state
                // it already had.
                WindowsAPI.UnSetWinAPIProperty(hwnd, WindowsAPI.WindowStyles.WS_POPUP);
                if (isChild)
                    WindowsAPI.SetWinAPIProperty(hwnd, WindowsAPI.WindowStyles.WS_CHILD);
                WindowsAPI.SetParent(hwnd, hwndParent);
            }
        }

        /// <summary>
        /// Clamps the value in place. For example, 25 becomes 20, 0 or any negative value becomes
        /// 4, and 4 through 20 pass unchanged.
        /// </summary>
        internal static void NormalizeSplitterSize(ref int splitterSize)
        {
            // The upper bound is applied before the lower one. If the constants were ever set with
            // the lower bound above the upper, the lower bound would win.
            if (splitterSize > Utils.MaxSplitterSize)
                splitterSize = Utils.MaxSplitterSize;
            if (splitterSize < Utils.DefaultSplitterSize)
                splitterSize = Utils.DefaultSplitterSize;
        }

        /// <summary>
        /// Reports whether the current process token is in the built-in Administrators role. Under
        /// UAC, a member running with a filtered token is reported as false until the process runs
        /// elevated. The identity is disposed by the using block after the single role test.
        /// </summary>
        internal static bool IsElevated()
        {
            bool result = false;
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal wp = new WindowsPrincipal(identity);
                result = wp.IsInRole(WindowsBuiltInRole.Administrator);
            }
            return result;
        }

        /// <summary>
        /// Returns true for every exception that is not one of six listed kinds: ExternalException,
        /// ArgumentException, OutOfMemoryException, InvalidOperationException,
        /// NotImplementedException and FileNotFoundException. The tests use "is", so subclasses
        /// also count as non-critical. For example, ArgumentNullException gives false, and
        /// NullReferenceException gives true.
        /// </summary>
        private static bool IsCriticalFontException(Exception ex)
        {
            return !(ex is ExternalException) && !(ex is ArgumentException) && !(ex is OutOfMemoryException) &&
                   !(ex is InvalidOperationException) && !(ex is NotImplementedException) && !(ex is FileNotFoundException);
        }

        #region Services

        internal enum wdProtection
        {
            wdNoProtection = -1,  // No protection (or protection has been turned off)
            wdAllowOnlyRevisions = 0,  // Tracked changes only
            wdAllowOnlyComments = 1,  // Comments only
            wdAllowOnlyFormFields = 2 // Forms only
        }

        /// <summary>
        /// Editor kinds numbered from 1. GetTextDocumentHandle handles only olEditorText and
        /// olEditorRTF and returns zero for the other two.
        /// </summary>
        internal enum OlEditorType
        {
            olEditorText = 1,
            olEditorHTML = 2,
            olEditorRTF = 3,
            olEditorWord = 4
        }
        /// <summary>
        /// Window text that GetAppWindowHandle searches for when it locates the service task pane's
        /// command bar.
        /// </summary>
        internal static string ServiceCTPCaption
        {
            get
            {
                string v = "ObdelixServiceTP";
                // The alternative caption is chosen only when WindowsAPI.x64 is set and
                // RegistrySettings.StartIntResourceNET is false. Every other combination returns
                // "ObdelixServiceTP".
                if (WindowsAPI.x64)
                    if (!RegistrySettings.StartIntResourceNET)
                        return "ObdelixServiceCTP";
                return v;
            }
        }
        internal static string ServiceCTPProgID = "ADXXServicePane.ProgID";
        /// <summary>
        /// Picks the library file name from the same WindowsAPI.x64 flag that ServiceCTPCaption
        /// tests.
        /// </summary>
        internal static string ObdelixResourceLib
        {
            get
            {
                if (WindowsAPI.x64)
                    return "IntResource64.dll";
                else
                    return "IntResource.dll";
            }
        }
        internal static string StartIntResourceNETAtomName = "@StartIntResourceNET@";
        internal static Guid ServiceCTPClsID = new Guid("21CA4241-B50A-47df-88AF-A20D07B404BE");
        internal static string ServiceCTPPath = @"Software\Microsoft\Office\Outlook\Addins\OBDELIXServiceTaskPane";
        internal static string OBDELIXOeReceiverWindowCaption = "OBDELIXOeReceiverWindow";
        internal static string OBDELIXOlReceiverWindowCaption = "OBDELIXOlReceiverWindowCaption";
        internal static string OBDELIXXlReceiverWindowCaption = "OBDELIXXlReceiverWindowCaption";
        internal static string OBDELIXWdReceiverWindowCaption = "OBDELIXWdReceiverWindowCaption";
        internal static string OBDELIXPpReceiverWindowCaption = "OBDELIXPpReceiverWindowCaption";
        internal static string ObdelixWMIEmulateWindowCaption = "ObdelixWMIEmulateWindow";
        internal static OBDELIXOrdersLayout OrderLayout = OBDELIXOrdersLayout.olHTotal;
        /// <summary>
        /// Opacity ramp of six steps ending at fully opaque. Code stepping through it must stay
        /// within indices 0 to 5.
        /// </summary>
        internal static double[] FadeAlphaValues = new double[] { 0.05, 0.2, 0.4, 0.6, 0.8, 1 };
        /// <summary>
        /// Finer ramp of 20 steps in increments of 0.05, from 0.05 up to 1.
        /// </summary>
        internal static double[] HighLightAlphaValues = new double[] { 0.05, 0.1, 0.15, 0.2, 0.25, 0.3, 0.35, 0.4, 0.45, 0.5, 0.55, 0.6, 0.65, 0.7, 0.75, 0.8, 0.85, 0.9, 0.95, 1 };
        /// <summary>
        /// Culture used by CompareOBDELIXStrings. It is a public static field, so assigning another
        /// culture changes how every later comparison folds case.
        /// </summary>
        public static CultureInfo OBDELIXCultureInfo = CultureInfo.InvariantCulture;

        #region Word

        /// <summary>
        /// Overload for callers that do not need the isHTML output; a local variable receives it
        /// and is discarded.
        /// </summary>
        internal static bool IsWebBrowser(IntPtr hwnd)
        {
            bool result = false;
            return IsWebBrowser(hwnd, ref result);
        }

        /// <summary>
        /// Finds the managed control that owns hwnd and reports whether it counts as a browser.
        /// Control.FromChildHandle also resolves handles of native child windows inside a control.
        /// Handles that no managed control owns give false, and isHTML is left untouched.
        /// </summary>
        internal static bool IsWebBrowser(IntPtr hwnd, ref bool isHTML)
        {
            Control AControl = Control.FromChildHandle(hwnd);
            bool result = false;
            if (AControl != null)
            {
                // A WebBrowser counts only once its Document is non-null. Before that, the result
                // stays false but isHTML is set to true; once a document exists, isHTML is set
                // back to false.
                if (AControl is WebBrowser)
                {
                    isHTML = true;
                    if ((AControl as WebBrowser).Document != null)
                    {
                        result = true;
                        isHTML = false;
                    }
                }
                // Matched by type name alone, so any class named exactly AxWebBrowser counts, in
                // any namespace and whatever its document state. isHTML is not changed on this
                // path.
                if (AControl.GetType().Name == "AxWebBrowser")
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// Uses the same detection as IsWebBrowser but returns the control itself. A WebBrowser is
        /// returned even before it has a document, unlike IsWebBrowser's result, and null is
        /// returned for anything else.
        /// </summary>
        internal static Control GetWebBrowserFromChildHandle(IntPtr hwnd)
        {
            Control AControl = Control.FromChildHandle(hwnd);
            if (AControl is WebBrowser)
            {
                return (AControl as WebBrowser);
            }
            else if (AControl != null && AControl.GetType().Name == "AxWebBrowser")
            {
                return AControl;
            }
            return null;
        }

        /// <summary>
        /// Walks the managed Parent chain from the control owning hwnd and stops at the nearest
        /// OBDELIXForm ancestor, writing that form's handle to FormHandle. The control found for
        /// hwnd is not tested itself, only its parents. Passing a top-level form's own handle
        /// therefore gives false. FormHandle keeps its incoming value whenever false is returned.
        /// </summary>
        internal static bool IsObdelixFormHandle(IntPtr hwnd, ref IntPtr FormHandle)
        {
            bool result = false;
            IntPtr wnd = hwnd;
            // Invalid or hidden windows are rejected before any managed lookup, so a hidden
            // control inside an OBDELIXForm gives false here, unlike IsObdelixForm.
            if ((WindowsAPI.IsWindow(wnd) == false) ||
                 (WindowsAPI.IsWindowVisible(wnd) == false)) return result;
            Control cntrl = Control.FromChildHandle(wnd);
            if (cntrl != null)
                while (cntrl.Parent != null)
                {
                    if (cntrl.Parent is OBDELIXForm)
                    {
                        FormHandle = cntrl.Parent.Handle;
                        result = true;
                        break;
                    }
                    cntrl = cntrl.Parent;
                }

            return result;
        }

        /// <summary>
        /// Runs the same parent-chain test as IsObdelixFormHandle, but without the visibility
        /// requirement and without returning the form's handle.
        /// </summary>
        internal static bool IsObdelixForm(IntPtr hwnd)
        {
            if (WindowsAPI.IsWindow(hwnd) == false) return false;
            bool result = false;
            IntPtr wnd = hwnd;
            Control cntrl = Control.FromChildHandle(wnd);
            if (cntrl != null)
                while (cntrl.Parent != null)
                {
                    if (cntrl.Parent is OBDELIXForm)
                    {
                        result = true;
                        break;
                    }
                    cntrl = cntrl.Parent;
                }

            return result;
        }

        /// <summary>
        /// Unlike the two methods above, this climbs to the outermost managed ancestor and tests
        /// only that root. An OBDELIXForm nested inside another managed container therefore does
        /// not count. A control with no parent gives false. On false, control is set to null, so
        /// callers can rely on it being non-null only when true is returned.
        /// </summary>
        internal static bool IsObdelixFormControl(IntPtr hwnd, ref Control control)
        {
            bool result = false;
            control = Control.FromChildHandle(hwnd);
            if (control != null)
            {
                Control c = control.Parent;
                // Stops at the control whose Parent is null, which is the top of the managed
                // chain. c stays null only when the starting control had no parent at all.
                while ((c != null) && (c.Parent != null))
                {
                    c = c.Parent;
                }
                if (c is OBDELIXForm)
                    result = true;
                else control = null;
            }
            return result;
        }

        /// <summary>
        /// Gets the position a pane should be refreshed to. It first asks AHandle itself, then
        /// falls back to asking AHandle's siblings. RefreshPos is written only when true is
        /// returned and keeps its incoming value otherwise. Both unmanaged blocks are freed before
        /// returning.
        /// </summary>
        internal static bool GetRefreshPos(IntPtr AHandle, ref WindowsAPI.WINDOWPOS RefreshPos)
        {
            bool RepaintResult;
            RepaintResult = false;
            IntPtr lpPos = Marshal.AllocHGlobal(Marshal.SizeOf(RefreshPos));
            // AHandle is asked first with msgGetAppWindowPos into a WINDOWPOS-sized block. A
            // handled reply means the window filled the block, and it is copied straight into
            // RefreshPos.
            if ((SubclassMessages.msgGetAppWindowPos.SendMessage(AHandle, IntPtr.Zero, lpPos) == new IntPtr(Utils.obdelixMessageResult)))
            {
                RefreshPos = (WindowsAPI.WINDOWPOS)Marshal.PtrToStructure(lpPos, typeof(WindowsAPI.WINDOWPOS));
                RepaintResult = true;
            }
            else
            {
                WindowsAPI.RECT Region;
                WindowsAPI.SetRectEmpty(out Region);
                IntPtr lpRegion = Marshal.AllocHGlobal(Marshal.SizeOf(Region));
                Marshal.StructureToPtr(Region, lpRegion, false);
                // The fallback starts from the first child of AHandle's parent, so every sibling
                // is visited in Z order and AHandle itself is skipped. Each sibling is asked with
                // msgNegotiateWindowPane for the Client layout, using a block that starts as an
                // empty rectangle.
                IntPtr AWind = WindowsAPI.GetWindow(WindowsAPI.GetParent(AHandle), WindowsAPI.wCmd_GW_CHILD);
                while (AWind != IntPtr.Zero)
                {
                    if (AWind != AHandle)
                    {
                        int NegotiateWindowPaneAResult = (int)SubclassMessages.msgNegotiateWindowPane.SendMessage(AWind, new IntPtr((int)OBDELIXWindowLayout.Client), lpRegion);
                        Region = (WindowsAPI.RECT)Marshal.PtrToStructure(lpRegion, typeof(WindowsAPI.RECT));
                        // Either signal is enough to stop: a handled reply even with an empty
                        // rectangle, or any non-empty rectangle even without the reply value. The
                        // first sibling that gives one supplies the position.
                        if ((NegotiateWindowPaneAResult == obdelixMessageResult) || (!WindowsAPI.IsRectEmpty(ref Region)))
                        {
                            RepaintResult = true;
                            WindowsAPI.RectToWindowPos(Region, ref RefreshPos);
                            break;
                        }
                    }
                    AWind = WindowsAPI.GetWindow(AWind, WindowsAPI.wCmd_GW_HWNDNEXT);
                }
                Marshal.FreeHGlobal(lpRegion);
            }
            Marshal.FreeHGlobal(lpPos);
            return RepaintResult;
        }

        /// <summary>
        /// Returns the bare side name. Any value other than the four dock sides maps to an empty
        /// string.
        /// </summary>
        internal static string DockPositionToString(ObdelixDockPosition position)
        {
            switch (position)
            {
                case ObdelixDockPosition.dockLeft: return "Left";
                case ObdelixDockPosition.dockTop: return "Top";
                case ObdelixDockPosition.dockRight: return "Right";
                case ObdelixDockPosition.dockBottom: return "Bottom";
                default: return "";
            }
        }

        /// <summary>
        /// Unlike DockPositionToString, the Dock* members keep their prefix (for example
        /// "DockLeft"), while Left, Right, Top, Bottom and Client map to plain names. Any value not
        /// listed gives an empty string.
        /// </summary>
        internal static string WindowLayoutToString(OBDELIXWindowLayout layout)
        {
            switch (layout)
            {
                case OBDELIXWindowLayout.Left: return "Left";
                case OBDELIXWindowLayout.Right: return "Right";
                case OBDELIXWindowLayout.Top: return "Top";
                case OBDELIXWindowLayout.Bottom: return "Bottom";
                case OBDELIXWindowLayout.Client: return "Client";
                case OBDELIXWindowLayout.DockLeft: return "DockLeft";
                case OBDELIXWindowLayout.DockTop: return "DockTop";
                case OBDELIXWindowLayout.DockRight: return "DockRight";
                case OBDELIXWindowLayout.DockBottom: return "DockBottom";
            }
            return "";
        }

        /// <summary>
        /// GetSysColor returns a COLORREF laid out as 0x00BBGGRR, so the low byte is the red
        /// component. The local named blue holds that byte and is passed as FromArgb's red
        /// argument, and bits 16 to 23 are passed as blue. For example, 0x00FF8000 gives R 0, G
        /// 128, B 255.
        /// </summary>
        internal static System.Drawing.Color GetSystemColor(int index)
        {
            uint color = WindowsAPI.GetSysColor(index);
            int blue = (int)color & 0xFF;
            int green = ((int)color >> 8) & 0xFF;
            int red = ((int)color >> 16) & 0xFF;
            return Color.FromArgb(blue, green, red);
        }

        /// <summary>
        /// Moves each channel toward 255 by percent of its remaining distance, using
        /// WindowsAPI.MulDiv. For example, red 100 at 50 percent gains half of 155, so it ends near
        /// 178, with the exact value depending on how MulDiv rounds. Percent 0 leaves the colour
        /// unchanged and 100 gives white. The three-argument FromArgb returns an opaque colour, so
        /// the input's alpha is dropped.
        /// </summary>
        internal static Color LighterColor(Color color, int percent)
        {
            int red = color.R;
            int green = color.G;
            int blue = color.B;
            // A percent outside 0 to 100 can push a channel outside 0 to 255, and FromArgb then
            // throws ArgumentException.
            red = red + WindowsAPI.MulDiv(255 - red, percent, 100);
            green = green + WindowsAPI.MulDiv(255 - green, percent, 100);
            blue = blue + WindowsAPI.MulDiv(255 - blue, percent, 100);
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Scales each channel toward 0 by percent. For example, red 200 at 25 percent loses 50 and
        /// becomes 150, and percent 100 gives black. As with LighterColor, the result is opaque,
        /// and a percent outside 0 to 100 can leave the byte range and make FromArgb throw.
        /// </summary>
        internal static Color DarkerColor(Color color, int percent)
        {
            int red = color.R;
            int green = color.G;
            int blue = color.B;
            red = red - WindowsAPI.MulDiv(red, percent, 100);
            green = green - WindowsAPI.MulDiv(green, percent, 100);
            blue = blue - WindowsAPI.MulDiv(blue, percent, 100);
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Returns one minus the weighted luma (weights 0.299, 0.587 and 0.114), so larger values
        /// mean darker colours. White gives 0, black gives 1, and pure red gives about 0.701.
        /// </summary>
        internal static double Lightness(Color cl)
        {
            return 1 - (0.299 * cl.R + 0.587 * cl.G + 0.114 * cl.B) / 255;
        }

        /// <summary>
        /// Sends WM_PAINT synchronously to StartWnd, then recurses depth-first through each child
        /// in Z order.
        /// </summary>
        internal static void PaintAll(IntPtr StartWnd)
        {
            // The visibility test also guards the recursion, so a hidden window is skipped
            // together with its whole subtree, even if some descendants report themselves visible.
            if (WindowsAPI.IsWindowVisible(StartWnd))
            {
                WindowsAPI.SendMessage(StartWnd, (int)WindowsAPI.WindowsMessages.WM_PAINT, IntPtr.Zero, IntPtr.Zero);
                for (IntPtr wnd = WindowsAPI.GetWindow(StartWnd, WindowsAPI.wCmd_GW_CHILD); wnd != IntPtr.Zero; wnd = WindowsAPI.GetWindow(wnd, WindowsAPI.wCmd_GW_HWNDNEXT))
                {
                    PaintAll(wnd);
                }
            }
        }

        /// <summary>
        /// Packs two values into an unmanaged ObdelixMessageCluster block and posts its pointer
        /// with msgObdelixCommand and wParam 122, so both values travel alongside the fixed command
        /// code. PostMessage returns before the receiver runs, so the block cannot be freed here.
        /// The receiving window must pass the message to ReceiveMessageCluster, which reads the
        /// values and frees the block.
        /// </summary>
        internal static void SendMessageCluster(IntPtr handle, IntPtr wParam, IntPtr lParam)
        {
            ObdelixMessageCluster fCluster;
            fCluster.wParam = wParam;
            fCluster.lParam = lParam;
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(Marshal.SizeOf(fCluster));
            System.Runtime.InteropServices.Marshal.StructureToPtr(fCluster, ptr, false);
            if (WindowsAPI.IsWindow(handle))
                WindowsAPI.PostMessage(handle, (int)SubclassMessages.msgObdelixCommand, new IntPtr(122), ptr);
        }

        /// <summary>
        /// Counterpart of SendMessageCluster. It copies the two values out of the block that LParam
        /// points to and frees it, so it must be called exactly once per received message, and only
        /// for messages posted by SendMessageCluster.
        /// </summary>
        internal static void ReceiveMessageCluster(Message msg, out IntPtr wParam, out IntPtr lParam)
        {
            wParam = IntPtr.Zero;
            lParam = IntPtr.Zero;
            // A zero LParam returns both outputs as zero without touching memory.
            if (msg.LParam != IntPtr.Zero)
            {
                ObdelixMessageCluster Cluster = (ObdelixMessageCluster)Marshal.PtrToStructure(msg.LParam, typeof(ObdelixMessageCluster));
                wParam = Cluster.wParam;
                lParam = Cluster.lParam;
                Marshal.FreeHGlobal(msg.LParam);
            }
        }

        /// <summary>
        /// Compares for equality ignoring case, after trimming leading and trailing white space,
        /// using OBDELIXCultureInfo. For example, " Abc " and "aBC" compare equal. Both arguments
        /// must be non-null, because Trim is called on each.
        /// </summary>
        public static bool CompareOBDELIXStrings(string str1, string str2)
        {
            if (String.Compare(str1.Trim(), str2.Trim(), true, OBDELIXCultureInfo) == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns a fixed resource namespace prefix that does not depend on any argument or state.
        /// </summary>
        internal static string GetResourcePath()
        {
          return "ObroVik.WD.Resources";
        }

        /// <summary>
        /// Copies sixteen members one by one into Dst. Dst is passed by ref, so the caller's
        /// variable is updated even if AppWindowProperty is a value type. A member added to
        /// AppWindowProperty is not copied unless it is also added to this list.
        /// </summary>
        internal static void CopyAppWindowProperty(ref AppWindowProperty Dst, AppWindowProperty Src)
        {
            Dst.WindowHandle = Src.WindowHandle;
            Dst.Offset = Src.Offset;
            Dst.VisibleState = Src.VisibleState;
            Dst.HostHandle = Src.HostHandle;
            Dst.Layout = Src.Layout;
            Dst.ItemType = Src.ItemType;
            Dst.ContainerType = Src.ContainerType;
            Dst.HostVersion = Src.HostVersion;
            Dst.Splitter = Src.Splitter;
            Dst.Caption = Src.Caption;
            Dst.ReceiverHandle = Src.ReceiverHandle;
            Dst.EmulateWindowHandle = Src.EmulateWindowHandle;
            Dst.AlwaysShowHeader = Src.AlwaysShowHeader;
            Dst.CloseButton = Src.CloseButton;
            Dst.SplitterButton = Src.SplitterButton;
            Dst.RegionBorder = Src.RegionBorder;
        }

        /// <summary>
        /// Sends or posts a message to the matching direct children of HWNDParent; grandchildren
        /// are not scanned. A child must belong to the current process and have a receiver-style
        /// class, its class name and text must contain WindowClass and WindowName (an empty string
        /// matches anything), and it must not be ExcludedHandle.
        /// </summary>
        internal static void SendMessageFindWindows(IntPtr HWNDParent,
            IntPtr ExcludedHandle, string WindowName,
            string WindowClass, Int32 Msg,
            IntPtr wparam, IntPtr lparam,
            bool MakePostMessage)
        {
            Log.AddMessage("SendMessageFindWindows");
            String WindowClassName = String.Empty;
            String WindowNamePattern = String.Empty;
            UInt32 dwProcessId = 0;
            UInt32 currentProcessId = WindowsAPI.GetCurrentProcessId();
            IntPtr wndChild = WindowsAPI.GetWindow(
                HWNDParent,
                WindowsAPI.wCmd_GW_CHILD);
            while (wndChild != IntPtr.Zero)
            {
                WindowsAPI.GetWindowThreadProcessId(wndChild, out dwProcessId);
                // Windows of other processes are skipped before any class name or text is read.
                if (currentProcessId != dwProcessId)
                {
                    wndChild = WindowsAPI.GetWindow(wndChild, WindowsAPI.wCmd_GW_HWNDNEXT);
                    continue;
                }
                WindowClassName = WindowsAPI.GetClassName(wndChild);
                // This class filter ignores case because the class name is upper-cased first. The
                // WindowClass test below uses the original case.
                if ((WindowClassName.ToUpper().IndexOf("TADXRECEIVERWINDOW") < 0) &&
                    (WindowClassName.ToUpper().IndexOf("WINDOWSFORMS") < 0))
                {
                    wndChild =
                        WindowsAPI.GetWindow(
                        wndChild,
                        WindowsAPI.wCmd_GW_HWNDNEXT);
                    continue;
                }
                WindowNamePattern =
                    WindowsAPI.GetWindowText(wndChild);
                bool firstCheck =
                    ((WindowClassName.IndexOf(WindowClass) >= 0) ||
                    (WindowClass == String.Empty));
                bool secondCheck =
                    (WindowNamePattern.IndexOf(WindowName) >= 0 ||
                     WindowName == String.Empty);
                if (firstCheck && secondCheck && wndChild != ExcludedHandle)
                {
                    // PostMessage queues the message and returns at once, so any pointer in lparam
                    // must stay valid until each receiver runs. SendMessage blocks until each
                    // receiver returns.
                    if (MakePostMessage)
                        WindowsAPI.PostMessage(wndChild, Msg, wparam, lparam);
                    else
                        WindowsAPI.SendMessage(wndChild, Msg, wparam, lparam);
                }
                wndChild =
                    WindowsAPI.GetWindow(
                    wndChild,
                    WindowsAPI.wCmd_GW_HWNDNEXT);
            }
        }

        /// <summary>
        /// Scans the direct children of wndParent that belong to the current process and whose
        /// class and text contain wndClass and wndName, where an empty string matches anything.
        /// </summary>
        internal static IntPtr FindMainWindowInProcess(IntPtr wndParent, string wndName, string wndClass)
        {
            IntPtr Result = IntPtr.Zero;
            string WindowClassName = String.Empty;
            string WindowNamePattern = String.Empty;
            UInt32 dwProcessId;
            IntPtr wndChild = WindowsAPI.GetWindow(
                wndParent,
                WindowsAPI.wCmd_GW_CHILD);
            while (wndChild != IntPtr.Zero)
            {
                WindowsAPI.GetWindowThreadProcessId(wndChild, out dwProcessId);
                if (WindowsAPI.GetCurrentProcessId() == dwProcessId)
                {
                    WindowNamePattern =
                        WindowsAPI.GetWindowText(wndChild);
                    WindowClassName =
                        WindowsAPI.GetClassName(wndChild);
                    bool firstCheck =
                    ((WindowClassName.IndexOf(wndClass) >= 0) ||
                    (wndClass == String.Empty));
                    bool secondCheck =
                        (WindowNamePattern.IndexOf(wndName) >= 0 ||
                         wndName == String.Empty);
                    // Every match overwrites Result, but only a visible one ends the scan. If no
                    // match is visible, the last hidden match is returned, and zero only when
                    // nothing matched at all.
                    if (firstCheck && secondCheck)
                    {
                        Result = wndChild;
                        if (WindowsAPI.IsWindowVisible(Result))
                        {
                            break;
                        }
                    }
                }
                wndChild = WindowsAPI.GetWindow(
                    wndChild,
                    WindowsAPI.wCmd_GW_HWNDNEXT);
            }
            return Result;
        }

        /// <summary>
        /// Unlike the three-argument overload, this never falls back to a hidden window when
        /// mustVisible is true. The result is then the first visible match or zero. With
        /// mustVisible false, the very first match is returned whether visible or not.
        /// </summary>
        internal static IntPtr FindMainWindowInProcess(IntPtr wndParent, string wndName, string wndClass, bool mustVisible)
        {
            IntPtr Result = IntPtr.Zero;
            string WindowClassName = String.Empty;
            string WindowNamePattern = String.Empty;
            UInt32 dwProcessId;
            IntPtr wndChild = WindowsAPI.GetWindow(
                wndParent,
                WindowsAPI.wCmd_GW_CHILD);
            while (wndChild != IntPtr.Zero)
            {
                WindowsAPI.GetWindowThreadProcessId(wndChild, out dwProcessId);
                if (WindowsAPI.GetCurrentProcessId() == dwProcessId)
                {
                    WindowNamePattern =
                        WindowsAPI.GetWindowText(wndChild);
                    WindowClassName =
                        WindowsAPI.GetClassName(wndChild);
                    bool firstCheck =
                    ((WindowClassName.IndexOf(wndClass) >= 0) ||
                    (wndClass == String.Empty));
                    bool secondCheck =
                        (WindowNamePattern.IndexOf(wndName) >= 0 ||
                         wndName == String.Empty);
                    if ((firstCheck && secondCheck) &&
                         ((mustVisible && WindowsAPI.IsWindowVisible(wndChild)) || (!mustVisible)))
                    {
                        Result = wndChild;
                        break;
                    }
                }
                wndChild = WindowsAPI.GetWindow(
                    wndChild,
                    WindowsAPI.wCmd_GW_HWNDNEXT);
            }
            return Result;
        }

        /// <summary>
        /// Searches the children of HWNDParent for one whose class name and text begin with
        /// WindowClass and WindowName (IndexOf equals 0, case-sensitive). An empty string matches
        /// anything. Visibility plays no part.
        /// </summary>
        internal static IntPtr FindExactChildWindow(IntPtr HWNDParent,
        string WindowName, string WindowClass, bool detail)
        {
            String WindowClassName = String.Empty;
            IntPtr wndChild = IntPtr.Zero;
            IntPtr Result = IntPtr.Zero;
            String WindowNamePattern = String.Empty;
            String RealClassName = String.Empty;
            for (IntPtr currentWindow = WindowsAPI.GetWindow(HWNDParent, WindowsAPI.wCmd_GW_CHILD);
            currentWindow != IntPtr.Zero; currentWindow = WindowsAPI.GetWindow(
            currentWindow, WindowsAPI.wCmd_GW_HWNDNEXT))
            {
                // When WindowName is empty the text is not read. WindowNamePattern stays empty,
                // and the second check accepts it anyway.
                if (WindowName != "") WindowNamePattern = WindowsAPI.GetWindowText(currentWindow);
                RealClassName = WindowsAPI.GetClassName(currentWindow);
                bool firstCheck = (RealClassName.IndexOf(WindowClass) == 0 || WindowClass == "");
                bool secondCheck = (WindowNamePattern.IndexOf(WindowName) == 0 || WindowName == "");

                if (firstCheck && secondCheck)
                {
                    wndChild = currentWindow;
                    Result = wndChild;
                    break;
                }
                // With detail true, each non-matching child's subtree is searched before moving on
                // to the next sibling. The result is therefore the first match in depth-first
                // pre-order.
                if (detail)
                {
                    wndChild = FindExactChildWindow(currentWindow, WindowName, WindowClass, true);
                    if (wndChild != IntPtr.Zero)
                    {
                        Result = wndChild;
                        break;
                    }
                }
            }
            // wndChild holds either the match or the zero left by the last subtree search, so zero
            // comes back when nothing matched.
            Result = wndChild;
            return Result;
        }

        /// <summary>
        /// Same as FindChildWindowV with no visibility filter on candidates. Visibility still
        /// decides when the scan stops, as described there.
        /// </summary>
        internal static IntPtr FindChildWindow(IntPtr HWNDParent,
            string WindowName, string WindowClass, string ExcludeChildWindowClass, bool detail)
        {
            return FindChildWindowV(HWNDParent, WindowName, WindowClass, ExcludeChildWindowClass, detail, false);
        }

        /// <summary>
        /// Finds a child whose class and text contain WindowClass and WindowName (case-sensitive
        /// substrings, empty matching anything). A match is stored in Result, but the scan goes on
        /// unless a stop rule holds. When no stop rule fires, the last match seen is returned
        /// rather than the first, so results can depend on Z order.
        /// </summary>
        internal static IntPtr FindChildWindowV(IntPtr HWNDParent,
            string WindowName, string WindowClass, string ExcludeChildWindowClass, bool detail, bool findVisibleWindow)
        {
            String WindowClassName = String.Empty;
            IntPtr wndChild = IntPtr.Zero;
            IntPtr Result = IntPtr.Zero;
            String WindowNamePattern = String.Empty;
            String RealClassName = String.Empty;
            for (IntPtr currentWindow = WindowsAPI.GetWindow(HWNDParent, WindowsAPI.wCmd_GW_CHILD);
            currentWindow != IntPtr.Zero; currentWindow = WindowsAPI.GetWindow(
            currentWindow, WindowsAPI.wCmd_GW_HWNDNEXT))
            {
                // With findVisibleWindow true, hidden children are neither matched nor descended
                // into.
                if ((findVisibleWindow && WindowsAPI.IsWindowVisible(currentWindow)) || !findVisibleWindow)
                {
                    if (WindowName != "") WindowNamePattern = WindowsAPI.GetWindowText(currentWindow);
                    RealClassName = WindowsAPI.GetClassName(currentWindow);
                    bool firstCheck = (RealClassName.IndexOf(WindowClass) >= 0 || WindowClass == "");
                    bool secondCheck = (WindowNamePattern.IndexOf(WindowName) >= 0 || WindowName == "");

                    if (firstCheck && secondCheck)
                    {
                        wndChild = currentWindow;
                        Result = wndChild;
                        // ExcludeChildWindowClass is checked against the candidate's direct
                        // children only, because the nested call passes detail false. Without it,
                        // a visible match stops the scan.
                        if (ExcludeChildWindowClass != String.Empty)
                        {
                            // A leading '#' turns the rule into a requirement: "#AfxWndW" stops at
                            // a candidate that has an AfxWndW child. Without '#', a candidate
                            // stops the scan only if it has no child of that class. In both modes
                            // the candidate's own visibility is not tested, and a candidate that
                            // fails the rule can still be returned as the fallback.
                            if (ExcludeChildWindowClass.IndexOf("#") == 0)
                            {
                                string ExcludeClassName = ExcludeChildWindowClass;
                                ExcludeClassName = ExcludeClassName.Remove(0, 1);
                                if (FindChildWindowV(currentWindow, String.Empty, ExcludeClassName, String.Empty, false, findVisibleWindow) != IntPtr.Zero)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if (FindChildWindowV(currentWindow, String.Empty, ExcludeChildWindowClass, String.Empty, false, findVisibleWindow) == IntPtr.Zero)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (WindowsAPI.IsWindowVisible(wndChild))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Only non-matching children are descended into, so a matching child's own
                        // descendants are never searched. A visible result from a subtree also
                        // stops the scan.
                        if (detail)
                        {
                            wndChild = FindChildWindowV(currentWindow, WindowName, WindowClass, ExcludeChildWindowClass, true, findVisibleWindow);
                            if (wndChild != IntPtr.Zero)
                            {
                                Result = wndChild;
                                if (WindowsAPI.IsWindowVisible(wndChild))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            wndChild = Result;
            return wndChild;
        }

        /// <summary>
        /// Follows the same matching, exclusion and fallback rules as FindChildWindowV, but has no
        /// visibility filter on candidates and adds a third test: the child's GWL_ID must equal
        /// ControlID.
        /// </summary>
        internal static IntPtr FindChildWindowWithControlID(IntPtr HWNDParent,
            string WindowName, string WindowClass, string ExcludeChildWindowClass, bool detail, int ControlID)
        {
            String WindowClassName = String.Empty;
            IntPtr wndChild = IntPtr.Zero;
            IntPtr Result = IntPtr.Zero;
            String WindowNamePattern = String.Empty;
            String RealClassName = String.Empty;
            for (IntPtr currentWindow = WindowsAPI.GetWindow(HWNDParent, WindowsAPI.wCmd_GW_CHILD);
                currentWindow != IntPtr.Zero; currentWindow = WindowsAPI.GetWindow(
                currentWindow, WindowsAPI.wCmd_GW_HWNDNEXT))
            {
                if (WindowName != "") WindowNamePattern = WindowsAPI.GetWindowText(currentWindow);
                RealClassName = WindowsAPI.GetClassName(currentWindow);
                // For child windows, GWL_ID holds the control identifier given when the window was
                // created. Only children are examined here, because enumeration starts from
                // GW_CHILD.
                int ACtrlID = WindowsAPI.GetWindowLongCheckUnicode(currentWindow, WindowsAPI.GWL_ID).ToInt32();
                bool firstCheck = (RealClassName.IndexOf(WindowClass) >= 0 || WindowClass == "");
                bool secondCheck = (WindowNamePattern.IndexOf(WindowName) >= 0 || WindowName == "");
                bool thirdCheck = ACtrlID == ControlID;

                if ((firstCheck) && (secondCheck) && (thirdCheck))
                {
                    wndChild = currentWindow;
                    Result = wndChild;
                    // The nested exclusion search passes the same ControlID. So with "#AfxWndW"
                    // and ID 109, the candidate must have a direct AfxWndW child whose own ID is
                    // also 109.
                    if (ExcludeChildWindowClass != String.Empty)
                    {
                        if (ExcludeChildWindowClass.IndexOf("#") == 0)
                        {
                            string ExcludeClassName = ExcludeChildWindowClass;
                            ExcludeClassName = ExcludeClassName.Remove(0, 1);
                            if (FindChildWindowWithControlID(currentWindow, String.Empty, ExcludeClassName, String.Empty, false, ControlID) != IntPtr.Zero)
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (FindChildWindowWithControlID(currentWindow, String.Empty, ExcludeChildWindowClass, String.Empty, false, ControlID) == IntPtr.Zero)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (WindowsAPI.IsWindowVisible(wndChild))
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // As in FindChildWindowV, only children that fail a test are searched
                    // recursively, including children that failed only the ID test.
                    if (detail)
                    {
                        wndChild = FindChildWindowWithControlID(currentWindow, WindowName, WindowClass, ExcludeChildWindowClass, true, ControlID);
                        if (wndChild != IntPtr.Zero)
                        {
                            Result = wndChild;
                            if (WindowsAPI.IsWindowVisible(wndChild))
                            {
                                break;
                            }
                        }
                    }
                }
            }
            wndChild = Result;
            return wndChild;
        }

        internal static IntPtr FindAnyChildWindow(IntPtr HWNDParent,
            string WindowName, string WindowClass, bool detail)
        { // Находит первое дочернее окно без проверки видимости и фокусности
            IntPtr Result = IntPtr.Zero;
            IntPtr wndChild = IntPtr.Zero;
            String WindowClassName = String.Empty;
            String WindowNamePattern = String.Empty;
            for (IntPtr currentWindow = WindowsAPI.GetWindow(
                HWNDParent,
                WindowsAPI.wCmd_GW_CHILD);
                currentWindow != IntPtr.Zero;
                currentWindow = WindowsAPI.GetWindow(
                    currentWindow,
                    WindowsAPI.wCmd_GW_HWNDNEXT))
            {
                // Text is read only when a name is requested, because an empty WindowName matches
                // every window.
                if (WindowName != String.Empty)
                {
                    WindowNamePattern = WindowsAPI.GetWindowText(currentWindow);
                }
                WindowClassName = WindowsAPI.GetClassName(currentWindow);
                bool firstCheck = (WindowClassName.IndexOf(WindowClass) >= 0 || WindowClass == String.Empty);
                bool secondCheck = (WindowNamePattern.IndexOf(WindowName) >= 0 || WindowName == String.Empty);
                if (firstCheck && secondCheck)
                {
                    wndChild = currentWindow;
                    Result = wndChild;
                    break;
                }
                // Searches depth-first in pre-order. A child's whole subtree is searched before
                // its next sibling, and the first hit at any depth ends the search, unlike
                // FindChildWindowV, which may keep scanning for a visible match.
                if (detail)
                {
                    wndChild = FindAnyChildWindow(currentWindow, WindowName, WindowClass, true);
                    if (wndChild != IntPtr.Zero)
                    {
                        Result = wndChild;
                        break;
                    }
                }
            }
            // wndChild is zero here when the loop ended without a match, because the last
            // recursive search, or the initial value, left it zero.
            Result = wndChild;
            return Result;
        }

        internal static string GetWindowClassName(IntPtr HWNDWindow)
        {
            return WindowsAPI.GetClassName(HWNDWindow);
        }

        /// <summary>
        /// Locates the window that represents ControlHandle. Each window whose class and text
        /// contain WindowClass and WindowName is asked, synchronously, with msgWMIGetControl, and
        /// the first whose reply equals ControlHandle is returned at once. Zero comes back when no
        /// window replies with that handle.
        /// </summary>
        internal static IntPtr FindEmulateWindow(IntPtr Parent, String WindowName,
                    String WindowClass, IntPtr ControlHandle)
        {
            StringBuilder ClassName = new StringBuilder(255);
            IntPtr wndChild = IntPtr.Zero;
            String WindowClassName = String.Empty;
            String WindowNamePattern = String.Empty;
            for (IntPtr currentWindow = WindowsAPI.GetWindow(
                Parent,
                WindowsAPI.wCmd_GW_CHILD);
                currentWindow != IntPtr.Zero;
                currentWindow = WindowsAPI.GetWindow(
                    currentWindow,
                    WindowsAPI.wCmd_GW_HWNDNEXT))
            {
                WindowNamePattern = WindowsAPI.GetWindowText(currentWindow);
                WindowClassName = WindowsAPI.GetClassName(currentWindow);
                bool firstCheck = (WindowClassName.IndexOf(WindowClass) >= 0 || WindowClass == String.Empty);
                bool secondCheck = (WindowNamePattern.IndexOf(WindowName) >= 0 || WindowName == String.Empty);
                if (firstCheck && secondCheck)
                {
                    // A matching window that replies with a different handle is neither returned
                    // nor descended into, so matches nested inside another matching window are not
                    // reached.
                    if (WindowsAPI.SendMessage(
                            currentWindow,
                            (int)SubclassMessages.msgWMIGetControl, IntPtr.Zero,
                            IntPtr.Zero) == ControlHandle)
                    {
                        wndChild = currentWindow;
                        return wndChild;
                    }
                }
                else
                {
                    // Only windows that fail the class or text test are searched recursively. With
                    // both filters empty, every child matches, so only direct children are asked.
                    wndChild =
                        FindEmulateWindow(currentWindow, WindowName,
                        WindowClass, ControlHandle);
                    if (wndChild != IntPtr.Zero)
                    {
                        return wndChild;
                    }
                }
            }
            return wndChild;
        }

        /// <summary>
        /// Builds a backslash-separated path of class names from the window just below HostHandle
        /// down to WindowHandle. For example, a window of class C under B under A under the host
        /// gives "A\B\C". A zero WindowHandle gives an empty string.
        /// </summary>
        public static string GetWindowPath(IntPtr HostHandle, IntPtr WindowHandle)
        {
            string Result = String.Empty;
            IntPtr parent = WindowHandle;
            while (parent != IntPtr.Zero)
            {
                // Each ancestor's trimmed class name is prepended while climbing with GetParent.
                // HostHandle itself is never added. If HostHandle is not an ancestor, the climb
                // runs until GetParent returns zero.
                Result = WindowsAPI.GetClassName(parent).Trim() + "\\" + Result;
                parent = WindowsAPI.GetParent(parent);
                if (parent == IntPtr.Zero || parent == HostHandle)
                {
                    break;
                }
            }
            return Result.Trim(new char[] { '\\' });
        }

        /// <summary>
        /// Searches depth-first for the window whose class-name path below HWNDParent equals
        /// FindWindowPath exactly (case-sensitive). Unlike GetWindowPath's output, every segment
        /// here is followed by a backslash, so callers pass paths such as
        /// "rctrl_renwnd32\AfxWndW\". FoundWindowPath must start empty, because it is used as the
        /// prefix of every segment. On success it holds the matched path; otherwise it returns to
        /// its starting value.
        /// </summary>
        internal static IntPtr FindWindowFromPath(IntPtr HWNDParent, string FindWindowPath, ref string FoundWindowPath, bool ChildAssist)
        {
            IntPtr wndCurrent = IntPtr.Zero;
            IntPtr wndChild = IntPtr.Zero;
            string Prev = String.Empty;
            IntPtr Result = IntPtr.Zero;
            wndCurrent = WindowsAPI.GetWindow(HWNDParent, WindowsAPI.wCmd_GW_CHILD);
            while (wndCurrent != IntPtr.Zero)
            {
                Prev = FoundWindowPath;
                FoundWindowPath = String.Format("{0}{1}\\", FoundWindowPath, WindowsAPI.GetClassName(wndCurrent));
                // With ChildAssist false, the first window whose path matches is returned. With
                // ChildAssist true, a match that has children is preferred. A childless match is
                // kept in Result while later siblings are checked, so the method returns the first
                // match with children, or else the last childless match seen.
                if (FoundWindowPath == FindWindowPath && wndCurrent != IntPtr.Zero)
                {
                    Result = wndCurrent;
                    if (!ChildAssist)
                    {
                        break;
                    }
                    if (WindowsAPI.GetWindow(Result, WindowsAPI.wCmd_GW_CHILD) != IntPtr.Zero)
                    {
                        break;
                    }
                }
                // The recursion uses FoundWindowPath, which now ends with this window's class, as
                // the prefix for its children. Descending from a matched window cannot match
                // again, because the path only grows.
                wndChild = FindWindowFromPath(wndCurrent, FindWindowPath, ref FoundWindowPath, ChildAssist);
                if (wndChild != IntPtr.Zero)
                {
                    Result = wndChild;
                    break;
                }
                wndCurrent = WindowsAPI.GetWindow(
                    wndCurrent,
                    WindowsAPI.wCmd_GW_HWNDNEXT);

                // Restoring the prefix before the next sibling keeps siblings from inheriting each
                // other's class names. The break paths skip this restore, which is how the matched
                // path reaches the caller.
                FoundWindowPath = Prev;
            }
            return Result;
        }

        /// <summary>
        /// Finds a visible "Shell Embedding" window for the given host version.
        /// </summary>
        internal static IntPtr GetInternetExplorerServerWindow(int FHostVersion, IntPtr FHostHandle)
        {
            IntPtr wnd = IntPtr.Zero;
            IntPtr tp = IntPtr.Zero;
            string frameClass = null;
            if (FHostVersion == 9) frameClass = "AfxWnd";
            else if (FHostVersion == 10) frameClass = "AfxWndA";
            else if (FHostVersion == 11 || FHostVersion == 12) frameClass = "AfxWndW";

            // For versions 9 through 12, the route goes rctrl_renwnd32, then a version-specific
            // frame class (AfxWndW for both 11 and 12), then the embedding window. Each step
            // searches direct children only. Version 14 searches the host's direct children for
            // the embedding window. Any other version, meaning 13 or 15 and above, returns zero.
            if (frameClass != null)
            {
                tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                tp = Utils.FindChildWindow(tp, String.Empty, frameClass, String.Empty, false);
                wnd = Utils.FindChildWindow(tp, String.Empty, "Shell Embedding", String.Empty, false);
            }
            else if (FHostVersion == 14)
            {
                wnd = Utils.FindChildWindow(FHostHandle, String.Empty, "Shell Embedding", String.Empty, false);
            }
            // A window that is found but hidden is discarded, so the caller never receives an
            // invisible target.
            if (wnd != IntPtr.Zero && !WindowsAPI.IsWindowVisible(wnd))
                wnd = IntPtr.Zero;
            return wnd;
        }

        /// <summary>
        /// Returns the rich-edit child window for the text and RTF editor types.
        /// </summary>
        internal static IntPtr GetTextDocumentHandle(int HostVersion, Utils.OlEditorType EditorType, IntPtr InspectorHandle)
        {
            Log.AddMessage(String.Format("GetTextDocumentHandle EditorType = {0}", EditorType.ToString()));
            string editClass;
            if (HostVersion == 9)
                editClass = "RichEdit20A";
            else if (HostVersion == 10 || HostVersion == 11)
                editClass = "RichEdit20W";
            else
                return IntPtr.Zero;

            // The search is recursive (detail true) and looks for a fixed control ID for each
            // editor type. The HTML and Word editor types return zero, as does every host version
            // other than 9, 10 and 11, which is checked first.
            switch (EditorType)
            {
                case OlEditorType.olEditorText:
                    return Utils.FindChildWindowWithControlID(InspectorHandle, String.Empty, editClass, String.Empty, true, 8224);
                case OlEditorType.olEditorRTF:
                    return Utils.FindChildWindowWithControlID(InspectorHandle, String.Empty, editClass, String.Empty, true, 2748);
                default:
                    return IntPtr.Zero;
            }
        }

        #endregion

        #region Excel

        /// <summary>
        /// Shorthand that passes OBDELIXWindowLayout.Left. The layout is read only for
        /// ObdelixItemType.OfficeTaskPane, which recognises only the four Dock* layouts, so that
        /// item type yields zero through this overload.
        /// </summary>
        internal static IntPtr GetAppWindowHandle(int FHostVersion, ObdelixItemType FItemType, IntPtr FHostHandle)
        {
            return GetAppWindowHandle(FHostVersion, FItemType, FHostHandle, OBDELIXWindowLayout.Left);
        }
        /// <summary>
        /// Locates the window that belongs to one kind of item inside the host, by chaining
        /// direct-child, path and control-ID searches down the host's window tree. The route
        /// depends on FItemType and FHostVersion. In many cases a primary class is tried first, and
        /// a second class or path is used only when the first returns zero. Item types and versions
        /// without a branch leave wnd zero.
        /// </summary>
        internal static IntPtr GetAppWindowHandle(int FHostVersion, ObdelixItemType FItemType, IntPtr FHostHandle, OBDELIXWindowLayout layout)
        {
            string Exc = string.Empty;
            IntPtr tp = System.IntPtr.Zero;
            IntPtr wnd = IntPtr.Zero;
            // A zero host handle returns at once, before any enumeration.
            if (FHostHandle == IntPtr.Zero) return IntPtr.Zero;
            switch (FItemType)
            {
                case ObdelixItemType.OfficeTaskPane:
                    // Task panes are found only from host version 12 on, and only for the four
                    // Dock* layouts. This case returns directly instead of breaking to the shared
                    // return.
                    if (FHostVersion >= 12)
                    {
                        string DockName = string.Empty;
                        switch(layout)
                        {
                            case OBDELIXWindowLayout.DockLeft: DockName = "MsoDockLeft"; break;
                            case OBDELIXWindowLayout.DockTop: DockName = "MsoDockTop"; break;
                            case OBDELIXWindowLayout.DockRight: DockName = "MsoDockRight"; break;
                            case OBDELIXWindowLayout.DockBottom: DockName = "MsoDockBottom"; break;
                        }
                        if (DockName != string.Empty)
                        {
                            // DockName is passed as WindowName, so the dock window is matched by
                            // its text. Its descendants are then searched depth-first for an
                            // MsoCommandBar whose text contains ServiceCTPCaption.
                            wnd = Utils.FindAnyChildWindow(FHostHandle, DockName, String.Empty, false);
                            if (wnd != IntPtr.Zero)
                                wnd = Utils.FindAnyChildWindow(wnd, Utils.ServiceCTPCaption, "MsoCommandBar", true);
                            return wnd;
                        }
                    }
                    break;

                // Direct children only: the first visible rctrl_renwnd32 is returned, or the last
                // hidden one if none is visible.
                case ObdelixItemType.Ol10651066:
                    wnd = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                    break;

                case ObdelixItemType.Ol1067:
                    // Version 11 and above use AfxWndW as the frame class beneath rctrl_renwnd32;
                    // earlier versions use AfxWnd.
                    if (FHostVersion >= 11)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", String.Empty, false);
                    }
                    else
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                    }
                    break;

                case ObdelixItemType.OlFolderList:
                    // This item is found only for versions 9 and 10; every other version returns
                    // zero.
                    if (FHostVersion == 9 || FHostVersion == 10)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SysTreeView32", String.Empty, false);
                    }
                    break;

                case ObdelixItemType.OlOutlookBar:
                    if (FHostVersion == 10)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "AfxWndW", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "rctrl_renwnd32", String.Empty, false);
                    }
                    // For version 9, a SysListView32 is searched at any depth and its grandparent
                    // is returned. The climb goes one GetParent at a time and stops if either step
                    // gives zero.
                    if (FHostVersion == 9)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "SysListView32", String.Empty, true);
                        wnd = tp;
                        if (wnd != IntPtr.Zero)
                        {
                            wnd = WindowsAPI.GetParent(wnd);
                        }
                        if (wnd != IntPtr.Zero)
                        {
                            wnd = WindowsAPI.GetParent(wnd);
                        }
                    }
                    break;

                case ObdelixItemType.OlNavigationPane:
                    // Each version takes its own route. Version 14 and above use a direct
                    // NetUINativeHWNDHost with control ID 103. Version 12 uses the parent of the
                    // window at the class path, which is the NetUINativeHWNDHost above NetUIHWND.
                    // Version 11 uses a three-step chain ending at NativeHWNDHost. Version 13 and
                    // versions below 11 return zero.
                    if (FHostVersion >= 14)
                    {
                        wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "NetUINativeHWNDHost", String.Empty, false, 103);
                    }
                    else if (FHostVersion == 12)
                    {
                        Exc = String.Empty;
                        tp = Utils.FindWindowFromPath(FHostHandle, "AfxWndW\\WUNDERBAR\\NetUINativeHWNDHost\\NetUIHWND\\", ref Exc, false);
                        wnd = WindowsAPI.GetParent(tp);
                    }
                    else if (FHostVersion == 11)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "AfxWndW", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "WUNDERBAR", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "NativeHWNDHost", String.Empty, false);
                    }
                    break;

                case ObdelixItemType.OlMail:
                    // Versions 15 and above look for a direct grid child by class; version 14 also
                    // requires control ID 4704. Versions 11 and 12 go down through rctrl_renwnd32
                    // and AfxWndW, and the last branch goes through rctrl_renwnd32 and AfxWnd.
                    // Version 13 also falls into that last branch, together with 10 and below.
                    if (FHostVersion >= 15)
                    {
                        wnd = Utils.FindChildWindow(FHostHandle, String.Empty, "OutlookGrid", String.Empty, false);
                    }
                    else if (FHostVersion == 14)
                    {
                        wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "SUPERGRID", String.Empty, false, 4704);
                    }
                    else if (FHostVersion >= 11 && FHostVersion <= 12)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindow(tp, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        }
                    }
                    else
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindow(tp, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        }
                    }
                    break;

                case ObdelixItemType.OlTask:
                    // Uses the same version split as OlMail. For 14 and above, a grid with control
                    // ID 4704 is tried first, then an rctrl_renwnd32 with control ID 109, both
                    // among the host's direct children.
                    if (FHostVersion >= 15)
                    {
                        wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "OutlookGrid", String.Empty, false, 4704);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false, 109);
                        }
                    }
                    else if (FHostVersion == 14)
                    {
                        wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "SUPERGRID", String.Empty, false, 4704);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false, 109);
                        }
                    }
                    else if (FHostVersion >= 11 && FHostVersion <= 12)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindow(tp, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        }
                    }
                    else
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindow(tp, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        }
                    }
                    break;

                case ObdelixItemType.OlAppointment:
                    // This branch is empty for 14 and above, so wnd stays zero for those versions.
                    if (FHostVersion >= 14)
                    {
                    }
                    else if (FHostVersion >= 11 && FHostVersion <= 12)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        // When no SUPERGRID exists, a window at path AfxWndW\AfxWndW\ below the
                        // frame is sought, preferring one that has children, and its parent is
                        // returned.
                        if (wnd == IntPtr.Zero)
                        {
                            Exc = String.Empty;
                            wnd = Utils.FindWindowFromPath(tp, "AfxWndW\\AfxWndW\\", ref Exc, true);
                            if (wnd != IntPtr.Zero)
                            {
                                wnd = WindowsAPI.GetParent(wnd);
                            }
                        }
                    }
                    else
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        }
                    }
                    break;

                case ObdelixItemType.OlNote:
                    if (FHostVersion >= 14)
                    {
                        // A visible SysListView32 is searched at any depth, because detail and
                        // findVisibleWindow are both true, and its parent is returned. If that
                        // fails, a direct SUPERGRID child with control ID 4704 is tried.
                        tp = Utils.FindChildWindowV(FHostHandle, String.Empty, "SysListView32", String.Empty, true, true);
                        if (tp != IntPtr.Zero)
                            wnd = WindowsAPI.GetParent(tp);
                        if (wnd == IntPtr.Zero)
                            wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "SUPERGRID", String.Empty, false, 4704);
                    }
                    else if (FHostVersion == 12)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        if (wnd == IntPtr.Zero)
                        {
                            tp = Utils.FindChildWindow(tp, String.Empty, "SysListView32", String.Empty, true);
                            if (tp != IntPtr.Zero)
                                wnd = WindowsAPI.GetParent(tp);
                        }
                    }
                    else if (FHostVersion == 11)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, true);
                        if (wnd == IntPtr.Zero)
                        {
                            // The fallback looks, at any depth, for an AfxWndW that has no direct
                            // SysAnimate32 child.
                            wnd = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", "SysAnimate32", true);
                        }
                    }
                    else
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        }
                    }
                    break;

                case ObdelixItemType.OlContact:
                    // Mirrors OlTask for 11 and above. For the last branch, which covers 13 and 10
                    // and below, the control-ID search for rctrl_renwnd32 runs before the
                    // SUPERGRID search.
                    if (FHostVersion >= 15)
                    {
                        wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "OutlookGrid", String.Empty, false, 4704);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false, 109);
                        }
                    }
                    else if (FHostVersion == 14)
                    {
                        wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "SUPERGRID", String.Empty, false, 4704);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false, 109);
                        }
                    }
                    else if (FHostVersion >= 11 && FHostVersion <= 12)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindow(tp, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        }
                    }
                    else
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                        wnd = Utils.FindChildWindowWithControlID(tp, String.Empty, "rctrl_renwnd32", String.Empty, false, 109);
                        if (wnd == IntPtr.Zero)
                            wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                    }
                    break;

                case ObdelixItemType.OlJournal:
                    if (FHostVersion >= 14)
                    {
                        wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "SUPERGRID", String.Empty, false, 4704);
                        // The fallback after the SUPERGRID search depends on WindowsAPI.x32 and
                        // WindowsAPI.x64. On x64, the '#' prefix requires a direct AfxWndW with
                        // control ID 109 that itself has a direct AfxWndW child with the same ID.
                        if (WindowsAPI.x32)
                        {
                            if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false, 109);
                        }
                        if (WindowsAPI.x64)
                        {
                            if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "AfxWndW", "#AfxWndW", false, 109);
                        }
                    }
                    else if (FHostVersion >= 11 && FHostVersion <= 12)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false); 
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                        if (wnd == IntPtr.Zero)
                        {
                            wnd = Utils.FindChildWindow(tp, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        }
                    }
                    else
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                        wnd = Utils.FindChildWindowWithControlID(tp, String.Empty, "rctrl_renwnd32", String.Empty, false, 109);
                        if (wnd == IntPtr.Zero)
                            wnd = Utils.FindChildWindow(tp, String.Empty, "SUPERGRID", String.Empty, false);
                    }
                    break;

                case ObdelixItemType.OlTodoBar:
                    // Version 12 starts from a direct AfxWndW with control ID 104, finds the
                    // window at the four-class path below it, and climbs two parents from there.
                    // Versions 14 and 15 try three lookups in turn. Every other version returns
                    // zero.
                    if (FHostVersion == 12)
                    {
                        tp = FindChildWindowWithControlID(FHostHandle, String.Empty, "AfxWndW", String.Empty, false, 104);
                        // Exc still holds the empty string it was initialised with at the top of
                        // the method, as FindWindowFromPath requires.
                        wnd = Utils.FindWindowFromPath(tp, "WUNDERBAR\\NetUINativeHWNDHost\\NetUIHWND\\NetUICtrlNotifySink\\", ref Exc, true);
                        if (wnd != IntPtr.Zero)
                            wnd = WindowsAPI.GetParent(wnd);
                        if (wnd != IntPtr.Zero)
                            wnd = WindowsAPI.GetParent(wnd);
                    }
                    else if (FHostVersion == 14 || FHostVersion == 15)
                    {
                        wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "SUPERGRID", String.Empty, false, 4709);
                        if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "AfxWndW", String.Empty, false, 109);
                        if (wnd == IntPtr.Zero)
                        {
                            tp = Utils.FindChildWindowWithControlID(FHostHandle, String.Empty, "NetUINativeHWNDHost", String.Empty, false, 104);
                            wnd = Utils.FindChildWindowV(tp, String.Empty, "NetUIHWND", String.Empty, false, false);
                        }
                    }
                    break;

                case ObdelixItemType.OlWebViewPane:
                    if (FHostVersion >= 14)
                    {
                        wnd = Utils.FindChildWindow(FHostHandle, String.Empty, "Shell Embedding", String.Empty, false);
                    }
                    else if (FHostVersion >= 11 && FHostVersion <= 12)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        tp = Utils.FindChildWindow(tp, String.Empty, "AfxWndW", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "Shell Embedding", String.Empty, false);
                    }
                    else if (FHostVersion == 10)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "AfxWndA", String.Empty, false);
                    }
                    else if (FHostVersion == 9)
                    {
                        tp = Utils.FindChildWindow(FHostHandle, String.Empty, "rctrl_renwnd32", String.Empty, false);
                        wnd = Utils.FindChildWindow(tp, String.Empty, "AfxWnd", String.Empty, false);
                    }
                    break;

                case ObdelixItemType.OlReadingPane:
                    Exc = String.Empty;
                    // Exc is reset because FindWindowFromPath builds on it. For 14 and above on
                    // x64, the three-level path is tried first and its parent returned, falling
                    // back to the two-level path itself; other builds use only the two-level path.
                    // Versions 11 and 12 use the parent of a three-level match, and 10 and below
                    // the two-level match, rejecting windows WindowsAPI.EmptySize reports as
                    // empty. Version 13 matches no branch.
                    if (FHostVersion >= 14)
                    {
                        if (WindowsAPI.x64)
                        {
                            wnd = Utils.FindWindowFromPath(FHostHandle, "rctrl_renwnd32\\AfxWndW\\AfxWndW\\", ref Exc, true);
                            if (wnd != IntPtr.Zero)
                                wnd = WindowsAPI.GetParent(wnd);
                            else
                                wnd = Utils.FindWindowFromPath(FHostHandle, "rctrl_renwnd32\\AfxWndW\\", ref Exc, true);
                        }
                        else
                            wnd = Utils.FindWindowFromPath(FHostHandle, "rctrl_renwnd32\\AfxWndW\\", ref Exc, true);
                    }
                    else if (FHostVersion == 12)
                    {
                        wnd = Utils.FindWindowFromPath(FHostHandle, "rctrl_renwnd32\\rctrl_renwnd32\\AfxWndW\\", ref Exc, true);
                        if (wnd != IntPtr.Zero)
                        {
                            wnd = WindowsAPI.GetParent(wnd);
                            if (WindowsAPI.EmptySize(wnd))
                            {
                                wnd = IntPtr.Zero;
                            }
                        }
                    }
                    else if (FHostVersion == 11)
                    {
                        wnd = Utils.FindWindowFromPath(FHostHandle, "rctrl_renwnd32\\rctrl_renwnd32\\AfxWndW\\", ref Exc, true);
                        if (wnd != IntPtr.Zero)
                        {
                            wnd = WindowsAPI.GetParent(wnd);
                            if (WindowsAPI.EmptySize(wnd))
                            {
                                wnd = IntPtr.Zero;
                            }
                        }
                    }
                    else if (FHostVersion <= 10)
                    {
                        wnd = Utils.FindWindowFromPath(FHostHandle, "rctrl_renwnd32\\rctrl_renwnd32\\", ref Exc, true);
                        if (wnd != IntPtr.Zero)
                        {
                            if (WindowsAPI.EmptySize(wnd))
                            {
                                wnd = IntPtr.Zero;
                            }
                        }
                    }

                    break;

                case ObdelixItemType.OlDefaultInspector:
                    // Versions 9 and 10 look one level into the frame for a child of the standard
                    // dialog class "#32770". Failing that, they take a visible frame-class window
                    // at any depth below it. Versions 11 and 12 return the first AfxWndW child.
                    // Every other version, 13 and newer included, takes the AfxWndW inside the
                    // first AfxWndW.
                    if (FHostVersion == 9)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWnd", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "#32770", false);
                        if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowV(tp, String.Empty, "AfxWnd", String.Empty, true, true);
                    }
                    else if (FHostVersion == 10)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndA", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "#32770", false);
                        if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowV(tp, String.Empty, "AfxWndA", String.Empty, true, true);
                    }
                    else if (FHostVersion == 11 || FHostVersion == 12)
                    {
                        wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    }
                    else
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "AfxWndW", false);
                    }
                    break;


                case ObdelixItemType.OlMailInspector:
                    if (FHostVersion == 9)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWnd", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "#32770", false);
                        if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowV(tp, String.Empty, "AfxWnd", String.Empty, true, true);
                    }
                    else if (FHostVersion == 10)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndA", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "#32770", false);
                        if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowV(tp, String.Empty, "AfxWndA", String.Empty, true, true);
                    }
                    else
                    {
                        // Returns directly for 11 and above, instead of breaking to the shared
                        // return.
                        return Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    }
                    break;

                case ObdelixItemType.OlWordMailInspector:
                    // Covers only versions 9 to 11. Version 9 finds a visible _WwB at any depth.
                    // Versions 10 and 11 first take a visible direct _WwF child, then a visible
                    // _WwB at any depth below it.
                    if (FHostVersion == 9) wnd = Utils.FindChildWindowV(FHostHandle, String.Empty, "_WwB", String.Empty, true, true);
                    else if (FHostVersion >= 10 && FHostVersion <= 11)
                    {
                        tp = Utils.FindChildWindowV(FHostHandle, String.Empty, "_WwF", String.Empty, false, true);
                        wnd = Utils.FindChildWindowV(tp, String.Empty, "_WwB", String.Empty, true, true);
                    }
                    break;

                case ObdelixItemType.OlEnvelopeCommandBarForWordInspectorPreviwControl:
                    // Matched by window text containing "Envelope" and class MsoCommandBar,
                    // visible and at any depth. Only versions 10 and 11 are searched.
                    if (FHostVersion >= 10 && FHostVersion <= 11) wnd = Utils.FindChildWindowV(FHostHandle, "Envelope", "MsoCommandBar", String.Empty, true, true);
                    break;

                case ObdelixItemType.OlAppointmentInspector:
                    if (FHostVersion == 9) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWnd", false);
                    else if (FHostVersion == 10) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndA", false);
                    else wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    break;

                case ObdelixItemType.OlTaskInspector:
                    // Only version 14 goes two AfxWndW levels deep. Versions 11, 12, 13 and 15 and
                    // above stop at the first AfxWndW.
                    if (FHostVersion == 9) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWnd", false);
                    else if (FHostVersion == 10) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndA", false);
                    else if (FHostVersion == 14)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "AfxWndW", false);
                    }
                    else wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    break;

                case ObdelixItemType.OlContactInspector:
                    // Version 11 looks for a dialog-class child under the first AfxWndW. Every
                    // version from 12 up returns the first AfxWndW directly.
                    if (FHostVersion == 9) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWnd", false);
                    else if (FHostVersion == 10) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndA", false);
                    else if (FHostVersion == 11)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "#32770", false);
                    }
                    else wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    break;

                case ObdelixItemType.OlDistributionListInspector:
                    // From version 13 up, the search goes two AfxWndW levels deep, unlike 11 and
                    // 12, which stop at the first.
                    if (FHostVersion == 9) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWnd", false);
                    else if (FHostVersion == 10) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndA", false);
                    else if (FHostVersion == 11 || FHostVersion == 12) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    else
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "AfxWndW", false);
                    }
                    break;

                case ObdelixItemType.OlJournalInspector:
                    // Takes the same version routes as OlDistributionListInspector.
                    if (FHostVersion == 9) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWnd", false);
                    else if (FHostVersion == 10) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndA", false);
                    else if (FHostVersion == 11 || FHostVersion == 12) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    else
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "AfxWndW", false);
                    }
                    break;

                case ObdelixItemType.OlReportInspector:
                    // Takes the same routes as OlDefaultInspector for every version.
                    if (FHostVersion == 9)
                    {
                        tp =
                            Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWnd", false);
                        wnd =
                            Utils.FindAnyChildWindow(tp, String.Empty, "#32770", false);
                        if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowV(tp, String.Empty, "AfxWnd", String.Empty, true, true);
                    }
                    else if (FHostVersion == 10)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndA", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "#32770", false);
                        if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowV(tp, String.Empty, "AfxWndA", String.Empty, true, true);
                    }
                    else if (FHostVersion == 11 || FHostVersion == 12) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    else
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "AfxWndW", false);
                    }
                    break;

                case ObdelixItemType.OlMeetingInspector:
                    // Differs from OlReportInspector only for 13 and above, where it stops at the
                    // first AfxWndW.
                    if (FHostVersion == 9)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWnd", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "#32770", false);
                        if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowV(tp, String.Empty, "AfxWnd", String.Empty, true, true);
                    }
                    else if (FHostVersion == 10)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndA", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "#32770", false);
                        if (wnd == IntPtr.Zero) wnd = Utils.FindChildWindowV(tp, String.Empty, "AfxWndA", String.Empty, true, true);
                    }
                    else if (FHostVersion == 11 || FHostVersion == 12) wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    else
                    {
                        wnd = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                    }
                    break;

                case ObdelixItemType.OlSharingInspector:
                    // Sharing and mobile inspectors are searched only from version 14 up, both two
                    // AfxWndW levels deep.
                    if (FHostVersion >= 14)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "AfxWndW", false);
                    }
                    break;

                case ObdelixItemType.OlMobileInspector:
                    if (FHostVersion >= 14)
                    {
                        tp = Utils.FindAnyChildWindow(FHostHandle, String.Empty, "AfxWndW", false);
                        wnd = Utils.FindAnyChildWindow(tp, String.Empty, "AfxWndW", false);
                    }
                    break;

                case ObdelixItemType.XLMain:
                    // FindMainWindowInProcess returns the first visible XLMAIN child of
                    // FHostHandle owned by this process, or the last hidden one if none is
                    // visible.
                    wnd = FindMainWindowInProcess(FHostHandle, String.Empty, "XLMAIN");
                    break;

                case ObdelixItemType.XLDesc:
                    wnd = Utils.FindChildWindow(FHostHandle, String.Empty, "XLDESK", String.Empty, false);
                    break;

                case ObdelixItemType.XLSheet:
                    // The sheet window is looked up one level beneath the first XLDESK child.
                    tp = Utils.FindChildWindow(FHostHandle, String.Empty, "XLDESK", String.Empty, false);
                    wnd = Utils.FindChildWindow(tp, String.Empty, "EXCEL7", String.Empty, false);
                    break;

                case ObdelixItemType.WDMain:
                    wnd = Utils.FindMainWindowInProcess(FHostHandle, String.Empty, "OpusApp");
                    break;

                case ObdelixItemType.WDDocument:
                    wnd = Utils.FindChildWindow(FHostHandle, String.Empty, "_WwF", String.Empty, false);
                    break;

                case ObdelixItemType.PPMain:
                    // PowerPointWindowClass throws for versions it does not map (below 9, or 13),
                    // and that exception propagates out of this method.
                    wnd = Utils.FindMainWindowInProcess(FHostHandle, String.Empty, PowerPointWindowClass(FHostVersion));
                    break;

                case ObdelixItemType.PPDocument:
                    wnd = Utils.FindChildWindow(FHostHandle, String.Empty, "MDIClient", String.Empty, false);
                    break;
            }
            // Reached by every case that breaks, including item types with no case, which leave
            // wnd zero.
            return wnd;
        }

        #endregion

        #endregion
    }
}
