// Stand-in for Word's object model (Microsoft.Office.Interop.Word): the in-memory text of one story (the main
// text, a comment's text, ...). Every character carries its formatting (font, highlight, paragraph style, list,
// tracked change) and every live Range, cell, bookmark, comment scope and field is an anchor whose Start/End
// shift when the text before them changes, as positions do in Word.
using System;
using System.Collections.Generic;
using System.Text;

// Word's program (stubs/WordHost) draws the document from this store.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("WordHost")]

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Formatting of one character (its paragraph's properties are carried by every character of it).</summary>
    internal sealed class CharFormat
    {
        public static readonly CharFormat Plain = new CharFormat();
        public bool Italic, Bold, Superscript, Subscript, AllCaps, SmallCaps, Hidden, StrikeThrough, NoProofing;
        public WdUnderline Underline = WdUnderline.wdUnderlineNone;
        public WdColorIndex Highlight = WdColorIndex.wdNoHighlight;
        public WdColorIndex ColorIndex = WdColorIndex.wdAuto;
        public string FontName = "Calibri";
        public float FontSize = 11;
        public string StyleName = "Normal";
        public WdListType ListType = WdListType.wdListNoNumbering;
        public int ListLevel;
        public int NumId;
        public bool ParagraphBorder;
        public RevisionMark Revision;

        public CharFormat With(Action<CharFormat> change)
        {
            var copy = (CharFormat)MemberwiseClone();
            change(copy);
            return copy;
        }
    }

    /// <summary>One tracked change: the characters that share this object form one Revision.</summary>
    internal sealed class RevisionMark
    {
        public WdRevisionType Type;
        public string Author = "";
        public DateTime Date = DateTime.Now;
    }

    /// <summary>A span of a story that moves with edits.</summary>
    internal class Anchor
    {
        internal Story story;
        internal int start, end;
    }

    internal sealed class Story
    {
        internal readonly Document Document;
        internal readonly WdStoryType Type;
        internal readonly StringBuilder Text = new StringBuilder();
        internal readonly List<CharFormat> Formats = new List<CharFormat>();
        private readonly List<WeakReference> anchors = new List<WeakReference>();
        private int editsSincePurge;

        internal Story(Document document, WdStoryType type)
        {
            Document = document;
            Type = type;
        }

        private string cached;

        internal int Length => Text.Length;

        /// <summary>The whole text as a string (kept until the next change).</summary>
        internal string String => cached ?? (cached = Text.ToString());

        internal void Register(Anchor anchor)
        {
            anchor.story = this;
            anchors.Add(new WeakReference(anchor));
            if (anchors.Count % 4096 == 0) anchors.RemoveAll(w => !w.IsAlive);
        }

        internal void Append(string text, CharFormat format)
        {
            cached = null;
            Text.Append(text);
            for (int i = 0; i < text.Length; i++) Formats.Add(format);
        }

        internal CharFormat FormatAt(int position)
        {
            if (Formats.Count == 0) return CharFormat.Plain;
            if (position >= Formats.Count) position = Formats.Count - 1;
            if (position < 0) position = 0;
            return Formats[position];
        }

        internal string Substring(int start, int end)
        {
            start = Math.Max(0, Math.Min(start, Text.Length));
            end = Math.Max(start, Math.Min(end, Text.Length));
            return String.Substring(start, end - start);
        }

        /// <summary>Replaces [start, end) by text; new characters take the formatting of the character before them
        /// (or the first replaced one). Anchors after the change shift by its length.</summary>
        internal void Replace(int start, int end, string text, CharFormat format = null, Anchor editor = null)
        {
            start = Math.Max(0, Math.Min(start, Text.Length));
            end = Math.Max(start, Math.Min(end, Text.Length));
            text = text ?? "";
            if (format == null)
            {
                format = start < end ? Formats[start] : start > 0 ? Formats[start - 1] : FormatAt(start);
                if (format.Revision != null) format = format.With(f => f.Revision = null);
            }
            cached = null;
            Text.Remove(start, end - start);
            Text.Insert(start, text);
            Formats.RemoveRange(start, end - start);
            var inserted = new CharFormat[text.Length];
            for (int i = 0; i < inserted.Length; i++) inserted[i] = format;
            Formats.InsertRange(start, inserted);

            int delta = text.Length - (end - start);
            bool pureInsert = start == end;
            for (int i = anchors.Count - 1; i >= 0; i--)
            {
                var a = anchors[i].Target as Anchor;
                if (a == null) { anchors.RemoveAt(i); continue; }
                if (a == editor) continue;
                // text put in where a span ends stays out of it; a point there moves after the text
                bool endsHere = pureInsert && a.end == start && a.start < start;
                a.start = Shift(a.start, start, end, text.Length, delta, pureInsert, true);
                if (!endsHere) a.end = Shift(a.end, start, end, text.Length, delta, pureInsert, false);
                if (a.end < a.start) a.end = a.start;
            }
            if (++editsSincePurge > 200)
            {
                editsSincePurge = 0;
                anchors.RemoveAll(w => !w.IsAlive);
            }
            Document?.OnChanged();
        }

        private static int Shift(int p, int start, int end, int length, int delta, bool pureInsert, bool isStart)
        {
            if (pureInsert) return p >= start ? p + length : p;
            if (p <= start) return p;
            if (p >= end) return p + delta;
            return isStart ? start : start + length;
        }

        internal void SetFormat(int start, int end, Func<CharFormat, CharFormat> change)
        {
            start = Math.Max(0, start);
            end = Math.Min(end, Formats.Count);
            CharFormat lastOld = null, lastNew = null;
            for (int i = start; i < end; i++)
            {
                if (!ReferenceEquals(Formats[i], lastOld))
                {
                    lastOld = Formats[i];
                    lastNew = change(lastOld);
                }
                Formats[i] = lastNew;
            }
            Document?.OnChanged();
        }

        // ---- units (characters, words, sentences, paragraphs) over the text, the way Word cuts them ----

        internal int ParagraphStart(int position)
        {
            int i = Math.Min(position, Text.Length);
            while (i > 0)
            {
                char prev = Text[i - 1];
                if (prev == '\r' && !(i < Text.Length && Text[i] == '\a')) break;
                if (prev == '\a' && i > 1 && Text[i - 2] == '\r') break;
                if (prev == '\f') break;
                i--;
            }
            return i;
        }

        internal int ParagraphEnd(int position)
        {
            int i = Math.Max(0, position);
            while (i < Text.Length)
            {
                char c = Text[i];
                i++;
                if (c == '\r')
                {
                    if (i < Text.Length && Text[i] == '\a') i++;
                    break;
                }
                if (c == '\f') break;
            }
            return i;
        }

        internal List<int[]> Paragraphs(int start, int end)
        {
            var list = new List<int[]>();
            int p = ParagraphStart(start);
            while (p < Text.Length && (p < end || list.Count == 0))
            {
                int e = ParagraphEnd(p);
                list.Add(new[] { p, e });
                if (e <= p) break;
                p = e;
            }
            return list;
        }

        private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '\'' || c == '\u2019' || c == '_';

        /// <summary>The word around position: a run of letters/digits (or one other character) with the spaces after it.</summary>
        internal int[] WordAt(int position)
        {
            if (Text.Length == 0) return new[] { 0, 0 };
            int p = Math.Min(position, Text.Length - 1);
            int s = p, e = p + 1;
            char c = Text[p];
            if (c == ' ' || c == '\u00a0')
            {
                while (s > 0 && (Text[s - 1] == ' ' || Text[s - 1] == '\u00a0')) s--;
                if (s > 0 && !IsParagraphEndAt(s - 1))
                {
                    var prev = WordAt(s - 1);
                    return new[] { prev[0], Math.Max(prev[1], e) };
                }
            }
            else if (IsWordChar(c))
            {
                while (s > 0 && IsWordChar(Text[s - 1])) s--;
                while (e < Text.Length && IsWordChar(Text[e])) e++;
            }
            else if (c == '\r' && e < Text.Length && Text[e] == '\a') e++;
            else if (c == '\a' && s > 0 && Text[s - 1] == '\r') s--;
            if (!(c == '\r' || c == '\a'))
                while (e < Text.Length && (Text[e] == ' ' || Text[e] == '\u00a0')) e++;
            return new[] { s, e };
        }

        private bool IsParagraphEndAt(int i) => Text[i] == '\r' || Text[i] == '\a' || Text[i] == '\f';

        internal List<int[]> Words(int start, int end)
        {
            var list = new List<int[]>();
            int p = start;
            if (start == end) return new List<int[]> { WordAt(start) };
            while (p < end && p < Text.Length)
            {
                var w = WordAt(p);
                w[0] = Math.Max(w[0], start);
                w[1] = Math.Min(w[1], end);
                list.Add(w);
                p = Math.Max(w[1], p + 1);
            }
            return list;
        }

        /// <summary>The sentence around position: up to and including . ! ? (with closing quotes/brackets) and the
        /// spaces after it, or up to the end of the paragraph.</summary>
        internal int[] SentenceAt(int position)
        {
            int paraStart = ParagraphStart(position), paraEnd = ParagraphEnd(position);
            if (position >= Text.Length && Text.Length > 0) { paraStart = ParagraphStart(Text.Length - 1); paraEnd = Text.Length; }
            int s = paraStart;
            while (true)
            {
                int e = SentenceEnd(s, paraEnd);
                if (position < e || e >= paraEnd) return new[] { s, e };
                s = e;
            }
        }

        private int SentenceEnd(int s, int paraEnd)
        {
            int i = s;
            while (i < paraEnd)
            {
                char c = Text[i];
                if (c == '\r' || c == '\a') return paraEnd;
                if (c == '.' || c == '!' || c == '?')
                {
                    int j = i + 1;
                    while (j < paraEnd && (Text[j] == '.' || Text[j] == '!' || Text[j] == '?' || Text[j] == '"' || Text[j] == '\'' ||
                        Text[j] == '\u201d' || Text[j] == '\u2019' || Text[j] == ')' || Text[j] == ']')) j++;
                    if (j < paraEnd && (Text[j] == ' ' || Text[j] == '\u00a0' || Text[j] == '\t'))
                    {
                        while (j < paraEnd && (Text[j] == ' ' || Text[j] == '\u00a0' || Text[j] == '\t')) j++;
                        return j;
                    }
                    if (j >= paraEnd || Text[j] == '\r') { i = j; continue; }
                }
                i++;
            }
            return paraEnd;
        }

        internal List<int[]> Sentences(int start, int end)
        {
            var list = new List<int[]>();
            int p = start;
            do
            {
                var s = SentenceAt(p);
                list.Add(s);
                if (s[1] <= p) break;
                p = s[1];
            } while (p < end && p < Text.Length);
            return list;
        }
    }
}
