/*
 * Declares the contracts for data exchange handlers and their factory. A handler can process or
 * estimate a request on a DataExchangeContext. The factory picks export or import handlers, and
 * builds an import context, by standard name.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Extensions;
using TORLATIX.ValvaRia.DataExchange.Base.Common.StateServices;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public interface IDataExchangeHandler
    {
        void HandleRequest(DataExchangeContext context);

        void EstimateRequest(DataExchangeContext context);
    }

    public interface IDataExchangeHandlerFactory
    {
        IDataExchangeHandler GetExportHandler(string standardName);
        IDataExchangeHandler GetImportHandler(string standardName);
        DataExchangeContext GetImportContext(string standardName, DataExchangeImportConfig configInfo);
    }
}
