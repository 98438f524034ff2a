/*
 * Describes a document by its id, with arrays holding an expected type and the first words for its
 * paragraphs.
 */
using System;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    public interface IDocumentDescription
    {
        String Id { get; set; }

        ParagraphTypes.ExpectedType[] ParagraphType { get; set; }

        String[] FirstWords { get; set; }
    }
}
