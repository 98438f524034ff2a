/*
 * One occurrence found in a document: its range, its text as found and as fixed, undo text, labels
 * for the option buttons and the fix, always-find and never-find strings, the regex result, its
 * paragraph number and its fix status. Every member is settable, so an implementation is filled in
 * step by step.
 */
using System;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    public interface ILocation
    {
        IRange Range { get; set; }

        String TextDescription { get; set; }

        String OriginalText { get; set; }

        String FixText { get; set; }

        String UndoText { get; set; }

        String TopOptionButtonText { get; set; }

        String BottomOptionButtonText { get; set; }

        String FixDescriptionText { get; set; }

        String AlwaysFindTop { get; set; }

        String AlwaysFindBottom { get; set; }

        String NeverFind { get; set; }

        String RegexResult { get; set; }

        Int32 ParagraphNumber { get; set; }

        FixStatusTypes FixStatus { get; set; }
    }
}
