namespace TorvoTor.PerfectIt
{
    /// <summary>
    /// The checks and additional tasks that TestsAvailable switches on or off, as places in its list: each the
    /// engine's test number (TestTypes) that Choose Tests (OptionsForm) and the task pane's test menu read.
    /// </summary>
    public enum TestsIdentifier
    {
        inconsistency_check = 1,
        frequent_phrase = 2,
        abbreviation = 3,
        argument_and_assertion = 4,
        inconsistent_punctuation = 6,
        sentence_and_paragraph_structure = 7,
        repeated_words = 8,
        sentence_and_paragraph_length = 9,
        common_proofing = 12,
        publish_tests = 13,
        heading_capitalisation = 14,
        inconsistent_terminology = 16,
        intelligent_usage = 17,
        mathematical_term_capitalisation = 18,
        check_document_heading_numbers = 19,
        check_document_heading_styles = 20,
        run_document_slices = 21,
        run_macro = 23,
        // the Solriza edition also lists the revisions task (57); the other Solriza-only entry shares a place
        // that TestsAvailable then sets false, so it lists nothing more
        check_document_heading_hyperlinks = 57,
        check_table_captions = 5,
        check_document_heading_consistency = 5,
        check_citation_structure = 10,
        check_citation_capitalisation = 11,
        check_heading_capitalisation_not_base = 25,
        check_title_capitalisation_not_base = 27,
        check_headings_double_letters = 29,
        check_headings_no_apostrophe = 31,
        check_headings_punctuation = 33,
        check_grammar_changes_headings = 35,
        manual_headings = 36,
        check_spelling_changes = 37,
        check_column_widths = 38,
        check_table_headings = 39,
        check_table_header_formatting = 41,
        check_table_spacing = 42,
        check_merged_cells = 44,
        check_table_capitalisation_not_base = 45,
        check_equation_structure = 46,
        check_figure_captions = 47,
        check_captions_capitalisation_not_base = 48,
        check_hidden_content = 49,
        check_unresolved_cross_references = 50,
        check_character_formatting = 51,
        check_numbers_consistency = 52,
        check_numbers_spacing = 54
    }
}
