/*
 * A source and destination path pair consumed by FileExecutor.CopyMediaFiles.
 */
namespace TORLATIX.ValvaRia.Drone.Import.Common
{
    public class MediaFile
    {
        public string Source { get; set; }
        public string Destination { get; set; }
    }
}
