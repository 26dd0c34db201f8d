/*
 * Describes one file in an export: the file it is read from, the file it is written to, and
 * whether the export used it.
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class ExportFileModel
    {
        public bool UsedDuringExport { get; set; }
        public string InputFile { get; set; }
        public string OutputFile { get; set; }
    }
}
