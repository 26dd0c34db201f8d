/*
 * Holds one media reference for a condition: an image reference and path, plus a video file name
 * and path, linked by ConditionID. It implements IMediaCondition, and PACP keeps these in its
 * LacpMediaConditions list.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    public class LacpMediaConditions : IMediaCondition
    {
        [PacpName("MediaCondID")]
        public int MediaCondId { get; set; }

        [PacpName("ConditionID")]
        public int ConditionId { get; set; }

        [PacpName("Image_Reference")]
        public string ImageReference { get; set; }

        [PacpName("Image_Path")]
        public string ImagePath { get; set; }

        [PacpName("Video_File")]
        public string VideoFile { get; set; }

        [PacpName("Video_File_Path")]
        public string VideoFilePath { get; set; }
    }
}
