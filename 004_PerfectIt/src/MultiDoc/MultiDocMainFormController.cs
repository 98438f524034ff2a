/*
 * Loads and saves the multi-document settings model in the application's local data folder.
 * Loading prefers a JSON reference-list file and passes its whole text to the model. When that
 * file is absent, it falls back to a plain text file with one folder path per line and fills the
 * model's folder list from it. Saving always writes the JSON file, so after one save, later loads
 * take the JSON path.
 */
using System;
using System.IO;
using IxvoTro.Helpers;
using Newtonsoft.Json;

namespace IxvoTro.MultiDoc
{
    public class MultiDocController
    {
        private readonly MultiDocSettingsModel _model;

        public MultiDocController(MultiDocSettingsModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            _model = model;
        }

        public void LoadSettings()
        {
            // FullFilePath creates the local folder if it is missing, so building the path never
            // fails on an absent directory.
            var jsonReferencesFile = FileHelper.FullFilePath(AppConstants.PerfectItReferenceListFileName);
            if (File.Exists(jsonReferencesFile))
            {
                using (StreamReader readFile = new StreamReader(jsonReferencesFile))
                {
                    var result = readFile.ReadToEnd();
                    _model.FromJson(result);
                }
            }
            else
            {
                LoadFolderListFromStoredValues();
            }
        }

        private void LoadFolderListFromStoredValues()
        {
            var textReferencesFile = FileHelper.FullFilePath(AppConstants.PerfectItPiDatabaseFileName);
            if (File.Exists(textReferencesFile))
            {
                // The list is cleared only when the text file exists. If neither file is present,
                // the model keeps whatever it already held.
                _model.FolderList.Clear();
                using (StreamReader readFile = new StreamReader(textReferencesFile))
                {
                    while (!readFile.EndOfStream)
                    {
                        var folder = readFile.ReadLine();
                        if (!string.IsNullOrEmpty(folder)) // Ignore any empty lines e.g. you may get an empty line at the end of the file or any blank lines which accidentally got in there.
                        {
                            _model.FolderList.Add(folder);
                        }                        
                    }
                }
            }
        }

        public void SaveSettings()
        {
            var settings = new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() };
            // Produces indented JSON with camel-cased property names. LoadSettings later reads
            // this file back whole and passes it to the model's FromJson.
            var serializedJson = JsonConvert.SerializeObject(_model, Formatting.Indented, settings);
            var jsonReferencesFile = FileHelper.FullFilePath(AppConstants.PerfectItReferenceListFileName);
            // A StreamWriter opened on a path creates the file or overwrites an existing one,
            // writing UTF-8 without a byte-order mark.
            using (StreamWriter writer = new StreamWriter(jsonReferencesFile))
            {
                writer.WriteLine(serializedJson);
                writer.Close();
            }
        }
    }
}
