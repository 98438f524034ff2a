using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TorvoTor.Logging;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations
{
    public partial class AbbreviationsBase
    {
        private const int FunctionChooserTwoDefinitions = 23;
        private const int FunctionChooserUsedBeforeDefinition = 25;
        private const int FunctionChooserDefinedTwice = 27;
        private const int FunctionChooserNotUsed = 31;
        private const int FunctionChooserUsedOnlyOnce = 33;

        // a place where an abbreviation is defined ("Definition (ABBR)", "ABBR (Definition)" or "ABBR – Definition") or used
        private class AbbrevPlace
        {
            public int Start;
            public int Length;
            public string Text;
            public bool Definition;
            public bool LongForm;
            public int DefinitionNumber;
        }

        /// <summary>
        /// From the abbreviations and their definitions (arrAcronymMatches: [a,1] the abbreviation, [a,2] its
        /// definition, [a,4] a second definition, [a,5..10] and [a,11..16] other forms of them), finds in the
        /// text: an abbreviation defined two ways (23), used before its definition (25), defined twice (27),
        /// defined and not used (31), used only once (33). Rows: [i,0] the text found (forms split by |),
        /// [i,1] the fix text, [i,2] the abbreviation, [i,3] the definition (23: [i,2] the definition kept,
        /// [i,3] the other, [i,4] the abbreviation; 25: [i,2] the definition, [i,3] the abbreviation; 25 and 27: [i,4] the
        /// definitions as written, joined by |); counts [i,0] the places found, [i,1] the other places.
        /// Sets sentences to the places of the abbreviations and definitions. Returns the places as one pattern.
        /// </summary>
        public string AcronymSentenceReturnMatches(ILoggerService logger, ref string[,] arrString, ref int[,] arrInt, int FunctionChooser, bool inAspose)
        {
            List<string[]> lstStrings = new List<string[]>();
            List<int[]> lstInts = new List<int[]>();
            List<string> lstPattern = new List<string>();
            List<SentenceToInvestigate> lstSentences = new List<SentenceToInvestigate>();
            string strText = InputText ?? string.Empty;

            try
            {
                int intRows = arrAcronymMatches == null ? 0 : arrAcronymMatches.GetUpperBound(0) + 1;
                if (!inAspose) OnProgressUpdated?.Invoke(0, intRows, 50);

                for (int a = 0; a < intRows; a++)
                {
                    if (!inAspose) OnProgressUpdated?.Invoke(1);

                    string strAbbrev = arrAcronymMatches[a, 1];
                    if (string.IsNullOrEmpty(strAbbrev) || string.IsNullOrEmpty(arrAcronymMatches[a, 2])) continue;

                    List<AbbrevPlace> lstPlaces = FindAbbrevPlaces(strText, a);
                    foreach (AbbrevPlace place in lstPlaces)
                    {
                        if (place.LongForm) continue;
                        lstSentences.Add(new SentenceToInvestigate
                        {
                            LocationInDocument = place.Start,
                            Abbreviation = !place.Definition,
                            Definition = place.Definition,
                            AbbrevNumber = a
                        });
                    }

                    List<AbbrevPlace> lstDefinitions = lstPlaces.FindAll(p => p.Definition);
                    List<AbbrevPlace> lstUses = lstPlaces.FindAll(p => !p.Definition && !p.LongForm);
                    if (lstDefinitions.Count == 0) continue;

                    int iFirstDefinition = lstDefinitions[0].Start;
                    List<AbbrevPlace> lstUsesBefore = lstUses.FindAll(p => p.Start < iFirstDefinition);
                    List<AbbrevPlace> lstUsesAfter = lstUses.FindAll(p => p.Start > iFirstDefinition);
                    string strDefinition = arrAcronymMatches[a, 2];
                    // the definitions as written before the bracketed abbreviation, joined by | (as AcronymsBase.CanAcroBeFixed reads them)
                    string strDefinedAs = string.Join("|", lstDefinitions.ConvertAll(p => Regex.Replace(p.Text, @"\(\s*" + Regex.Escape(strAbbrev) + @"\s*\)$", string.Empty)).Distinct());

                    switch (FunctionChooser)
                    {
                        case FunctionChooserTwoDefinitions:
                            {
                                string strSecond = arrAcronymMatches.GetUpperBound(1) >= 4 ? arrAcronymMatches[a, 4] : null;
                                if (string.IsNullOrEmpty(strSecond)) break;
                                List<AbbrevPlace> lstFirst = lstDefinitions.FindAll(p => p.DefinitionNumber == 1);
                                List<AbbrevPlace> lstOther = lstDefinitions.FindAll(p => p.DefinitionNumber == 2);
                                if (lstFirst.Count == 0 || lstOther.Count == 0) break;

                                lstStrings.Add(new string[] { strSecond, strDefinition, strDefinition, strSecond, strAbbrev });
                                lstInts.Add(new int[] { lstOther.Count, lstFirst.Count, 0 });
                                AddToPattern(lstPattern, strSecond);
                                AddToPattern(lstPattern, strDefinition);
                                break;
                            }

                        case FunctionChooserUsedBeforeDefinition:
                            if (lstUsesBefore.Count == 0) break;
                            lstStrings.Add(new string[] { strAbbrev + "|" + lstDefinitions[0].Text, strAbbrev, strDefinition, strAbbrev, strDefinedAs });
                            lstInts.Add(new int[] { lstUsesBefore.Count + 1, 0, 0 });
                            AddToPattern(lstPattern, strAbbrev);
                            AddToPattern(lstPattern, lstDefinitions[0].Text);
                            break;

                        case FunctionChooserDefinedTwice:
                            if (lstDefinitions.Count < 2) break;
                            lstStrings.Add(new string[] { lstDefinitions[0].Text, strAbbrev, strDefinition, strDefinition, strDefinedAs });
                            lstInts.Add(new int[] { lstDefinitions.Count, 0, 0 });
                            foreach (AbbrevPlace place in lstDefinitions) AddToPattern(lstPattern, place.Text);
                            break;

                        case FunctionChooserNotUsed:
                            {
                                if (lstUsesAfter.Count > 0) break;
                                List<AbbrevPlace> lstLongAfter = lstPlaces.FindAll(p => p.LongForm && p.Start > iFirstDefinition);
                                string strFound = lstDefinitions[0].Text;
                                if (lstLongAfter.Count > 0) strFound += "|" + lstLongAfter[0].Text;
                                lstStrings.Add(new string[] { strFound, strDefinition, strAbbrev, strDefinition, string.Empty });
                                lstInts.Add(new int[] { 1 + lstLongAfter.Count, lstUsesAfter.Count, 0 });
                                AddToPattern(lstPattern, lstDefinitions[0].Text);
                                foreach (AbbrevPlace place in lstLongAfter) AddToPattern(lstPattern, place.Text);
                                break;
                            }

                        case FunctionChooserUsedOnlyOnce:
                            if (lstUsesAfter.Count != 1) break;
                            lstStrings.Add(new string[] { strAbbrev, strDefinition, strAbbrev, strDefinition, string.Empty });
                            lstInts.Add(new int[] { 1, 0, 0 });
                            AddToPattern(lstPattern, strAbbrev);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.LogError("AcronymSentenceReturnMatches, test " + FunctionChooser, ex);
                blnHitError = true;
            }

            lstSentences.Sort((x, y) => x.LocationInDocument.CompareTo(y.LocationInDocument));
            sentences = lstSentences.ToArray();

            if (lstStrings.Count == 0)
            {
                arrString = null;
                arrInt = null;
                if (!inAspose) OnProgressUpdated?.Invoke(0, 0, 0, 50);
                return string.Empty;
            }

            arrString = new string[lstStrings.Count, 5];
            arrInt = new int[lstStrings.Count, 3];
            for (int i = 0; i < lstStrings.Count; i++)
            {
                for (int j = 0; j < 5; j++) arrString[i, j] = lstStrings[i][j];
                for (int j = 0; j < 3; j++) arrInt[i, j] = lstInts[i][j];
            }

            return string.Join("|", lstPattern.ToArray());
        }

        private static void AddToPattern(List<string> lstPattern, string strText)
        {
            string strEscaped = Regex.Escape(strText);
            if (!lstPattern.Contains(strEscaped)) lstPattern.Add(strEscaped);
        }

        // the definitions (with the abbreviation beside them in brackets), the uses of the abbreviation
        // outside them, and the definitions written out without the abbreviation, in the order of the text
        private List<AbbrevPlace> FindAbbrevPlaces(string strText, int a)
        {
            List<AbbrevPlace> lstPlaces = new List<AbbrevPlace>();
            string strAbbrev = arrAcronymMatches[a, 1];
            string strAbbrevPattern = Regex.Escape(strAbbrev);
            const string Before = @"(?<![\p{L}\p{N}])";
            const string After = @"(?:['’]?s)?(?![\p{L}\p{N}])";

            for (int y = 2; y <= arrAcronymMatches.GetUpperBound(1) && y <= 16; y++)
            {
                if (y == 3 || string.IsNullOrEmpty(arrAcronymMatches[a, y])) continue;
                int intDefinitionNumber = y == 4 || y >= 11 ? 2 : 1;
                string strDefPattern = Regex.Escape(arrAcronymMatches[a, y].Trim()).Replace(@"\ ", @"\s+");

                Regex rgxDefined = new Regex(Before + "(?:" + strDefPattern + @"\s*\(\s*" + strAbbrevPattern + @"\s*\)|" +
                    strAbbrevPattern + @"\s*\(\s*" + strDefPattern + @"\s*\)|" +
                    strAbbrevPattern + @"\s+[–\-]\s+" + strDefPattern + ")", RegexOptions.IgnoreCase);
                foreach (Match m in rgxDefined.Matches(strText))
                    AddPlace(lstPlaces, m, true, false, intDefinitionNumber);

                Regex rgxLong = new Regex(Before + strDefPattern + After, RegexOptions.IgnoreCase);
                foreach (Match m in rgxLong.Matches(strText))
                    AddPlace(lstPlaces, m, false, true, intDefinitionNumber);
            }

            Regex rgxAbbrev = new Regex(Before + strAbbrevPattern + After);
            foreach (Match m in rgxAbbrev.Matches(strText))
                AddPlace(lstPlaces, m, false, false, 0);

            lstPlaces.Sort((x, y) => x.Start.CompareTo(y.Start));
            return lstPlaces;
        }

        // a place inside another already found (the abbreviation or the words of a definition) is not a place of its own
        private static void AddPlace(List<AbbrevPlace> lstPlaces, Match m, bool blnDefinition, bool blnLongForm, int intDefinitionNumber)
        {
            foreach (AbbrevPlace place in lstPlaces)
            {
                if (m.Index < place.Start + place.Length && place.Start < m.Index + m.Length) return;
            }
            lstPlaces.Add(new AbbrevPlace
            {
                Start = m.Index,
                Length = m.Length,
                Text = Regex.Replace(m.Value, @"\s+", " "),
                Definition = blnDefinition,
                LongForm = blnLongForm,
                DefinitionNumber = intDefinitionNumber
            });
        }

        /// <summary>
        /// The fixed texts and regex pieces of the abbreviation checks, by number.
        /// </summary>
        public string fnString(int intString)
        {
            switch (intString)
            {
                case 13:
                    // small words a definition may hold that give no letter to the abbreviation
                    return @"\(of\(and\(the\(for\(in\(on\(to\(a\(an\(at\(by\(with\(de\(du\(la\(le\(von\(&\(";
                case 15:
                    // start of a group of abbreviations: one character (SetAcroLocations tests the pattern of no abbreviation against ")(s*’*|,)")
                    return "(";
                case 21:
                    // start of a group of abbreviations that stands alone
                    return @"(?<![\p{L}\p{N}])(";
                case 24:
                    // the same as one group only: AcronymsSentenceMethod counts the brackets of the pattern
                    return @"\b(";
                case 17:
                case 18:
                    return @")(?![\p{L}\p{N}])";
                case 19:
                    // capitals that are words, not abbreviations
                    return "¬" + CapTests.AcrosNotToPickUp.Trim(';').Replace(";", "¬") + "¬";
                case 26:
                    // "(ABBR)": 1 the bracket, 2 the abbreviation (3), 4 the closing bracket
                    return @"(\()(";
                case 28:
                    // or "ABBR (" / "ABBR – ": 5 the abbreviation (6) and the space after it, the bracket or dash left out; the
                    // match starts with the sentence (or paragraph) so that it is not taken for an earlier use of the abbreviation
                    return @")(\))|(?:^|\r|(?<=[()])|(?<=[.!?;:]\s+))[^\r()]*?(";
                case 31:
                    // or "Definition, or ABBR.": 7 the words after the comma and the abbreviation (8)
                    return @"\s*)(?=\(|[\-–]\s)|(?<=,)(\s+or\s+";
                case 34:
                    return @")(?=\.)";
                case 38:
                    return string.Empty;
                case 56:
                    // abbreviations known well enough to need no definition
                    return "UK¬US¬USA¬EU¬UN¬BBC¬NATO¬PDF¬URL¬HTML¬DNA¬TV¬AM¬PM¬OK¬ID¬CEO¬FAQ¬GDP¬NHS¬IT¬PC¬ISBN¬";
                case 59:
                    return @"(\b";
                case 61:
                    return @"\b)";
                case 64:
                    // the empty alternative between two abbreviations ("¬¬" made "\b|\b\b|\b"), cut back to "\b|\b"
                    return @"\b\b|\b";
                case 66:
                    return "Defined in the table of abbreviations";
                case 74:
                    return "\t";
                case 79:
                    return string.Empty;
                case 82:
                    return "\r";
                case 84:
                    return "\rAbbreviations defined in the style sheet:\r";
                case 86:
                    return "\rAbbreviations without definitions:\r";
                case 88:
                    return "Abbreviations without definitions:\r";
                case 90:
                    return "IVX";
                case 93:
                    return "LC";
                case 113:
                    return "\u200B";
                case 117:
                    return " with";
                case 119:
                    return " and";
                case 121:
                    return " the";
                case 123:
                    return " of";
                case 125:
                    return " in";
                case 127:
                    return " a";
                case 129:
                    return "with ";
                case 130:
                    return "\t";
                case 132:
                    return " –";
                case 134:
                    return @"\s*[\t:=]\s*|";
                case 140:
                case 143:
                    return @"\)";
                case 149:
                    return string.Empty;
            }
            return string.Empty;
        }
    }
}
