// Stand-in for user32/kernel32/imm32 (namespace ObroVik, class WindowsAPI), which Mono on Linux does not have.
// Windows are the WinForms controls of this process: a handle is a Control's Handle (or a NativeWindow's),
// the desktop is DesktopHandle and its children are the top-level forms. Class names: a control's Name when
// set (the Word stand-in names its windows OpusApp, _WwF, _WwB, _WwG), otherwise "WindowsForms10." + its type
// name. Window procedures are emulated: each window starts with the WinForms procedure (it reaches the
// control's WndProc); SetWindowProcCheckUnicode / SetWindowLongCheckUnicode(GWL_WNDPROC) chain procedures in
// front of it, and every message sent through this class (SendMessage, PostMessage, SetWindowPos's
// WM_WINDOWPOSCHANGING / WM_WINDOWPOSCHANGED) runs through that chain. Hooks are not installed and the
// thread message queue is not visible (PeekMessage finds nothing).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace ObroVik
{
    public static partial class WindowsAPI
    {
        public static readonly IntPtr DesktopHandle = new IntPtr(0x10010);

        private const uint OBJID_NATIVEOM = 0xFFFFFFF0;

        private static readonly object sync = new object();
        private static int lastToken = 0x10000;
        // the WinForms window procedure every window starts with
        private static readonly IntPtr WinFormsProc = new IntPtr(++lastToken);
        private static readonly Dictionary<IntPtr, WindowProc> procedures = new Dictionary<IntPtr, WindowProc>();
        private static readonly Dictionary<IntPtr, IntPtr> windowProcs = new Dictionary<IntPtr, IntPtr>();
        private static readonly Dictionary<IntPtr, int> windowIds = new Dictionary<IntPtr, int>();
        private static readonly Dictionary<IntPtr, uint> extraStyles = new Dictionary<IntPtr, uint>();
        private static readonly Dictionary<string, int> registeredMessages = new Dictionary<string, int>();
        private static int lastRegisteredMessage = 0xC000;
        private static IntPtr lockedWindow = IntPtr.Zero;
        [ThreadStatic]
        private static Control poster;

        #region windows
        private static Control ControlOf(IntPtr hwnd)
        {
            if (hwnd == IntPtr.Zero || hwnd == DesktopHandle)
                return null;
            Control c = Control.FromHandle(hwnd);
            return c != null && !c.IsDisposed ? c : null;
        }

        // the top-level windows in z-order: the active form first
        private static List<IntPtr> TopLevelWindows()
        {
            List<Form> forms = Application.OpenForms.Cast<Form>().Where(f => f.TopLevel && !f.IsDisposed).ToList();
            Form active = Form.ActiveForm;
            if (active != null && forms.Remove(active))
                forms.Insert(0, active);
            return forms.Select(f => f.Handle).ToList();
        }

        private static List<IntPtr> ChildWindows(IntPtr hwnd)
        {
            if (hwnd == DesktopHandle)
                return TopLevelWindows();
            Control c = ControlOf(hwnd);
            if (c == null)
                return new List<IntPtr>();
            return c.Controls.Cast<Control>().Where(child => !child.IsDisposed).Select(child => child.Handle).ToList();
        }

        public static IntPtr GetDesktopWindow()
        {
            return DesktopHandle;
        }

        public static bool IsWindow(IntPtr hwnd)
        {
            return hwnd == DesktopHandle || ControlOf(hwnd) != null || (hwnd != IntPtr.Zero && NativeWindow.FromHandle(hwnd) != null);
        }

        public static IntPtr GetParent(IntPtr hwnd)
        {
            Control c = ControlOf(hwnd);
            return c != null && c.Parent != null ? c.Parent.Handle : IntPtr.Zero;
        }

        public static IntPtr GetAncestor(IntPtr hwnd, GetAncestorFlags flags)
        {
            Control c = ControlOf(hwnd);
            if (c == null)
                return IntPtr.Zero;
            if (flags == GetAncestorFlags.GetParent)
                return c.Parent != null ? c.Parent.Handle : DesktopHandle;
            while (c.Parent != null)
                c = c.Parent;
            return c.Handle;
        }

        public static IntPtr GetWindow(IntPtr hwnd, int cmd)
        {
            if (cmd == (int)GetWindowCmd.CHILD)
            {
                List<IntPtr> children = ChildWindows(hwnd);
                return children.Count > 0 ? children[0] : IntPtr.Zero;
            }
            IntPtr parent = GetParent(hwnd);
            List<IntPtr> siblings = ChildWindows(parent != IntPtr.Zero ? parent : DesktopHandle);
            int index = siblings.IndexOf(hwnd);
            if (index < 0)
                return IntPtr.Zero;
            switch (cmd)
            {
                case (int)GetWindowCmd.FIRST: return siblings[0];
                case (int)GetWindowCmd.LAST: return siblings[siblings.Count - 1];
                case (int)GetWindowCmd.NEXT: return index + 1 < siblings.Count ? siblings[index + 1] : IntPtr.Zero;
                case (int)GetWindowCmd.PREV: return index > 0 ? siblings[index - 1] : IntPtr.Zero;
                default: return IntPtr.Zero;
            }
        }

        public static string GetClassName(IntPtr hwnd)
        {
            Control c = ControlOf(hwnd);
            if (c != null)
                return string.IsNullOrEmpty(c.Name) ? "WindowsForms10." + c.GetType().Name : c.Name;
            NativeWindow w = hwnd != IntPtr.Zero ? NativeWindow.FromHandle(hwnd) : null;
            return w != null ? w.GetType().Name : string.Empty;
        }

        public static string GetWindowText(IntPtr hwnd)
        {
            Control c = ControlOf(hwnd);
            return c != null ? c.Text ?? string.Empty : string.Empty;
        }

        public static bool IsWindowVisible(IntPtr hwnd)
        {
            Control c = ControlOf(hwnd);
            return c != null && c.Visible;
        }

        public static bool CheckVisibleStyle(IntPtr hwnd)
        {
            return IsWindowVisible(hwnd);
        }

        public static bool IsWindowUnicode(IntPtr hwnd)
        {
            return IsWindow(hwnd);
        }

        public static IntPtr GetActiveWindow()
        {
            Form active = Form.ActiveForm;
            return active != null ? active.Handle : IntPtr.Zero;
        }

        // the active top-level window of the class; when the active form is of another class (or none is
        // active) the foremost visible window of the class
        public static IntPtr GetActiveWindow(string className)
        {
            foreach (IntPtr hwnd in TopLevelWindows())
            {
                if (GetClassName(hwnd) == className && IsWindowVisible(hwnd))
                    return hwnd;
            }
            return IntPtr.Zero;
        }

        public static IntPtr GetFocus()
        {
            Control c = Form.ActiveForm;
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
                c = ((ContainerControl)c).ActiveControl;
            return c != null && c.Focused ? c.Handle : IntPtr.Zero;
        }

        public static IntPtr SetFocus(IntPtr hwnd)
        {
            IntPtr previous = GetFocus();
            Control c = ControlOf(hwnd);
            if (c != null)
                c.Focus();
            return previous;
        }

        public static IntPtr SetParent(IntPtr hwndChild, IntPtr hwndNewParent)
        {
            Control child = ControlOf(hwndChild);
            if (child == null)
                return IntPtr.Zero;
            IntPtr previous = child.Parent != null ? child.Parent.Handle : DesktopHandle;
            Control parent = ControlOf(hwndNewParent);
            Form form = child as Form;
            if (parent == null)
            {
                child.Parent = null;
                if (form != null)
                    form.TopLevel = true;
            }
            else
            {
                if (form != null)
                    form.TopLevel = false;
                child.Parent = parent;
            }
            return previous;
        }

        public static bool ShowWindow(IntPtr hwnd, SHOWWINDOW cmd)
        {
            Control c = ControlOf(hwnd);
            if (c == null)
                return false;
            bool wasVisible = c.Visible;
            bool show = cmd != SHOWWINDOW.SW_HIDE;
            if (show != wasVisible)
                SendMessage(hwnd, WM_SHOWWINDOW, new IntPtr(show ? 1 : 0), IntPtr.Zero);
            c.Visible = show;
            return wasVisible;
        }

        public static bool ShowWindowAsync(IntPtr hwnd, int cmd)
        {
            Control c = ControlOf(hwnd);
            if (c == null)
                return false;
            c.BeginInvoke(new Action(() => ShowWindow(hwnd, (SHOWWINDOW)cmd)));
            return true;
        }

        public static bool Invalidate(IntPtr hwnd)
        {
            Control c = ControlOf(hwnd);
            if (c == null)
                return false;
            c.Invalidate(true);
            return true;
        }

        // only one window can be locked at a time, as in Win32
        public static bool LockWindowUpdate(IntPtr hwnd)
        {
            lock (sync)
            {
                if (hwnd != IntPtr.Zero && lockedWindow != IntPtr.Zero)
                    return false;
                lockedWindow = hwnd;
                return true;
            }
        }

        public static bool APILockWindowUpdate(IntPtr hwnd)
        {
            return LockWindowUpdate(hwnd);
        }

        public static IntPtr SetCapture(IntPtr hwnd)
        {
            IntPtr previous = IntPtr.Zero;
            Control c = ControlOf(hwnd);
            if (c != null)
                c.Capture = true;
            return previous;
        }

        public static bool ReleaseCapture()
        {
            Control c = ControlOf(GetFocus());
            if (c != null)
                c.Capture = false;
            return true;
        }
        #endregion

        #region geometry
        private static Rectangle ScreenBounds(Control c)
        {
            return c.Parent != null ? c.Parent.RectangleToScreen(c.Bounds) : c.Bounds;
        }

        public static bool GetWindowRect(IntPtr hwnd, out RECT rect)
        {
            Control c = ControlOf(hwnd);
            Rectangle r = c != null ? ScreenBounds(c) : (hwnd == DesktopHandle ? Screen.PrimaryScreen.Bounds : Rectangle.Empty);
            rect = new RECT(r.Left, r.Top, r.Right, r.Bottom);
            return c != null || hwnd == DesktopHandle;
        }

        public static Rectangle GetWindowRect(IntPtr hwnd)
        {
            RECT r;
            GetWindowRect(hwnd, out r);
            return GetNetRect(r);
        }

        // the window's rectangle in the client coordinates of another window
        public static RECT GetWindowRect(IntPtr hwnd, IntPtr relativeTo)
        {
            RECT r;
            GetWindowRect(hwnd, out r);
            Control other = ControlOf(relativeTo);
            if (other != null)
            {
                Point origin = other.PointToScreen(Point.Empty);
                OffsetRect(ref r, -origin.X, -origin.Y);
            }
            return r;
        }

        public static bool GetClientRect(IntPtr hwnd, out RECT rect)
        {
            Control c = ControlOf(hwnd);
            Size size = c != null ? c.ClientSize : Size.Empty;
            rect = new RECT(0, 0, size.Width, size.Height);
            return c != null;
        }

        public static bool GetWindowInfo(IntPtr hwnd, out WINDOWINFO info)
        {
            info = new WINDOWINFO();
            info.cbSize = (uint)Marshal.SizeOf(typeof(WINDOWINFO));
            Control c = ControlOf(hwnd);
            if (c == null)
                return false;
            GetWindowRect(hwnd, out info.rcWindow);
            Rectangle client = c.RectangleToScreen(c.ClientRectangle);
            info.rcClient = new RECT(client.Left, client.Top, client.Right, client.Bottom);
            info.dwStyle = (uint)GetWindowLongCheckUnicode(hwnd, GWL_STYLE).ToInt64();
            info.dwExStyle = (uint)GetExWindowStyles(hwnd);
            return true;
        }

        public static bool EmptySize(IntPtr hwnd)
        {
            RECT r;
            GetWindowRect(hwnd, out r);
            return r.Width <= 0 || r.Height <= 0;
        }

        public static ScrollType GetScrollType(IntPtr hwnd)
        {
            ScrollableControl c = ControlOf(hwnd) as ScrollableControl;
            if (c == null)
                return ScrollType.none;
            if (c.VerticalScroll.Visible)
                return ScrollType.vertical;
            if (c.HorizontalScroll.Visible)
                return ScrollType.horizontal;
            return ScrollType.none;
        }

        public static bool GetCursorPos(out POINT point)
        {
            Point p = Cursor.Position;
            point = new POINT(p.X, p.Y);
            return true;
        }

        // the deepest visible window under a screen point
        public static IntPtr WindowFromPoint(POINT point)
        {
            Point p = new Point(point.x, point.y);
            foreach (IntPtr top in TopLevelWindows())
            {
                Control c = ControlOf(top);
                if (c == null || !c.Visible || !c.Bounds.Contains(p))
                    continue;
                Control child = c.GetChildAtPoint(c.PointToClient(p));
                while (child != null && child.Visible)
                {
                    c = child;
                    child = c.GetChildAtPoint(c.PointToClient(p));
                }
                return c.Handle;
            }
            return IntPtr.Zero;
        }

        public static bool SetWindowPosAndRestoreStyle(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int cx, int cy, uint flags)
        {
            return SetWindowPos(hwnd, hwndInsertAfter, x, y, cx, cy, (int)flags);
        }

        public static bool SetWindowPosAndRestoreStyle(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int cx, int cy, int flags)
        {
            return SetWindowPos(hwnd, hwndInsertAfter, x, y, cx, cy, flags);
        }

        // as Win32: the window's procedures get WM_WINDOWPOSCHANGING (and may change the WINDOWPOS), the
        // result is applied to the control, then they get WM_WINDOWPOSCHANGED
        public static bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int cx, int cy, int flags)
        {
            Control c = ControlOf(hwnd);
            if (c == null)
                return false;
            WINDOWPOS pos = new WINDOWPOS { hwnd = hwnd, hwndInsertAfter = hwndInsertAfter, x = x, y = y, cx = cx, cy = cy, flags = flags };
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINDOWPOS)));
            try
            {
                Marshal.StructureToPtr(pos, lParam, false);
                SendMessage(hwnd, WM_WINDOWPOSCHANGING, IntPtr.Zero, lParam);
                pos = (WINDOWPOS)Marshal.PtrToStructure(lParam, typeof(WINDOWPOS));
                ApplyWindowPos(c, pos);
                Marshal.StructureToPtr(pos, lParam, false);
                SendMessage(hwnd, WM_WINDOWPOSCHANGED, IntPtr.Zero, lParam);
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
            }
            return true;
        }

        private const int WM_WINDOWPOSCHANGED = 0x0047;
        private const int WM_SHOWWINDOW = 0x0018;

        // the docked controls SetWindowPos moved: their dock and the place it gave them then
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Control, Tuple<DockStyle, Rectangle>> undocked =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Control, Tuple<DockStyle, Rectangle>>();

        // a window placed by SetWindowPos keeps its place: a docked control becomes one anchored to all sides; put back
        // where its dock had it (the placement saved before it was moved), it is laid out by its parent again, as Word's
        // document window follows Word's window; its bounds are set before it is undocked, as Mono's Dock = None takes back
        // the bounds set last without moving the window
        private static void ApplyWindowPos(Control c, WINDOWPOS pos)
        {
            if (c.Dock != DockStyle.None && (pos.flags & (SWP_NOMOVE | SWP_NOSIZE)) != (SWP_NOMOVE | SWP_NOSIZE))
            {
                Rectangle docked = c.Bounds;
                undocked.Remove(c);
                undocked.Add(c, Tuple.Create(c.Dock, docked));
                c.Bounds = docked;
                c.Dock = DockStyle.None;
                c.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            }
            Rectangle b = c.Bounds;
            if ((pos.flags & SWP_NOMOVE) == 0)
                b.Location = new Point(pos.x, pos.y);
            if ((pos.flags & SWP_NOSIZE) == 0)
                b.Size = new Size(Math.Max(0, pos.cx), Math.Max(0, pos.cy));
            Tuple<DockStyle, Rectangle> home;
            if (c.Dock == DockStyle.None && undocked.TryGetValue(c, out home) && b == home.Item2)
            {
                undocked.Remove(c);
                c.Dock = home.Item1;
            }
            else if (b != c.Bounds)
                c.Bounds = b;
            if ((pos.flags & SWP_NOZORDER) == 0 && c.Parent != null)
            {
                if (pos.hwndInsertAfter == HWND_BOTTOM)
                    c.SendToBack();
                else if (pos.hwndInsertAfter == HWND_TOP)
                    c.BringToFront();
                else
                {
                    Control after = ControlOf(pos.hwndInsertAfter);
                    if (after != null && after.Parent == c.Parent)
                        c.Parent.Controls.SetChildIndex(c, Math.Min(c.Parent.Controls.Count - 1, c.Parent.Controls.GetChildIndex(after) + 1));
                }
            }
            if ((pos.flags & SWP_SHOWWINDOW) != 0)
                c.Visible = true;
            if ((pos.flags & SWP_HIDEWINDOW) != 0)
                c.Visible = false;
        }

        public static Rectangle GetNetRect(RECT r)
        {
            return Rectangle.FromLTRB(r.Left, r.Top, r.Right, r.Bottom);
        }

        public static Point GetNetPoint(POINT p)
        {
            return new Point(p.x, p.y);
        }

        public static void RectToWindowPos(RECT r, ref WINDOWPOS pos)
        {
            pos.x = r.Left;
            pos.y = r.Top;
            pos.cx = r.Right - r.Left;
            pos.cy = r.Bottom - r.Top;
        }

        public static void WindowPosToRect(WINDOWPOS pos, ref RECT r)
        {
            r.Left = pos.x;
            r.Top = pos.y;
            r.Right = pos.x + pos.cx;
            r.Bottom = pos.y + pos.cy;
        }

        public static bool OffsetRect(ref RECT r, int dx, int dy)
        {
            r.Left += dx;
            r.Right += dx;
            r.Top += dy;
            r.Bottom += dy;
            return true;
        }

        public static bool IsRectEmpty(ref RECT r)
        {
            return r.Right <= r.Left || r.Bottom <= r.Top;
        }

        public static bool SetRectEmpty(out RECT r)
        {
            r = new RECT();
            return true;
        }

        public static bool PtInRect(ref RECT r, POINT p)
        {
            return p.x >= r.Left && p.x < r.Right && p.y >= r.Top && p.y < r.Bottom;
        }
        #endregion

        #region window longs and styles
        public static IntPtr GetWindowLongCheckUnicode(IntPtr hwnd, int index)
        {
            lock (sync)
            {
                switch (index)
                {
                    case GWL_WNDPROC:
                        IntPtr proc;
                        return windowProcs.TryGetValue(hwnd, out proc) ? proc : (IsWindow(hwnd) ? WinFormsProc : IntPtr.Zero);
                    case GWL_ID:
                        int id;
                        return new IntPtr(windowIds.TryGetValue(hwnd, out id) ? id : 0);
                    case GWL_STYLE:
                        return new IntPtr((long)WindowStyle(hwnd));
                    case GWL_EXSTYLE:
                        return new IntPtr(GetExWindowStyles(hwnd));
                    default:
                        return IntPtr.Zero;
                }
            }
        }

        public static IntPtr SetWindowLongCheckUnicode(IntPtr hwnd, int index, IntPtr value)
        {
            IntPtr previous = GetWindowLongCheckUnicode(hwnd, index);
            lock (sync)
            {
                switch (index)
                {
                    case GWL_WNDPROC:
                        if (value == WinFormsProc)
                            windowProcs.Remove(hwnd);
                        else
                            windowProcs[hwnd] = value;
                        break;
                    case GWL_ID:
                        windowIds[hwnd] = value.ToInt32();
                        break;
                    case GWL_STYLE:
                        SetWindowStyle(hwnd, (uint)value.ToInt64());
                        break;
                }
            }
            return previous;
        }

        // puts a managed window procedure in front of the window's current one; returns the previous one
        public static IntPtr SetWindowProcCheckUnicode(IntPtr hwnd, int index, WindowProc proc)
        {
            IntPtr token;
            lock (sync)
            {
                token = procedures.FirstOrDefault(p => p.Value == proc).Key;
                if (token == IntPtr.Zero)
                {
                    token = new IntPtr(++lastToken);
                    procedures.Add(token, proc);
                }
            }
            return SetWindowLongCheckUnicode(hwnd, index, token);
        }

        private static uint WindowStyle(IntPtr hwnd)
        {
            Control c = ControlOf(hwnd);
            if (c == null)
                return 0;
            uint style;
            extraStyles.TryGetValue(hwnd, out style);
            style &= ~((uint)WindowStyles.WS_CHILD | (uint)WindowStyles.WS_POPUP | (uint)WindowStyles.WS_VISIBLE);
            style |= c.Parent != null ? (uint)WindowStyles.WS_CHILD : (uint)WindowStyles.WS_POPUP;
            if (c.Visible)
                style |= (uint)WindowStyles.WS_VISIBLE;
            return style;
        }

        private static void SetWindowStyle(IntPtr hwnd, uint style)
        {
            extraStyles[hwnd] = style;
            Control c = ControlOf(hwnd);
            if (c != null)
                c.Visible = (style & (uint)WindowStyles.WS_VISIBLE) != 0;
        }

        public static int GetExWindowStyles(IntPtr hwnd)
        {
            Form f = ControlOf(hwnd) as Form;
            return f != null && f.TopMost ? WS_EX_TOPMOST : 0;
        }

        // turns clipping of children and siblings on; returns the styles before
        public static WindowStyles SetClipStyles(IntPtr hwnd)
        {
            WindowStyles before = (WindowStyles)WindowStyle(hwnd);
            lock (sync)
            {
                uint style;
                extraStyles.TryGetValue(hwnd, out style);
                extraStyles[hwnd] = style | (uint)(WindowStyles.WS_CLIPCHILDREN | WindowStyles.WS_CLIPSIBLINGS);
            }
            return before;
        }

        public static void SetClipStyles(IntPtr hwnd, WindowStyles styles)
        {
            lock (sync)
            {
                uint style;
                extraStyles.TryGetValue(hwnd, out style);
                uint clip = (uint)(WindowStyles.WS_CLIPCHILDREN | WindowStyles.WS_CLIPSIBLINGS);
                extraStyles[hwnd] = (style & ~clip) | ((uint)styles & clip);
            }
        }

        // WS_CHILD makes a form a child window of its parent, WS_POPUP a top-level one
        public static void SetWinAPIProperty(IntPtr hwnd, WindowStyles style)
        {
            Form f = ControlOf(hwnd) as Form;
            if (f != null && style == WindowStyles.WS_CHILD)
                f.TopLevel = false;
            if (f != null && style == WindowStyles.WS_POPUP)
                f.TopLevel = true;
        }

        public static void UnSetWinAPIProperty(IntPtr hwnd, WindowStyles style)
        {
            Form f = ControlOf(hwnd) as Form;
            if (f != null && style == WindowStyles.WS_POPUP && f.Parent != null)
                f.TopLevel = false;
        }
        #endregion

        #region messages
        private static IntPtr DeliverToWindow(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, string method)
        {
            object target = ControlOf(hwnd);
            if (target == null && hwnd != IntPtr.Zero && hwnd != DesktopHandle)
                target = NativeWindow.FromHandle(hwnd);
            if (target == null)
                return IntPtr.Zero;
            MethodInfo wndProc = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new[] { typeof(Message).MakeByRefType() }, null);
            object[] args = { Message.Create(hwnd, msg, wParam, lParam) };
            wndProc.Invoke(target, args);
            return ((Message)args[0]).Result;
        }

        public static IntPtr CallWindowProc(IntPtr proc, IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            WindowProc managed = null;
            lock (sync)
            {
                if (proc != WinFormsProc)
                    procedures.TryGetValue(proc, out managed);
            }
            if (managed != null)
                return managed(hwnd, msg, wParam, lParam);
            TreeView tree = ControlOf(hwnd) as TreeView;
            if (tree != null && (msg == TVM_GETITEM || msg == TVM_SETITEM))
                return TreeViewItem(tree, msg, lParam);
            return DeliverToWindow(hwnd, msg, wParam, lParam, "WndProc");
        }

        private const int TVM_GETITEM = 0x113E;
        private const int TVM_SETITEM = 0x113F;

        // a tree view item's check state image (0x1000 unchecked, 0x2000 checked), read from and set to its node;
        // the item (TVITEM) holds mask, hItem, state: Mono has no third state, an indeterminate one is unchecked
        private static IntPtr TreeViewItem(TreeView tree, int msg, IntPtr item)
        {
            TreeNode node = TreeNode.FromHandle(tree, Marshal.ReadIntPtr(item, IntPtr.Size));
            if (msg == TVM_GETITEM)
                Marshal.WriteInt32(item, 2 * IntPtr.Size, node.Checked ? 0x2000 : 0x1000);
            else
                node.Checked = (Marshal.ReadInt32(item, 2 * IntPtr.Size) & 0xF000) == 0x2000;
            return new IntPtr(1);
        }

        public static IntPtr DefWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return DeliverToWindow(hwnd, msg, wParam, lParam, "DefWndProc");
        }

        public static IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (!IsWindow(hwnd) || hwnd == DesktopHandle)
                return IntPtr.Zero;
            return CallWindowProc(GetWindowLongCheckUnicode(hwnd, GWL_WNDPROC), hwnd, msg, wParam, lParam);
        }

        // the control that carries posted messages to windows that are no controls, on this thread's message loop
        private static Control Poster()
        {
            if (poster == null)
            {
                poster = new Control();
                poster.CreateControl();
            }
            return poster;
        }

        public static bool PostMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (!IsWindow(hwnd) || hwnd == DesktopHandle)
                return false;
            // as in Win32 the message waits in the queue of the thread the window belongs to
            Control c = ControlOf(hwnd);
            (c != null && c.IsHandleCreated ? c : Poster()).BeginInvoke(new Action(() => SendMessage(hwnd, msg, wParam, lParam)));
            return true;
        }

        public static int RegisterWindowMessage(string name)
        {
            lock (sync)
            {
                int id;
                if (!registeredMessages.TryGetValue(name, out id))
                {
                    id = ++lastRegisteredMessage;
                    registeredMessages.Add(name, id);
                }
                return id;
            }
        }

        public static bool PeekMessageA(out MSG msg, HandleRef hwnd, uint filterMin, uint filterMax, uint remove)
        {
            msg = new MSG();
            return false;
        }

        public static bool PeekMessageW(out MSG msg, HandleRef hwnd, uint filterMin, uint filterMax, uint remove)
        {
            msg = new MSG();
            return false;
        }

        public static bool PreProcessMessages(IntPtr hwnd, uint filterMin, uint filterMax)
        {
            MSG msg;
            return PeekMessageA(out msg, new HandleRef(null, hwnd), filterMin, filterMax, 0);
        }

        public static bool TranslateMessage(ref MSG msg)
        {
            return false;
        }

        public static IntPtr DispatchMessageA(ref MSG msg)
        {
            return SendMessage(msg.hwnd, (int)msg.message, msg.wParam, msg.lParam);
        }

        public static IntPtr DispatchMessageW(ref MSG msg)
        {
            return SendMessage(msg.hwnd, (int)msg.message, msg.wParam, msg.lParam);
        }
        #endregion

        #region hooks (not installed)
        public static IntPtr SetWindowsHookEx(HookType hookType, HookProc proc, IntPtr module, int threadId)
        {
            return IntPtr.Zero;
        }

        public static bool UnhookWindowsHookEx(IntPtr hook)
        {
            return hook != IntPtr.Zero;
        }

        public static int CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam)
        {
            return 0;
        }
        #endregion

        #region processes and threads
        public static uint GetCurrentProcessId()
        {
            return (uint)System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        public static uint GetCurrentThreadId()
        {
            return (uint)Thread.CurrentThread.ManagedThreadId;
        }

        // every window is one of this process's controls; the thread is the one the control belongs to
        public static uint GetWindowThreadProcessId(IntPtr hwnd, out uint processId)
        {
            Control c = ControlOf(hwnd);
            if (c == null)
            {
                processId = 0;
                return 0;
            }
            processId = GetCurrentProcessId();
            return c.InvokeRequired ? (uint)c.Invoke(new Func<uint>(GetCurrentThreadId)) : GetCurrentThreadId();
        }

        public static bool HandleFromCurrentProcess(IntPtr hwnd)
        {
            uint processId;
            GetWindowThreadProcessId(hwnd, out processId);
            return processId == GetCurrentProcessId();
        }
        #endregion

        #region input method (X11 WinForms has no input-method context)
        public static IntPtr ImmGetContext(IntPtr hwnd)
        {
            return IntPtr.Zero;
        }

        public static bool ImmGetOpenStatus(IntPtr himc)
        {
            return himc != IntPtr.Zero;
        }

        public static bool ImmReleaseContext(IntPtr hwnd, IntPtr himc)
        {
            return true;
        }

        public static int ImmGetVirtualKey(IntPtr hwnd)
        {
            return 0;
        }
        #endregion

        #region helpers
        public static int LOWORD(int value)
        {
            return (short)(value & 0xFFFF);
        }

        public static int HIWORD(int value)
        {
            return (short)((value >> 16) & 0xFFFF);
        }

        // collects the windows under a parent (the desktop when Zero) whose class name and text contain the
        // given ones, looking levels deep below the direct children
        public class FindWindowUtil
        {
            private readonly List<IntPtr> handles = new List<IntPtr>();

            public FindWindowUtil(IntPtr parent, int levels, string className, string windowText)
            {
                Collect(parent == IntPtr.Zero ? DesktopHandle : parent, levels, className ?? string.Empty, windowText ?? string.Empty);
            }

            public List<IntPtr> Handles { get { return handles; } }

            private void Collect(IntPtr parent, int levels, string className, string windowText)
            {
                foreach (IntPtr hwnd in ChildWindows(parent))
                {
                    if (GetClassName(hwnd).IndexOf(className, StringComparison.Ordinal) >= 0 &&
                        GetWindowText(hwnd).IndexOf(windowText, StringComparison.Ordinal) >= 0)
                        handles.Add(hwnd);
                    if (levels > 0)
                        Collect(hwnd, levels - 1, className, windowText);
                }
            }
        }

        // a window procedure put in front of a window's one while Handle is set; OnCallRetWndProc sees each
        // message after the window has handled it
        public class CustomSubclass : IDisposable
        {
            private IntPtr handle;
            private IntPtr oldProc;
            private readonly WindowProc proc;

            public CustomSubclass()
            {
                proc = SubclassProc;
            }

            public event CustomWindowProc OnCallRetWndProc;

            public IntPtr Handle
            {
                get { return handle; }
                set
                {
                    if (handle != IntPtr.Zero)
                        SetWindowLongCheckUnicode(handle, GWL_WNDPROC, oldProc);
                    handle = value;
                    if (handle != IntPtr.Zero)
                        oldProc = SetWindowProcCheckUnicode(handle, GWL_WNDPROC, proc);
                }
            }

            private IntPtr SubclassProc(IntPtr hwnd, int uMsg, IntPtr wParam, IntPtr lParam)
            {
                IntPtr result = CallWindowProc(oldProc, hwnd, uMsg, wParam, lParam);
                CustomWindowProc handler = OnCallRetWndProc;
                if (handler != null)
                {
                    bool handled = false;
                    IntPtr own = handler(hwnd, uMsg, wParam, lParam, ref handled);
                    if (handled)
                        result = own;
                }
                return result;
            }

            public void Dispose()
            {
                Handle = IntPtr.Zero;
            }
        }

        public static int MulDiv(int number, int numerator, int denominator)
        {
            if (denominator == 0)
                return -1;
            return (int)Math.Round((long)number * numerator / (double)denominator, MidpointRounding.AwayFromZero);
        }

        // the system colours as COLORREF (0x00BBGGRR), by Win32 index
        public static uint GetSysColor(int index)
        {
            Color[] colors =
            {
                SystemColors.ScrollBar, SystemColors.Desktop, SystemColors.ActiveCaption, SystemColors.InactiveCaption,
                SystemColors.Menu, SystemColors.Window, SystemColors.WindowFrame, SystemColors.MenuText,
                SystemColors.WindowText, SystemColors.ActiveCaptionText, SystemColors.ActiveBorder, SystemColors.InactiveBorder,
                SystemColors.AppWorkspace, SystemColors.Highlight, SystemColors.HighlightText, SystemColors.Control,
                SystemColors.ControlDark, SystemColors.GrayText, SystemColors.ControlText, SystemColors.InactiveCaptionText,
                SystemColors.ControlLightLight, SystemColors.ControlDarkDark, SystemColors.ControlLight, SystemColors.InfoText,
                SystemColors.Info, SystemColors.Control, SystemColors.HotTrack, SystemColors.GradientActiveCaption,
                SystemColors.GradientInactiveCaption, SystemColors.MenuHighlight, SystemColors.MenuBar
            };
            if (index < 0 || index >= colors.Length)
                return 0;
            Color c = colors[index];
            return (uint)(c.R | (c.G << 8) | (c.B << 16));
        }

        // OBJID_NATIVEOM: the host's object model object of the window, which a host puts in the control's Tag
        public static object GetAccessibleObjectFromHandle(IntPtr hwnd, uint objectId)
        {
            Control c = ControlOf(hwnd);
            return c != null && objectId == OBJID_NATIVEOM ? c.Tag : null;
        }
        #endregion

        #region device contexts and bitmaps
        private static readonly Dictionary<IntPtr, Graphics> deviceContexts = new Dictionary<IntPtr, Graphics>();
        private static readonly Dictionary<IntPtr, Bitmap> bitmaps = new Dictionary<IntPtr, Bitmap>();

        public static IntPtr GetDC(IntPtr hwnd)
        {
            Control c = ControlOf(hwnd);
            Graphics g = c != null ? c.CreateGraphics() : Graphics.FromImage(new Bitmap(1, 1));
            IntPtr hdc = g.GetHdc();
            lock (sync)
                deviceContexts[hdc] = g;
            return hdc;
        }

        public static int ReleaseDC(IntPtr hwnd, IntPtr hdc)
        {
            return DeleteDC(hdc) ? 1 : 0;
        }

        public static bool DeleteDC(IntPtr hdc)
        {
            Graphics g;
            lock (sync)
            {
                if (!deviceContexts.TryGetValue(hdc, out g))
                    return false;
                deviceContexts.Remove(hdc);
            }
            g.ReleaseHdc(hdc);
            g.Dispose();
            return true;
        }

        public static IntPtr CreateCompatibleBitmap(IntPtr hdc, int width, int height)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            IntPtr hbitmap = bitmap.GetHbitmap();
            lock (sync)
                bitmaps[hbitmap] = bitmap;
            return hbitmap;
        }

        public static bool DeleteObject(IntPtr hobject)
        {
            Bitmap bitmap;
            lock (sync)
            {
                if (!bitmaps.TryGetValue(hobject, out bitmap))
                    return false;
                bitmaps.Remove(hobject);
            }
            bitmap.Dispose();
            return true;
        }
        #endregion
    }
}
