using BitFactory.Logging;
using System.Net.Mail;

namespace TorvoTor.Logging
{
  public class EmailLoggerService : ILoggerService
  {
    private readonly EmailLogger logger;

    public EmailLoggerService(SmtpClient client, string @from, string to, string subject)
    {
      logger = new EmailLogger(client, from, to, subject);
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
      => false;

    public Logger AsLogger() => logger;
  }
}
