internal sealed partial class StringTable
{
    // the balloon tips of the task pane: each value indexes Names (tip text), Values (tip title) and
    // LoadedFlags (tip already shown); later names reuse the slots of the tips they replaced
    public enum TableMode
    {
        BroadAssumption = 0,
        Tests = 1,
        StyleGuide = 2,
        Resources = 3,
        Options = 4,
        ApplyCorrection = 5,
        ApplyCorrectionC = 6,
        Error = 1,
        Warning = 3,
        PicturesError = 4,
        Action = 4, // the choice of forms shown again: the options tip, on the pane shown during a run
        StyleTip = 2,
        DontShowAgain = 6
    }
}
