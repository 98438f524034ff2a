// Stand-in for BitFactory.Logging's MemoryLogger: keeps the last N entries and hands them to another logger.
using System.Collections.Generic;

namespace BitFactory.Logging
{
  public class MemoryLogger : Logger
  {
    private readonly Queue<LogEntry> entries = new Queue<LogEntry>();
    private readonly int capacity;

    public MemoryLogger(int capacity)
    {
      this.capacity = capacity;
    }

    protected override bool WriteEntry(LogEntry entry)
    {
      entries.Enqueue(entry);
      while (entries.Count > capacity)
        entries.Dequeue();
      return true;
    }

    public bool TransferTo(Logger logger)
    {
      if (logger == null)
        return false;
      lock (this)
      {
        var ok = true;
        foreach (var entry in entries)
          ok &= logger.Log(entry);
        entries.Clear();
        return ok;
      }
    }
  }
}
