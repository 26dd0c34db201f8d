/*
 * Sets up the shape-file parsing handler for this standard: the constructor gives the base class a
 * new standard model and a source reader service that reads every layer in downstream direction.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    public class HaddmsFromShapeFilesModelParsingHandler : FromShapeFilesModelParsingHandler
    {
        public HaddmsFromShapeFilesModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
            m_model = new FromShapeFilesStandardModel();
            m_fileReaderService = new HaddmsSourceFileReaderService();
        }
    }
}
