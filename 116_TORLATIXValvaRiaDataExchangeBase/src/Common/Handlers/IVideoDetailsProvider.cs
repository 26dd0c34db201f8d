/*
 * Declares the lookup that returns a VideoDetailsModel for the video at a given path.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public interface IVideoDetailsProvider
    {
        VideoDetailsModel GetMediaVideoModel(string videoPath);
    }
}
