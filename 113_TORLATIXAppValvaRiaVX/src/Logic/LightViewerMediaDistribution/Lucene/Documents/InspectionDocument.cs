/*
 * Maps an inspection record to a Lucene document tagged Type=Inspection. Besides the key Id and
 * the bound column and value lists, it carries a name and an integer ContentDocumentId.
 */
using Lucene.Net.Linq.Mapping;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents
{
    [DocumentKey(FieldName = "Type", Value = "Inspection")]
    public class InspectionDocument : IDocument
    {
        [Field(Key = true)]
        public int Id { get; set; }
        public string ContentType { get; set; }
        public string Name { get; set; }
        public int ContentDocumentId { get; set; }
        public IEnumerable<string> BoundColumns { get; set; }
        public IEnumerable<string> BoundValues { get; set; }
    }
}
