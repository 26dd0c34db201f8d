using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
    }
}
