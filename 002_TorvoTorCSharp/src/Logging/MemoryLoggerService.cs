using BitFactory.Logging;

namespace TorvoTor.Logging
{
  public class MemoryLoggerService : ILoggerService
  {
    private readonly MemoryLogger logger;

    public MemoryLoggerService()
    {
      logger = new MemoryLogger(5000);
    }

    public void LogCritical(object data)
      => logger.LogCritical(data);

    public void LogCritical(object category, object data)
      => logger.LogCritical(category, data);

    public void LogDebug(object data)
      => logger.LogDebug(data);

    public void LogDebug(object category, object data)
      => logger.LogDebug(category, data);

    public void LogError(object data)
      => logger.LogError(data);

    public void LogError(object category, object data)
      => logger.LogError(category, data);

    public void LogFatal(object data)
      => logger.LogFatal(data);

    public void LogFatal(object category, object data)
      => logger.LogFatal(category, data);

    public void LogInfo(object data)
      => logger.LogInfo(data);

    public void LogInfo(object category, object data)
      => logger.LogInfo(category, data);

    public void LogStatus(object data)
      => logger.LogStatus(data);

    public void LogStatus(object category, object data)
      => logger.LogStatus(category, data);

    public void LogWarning(object data)
      => logger.LogWarning(data);

    public void LogWarning(object category, object data)
      => logger.LogWarning(category, data);

    public bool TransferTo(ILoggerService loggerTo)
      => logger.TransferTo(loggerTo.AsLogger());

    public Logger AsLogger() => logger;
  }
}
