// Stand-in for Word's object model (Microsoft.Office.Interop.Word): _Document / Document, one open document held
// in memory (main text story, footnotes, comments, tables, fields, bookmarks, tracked changes, properties),
// opened from and saved to .docx or .txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;
using Arg = Microsoft.Office.Interop.Word.Range;

namespace Microsoft.Office.Interop.Word
{
    public abstract class _Document
    {
        internal readonly Story Main;
        internal Story FootnotesStory, EndnotesStory;
        internal readonly List<TableModel> AllTables = new List<TableModel>();
        internal readonly List<Comment> AllComments = new List<Comment>();
        internal readonly List<Field> AllFields = new List<Field>();
        internal readonly List<Bookmark> AllBookmarks = new List<Bookmark>();
        internal readonly List<Footnote> AllFootnotes = new List<Footnote>();
        internal readonly Dictionary<string, Style> StyleTable = new Dictionary<string, Style>(StringComparer.OrdinalIgnoreCase);
        internal readonly DocumentProperties builtIn = new DocumentProperties();
        internal readonly DocumentProperties custom = new DocumentProperties();
        internal readonly Dictionary<string, string> StyleIds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal byte[] SourcePackage;
        internal Selection selection;
        internal Window window;
        private readonly Application application;
        private bool trackRevisions;
        /// <summary>Raised after every change of text or formatting (the host repaints its view).</summary>
        public event Action HostContentChanged;

        internal _Document(Application application, string fullName)
        {
            this.application = application;
            Main = new Story((Document)this, WdStoryType.wdMainTextStory);
            FullName = fullName;
            Saved = true;
        }

        internal void OnChanged()
        {
            Saved = false;
            HostContentChanged?.Invoke();
        }

        public Application Application => application;
        public string FullName { get; internal set; }
        public string Name => System.IO.Path.GetFileName(FullName);
        public bool Saved { get; set; }
        public WdProtectionType ProtectionType { get; internal set; } = WdProtectionType.wdNoProtection;
        public bool TrackRevisions
        {
            get => trackRevisions;
            set => trackRevisions = value;
        }
        public bool ShowRevisions { get; set; } = true;

        public Range Content => new Range(Main, 0, Main.Length);

        public Range Range(object Start = null, object End = null)
        {
            int s = Arg.Int(Start, 0);
            int e = Arg.Int(End, Main.Length);
            return new Range(Main, s, e);
        }

        public Range Range(ref object Start, ref object End) => Range(Start, End);

        public Paragraphs Paragraphs => new Paragraphs(Main, 0, Main.Length);
        public Tables Tables => new Tables(AllTables.Where(t => t.anchor.end > t.anchor.start).ToList());
        public Comments Comments => new Comments(AllComments);
        public Revisions Revisions => new Revisions(Main, 0, Main.Length);
        public Fields Fields => new Fields(AllFields);
        public Bookmarks Bookmarks => new Bookmarks((Document)this, Main, 0, Main.Length);
        internal Styles Styles => new Styles((Document)this);
        public StoryRanges StoryRanges => new StoryRanges((Document)this);
        public TablesOfContents TablesOfContents => new TablesOfContents(AllFields.Where(f => f.Type == WdFieldType.wdFieldTOC).ToList());
        /// <summary>Saved versions (the old .doc feature); a .docx keeps none.</summary>
        public Versions Versions { get; } = new Versions();
        public object BuiltInDocumentProperties => builtIn;
        public object CustomDocumentProperties => custom;

        public Window ActiveWindow => window ?? throw new System.Runtime.InteropServices.COMException("This command is not available because the document has no window.");

        /// <summary>A window showing the document (WordHost asks for one when it shows it).</summary>
        public Window NewWindow()
        {
            window = new Window((Document)this);
            if (application.active == this) application.RaiseWindowActivate((Document)this, window);
            return window;
        }

        internal List<Comment> SortedComments() => AllComments.OrderBy(c => c.scope.start).ToList();

        internal Selection Selection => selection ?? (selection = new Selection(Main));

        public void Activate() => application.Activate((Document)this);

        public void AcceptAllRevisions() => Revisions.AcceptAll();

        /// <summary>Word forgets its undo list; the stand-in keeps none to forget.</summary>
        public void UndoClear() { }

