/*
 * Maps a content-details record to a Lucene document tagged Type=ContentDetailsData. The Id marked
 * as key identifies the document, and ContentDocumentId is stored as a plain integer.
 */
using Lucene.Net.Linq.Mapping;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents
{
    [DocumentKey(FieldName = "Type", Value = "ContentDetailsData")]
    public class ContentDetailsDataDocument : IDocument
    {
        [Field(Key = true)]
        public int Id { get; set; }
        public int ContentDocumentId { get; set; }
        public string ContentType { get; set; }
        public IEnumerable<string> BoundColumns { get; set; }
        public IEnumerable<string> BoundValues { get; set; }
    }
}
