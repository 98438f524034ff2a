/*
 * Holds delimited word lists as constant strings.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class Phrases
    {
        /// <summary>
        /// Entries are wrapped in commas and separated by doubled commas, so ",Sincerely," matches
        /// one whole entry.
        /// </summary>
        public const string strSignOffs = ",All the best,,Yours sincerely,,Yours faithfully,,Kind regards,,With kind regards,,Warmest regards,,Sincerely,,Faithfully,,";
        /// <summary>
        /// These semicolon lists, strNotEnd aside, start and end with ";", so ";TABLE;" matches a
        /// whole entry only.
        /// </summary>
        public const string strWordsForFigure = ";FIGURE;CHART;DIAGRAM;MAP;BOX;";

        public const string strWordsForTable = ";TABLE;";
        public const string strTitleWords = ";SECTION;ABSTRACT;INTRODUCTION;PRESENT;ABSENT;NOTE;TITLE;SECTION:;ABSTRACT:;INTRODUCTION:;PRESENT:;ABSENT:;NOTE:;TITLE:;";
        public const string strWordsForKey = ";*;**;***;SOURCE;SOURCE:;NOTE;NOTE:;-;KEY;KEY:;N/A;NB;N.B;NB:;N.B.;N.B:;OF;AND;";
        public const string strAnnexWords = ";APPENDIX;ANNEX;";
        public const string strNotEnd = "ltd;isc;niv;e.g;eg;fax;i.e;ie;kg;lb;lbs;km;pm;inc;pp;ff;no;i.e.;ie;i.e;ie.;e.g.;eg;eg.;e.g;aka;a.k.a.;";


    }
}
