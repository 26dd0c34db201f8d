/*
 * Classifies project file keys and relative directory paths as video, picture or media "Web"
 * content, and converts file keys between their local form and a remote form that adds a "/Web"
 * segment. All members are static, and the only state is read-only: compiled regexes, extension
 * lists and folder-name constants.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public static class MediaHelper
    {

        /// <summary>
        /// Each pattern is anchored at the start and expects backslash separators. It matches the
        /// folder's own Web subfolder, or a Web segment at any depth below it, such as
        /// "Picture\a\Web\thumbs". There is no end anchor, so anything after "Web" still matches.
        /// </summary>
        public static readonly Regex RegexIgnoreCleverScanWebDir = new Regex(@"^Module\\CleverScan(\\.*\\Web|\\Web)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        public static readonly Regex RegexIgnorePictureWebDir = new Regex(@"^Picture(\\.*\\Web|\\Web)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        public static readonly Regex RegexIgnoreVideoWebDir = new Regex(@"^Video(\\.*\\Web|\\Web)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public static readonly string[] VideoExtensions = { ".mpg", ".avi", ".mp2", ".wmv", ".mp4", ".mov", ".asf", ".m4v" };
        /// <summary>
        /// Unlike the video entries, these have no leading dot, so a key only has to end with the
        /// letters, for example "x/picture/photo.jpg" ending in "jpg".
        /// </summary>
        public static readonly string[] ImageExtensions = { "bmp", "jpg", "jpeg", "tiff", "emf", "exif", "png", "wmf" };

        public const string ALLOWED_IMAGE_EXTENSIONS_DESKTOP_TEXT = "*.gif, *.jpg, *.jpeg, *.png";
        public const string ALLOWED_IMAGE_EXTENSIONS_DESKTOP_FILTER = "*.gif;*.jpg;*.jpeg;*.png";

        private const string VIDEO_FOLDER = "video/";
        private const string CLEVERSCAN_FOLDER = "cleverscan/";
        private const string PICTURE_FILE = "picture/";

        /// <summary>
        /// The folder name may appear anywhere in the key, and the case of the folder and the
        /// extension is ignored. For example, "Video/clip.MP4" gives true, but "docs/clip.mp4"
        /// gives false.
        /// </summary>
        public static bool IsVideoFile(string fileKey)
        {
            return (fileKey.IndexOf(VIDEO_FOLDER, StringComparison.InvariantCultureIgnoreCase) >= 0 ||
                    fileKey.IndexOf(CLEVERSCAN_FOLDER, StringComparison.InvariantCultureIgnoreCase) >= 0) &&
                   VideoExtensions.Any(fileKey.ToLowerInvariant().EndsWith);
        }

        public static bool IsPictureFile(string fileKey)
        {
            return (fileKey.IndexOf(PICTURE_FILE, StringComparison.InvariantCultureIgnoreCase) >= 0) &&
                   ImageExtensions.Any(fileKey.ToLowerInvariant().EndsWith);
        }

        /// <summary>
        /// "/Web" is inserted before the last slash, so "picture/a.jpg" becomes
        /// "picture/Web/a.jpg". With no slash, the index is -1 and is clamped to 0, so "a.jpg"
        /// becomes "/Weba.jpg".
        /// </summary>
        public static string ToRemoteMediaFileKey(string fileKey)
        {
            return fileKey.Insert(Math.Max(0, fileKey.LastIndexOf('/')), "/Web");
        }

        public static string WithoutExtension(string remoteFileKey)
        {
            // The last dot in the whole key is used, even if it sits in a folder name: "a.b/c"
            // becomes "a".
            var index = remoteFileKey.LastIndexOf('.');
            if (index >= 0)
            {
                remoteFileKey = remoteFileKey.Substring(0, index);
            }
            return remoteFileKey;
        }

        /// <summary>
        /// Reverses ToRemoteMediaFileKey by deleting every case-sensitive "/Web" occurrence:
        /// "picture/Web/a.jpg" becomes "picture/a.jpg".
        /// </summary>
        public static string ToLocalMediaFileKey(string fileKey)
        {
            if (fileKey.Contains("/Web"))
            {
                return fileKey.Replace("/Web", string.Empty);
            }
            return fileKey;
        }

        public static bool InsideMediaWebDirectory(string dirRelativePath)
        {
            return RegexIgnoreCleverScanWebDir.IsMatch(dirRelativePath)
                || RegexIgnorePictureWebDir.IsMatch(dirRelativePath)
                || RegexIgnoreVideoWebDir.IsMatch(dirRelativePath);
        }
    }
}
