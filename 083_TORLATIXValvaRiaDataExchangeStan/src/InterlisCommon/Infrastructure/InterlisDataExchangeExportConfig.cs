/*
 * Export settings extended with boolean switches for this format; the copying constructor takes
 * the base settings and then sets which media types to exclude.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Infrastructure
{
    public class InterlisDataExchangeExportConfig : DataExchangeExportConfig
    {
        public bool SeparateSectionAndNode { get; set; }
        public bool ExportDir { get; set; }

        public bool ExportObservationText { get; set; }

        public bool TurnInspectionAgainstFlow { get; set; }

        public bool AppendValvaRiaExtensions { get; set; }

        public InterlisDataExchangeExportConfig()
        {
        }

        public InterlisDataExchangeExportConfig(DataExchangeExportConfig baseConfig)
            : base(baseConfig)
        {
            // Replaces any exclusion list taken from the base settings with one holding only INC;
            // the parameterless constructor leaves the list untouched.
            MediaFileTypesToExclude = new[] { "INC" };
        }
    }
}
