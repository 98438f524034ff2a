using System;
using System.Linq;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;
using Xunit.Abstractions;

namespace TorvoTor.PerfectIt.Core.Tests
{
  public class Scratch
  {
    readonly ITestOutputHelper o;
    public Scratch(ITestOutputHelper o) { this.o = o; }

    void Dump(Test t)
    {
      o.WriteLine("Test " + t.TestNumber + " pattern=" + t.RegexPattern + " hit=" + t.HitError + " err=" + t.ErrorLog);
      o.WriteLine("dims " + t.arrResultsString.GetLength(0) + "x" + (t.arrResultsString.Rank > 1 ? t.arrResultsString.GetLength(1) : 0) + " / " + t.arrResultsCount.GetLength(0) + "x" + t.arrResultsCount.GetLength(1));
      for (int i = 0; i < t.arrResultsCount.GetLength(0) && i < 20; i++)
      {
        string s = "";
        for (int j = 0; j < t.arrResultsCount.GetLength(1); j++) s += t.arrResultsCount[i, j] + ",";
        s += " | ";
        if (i < t.arrResultsString.GetLength(0)) for (int j = 0; j < t.arrResultsString.GetLength(1); j++) s += t.arrResultsString[i, j] + ";";
        o.WriteLine(s);
      }
      try
      {
        foreach (var r in t.TransformToTextResultCollection())
          o.WriteLine("R: " + ((TextResult)r).ResultSummary + " main=" + r.MainTextFound + " rev=" + r.ReverseTextFound + " " + r.MainLocationsCount + "/" + r.ReverseLocationsCount);
      }
      catch (Exception ex) { o.WriteLine("Transform threw " + ex); }
      try { o.WriteLine("Present: " + t.PresentResults(TestRunTypes.SingleFile, t, false)); } catch (Exception ex) { o.WriteLine("Present threw " + ex); }
    }

    static Test Make(TestTypes type, string text)
    {
      var t = new Test(new MemoryLoggerService(), type, TestRunTypes.SingleFile, text);
      t.oStyle = new StyleResults();
      return t;
    }

    [Fact]
    public void T9()
    {
      var t = Make(TestTypes.IntlSpelling, "The colour of the sky. The color of the sea. We organise and organize things. Organise it.\r");
      t.StartTest(); Dump(t);
      var t3 = Make(TestTypes.IntlSpelling, "The colour of the sky. The color of the sea. Colour it.\r");
      t3.oStyle.BespokeExists = true; t3.oStyle.Settings = new string[1, 3]; t3.oStyle.FindReplace = new[,] { { "colour", "color", "" } };
      t3.StartTest(); Dump(t3);
      var t2 = Make(TestTypes.IntlSpelling, "Nothing to see here.\r");
      t2.StartTest(); Dump(t2);
    }

    [Fact]
    public void T20()
    {
      var t = Make(TestTypes.Italics, "We saw it in <i>vice versa</i> and vice versa and ad hoc.\r");
      t.StartTest(); Dump(t);
      var t2 = Make(TestTypes.Superscript, "The 1st and 1<sup>st</sup> here.\r");
      t2.StartTest(); Dump(t2);
    }
  
    // paragraphs: index 0 unused, last a blank sentinel
    static void Host(Test t, int[] types, string[] paras, int[] punct)
    {
      int n = paras.Length;
      t.arrExpectedParagraphs = types;
      t.arrParagraphStrings = paras;
      t.arrStrFirstWordsSplit = paras.Select(p => string.IsNullOrEmpty(p) ? string.Empty : p.Split(' ')[0]).ToArray();
      t.arrStrUcaseFirstWordsSplit = t.arrStrFirstWordsSplit.Select(w => w.ToUpper()).ToArray();
      t.arrLngParaStop = new int[n];
      t.arrLngParaTableCell = new int[n];
      t.arrBlnBoldBullet = new bool[n];
      t.arrParaPunctuationCode = punct;
      t.arrLngTypeOfCharacter = new int[n];
      t.arrIntRangeCountWords = paras.Select(p => string.IsNullOrEmpty(p) ? 0 : p.Split(' ').Length).ToArray();
      t.arrBlnNumeric = new bool[n];
      t.arrColumnNumber = new int[n];
      t.arrRowNumber = new int[n];
      t.arrPlaceInTable = new int[n];
      t.arrStringFontName = new string[n];
      t.arrHeaderNumbers = new int[n];
      t.arrTableNoAndHeading = new int[n, 2];
      t.arrOutsideBorder = new bool[n];
      t.arrLngInABorder = new int[n];
      t.arrBorderColour = new bool[n];
      t.arrLngRangeEnd = new int[n];
      t.arrTrackGraphics = new int[n];
    }

