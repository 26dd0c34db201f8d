using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Scoring;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.FormShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ExportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
    }
}
