using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorvoTor.Logging;

namespace TorvoTor.Licensing.Core.Repositories
{
  // values kept as name=value lines in License.dat in the given folder (the add-in's own folder)
  public class FileLicenseStorageRepository : ILicenseStorageRepository
  {
    public const string FileName = "License.dat";

    private readonly ILoggerService logger;
    private readonly string filePath;

    public FileLicenseStorageRepository(ILoggerService logger, string folder)
    {
      this.logger = logger;
      filePath = Path.Combine(folder, FileName);
    }

    public string Read(string name)
    {
      string value;
      return ReadAll().TryGetValue(name, out value) ? value : null;
    }

    public void Write(string name, string value)
    {
      var values = ReadAll();
      values[name] = value;
      File.WriteAllLines(filePath, values.Select(v => v.Key + "=" + v.Value));
      logger.LogInfo("Licensing", "Wrote " + name + " to " + filePath);
    }

    private Dictionary<string, string> ReadAll()
    {
      var values = new Dictionary<string, string>();
      if (!File.Exists(filePath))
      {
        return values;
      }

      foreach (var line in File.ReadAllLines(filePath))
      {
        int split = line.IndexOf('=');
        if (split > 0)
        {
          values[line.Substring(0, split)] = line.Substring(split + 1);
        }
      }
      return values;
    }
  }
}
