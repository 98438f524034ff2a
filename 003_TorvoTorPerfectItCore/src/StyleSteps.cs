namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// What the style sheet asks of a formatted word (italic or superscript), as a result's fix code: the
    /// numbers of ItalicsPreferences and SuperscriptPreferences (consistency, the plain or subscript form, the
    /// formatted form, other).
    /// </summary>
    public enum StyleSteps
    {
        MakeRegular = 0,
        MakeBold = 1,
        MakeItalicized = 2,
        Other = 3
    }
}
