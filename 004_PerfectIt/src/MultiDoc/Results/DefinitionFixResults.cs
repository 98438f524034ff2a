/*
 * Collects fix results for a multi-document run in one list of DefinitionFixResult per test
 * category. Each list is created with the object and exposed through a getter-only property that
 * returns that same list. Callers fill and read the lists through the properties.
 * GetTestFixResults reaches the same lists by name: it takes the Name of a TestTypes value, finds
 * the public property with exactly that name by reflection, and returns its value. Because the
 * property getters and the reflection lookup hand out the same instances, anything added through
 * one path is visible through the other.
 */
using TorvoTor.PerfectIt.Core.Configuration;
using System.Collections.Generic;
using System.Diagnostics;

namespace IxvoTro.MultiDoc.Results
{
    /// <summary>
    /// The class itself never adds to or removes from its lists. They start empty and change only
    /// through the references that the properties and GetTestFixResults hand out.
    /// </summary>
    public class DefinitionFixResults
    {
        /// <summary>
        /// Each field is readonly, so the list reference never changes after construction. To reset
        /// a category, a caller clears the list itself, which keeps references already handed out
        /// valid. DebuggerBrowsable.Never hides the field in the debugger, where the matching
        /// property shows the same list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_HyphenationSpaces = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_HyphenationWords = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_EnDashHyphens = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_EnDashSpaces = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_ConfusedWords = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_PreferredSpelling = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_IntlSpelling = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_Accents = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_NumCharacters = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_StylePoints = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_CommonTypos = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_WarningWords = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_Contractions = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_CompoundWords = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_Italics = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_Superscript = new List<DefinitionFixResult>();

        /// <summary>
        /// The lists below follow the same pattern: one private list per category, paired with a
        /// public property whose name is the field name without the m_ prefix.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_AbbrevInTwoForms = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_AbbrevWithTwoDefinitions = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_AbbrevUsedBeforeDefinition = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_AbbrevDefinedTwice = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_AbbrevWithoutDefinitions = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_AbbrevNotUsed = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_AbbrevUsedOnlyOnce = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_CapOfPhrases = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_CapOfHeadings = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_OxfordComma = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_OpenBrackets = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_BulletPuncWithinAList = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_PuncWithinANoList = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_BulletCapWithinAList = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_CapWithinANoList = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_TablePunc = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_CapInTbls = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_TableTitlesConsistency = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_TableBoxFigureOrder = new List<DefinitionFixResult>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_TableTitlesMissing = new List<DefinitionFixResult>();

        /// <summary>
        /// This is the last list. A new category needs both a field here and a matching property
        /// below, or GetTestFixResults cannot find it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResult> m_EditorialComments = new List<DefinitionFixResult>();

        /// <summary>
        /// Returns the list for one test category, or null when it cannot be resolved. Lookup
        /// searches the runtime type's public properties and matches testType.Name
        /// case-sensitively. For example, a TestTypes value whose Name is "OxfordComma" returns the
        /// same list as the OxfordComma property, while a Name with no matching property yields
        /// null rather than an empty list.
        /// </summary>
        public List<DefinitionFixResult> GetTestFixResults(TestTypes testType)
        {
            // Any exception in the lookup is swallowed. A null testType fails when Name is read,
            // and an unknown name makes GetProperty return null, so the GetValue call on it
            // throws; both cases reach the catch.
            try
            {
                // Passing a null index works because every property here is non-indexed. The as
                // cast turns a property of any other type into null instead of throwing.
                return GetType().GetProperty(testType.Name).GetValue(this, null) as List<DefinitionFixResult>;
            }
            catch
            {
                // Callers must check for null, since a category that cannot be resolved is not
                // reported any other way.
                return null;
            }
        }

