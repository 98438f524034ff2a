/*
 * Builds two fixed lookup tables for the checker: a bool array, indexed by the integer values of
 * TestsIdentifier, that marks which tests are switched on, and an 11-by-2 string table of extra
 * tasks, each row holding a name and a description. Neither method reads or changes any state of
 * the instance, so they can be called in any order, and each call returns a newly built array. In
 * both methods the bool argument only adds variation: two extra tests in the first, and the
 * program name shown in one description in the second.
 */
namespace TorvoTor.PerfectIt.Core
{
    public class TestsAvailable
    {
        /// <summary>
        /// The constructor does nothing, so an instance carries no state and exists only to reach
        /// the two methods.
        /// </summary>
        public TestsAvailable()
        {

        }

        /// <summary>
        /// Callers look up a test by indexing the returned array with the test's enum member cast
        /// to int, as every assignment below does, so a member's position is its integer value.
        /// </summary>
        public bool[] arrTestsAvailable(bool SolrizaVersion = false)
        {
            // The length is fixed at 58, so every TestsIdentifier value used here must lie between
            // 0 and 57, or the assignment throws IndexOutOfRangeException; any index not set below
            // keeps the C# default of false.
            bool[] arrTestsAvailable = new bool[58];
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.inconsistency_check] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.frequent_phrase] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.abbreviation] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.argument_and_assertion] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.inconsistent_punctuation] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.sentence_and_paragraph_structure] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.repeated_words] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.sentence_and_paragraph_length] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.common_proofing] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.publish_tests] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.heading_capitalisation] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.inconsistent_terminology] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.intelligent_usage] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.mathematical_term_capitalisation] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_document_heading_numbers] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_document_heading_styles] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.run_document_slices] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.run_macro] = true;
            // When the flag is false these two entries are never written and stay false from the
            // default, so the flag can add tests but never removes any.
            if (SolrizaVersion)
            {
                arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_document_heading_hyperlinks] = true;
                arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_table_captions] = true;
            }

            // Setting false here gives the same result as the default, so this test is off whether
            // or not the flag is set.
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_document_heading_consistency] = false;

            // Both citation tests are off for either value of the flag.
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_citation_structure] = false;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_citation_capitalisation] = false;
            // From here to the end every listed test is switched on, independent of the flag.
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_heading_capitalisation_not_base] = true;           
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_title_capitalisation_not_base] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_headings_double_letters] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_headings_no_apostrophe] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_headings_punctuation] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_grammar_changes_headings] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.manual_headings] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_spelling_changes] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_column_widths] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_table_headings] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_table_header_formatting] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_table_spacing] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_merged_cells] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_table_capitalisation_not_base] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_equation_structure] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_figure_captions] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_captions_capitalisation_not_base] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_hidden_content] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_unresolved_cross_references] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_character_formatting] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_numbers_consistency] = true;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_numbers_spacing] = true;

            return arrTestsAvailable;
        }

        /// <summary>
        /// Column 0 of each row is the task's short name and column 1 its description; callers that
        /// pick a task by row number depend on this fixed order of 11 rows.
        /// </summary>
        public string[,] AdditionalTaskList(bool Solriza)
        {
            // The name comes from ProgramProperties and is used only in the description of row 5.
            string ProgramName = ProgramProperties.PerfectItName(Solriza);
            // The first dimension must stay at 11 to fit rows 0 to 10; adding a row without
            // growing it throws IndexOutOfRangeException.
            string[,] arrAdditionalTaskLists = new string[11, 2];
            arrAdditionalTaskLists[0, 0] = "Table of abbreviations";
            arrAdditionalTaskLists[0, 1] = "Makes a table of the abbreviations in the document and their definitions";
            arrAdditionalTaskLists[1, 0] = "Update table of contents";
            arrAdditionalTaskLists[1, 1] = "Updates the table of contents to the headings of the document";
            arrAdditionalTaskLists[2, 0] = "Update cross-references";
            arrAdditionalTaskLists[2, 1] = "Updates the cross-references and the numbers of figures and tables";
            arrAdditionalTaskLists[3, 0] = "Two spaces to one";
            arrAdditionalTaskLists[3, 1] = "Replaces two or more spaces in a row with one space";
            arrAdditionalTaskLists[4, 0] = "Remove trailing spaces";
            arrAdditionalTaskLists[4, 1] = "Removes the spaces at the ends of paragraphs";
            arrAdditionalTaskLists[5, 0] = "Summary of errors";
            // The name is wrapped in single quotes, so if PerfectItName returned Checker the text
            // would end with "since you started 'Checker'".
            arrAdditionalTaskLists[5, 1] = "Shows the places found and the changes made since you started '" + ProgramName + "'";
            arrAdditionalTaskLists[6, 0] = "Compile comments";
            arrAdditionalTaskLists[6, 1] = "Collects the text of the comments in the document in one report";
            arrAdditionalTaskLists[7, 0] = "Remove spaces before punctuation";
            arrAdditionalTaskLists[7, 1] = "Removes the spaces before commas, full stops and other punctuation";
            arrAdditionalTaskLists[8, 0] = "Accept all changes";
            arrAdditionalTaskLists[8, 1] = "Accepts all the tracked changes in the document";
            arrAdditionalTaskLists[9, 0] = "Delete all comments";
            arrAdditionalTaskLists[9, 1] = "Deletes all the comments in the document";
            arrAdditionalTaskLists[10, 0] = "Remove document properties";
            arrAdditionalTaskLists[10, 1] = "Removes the author and the other properties stored with the document";
            // A new array is built on every call, so a caller may change its copy without
            // affecting later calls.
            return arrAdditionalTaskLists;
        }


    }

}
