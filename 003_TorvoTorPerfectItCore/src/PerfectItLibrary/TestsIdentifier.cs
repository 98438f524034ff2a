namespace TorvoTor.PerfectIt
{
    /// <summary>
    /// The checks and additional tasks that TestsAvailable switches on or off, as places in its list.
    /// </summary>
    public enum TestsIdentifier
    {
        inconsistency_check,
        frequent_phrase,
        abbreviation,
        argument_and_assertion,
        inconsistent_punctuation,
        sentence_and_paragraph_structure,
        repeated_words,
        sentence_and_paragraph_length,
        common_proofing,
        publish_tests,
        heading_capitalisation,
        inconsistent_terminology,
        intelligent_usage,
        mathematical_term_capitalisation,
        check_document_heading_numbers,
        check_document_heading_styles,
        run_document_slices,
        run_macro,
        check_document_heading_hyperlinks,
        check_table_captions,
        check_document_heading_consistency,
        check_citation_structure,
        check_citation_capitalisation,
        check_heading_capitalisation_not_base,
        check_title_capitalisation_not_base,
        check_headings_double_letters,
        check_headings_no_apostrophe,
        check_headings_punctuation,
        check_grammar_changes_headings,
        manual_headings,
        check_spelling_changes,
        check_column_widths,
        check_table_headings,
        check_table_header_formatting,
        check_table_spacing,
        check_merged_cells,
        check_table_capitalisation_not_base,
        check_equation_structure,
        check_figure_captions,
        check_captions_capitalisation_not_base,
        check_hidden_content,
        check_unresolved_cross_references,
        check_character_formatting,
        check_numbers_consistency,
        check_numbers_spacing
    }
}
