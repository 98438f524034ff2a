using System.Collections.Generic;

namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// The string table that WildcardOptions and WordsForCase read by number: the entries of the wildcard
    /// "Special" menu (in WildcardOptions.WildOptions order) and the names of the cases (by TitleCase value).
    /// </summary>
    public static class f
    {
        private static readonly Dictionary<int, string> Table = new Dictionary<int, string>
        {
            { -159562241, "Any Character (?)" },
            { -159562367, "Character in Range ([-])" },
            { -159562330, "Beginning of Word (<)" },
            { -159562425, "End of Word (>)" },
            { -159562386, "Expression (())" },
            { -159562441, "Not ([!])" },
            { -159562043, "Num Occurrences ({,})" },
            { -159562006, "Previous 1 or More (@)" },
            { -159562102, "0 or More Characters (*)" },
            { -159562070, "Literal Character (\\)" },
            { -159562164, "Tab Character (^t)" },
            { -159562144, "Caret Character (^^)" },
            { -159562214, "Em Dash (^+)" },
            { -159562236, "En Dash (^=)" },
            { -159562186, "Nonbreaking Hyphen (^~)" },
            { -159562193, "Nonbreaking Space (^s)" },
            { -159561785, "Acute (á)" },
            { -159561745, "Angstrom (å)" },
            { -159561804, "Caret (â)" },
            { -159561918, "Cedilla (ç)" },
            { -159561873, "Grave (à)" },
            { -159561929, "Ligatures (æ)" },
            { -159561480, "Tilde (ñ)" },
            { -159561596, "Umlaut (ü)" },
            { -159561554, "Other" },
            { -159561607, "Paragraph Mark (^13)" },
            { -159489361, "Sentence case" },
            { -159476122, "lower case" },
            { -159476202, "UPPER CASE" },
            { -159397436, "All Words Start With Capitals" },
            { -159489469, "Title Case" }
        };

        public static string bl(int id)
        {
            string value;
            return Table.TryGetValue(id, out value) ? value : string.Empty;
        }
    }
}
