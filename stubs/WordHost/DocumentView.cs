// Stand-in for Word's program (WINWORD.EXE): how the document view draws the in-memory document: stretches of
// its main text with the look of their formatting (italic, bold, underline, super/subscript, headings, highlight,
// colour, tracked insertions and deletions, commented text). Reads the object model's own store directly, as
// Word's program reads its document.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    internal sealed class ViewSpan
    {
        public int Start, Length;
        public FontStyle Style;
        public float Scale = 1f;
        public Color Fore = Color.Empty, Back = Color.Empty;
        public bool Plain => Style == FontStyle.Regular && Scale == 1f && Fore == Color.Empty && Back == Color.Empty;
        public string Key => Style + "|" + Scale + "|" + Fore.ToArgb() + "|" + Back.ToArgb();
    }

    internal static class DocumentView
    {
        private static readonly Color[] Palette =
        {
            Color.Empty, Color.Black, Color.Blue, Color.Turquoise, Color.Lime, Color.Magenta, Color.Red, Color.Yellow,
            Color.White, Color.DarkBlue, Color.Teal, Color.Green, Color.DarkViolet, Color.DarkRed, Color.Olive,
            Color.Gray, Color.LightGray
        };

        internal static string Text(Word.Document doc) => doc.Main.Text.ToString();

        /// <summary>The number or bullet shown before each list paragraph, by the paragraph's start.</summary>
        internal static Dictionary<int, string> ListLabels(Word.Document doc)
        {
            var story = doc.Main;
            return doc.ListStrings(story, story.Length).ToDictionary(kv => kv.Key, kv => new string(' ', 4 * story.FormatAt(kv.Key).ListLevel) + kv.Value);
        }

        internal static List<ViewSpan> Spans(Word.Document doc)
        {
            var story = doc.Main;
            var commented = new bool[story.Length + 1];
            foreach (var c in doc.AllComments)
                for (int i = c.scope.start; i < c.scope.end && i < story.Length; i++) commented[i] = true;

            var spans = new List<ViewSpan>();
            ViewSpan current = null;
            for (int i = 0; i < story.Length; i++)
            {
                var look = Look(story.Formats[i], commented[i]);
                if (current != null && current.Key == look.Key) { current.Length++; continue; }
                look.Start = i;
                look.Length = 1;
                spans.Add(look);
                current = look;
            }
            return spans;
        }

        private static ViewSpan Look(Word.CharFormat f, bool commented)
        {
            var look = new ViewSpan();
            if (f.Italic) look.Style |= FontStyle.Italic;
            if (f.Bold) look.Style |= FontStyle.Bold;
            if (f.Underline != Word.WdUnderline.wdUnderlineNone) look.Style |= FontStyle.Underline;
            if (f.StrikeThrough) look.Style |= FontStyle.Strikeout;
            // (super- and subscripts keep the size: Mono's text box lays out a smaller font inside a line wrongly)
            if (f.Superscript || f.Subscript) look.Fore = Color.DarkSlateBlue;
            switch (f.StyleName)
            {
                case "Title": look.Scale = 1.8f; break;
                case "Heading 1": look.Scale = 1.5f; look.Style |= FontStyle.Bold; break;
                case "Heading 2": look.Scale = 1.3f; look.Style |= FontStyle.Bold; break;
                case "Heading 3": look.Scale = 1.15f; look.Style |= FontStyle.Bold; break;
            }
            if ((int)f.ColorIndex > 0 && (int)f.ColorIndex < Palette.Length) look.Fore = Palette[(int)f.ColorIndex];
            if (f.Hidden) look.Fore = Color.DarkGray;
            if (f.Revision != null)
            {
                if (f.Revision.Type == Word.WdRevisionType.wdRevisionDelete) { look.Style |= FontStyle.Strikeout; look.Fore = Color.Firebrick; }
                else if (f.Revision.Type == Word.WdRevisionType.wdRevisionInsert) { look.Style |= FontStyle.Underline; look.Fore = Color.SteelBlue; }
            }
            // Mono's text box paints no background colour: commented and highlighted text show in a colour of their own
            if (commented) { look.Back = Color.FromArgb(255, 236, 200); look.Fore = Color.DarkOrange; }
            if (f.Highlight != Word.WdColorIndex.wdNoHighlight && (int)f.Highlight > 0 && (int)f.Highlight < Palette.Length)
            {
                look.Back = Palette[(int)f.Highlight];
                look.Fore = f.Highlight == Word.WdColorIndex.wdYellow ? Color.DarkGoldenrod : f.Highlight == Word.WdColorIndex.wdBrightGreen ? Color.ForestGreen : Palette[(int)f.Highlight];
            }
            return look;
        }
    }
}
