/*
 * Converts between the application's PictureType and the video library's picture-type enum in both
 * directions, mapping the five matching members one to one.
 */
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.Tech.Multimedia;
using enmPictureTypes = global::ValvaRia.VideoInterfaces.enmPictureTypes;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Helpers;

public static class PictureTypeExtensions
{
    public static PictureType ToPictureType(this enmPictureTypes pictureType)
    {
        // Any value outside the five known members maps to None instead of throwing.
        return pictureType switch
        {
            enmPictureTypes.pctNone => PictureType.None,
            enmPictureTypes.pctBmp => PictureType.Bmp,
            enmPictureTypes.pctJpeg => PictureType.Jpeg,
            enmPictureTypes.pctPng => PictureType.Png,
            enmPictureTypes.pctTiff => PictureType.Tiff,
            _ => PictureType.None
        };
    }

    public static enmPictureTypes ToClsPictureType(this PictureType pictureType)
    {
        // Unknown values fall back to pctNone, so an unmapped value ends at None after a round
        // trip.
        return pictureType switch
        {
            PictureType.None => enmPictureTypes.pctNone,
            PictureType.Bmp => enmPictureTypes.pctBmp,
            PictureType.Jpeg => enmPictureTypes.pctJpeg,
            PictureType.Png => enmPictureTypes.pctPng,
            PictureType.Tiff => enmPictureTypes.pctTiff,
            _ => enmPictureTypes.pctNone
        };
    }
}
