/*
 * Reads one source file into a list of rows, each a string-keyed map of values.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
    public interface IGisSourceFileReaderService
    {
        List<Dictionary<string, object>> ReadSourceData(string inputFile);
    }
}
