using System.Drawing;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Services
{
    /// <summary>The outcome of making a video thumbnail: the image, or a failure.</summary>
    public class ThumbnailResult
    {
        private ThumbnailResult(bool isSuccess, Bitmap thumbnail)
        {
            IsSuccess = isSuccess;
            Thumbnail = thumbnail;
        }

        public bool IsSuccess { get; }
        public Bitmap Thumbnail { get; }

        public static ThumbnailResult Succcess(Bitmap thumbnail) => new ThumbnailResult(true, thumbnail);
        public static ThumbnailResult Failure() => new ThumbnailResult(false, null);
    }
}
