/*
 * Holds static upload settings: PartSize is 100 × 1024 × 1024 = 104,857,600 bytes, and
 * AllowedDocumentExtensions lists lowercase, dot-prefixed file extensions.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.WebIntegration
{
    public static class WebUploadConfig
    {
        public const int PartSize = 100 * 1024 * 1024;

        /// <summary>
        /// This is a mutable public static field, so any change made at runtime is seen by every
        /// user of the list.
        /// </summary>
        public static List<string> AllowedDocumentExtensions = new List<string>
            { ".jpg", ".jpeg", ".bmp", ".tif", ".tiff", ".png", ".gif", ".xls", ".xlsx", ".doc", ".docx", ".ppt", ".pptx", ".pub", ".pubx", ".pdf", ".csv", ".msg", ".eml", ".ods", ".odt", ".odp", ".one", ".pps", ".xps", ".txt", ".xml", ".ini", ".tv3", ".wtp", ".dxf", ".dwg", ".eps", ".ai", ".kml", ".osm",  ".shp", ".shx", ".cpj", ".prj", ".dbf", ".rtree", ".tab", ".map", ".dat", ".fld", ".id", ".ind", ".gml", ".ttkgp", ".svg", ".mpg", ".mp2", ".mp4", ".avi", ".m4v", ".m4p", ".mov", ".zip", ".rar", ".7z", ".mdb", ".sdf", ".db3", ".htm", ".html", ".url", ".ver", ".lst", ".vx", ".isfc" };
    }
}