    [Theory]
    [InlineData(44)] [InlineData(45)] [InlineData(46)] [InlineData(47)]
    public void Lists(int num)
    {
      int g = (num == 44 || num == 46) ? 6 : 7;
      var paras = new[] { "", "Introduction", "The first item ends with a full stop.", "the second item has none", "The third item ends with a full stop.", "Closing paragraph.", "" };
      string text = string.Join("\r", paras.Skip(1)) ;
      var t = Make((TestTypes)num, text);
      Host(t, new[] { 0, 10, g, g, g, 10, 17 }, paras, new[] { 0, 2, 2, 11, 2, 2, 0 });
      t.StartTest(); Dump(t);
    }

    [Fact]
    public void Abbrevs()
    {
      var paras = new[] { "", "The British Broadcasting Corporation (BBC) is large.", "The BBC and the NHS are old.", "The NHS was founded long ago and the BBC too.", "" };
      string text = string.Join("\r", paras.Skip(1));
      foreach (var num in new[] { 21, 29, 58 })
      {
        var t = Make((TestTypes)num, text);
        Host(t, new[] { 0, 10, 10, 10, 17 }, paras, new int[5]);
        t.StartTest(); Dump(t);
      }
    }

    [Fact]
    public void Comments()
    {
      var paras = new[] { "", "Intro text.", "TK check this figure later.", "[Author: please confirm] the value.", "" };
      string text = string.Join("\r", paras.Skip(1));
      var t = Make(TestTypes.EditorialComments, text);
      Host(t, new[] { 0, 10, 10, 10, 17 }, paras, new int[5]);
      t.StartTest(); Dump(t);
    }

    [Theory]
    [InlineData(48)] [InlineData(50)] [InlineData(51)] [InlineData(52)]
    public void Tables(int num)
    {
      var paras = new[] { "", "Table 1: Results", "Name", "Value", "Apples.", "12", "Pears", "14", "Figure 2 shows it.", "Table 3: Costs", "Item", "Cost", "" };
      string text = string.Join("\r", paras.Skip(1));
      var t = Make((TestTypes)num, text);
      Host(t, new[] { 0, 9, 32, 32, 32, 41, 32, 41, 10, 9, 32, 32, 17 }, paras, new[] { 0, 11, 11, 11, 2, 11, 11, 11, 2, 11, 11, 11, 0 });
      t.arrColumnNumber = new[] { 0, 0, 1, 2, 1, 2, 1, 2, 0, 0, 1, 2, 0 };
      t.arrRowNumber = new[] { 0, 0, 1, 1, 2, 2, 3, 3, 0, 0, 1, 1, 0 };
      t.arrPlaceInTable = new[] { 0, 0, 1, 1, 1, 1, 1, 1, 0, 0, 2, 2, 0 };
      t.arrBlnNumeric = new[] { false, false, false, false, false, true, false, true, false, false, false, false, false };
      t.intNumberOfTablesInDoc = 2;
      t.StartTest(); Dump(t);
    }
  
    [Theory]
    [InlineData(48)] [InlineData(50)] [InlineData(51)] [InlineData(52)]
    public void Tables2(int num)
    {
      var paras = new[] { "", "The results of the long study are shown in the table below for each of the fruits we grew.", "Table 1: Results", "Fruit", "Note", "Apples", "They were ripe and sweet.", "Pears", "They were hard and green.", "Plums", "They were soft", "Figs", "They were small and dark.", "Table 3: Costs", "Item", "Cost", "" };
      string text = string.Join("\r", paras.Skip(1));
      var t = Make((TestTypes)num, text);
      int n = paras.Length;
      var types = new int[n]; for (int i = 0; i < n; i++) types[i] = 32; types[0] = 0; types[1] = 10; types[2] = 9; types[13] = 9; types[n - 1] = 17;
      var punct = paras.Select(p => p.EndsWith(".") ? 2 : 11).ToArray();
      Host(t, types, paras, punct);
      t.arrColumnNumber = new[] { 0, 0, 0, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 0, 1, 2, 0 };
      t.arrRowNumber = new[] { 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 0, 1, 1, 0 };
      t.arrPlaceInTable = new[] { 0, 0, 0, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 0, 1, 2, 0 };
      t.intNumberOfTablesInDoc = 2;
      t.StartTest(); Dump(t);
    }
  
