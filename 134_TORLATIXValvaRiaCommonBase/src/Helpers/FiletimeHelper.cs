/*
 * Supplies two dates for a file: its filesystem time, read as File.GetLastWriteTime, and the EXIF
 * date taken, which never falls back to the file time.
 */
using System;
using System.IO;
using TORLATIX.Core.Helpers;
using TORLATIX.ValvaRia.MediaRenaming.Utilities;

namespace TORLATIX.ValvaRia.CommonBase.Helpers
{
    public class FiletimeHelper : IFiletimeHelper
    {
        public DateTime? GetFilesystemCreationTime(string fullPath)
        {
            try
            {
                // A missing file yields null, and so does any exception thrown while reading, such
                // as a denied access.
                return File.Exists(fullPath) ? File.GetLastWriteTime(fullPath) : (DateTime?)null;
            }
            catch
            {
                return null;
            }
        }

        public DateTime? GetTakenTimeFromExif(string fullPath)
        {
            return ImageExifDataHelper.GetDateTakenWithoutFallbackToFiletime(fullPath);
        }
    }
}
