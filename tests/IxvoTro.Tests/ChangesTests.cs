using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxvoTro;
using TorvoTor.Logging;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

// closes the add-in's message boxes as they open, keeping what they said
internal sealed class MessageCatcher : IDisposable
{
    private readonly Timer timer = new Timer { Interval = 50 };
    public readonly List<string> Messages = new List<string>();

    public MessageCatcher()
    {
        timer.Tick += (s, e) =>
        {
            foreach (Msgbox box in Application.OpenForms.OfType<Msgbox>().Where(f => f.Visible).ToList())
            {
                Messages.Add(box.Controls.Find("label1", true)[0].Text);
                box.Close();
            }
        };
        timer.Start();
    }

    public void Dispose() => timer.Dispose();
}

// the tracked-change check and highlight (Changes) on a document with and without tracked changes
public class ChangesTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "ixvotro-changes-" + Guid.NewGuid().ToString("N"));
    private readonly Word.Application word = new Word.Application();

    public ChangesTests()
    {
        Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
        foreach (Word.Document doc in word.Documents) doc.Close();
        Directory.Delete(folder, true);
    }

    private Word.Document Document(bool withTrackedChange)
    {
        string path = Path.Combine(folder, "changes.txt");
        File.WriteAllLines(path, new[] { "The first paragraph.", "The second paragraph." });
        Word.Document doc = word.Documents.Open(path);
        if (withTrackedChange)
        {
            doc.TrackRevisions = true;
            doc.Range(4, 9).Text = "opening";
            doc.TrackRevisions = false;
        }
        return doc;
    }

    [Theory]
    [InlineData(true, "Your document may be improved by tracking changes.")]
    [InlineData(false, "Your document is well formatted already")]
    public void CheckFindsTrackedInsertionsAndMarksThem(bool withTrackedChange, string message)
    {
        Word.Document doc = Document(withTrackedChange);
        var changes = new Changes(new MemoryLoggerService()) { WordApp = word, docTesting = doc };

        using (var catcher = new MessageCatcher())
        {
            changes.Revisions(WildcardFR.CleanupChoice.OnlyCheckChanges);
            Assert.Equal(new[] { message }, catcher.Messages);
        }

        // the inserted word is marked at both ends; the deleted one is not
        Assert.Equal(withTrackedChange ? 2 : 0, doc.Bookmarks.Count);
        if (withTrackedChange)
        {
            var ends = doc.Bookmarks.Cast<Word.Bookmark>().Select(b => b.Range.Start).OrderBy(p => p).ToArray();
            Assert.Equal("opening", doc.Range(ends[0], ends[1]).Text);
        }
    }

    [Fact]
    public void HighlightMarksEveryTrackedChangeYellow()
    {
        Word.Document doc = Document(true);
        var changes = new Changes(new MemoryLoggerService()) { WordApp = word, docTesting = doc };

        using (var catcher = new MessageCatcher())
        {
            changes.Revisions(WildcardFR.CleanupChoice.HighlightChanges);
            Assert.Equal(new[] { "Changes highlighted" }, catcher.Messages);
        }

        Assert.Equal(2, changes.iLocations);
        foreach (Word.Revision r in doc.Revisions)
            Assert.Equal(Word.WdColorIndex.wdYellow, r.Range.HighlightColorIndex);
        Assert.NotEqual(Word.WdColorIndex.wdYellow, doc.Range(0, 3).HighlightColorIndex);
    }
}