    [Fact]
    public void Hyph()
    {
      var a = Make(TestTypes.HyphenationWords, "We sent an e-mail today. The email arrived. Another email came.\r");
      a.StartTest(); Dump(a);
      o.WriteLine("matches " + (a.arrHyphenMatches == null ? "null" : a.arrHyphenMatches.GetLength(0) + "x" + a.arrHyphenMatches.GetLength(1)));
      var b = new Test(new MemoryLoggerService(), TestTypes.HyphenationWords, TestRunTypes.MultipleFile, "Nothing of that kind here at all.\r");
      b.oStyle = new StyleResults();
      b.arrHyphenMatches = a.arrHyphenMatches;
      b.StartTest(); Dump(b);
      var c = new Test(new MemoryLoggerService(), TestTypes.HyphenationWords, TestRunTypes.SingleFile, "Nothing of that kind here at all.\r");
      c.oStyle = new StyleResults();
      c.arrHyphenMatches = a.arrHyphenMatches;
      c.StartTest(); Dump(c);
    }
    [Fact]
    public void A21()
    {
      var paras = new[] { "", "The British Broadcasting Corporation (BBC) is large.", "The B.B.C. and the BBC are old.", "The BBC was founded long ago.", "" };
      string text = string.Join("\r", paras.Skip(1));
      var t = Make(TestTypes.AbbrevInTwoForms, text);
      Host(t, new[] { 0, 10, 10, 10, 17 }, paras, new int[5]);
      t.StartTest(); Dump(t);
    }
  
    [Fact]
    public void All()
    {
      var paras = new[] { "", "Introduction to the Study", "The British Broadcasting Corporation (BBC) is a large organisation, and the B.B.C. is old; the NHS is older.", "We sent an e-mail today and the email arrived (late.", "The colour and the color were vice versa, red, white and blue.", "• The first item ends with a full stop.", "• the second item has none", "The World Health Organization (WHO) said \"it is fine\". It's a long sentence that goes on and on and on and on and on and on and on and on and on and on and on and on and on and on and on and on and on and on and on and on and on.", "Results In Tables", "" };
      string text = string.Join("\r", paras.Skip(1));
      for (int num = 1; num <= 60; num++)
      {
        var t = Make((TestTypes)num, text);
        Host(t, new[] { 0, 10, 10, 10, 10, 6, 6, 10, 10, 17 }, paras, new[] { 0, 11, 2, 2, 2, 2, 11, 2, 11, 0 });
        try { t.StartTest(); } catch (Exception ex) { o.WriteLine(num + " StartTest threw " + ex.GetType().Name + ": " + ex.Message); continue; }
        string err = t.ErrorLog.Length > 0 ? t.ErrorLog.Substring(0, Math.Min(300, t.ErrorLog.Length)).Replace("\r\n", " ") : "";
        int n = -1; string sum = "";
        try { var rs = t.TransformToTextResultCollection(); n = rs.Count; sum = string.Join(" || ", rs.Select(r => ((TextResult)r).ResultSummary)); } catch (Exception ex) { sum = "TRANSFORM THREW " + ex.GetType().Name + " " + ex.StackTrace.Split('\n')[0]; }
        string pres = ""; try { t.PresentResults(TestRunTypes.SingleFile, t, false); } catch (Exception ex) { pres = " PRESENT THREW " + ex.GetType().Name; }
        o.WriteLine(num + " hit=" + t.HitError + " pat=" + (t.RegexPattern ?? "").Length + " n=" + n + pres + " | " + sum.Substring(0, Math.Min(200, sum.Length)) + " | ERR " + err);
      }
    }
  
    [Fact]
    public void RoundTrip()
    {
      for (int i = 0; i <= 60; i++) { FunctionChooser fc = i; int back = fc; if (back != i) o.WriteLine("RT " + i + " -> " + back); }
    }
  
    [Fact]
    public void OldNew()
    {
      foreach (var pair in new[] { Tuple.Create(18, "It's a day and it's fine. It is.\r", "It's"), Tuple.Create(16, "We saw teh cat and the dog.\r", "teh"), Tuple.Create(6, "The colour and the organisation are here.\r", "colour") })
      {
        var t = Make((TestTypes)pair.Item1, pair.Item2);
        t.StartTest(); Dump(t);
        if (t.arrResultsCount.Length == 0) continue;
        var fix = new Fix(new MemoryLoggerService()) { FunctionChooser = pair.Item1, arrCountResults = t.arrResultsCount, arrStringResults = t.arrResultsString, oStyle = t.oStyle };
        fix.arrTextFromRanges = new string[t.arrResultsCount.GetLength(0), 1];
        fix.arrTextFromRanges[0, 0] = pair.Item3;
        var arr = fix.BuildFixArray(0);
        o.WriteLine("old path: " + arr[0, 0] + " err=" + fix.blnHitError);
        var r = t.TransformToTextResultCollection()[0];
        r.MainLocations.Add(new Location { OriginalText = pair.Item3 });
        var fix2 = new Fix(new MemoryLoggerService());
        fix2.BuildFixText(r);
        o.WriteLine("new path: " + r.MainLocations[0].FixText);
      }
    }
  }
}
