using BitFactory.Logging;

namespace TorvoTor.Logging
{
  public interface ILoggerService
  {
    void LogCritical(object data);
    void LogCritical(object category, object data);
    void LogDebug(object data);
    void LogDebug(object category, object data);
    void LogError(object data);
    void LogError(object category, object data);
    void LogFatal(object data);
    void LogFatal(object category, object data);
    void LogInfo(object data);
    void LogInfo(object category, object data);
    void LogStatus(object data);
    void LogStatus(object category, object data);
    void LogWarning(object data);
    void LogWarning(object category, object data);
    bool TransferTo(ILoggerService logger);
    Logger AsLogger();
  }
}
