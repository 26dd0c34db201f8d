using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities 
{
    /// <summary>
    /// PACP mediacondition
    /// </summary>
    public class PacpMediaConditions : IMediaCondition
    {
        /// <summary>
        /// Gets or sets MediaCondID.
        /// </summary>
        [PacpName("MediaCondID")]
        public int MediaCondId { get; set; }
        /// <summary>
        /// Gets or sets ConditionID.
        /// </summary>
        [PacpName("ConditionID")]
        public int ConditionId { get; set; }
        /// <summary>
        /// Gets or sets Image_Reference.
        /// </summary>
        [PacpName("Image_Reference")]
        public string ImageReference { get; set; }
        /// <summary>
        /// Gets or sets Image_Path.
        /// </summary>
        [PacpName("Image_Path")]
        public string ImagePath { get; set; }
        /// <summary>
        /// Gets or sets Video_File.
        /// </summary>
        [PacpName("Video_File")]
        public string VideoFile { get; set; }
        /// <summary>
        /// Gets or sets Video_File_Path.
        /// </summary>
        [PacpName("Video_File_Path")]
        public string VideoFilePath { get; set; }
    }
}
