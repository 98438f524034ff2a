namespace TorvoTor.PerfectIt.Core
{
    public class TestsAvailable
    {
        public TestsAvailable()
        {

        }

        public bool[] arrTestsAvailable(bool SolrizaVersion = false)
        {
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
            if (SolrizaVersion)
            {
                arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_document_heading_hyperlinks] = true;
                arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_table_captions] = true;
            }

            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_document_heading_consistency] = false;

            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_citation_structure] = false;
            arrTestsAvailable[(int)PerfectIt.TestsIdentifier.check_citation_capitalisation] = false;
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

        public string[,] AdditionalTaskList(bool Solriza)
        {
            string ProgramName = ProgramProperties.PerfectItName(Solriza);
            string[,] arrAdditionalTaskLists = new string[11, 2];
            arrAdditionalTaskLists[0, 0] = "manual_headings";
            arrAdditionalTaskLists[0, 1] = "manual_headings_click";
            arrAdditionalTaskLists[1, 0] = "check_document_heading_styles";
            arrAdditionalTaskLists[1, 1] = "duplicate_heading_styles_detail";
            arrAdditionalTaskLists[2, 0] = "check_document_heading_numbers";
            arrAdditionalTaskLists[2, 1] = "numbers_headings_detail";
            arrAdditionalTaskLists[3, 0] = "check_document_heading_hyperlinks";
            arrAdditionalTaskLists[3, 1] = "heading_hyperlinks";
            arrAdditionalTaskLists[4, 0] = "check_headings_double_letters";
            arrAdditionalTaskLists[4, 1] = "headings_double_detail";
            arrAdditionalTaskLists[5, 0] = "check_headings_no_apostrophe";
            arrAdditionalTaskLists[5, 1] = "headings_apostrophe_detail" + ProgramName + "'";
            arrAdditionalTaskLists[6, 0] = "check_headings_punctuation";
            arrAdditionalTaskLists[6, 1] = "headings_punctuation";
            arrAdditionalTaskLists[7, 0] = "check_document_heading_consistency";
            arrAdditionalTaskLists[7, 1] = "heading_structure_detail";
            arrAdditionalTaskLists[8, 0] = "check_grammar_changes_headings";
            arrAdditionalTaskLists[8, 1] = "grammar_detail_Headings";
            arrAdditionalTaskLists[9, 0] = "check_heading_capitalisation_not_base";
            arrAdditionalTaskLists[9, 1] = "check_heading_capitalisation_not_base_detail";
            arrAdditionalTaskLists[10, 0] = "check_title_capitalisation_not_base";
            arrAdditionalTaskLists[10, 1] = "check_title_capitalisation_not_base_detail";
            return arrAdditionalTaskLists;
        }


    }

}
