using System.IO;
using System.Text;

namespace TorvoTor.PerfectIt.Core.Preferences
{
    /// <summary>
    /// Preferences kept in a text file (made, with its folder, on the first write).
    /// </summary>
    public class FilePreferencesRepository : IPreferencesRepository
    {
        private readonly string filePath;

        public FilePreferencesRepository(string filePath)
        {
            this.filePath = filePath;
        }

        public bool Exists
        {
            get { return File.Exists(filePath); }
        }

        public TextReader GetNewReader()
        {
            return new StreamReader(filePath, Encoding.UTF8);
        }

        public TextWriter GetNewWriter()
        {
            string folder = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            return new StreamWriter(filePath, false, new UTF8Encoding(false));
        }
    }
}
