// Stand-in for Word's object model (Microsoft.Office.Interop.Word): reading and writing the document's file.
// .docx through DocumentFormat.OpenXml (paragraph text and styles, runs with italic/bold/underline/super- and
// subscript/caps/hidden/highlight, list paragraphs, tables, comments, tracked insertions and deletions, fields,
// hyperlinks, bookmarks, footnotes and endnotes, document properties, protection, track changes), and plain text
// (one paragraph a line).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    internal static class DocumentFile
    {
        private static readonly string[] BuiltInNames =
        {
            "Title", "Subject", "Author", "Keywords", "Comments", "Template", "Last author", "Revision number",
            "Application name", "Creation date", "Last save time", "Category", "Manager", "Company", "Hyperlink base",
            "Content status", "Language", "Document version"
        };

        internal static bool IsText(string path) => !path.EndsWith(".docx", StringComparison.OrdinalIgnoreCase) &&
            !path.EndsWith(".docm", StringComparison.OrdinalIgnoreCase) && !path.EndsWith(".dotx", StringComparison.OrdinalIgnoreCase);

        internal static void Load(Document doc, string path)
        {
            if (IsText(path))
            {
                string text = File.ReadAllText(path).Replace("\r\n", "\r").Replace('\n', '\r');
                if (!text.EndsWith("\r")) text += "\r";
                doc.Main.Append(text, CharFormat.Plain);
                FillProperties(doc, new Dictionary<string, object>());
                return;
            }
            doc.SourcePackage = File.ReadAllBytes(path);
            using (var stream = new MemoryStream(doc.SourcePackage))
            using (var package = WordprocessingDocument.Open(stream, false))
                new DocxReader(doc, package).Read();
        }

        internal static void FillProperties(Document doc, Dictionary<string, object> values)
        {
            foreach (var name in BuiltInNames)
            {
                values.TryGetValue(name, out var v);
                doc.builtIn.Add(new DocumentProperty(name, v, name.EndsWith("date") || name.EndsWith("time") ? MsoDocProperties.msoPropertyTypeDate : MsoDocProperties.msoPropertyTypeString));
            }
            doc.builtIn.Add(new DocumentProperty("Number of words", () => doc.ComputeStatistics(WdStatistic.wdStatisticWords), MsoDocProperties.msoPropertyTypeNumber));
            doc.builtIn.Add(new DocumentProperty("Number of characters", () => doc.ComputeStatistics(WdStatistic.wdStatisticCharacters), MsoDocProperties.msoPropertyTypeNumber));
            doc.builtIn.Add(new DocumentProperty("Number of paragraphs", () => doc.ComputeStatistics(WdStatistic.wdStatisticParagraphs), MsoDocProperties.msoPropertyTypeNumber));
        }

        internal static object Property(DocumentProperties props, string name)
        {
            foreach (DocumentProperty p in props)
                if (p.Name == name) return p.Value;
            return null;
        }

        internal static void Save(Document doc, string path, bool asText = false)
        {
            if (asText || IsText(path))
            {
                string text = doc.Main.Text.ToString();
                if (text.EndsWith("\r")) text = text.Substring(0, text.Length - 1);
                // a table row becomes one line, its cells separated by tabs
                text = text.Replace("\r\a\r\a", "\r").Replace("\r\a", "\t");
                File.WriteAllText(path, text.Replace("\r", Environment.NewLine).Replace("\a", ""));
                return;
            }
            using (var stream = new MemoryStream())
            {
                if (doc.SourcePackage != null) stream.Write(doc.SourcePackage, 0, doc.SourcePackage.Length);
                using (var package = doc.SourcePackage != null
                    ? WordprocessingDocument.Open(stream, true)
                    : WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
                    new DocxWriter(doc, package).Write();
                File.WriteAllBytes(path, stream.ToArray());
                doc.SourcePackage = stream.ToArray();
            }
        }
    }

    /// <summary>Builds the in-memory document from a .docx package.</summary>
    internal sealed class DocxReader
    {
        private readonly Document doc;
        private readonly WordprocessingDocument package;
        private readonly Dictionary<string, W.Style> styles = new Dictionary<string, W.Style>();
        private readonly Dictionary<string, int[]> commentSpans = new Dictionary<string, int[]>();
        private readonly Dictionary<string, Bookmark> openBookmarks = new Dictionary<string, Bookmark>();
        private readonly Stack<FieldState> fields = new Stack<FieldState>();
        private readonly Dictionary<string, RevisionMark> revisions = new Dictionary<string, RevisionMark>();

        private sealed class FieldState
        {
            public readonly StringBuilder Code = new StringBuilder();
            public int ResultStart = -1;
            public Story Story;
        }

        internal DocxReader(Document doc, WordprocessingDocument package)
        {
            this.doc = doc;
            this.package = package;
        }

        internal void Read()
        {
            var main = package.MainDocumentPart;
            foreach (var s in main.StyleDefinitionsPart?.Styles?.Elements<W.Style>() ?? Enumerable.Empty<W.Style>())
                if (s.StyleId?.Value != null) styles[s.StyleId.Value] = s;
            foreach (var s in styles.Values)
                if (s.Type?.Value == W.StyleValues.Paragraph) doc.StyleIds[DisplayName(s)] = s.StyleId.Value;

            if (main.FootnotesPart != null) doc.FootnotesStory = new Story(doc, WdStoryType.wdFootnotesStory);
            if (main.EndnotesPart != null) doc.EndnotesStory = new Story(doc, WdStoryType.wdEndnotesStory);

            foreach (var block in main.Document.Body.ChildElements) Block(block, doc.Main);
            if (doc.Main.Length == 0 || doc.Main.Text[doc.Main.Length - 1] != '\r') doc.Main.Append("\r", CharFormat.Plain);

            // comments: their text, and the span of the main text they comment on
            foreach (var c in main.WordprocessingCommentsPart?.Comments?.Elements<W.Comment>() ?? Enumerable.Empty<W.Comment>())
            {
                string id = c.Id?.Value ?? "";
                commentSpans.TryGetValue(id, out var span);
                span = span ?? new[] { 0, 0 };
                if (span[1] < span[0]) span[1] = span[0];
                var comment = new Comment(doc, new Range(doc.Main, span[0], span[1]), c.Author?.Value ?? "", c.Initials?.Value ?? "",
                    c.Date?.Value ?? DateTime.MinValue);
                foreach (var block in c.ChildElements) Block(block, comment.text);
                if (comment.text.Length > 0 && comment.text.Text[comment.text.Length - 1] == '\r')
                {
                    comment.text.Text.Length--;
                    comment.text.Formats.RemoveAt(comment.text.Formats.Count - 1);
                }
                doc.AllComments.Add(comment);
            }

            var settings = main.DocumentSettingsPart?.Settings;
            if (settings != null)
            {
                doc.TrackRevisions = settings.GetFirstChild<W.TrackRevisions>() != null && (settings.GetFirstChild<W.TrackRevisions>().Val?.Value ?? true);
                var protection = settings.GetFirstChild<W.DocumentProtection>();
                if (protection != null && (protection.Enforcement?.Value ?? false) && protection.Edit != null)
                {
                    var edit = protection.Edit.Value;
                    if (edit == W.DocumentProtectionValues.TrackedChanges) doc.ProtectionType = WdProtectionType.wdAllowOnlyRevisions;
                    else if (edit == W.DocumentProtectionValues.Comments) doc.ProtectionType = WdProtectionType.wdAllowOnlyComments;
                    else if (edit == W.DocumentProtectionValues.Forms) doc.ProtectionType = WdProtectionType.wdAllowOnlyFormFields;
                    else if (edit == W.DocumentProtectionValues.ReadOnly) doc.ProtectionType = WdProtectionType.wdAllowOnlyReading;
                }
            }

            var p = package.PackageProperties;
            var ext = package.ExtendedFilePropertiesPart?.Properties;
            var values = new Dictionary<string, object>
            {
                ["Title"] = p.Title, ["Subject"] = p.Subject, ["Author"] = p.Creator, ["Keywords"] = p.Keywords,
                ["Comments"] = p.Description, ["Last author"] = p.LastModifiedBy, ["Revision number"] = p.Revision,
                ["Creation date"] = p.Created, ["Last save time"] = p.Modified, ["Category"] = p.Category,
                ["Content status"] = p.ContentStatus, ["Language"] = p.Language, ["Document version"] = p.Version,
                ["Company"] = ext?.Company?.Text, ["Manager"] = ext?.Manager?.Text, ["Template"] = ext?.Template?.Text,
                ["Application name"] = ext?.Application?.Text, ["Hyperlink base"] = ext?.HyperlinkBase?.Text
            };
            DocumentFile.FillProperties(doc, values);
            foreach (var cp in package.CustomFilePropertiesPart?.Properties?.Elements<DocumentFormat.OpenXml.CustomProperties.CustomDocumentProperty>()
                ?? Enumerable.Empty<DocumentFormat.OpenXml.CustomProperties.CustomDocumentProperty>())
                doc.custom.Add(new DocumentProperty(cp.Name?.Value ?? "", cp.InnerText, MsoDocProperties.msoPropertyTypeString));
        }

        private static string DisplayName(W.Style s)
        {
            string name = s.StyleName?.Val?.Value ?? s.StyleId.Value;
            return name.Length > 0 ? char.ToUpperInvariant(name[0]) + name.Substring(1) : name;
        }

        private string StyleName(string id) => id != null && styles.TryGetValue(id, out var s) ? DisplayName(s) : "Normal";

        private IEnumerable<W.Style> Chain(string id)
        {
            var seen = new HashSet<string>();
            while (id != null && styles.TryGetValue(id, out var s) && seen.Add(id))
            {
                yield return s;
                id = s.BasedOn?.Val?.Value;
            }
        }

        // ---- blocks ----
        private void Block(OpenXmlElement block, Story story, bool endsCell = false)
        {
            switch (block)
            {
                case W.Paragraph p: Paragraph(p, story, endsCell); break;
                case W.Table t: Table(t, story); break;
                case W.SdtBlock sdt:
                    foreach (var b in sdt.SdtContentBlock?.ChildElements ?? Enumerable.Empty<OpenXmlElement>()) Block(b, story);
                    break;
                case W.BookmarkStart _: case W.BookmarkEnd _: case W.CommentRangeStart _: case W.CommentRangeEnd _:
                    Inline(block, story, CharFormat.Plain, null);
                    break;
            }
        }

        // a table's or cell's background colour (w:shd's fill, RRGGBB; Word's WdColor is BGR)
        private static void Fill(W.Shading shading, ShadingModel model)
        {
            if (shading?.Fill?.Value != null && shading.Fill.Value != "auto")
                model.Background = (WdColor)Convert.ToInt32(shading.Fill.Value.Length == 6 ? shading.Fill.Value.Substring(4, 2) + shading.Fill.Value.Substring(2, 2) + shading.Fill.Value.Substring(0, 2) : "0", 16);
        }

        private void Table(W.Table table, Story story)
        {
            var model = new TableModel();
            story.Register(model.anchor);
            model.anchor.start = story.Length;
            Fill(table.GetFirstChild<W.TableProperties>()?.GetFirstChild<W.Shading>(), model);
            var borders = table.GetFirstChild<W.TableProperties>()?.GetFirstChild<W.TableBorders>();
            if (borders?.TopBorder?.Val?.Value == W.BorderValues.None || borders?.TopBorder?.Val?.Value == W.BorderValues.Nil) model.BorderStyle = WdLineStyle.wdLineStyleNone;
            var baseFormat = CharFormat.Plain;
            int rowIndex = 0;
            foreach (var row in table.Elements<W.TableRow>())
            {
                rowIndex++;
                var cells = new List<CellModel>();
                int columnIndex = 0;
                foreach (var cell in row.Elements<W.TableCell>())
                {
                    columnIndex++;
                    var c = new CellModel { Table = model, RowIndex = rowIndex, ColumnIndex = columnIndex };
                    story.Register(c);
                    c.start = story.Length;
                    Fill(cell.GetFirstChild<W.TableCellProperties>()?.GetFirstChild<W.Shading>(), c.Shading);
                    var blocks = cell.ChildElements.Where(e => e is W.Paragraph || e is W.Table || e is W.SdtBlock).ToList();
                    if (blocks.Count == 0) story.Append("\r\a", baseFormat);
                    for (int i = 0; i < blocks.Count; i++) Block(blocks[i], story, i == blocks.Count - 1);
                    if (blocks.Count > 0 && !(blocks[blocks.Count - 1] is W.Paragraph)) story.Append("\r\a", baseFormat);
                    c.end = story.Length;
                    cells.Add(c);
                }
                story.Append("\r\a", baseFormat);
                model.Rows.Add(cells);
            }
            model.anchor.end = story.Length;
            doc.AllTables.Add(model);
        }

        private void Paragraph(W.Paragraph p, Story story, bool endsCell)
        {
            var pPr = p.ParagraphProperties;
            string styleId = pPr?.ParagraphStyleId?.Val?.Value;
            var format = new CharFormat { StyleName = StyleName(styleId) };
            // list: on the paragraph or through its style
            var numPr = pPr?.NumberingProperties ?? Chain(styleId).Select(s => s.StyleParagraphProperties?.NumberingProperties).FirstOrDefault(n => n != null);
            if (numPr?.NumberingId?.Val != null && numPr.NumberingId.Val.Value != 0)
            {
                format.NumId = numPr.NumberingId.Val.Value;
                format.ListLevel = numPr.NumberingLevelReference?.Val?.Value ?? 0;
                format.ListType = ListType(format.NumId, format.ListLevel);
            }
            var borders = pPr?.ParagraphBorders ?? Chain(styleId).Select(s => s.StyleParagraphProperties?.ParagraphBorders).FirstOrDefault(b => b != null);
            format.ParagraphBorder = borders != null && borders.ChildElements.OfType<W.BorderType>().Any(b => b.Val != null && b.Val.Value != W.BorderValues.None && b.Val.Value != W.BorderValues.Nil);
            ApplyStyleRuns(format, Chain(styleId).Reverse().Select(s => s.StyleRunProperties));
            foreach (var child in p.ChildElements) Inline(child, story, format, null);
            var markFormat = format;
            var markIns = pPr?.ParagraphMarkRunProperties?.GetFirstChild<W.Inserted>();
            if (markIns != null) markFormat = format.With(f => f.Revision = Mark(WdRevisionType.wdRevisionInsert, markIns.Author?.Value, markIns.Date?.Value));
            story.Append(endsCell ? "\r\a" : "\r", markFormat);
        }

        private WdListType ListType(int numId, int level)
        {
            var numbering = package.MainDocumentPart.NumberingDefinitionsPart?.Numbering;
            var num = numbering?.Elements<W.NumberingInstance>().FirstOrDefault(n => n.NumberID?.Value == numId);
            var abstractId = num?.AbstractNumId?.Val?.Value;
            var abs = numbering?.Elements<W.AbstractNum>().FirstOrDefault(a => a.AbstractNumberId?.Value == abstractId);
            var lvl = abs?.Elements<W.Level>().FirstOrDefault(l => l.LevelIndex?.Value == level);
            var fmt = lvl?.NumberingFormat?.Val?.Value;
            if (fmt == null || fmt == W.NumberFormatValues.Bullet) return WdListType.wdListBullet;
            if (fmt == W.NumberFormatValues.None) return WdListType.wdListListNumOnly;
            return (lvl.LevelText?.Val?.Value ?? "").Count(ch => ch == '%') > 1 ? WdListType.wdListOutlineNumbering : WdListType.wdListSimpleNumbering;
        }

        private static bool On(OpenXmlLeafElement el)
        {
            if (el == null) return false;
            var val = el.GetAttributes().FirstOrDefault(a => a.LocalName == "val").Value;
            return val == null || !(val == "0" || val == "false" || val == "off");
        }

        private static void ApplyRun(CharFormat f, OpenXmlCompositeElement rPr)
        {
            if (rPr == null) return;
            foreach (var el in rPr.ChildElements)
            {
                switch (el)
                {
                    case W.Italic i: f.Italic = On(i); break;
                    case W.Bold b: f.Bold = On(b); break;
                    case W.Caps c: f.AllCaps = On(c); break;
                    case W.SmallCaps c: f.SmallCaps = On(c); break;
                    case W.Vanish v: f.Hidden = On(v); break;
                    case W.Strike s: f.StrikeThrough = On(s); break;
                    case W.NoProof n: f.NoProofing = On(n); break;
                    case W.Underline u:
                        var uv = u.Val?.Value;
                        f.Underline = uv == null || uv == W.UnderlineValues.Single ? WdUnderline.wdUnderlineSingle
                            : uv == W.UnderlineValues.None ? WdUnderline.wdUnderlineNone
                            : uv == W.UnderlineValues.Double ? WdUnderline.wdUnderlineDouble
                            : uv == W.UnderlineValues.Words ? WdUnderline.wdUnderlineWords
                            : uv == W.UnderlineValues.Dotted ? WdUnderline.wdUnderlineDotted
                            : uv == W.UnderlineValues.Thick ? WdUnderline.wdUnderlineThick : WdUnderline.wdUnderlineSingle;
                        break;
                    case W.VerticalTextAlignment va:
                        f.Superscript = va.Val?.Value == W.VerticalPositionValues.Superscript;
                        f.Subscript = va.Val?.Value == W.VerticalPositionValues.Subscript;
                        break;
                    case W.Highlight h:
                        f.Highlight = HighlightIndex(h.Val?.InnerText);
                        break;
                    case W.RunFonts fonts:
                        if (fonts.Ascii?.Value != null) f.FontName = fonts.Ascii.Value;
                        break;
                    case W.FontSize size:
                        if (float.TryParse(size.Val?.Value, out var halfPoints)) f.FontSize = halfPoints / 2;
                        break;
                    case W.Color color:
                        f.ColorIndex = ColorIndex(color.Val?.Value);
                        break;
                }
            }
        }

        internal static readonly string[] HighlightNames =
        {
            "none", "black", "blue", "cyan", "green", "magenta", "red", "yellow", "white", "darkBlue", "darkCyan",
            "darkGreen", "darkMagenta", "darkRed", "darkYellow", "darkGray", "lightGray"
        };

        /// <summary>Word's colour index of a run colour: the palette colours by their RGB, "auto" as wdAuto.</summary>
        internal static readonly string[] PaletteRgb =
        {
            "auto", "000000", "0000FF", "00FFFF", "00FF00", "FF00FF", "FF0000", "FFFF00", "FFFFFF", "000080", "008080",
            "008000", "800080", "800000", "808000", "808080", "C0C0C0"
        };

        private static WdColorIndex ColorIndex(string rgb)
        {
            if (rgb == null || rgb == "auto") return WdColorIndex.wdAuto;
            int i = Array.IndexOf(PaletteRgb, rgb.ToUpperInvariant());
            return i < 0 ? (WdColorIndex)WdConstants.wdUndefined : (WdColorIndex)i;
        }

        private static WdColorIndex HighlightIndex(string name)
        {
            int i = Array.IndexOf(HighlightNames, name ?? "none");
            return i <= 0 ? WdColorIndex.wdNoHighlight : (WdColorIndex)i;
        }

        private static void ApplyStyleRuns(CharFormat f, IEnumerable<OpenXmlCompositeElement> runProps)
        {
            foreach (var r in runProps) ApplyRun(f, r);
        }

        private RevisionMark Mark(WdRevisionType type, string author, DateTime? date)
        {
            string key = type + "|" + author + "|" + date;
            if (!revisions.TryGetValue(key, out var mark))
                revisions[key] = mark = new RevisionMark { Type = type, Author = author ?? "", Date = date ?? DateTime.MinValue };
            return mark;
        }

        // ---- inline content ----
        private void Inline(OpenXmlElement el, Story story, CharFormat paraFormat, RevisionMark revision)
        {
            switch (el)
            {
                case W.Run run: Run(run, story, paraFormat, revision); break;
                case W.InsertedRun ins:
                    var im = Mark(WdRevisionType.wdRevisionInsert, ins.Author?.Value, ins.Date?.Value);
                    foreach (var c in ins.ChildElements) Inline(c, story, paraFormat, im);
                    break;
                case W.DeletedRun del:
                    var dm = Mark(WdRevisionType.wdRevisionDelete, del.Author?.Value, del.Date?.Value);
                    foreach (var c in del.ChildElements) Inline(c, story, paraFormat, dm);
                    break;
                case W.Hyperlink link:
                    {
                        string target = link.Id?.Value != null
                            ? package.MainDocumentPart.HyperlinkRelationships.FirstOrDefault(r => r.Id == link.Id.Value)?.Uri?.ToString()
                            : null;
                        string code = "HYPERLINK " + (target != null ? "\"" + target + "\"" : "\\l \"" + link.Anchor?.Value + "\"");
                        int start = story.Length;
                        foreach (var c in link.ChildElements) Inline(c, story, paraFormat, revision);
                        doc.AllFields.Add(new Field(doc, code, new Range(story, start, story.Length)));
                        break;
                    }
                case W.SimpleField sf:
                    {
                        int start = story.Length;
                        foreach (var c in sf.ChildElements) Inline(c, story, paraFormat, revision);
                        doc.AllFields.Add(new Field(doc, sf.Instruction?.Value?.Trim() ?? "", new Range(story, start, story.Length)));
                        break;
                    }
                case W.SdtRun sdt:
                    foreach (var c in sdt.SdtContentRun?.ChildElements ?? Enumerable.Empty<OpenXmlElement>()) Inline(c, story, paraFormat, revision);
                    break;
                case W.CustomXmlRun tag:
                    foreach (var c in tag.ChildElements) Inline(c, story, paraFormat, revision);
                    break;
                case W.BookmarkStart bs:
                    if (bs.Name?.Value != null && bs.Name.Value != "_GoBack")
                    {
                        var b = new Bookmark(doc, bs.Name.Value);
                        story.Register(b.anchor);
                        b.anchor.start = b.anchor.end = story.Length;
                        openBookmarks[bs.Id?.Value ?? ""] = b;
                        doc.AllBookmarks.Add(b);
                    }
                    break;
                case W.BookmarkEnd be:
                    if (openBookmarks.TryGetValue(be.Id?.Value ?? "", out var open)) { open.anchor.end = story.Length; openBookmarks.Remove(be.Id.Value); }
                    break;
                case W.CommentRangeStart cs:
                    commentSpans[cs.Id?.Value ?? ""] = new[] { story.Length, story.Length };
                    break;
                case W.CommentRangeEnd ce:
                    if (commentSpans.TryGetValue(ce.Id?.Value ?? "", out var span)) span[1] = story.Length;
                    break;
            }
        }

        private void Run(W.Run run, Story story, CharFormat paraFormat, RevisionMark revision)
        {
            var format = paraFormat.With(f => { f.Revision = revision; });
            string runStyle = run.RunProperties?.RunStyle?.Val?.Value;
            if (runStyle != null) ApplyStyleRuns(format, Chain(runStyle).Reverse().Select(s => s.StyleRunProperties));
            ApplyRun(format, run.RunProperties);
            if (revision == null && run.RunProperties?.GetFirstChild<W.RunPropertiesChange>() is W.RunPropertiesChange change)
                format.Revision = Mark(WdRevisionType.wdRevisionProperty, change.Author?.Value, change.Date?.Value);

            foreach (var el in run.ChildElements)
            {
                // inside a field's code (between begin and separate) nothing goes into the text
                var field = fields.Count > 0 ? fields.Peek() : null;
                bool inCode = field != null && field.ResultStart < 0;
                switch (el)
                {
                    case W.FieldChar fc:
                        var type = fc.FieldCharType?.Value;
                        if (type == W.FieldCharValues.Begin) fields.Push(new FieldState { Story = story });
                        else if (type == W.FieldCharValues.Separate && field != null) field.ResultStart = story.Length;
                        else if (type == W.FieldCharValues.End && field != null)
                        {
                            fields.Pop();
                            int start = field.ResultStart < 0 ? story.Length : field.ResultStart;
                            doc.AllFields.Add(new Field(doc, field.Code.ToString().Trim(), new Range(story, start, story.Length)));
                        }
                        break;
                    case W.FieldCode code:
                        if (field != null) field.Code.Append(code.Text);
                        break;
                    case W.DeletedFieldCode dcode:
                        if (field != null) field.Code.Append(dcode.Text);
                        break;
                    case W.Text t: if (!inCode) story.Append(t.Text, format); break;
                    case W.DeletedText dt: if (!inCode) story.Append(dt.Text, format); break;
                    case W.TabChar _: if (!inCode) story.Append("\t", format); break;
                    case W.PositionalTab _: if (!inCode) story.Append("\t", format); break;
                    case W.Break br:
                        if (!inCode) story.Append(br.Type?.Value == W.BreakValues.Page ? "\f" : br.Type?.Value == W.BreakValues.Column ? "\x0E" : "\v", format);
                        break;
                    case W.CarriageReturn _: if (!inCode) story.Append("\v", format); break;
                    case W.NoBreakHyphen _: if (!inCode) story.Append("\x1E", format); break;
                    case W.SoftHyphen _: if (!inCode) story.Append("\x1F", format); break;
                    case W.SymbolChar sym:
                        if (!inCode && sym.Char?.Value != null) story.Append(((char)Convert.ToInt32(sym.Char.Value, 16)).ToString(), format);
                        break;
                    case W.FootnoteReference fr:
                        Note(story, format, doc.FootnotesStory, package.MainDocumentPart.FootnotesPart?.Footnotes?.Elements<W.Footnote>().FirstOrDefault(n => n.Id?.Value == fr.Id?.Value));
                        break;
                    case W.EndnoteReference er:
                        Note(story, format, doc.EndnotesStory, package.MainDocumentPart.EndnotesPart?.Endnotes?.Elements<W.Endnote>().FirstOrDefault(n => n.Id?.Value == er.Id?.Value));
                        break;
                }
            }
        }

        private void Note(Story story, CharFormat format, Story notes, OpenXmlCompositeElement note)
        {
            if (notes == null || note == null) return;
            var fn = new Footnote();
            story.Register(fn.reference);
            fn.reference.start = story.Length;
            story.Append("\x02", format);
            fn.reference.end = story.Length;
            notes.Register(fn.text);
            fn.text.start = notes.Length;
            foreach (var block in note.ChildElements) Block(block, notes);
            fn.text.end = notes.Length;
            doc.AllFootnotes.Add(fn);
        }
    }
}
