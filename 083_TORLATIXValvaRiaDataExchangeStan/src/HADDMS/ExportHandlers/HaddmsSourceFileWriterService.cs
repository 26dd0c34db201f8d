/*
 * Gives the base shape file writer an export provider set to the downstream shape direction.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public class HaddmsSourceFileWriterService : SourceFileWriterService
    {
        protected override IGisFileExportProvider GetShapeFileExportProvider()
        {
            return new ShapeFileExportProvider(ShapeDirection.Downstream);
        }
    }
}
