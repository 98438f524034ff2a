// Stand-in for BitFactory.Logging's FileLogger: appends each entry to its file as one line.
using System.IO;

namespace BitFactory.Logging
{
  public class FileLogger : Logger
  {
    public FileLogger(string fileName)
    {
      FileName = fileName;
    }

    public string FileName { get; }

    protected override bool WriteEntry(LogEntry entry)
    {
      File.AppendAllText(FileName, entry + System.Environment.NewLine);
      return true;
    }
  }
}
