using System;
using System.IO;

namespace IxvoTro.Helpers
{
	public static class FileHelper
	{
        /// <summary>
        /// The folder is created on the first call if it is missing, so callers can open or write
        /// the returned path directly.
        /// </summary>
        public static string FullFilePath(string fileName = "PiDatabase.txt")
        {
            // get the path where PerfectIt files are stored (which is under this)
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // get the subfolder used by PerfectIt
            string localFolder = Path.Combine(appData, AppConstants.PerfectItLocalFolderName);
            if (!Directory.Exists(localFolder))
                Directory.CreateDirectory(localFolder);

            // get full path to the requested file
            string fullFilePath = Path.Combine(localFolder, fileName);
            return fullFilePath;
        }
	}
}
