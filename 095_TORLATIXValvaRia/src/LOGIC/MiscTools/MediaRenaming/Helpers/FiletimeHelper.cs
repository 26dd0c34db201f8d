/*
 * Supplies file timestamps for renaming. GetFilesystemCreationTime reads the file's last-write
 * time and returns null when the file is missing or any exception occurs. GetTakenTimeFromExif
 * delegates to an EXIF reader that does not fall back to the filesystem time.
 */
using TORLATIX.ValvaRia.MediaRenaming.Utilities;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Helpers
{
    internal class FiletimeHelper : IFiletimeHelper
    {
        public DateTime? GetFilesystemCreationTime(string fullPath)
        {
            try
            {
                if (!File.Exists(fullPath)) return null;
                return File.GetLastWriteTime(fullPath);
            }
            catch
            {
                return null;
            }
        }

        public DateTime? GetTakenTimeFromExif(string fullPath)
        {
            return TORLATIX.Core.Helpers.ImageExifDataHelper.GetDateTakenWithoutFallbackToFiletime(fullPath);
        }
    }
}
