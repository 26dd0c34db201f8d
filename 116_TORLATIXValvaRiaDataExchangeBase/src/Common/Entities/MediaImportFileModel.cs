/*
 * Holds one media file for import as three plain settable strings: input file, type and file path.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class MediaImportFileModel
    {
        public string InputFile { get; set; }
        public string Type { get; set; }
        public string FilePath { get; set; }
    }
}
