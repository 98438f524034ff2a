namespace TorvoTor.PerfectIt.Core.Wrappers
{
    /// <summary>
    /// Which list of a result's locations a fix is for: the main form, the reverse form, or their extra locations.
    /// </summary>
    public enum LocationTypes
    {
        Main = 1,
        Reverse = 2,
        ExtraMain = 3,
        ExtraReverse = 4
    }

    public static class LocationTypesExtensions
    {
        extension(LocationTypes locationType)
        {
            public bool IsMain => locationType == LocationTypes.Main || locationType == LocationTypes.ExtraMain;
        }
    }
}
