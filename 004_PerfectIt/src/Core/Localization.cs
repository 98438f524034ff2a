namespace TorvoTor.PerfectIt.Core.Localization
{
    // holder of the task pane's localised texts (imported with "using static"; no member is read yet)
    public static class Localization
    {
    }
}
