using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities 
{
    /// <summary>
    /// PACP mediainspection
    /// </summary>
    public class PacpMediaInspections : IMediaInspection
    {
        /// <summary>
        /// Gets or sets Video_Location.
        /// </summary>
        [PacpName("Video_Location")]
        public string VideoLocation { get; set; }

        /// <summary>
        /// Gets or sets MediaID.
        /// </summary>
        [PacpName("MediaID")]
        public int MediaId { get; set; }
        /// <summary>
        /// Gets or sets InspectionID.
        /// </summary>
        [PacpName("InspectionID")]
        public int InspectionId { get; set; }
        /// <summary>
        /// Gets or sets Video_Name.
        /// </summary>
        [PacpName("Video_Name")]
        public string VideoName { get; set; }
    }
}
