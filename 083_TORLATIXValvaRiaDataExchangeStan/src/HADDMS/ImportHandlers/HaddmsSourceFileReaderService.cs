/*
 * Reads tab and layer files through TatukReader, with downstream shape direction in both methods.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Tatuk;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    public class HaddmsSourceFileReaderService : SourceFileReaderService
    {
        protected override List<Dictionary<string, object>> ReadTabLayerData(string inputFile)
        {
            // The out value from the reader is discarded, so only the returned list of
            // dictionaries reaches the base reader service.
            return TatukReader.ReadTabLayerData(inputFile, ShapeDirection.Downstream, out var _);
        }

        protected override List<Dictionary<string, object>> ReadLayerData(string inputFile)
        {
            return TatukReader.ReadLayerData(inputFile, ShapeDirection.Downstream, out var _);
        }
    }
}
