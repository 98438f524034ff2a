using System.IO;
using IxvoTro.Helpers;
using TorvoTor.Logging;

namespace IxvoTro
{
    public static class LoggerRedirect
    {
        // file that receives the in-memory log when an error is reported
        public const string LogFileName = "PerfectItLog.txt";

        /// <summary>
        /// Moves what the logger holds in memory to the log file and returns the file's path.
        /// </summary>
        public static string RedirectLogger(ILoggerService logger)
        {
            string path = FileHelper.FullFilePath(LogFileName);
            if (!File.Exists(path))
                File.WriteAllText(path, string.Empty);
            if (logger != null)
                logger.TransferTo(new FileLoggerService(path));
            return path;
        }
    }
}
