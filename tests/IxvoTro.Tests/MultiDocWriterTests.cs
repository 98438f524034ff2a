using System;
using System.IO;
using System.Linq;
using IxvoTro;
using IxvoTro.MultiDoc;
using IxvoTro.MultiDoc.Results;
using Newtonsoft.Json.Linq;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

// MultiDoc's writers over a folder of documents: one JSON file per document with what was gathered and found,
// and an error file for a document that fails
public class MultiDocWriterTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "ixvotro-multidocjson-" + Guid.NewGuid().ToString("N"));
    private readonly string output;
    private readonly Word.Application word = new Word.Application();
    private readonly MultiDocWriterCollection writers = new MultiDocWriterCollection().Add(new MultiDocJsonWriter());

    public MultiDocWriterTests()
    {
        Directory.CreateDirectory(folder);
        output = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName + Path.DirectorySeparatorChar;
    }

    public void Dispose()
    {
        foreach (Word.Document doc in word.Documents) doc.Close();
        Directory.Delete(folder, true);
    }

    [Fact]
    public void EachDocumentOfTheFolderGetsItsOwnJson()
    {
        File.WriteAllLines(Path.Combine(folder, "first.txt"), new[] { "Results of the survey", "The survey was run in May." });
        File.WriteAllLines(Path.Combine(folder, "second.txt"), new[] { "A single paragraph here." });

        foreach (string file in Directory.GetFiles(folder).OrderBy(f => f))
        {
            Word.Document doc = word.Documents.Open(file);
            var gather = new GatherInfo(new MemoryLoggerService(), doc);
            gather.getDocumentStrings();

            writers.Clear()
                .AddGatherResults(gather)
                .AddClientTestResult(TestTypes.Italics, new DefinitionTestResult { MainTextFound = "survey", MainLocationsCount = 2 })
                .AddFixResult(TestTypes.Italics, 1, LocationTypes.Reverse, new DefinitionFixResultItem { Original = "survey", Fixed = "Survey" })
                .Save(Path.GetFileNameWithoutExtension(file), "Microsoft", "PerfectIt", output);
            doc.Close();
        }

        JObject first = JObject.Parse(File.ReadAllText(output + "first_Microsoft_PerfectIt.json"));
        Assert.Equal("first", (string)first["document"]);
        Assert.Contains("The survey was run in May.", (string)first["gatherData"]["text"]);
        Assert.Equal("Results", (string)first["gatherData"]["paragraphInfo"][1]["firstWord"]);
        Assert.Equal("survey", (string)first["clientTestResults"]["italics"][0]["mainTextFound"]);
        Assert.Empty(first["fixResults"]["italics"][0]["reverseLocations"]);
        Assert.Equal("Survey", (string)first["fixResults"]["italics"][1]["reverseLocations"][0]["fixed"]);

        JObject second = JObject.Parse(File.ReadAllText(output + "second_Microsoft_PerfectIt.json"));
        Assert.DoesNotContain("survey", (string)second["gatherData"]["text"]);
        Assert.Single(second["clientTestResults"]["italics"]);
    }

    [Fact]
    public void DocumentThatFailsToOpenLeavesAnErrorFile()
    {
        string broken = Path.Combine(folder, "broken.docx");
        File.WriteAllText(broken, "not a Word file");

        Exception error = Record.Exception(() => word.Documents.Open(broken));
        Assert.NotNull(error);

        writers.Clear().AddError("Could not open " + broken).SaveError("broken", "Microsoft", "PerfectIt", output);

        Assert.Equal(new[] { "Could not open " + broken }, File.ReadAllLines(output + "broken_Microsoft_PerfectIt.error.txt"));
        Assert.False(File.Exists(output + "broken_Microsoft_PerfectIt.json"));
    }
}