        public int ComputeStatistics(WdStatistic Statistic, object IncludeFootnotesAndEndnotes = null)
        {
            var stories = new List<Story> { Main };
            if (Arg.Bool(IncludeFootnotesAndEndnotes, false))
            {
                if (FootnotesStory != null) stories.Add(FootnotesStory);
                if (EndnotesStory != null) stories.Add(EndnotesStory);
            }
            int total = 0;
            foreach (var story in stories)
            {
                string text = story.Text.ToString();
                switch (Statistic)
                {
                    case WdStatistic.wdStatisticWords:
                        total += Regex.Matches(text, @"[^\s\a\x01-\x08]+").Count; break;
                    case WdStatistic.wdStatisticCharacters:
                        total += text.Count(c => !char.IsWhiteSpace(c) && c >= 32); break;
                    case WdStatistic.wdStatisticCharactersWithSpaces:
                        total += text.Count(c => c >= 32 || c == '\t'); break;
                    case WdStatistic.wdStatisticParagraphs:
                        total += story.Paragraphs(0, story.Length).Count(p => story.Substring(p[0], p[1]).Trim('\r', '\a', ' ').Length > 0); break;
                    case WdStatistic.wdStatisticLines:
                        total += story.Paragraphs(0, story.Length).Count; break;
                    case WdStatistic.wdStatisticPages:
                        // the stand-in lays out no pages: the manual page breaks count them
                        total += text.Count(c => c == '\f') + 1; break;
                }
            }
            return total;
        }

        /// <summary>Turns list numbers and bullets into plain text at the start of their paragraphs.</summary>
        public void ConvertNumbersToText(object NumberType = null)
        {
            var labels = ListStrings(Main, Main.Length);
            foreach (int ps in labels.Keys.OrderByDescending(p => p))
            {
                int pe = Main.ParagraphEnd(ps);
                Main.SetFormat(ps, pe, f => f.With(x => { x.ListType = WdListType.wdListNoNumbering; x.ListLevel = 0; }));
                Main.Replace(ps, ps, labels[ps] + "\t");
            }
        }

        /// <summary>The number or bullet Word shows before the paragraph starting at paraStart.</summary>
        internal string ListStringAt(Story story, int paraStart) => ListStrings(story, paraStart + 1).TryGetValue(paraStart, out var s) ? s : "";

        /// <summary>The numbers and bullets of the list paragraphs starting before `until`, by paragraph start: a
        /// number counts the earlier paragraphs of its level since the last paragraph of text outside a list.</summary>
        internal Dictionary<int, string> ListStrings(Story story, int until)
        {
            var labels = new Dictionary<int, string>();
            var counters = new int[10];
            foreach (var p in story.Paragraphs(0, until))
            {
                var pf = story.FormatAt(p[0]);
                if (pf.ListType == WdListType.wdListNoNumbering)
                {
                    if (story.Substring(p[0], p[1]).Trim('\r', '\a').Length > 0) Array.Clear(counters, 0, counters.Length);
                    continue;
                }
                if (pf.ListType == WdListType.wdListBullet) { labels[p[0]] = "\u2022"; continue; }
                int level = Math.Min(9, pf.ListLevel);
                counters[level]++;
                for (int l = level + 1; l < counters.Length; l++) counters[l] = 0;
                labels[p[0]] = pf.ListType == WdListType.wdListOutlineNumbering
                    ? string.Join(".", counters.Take(level + 1).Select(n => Math.Max(1, n))) + "."
                    : counters[level] + ".";
            }
            return labels;
        }

        // ---- tables ----
        internal IEnumerable<CellModel> CellsIn(Story story, int start, int end)
        {
            foreach (var t in AllTables)
            {
                if (t.anchor.story != story) continue;
                foreach (var row in t.Rows)
                    foreach (var c in row)
                        if (c.end > c.start && c.start < Math.Max(end, start + 1) && c.end > start) yield return c;
            }
        }

        internal List<TableModel> TablesIn(Story story, int start, int end) =>
            AllTables.Where(t => t.anchor.story == story && t.anchor.end > t.anchor.start &&
                t.anchor.start < Math.Max(end, start + 1) && t.anchor.end > start).ToList();

        // ---- saving and closing ----
        public void Save()
        {
            DocumentFile.Save((Document)this, FullName);
            Saved = true;
        }

