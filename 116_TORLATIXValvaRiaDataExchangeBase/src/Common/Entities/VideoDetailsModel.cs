/*
 * Holds a video's whole seconds and optional frame, and joins them into an end code with the frame
 * padded to three digits. For example, 12 seconds with frame 7 give "12007", and 12 seconds
 * without a frame give "12000".
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class VideoDetailsModel
    {
        public int? Frame { get; set; }
        public int TotalSeconds { get; set; }

        public string GetTimeEndCode()
        {
            return $"{TotalSeconds}{Frame?.ToString("D3") ?? "000"}";
        }
    }
}
