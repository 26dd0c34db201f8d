/*
 * Reads a video file's frame rate and duration into a VideoDetailsModel, returning null when the
 * path is empty, the file does not exist or no duration can be read.
 */
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using System;
using System.IO;
using System.Reflection;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    internal class VideoDetailsProvider : IVideoDetailsProvider
    {
        public VideoDetailsModel GetMediaVideoModel(string videoPath)
        {
            if (String.IsNullOrEmpty(videoPath) || !File.Exists(videoPath))
            {
                return null;
            }

            clsMediaInfo mediaInfo = new clsMediaInfo(videoPath);

            var totalDuration = GetVideoMediaDuration(mediaInfo);

            if (totalDuration.HasValue)
            {
                // The int cast truncates TotalSeconds, so a duration of 12.9 becomes 12.
                return new VideoDetailsModel
                {
                    Frame = (int?)mediaInfo.FrameRate,
                    TotalSeconds = (int)totalDuration.Value,
                };
            }

            return null;
        }

        /// <summary>
        /// The duration is read by reflection from the private field m_Duration of clsMediaInfo; an
        /// absent field, or a value that is not a double, gives null.
        /// </summary>
        private double? GetVideoMediaDuration(clsMediaInfo mediaInfo)
        {
            return mediaInfo.GetType()
                .GetField("m_Duration", BindingFlags.NonPublic | BindingFlags.Instance)?
                .GetValue(mediaInfo) as double?;
        }
    }
}