        public void SaveAs(object FileName = null, object FileFormat = null, object LockComments = null, object Password = null,
            object AddToRecentFiles = null, object WritePassword = null, object ReadOnlyRecommended = null,
            object EmbedTrueTypeFonts = null, object SaveNativePictureFormat = null, object SaveFormsData = null,
            object SaveAsAOCELetter = null, object Encoding = null, object InsertLineBreaks = null,
            object AllowSubstitutions = null, object LineEnding = null, object AddBiDiMarks = null)
        {
            if (!Arg.IsMissing(FileName)) FullName = System.IO.Path.GetFullPath(Convert.ToString(FileName));
            int format = Arg.Int(FileFormat, -1);
            DocumentFile.Save((Document)this, FullName, format == (int)WdSaveFormat.wdFormatText);
            Saved = true;
            window?.OnCaptionChanged();
        }

        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            if (Arg.Int(SaveChanges, (int)WdSaveOptions.wdDoNotSaveChanges) == (int)WdSaveOptions.wdSaveChanges && !Saved) Save();
            if (application.CloseDocument((Document)this)) window = null;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) => Close(SaveChanges, OriginalFormat, RouteDocument);
    }

    public class Document : _Document
    {
        internal Document(Application application, string fullName) : base(application, fullName) { }
    }

    // ---------------------------------------------------------------- tables

    internal class ShadingModel
    {
        internal WdTextureIndex Texture = WdTextureIndex.wdTextureNone;
        internal WdColor Foreground = WdColor.wdColorAutomatic, Background = WdColor.wdColorAutomatic;
    }

    internal sealed class TableModel : ShadingModel
    {
        internal readonly Anchor anchor = new Anchor();
        internal readonly List<List<CellModel>> Rows = new List<List<CellModel>>();
        internal WdLineStyle BorderStyle = WdLineStyle.wdLineStyleSingle;
        internal WdColorIndex BorderColor = WdColorIndex.wdAuto;
    }

    internal sealed class CellModel : Anchor
    {
        internal TableModel Table;
        internal int RowIndex, ColumnIndex;
        internal readonly ShadingModel Shading = new ShadingModel();
    }

    public class Tables : System.Collections.IEnumerable
    {
        private readonly List<TableModel> items;
        internal Tables(List<TableModel> items) { this.items = items; }
        public int Count => items.Count;
        public Table Item(int Index) => new Table(items[Index - 1]);
        public System.Collections.IEnumerator GetEnumerator() => items.Select(t => new Table(t)).GetEnumerator();
    }

    public class Table
    {
        internal readonly TableModel model;
        internal Table(TableModel model) { this.model = model; }
        public Range Range => new Range(model.anchor.story, model.anchor.start, model.anchor.end);
        public Shading Shading => new Shading(model, model.anchor.story);
    }


    public class Shading
    {
        private readonly ShadingModel t;
        private readonly Story story;
        internal Shading(ShadingModel t, Story story) { this.t = t; this.story = story; }
        public WdTextureIndex Texture { get => t.Texture; set { t.Texture = value; story.Document.OnChanged(); } }
        public WdColor ForegroundPatternColor { get => t.Foreground; set { t.Foreground = value; story.Document.OnChanged(); } }
        public WdColor BackgroundPatternColor { get => t.Background; set { t.Background = value; story.Document.OnChanged(); } }
    }

    public class Cells : System.Collections.IEnumerable
    {
        private readonly List<CellModel> items;
        internal Cells(List<CellModel> items) { this.items = items; }
        public int Count => items.Count;
        public Cell Item(int Index) => new Cell(items[Index - 1]);
        public System.Collections.IEnumerator GetEnumerator() => items.Select(c => new Cell(c)).GetEnumerator();
    }

    public class Cell
    {
        private readonly CellModel c;
        internal Cell(CellModel c) { this.c = c; }
        public Range Range => new Range(c.story, c.start, c.end);
        public int RowIndex => c.RowIndex;
        public int ColumnIndex => c.ColumnIndex;
        public Shading Shading => new Shading(c.Shading, c.story);
    }

    // ---------------------------------------------------------------- paragraphs and styles

    public class Paragraphs : System.Collections.IEnumerable
    {
        private readonly Story story;
        private readonly List<int[]> spans;
        internal Paragraphs(Story story, int start, int end)
        {
            this.story = story;
            spans = story.Length == 0 ? new List<int[]> { new[] { 0, 0 } } : story.Paragraphs(start, end);
        }
        public int Count => spans.Count;
        public Paragraph Item(int Index)
        {
            if (Index < 1 || Index > Count) throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.");
            return new Paragraph(new Range(story, spans[Index - 1][0], spans[Index - 1][1]));
        }
        public System.Collections.IEnumerator GetEnumerator()
        {
            for (int i = 1; i <= Count; i++) yield return Item(i);
        }
    }

    public class Paragraph
    {
        internal Paragraph(Range range) { Range = range; }
        public Range Range { get; }
        public object Style { get => Range.Style; set => Range.Style = value; }
        internal int OutlineLevel
        {
            get
            {
                var m = Regex.Match(Range.Story.FormatAt(Range.Start).StyleName, @"^Heading (\d)$", RegexOptions.IgnoreCase);
                return m.Success ? int.Parse(m.Groups[1].Value) : 10;
            }
        }
    }

    public class Style
    {
        internal Style(string name) { NameLocal = name; }
        public string NameLocal { get; }
    }

    public class Styles
    {
        private readonly Document doc;
        internal Styles(Document doc) { this.doc = doc; }
        internal static string BuiltinName(WdBuiltinStyle s) =>
            s == WdBuiltinStyle.wdStyleNormal ? "Normal" : "Heading " + (-(int)s - 1);
        public Style Item(object Index)
        {
            string name = Index is WdBuiltinStyle b ? BuiltinName(b) : Convert.ToString(Index);
            if (!doc.StyleTable.TryGetValue(name, out var style)) doc.StyleTable[name] = style = new Style(name);
            return style;
        }
    }

    // ---------------------------------------------------------------- comments

    public class Comment
    {
        internal readonly Document doc;
        internal readonly Anchor scope = new Anchor();
        internal readonly Story text;
        internal Comment(Document doc, Range scope, string author, string initial, DateTime date)
        {
            this.doc = doc;
            doc.Main.Register(this.scope);
            this.scope.start = scope.Start;
            this.scope.end = scope.End;
            text = new Story(doc, WdStoryType.wdCommentsStory);
            Author = author;
            Initial = initial;
            Date = date;
        }
        public string Author { get; set; }
        public string Initial { get; set; }
        public DateTime Date { get; set; }
        public Range Range => new Range(text, 0, text.Length);
        public Range Scope => new Range(scope.story, scope.start, scope.end);
        public int Index => doc.SortedComments().IndexOf(this) + 1;
        public void Delete()
        {
            doc.AllComments.Remove(this);
            doc.OnChanged();
        }
    }

    public class Comments : System.Collections.IEnumerable
    {
        private readonly List<Comment> items;
        internal Comments(List<Comment> items) { this.items = items.OrderBy(c => c.scope.start).ToList(); }
        public int Count => items.Count;
        public Comment Item(int Index) => items[Index - 1];
        public System.Collections.IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }

    // ---------------------------------------------------------------- tracked changes

    public class Revision
    {
        private readonly Story story;
        private readonly RevisionMark mark;
        private readonly int start, end;
        internal Revision(Story story, RevisionMark mark, int start, int end)
        {
            this.story = story; this.mark = mark; this.start = start; this.end = end;
        }
        public WdRevisionType Type => mark.Type;
        public string Author => mark.Author;
        public DateTime Date => mark.Date;
        public Range Range => new Range(story, start, end);

        private IEnumerable<int[]> Spans()
        {
            // the characters that still carry this change (the text may have moved since)
            int i = 0;
            while (i < story.Length)
            {
                if (story.Formats[i].Revision != mark) { i++; continue; }
                int s = i;
                while (i < story.Length && story.Formats[i].Revision == mark) i++;
                yield return new[] { s, i };
            }
        }

        public void Accept() => Settle(mark.Type != WdRevisionType.wdRevisionDelete);

        /// <summary>Keeps the text (dropping the mark) or removes it.</summary>
        private void Settle(bool keep)
        {
            foreach (var span in Spans().Reverse().ToList())
            {
                if (keep) story.SetFormat(span[0], span[1], f => f.With(x => x.Revision = null));
                else story.Replace(span[0], span[1], "");
            }
        }
    }

    public class Revisions : System.Collections.IEnumerable
    {
        private readonly List<Revision> items = new List<Revision>();
        internal Revisions(Story story, int start, int end)
        {
            int i = 0;
            while (i < story.Length)
            {
                var mark = story.Formats[i].Revision;
                if (mark == null) { i++; continue; }
                int s = i;
                while (i < story.Length && story.Formats[i].Revision == mark) i++;
                bool touches = start == end ? s <= start && i > start : s < end && i > start;
                if (touches) items.Add(new Revision(story, mark, s, i));
            }
        }
        public int Count => items.Count;
        public Revision Item(int Index) => items[Index - 1];
        public void AcceptAll() { foreach (var r in items.AsEnumerable().Reverse()) r.Accept(); }
        public System.Collections.IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    // ---------------------------------------------------------------- fields, bookmarks, footnotes

    public class Field
    {
        internal readonly Document doc;
        internal readonly Range result;
        internal readonly Story code;
        internal Field(Document doc, string code, Range result)
        {
            this.doc = doc;
            this.result = result;
            this.code = new Story(doc, WdStoryType.wdMainTextStory);
            this.code.Append(code, CharFormat.Plain);
        }
        public Range Code => new Range(code, 0, code.Length);
        public Range Result => result.Duplicate;
        public WdFieldType Type
        {
            get
            {
                string word = code.Text.ToString().Trim().Split(' ', '\t').FirstOrDefault()?.ToUpperInvariant() ?? "";
                switch (word)
                {
                    case "HYPERLINK": return WdFieldType.wdFieldHyperlink;
                    case "REF": return WdFieldType.wdFieldRef;
                    case "SEQ": return WdFieldType.wdFieldSequence;
                    case "TOC": return WdFieldType.wdFieldTOC;
                    case "ADDIN": return WdFieldType.wdFieldAddin;
                    case "PAGE": return WdFieldType.wdFieldPage;
                    case "PAGEREF": return WdFieldType.wdFieldPageRef;
                    case "NUMPAGES": return WdFieldType.wdFieldNumPages;
                    case "DATE": return WdFieldType.wdFieldDate;
                    case "TIME": return WdFieldType.wdFieldTime;
                    case "NOTEREF": return WdFieldType.wdFieldNoteRef;
                    case "STYLEREF": return WdFieldType.wdFieldStyleRef;
                    case "MERGEFIELD": return WdFieldType.wdFieldMergeField;
                    case "SYMBOL": return WdFieldType.wdFieldSymbol;
                    case "AUTHOR": return WdFieldType.wdFieldAuthor;
                    case "TITLE": return WdFieldType.wdFieldTitle;
                    case "FILENAME": return WdFieldType.wdFieldFileName;
                    case "DOCPROPERTY": return WdFieldType.wdFieldDocProperty;
                    default: return WdFieldType.wdFieldEmpty;
                }
            }
        }

        /// <summary>The field goes; its result stays as plain text.</summary>
        public void Unlink()
        {
            doc.AllFields.Remove(this);
            doc.OnChanged();
        }

        /// <summary>Works the result out again for the fields whose result comes from the document: SEQ (its
        /// number among the same sequence), REF (the bookmark's text), FILENAME, TOC (the headings). 0 = no error.</summary>
        public int Update()
        {
            string[] words = code.Text.ToString().Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string value = null;
            switch (Type)
            {
                case WdFieldType.wdFieldSequence:
                    if (words.Length > 1)
                        value = (doc.AllFields.Where(f => f.Type == WdFieldType.wdFieldSequence && f.result.start <= result.start &&
                            f.code.Text.ToString().Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(1) == words[1]).Count()).ToString();
                    break;
                case WdFieldType.wdFieldRef:
                    var mark = words.Length > 1 ? doc.AllBookmarks.FirstOrDefault(b => b.Name == words[1]) : null;
                    if (mark != null) value = mark.Range.Text;
                    break;
                case WdFieldType.wdFieldFileName:
                    value = doc.Name; break;
                case WdFieldType.wdFieldTOC:
                    value = string.Concat(doc.Paragraphs.Cast<Paragraph>().Where(p => p.OutlineLevel <= 3 && !doc.AllFields.Any(f => f != this && f.result.start <= p.Range.Start && f.result.end >= p.Range.End))
                        .Where(p => p.Range.Start < result.start || p.Range.Start >= result.end)
                        .Select(p => p.Range.Text.TrimEnd('\r', '\a') + "\r"));
                    break;
            }
            if (value != null) result.ReplaceText(value);
            return 0;
        }
    }

    public class Fields : System.Collections.IEnumerable
    {
        private readonly List<Field> items;
        internal Fields(List<Field> items) { this.items = items.OrderBy(f => f.result.start).ToList(); }
        public int Count => items.Count;
        public Field Item(int Index) => items[Index - 1];
        public System.Collections.IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }

    public class TableOfContents
    {
        private readonly Field tocField;
        internal TableOfContents(Field tocField) { this.tocField = tocField; }
        public void Update() => tocField.Update();
    }

    public class TablesOfContents : System.Collections.IEnumerable
    {
        private readonly List<Field> items;
        internal TablesOfContents(List<Field> items) { this.items = items; }
        public int Count => items.Count;
        public TableOfContents Item(int Index) => new TableOfContents(items[Index - 1]);
        public System.Collections.IEnumerator GetEnumerator() => items.Select(f => new TableOfContents(f)).GetEnumerator();
    }

    public class Bookmark
    {
        internal readonly Document doc;
        internal readonly Anchor anchor = new Anchor();
        internal Bookmark(Document doc, string name) { this.doc = doc; Name = name; }
        public string Name { get; }
        public int Start => anchor.start;
        public int End => anchor.end;
        public Range Range => new Range(anchor.story, anchor.start, anchor.end);
        public void Delete()
        {
            doc.AllBookmarks.Remove(this);
            doc.OnChanged();
        }
    }

    public class Bookmarks : System.Collections.IEnumerable
    {
        private readonly Document doc;
        private readonly List<Bookmark> items;
        private readonly Range owner;
        internal Bookmarks(Document doc, Story story, int start, int end, Range owner = null)
        {
            this.doc = doc;
            this.owner = owner;
            bool whole = start == 0 && end == story.Length;
            items = doc.AllBookmarks.Where(b => b.anchor.story == story && (whole || b.anchor.start >= start && b.anchor.end <= end)).OrderBy(b => b.anchor.start).ToList();
        }
        public int Count => items.Count;
        public Bookmark Item(object Index)
        {
            if (Index is string name)
                return items.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.");
            return items[Convert.ToInt32(Index) - 1];
        }
        /// <summary>A new bookmark over Range; when Range is missing, over the range whose Bookmarks these are, or the
        /// selection for the document's. One of the same name goes.</summary>
        public Bookmark Add(string Name, object Range = null)
        {
            var r = Range as Range ?? owner ?? doc.Selection.Range;
            doc.AllBookmarks.RemoveAll(b => string.Equals(b.Name, Name, StringComparison.OrdinalIgnoreCase));
            var mark = new Bookmark(doc, Name);
            r.Story.Register(mark.anchor);
            mark.anchor.start = r.Start;
            mark.anchor.end = r.End;
            doc.AllBookmarks.Add(mark);
            return mark;
        }

        public System.Collections.IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }

    public class Footnote
    {
        internal readonly Anchor reference = new Anchor();
        internal readonly Anchor text = new Anchor();
        internal Story story => text.story;
        public Range Range => new Range(text.story, text.start, text.end);
        public Range Reference => new Range(reference.story, reference.start, reference.end);
    }

    public class Footnotes : System.Collections.IEnumerable
    {
        private readonly List<Footnote> items;
        internal Footnotes(List<Footnote> items) { this.items = items.OrderBy(f => f.reference.start).ToList(); }
        public int Count => items.Count;
        public Footnote Item(int Index) => items[Index - 1];
        public System.Collections.IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class StoryRanges : System.Collections.IEnumerable
    {
        private readonly Document doc;
        internal StoryRanges(Document doc) { this.doc = doc; }
        private IEnumerable<Story> Stories()
        {
            yield return doc.Main;
            if (doc.FootnotesStory != null && doc.FootnotesStory.Length > 0) yield return doc.FootnotesStory;
            if (doc.EndnotesStory != null && doc.EndnotesStory.Length > 0) yield return doc.EndnotesStory;
        }
        public System.Collections.IEnumerator GetEnumerator() => Stories().Select(s => new Range(s, 0, s.Length)).ToList().GetEnumerator();
    }

    public class Version
    {
        private readonly Versions owner;
        internal Version(Versions owner) { this.owner = owner; }
        public void Delete() => owner.items.Remove(this);
    }

    public class Versions : System.Collections.IEnumerable
    {
        internal readonly List<Version> items = new List<Version>();
        public int Count => items.Count;
        public Version Item(int Index) => items[Index - 1];
        public System.Collections.IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }
}
