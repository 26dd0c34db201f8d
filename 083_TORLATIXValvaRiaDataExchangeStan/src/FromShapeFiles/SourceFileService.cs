/*
 * Classifies input paths by extension, ignoring case: .shp, .tab and .csv count as shape-file
 * sources and .json as JSON, while .dbf is declared but tested by neither method.
 */
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles
{
    public abstract class SourceFileService
    {
        public const string DBF_EXTENSION = ".dbf";
        public const string TAB_EXTENSION = ".tab";
        public const string SHP_EXTENSION = ".shp";
        public const string CSV_EXTENSION = ".csv";
        public const string JSON_EXTENSION = ".json";

        public bool IsShapeFile(string inputFile)
        {
            // GetExtension keeps the dot, so "Roads.SHP" gives ".shp"; a path with no extension
            // gives an empty string, which matches nothing.
            string extension = Path.GetExtension(inputFile)?.ToLower();
            
            return SHP_EXTENSION == extension || 
                   TAB_EXTENSION == extension || 
                   CSV_EXTENSION == extension;
        }

        public bool IsJsonFile(string inputFile)
        {
            string extension = Path.GetExtension(inputFile)?.ToLower();
            
            return JSON_EXTENSION == extension;
        }
    }
}