        /// <summary>
        /// These property names are the keys GetTestFixResults matches against testType.Name, so
        /// renaming one changes which test value finds its list. Each getter returns the field
        /// itself, not a copy, and there are no setters, so callers modify the shared list in
        /// place.
        /// </summary>
        public List<DefinitionFixResult> HyphenationSpaces { get { return m_HyphenationSpaces; } }
        public List<DefinitionFixResult> HyphenationWords { get { return m_HyphenationWords; } }
        public List<DefinitionFixResult> EnDashHyphens { get { return m_EnDashHyphens; } }
        public List<DefinitionFixResult> EnDashSpaces { get { return m_EnDashSpaces; } }
        public List<DefinitionFixResult> ConfusedWords { get { return m_ConfusedWords; } }
        public List<DefinitionFixResult> PreferredSpelling { get { return m_PreferredSpelling; } }
        public List<DefinitionFixResult> IntlSpelling { get { return m_IntlSpelling; } }
        public List<DefinitionFixResult> Accents { get { return m_Accents; } }
        public List<DefinitionFixResult> NumCharacters { get { return m_NumCharacters; } }
        public List<DefinitionFixResult> StylePoints { get { return m_StylePoints; } }
        public List<DefinitionFixResult> CommonTypos { get { return m_CommonTypos; } }
        public List<DefinitionFixResult> WarningWords { get { return m_WarningWords; } }
        public List<DefinitionFixResult> Contractions { get { return m_Contractions; } }
        public List<DefinitionFixResult> CompoundWords { get { return m_CompoundWords; } }
        public List<DefinitionFixResult> Italics { get { return m_Italics; } }
        public List<DefinitionFixResult> Superscript { get { return m_Superscript; } }
        public List<DefinitionFixResult> AbbrevInTwoForms { get { return m_AbbrevInTwoForms; } }
        public List<DefinitionFixResult> AbbrevWithTwoDefinitions { get { return m_AbbrevWithTwoDefinitions; } }
        public List<DefinitionFixResult> AbbrevUsedBeforeDefinition { get { return m_AbbrevUsedBeforeDefinition; } }
        public List<DefinitionFixResult> AbbrevDefinedTwice { get { return m_AbbrevDefinedTwice; } }
        public List<DefinitionFixResult> AbbrevWithoutDefinitions { get { return m_AbbrevWithoutDefinitions; } }
        public List<DefinitionFixResult> AbbrevNotUsed { get { return m_AbbrevNotUsed; } }
        public List<DefinitionFixResult> AbbrevUsedOnlyOnce { get { return m_AbbrevUsedOnlyOnce; } }
        public List<DefinitionFixResult> CapOfPhrases { get { return m_CapOfPhrases; } }
        public List<DefinitionFixResult> CapOfHeadings { get { return m_CapOfHeadings; } }
        public List<DefinitionFixResult> OxfordComma { get { return m_OxfordComma; } }
        public List<DefinitionFixResult> OpenBrackets { get { return m_OpenBrackets; } }
        public List<DefinitionFixResult> BulletPuncWithinAList { get { return m_BulletPuncWithinAList; } }
        public List<DefinitionFixResult> PuncWithinANoList { get { return m_PuncWithinANoList; } }
        public List<DefinitionFixResult> BulletCapWithinAList { get { return m_BulletCapWithinAList; } }
        public List<DefinitionFixResult> CapWithinANoList { get { return m_CapWithinANoList; } }
        public List<DefinitionFixResult> TablePunc { get { return m_TablePunc; } }
        public List<DefinitionFixResult> CapInTbls { get { return m_CapInTbls; } }
        public List<DefinitionFixResult> TableTitlesConsistency { get { return m_TableTitlesConsistency; } }
        public List<DefinitionFixResult> TableBoxFigureOrder { get { return m_TableBoxFigureOrder; } }
        public List<DefinitionFixResult> TableTitlesMissing { get { return m_TableTitlesMissing; } }
        /// <summary>
        /// This is the last of the lookup keys. Like the others, its list is never null, because
        /// the field is initialised at construction.
        /// </summary>
        public List<DefinitionFixResult> EditorialComments { get { return m_EditorialComments; } }
    }
}
