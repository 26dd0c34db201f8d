/*
 * Classifies file names as video or picture by their extension, without regard to letter case.
 */
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    public class MediaHelper
    {
        private static readonly string[] m_videoExtensions = { ".mpg", ".avi", ".mp2", ".wmv", ".wmf", ".mp4", ".mov" };

        private static readonly string[] m_imageExtensions = { ".bmp", ".jpg", ".jpeg", ".gif", ".png" };

        public static bool IsVideoFile(string fileName)
        {
            // Lowercases first, so "Clip.MP4" matches ".mp4". A null name throws, and a name like
            // "a.jpgx" matches nothing.
            return m_videoExtensions.Any(fileName.ToLowerInvariant().EndsWith);
        }

        public static bool IsPictureFile(string fileName)
        {
            return m_imageExtensions.Any(fileName.ToLowerInvariant().EndsWith);
        }
    }
}
