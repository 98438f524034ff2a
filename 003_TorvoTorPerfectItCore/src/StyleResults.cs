/*
 * Holds one style's settings as string and table properties and builds the quote characters that
 * are to be skipped. GetQuoteMarks reads flags from TextSectionPreferences, which is created on
 * first read if never set. It appends the matching characters to OpenQuoteSymbol and
 * CloseQuoteSymbol.
 */
using System;

namespace TorvoTor.PerfectIt.Core
{
   public class StyleResults
    {
        private TextSectionPreferences _textSectionPreferences;

        public StyleResults()
        {
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string PrefixesToAdd { get; set; }
        public TextSectionPreferences TextSectionPreferences
        {
            // Creates and stores an empty preferences object on first read, so the getter never
            // returns null, even after null is assigned.
            get { return _textSectionPreferences ?? (_textSectionPreferences = new TextSectionPreferences()); }
            set { _textSectionPreferences = value; }
        }

        public string RemoveHardCoding { get; set; }

        public bool BespokeExists { get; set; }

        public string Exclude { get; set; }


        public string[,] FindReplace { get; set; }

        public string[,] Settings { get; set; }

        public string OpenQuoteSymbol { get; set; }
        public string CloseQuoteSymbol { get; set; }

        public string OpenGuillemet { get; set; }
        public string CloseGuillemet { get; set; }

        /// <summary>
        /// Appends rather than replaces, so each call adds the characters again. Each enabled kind
        /// adds one character to both strings in the same order, which keeps opening and closing
        /// marks paired by position. For example, with straight single and smart double enabled and
        /// both strings starting null or empty, the opening string becomes '“ and the closing one
        /// '”.
        /// </summary>
        public void GetQuoteMarks()
        {
            if (TextSectionPreferences.IgnoreQuotesOff == false)
            {

                if (TextSectionPreferences.IgnoreStraightSingle)
                {
                    OpenQuoteSymbol += "'";
                    CloseQuoteSymbol += "'";
                }

                if (TextSectionPreferences.IgnoreStraightDouble)
                {
                    OpenQuoteSymbol += Convert.ToString(Convert.ToChar(34));
                    CloseQuoteSymbol += Convert.ToString(Convert.ToChar(34));
                }

                if (TextSectionPreferences.IgnoreGuillemet)
                {
                    OpenQuoteSymbol += "«"; //Chr(171)";
                    CloseQuoteSymbol += "»"; //)(187)
                    // Single guillemets go into their own properties by assignment rather than
                    // being appended.
                    OpenGuillemet = "‹"; //(8249)
                    CloseGuillemet = "›"; //(8250)
                }

                if (TextSectionPreferences.IgnoreSmartDouble)
                {
                    OpenQuoteSymbol += "“";
                    CloseQuoteSymbol += "”";
                }

                if (TextSectionPreferences.IgnoreSmartSingle)
                {
                    OpenQuoteSymbol += "‘"; //(8216)
                    CloseQuoteSymbol += "’"; //(8217)
                }

            }
        }
    }
}
