/*
 * Word lists used to judge and apply "smart" title capitalisation, where minor words stay
 * lowercase. The lists come in three shapes: regex alternations that start with a bar and wrap
 * each word in \b, bar-separated plain words, and semicolon-delimited lookup lists. A maintainer
 * adding a word must keep the shape of the list it goes into.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class SmartCase
    {
        /// <summary>
        /// Minor words that stay lowercase in smart case. The leading bar means this string must
        /// follow another pattern. Used on its own, it would add an empty alternative that matches
        /// anywhere. As written, it matches only lowercase forms unless the caller ignores case.
        /// </summary>
        public const string smartLowerList = @"|\band\b|\ban\b|\bon\b|\bis\b|\bwas\b|\bare\b|\bam\b|\bwere\b|\bthe\b|\ba\b|\bor\b|\bnot\b|\bfor\b|\bbut\b|\bso\b|\byet\b|\bto\b|\bof\b|\bby\b|\bat\b|\bbut\b|\bin\b|\bwith\b|\bhas\b|\bde\b|\bvon\b|\bis\b|\bam\b|\bare\b|\band/or\b|\bvs\b|\bversus\b";

        /// <summary>
        /// Bar-separated words with no leading bar and no \b, unlike the old-format list on the
        /// next constant.
        /// </summary>
        public const string smartTestingOnlyExtraWords = "from|into";

        public const string smartTestingOnlyExtraWordsInOldFormat = @"|\bfrom\b|\binto\b";

        /// <summary>
        /// A shorter list with no \b markers. It is wrapped in bars, so every entry, including the
        /// first and last, can be found as "|word|".
        /// </summary>
        public const string smartLowerListForVersion33 = "|and|an|on|the|a|or|for|to|of|by|at|in|de|von|and/or|vs|";      

        /// <summary>
        /// Semicolon on both sides of every entry, so a lookup of ";" + word + ";" finds an exact
        /// abbreviation and not part of a longer one.
        /// </summary>
        public const string WordsWeDontCapitalise = ";i.e.;ie;i.e;ie.;etc;etc.;e.g.;eg;eg.;e.g;aka;a.k.a.;";

        /// <summary>
        /// Single capitalised words that are also ordinary English words.
        /// </summary>
        public const string NamesThatAreNames = "Amber;August;Baker;Bell;Bill;Brazil;Brown;Carol;Chambers;China;Chip;Clapper;Cook;Cooke;Cooper;Cross;Curie;Dean;Dick;Dickens;Don;Downing;Dr;Fang;Fife;Foster;Fox;Gale;Gamble;Garland;Glen;Glenn;Graham;Hall;Hardy;Hart;Haven;Hill;Jack;John;Josh;Ken;Khan;Knight;Lee;Lewis;March;Mark;Marsh;Martin;Mason;Matt;May;Mayo;Midlands;Miller;Mills;Mike;Molly;Morris;Ms;Nick;Oxford;Parker;Pat;Penny;Peter;Peters;Potter;Prentice;Randy;Ray;Reed;Rob;Robin;Roger;Rosy;San;Shephard;Smith;Steve;Stein;Sue;Summers;Sunny;Surrey;Terry;Turkey;Wells;Welsh;White;Wicks;Yaffe;Yang;";

        /// <summary>
        /// Entries can span several words, for example "New York" or "Department of". The string
        /// starts and ends with a semicolon, so each entry can be checked as ";phrase;".
        /// </summary>
        public const string NamesThatCanBeWords = ";Northern Ireland;Department of;University of;Faculty of;Department for;Audit Commission;Steer Davies Gleave;East Midlands;West Midlands;Borough of;Advice Bureau;North-East;North-West;South-East;South-West;North;South;East;West;Commission;Federal;Express;District;County;Bridge;River;Park;Road;Avenue;Street;Boulevard;New Zealand;New England;New Haven;United Kingdom;United States;The Economist;The Times;The Netherlands;New Scientist;Tower Hamlets;The Observer;The Guardian;Russian Federation;Great Britain;New York;South Africa;Association for;Association of;Society for;Kings Lynn;Professor of;Los Angeles;Alameda;England;South Carolina;North Carolina;South Dakota;North Dakota;";

        public const string StartWordsNotNames = "|And|An|On|Is|Was|Are|Am|Were|The|A|Or|Not|For|But|So|Yet|To|Of|By|At|But|In|With|Has|De|Bon|Is|Am|Are|And/Or|There|Where|Who|Why|Was|This|Those|I|I'm|I\u2019m|We\u2019re|They\u2019re|We've|We\u2019ve|";

        /// <summary>
        /// Capitalised counterpart of the lowercase list. It does not include Is, Was, Are, Am,
        /// Were, With or Has.
        /// </summary>
        public const string SmartUpperList = @"|\bAnd\b|\bAn\b|\bOn\b|\bThe\b|\bA\b|\bOr\b|\bNot\b|\bFor\b|\bSo\b|\bYet\b|\bTo\b|\bOf\b|\bBy\b|\bAt\b|\bBut\b|\bIn\b|\bDe\b|\bVon\b|\bAnd/Or\b|\bVs\b|\bVersus\b";

        /// <summary>
        /// The capitalised list plus With, From, Into, Has, Is, Was, Are, Am, Were and Without.
        /// </summary>
        public const string SmartUpperListCaseTestingOnly = @"|\bAnd\b|\bAn\b|\bOn\b|\bThe\b|\bA\b|\bOr\b|\bNot\b|\bFor\b|\bSo\b|\bYet\b|\bTo\b|\bOf\b|\bBy\b|\bAt\b|\bBut\b|\bIn\b|\bDe\b|\bVon\b|\bAnd/Or\b|\bVs\b|\bVersus\b|\bWith\b|\bFrom\b|\bInto\b|\bHas\b|\bIs\b|\bWas\b|\bAre\b|\bAm\b|\bWere\b|\bWithout\b";

        /// <summary>
        /// Semicolon-delimited lowercase words, including between, this, their and the possessives.
        /// </summary>
        public const string NonHyphenatedWords = ";and;an;on;is;was;are;am;were;the;a;or;not;for;but;so;yet;to;of;by;at;but;in;with;has;de;von;is;am;are;and/or;vs;from;into;between;alt;this;these;their;his;her;your;our;";
    }
}
