// Stand-in for Word's object model (Microsoft.Office.Interop.Word): writes the in-memory document into a .docx
// package (the one it was opened from, keeping its other parts, or a new one): paragraphs with their styles and
// lists, runs with their formatting, tables, tracked insertions/deletions, fields, bookmarks, comments,
// footnotes/endnotes, track-changes setting and document properties.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    internal sealed class DocxWriter
    {
        private const int BulletNumId = 9001, NumberNumId = 9002;
        private readonly Document doc;
        private readonly WordprocessingDocument package;
        private readonly Dictionary<RevisionMark, int> revisionIds = new Dictionary<RevisionMark, int>();
        private readonly HashSet<string> usedStyles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private bool needsNumbering;
        private Dictionary<Story, List<Footnote>> notesByStory;

        private sealed class Event
        {
            public int Pos, Order;
            public Func<OpenXmlElement[]> Make;
        }

        internal DocxWriter(Document doc, WordprocessingDocument package)
        {
            this.doc = doc;
            this.package = package;
        }

        internal void Write()
        {
            // footnote ids: the references are written with the body, the notes after it
            notesByStory = doc.AllFootnotes.GroupBy(n => n.story).ToDictionary(g => g.Key, g => g.OrderBy(n => n.reference.start).ToList());
            var main = package.MainDocumentPart ?? package.AddMainDocumentPart();
            if (main.Document == null) main.Document = new W.Document(new W.Body());
            var body = main.Document.Body ?? (main.Document.Body = new W.Body());
            var sectPr = body.GetFirstChild<W.SectionProperties>()?.CloneNode(true);
            body.RemoveAllChildren();
            foreach (var block in Blocks(doc.Main, 0, doc.Main.Length)) body.Append(block);
            if (sectPr != null) body.Append(sectPr);

            WriteComments(main);
            WriteNotes(main);
            WriteStyles(main);
            if (needsNumbering) WriteNumbering(main);
            WriteSettings(main);
            WriteProperties();
            main.Document.Save();
        }

        // ---- blocks ----
        private IEnumerable<OpenXmlElement> Blocks(Story story, int from, int to)
        {
            var tables = doc.AllTables.Where(t => t.anchor.story == story && t.anchor.end > t.anchor.start).ToList();
            int p = from;
            while (p < to)
            {
                var table = tables.FirstOrDefault(t => t.anchor.start == p && t.anchor.end <= to);
                if (table != null)
                {
                    yield return Table(story, table);
                    p = Math.Max(table.anchor.end, p + 1);
                    continue;
                }
                int e = Math.Min(story.ParagraphEnd(p), to);
                yield return Paragraph(story, p, e);
                p = Math.Max(e, p + 1);
            }
        }

        // w:shd with the colour as its fill (RRGGBB from Word's BGR)
        private static W.Shading Shading(WdColor background)
        {
            int c = (int)background;
            return new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = $"{c & 0xFF:X2}{(c >> 8) & 0xFF:X2}{(c >> 16) & 0xFF:X2}" };
        }

        private W.Table Table(Story story, TableModel t)
        {
            var border = t.BorderStyle == WdLineStyle.wdLineStyleNone ? W.BorderValues.None : W.BorderValues.Single;
            var props = new W.TableProperties(
                new W.TableWidth { Type = W.TableWidthUnitValues.Auto, Width = "0" },
                new W.TableBorders(
                    new W.TopBorder { Val = border, Size = 4 }, new W.LeftBorder { Val = border, Size = 4 },
                    new W.BottomBorder { Val = border, Size = 4 }, new W.RightBorder { Val = border, Size = 4 },
                    new W.InsideHorizontalBorder { Val = border, Size = 4 }, new W.InsideVerticalBorder { Val = border, Size = 4 }));
            if (t.Background != WdColor.wdColorAutomatic) props.Append(Shading(t.Background));
            int columns = Math.Max(1, t.Rows.Count == 0 ? 1 : t.Rows.Max(r => r.Count));
            var grid = new W.TableGrid();
            for (int i = 0; i < columns; i++) grid.Append(new W.GridColumn { Width = (9000 / columns).ToString() });
            var table = new W.Table(props, grid);
            foreach (var row in t.Rows)
            {
                var tr = new W.TableRow();
                foreach (var cell in row)
                {
                    var tc = new W.TableCell();
                    if (cell.Shading.Background != WdColor.wdColorAutomatic) tc.Append(new W.TableCellProperties(Shading(cell.Shading.Background)));
                    var blocks = cell.end > cell.start ? Blocks(story, cell.start, cell.end).ToList() : new List<OpenXmlElement>();
                    if (blocks.Count == 0 || !(blocks[blocks.Count - 1] is W.Paragraph)) blocks.Add(new W.Paragraph());
                    foreach (var b in blocks) tc.Append(b);
                    tr.Append(tc);
                }
                if (row.Count == 0) tr.Append(new W.TableCell(new W.Paragraph()));
                table.Append(tr);
            }
            return table;
        }

        private string StyleId(string name)
        {
            usedStyles.Add(name);
            return doc.StyleIds.TryGetValue(name, out var id) ? id : new string(name.Where(char.IsLetterOrDigit).ToArray());
        }

        private W.Paragraph Paragraph(Story story, int s, int e)
        {
            int textEnd = e;
            if (textEnd > s && story.Text[textEnd - 1] == '\a') textEnd--;
            if (textEnd > s && story.Text[textEnd - 1] == '\r') textEnd--;
            var mark = story.FormatAt(textEnd < story.Length ? textEnd : Math.Max(0, story.Length - 1));
            var para = new W.Paragraph();
            var pPr = new W.ParagraphProperties();
            if (!string.Equals(mark.StyleName, "Normal", StringComparison.OrdinalIgnoreCase))
                pPr.Append(new W.ParagraphStyleId { Val = StyleId(mark.StyleName) });
            if (mark.ListType != WdListType.wdListNoNumbering)
            {
                int numId = mark.NumId;
                if (numId == 0) { needsNumbering = true; numId = mark.ListType == WdListType.wdListBullet ? BulletNumId : NumberNumId; }
                pPr.Append(new W.NumberingProperties(new W.NumberingLevelReference { Val = mark.ListLevel }, new W.NumberingId { Val = numId }));
            }
            if (mark.ParagraphBorder)
                pPr.Append(new W.ParagraphBorders(new W.TopBorder { Val = W.BorderValues.Single, Size = 4 }, new W.LeftBorder { Val = W.BorderValues.Single, Size = 4 },
                    new W.BottomBorder { Val = W.BorderValues.Single, Size = 4 }, new W.RightBorder { Val = W.BorderValues.Single, Size = 4 }));
            if (mark.Revision != null && mark.Revision.Type == WdRevisionType.wdRevisionInsert)
                pPr.Append(new W.ParagraphMarkRunProperties(new W.Inserted { Id = RevisionId(mark.Revision).ToString(), Author = mark.Revision.Author, Date = mark.Revision.Date }));
            if (pPr.HasChildren) para.Append(pPr);

            bool last = e >= story.Length;
            var events = Events(story, s, last ? int.MaxValue : e).ToList();
            int p = s;
            foreach (var ev in events.OrderBy(x => x.Pos).ThenBy(x => x.Order))
            {
                int at = Math.Min(Math.Max(ev.Pos, s), textEnd);
                Runs(story, p, at, para);
                p = Math.Max(p, at);
                foreach (var el in ev.Make()) para.Append(el);
            }
            Runs(story, p, textEnd, para);
            return para;
        }

        private int RevisionId(RevisionMark mark)
        {
            if (!revisionIds.TryGetValue(mark, out var id)) revisionIds[mark] = id = revisionIds.Count + 1;
            return id;
        }

        /// <summary>Bookmarks, comment spans and fields that start or end inside [s, e).</summary>
        private IEnumerable<Event> Events(Story story, int s, int e)
        {
            bool In(int pos) => pos >= s && pos < e;
            foreach (var b in doc.AllBookmarks.Where(b => b.anchor.story == story))
            {
                int id = doc.AllBookmarks.IndexOf(b) + 1;
                if (In(b.anchor.start)) yield return new Event { Pos = b.anchor.start, Order = 2, Make = () => new OpenXmlElement[] { new W.BookmarkStart { Id = id.ToString(), Name = b.Name } } };
                if (In(b.anchor.end)) yield return new Event { Pos = b.anchor.end, Order = b.anchor.end == b.anchor.start ? 3 : 1, Make = () => new OpenXmlElement[] { new W.BookmarkEnd { Id = id.ToString() } } };
            }
            var comments = doc.SortedComments();
            foreach (var c in comments.Where(c => c.scope.story == story))
            {
                string id = comments.IndexOf(c).ToString();
                if (In(c.scope.start)) yield return new Event { Pos = c.scope.start, Order = 2, Make = () => new OpenXmlElement[] { new W.CommentRangeStart { Id = id } } };
                if (In(c.scope.end)) yield return new Event
                {
                    Pos = c.scope.end, Order = c.scope.end == c.scope.start ? 3 : 1,
                    Make = () => new OpenXmlElement[] { new W.CommentRangeEnd { Id = id }, new W.Run(new W.CommentReference { Id = id }) }
                };
            }
            foreach (var f in doc.AllFields.Where(f => f.result.Story == story))
            {
                string code = " " + f.code.Text + " ";
                if (In(f.result.Start)) yield return new Event
                {
                    Pos = f.result.Start, Order = 2,
                    Make = () => new OpenXmlElement[]
                    {
                        new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.Begin }),
                        new W.Run(new W.FieldCode(code) { Space = SpaceProcessingModeValues.Preserve }),
                        new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.Separate })
                    }
                };
                if (In(f.result.End)) yield return new Event { Pos = f.result.End, Order = f.result.End == f.result.Start ? 3 : 1, Make = () => new OpenXmlElement[] { new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.End }) } };
            }
        }

        /// <summary>The characters [s, e) as runs, one per stretch of equal formatting, tracked changes wrapped.</summary>
        private void Runs(Story story, int s, int e, W.Paragraph para)
        {
            int p = s;
            while (p < e)
            {
                var f = story.Formats[p];
                int q = p;
                while (q < e && ReferenceEquals(story.Formats[q], f)) q++;
                var run = new W.Run();
                var rPr = RunProperties(f);
                if (rPr.HasChildren) run.Append(rPr);
                bool deleted = f.Revision != null && f.Revision.Type == WdRevisionType.wdRevisionDelete;
                var text = new System.Text.StringBuilder();
                void Flush()
                {
                    if (text.Length == 0) return;
                    run.Append(deleted ? (OpenXmlElement)new W.DeletedText(text.ToString()) { Space = SpaceProcessingModeValues.Preserve }
                        : new W.Text(text.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                    text.Clear();
                }
                for (int i = p; i < q; i++)
                {
                    char c = story.Text[i];
                    OpenXmlElement special = null;
                    switch (c)
                    {
                        case '\t': special = new W.TabChar(); break;
                        case '\v': special = new W.Break(); break;
                        case '\f': special = new W.Break { Type = W.BreakValues.Page }; break;
                        case '\x0E': special = new W.Break { Type = W.BreakValues.Column }; break;
                        case '\x1E': special = new W.NoBreakHyphen(); break;
                        case '\x1F': special = new W.SoftHyphen(); break;
                        case '\x02': special = NoteReference(story, i); break;
                        default:
                            if (c >= 32 || c == '\u0009') text.Append(c);
                            continue;
                    }
                    Flush();
                    if (special != null) run.Append(special);
                }
                Flush();
                if (f.Revision != null && f.Revision.Type == WdRevisionType.wdRevisionInsert)
                    para.Append(new W.InsertedRun(run) { Id = RevisionId(f.Revision).ToString(), Author = f.Revision.Author, Date = f.Revision.Date });
                else if (deleted)
                    para.Append(new W.DeletedRun(run) { Id = RevisionId(f.Revision).ToString(), Author = f.Revision.Author, Date = f.Revision.Date });
                else para.Append(run);
                p = q;
            }
        }

        private OpenXmlElement NoteReference(Story story, int position)
        {
            var note = doc.AllFootnotes.FirstOrDefault(n => n.reference.story == story && n.reference.start == position);
            if (note == null) return null;
            int id = notesByStory[note.story].IndexOf(note) + 1;
            return note.story == doc.EndnotesStory ? (OpenXmlElement)new W.EndnoteReference { Id = id } : new W.FootnoteReference { Id = id };
        }

        /// <summary>Run properties in the order the schema wants them.</summary>
        private static W.RunProperties RunProperties(CharFormat f)
        {
            var r = new W.RunProperties();
            if (f.FontName != CharFormat.Plain.FontName) r.Append(new W.RunFonts { Ascii = f.FontName, HighAnsi = f.FontName });
            if (f.Bold) r.Append(new W.Bold());
            if (f.Italic) r.Append(new W.Italic());
            if (f.AllCaps) r.Append(new W.Caps());
            if (f.SmallCaps) r.Append(new W.SmallCaps());
            if (f.StrikeThrough) r.Append(new W.Strike());
            if (f.NoProofing) r.Append(new W.NoProof());
            if (f.Hidden) r.Append(new W.Vanish());
            if ((int)f.ColorIndex > 0 && (int)f.ColorIndex < DocxReader.PaletteRgb.Length) r.Append(new W.Color { Val = DocxReader.PaletteRgb[(int)f.ColorIndex] });
            if (f.FontSize != CharFormat.Plain.FontSize) r.Append(new W.FontSize { Val = ((int)Math.Round(f.FontSize * 2)).ToString() });
            if (f.Highlight != WdColorIndex.wdNoHighlight && (int)f.Highlight > 0 && (int)f.Highlight < DocxReader.HighlightNames.Length)
                r.Append(new W.Highlight { Val = new EnumValue<W.HighlightColorValues>(new W.HighlightColorValues(DocxReader.HighlightNames[(int)f.Highlight])) });
            if (f.Underline != WdUnderline.wdUnderlineNone)
                r.Append(new W.Underline { Val = f.Underline == WdUnderline.wdUnderlineDouble ? W.UnderlineValues.Double : f.Underline == WdUnderline.wdUnderlineWords ? W.UnderlineValues.Words : f.Underline == WdUnderline.wdUnderlineDotted ? W.UnderlineValues.Dotted : f.Underline == WdUnderline.wdUnderlineThick ? W.UnderlineValues.Thick : W.UnderlineValues.Single });
            if (f.Superscript) r.Append(new W.VerticalTextAlignment { Val = W.VerticalPositionValues.Superscript });
            else if (f.Subscript) r.Append(new W.VerticalTextAlignment { Val = W.VerticalPositionValues.Subscript });
            return r;
        }

        // ---- other parts ----
        private void WriteComments(MainDocumentPart main)
        {
            var comments = doc.SortedComments();
            if (comments.Count == 0 && main.WordprocessingCommentsPart == null) return;
            var part = main.WordprocessingCommentsPart ?? main.AddNewPart<WordprocessingCommentsPart>();
            var root = new W.Comments();
            for (int i = 0; i < comments.Count; i++)
            {
                var c = comments[i];
                var el = new W.Comment { Id = i.ToString(), Author = c.Author, Initials = c.Initial };
                if (c.Date != DateTime.MinValue) el.Date = c.Date;
                var blocks = Blocks(c.text, 0, c.text.Length).ToList();
                if (blocks.Count == 0) blocks.Add(new W.Paragraph());
                foreach (var b in blocks) el.Append(b);
                root.Append(el);
            }
            part.Comments = root;
            part.Comments.Save();
        }

        private void WriteNotes(MainDocumentPart main)
        {
            if (doc.FootnotesStory != null)
            {
                var part = main.FootnotesPart ?? main.AddNewPart<FootnotesPart>();
                var root = new W.Footnotes(
                    new W.Footnote(new W.Paragraph(new W.Run(new W.SeparatorMark()))) { Type = W.FootnoteEndnoteValues.Separator, Id = -1 },
                    new W.Footnote(new W.Paragraph(new W.Run(new W.ContinuationSeparatorMark()))) { Type = W.FootnoteEndnoteValues.ContinuationSeparator, Id = 0 });
                var notes = notesByStory.TryGetValue(doc.FootnotesStory, out var l) ? l : new List<Footnote>();
                for (int i = 0; i < notes.Count; i++)
                {
                    var fn = new W.Footnote { Id = i + 1 };
                    foreach (var b in Blocks(doc.FootnotesStory, notes[i].text.start, notes[i].text.end)) fn.Append(b);
                    root.Append(fn);
                }
                part.Footnotes = root;
                part.Footnotes.Save();
            }
            if (doc.EndnotesStory != null)
            {
                var part = main.EndnotesPart ?? main.AddNewPart<EndnotesPart>();
                var root = new W.Endnotes(
                    new W.Endnote(new W.Paragraph(new W.Run(new W.SeparatorMark()))) { Type = W.FootnoteEndnoteValues.Separator, Id = -1 },
                    new W.Endnote(new W.Paragraph(new W.Run(new W.ContinuationSeparatorMark()))) { Type = W.FootnoteEndnoteValues.ContinuationSeparator, Id = 0 });
                var notes = notesByStory.TryGetValue(doc.EndnotesStory, out var l) ? l : new List<Footnote>();
                for (int i = 0; i < notes.Count; i++)
                {
                    var en = new W.Endnote { Id = i + 1 };
                    foreach (var b in Blocks(doc.EndnotesStory, notes[i].text.start, notes[i].text.end)) en.Append(b);
                    root.Append(en);
                }
                part.Endnotes = root;
                part.Endnotes.Save();
            }
        }

        private void WriteStyles(MainDocumentPart main)
        {
            var part = main.StyleDefinitionsPart ?? main.AddNewPart<StyleDefinitionsPart>();
            if (part.Styles == null) part.Styles = new W.Styles();
            var existing = new HashSet<string>(part.Styles.Elements<W.Style>().Select(s => s.StyleId?.Value ?? ""));
            if (!existing.Contains("Normal"))
                part.Styles.Append(new W.Style(new W.StyleName { Val = "Normal" }, new W.PrimaryStyle()) { Type = W.StyleValues.Paragraph, StyleId = "Normal", Default = true });
            foreach (var name in usedStyles.ToList())
            {
                string id = StyleId(name);
                if (existing.Contains(id) || id == "Normal") continue;
                var style = new W.Style(new W.StyleName { Val = name }, new W.BasedOn { Val = "Normal" }, new W.PrimaryStyle()) { Type = W.StyleValues.Paragraph, StyleId = id };
                var heading = System.Text.RegularExpressions.Regex.Match(name, @"^Heading (\d)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (heading.Success)
                {
                    style.Append(new W.StyleParagraphProperties(new W.OutlineLevel { Val = int.Parse(heading.Groups[1].Value) - 1 }));
                    style.Append(new W.StyleRunProperties(new W.Bold(), new W.FontSize { Val = (36 - 4 * int.Parse(heading.Groups[1].Value)).ToString() }));
                }
                part.Styles.Append(style);
                doc.StyleIds[name] = id;
            }
            part.Styles.Save();
        }

        private void WriteNumbering(MainDocumentPart main)
        {
            var part = main.NumberingDefinitionsPart ?? main.AddNewPart<NumberingDefinitionsPart>();
            if (part.Numbering == null) part.Numbering = new W.Numbering();
            if (part.Numbering.Elements<W.NumberingInstance>().Any(n => n.NumberID?.Value == BulletNumId)) return;
            W.AbstractNum Abstract(int id, bool bullet)
            {
                var a = new W.AbstractNum { AbstractNumberId = id };
                for (int level = 0; level < 9; level++)
                    a.Append(new W.Level(new W.StartNumberingValue { Val = 1 },
                        new W.NumberingFormat { Val = bullet ? W.NumberFormatValues.Bullet : W.NumberFormatValues.Decimal },
                        new W.LevelText { Val = bullet ? "\u2022" : "%" + (level + 1) + "." },
                        new W.PreviousParagraphProperties(new W.Indentation { Left = (720 * (level + 1)).ToString(), Hanging = "360" }))
                    { LevelIndex = level });
                return a;
            }
            // abstract numbering definitions go before the numbering instances
            part.Numbering.InsertAt(Abstract(BulletNumId, true), 0);
            part.Numbering.InsertAt(Abstract(NumberNumId, false), 1);
            part.Numbering.Append(new W.NumberingInstance(new W.AbstractNumId { Val = BulletNumId }) { NumberID = BulletNumId });
            part.Numbering.Append(new W.NumberingInstance(new W.AbstractNumId { Val = NumberNumId }) { NumberID = NumberNumId });
            part.Numbering.Save();
        }

        private void WriteSettings(MainDocumentPart main)
        {
            var part = main.DocumentSettingsPart;
            if (part == null)
            {
                if (!doc.TrackRevisions) return;
                part = main.AddNewPart<DocumentSettingsPart>();
                part.Settings = new W.Settings();
            }
            part.Settings.RemoveAllChildren<W.TrackRevisions>();
            if (doc.TrackRevisions) part.Settings.InsertAt(new W.TrackRevisions(), 0);
            part.Settings.Save();
        }

        private void WriteProperties()
        {
            var p = package.PackageProperties;
            string S(string name) => DocumentFile.Property(doc.builtIn, name)?.ToString();
            DateTime? D(string name) => DocumentFile.Property(doc.builtIn, name) is DateTime d ? d : (DateTime?)null;
            p.Title = S("Title"); p.Subject = S("Subject"); p.Creator = S("Author"); p.Keywords = S("Keywords");
            p.Description = S("Comments"); p.LastModifiedBy = S("Last author"); p.Revision = S("Revision number");
            p.Category = S("Category"); p.ContentStatus = S("Content status");
            p.Created = D("Creation date");
            p.Modified = DateTime.UtcNow;
            var ext = package.ExtendedFilePropertiesPart?.Properties;
            if (ext != null)
            {
                ext.Company = S("Company") != null ? new DocumentFormat.OpenXml.ExtendedProperties.Company(S("Company")) : null;
                ext.Manager = S("Manager") != null ? new DocumentFormat.OpenXml.ExtendedProperties.Manager(S("Manager")) : null;
                ext.Save();
            }
        }
    }
}
