// Stand-in for NetSpell's NetSpell.SpellChecker.Dictionary.WordDictionary (NetSpell is not served).
// The code names a NetSpell dictionary file (en-US.dic, en-GB.dic, PerfectIt.dic ...); this maps its name to
// one of Debian's hunspell dictionaries (hunspell-en-us / hunspell-en-gb) and loads it with WeCantSpell.Hunspell.
// The folder holding en_US.dic/.aff and en_GB.dic/.aff is named by the environment variable
// HUNSPELL_DICTIONARY_FOLDER (default /usr/share/hunspell).
using System;
using System.IO;
using WeCantSpell.Hunspell;

namespace NetSpell.SpellChecker.Dictionary
{
    public class WordDictionary
    {
        public const string FolderVariable = "HUNSPELL_DICTIONARY_FOLDER";
        public const string DefaultFolder = "/usr/share/hunspell";

        public string DictionaryFile { get; set; }

        internal WordList Words { get; private set; }

        public void Initialize()
        {
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(folder)) folder = DefaultFolder;

            string baseName = Path.Combine(folder, HunspellName(DictionaryFile));
            Words = WordList.CreateFromFiles(baseName + ".dic", baseName + ".aff");
        }

        // British and Australian NetSpell files become en_GB; every other name (en-US.dic, PerfectIt.dic) en_US.
        internal static string HunspellName(string dictionaryFile)
        {
            string name = Path.GetFileNameWithoutExtension((dictionaryFile ?? string.Empty).Replace('\\', '/')).ToUpperInvariant();
            return name.Contains("GB") || name.Contains("AU") ? "en_GB" : "en_US";
        }
    }
}
