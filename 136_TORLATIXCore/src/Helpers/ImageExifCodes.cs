/*
 * Gives names to three numeric image metadata tag IDs for use when reading image properties.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Bitmap = System.Drawing.Bitmap;

namespace TORLATIX.Core.Helpers
{
    public enum ImageExifCodes
    {
        Title = 0x010E,
        UserComment = 0x9286,
        DateTaken = 0x9003

    }
}
