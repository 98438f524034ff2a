namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    /// <summary>
    /// The style points of test 14: their types, the names the style sheet keeps them under (by type), and
    /// the choices the style sheet offers for each (separated by |).
    /// </summary>
    public class StyleObject
    {
        public enum StyleType
        {
            AbbreviationFormat = 0,
            ConvertHyphenToEnDash = 1,
            Currency = 2,
            DatesNonBreakingSpaces = 3,
            Decades = 4,
            Decimals = 5,
            MeasurementNonBreakingSpaces = 6,
            Ordinals = 7,
            Percentages = 8,
            QuotesWithPunctuation = 9,
            SpacingAroundDashes = 10,
            ThousandSeparator = 11,
            Xfold = 12
        }

        private static readonly string[] Names =
        {
            "Abbreviation format",
            "Hyphens in number ranges",
            "Currency",
            "Non-breaking spaces in dates",
            "Decades",
            "Decimal points",
            "Non-breaking spaces in measurements",
            "Ordinals",
            "Percentages",
            "Quotation marks with punctuation",
            "Spacing around dashes",
            "Thousand separator",
            "Multiplication (x-fold)"
        };

        private static readonly string[] Preferences =
        {
            "e.g. and i.e.|eg and ie|No preference",
            "Use en dashes|Keep hyphens|No preference",
            "No space after the symbol|Non-breaking space after the symbol|No preference",
            "Non-breaking spaces in dates|Ordinary spaces in dates|No preference",
            "1980s|1980’s|’80s|No preference",
            "Decimal point|Decimal comma|No preference",
            "Non-breaking space before units|No space before units|No preference",
            "Spell out (first)|Numerals (1st)|Superscript numerals (1st)|No preference",
            "%|per cent|percent|No preference",
            "Punctuation inside quotation marks|Punctuation outside quotation marks|No preference",
            "Closed em dash|Spaced en dash|Spaced em dash|No preference",
            "Comma|No separator|Non-breaking space|Full stop|No preference",
            "x|times|multiply|No preference"
        };

        public StyleObject()
        {
        }

        public string[] StyleNames()
        {
            return (string[])Names.Clone();
        }

        public string StyleTypePreferences(StyleType styleType)
        {
            int intType = (int)styleType;
            return intType >= 0 && intType < Preferences.Length ? Preferences[intType] : string.Empty;
        }
    }
}
