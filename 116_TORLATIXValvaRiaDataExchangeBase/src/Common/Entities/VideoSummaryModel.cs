/*
 * Describes a video for a summary by file name, object type and end code, with a start code fixed
 * at "0".
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class VideoSummaryModel
    {
        public string FileName { get; set; }

        public string ObjectType { get; set; }

        public string TimeStartCode => "0";

        public string TimeEndCode { get; set; }
    }
}
