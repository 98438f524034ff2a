/*
 * Holds raw regex fragments as constants for callers to build or run matches with.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class RegexTestPatterns
    {

        public const string References = @"(\b(and [A-Z][A-Za-z]{2,10} [A-Z][A-Za-z]{2,10}[,\.]?[ ]{1,2}[\u2032\u2033\u2018\u201B\u201C]|[A-Z][A-Za-z]([A-Za-z]{1,}[,]? [A-Z]{1,2}[,\.]?[ ]?\(|[a-z]{1,}[,]? [A-Z]{1,2}, [A-Z][A-Za-z]{2,} [A-Z]{1,2}[\., ]|[A-Za-z]{1,}[,] [A-Z] and [A-Z][A-Za-z]{2,}[,] [A-Z]\b|[A-Za-z]{0,10}, [A-Z][A-Z]?[A-Za-z]{0,10}[,\.][ ]{1,2}[\u2032\u2033\u2018\u201B\u201C]|[A-Za-z]{1,10}, [A-Z][A-Za-z]{2,10} \([0-9]{4,4})|[Vv]ol[\.]? [0-9]{1,3}|[0-9]([0-9]{3,3};[0-9]{1,3}|[0-9]{1,3}-[0-9]{2,4}|[0-9]{0,2}:[0-9]{1,3}|[0-9]{0,2}[;:\(][ ]?[0-9]))|http|[&]?[ ]?[A-Z][A-Za-z]{2,}[,]? [A-Z][,\.][A-Z]?\.?[,]? | [A-Z]\. [A-Z][A-Za-z]{2,10} (and|[\u2032\u2033\u2018\u201B\u201C]|\([0-9])|, ([0-9]{4,4}[\.,]|ed[s]?\.|[0-9]{4,4}\)|et\.[ ]?al\.)|pp[\.]?[ ]?[0-9]{1,3}[ ]?[-\u2013][ ]?[0-9]{1,3}|[a-z] [0-9]{1,3}:[ ]?[0-9]{1,3}-[0-9]{1,3}\b|Volume [0-9]{1,3}|(F(eb(ruary)?|all)|A(pril|u(tumn|g(ust)?))|Ma(rch|y)|J(an(uary)?|u(ne|ly))|S(pring|ummer|ept(ember)?)|Oct(ober)?|Nov(ember)?|Dec(ember)?|Winter)[\.]? [0-9]{4,4}\b[\.]?[ ]{0,3}\r|Press, [0-9]{4,4}| et al\b|\Weds\)|Issue [0-9]{1,3},|\(([0-9][0-9]?|[0-9]{4,4}[a-z]?|n\.d\.|[iI]n [Pp]ress)\))";

        public const string strMatchForeignLetters = "\\u00E0\\u00E1\\u00E2\\u00E3\\u00E4\\u00E5\\u00E6\\u00E7\\u00E8\\u00E9\\u00EA\\u00EB\\u00EC\\u00ED\\u00EE\\u00EF\\u00F0\\u00F1\\u00F2\\u00F3\\u00F4\\u00F5\\u00F6\\u00F8\\u00F9\\u00FA\\u00FB\\u00FC\\u00FD\\u0109";
    }
}
