/*
 * Abstracts reading a file's Exif taken time and its filesystem creation time, each nullable.
 */
using System;

namespace TORLATIX.ValvaRia.MediaRenaming.Utilities
{
    public interface IFiletimeHelper
    {
        DateTime? GetTakenTimeFromExif(string fullPath);

        DateTime? GetFilesystemCreationTime(string fullPath);
    }
}
