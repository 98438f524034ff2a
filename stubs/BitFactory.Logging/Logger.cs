// Stand-in for BitFactory.Logging's Logger (the BitFactory logging library is not served): the base of the
// loggers that TorvoTor.Logging wraps, with the Log* calls it makes. Each call becomes one LogEntry that
// the concrete logger writes.
using System;

namespace BitFactory.Logging
{
  public enum LogSeverity
  {
    Debug,
    Info,
    Status,
    Warning,
    Error,
    Critical,
    Fatal
  }

  public class LogEntry
  {
    public LogEntry(LogSeverity severity, object category, object data)
    {
      Date = DateTime.Now;
      Severity = severity;
      Category = category;
      Data = data;
    }

    public DateTime Date { get; }
    public LogSeverity Severity { get; }
    public object Category { get; }
    public object Data { get; }

    public override string ToString()
      => $"[{Date:yyyy-MM-dd HH:mm:ss}] {Severity}: {(Category == null ? "" : "[" + Category + "] ")}{Data}";
  }

  public abstract class Logger
  {
    public void LogCritical(object data) => Log(new LogEntry(LogSeverity.Critical, null, data));
    public void LogCritical(object category, object data) => Log(new LogEntry(LogSeverity.Critical, category, data));
    public void LogDebug(object data) => Log(new LogEntry(LogSeverity.Debug, null, data));
    public void LogDebug(object category, object data) => Log(new LogEntry(LogSeverity.Debug, category, data));
    public void LogError(object data) => Log(new LogEntry(LogSeverity.Error, null, data));
    public void LogError(object category, object data) => Log(new LogEntry(LogSeverity.Error, category, data));
    public void LogFatal(object data) => Log(new LogEntry(LogSeverity.Fatal, null, data));
    public void LogFatal(object category, object data) => Log(new LogEntry(LogSeverity.Fatal, category, data));
    public void LogInfo(object data) => Log(new LogEntry(LogSeverity.Info, null, data));
    public void LogInfo(object category, object data) => Log(new LogEntry(LogSeverity.Info, category, data));
    public void LogStatus(object data) => Log(new LogEntry(LogSeverity.Status, null, data));
    public void LogStatus(object category, object data) => Log(new LogEntry(LogSeverity.Status, category, data));
    public void LogWarning(object data) => Log(new LogEntry(LogSeverity.Warning, null, data));
    public void LogWarning(object category, object data) => Log(new LogEntry(LogSeverity.Warning, category, data));

    public bool Log(LogEntry entry)
    {
      lock (this)
      {
        return WriteEntry(entry);
      }
    }

    protected abstract bool WriteEntry(LogEntry entry);
  }
}
