// Stand-in for Word's program (WINWORD.EXE): one document window, built like Word's so that window-class
// lookups find it: the main form is "OpusApp" (title "<document> - Word"), inside it "_WwF", inside that "_WwB",
// inside that the document view "_WwG" (a read-only rich text box showing the document's text with its
// formatting, refreshed after changes, showing Word's selection; its Tag is the document's Word Window, the object
// an accessibility lookup of Word's document view gives). Above the document, the add-in module's ribbon
// tab as a strip of buttons and drop-downs, and below it Word's Add-Ins tab with the module's command bars (menu
// pop-ups as drop-down menus, toolbars as buttons and lists); key presses go to the module's keyboard event.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObroVik.MSO;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    internal sealed class DocumentForm : Form
    {
        private readonly Word.Application word;
        private readonly OBDELIXAddinModule module;
        private readonly Word.Window window;
        private readonly RichTextBox view;
        private readonly ToolStrip ribbon, addIns;
        private readonly Timer refresh;
        private readonly List<Action> ribbonSync = new List<Action>();
        private bool contentDirty = true, selectionDirty = true, syncing, closingFromWord;

        internal Word.Document Document { get; }

        internal DocumentForm(Word.Application word, Word.Document document, OBDELIXAddinModule module)
        {
            this.word = word;
            this.module = module;
            Document = document;
            // the document's window in Word's object model is this form
            window = document.NewWindow();

            Name = "OpusApp";
            Text = document.Name + " - Word";
            Size = new Size(1000, 720);
            StartPosition = FormStartPosition.WindowsDefaultLocation;
            KeyPreview = true;

            view = new RichTextBox
            {
                Name = "_WwG", Dock = DockStyle.Fill, ReadOnly = true, HideSelection = false, BackColor = Color.White,
                BorderStyle = BorderStyle.None, Font = new Font(FontFamily.GenericSerif, 12f), DetectUrls = false,
                WordWrap = true
            };
            // the document view's native object model is the document's Word window (found through the view)
            view.Tag = window;
            var wwb = new Panel { Name = "_WwB", Dock = DockStyle.Fill, Padding = new Padding(24, 12, 24, 12), BackColor = Color.White };
            var wwf = new Panel { Name = "_WwF", Dock = DockStyle.Fill, BackColor = Color.Gainsboro, Padding = new Padding(8) };
            wwb.Controls.Add(view);
            wwf.Controls.Add(wwb);
            ribbon = new ToolStrip { Name = "Ribbon", Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Padding = new Padding(4), LayoutStyle = ToolStripLayoutStyle.Flow };
            addIns = new ToolStrip { Name = "AddIns", Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Padding = new Padding(4), LayoutStyle = ToolStripLayoutStyle.Flow };
            Controls.Add(wwf);
            Controls.Add(addIns);
            Controls.Add(ribbon);
            BuildRibbon();
            BuildAddIns();

            document.HostContentChanged += () => contentDirty = true;
            window.Selection.HostSelectionChanged += () => selectionDirty = true;
            window.HostCaptionChanged += () => Text = Document.Name + " - Word";
            view.SelectionChanged += (s, e) => FollowUserSelection();
            view.Resize += (s, e) => window.HostResize(view.ClientSize.Width, view.ClientSize.Height);
            Activated += (s, e) => { if (!syncing && word.Documents.Cast<Word.Document>().Contains(Document)) Document.Activate(); };
            word.DocumentBeforeClose += BeforeWordCloses;

            refresh = new Timer { Interval = 250 };
            refresh.Tick += (s, e) => Tick();
            refresh.Start();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            window.HostAttach(Handle.ToInt32());
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Render();
            window.HostResize(view.ClientSize.Width, view.ClientSize.Height);
        }

        internal void BringForward()
        {
            if (syncing || IsDisposed) return;
            syncing = true;
            try
            {
                if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
                Activate();
            }
            finally { syncing = false; }
        }

        // ---- the add-in's ribbon tab ----
        private void BuildRibbon()
        {
            ribbon.Visible = false;
            if (module == null) return;
            List<OBDELIXRibbonTab> tabs;
            try { tabs = module.HostRibbonTabs.ToList(); }
            catch (Exception e) { Report("ribbon", e); return; }
            foreach (var tab in tabs)
            {
                var tabLabel = new ToolStripLabel(tab.Caption ?? "") { Font = new Font(ribbon.Font, FontStyle.Bold) };
                ribbon.Items.Add(tabLabel);
                ribbonSync.Add(() => tabLabel.Visible = tab.Visible);
                foreach (var control in tab.Controls) AddControl(control, tab);
            }
            ribbon.Visible = ribbon.Items.Count > 0;
        }

        private void AddControl(OBDELIXRibbonControl control, OBDELIXRibbonControl parent)
        {
            switch (control)
            {
                case OBDELIXRibbonGroup group:
                    var separator = new ToolStripSeparator();
                    var label = new ToolStripLabel(group.Caption ?? "") { ForeColor = Color.DimGray };
                    ribbon.Items.Add(separator);
                    ribbon.Items.Add(label);
                    ribbonSync.Add(() => separator.Visible = label.Visible = group.Visible && parent.Visible);
                    foreach (var child in group.Controls) AddControl(child, group);
                    break;
                case OBDELIXRibbonButton button:
                    var item = new ToolStripButton(button.Caption ?? "") { DisplayStyle = ToolStripItemDisplayStyle.Text };
                    item.Click += (s, e) => Run("button " + button.Caption, button.HostClick);
                    ribbon.Items.Add(item);
                    ribbonSync.Add(() =>
                    {
                        item.Text = button.Caption ?? "";
                        item.Enabled = button.Enabled;
                        item.Visible = button.Visible && parent.Visible;
                    });
                    break;
                case OBDELIXRibbonDropDown dropDown:
                    var combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 180 };
                    combo.SelectedIndexChanged += (s, e) =>
                    {
                        if (!syncing && combo.SelectedIndex >= 0) Run("drop-down " + dropDown.Caption, () => dropDown.HostSelect(combo.SelectedIndex));
                    };
                    if (!string.IsNullOrEmpty(dropDown.Caption)) ribbon.Items.Add(new ToolStripLabel(dropDown.Caption));
                    ribbon.Items.Add(combo);
                    ribbonSync.Add(() =>
                    {
                        var captions = dropDown.Items.Select(i => i.Caption ?? "").ToArray();
                        if (!combo.Items.Cast<string>().SequenceEqual(captions))
                        {
                            combo.Items.Clear();
                            combo.Items.AddRange(captions);
                        }
                        if (combo.SelectedIndex != dropDown.SelectedItemIndex && dropDown.SelectedItemIndex < combo.Items.Count)
                            combo.SelectedIndex = dropDown.SelectedItemIndex;
                        combo.Enabled = dropDown.Enabled;
                        combo.Visible = dropDown.Visible && parent.Visible;
                    });
                    break;
            }
        }

        // ---- the add-in's command bars, on Word's Add-Ins tab: each menu's pop-ups as drop-down menus, each
        // toolbar as its buttons and lists ----
        private void BuildAddIns()
        {
            addIns.Visible = false;
            if (module == null) return;
            List<OBDELIXCommandBar> bars;
            try { bars = module.GetContainer().Components.OfType<OBDELIXCommandBar>().ToList(); }
            catch (Exception e) { Report("command bars", e); return; }
            if (bars.Count == 0) return;
            addIns.Items.Add(new ToolStripLabel("Add-Ins") { Font = new Font(addIns.Font, FontStyle.Bold) });
            foreach (var bar in bars)
            {
                bool menu = bar is OBDELIXMainMenu;
                if (!menu)
                {
                    addIns.Items.Add(new ToolStripSeparator());
                    addIns.Items.Add(new ToolStripLabel(bar.CommandBarName ?? "") { ForeColor = Color.DimGray });
                }
                foreach (var control in bar.Controls) addIns.Items.Add(CommandBarItem(control));
            }
            addIns.Visible = true;
        }

        private ToolStripItem CommandBarItem(OBDELIXCommandBarControl control)
        {
            ToolStripItem item;
            switch (control)
            {
                case OBDELIXCommandBarPopup popup:
                    var drop = new ToolStripDropDownButton(Plain(popup.Caption));
                    foreach (var child in popup.Controls) drop.DropDownItems.Add(CommandBarItem(child));
                    item = drop;
                    break;
                case OBDELIXCommandBarButton button:
                    item = new ToolStripButton(Plain(button.Caption)) { DisplayStyle = ToolStripItemDisplayStyle.Text };
                    item.Click += (s, e) => Run("command " + button.Caption, button.HostClick);
                    break;
                case OBDELIXCommandBarDropDownList list:
                    var combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 180, ToolTipText = list.Caption };
                    combo.SelectedIndexChanged += (s, e) =>
                    {
                        if (!syncing && combo.SelectedIndex >= 0) Run("list " + list.Caption, () => list.HostSelect(combo.SelectedIndex));
                    };
                    ribbonSync.Add(() =>
                    {
                        if (!combo.Items.Cast<string>().SequenceEqual(list.Items))
                        {
                            combo.Items.Clear();
                            combo.Items.AddRange(list.Items.ToArray());
                        }
                        if (combo.SelectedIndex != list.ListIndex - 1 && list.ListIndex - 1 < combo.Items.Count)
                            combo.SelectedIndex = list.ListIndex - 1;
                    });
                    item = combo;
                    break;
                default:
                    item = new ToolStripLabel(Plain(control.Caption));
                    break;
            }
            ribbonSync.Add(() =>
            {
                item.Enabled = control.Enabled;
                item.Visible = control.Visible;
            });
            return item;
        }

        // a command bar caption without its access-key mark
        private static string Plain(string caption) => (caption ?? "").Replace("&", "");

        private void SyncRibbon()
        {
            syncing = true;
            try { foreach (var sync in ribbonSync) sync(); }
            catch (Exception e) { Report("ribbon", e); }
            finally { syncing = false; }
        }

        /// <summary>Runs an add-in callback as Word does: an exception does not take the host down.</summary>
        private void Run(string what, Action action)
        {
            try { action(); }
            catch (Exception e) { Report(what, e); }
            Tick();
        }

        private static void Report(string what, Exception e) => Console.Error.WriteLine("WordHost: the add-in failed in " + what + ": " + e);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (module == null || e.Handled) return;
            bool handled = false;
            Run("key " + e.KeyCode, () => handled = module.HostKeyDown((int)e.KeyCode, e.Control, e.Shift));
            if (handled) e.Handled = e.SuppressKeyPress = true;
        }

        // ---- showing the document ----
        private void Tick()
        {
            if (IsDisposed) return;
            if (contentDirty) Render();
            if (selectionDirty) ShowSelection();
            SyncRibbon();
        }

        // where each document position shows in the view (list numbers are shown but are not document text)
        private int[] viewOf = new int[1];

        private int ToView(int position) => viewOf[Math.Max(0, Math.Min(position, viewOf.Length - 1))];

        private int ToDocument(int shownPosition)
        {
            int i = Array.BinarySearch(viewOf, shownPosition);
            if (i < 0) i = ~i;
            return Math.Min(i, viewOf.Length - 1);
        }

        /// <summary>The view's text: one shown character for each document character, and the list number or bullet
        /// before each list paragraph.</summary>
        private string Shown(string text)
        {
            var labels = DocumentView.ListLabels(Document);
            var sb = new StringBuilder(text.Length);
            viewOf = new int[text.Length + 1];
            for (int i = 0; i < text.Length; i++)
            {
                if (labels.TryGetValue(i, out var label)) sb.Append(label).Append("  ");
                viewOf[i] = sb.Length;
                char c = text[i];
                bool cellMark = c == '\r' && i + 1 < text.Length && text[i + 1] == '\a';
                if (cellMark)
                {
                    // end of a cell: " |"; end of a row (a mark right after a cell's): a space and a new line
                    bool rowEnd = i >= 2 && text[i - 1] == '\a' && text[i - 2] == '\r';
                    sb.Append(rowEnd ? "\u2003\n" : " |");
                    viewOf[++i] = sb.Length - 1;
                    continue;
                }
                switch (c)
                {
                    case '\r': case '\v': case '\f': sb.Append('\n'); break;
                    case '\t': sb.Append('\t'); break;
                    case '\x02': sb.Append('\u00B9'); break;
                    case '\x1E': sb.Append('-'); break;
                    default: sb.Append(c < ' ' ? ' ' : c); break;
                }
            }
            viewOf[text.Length] = sb.Length;
            return sb.ToString();
        }

        private void Render()
        {
            contentDirty = false;
            var spans = DocumentView.Spans(Document);
            syncing = true;
            try
            {
                view.SuspendLayout();
                view.Text = Shown(DocumentView.Text(Document));
                var baseFont = view.Font;
                string shown = view.Text;
                foreach (var span in spans)
                {
                    if (span.Plain) continue;
                    // each line on its own: a format given across a line end also reaches the next line's first
                    // character in Mono's text box
                    int p = ToView(span.Start), end = Math.Min(ToView(span.Start + span.Length), shown.Length);
                    while (p < end)
                    {
                        int lineEnd = shown.IndexOf('\n', p, end - p);
                        int stop = lineEnd < 0 ? end : lineEnd;
                        if (stop > p)
                        {
                            view.Select(p, stop - p);
                            view.SelectionFont = new Font(baseFont.FontFamily, baseFont.Size * span.Scale, span.Style);
                            if (span.Fore != Color.Empty) view.SelectionColor = span.Fore;
                            if (span.Back != Color.Empty) view.SelectionBackColor = span.Back;
                        }
                        p = stop + 1;
                    }
                }
                view.ResumeLayout();
            }
            finally { syncing = false; }
            selectionDirty = true;
        }

        private void ShowSelection()
        {
            selectionDirty = false;
            var sel = window.Selection;
            if (sel.StoryType != Word.WdStoryType.wdMainTextStory) return;
            syncing = true;
            try
            {
                int start = ToView(sel.Start);
                view.Select(start, ToView(sel.End) - start);
                view.ScrollToCaret();
            }
            finally { syncing = false; }
        }

        /// <summary>The user selected text in the view: Word's selection follows.</summary>
        private void FollowUserSelection()
        {
            if (syncing) return;
            syncing = true;
            try { window.Selection.SetRange(ToDocument(view.SelectionStart), ToDocument(view.SelectionStart + view.SelectionLength)); }
            finally { syncing = false; }
            selectionDirty = false;
        }

        // ---- closing ----
        private void BeforeWordCloses(Word.Document doc, ref bool cancel)
        {
            if (doc != Document || cancel) return;
            closingFromWord = true;
            BeginInvoke((Action)(() =>
            {
                if (!IsDisposed && !word.Documents.Cast<Word.Document>().Contains(Document)) Close();
                else closingFromWord = false;
            }));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (closingFromWord || e.Cancel) return;
            closingFromWord = true;
            ((Word._Document)Document).Close();
            if (word.Documents.Cast<Word.Document>().Contains(Document))
            {
                e.Cancel = true;
                closingFromWord = false;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            refresh.Stop();
            word.DocumentBeforeClose -= BeforeWordCloses;
            base.OnFormClosed(e);
        }
    }
}
