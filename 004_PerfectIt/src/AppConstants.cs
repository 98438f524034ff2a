namespace IxvoTro
{
    // names of the folder and the files PerfectIt keeps under the local application data
    public static class AppConstants
    {
        // ends with a separator: the MultiDoc writers put their file names right after FileHelper.FullFilePath(string.Empty)
        public static readonly string PerfectItLocalFolderName = "Example Software Labs" + System.IO.Path.DirectorySeparatorChar;
        public const string PerfectItPiDatabaseFileName = "PiDatabase.txt";
        public const string PerfectItReferenceListFileName = "MultiDocSettings.json";
    }
}
