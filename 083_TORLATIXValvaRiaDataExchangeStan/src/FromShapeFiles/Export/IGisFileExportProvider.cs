/*
 * Declares one method, DoWrite, which takes a GisFileModel to write out.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export
{
    public interface IGisFileExportProvider
    {
        void DoWrite(GisFileModel fileModel);
    }
}
