/*
 * Holds one video record for an inspection, keyed by MediaID and InspectionID. It implements
 * IMediaInspection, and PACP keeps these in its LacpMediaInspections list.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    public class LacpMediaInspections : IMediaInspection
    {
        [PacpName("Video_Location")]
        public string VideoLocation { get; set; }

        [PacpName("MediaID")]
        public int MediaId { get; set; }

        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        [PacpName("Video_Name")]
        public string VideoName { get; set; }
    }
}
