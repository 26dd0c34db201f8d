using NZPIM3_MOATA_XMLExport.ImportExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    /// <summary>
    /// Creates a listing of data exchange handlers. Handlers are to be combined with an importer or exporter.
    /// The handlers are chained together to form a workflow the import / export work is handled one step after
    /// the other
    /// </summary>
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
    }
}
