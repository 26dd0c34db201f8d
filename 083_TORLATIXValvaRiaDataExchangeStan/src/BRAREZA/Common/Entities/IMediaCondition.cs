namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    /// <summary>
    /// Media attached to one condition; the numbers in the summaries give the field order.
    /// </summary>
    public interface IMediaCondition
    {
        /// <summary>
        /// 1
        /// AUTO (R)
        /// </summary>
        int MediaCondId { get; set; }

        /// <summary>
        /// 2
        /// AUTO (R)
        /// </summary>
        int ConditionId { get; set; }

        /// <summary>
        /// 3
        /// ImageReference
        /// AUTO (R)
        /// </summary>
        string ImageReference { get; set; }

        /// <summary>
        /// 4
        /// ImagePath
        /// AUTO (R)
        /// </summary>
        string ImagePath { get; set; }

        /// <summary>
        /// 7
        /// AUTO (R)
        /// </summary>
        string VideoFile { get; set; }

        /// <summary>
        /// 8
        /// AUTO (R)
        /// </summary>
        string VideoFilePath { get; set; }
    }
}
