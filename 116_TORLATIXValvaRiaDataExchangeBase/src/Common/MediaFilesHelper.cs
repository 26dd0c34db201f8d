/*
 * Derives an inspection's video file, record type, video counter text and picture flag from its
 * observations and their media entries. GetVideoFile is the shared step: it takes the nearest
 * non-deleted observation by distance and the first video entry on it, and the file-name and
 * record-type helpers build on that result.
 */
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public class MediaFilesHelper
    {
        private const string VALVARIA_MEDIA_VIDEO_TYPE = "CLI";
        private const string VALVARIA_MEDIA_PICTURE_TYPE = "PI1";
        private const string VALVARIA_MEDIA_SCANNER_MEDIA_EXTENSION = "ipf";
        private const string VIDEO_DIGITAL_MEDIA_TYPE = "D";
        private const string VIDEO_PANORAMO_MEDIA_TYPE = "P";

        /// <summary>
        /// Gets the video file name.
        /// </summary>
        /// <param name="inspection">The inspection.</param>
        public static string GetVideoFileName(SECINSP inspection)
        {
            return GetVideoFile(inspection)?.OMM_FileName;
        }

        public static SECOBSMM GetVideoFile(SECINSP inspection)
        {
            return GetVideoFile(inspection.SECOBS.ToList());
        }

        public static string GetVideoFileName(System.Collections.Generic.List<SECOBS> secObs)
        {
            return GetVideoFile(secObs)?.OMM_FileName;
        }

        public static SECOBSMM GetVideoFile(System.Collections.Generic.List<SECOBS> secObs)
        {
            SECOBSMM videoFile = null;

            // find first observation by distance
            var observation = secObs.OrderBy(x => x.OBS_Distance)
                .FirstOrDefault(x => !x.OBS_Deleted.HasValue);

            if (observation != null)
            {
                // find first video by mediafiles order
                videoFile = observation.SECOBSMM
                    .FirstOrDefault(x => x.OMM_Type.Equals(VALVARIA_MEDIA_VIDEO_TYPE));
            }

            return videoFile;
        }

        public static string GetRecordType(SECINSP inspection)
        {
            var videoFile = GetVideoFile(inspection);
            if (videoFile != null)
            {
                var ext = Path.GetExtension(videoFile.OMM_FileName);
                // The extension is lowercased and its dot removed, so "scan.IPF" gives "ipf" and
                // the panoramo type "P".
                if (ext?.ToLowerInvariant().TrimStart('.').Equals(VALVARIA_MEDIA_SCANNER_MEDIA_EXTENSION) == true)
                {
                    return VIDEO_PANORAMO_MEDIA_TYPE;
                }

                // Path.GetExtension returns an empty string, not null, for a name without an
                // extension, so "clip" and "clip.mpg" both give "D"; only a null file name reaches
                // the null result.
                if (ext != null)
                {
                    return VIDEO_DIGITAL_MEDIA_TYPE;
                }
            }

            return null;
        }

        public static string GetVideoCounter(SECINSP inspection)
        {
            // Unlike GetVideoFile, this does not skip deleted observations.
            return GetVideoCounter(inspection.SECOBS.OrderBy(x => x.OBS_Distance).FirstOrDefault());
        }

        public static string GetVideoCounter(SECOBS observation)
        {
            return observation != null && !string.IsNullOrWhiteSpace(observation.OBS_TimeCtr)
                ? observation.OBS_TimeCtr.SubstringSafe(0, 8).Replace(":", "")
                : "000000";
        }

        public static bool IsPictureAvailable(SECOBS observation)
        {
            return observation.SECOBSMM.Any(x => x.OMM_Type.Equals(VALVARIA_MEDIA_PICTURE_TYPE));
        }
    }
}
