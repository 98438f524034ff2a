using System;
using System.IO;
using IxvoTro;
using Xunit;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;

// the add-in's jobs on a document, each from its own entry, on the Word stand-in
public class DocumentJobsTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "ixvotro-jobs-" + Guid.NewGuid().ToString("N"));
    private readonly Word.Application word = new Word.Application();

    public DocumentJobsTests()
    {
        Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
        foreach (Word.Document doc in word.Documents) doc.Close();
        Directory.Delete(folder, true);
    }

    private Word.Document OpenText(string name, params string[] paragraphs)
    {
        string path = Path.Combine(folder, name);
        File.WriteAllLines(path, paragraphs);
        return word.Documents.Open(path);
    }

    private static string Comments(Word.Document doc) =>
        Convert.ToString(((Office.DocumentProperties)doc.BuiltInDocumentProperties)["Comments"].Value);

    [Fact]
    public void PropertiesStampNamesEachProgramOnceAndIsSaved()
    {
        Word.Document doc = OpenText("stamp.txt", "A short document.");

        new ChangeDocumentProperties(doc, ChangeDocumentProperties.SelectProgram.AutoFix).AddComment();
        new ChangeDocumentProperties(doc, ChangeDocumentProperties.SelectProgram.Cleanup).AddComment();
        new ChangeDocumentProperties(doc, ChangeDocumentProperties.SelectProgram.AutoFix).AddComment();
        Assert.Equal("AFL/CU", Comments(doc));

        string saved = Path.Combine(folder, "stamp.docx");
        doc.SaveAs(saved);
        doc.Close();
        Assert.Equal("AFL/CU", Comments(word.Documents.Open(saved)));
    }
}
