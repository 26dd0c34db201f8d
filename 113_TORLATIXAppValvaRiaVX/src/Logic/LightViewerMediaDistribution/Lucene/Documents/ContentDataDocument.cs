/*
 * Describes how one content-data record is stored in the Lucene index. The DocumentKey attribute
 * stamps each such document with Type=ContentData, so queries for this class match only those
 * documents.
 */
using Lucene.Net.Linq.Mapping;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents
{
    [DocumentKey(FieldName = "Type", Value = "ContentData")]
    public class ContentDataDocument : IDocument
    {
        [Field(Key = true)]
        public int Id { get; set; }
        public string ContentType { get; set; }
        public IEnumerable<string> BoundColumns { get; set; }
        public IEnumerable<string> BoundValues { get; set; }
    }
}
