/*
 * Asynchronously produces a thumbnail result for a video path at a requested width and height.
 */
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Services
{
    public interface IVideoThumbnailService
    {
        Task<ThumbnailResult> GetThumbnail(string videoPath, int width, int height);
    }
}
