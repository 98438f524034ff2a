namespace IxvoTro
{
    // names of the folder and the files PerfectIt keeps under the local application data
    public static class AppConstants
    {
        public const string PerfectItLocalFolderName = "Example Software Labs";
        public const string PerfectItPiDatabaseFileName = "PiDatabase.txt";
        public const string PerfectItReferenceListFileName = "MultiDocSettings.json";
    }
}
