/*
 * Abstracts where preferences are stored: callers check Exists, then ask for a fresh reader to
 * load or a fresh writer to save.
 */
using System.IO;

namespace TorvoTor.PerfectIt.Core.Preferences
{
    public interface IPreferencesRepository
    {
        TextReader GetNewReader();

        TextWriter GetNewWriter();

        bool Exists { get; }
    }
}
