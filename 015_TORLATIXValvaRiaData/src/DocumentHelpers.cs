/*
 * Maps file extensions to document type codes ("DOC_PIC" for images, "DOC_CLI" for videos, "UKN"
 * otherwise) and media type codes to relative picture or video folder paths.
 */
namespace TORLATIX.ValvaRia.Data
{
    using System.IO;
    using System.Linq;
    using TORLATIX.ValvaRia.Data.Interfaces;

    public static class DocumentHelpers
    {
        /// <summary>
        /// Entries are uppercase and compared against the uppercased extension, so ".jpg" also
        /// gives "DOC_PIC".
        /// </summary>
        private static string[] ImageExtensions = { ".BMP", ".GIF", ".JPG", ".JPEG", ".PNG" };
        private static string[] VideoExtensions = { ".MPG", ".MPEG", ".AVI", ".MP2", ".MP4", ".WMV" };

        public static string GetDocumentTypeFromExtension(string filePath)
        {
            // The extension includes the leading dot; a path without an extension yields an empty
            // string and falls through to "UKN".
            string ext = Path.GetExtension(filePath).ToUpperInvariant();

            if (ImageExtensions.Contains(ext))
            {
                return "DOC_PIC";
            }
            else if (VideoExtensions.Contains(ext))
            {
                return "DOC_CLI";
            }
            else
            {
                // Default media type
                return "UKN";
            }
        }

        public static string GetFilePathForTooltip(IObservationMedia media)
        {
            string type = media.OMM_Type;
            string objType = "";

            // For any other object type the subfolder segment stays empty.
            if (media.Type == ObjectType.SectionOrLateral)
            {
                objType = "Sec";
            }
            else if (media.Type == ObjectType.Node)
            {
                objType = "Nod";
            }

            // Codes starting with "PI" or "SP" map to the Picture folder and "CLI" to Video; any
            // other code gives an empty path.
            if (type.StartsWith("PI") || type.StartsWith("SP"))
            {
                return Path.Combine("Picture", objType, "");
            }
            else if (type.StartsWith("CLI"))
            {
                return Path.Combine("Video", objType, "");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// True only for the image and video extensions listed above.
        /// </summary>
        public static bool IsMediaFile(string filePath)
        {
            return GetDocumentTypeFromExtension(filePath) != "UKN";
        }
    }
}
