/*
 * Names an export target and a mapping file; an entry counts as valid when either the export name
 * or the mapping file is non-empty.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities
{
    public class MappingConfiguration
    {
        public string ExportFileName { get; set; }

        public string ExportExtension { get; set; }

        public string MappingFile { get; set; }

        public bool IsItemValid()
        {
            return !string.IsNullOrEmpty(ExportFileName) || !string.IsNullOrEmpty(MappingFile);
        }

        /// <summary>
        /// Joins name and extension with a dot, so "pipes" and "shp" give "pipes.shp".
        /// </summary>
        public string ExportFullName => ExportFileName + "." + ExportExtension;
    }
}
