/*
 * Supplies fixed lists of personal titles and quote symbols, each built as a new array on every
 * read, plus numbered quote kinds.
 */
namespace TorvoTor.PerfectIt.Core
{
    public class SpellingPrefs
    {
        public SpellingPrefs()
        {
        }

        public static string[] PersonalTitles {
            get { return new string[] { "Miss","Mr","Mrs","Dr","Ms" };  } 
        }

        public static string[] arrQuoteSymbols
        {
            // Mixes char-based and string literals; every entry is a one-character string.
            get { return new string[] { '\"'.ToString(), "'","\"","'", '\u201c'.ToString(), '\u2019'.ToString() };  }
        }

        public enum QuotesToIgnore : int { None=0, DoubleAscii=1, SingleAscii=2, Guillemet=3, SmartDouble=4, SmartSingle=5 };
        
         

    }
}
