// Stand-in for Word's object model (Microsoft.Office.Interop.Word): Find and Replacement. Execute really searches
// the story: plain text with Word's ^ codes, or Word's wildcard syntax turned into a .NET regular expression,
// with MatchCase/MatchWholeWord, direction, wrapping, formatting (font, highlight, style) and replacing.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public class Replacement
    {
        public string Text { get; set; } = "";
        public void ClearFormatting() { }
    }

    public class Find
    {
        private readonly Range owner;
        private int highlight = (int)WdConstants.wdUndefined;
        private readonly Font font = new Font();
        // the last hit and the span the search began in (kept as a Range so that it moves with edits)
        private int lastFoundStart = -1, lastFoundEnd = -1;
        private Range lastScope;

        internal Find(Range owner) { this.owner = owner; }

        public string Text { get; set; } = "";
        public Replacement Replacement { get; } = new Replacement();
        public bool Forward { get; set; } = true;
        public WdFindWrap Wrap { get; set; } = WdFindWrap.wdFindStop;
        public bool Format { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public bool MatchWildcards { get; set; }
        public bool MatchSoundsLike { get; set; }
        public bool MatchAllWordForms { get; set; }
        public bool MatchKashida { get; set; }
        public bool MatchDiacritics { get; set; }
        public bool MatchAlefHamza { get; set; }
        public bool MatchControl { get; set; }
        public bool Found { get; private set; }

        /// <summary>1: find highlighted text, 0: text not highlighted; setting it turns on Format, as in Word.</summary>
        public int Highlight
        {
            get => highlight;
            set { highlight = value; Format = true; }
        }

        /// <summary>The font to look for; setting one of its properties turns on Format, as in Word.</summary>
        public Font Font
        {
            get { Format = true; return font; }
        }

        public object Style { get; set; }

        public void ClearFormatting()
        {
            font.Reset();
            highlight = (int)WdConstants.wdUndefined;
            Style = null;
            Format = false;
        }

        public bool Execute(object FindText = null, object MatchCase = null, object MatchWholeWord = null,
            object MatchWildcards = null, object MatchSoundsLike = null, object MatchAllWordForms = null,
            object Forward = null, object Wrap = null, object Format = null, object ReplaceWith = null,
            object Replace = null, object MatchKashida = null, object MatchDiacritics = null,
            object MatchAlefHamza = null, object MatchControl = null)
        {
            if (!Range.IsMissing(FindText)) Text = Convert.ToString(FindText);
            if (!Range.IsMissing(MatchCase)) this.MatchCase = Range.Bool(MatchCase, false);
            if (!Range.IsMissing(MatchWholeWord)) this.MatchWholeWord = Range.Bool(MatchWholeWord, false);
            if (!Range.IsMissing(MatchWildcards)) this.MatchWildcards = Range.Bool(MatchWildcards, false);
            if (!Range.IsMissing(MatchSoundsLike)) this.MatchSoundsLike = Range.Bool(MatchSoundsLike, false);
            if (!Range.IsMissing(MatchAllWordForms)) this.MatchAllWordForms = Range.Bool(MatchAllWordForms, false);
            if (!Range.IsMissing(Forward)) this.Forward = Range.Bool(Forward, true);
            if (!Range.IsMissing(Wrap)) this.Wrap = (WdFindWrap)Range.Int(Wrap, 0);
            if (!Range.IsMissing(Format)) this.Format = Range.Bool(Format, false);
            if (!Range.IsMissing(ReplaceWith)) Replacement.Text = Convert.ToString(ReplaceWith);
            var replace = (WdReplace)Range.Int(Replace, (int)WdReplace.wdReplaceNone);

            var story = owner.Story;
            int scopeStart, scopeEnd;
            if (owner.Start == lastFoundStart && owner.End == lastFoundEnd && lastScope != null)
            {
                // the range is what this Find found last: go on after it (before it, going back) within the
                // span first searched, as Word does in a loop of Execute calls
                scopeStart = this.Forward ? owner.End : lastScope.Start;
                scopeEnd = this.Forward ? lastScope.End : owner.Start;
            }
            else if (owner.Start == owner.End)
            {
                // a point: search on from there to the end (or start) of the story
                scopeStart = this.Forward ? owner.End : 0;
                scopeEnd = this.Forward ? story.Length : owner.Start;
                lastScope = new Range(story, 0, story.Length);
            }
            else
            {
                scopeStart = owner.Start;
                scopeEnd = owner.End;
                lastScope = new Range(story, owner is Selection ? 0 : owner.Start, owner is Selection ? story.Length : owner.End);
            }

            Regex regex = string.IsNullOrEmpty(Text) ? null : BuildRegex(Text, this.MatchWildcards, this.MatchCase, this.MatchWholeWord);
            if (regex == null && !HasFormatCriteria) { Found = false; return false; }

            if (replace == WdReplace.wdReplaceAll)
            {
                int count = 0, pos = scopeStart, end = scopeEnd;
                while (true)
                {
                    var hit = Search(story, regex, pos, end, true);
                    if (hit == null) break;
                    string with = Substitute(hit.Item3, Replacement.Text, this.MatchWildcards);
                    var r = new Range(story, hit.Item1, hit.Item2);
                    r.ReplaceText(with);
                    end += r.End - hit.Item2;
                    pos = r.End > hit.Item1 || with.Length > 0 ? r.End : r.End + 1;
                    count++;
                    if (pos > end) break;
                }
                if (count == 0 && this.Wrap == WdFindWrap.wdFindContinue && scopeStart > 0)
                    return new Range(story, 0, 0).Find.CopyFrom(this).Execute(Replace: WdReplace.wdReplaceAll);
                Found = count > 0;
                return Found;
            }

            var found = Search(story, regex, scopeStart, scopeEnd, this.Forward);
            if (found == null && this.Wrap == WdFindWrap.wdFindContinue)
                found = Search(story, regex, 0, story.Length, this.Forward);
            Found = found != null;
            if (!Found) return false;

            if (replace == WdReplace.wdReplaceOne)
            {
                owner.SetSpan(found.Item1, found.Item2);
                owner.ReplaceText(Substitute(found.Item3, Replacement.Text, this.MatchWildcards));
            }
            else owner.SetSpan(found.Item1, found.Item2);
            lastFoundStart = owner.Start;
            lastFoundEnd = owner.End;
            return true;
        }

        private Find CopyFrom(Find other)
        {
            Text = other.Text; Replacement.Text = other.Replacement.Text; Forward = other.Forward; Wrap = WdFindWrap.wdFindStop;
            Format = other.Format; MatchCase = other.MatchCase; MatchWholeWord = other.MatchWholeWord;
            MatchWildcards = other.MatchWildcards; highlight = other.highlight; Style = other.Style;
            foreach (var kv in other.font.wanted) font.wanted[kv.Key] = kv.Value;
            return this;
        }

        private bool HasFormatCriteria => Format && (highlight != (int)WdConstants.wdUndefined || font.wanted.Count > 0 || Style != null);

        private bool FormatMatches(CharFormat f)
        {
            if (!Format) return true;
            if (highlight != (int)WdConstants.wdUndefined)
            {
                bool lit = f.Highlight != WdColorIndex.wdNoHighlight;
                if (lit != (highlight != 0)) return false;
            }
            if (Style != null)
            {
                string name = Style is Style st ? st.NameLocal : Convert.ToString(Style);
                if (!string.Equals(f.StyleName, name, StringComparison.OrdinalIgnoreCase)) return false;
            }
            return font.Matches(f);
        }

        /// <summary>The first (or last, going backward) hit inside [from, to): start, end and the regex match.</summary>
        private Tuple<int, int, Match> Search(Story story, Regex regex, int from, int to, bool forward)
        {
            string text = story.String;
            to = Math.Min(to, text.Length);
            if (regex == null)
            {
                // formatting only: the first run of characters that has it
                if (forward)
                {
                    for (int i = from; i < to; i++)
                        if (FormatMatches(story.Formats[i]))
                        {
                            int e = i;
                            while (e < to && FormatMatches(story.Formats[e])) e++;
                            return Tuple.Create(i, e, (Match)null);
                        }
                }
                else
                {
                    for (int i = to - 1; i >= from; i--)
                        if (FormatMatches(story.Formats[i]))
                        {
                            int s = i;
                            while (s > from && FormatMatches(story.Formats[s - 1])) s--;
                            return Tuple.Create(s, i + 1, (Match)null);
                        }
                }
                return null;
            }
            Tuple<int, int, Match> last = null;
            int pos = from;
            while (pos <= to)
            {
                var m = regex.Match(text, pos);
                if (!m.Success || m.Index + m.Length > to) break;
                if (m.Length > 0 && RunMatches(story, m.Index, m.Index + m.Length))
                {
                    var hit = Tuple.Create(m.Index, m.Index + m.Length, m);
                    if (forward) return hit;
                    last = hit;
                }
                pos = m.Index + 1;
            }
            return last;
        }

        private bool RunMatches(Story story, int start, int end)
        {
            if (!Format) return true;
            for (int i = start; i < end; i++)
                if (!FormatMatches(story.Formats[i])) return false;
            return true;
        }

        // ---- Word's search syntax ----

        internal static Regex BuildRegex(string findText, bool wildcards, bool matchCase, bool wholeWord)
        {
            // Word refuses longer search texts
            if (findText.Length > 255) throw new System.Runtime.InteropServices.COMException("String parameter too long.");
            string pattern = wildcards ? TranslateWildcards(findText) : TranslatePlain(findText);
            if (wholeWord && !wildcards) pattern = @"(?<![\w'])" + pattern + @"(?![\w'])";
            var options = RegexOptions.CultureInvariant;
            // a wildcard search always matches case, as in Word
            if (!matchCase && !wildcards) options |= RegexOptions.IgnoreCase;
            try { return new Regex(pattern, options); }
            catch (ArgumentException)
            {
                throw new System.Runtime.InteropServices.COMException("The Find What pattern is not valid: " + findText);
            }
        }

        /// <summary>A ^ code at text[i] ('^' included): its regex, or null if not a code. Advances i past it.</summary>
        private static string Caret(string text, ref int i, bool wildcards)
        {
            if (i + 1 >= text.Length) return null;
            char c = text[i + 1];
            if (char.IsDigit(c))
            {
                int j = i + 1;
                while (j < text.Length && char.IsDigit(text[j]) && j - i <= 4) j++;
                int code = int.Parse(text.Substring(i + 1, j - i - 1));
                i = j - 1;
                return Regex.Escape(((char)code).ToString());
            }
            if (c == 'u' && i + 2 < text.Length && char.IsDigit(text[i + 2]))
            {
                int j = i + 2;
                while (j < text.Length && char.IsDigit(text[j])) j++;
                int code = int.Parse(text.Substring(i + 2, j - i - 2));
                i = j - 1;
                return Regex.Escape(((char)code).ToString());
            }
            string r;
            switch (c)
            {
                case 'p': r = @"\r"; break;
                case 't': r = @"\t"; break;
                case 'w': r = @"[ \t\u00a0]+"; break;
                case '?': r = @"[^\r\a]"; break;
                case '#': r = @"[0-9]"; break;
                case '$': r = @"\p{L}"; break;
                case '^': r = @"\^"; break;
                case 'l': r = @"\v"; break;
                case 'm': case 'b': r = @"\f"; break;
                case 'n': r = @"\x0E"; break;
                case 's': r = @"\u00a0"; break;
                case '~': r = @"\x1E"; break;
                case '-': r = @"\x1F"; break;
                case '+': r = @"\u2014"; break;
                case '=': r = @"\u2013"; break;
                case 'f': case 'e': r = @"\x02"; break;
                case 'a': r = @"\x05"; break;
                case 'g': r = @"\x01"; break;
                case 'd': r = @"\x13"; break;
                default: return null;
            }
            i++;
            return r;
        }

        private static string TranslatePlain(string text)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '^')
                {
                    string code = Caret(text, ref i, false);
                    if (code != null) { sb.Append(code); continue; }
                }
                sb.Append(Regex.Escape(text[i].ToString()));
            }
            return sb.ToString();
        }

        /// <summary>Word's wildcards: ? * @ {n,m} [..] [!..] &lt; &gt; ( ) \x and ^ codes.</summary>
        internal static string TranslateWildcards(string text)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                switch (c)
                {
                    case '?': sb.Append(@"[\s\S]"); break;
                    case '*': sb.Append(@"[\s\S]*?"); break;
                    case '@': sb.Append("+"); break;
                    case '<': sb.Append(@"\b(?=\w)"); break;
                    case '>': sb.Append(@"\b(?<=\w)"); break;
                    case '(': sb.Append('('); break;
                    case ')': sb.Append(')'); break;
                    case '{':
                        {
                            int close = text.IndexOf('}', i);
                            if (close < 0) { sb.Append(@"\{"); break; }
                            string q = text.Substring(i + 1, close - i - 1).Replace(";", ",");
                            if (q.StartsWith(",")) q = "0" + q;
                            sb.Append('{').Append(q).Append('}');
                            i = close;
                            break;
                        }
                    case '[':
                        {
                            int close = text.IndexOf(']', i + 2 <= text.Length ? i + 2 : i + 1);
                            if (text.Length > i + 1 && text[i + 1] == ']') close = text.IndexOf(']', i + 2);
                            if (close < 0) { sb.Append(@"\["); break; }
                            string body = text.Substring(i + 1, close - i - 1);
                            var cls = new StringBuilder("[");
                            int k = 0;
                            if (body.StartsWith("!")) { cls.Append('^'); k = 1; }
                            for (; k < body.Length; k++)
                            {
                                char b = body[k];
                                if (b == '^')
                                {
                                    int idx = k;
                                    string code = Caret(body, ref idx, true);
                                    if (code != null && (code.StartsWith(@"\") || code.Length == 1)) { cls.Append(code); k = idx; continue; }
                                }
                                if (b == '\\' && k + 1 < body.Length) { k++; b = body[k]; }
                                if (b == '-' && k > 0 && k < body.Length - 1) cls.Append('-');
                                else if (b == '\\' || b == ']' || b == '[' || b == '^' || b == '-') cls.Append('\\').Append(b);
                                else cls.Append(b);
                            }
                            cls.Append(']');
                            sb.Append(cls);
                            i = close;
                            break;
                        }
                    case '\\':
                        if (i + 1 < text.Length) { i++; sb.Append(Regex.Escape(text[i].ToString())); }
                        else sb.Append(@"\\");
                        break;
                    case '^':
                        {
                            string code = Caret(text, ref i, true);
                            sb.Append(code ?? @"\^");
                            break;
                        }
                    default:
                        sb.Append(Regex.Escape(c.ToString()));
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>The replacement text: ^&amp; is the found text, \1..\9 its groups (wildcards), ^ codes as in Find.</summary>
        internal static string Substitute(Match m, string with, bool wildcards)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < with.Length; i++)
            {
                char c = with[i];
                if (c == '^' && i + 1 < with.Length)
                {
                    char n = with[i + 1];
                    if (n == '&') { sb.Append(m != null ? m.Value : ""); i++; continue; }
                    if (n == 'p') { sb.Append('\r'); i++; continue; }
                    if (n == 't') { sb.Append('\t'); i++; continue; }
                    if (n == '^') { sb.Append('^'); i++; continue; }
                    if (n == 's') { sb.Append('\u00a0'); i++; continue; }
                    if (n == '+') { sb.Append('\u2014'); i++; continue; }
                    if (n == '=') { sb.Append('\u2013'); i++; continue; }
                    if (n == 'l') { sb.Append('\v'); i++; continue; }
                    if (char.IsDigit(n))
                    {
                        int j = i + 1;
                        while (j < with.Length && char.IsDigit(with[j]) && j - i <= 4) j++;
                        sb.Append((char)int.Parse(with.Substring(i + 1, j - i - 1)));
                        i = j - 1;
                        continue;
                    }
                }
                if (wildcards && c == '\\' && i + 1 < with.Length)
                {
                    char n = with[i + 1];
                    if (char.IsDigit(n) && m != null) { sb.Append(m.Groups[n - '0'].Value); i++; continue; }
                    sb.Append(n); i++; continue;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
