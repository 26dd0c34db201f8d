/*
 * Maps one media entry to a Lucene document tagged Type=Media. Unlike the other document types it
 * has no bound lists, and holds FileName, Unit, Distance, TimeCtr and Description as separate
 * strings plus an integer SortOrder.
 */
using Lucene.Net.Linq.Mapping;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents
{
    [DocumentKey(FieldName = "Type", Value = "Media")]
    public class MediaDocument : IDocument
    {
        [Field(Key = true)]
        public int Id { get; set; }
        public string ContentType { get; set; }
        public int InspectionDocumentId { get; set; }
        public int ObservationDocumentId { get; set; }
        public string FileName { get; set; }
        public string Unit { get; set; }
        public string Distance { get; set; }
        public string TimeCtr { get; set; }
        public string Description { get; set; }
        public int SortOrder { get; set; }
    }
}
