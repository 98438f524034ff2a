// Stand-in for NetSpell's NetSpell.SpellChecker.Spelling (NetSpell is not served): tests a word against the
// WordDictionary it is given, through WeCantSpell.Hunspell.
using System;
using NetSpell.SpellChecker.Dictionary;

namespace NetSpell.SpellChecker
{
    public class Spelling
    {
        public WordDictionary Dictionary { get; set; }

        public bool TestWord(string word)
        {
            if (Dictionary == null) throw new InvalidOperationException("Spelling has no Dictionary.");
            if (Dictionary.Words == null) Dictionary.Initialize();
            return Dictionary.Words.Check(word);
        }
    }
}
