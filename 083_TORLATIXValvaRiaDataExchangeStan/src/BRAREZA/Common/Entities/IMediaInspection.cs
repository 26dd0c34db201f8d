namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    /// <summary>
    /// Video media for one inspection; the numbers in the summaries give field order, not the order
    /// declared here.
    /// </summary>
    public interface IMediaInspection
    {
        /// <summary>
        /// 4
        /// VideoLocation
        /// AUTO (R)
        /// </summary>
        string VideoLocation { get; set; }

        /// <summary>
        /// 1
        /// AUTO (R)
        /// </summary>
        int MediaId { get; set; }

        /// <summary>
        /// 2
        /// AUTO (R)
        /// </summary>
        int InspectionId { get; set; }

        /// <summary>
        /// 3
        /// AUTO (R)
        /// </summary>
        string VideoName { get; set; }
    }
}
