// Stand-in for Word's object model (Microsoft.Office.Interop.Word): Range, a span of one story of the in-memory
// document. Its Start/End move with edits made before it; changing its Text or formatting changes the document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        internal readonly Anchor anchor = new Anchor();
        private Find find;
        private Font font;

        internal Range(Story story, int start, int end)
        {
            story.Register(anchor);
            SetSpan(start, end);
        }

        private Story story => anchor.story;
        internal int start { get => anchor.start; set => anchor.start = value; }
        internal int end { get => anchor.end; set => anchor.end = value; }
        internal Story Story => story;

        internal void SetSpan(int start, int end)
        {
            int length = story.Length;
            start = Math.Max(0, Math.Min(start, length));
            end = Math.Max(0, Math.Min(end, length));
            if (end < start) { int t = start; start = end; end = t; }
            this.start = start;
            this.end = end;
            OnMoved();
        }

        internal virtual void OnMoved() { }

        // ---- optional arguments the way COM passes them (missing, null, enum, int, bool) ----
        internal static bool IsMissing(object o) => o == null || o is Missing;
        internal static int Int(object o, int missing)
        {
            if (IsMissing(o)) return missing;
            if (o is bool b) return b ? -1 : 0;
            return Convert.ToInt32(o);
        }
        internal static bool Bool(object o, bool missing)
        {
            if (IsMissing(o)) return missing;
            if (o is bool b) return b;
            return Convert.ToInt32(o) != 0;
        }

        public Document Document => story.Document;

        public int Start
        {
            get => start;
            set { if (value > end) SetSpan(value, value); else SetSpan(value, end); }
        }

        public int End
        {
            get => end;
            set { if (value < start) SetSpan(value, value); else SetSpan(start, value); }
        }

        public void SetRange(int Start, int End) => SetSpan(Start, End);

        public WdStoryType StoryType => story.Type;

        public virtual string Text
        {
            get => story.Substring(start, end);
            set => ReplaceText(value ?? "");
        }

        /// <summary>Replaces the range's text; the range then covers the new text. With tracked changes on, the old
        /// text stays marked deleted and the new text is marked inserted.</summary>
        internal void ReplaceText(string value)
        {
            var doc = story.Document;
            if (doc != null && doc.TrackRevisions && story.Type == WdStoryType.wdMainTextStory)
            {
                int s = start, e = end;
                // characters this author inserted go at once; the rest is marked deleted
                for (int i = e - 1; i >= s; i--)
                {
                    var f = story.Formats[i];
                    if (f.Revision != null && f.Revision.Type == WdRevisionType.wdRevisionInsert) { story.Replace(i, i + 1, "", null, anchor); e--; }
                }
                var deletion = new RevisionMark { Type = WdRevisionType.wdRevisionDelete, Author = doc.Application.UserName };
                story.SetFormat(s, e, f => f.Revision != null && f.Revision.Type == WdRevisionType.wdRevisionDelete ? f : f.With(x => x.Revision = deletion));
                if (value.Length > 0)
                {
                    var baseFormat = s < e ? story.Formats[s] : s > 0 ? story.Formats[s - 1] : story.FormatAt(s);
                    var insertion = new RevisionMark { Type = WdRevisionType.wdRevisionInsert, Author = doc.Application.UserName };
                    story.Replace(e, e, value, baseFormat.With(x => x.Revision = insertion), anchor);
                }
                SetSpan(e, e + value.Length);
                return;
            }
            int at = start;
            story.Replace(start, end, value, null, anchor);
            SetSpan(at, at + value.Length);
        }

        public Range Duplicate => new Range(story, start, end);

        public Find Find => find ?? (find = new Find(this));

        public Font Font => font ?? (font = new Font(this));

        // ---- character formatting straight on the range ----
        internal int BoolProperty(Func<CharFormat, bool> get)
        {
            if (start == end) return get(story.FormatAt(Math.Max(0, start - 1))) ? -1 : 0;
            bool first = get(story.Formats[start]);
            for (int i = start + 1; i < end; i++)
                if (get(story.Formats[i]) != first) return (int)WdConstants.wdUndefined;
            return first ? -1 : 0;
        }

        internal void SetBool(int value, Action<CharFormat, bool> set)
        {
            bool on = value != 0;
            story.SetFormat(start, end, f => f.With(x => set(x, on)));
        }

        public int Italic { get => BoolProperty(f => f.Italic); set => SetBool(value, (f, v) => f.Italic = v); }
        public int NoProofing { get => BoolProperty(f => f.NoProofing); set => SetBool(value, (f, v) => f.NoProofing = v); }

        public WdColorIndex HighlightColorIndex
        {
            get
            {
                if (start == end) return story.FormatAt(Math.Max(0, start - 1)).Highlight;
                var first = story.Formats[start].Highlight;
                for (int i = start + 1; i < end; i++)
                    if (story.Formats[i].Highlight != first) return (WdColorIndex)WdConstants.wdUndefined;
                return first;
            }
            set => story.SetFormat(start, end, f => f.With(x => x.Highlight = value));
        }

        /// <summary>The paragraph style of the range's first paragraph (Word answers the one shared by all).</summary>
        public object Style
        {
            get
            {
                var name = story.FormatAt(start).StyleName;
                for (int i = start + 1; i < end; i++)
                    if (story.Formats[i].StyleName != name) return null;
                return Document.Styles.Item(name);
            }
            set
            {
                string name = value is Style st ? st.NameLocal : value is WdBuiltinStyle b ? Styles.BuiltinName(b) : Convert.ToString(value);
                int ps = story.ParagraphStart(start), pe = start == end ? story.ParagraphEnd(start) : story.ParagraphEnd(Math.Max(start, end - 1));
                story.SetFormat(ps, pe, f => f.With(x => x.StyleName = name));
            }
        }

        public ListFormat ListFormat => new ListFormat(this);

        public Borders Borders => new Borders(this);

        // ---- moving ----
        public void Collapse(object Direction = null)
        {
            if (Int(Direction, (int)WdCollapseDirection.wdCollapseStart) == (int)WdCollapseDirection.wdCollapseEnd) SetSpan(end, end);
            else SetSpan(start, start);
        }

        public void Collapse(ref object Direction) => Collapse(Direction);

        /// <summary>The position count units away from position (Word's unit boundaries).</summary>
        internal int Step(int position, WdUnits unit, int count)
        {
            int p = position;
            int length = story.Length;
            for (int n = 0; n < Math.Abs(count); n++)
            {
                int before = p;
                if (count > 0)
                {
                    if (p >= length) break;
                    switch (unit)
                    {
                        case WdUnits.wdWord: p = story.WordAt(p)[1]; break;
                        case WdUnits.wdSentence: p = story.SentenceAt(p)[1]; break;
                        case WdUnits.wdParagraph: case WdUnits.wdLine: p = story.ParagraphEnd(p); break;
                        case WdUnits.wdStory: p = length; break;
                        case WdUnits.wdCell:
                            var next = Document.CellsIn(story, p, length).FirstOrDefault(c => c.start > p);
                            p = next != null ? next.start : p; break;
                        default: p = p + 1; if (p < length && story.Text[p - 1] == '\r' && story.Text[p] == '\a') p++; break;
                    }
                }
                else
                {
                    if (p <= 0) break;
                    switch (unit)
                    {
                        case WdUnits.wdWord: p = story.WordAt(p - 1)[0]; break;
                        case WdUnits.wdSentence: p = story.SentenceAt(p - 1)[0]; break;
                        case WdUnits.wdParagraph: case WdUnits.wdLine: p = story.ParagraphStart(p - 1); break;
                        case WdUnits.wdStory: p = 0; break;
                        case WdUnits.wdCell:
                            var prev = Document.CellsIn(story, 0, p).LastOrDefault(c => c.start < p);
                            p = prev != null ? prev.start : p; break;
                        default: p = p - 1; if (p > 0 && story.Text[p] == '\a' && story.Text[p - 1] == '\r') p--; break;
                    }
                }
                if (p == before) break;
            }
            return p;
        }

        private int Moved(int from, int to, WdUnits unit, int count)
        {
            if (from == to) return 0;
            if (unit == WdUnits.wdCharacter) return to - from;
            return count;
        }

        public int Move(object Unit = null, object Count = null)
        {
            var unit = (WdUnits)Int(Unit, (int)WdUnits.wdCharacter);
            int count = Int(Count, 1);
            if (count == 0) return 0;
            int from = count > 0 ? end : start;
            if (start != end) count += count > 0 ? -1 : 1;
            int to = count == 0 ? from : Step(from, unit, count);
            SetSpan(to, to);
            return count == 0 ? Math.Sign(Int(Count, 1)) : Moved(from, to, unit, count);
        }

        public int Move(ref object Unit, ref object Count) => Move(Unit, Count);

        public int MoveStart(object Unit = null, object Count = null)
        {
            var unit = (WdUnits)Int(Unit, (int)WdUnits.wdCharacter);
            int count = Int(Count, 1);
            int to = Step(start, unit, count);
            int moved = Moved(start, to, unit, count);
            if (to > end) SetSpan(to, to); else SetSpan(to, end);
            return moved;
        }

        public int MoveStart(ref object Unit, ref object Count) => MoveStart(Unit, Count);

        public int MoveEnd(object Unit = null, object Count = null)
        {
            var unit = (WdUnits)Int(Unit, (int)WdUnits.wdCharacter);
            int count = Int(Count, 1);
            int to = Step(end, unit, count);
            int moved = Moved(end, to, unit, count);
            if (to < start) SetSpan(to, to); else SetSpan(start, to);
            return moved;
        }

        public int MoveEnd(ref object Unit, ref object Count) => MoveEnd(Unit, Count);

        /// <summary>Extends the end while the next character is one of Cset (Count: how many at most).</summary>
        public int MoveEndWhile(string Cset, object Count = null)
        {
            int max = Int(Count, 1073741823);
            int n = 0;
            if (max >= 0)
                while (n < max && end + n < story.Length && Cset.IndexOf(story.Text[end + n]) >= 0) n++;
            SetSpan(start, end + n);
            return n;
        }

        public int MoveEndWhile(ref object Cset, ref object Count) => MoveEndWhile(Convert.ToString(Cset), Count);

        public int Expand(object Unit = null)
        {
            var unit = (WdUnits)Int(Unit, (int)WdUnits.wdWord);
            int oldLength = end - start;
            int s = start, e = end;
            switch (unit)
            {
                case WdUnits.wdCharacter: if (s == e) e = Math.Min(story.Length, e + 1); break;
                case WdUnits.wdWord:
                    s = story.WordAt(s)[0];
                    e = e > s ? story.WordAt(Math.Max(s, e - 1))[1] : story.WordAt(s)[1];
                    break;
                case WdUnits.wdSentence:
                    s = story.SentenceAt(s)[0];
                    e = story.SentenceAt(e > start ? e - 1 : e)[1];
                    break;
                case WdUnits.wdParagraph: case WdUnits.wdLine:
                    s = story.ParagraphStart(s);
                    e = story.ParagraphEnd(e > start ? e - 1 : e);
                    break;
                case WdUnits.wdStory: s = 0; e = story.Length; break;
                case WdUnits.wdCell: case WdUnits.wdRow: case WdUnits.wdTable:
                    var cell = Document.CellsIn(story, s, Math.Max(s + 1, e)).FirstOrDefault();
                    if (cell != null)
                    {
                        if (unit == WdUnits.wdCell) { s = cell.start; e = cell.end; }
                        else { s = cell.Table.anchor.start; e = cell.Table.anchor.end; }
                    }
                    break;
            }
            SetSpan(s, e);
            return (end - start) - oldLength;
        }

        public int Expand(ref object Unit) => Expand(Unit);

        // ---- editing ----
        public void InsertAfter(string Text)
        {
            int s = start;
            story.Replace(end, end, Text, null, anchor);
            SetSpan(s, end + Text.Length);
        }

        public void InsertBefore(string Text)
        {
            int e = end;
            story.Replace(start, start, Text, null, anchor);
            SetSpan(start, e + Text.Length);
        }

        public int Delete(object Unit = null, object Count = null)
        {
            if (start == end)
            {
                int count = Int(Count, 1);
                var unit = (WdUnits)Int(Unit, (int)WdUnits.wdCharacter);
                int to = Step(start, unit, count);
                if (to == start) return 0;
                int s = Math.Min(to, start), e = Math.Max(to, start);
                int removed = e - s;
                new Range(story, s, e).ReplaceText("");
                return count > 0 ? removed : -removed;
            }
            int n = end - start;
            ReplaceText("");
            return n;
        }

        public void Select()
        {
            var doc = story.Document;
            if (doc == null) return;
            doc.Selection.SetSpanFrom(this);
        }

        /// <summary>Whether this range lies inside Range (same story).</summary>
        public bool InRange(Range Range) => Range.story == story && start >= Range.start && end <= Range.end;

        // ---- pieces ----
        public Characters Characters => new Characters(this);
        public Words Words => new Words(this);
        public Sentences Sentences => new Sentences(this);
        public Paragraphs Paragraphs => new Paragraphs(story, start, end);
        public Tables Tables => new Tables(Document.TablesIn(story, start, end));
        public Cells Cells => new Cells(Document.CellsIn(story, start, end).ToList());
        public Comments Comments => new Comments(Document.AllComments.Where(c => c.scope.story == story && c.scope.start < Math.Max(end, start + 1) && c.scope.end > start || c.scope.start == start && c.scope.end == start).ToList());
        public Bookmarks Bookmarks => new Bookmarks(Document, story, start, end, this);
        public Fields Fields => new Fields(Document.AllFields.Where(f => f.result.story == story && f.result.start >= start && f.result.end <= end && (f.result.start < end || start == end)).ToList());
        public Revisions Revisions => new Revisions(story, start, end);
        public Footnotes Footnotes => new Footnotes(Document.AllFootnotes.Where(f => f.reference.story == story && f.reference.start >= start && f.reference.start < end).ToList());

        /// <summary>The next story of the same kind (Word links e.g. the text boxes); none here.</summary>
        public Range NextStoryRange => null;

    }

    /// <summary>Collection base of Characters, Words, Sentences: ranges cut by one unit.</summary>
    public abstract class RangeUnits : IEnumerable
    {
        internal readonly Range owner;
        private List<int[]> spans;
        internal RangeUnits(Range owner) { this.owner = owner; }
        internal abstract List<int[]> Cut();
        private List<int[]> Spans => spans ?? (spans = Cut());
        public int Count => Spans.Count;
        public Range First => Count > 0 ? Item(1) : null;
        public Range Last => Count > 0 ? Item(Count) : null;
        public Range Item(int Index)
        {
            if (Index < 1 || Index > Count) throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.");
            var s = Spans[Index - 1];
            return new Range(owner.Story, s[0], s[1]);
        }
        public IEnumerator GetEnumerator()
        {
            for (int i = 1; i <= Count; i++) yield return Item(i);
        }
    }

    public class Characters : RangeUnits
    {
        internal Characters(Range owner) : base(owner) { }
        internal override List<int[]> Cut()
        {
            var list = new List<int[]>();
            int p = owner.Start;
            while (p < owner.End)
            {
                int e = p + 1;
                if (owner.Story.Text[p] == '\r' && e < owner.End && owner.Story.Text[e] == '\a') e++;
                list.Add(new[] { p, e });
                p = e;
            }
            return list;
        }
    }

    public class Words : RangeUnits
    {
        internal Words(Range owner) : base(owner) { }
        internal override List<int[]> Cut() => owner.Story.Words(owner.Start, owner.End);
    }

    public class Sentences : RangeUnits
    {
        internal Sentences(Range owner) : base(owner) { }
        internal override List<int[]> Cut() => owner.Story.Sentences(owner.Start, owner.End);
    }

    /// <summary>Font of a range (reads and sets its characters), or the font a Find looks for.</summary>
    public class Font
    {
        private readonly Range range;
        internal readonly Dictionary<string, int> wanted = new Dictionary<string, int>();
        internal Font(Range range) { this.range = range; }
        internal Font() { }

        private int Get(string name, Func<CharFormat, bool> get)
        {
            if (range == null) return wanted.TryGetValue(name, out var v) ? v : (int)WdConstants.wdUndefined;
            return range.BoolProperty(get);
        }
        private void Set(string name, int value, Action<CharFormat, bool> set)
        {
            if (range == null) { wanted[name] = value; return; }
            range.SetBool(value, set);
        }

        public int Italic { get => Get("Italic", f => f.Italic); set => Set("Italic", value, (f, v) => f.Italic = v); }
        public int Bold { get => Get("Bold", f => f.Bold); set => Set("Bold", value, (f, v) => f.Bold = v); }
        public int Superscript { get => Get("Superscript", f => f.Superscript); set => Set("Superscript", value, (f, v) => { f.Superscript = v; if (v) f.Subscript = false; }); }
        public int Subscript { get => Get("Subscript", f => f.Subscript); set => Set("Subscript", value, (f, v) => { f.Subscript = v; if (v) f.Superscript = false; }); }
        public int AllCaps { get => Get("AllCaps", f => f.AllCaps); set => Set("AllCaps", value, (f, v) => f.AllCaps = v); }
        public int SmallCaps { get => Get("SmallCaps", f => f.SmallCaps); set => Set("SmallCaps", value, (f, v) => f.SmallCaps = v); }
        public int Hidden { get => Get("Hidden", f => f.Hidden); set => Set("Hidden", value, (f, v) => f.Hidden = v); }

        public WdUnderline Underline
        {
            get
            {
                if (range == null) return wanted.TryGetValue("Underline", out var v) ? (WdUnderline)v : (WdUnderline)WdConstants.wdUndefined;
                var story = range.Story;
                if (range.Start == range.End) return story.FormatAt(Math.Max(0, range.Start - 1)).Underline;
                var first = story.Formats[range.Start].Underline;
                for (int i = range.Start + 1; i < range.End; i++)
                    if (story.Formats[i].Underline != first) return (WdUnderline)WdConstants.wdUndefined;
                return first;
            }
            set
            {
                if (range == null) { wanted["Underline"] = (int)value; return; }
                range.Story.SetFormat(range.Start, range.End, f => f.With(x => x.Underline = value));
            }
        }

        private T Shared<T>(Func<CharFormat, T> get, T mixed)
        {
            var story = range.Story;
            if (range.Start == range.End) return get(story.FormatAt(Math.Max(0, range.Start - 1)));
            var first = get(story.Formats[range.Start]);
            for (int i = range.Start + 1; i < range.End; i++)
                if (!Equals(get(story.Formats[i]), first)) return mixed;
            return first;
        }

        /// <summary>The font's name ("" where the range mixes fonts).</summary>
        public string Name
        {
            get => range == null ? "" : Shared(f => f.FontName, "");
            set { if (range != null) range.Story.SetFormat(range.Start, range.End, f => f.With(x => x.FontName = value)); }
        }

        /// <summary>The size in points (9999999 where the range mixes sizes).</summary>
        public float Size
        {
            get => range == null ? (float)WdConstants.wdUndefined : Shared(f => f.FontSize, (float)WdConstants.wdUndefined);
            set { if (range != null) range.Story.SetFormat(range.Start, range.End, f => f.With(x => x.FontSize = value)); }
        }

        public WdColorIndex ColorIndex
        {
            get => range == null ? (WdColorIndex)WdConstants.wdUndefined : Shared(f => f.ColorIndex, (WdColorIndex)WdConstants.wdUndefined);
            set { if (range != null) range.Story.SetFormat(range.Start, range.End, f => f.With(x => x.ColorIndex = value)); }
        }

        internal void Reset() => wanted.Clear();

        /// <summary>Whether one character has every property a Find's font asks for.</summary>
        internal bool Matches(CharFormat f)
        {
            foreach (var kv in wanted)
            {
                if (kv.Value == (int)WdConstants.wdUndefined) continue;
                bool want = kv.Value != 0;
                switch (kv.Key)
                {
                    case "Italic": if (f.Italic != want) return false; break;
                    case "Bold": if (f.Bold != want) return false; break;
                    case "Superscript": if (f.Superscript != want) return false; break;
                    case "Subscript": if (f.Subscript != want) return false; break;
                    case "AllCaps": if (f.AllCaps != want) return false; break;
                    case "SmallCaps": if (f.SmallCaps != want) return false; break;
                    case "Hidden": if (f.Hidden != want) return false; break;
                    case "StrikeThrough": if (f.StrikeThrough != want) return false; break;
                    case "Underline": if ((int)f.Underline != kv.Value) return false; break;
                }
            }
            return true;
        }
    }

    /// <summary>List numbering of a range's paragraphs.</summary>
    public class ListFormat
    {
        private readonly Range range;
        internal ListFormat(Range range) { this.range = range; }
        public WdListType ListType => range.Story.FormatAt(range.Start).ListType;
        public int ListLevelNumber => range.Story.FormatAt(range.Start).ListLevel + 1;
        public string ListString => range.Document.ListStringAt(range.Story, range.Story.ParagraphStart(range.Start));
    }

    /// <summary>Borders of a range: those of the table it lies in, else its paragraph's box (single, automatic
    /// colour, where the document gave the paragraph borders), else none.</summary>
    public class Borders
    {
        private readonly Range range;
        internal Borders(Range range) { this.range = range; }
        private TableModel Table => range.Document.CellsIn(range.Story, range.Start, Math.Max(range.Start + 1, range.End)).Select(c => c.Table).FirstOrDefault();
        private bool Boxed => range.Story.FormatAt(range.Start).ParagraphBorder;
        public WdLineStyle OutsideLineStyle => Table?.BorderStyle ?? (Boxed ? WdLineStyle.wdLineStyleSingle : WdLineStyle.wdLineStyleNone);
        public WdColorIndex OutsideColorIndex => Table?.BorderColor ?? WdColorIndex.wdAuto;
    }
}
