/*
 * Holds a draft's text together with its acronyms, capitalised phrases and per-paragraph info, all
 * as settable properties.
 */
using System;
using System.Collections.Generic;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    public interface IDraftData
    {
        String Acros { get; set; }

        String CappedPhrases { get; set; }

        List<ParagraphInfo> ParagraphInfo { get; set; }

        String Text { get; set; }
    }
}
