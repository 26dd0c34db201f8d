using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    /// <summary>
    /// Handler that writes exported data to a file
    /// </summary>
    public class HaddmsGisExportDataToFileHandler : GisExportDataToFileHandler
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="successor">handler to execute afterwards</param>
        public HaddmsGisExportDataToFileHandler(DataExchangeHandler successor)
            : base(successor)
        {
            // Only the writer service differs from the base GIS file export.
            m_service = new HaddmsSourceFileWriterService();
        }
    }
}
