/*
 * Returns a 26-entry string array whose entries are all produced by f.bl from fixed integers, and
 * declares a nested enum of 25 named options.
 */
using System;

namespace TorvoTor.PerfectIt.Core
{
    public class WildcardOptions
    {
        public WildcardOptions()
        {
        }

        /// <summary>
        /// Builds a new array on every call and fills each slot from 0 to 25, so a caller may
        /// change the result without affecting later calls.
        /// </summary>
        public string[] SpecialMenu()
        {
            string[] mArray = new String[26];
            mArray[0] = f.bl(-159562241);
            mArray[1] = f.bl(-159562367);
            mArray[2] = f.bl(-159562330);
            mArray[3] = f.bl(-159562425);
            mArray[4] = f.bl(-159562386);
            mArray[5] = f.bl(-159562441);
            mArray[6] = f.bl(-159562043);
            mArray[7] = f.bl(-159562006);
            mArray[8] = f.bl(-159562102);
            mArray[9] = f.bl(-159562070);
            mArray[10] = f.bl(-159562164);
            mArray[11] = f.bl(-159562144);
            mArray[12] = f.bl(-159562214);
            mArray[13] = f.bl(-159562236);
            mArray[14] = f.bl(-159562186);
            mArray[15] = f.bl(-159562193);
            mArray[16] = f.bl(-159561785);
            mArray[17] = f.bl(-159561745);
            mArray[18] = f.bl(-159561804);
            mArray[19] = f.bl(-159561918);
            mArray[20] = f.bl(-159561873);
            mArray[21] = f.bl(-159561929);
            mArray[22] = f.bl(-159561480);
            mArray[23] = f.bl(-159561596);
            mArray[24] = f.bl(-159561554);
            mArray[25] = f.bl(-159561607);
            return mArray;
        }

        /// <summary>
        /// Members take implicit values 0 to 24 in declaration order, so inserting or reordering
        /// members changes the numbers of every member after that point. Any stored or compared
        /// values would then shift. No code here ties these values to indexes in SpecialMenu.
        /// </summary>
        public enum WildOptions
        {
            AnyCharacter,
            CharacterinRange,
            BeginningofWord,
            EndofWord,
            Expression,
            Not,
            NumOccurrences,
            Previous1orMore,
            OrMoreCharacters,
            LiteralCharacter,
            TabCharacter,
            CaretCharacter,
            EmDash,
            EnDash,
            NonbreakingHyphen,
            NonbreakingSpace,
            Acute,
            Angstrom,
            Caret,
            Cedilla,
            Grave,
            Ligatures,
            Tilde,
            Umlaut,
            Other
        }
    }
}
