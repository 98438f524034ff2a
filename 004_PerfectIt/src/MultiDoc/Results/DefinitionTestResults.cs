/*
 * Holds the results of every definition-style check, one list per check, and lets callers fetch a
 * check's list by test type. GetTestTestResults finds the list by reflection, matching the test
 * type's Name against the public property names, so each property name doubles as a lookup key.
 * Each property hands back the same list instance that its private field holds. Callers fill and
 * read those lists in place, and one instance is the shared store for a run's results.
 */
namespace IxvoTro.MultiDoc.Results
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using TorvoTor.PerfectIt.Core.Configuration;

    /// <summary>
    /// Every list is created empty by its field initializer, so no property ever returns null and a
    /// check with no findings simply yields an empty list.
    /// </summary>
    public class DefinitionTestResults
    {
        /// <summary>
        /// Nothing to set up here; the field initializers run before this body and already allocate
        /// every list.
        /// </summary>
        public DefinitionTestResults()
        {
        }

        /// <summary>
        /// Returns the live list whose property name equals testType.Name, so adding to the
        /// returned list changes this object's contents. For example, a test type named
        /// "OxfordComma" yields the oxfordComma list. When no property matches, the result is null
        /// instead of an exception.
        /// </summary>
        public List<DefinitionTestResult> GetTestTestResults(TestTypes testType)
        {
            // GetProperty matches case-sensitively and returns null when no public property has
            // that name. GetValue on that null then throws, and the catch turns the throw into a
            // null result.
            try
            {
                // The "as" cast also yields null if a matching property is not a
                // List<DefinitionTestResult>. Renaming a property changes which test type names
                // resolve, so names here must stay in step with the test type names.
                return GetType().GetProperty(testType.Name).GetValue(this, null) as List<DefinitionTestResult>;
            }
            catch
            {
                // Any exception from the reflection lookup ends here, so callers must treat null
                // as "no results list for this test type" and check for it.
                return null;
            }
        }

        /// <summary>
        /// These expression-bodied properties are the only public route to the lists and the names
        /// that GetTestTestResults resolves against. The lists are not copied, so callers can add,
        /// clear or remove entries directly.
        /// </summary>
        public List<DefinitionTestResult> HyphenationSpaces => hyphenationSpaces;
        public List<DefinitionTestResult> HyphenationWords => hyphenationWords;
        public List<DefinitionTestResult> EnDashHyphens => enDashHyphens;
        public List<DefinitionTestResult> EnDashSpaces => enDashSpaces;
        public List<DefinitionTestResult> ConfusedWords => confusedWords;
        public List<DefinitionTestResult> PreferredSpelling => preferredSpelling;
        public List<DefinitionTestResult> IntlSpelling => intlSpelling;
        public List<DefinitionTestResult> Accents => accents;
        public List<DefinitionTestResult> NumCharacters => numCharacters;
        public List<DefinitionTestResult> StylePoints => stylePoints;
        public List<DefinitionTestResult> CommonTypos => commonTypos;
        public List<DefinitionTestResult> WarningWords => warningWords;
        public List<DefinitionTestResult> Contractions => contractions;
        public List<DefinitionTestResult> CompoundWords => compoundWords;
        public List<DefinitionTestResult> Italics => italics;
        public List<DefinitionTestResult> Superscript => superscript;
        /// <summary>
        /// The abbreviation checks each keep a separate list, so one finding recorded under one
        /// check does not appear under another unless it is added to each.
        /// </summary>
        public List<DefinitionTestResult> AbbrevInTwoForms => abbrevInTwoForms;
        public List<DefinitionTestResult> AbbrevWithTwoDefinitions => abbrevWithTwoDefinitions;
        public List<DefinitionTestResult> AbbrevUsedBeforeDefinition => abbrevUsedBeforeDefinition;
        public List<DefinitionTestResult> AbbrevDefinedTwice => abbrevDefinedTwice;
        public List<DefinitionTestResult> AbbrevWithoutDefinitions => abbrevWithoutDefinitions;
        public List<DefinitionTestResult> AbbrevNotUsed => abbrevNotUsed;
        public List<DefinitionTestResult> AbbrevUsedOnlyOnce => abbrevUsedOnlyOnce;
        public List<DefinitionTestResult> CapOfPhrases => capOfPhrases;
        public List<DefinitionTestResult> CapOfHeadings => capOfHeadings;
        public List<DefinitionTestResult> OxfordComma => oxfordComma;
        public List<DefinitionTestResult> OpenBrackets => openBrackets;
        /// <summary>
        /// The bullet and no-list variants for punctuation and capitalisation are separate lists,
        /// so a lookup must use the exact property name to reach the intended one.
        /// </summary>
        public List<DefinitionTestResult> BulletPuncWithinAList => bulletPuncWithinAList;
        public List<DefinitionTestResult> PuncWithinANoList => puncWithinANoList;
        public List<DefinitionTestResult> BulletCapWithinAList => bulletCapWithinAList;
        public List<DefinitionTestResult> CapWithinANoList => capWithinANoList;
        public List<DefinitionTestResult> TablePunc => tablePunc;
        public List<DefinitionTestResult> CapInTbls => capInTbls;
        public List<DefinitionTestResult> TableTitlesConsistency => tableTitlesConsistency;
        public List<DefinitionTestResult> TableBoxFigureOrder => tableBoxFigureOrder;
        public List<DefinitionTestResult> TableTitlesMissing => tableTitlesMissing;
        public List<DefinitionTestResult> EditorialComments => editorialComments;

        /// <summary>
        /// DebuggerBrowsable Never hides each backing field from debugger variable windows, so only
        /// the matching property appears there and every list shows once rather than twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> hyphenationSpaces = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> hyphenationWords = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> enDashHyphens = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> enDashSpaces = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> confusedWords = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> preferredSpelling = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> intlSpelling = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> accents = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> numCharacters = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> stylePoints = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> commonTypos = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> warningWords = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> contractions = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> compoundWords = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> italics = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> superscript = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> abbrevInTwoForms = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> abbrevWithTwoDefinitions = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> abbrevUsedBeforeDefinition = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> abbrevDefinedTwice = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> abbrevWithoutDefinitions = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> abbrevNotUsed = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> abbrevUsedOnlyOnce = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> capOfPhrases = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> capOfHeadings = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> oxfordComma = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> openBrackets = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> bulletPuncWithinAList = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> puncWithinANoList = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> bulletCapWithinAList = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> capWithinANoList = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> tablePunc = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> capInTbls = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> tableTitlesConsistency = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> tableBoxFigureOrder = new List<DefinitionTestResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> tableTitlesMissing = new List<DefinitionTestResult>();

        /// <summary>
        /// Like every field above, this one has a matching public property. A new check needs both
        /// a field and a property named after its test type, or the lookup returns null for it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionTestResult> editorialComments = new List<DefinitionTestResult>();
    }
}
