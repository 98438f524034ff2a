/*
 * Returns two sparse string arrays whose few filled slots come from f.bl; every other slot is
 * null.
 */
using System;

namespace TorvoTor.PerfectIt.Core
{
    public class WordsForCase
    {
        public WordsForCase()
        {
        }

        /// <summary>
        /// Of the 11 slots, only 2, 4, 6 and 7 are set.
        /// </summary>
        public string[] arrWordsForCase()
        {
            string[] mArray = new String[11];
            mArray[2] = f.bl(-159489361);
            mArray[6] = f.bl(-159397436);
            mArray[7] = f.bl(-159489469);
            mArray[4] = f.bl(-159476202);
            return mArray;
        }

        /// <summary>
        /// Slots 0 to 2 stay null, and slot 4 uses the same f.bl argument as slot 4 of
        /// arrWordsForCase.
        /// </summary>
        public string[] arrNameCaps()
        {
            string[] mArray = new String[5];
            mArray[3] = f.bl(-159476122);
            mArray[4] = f.bl(-159476202);
            return mArray;
        }
    }
}
