/*
 * Ties the shared DanDas import mapping handler to DANDAS 2.5.2. It adds no mapping of its own; it
 * only passes the successor to the base handler and reports the standard name.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ImportHandlers
{
    public class DanDas252ImportVxModelMappingHandler : DanDasImportVxModelMappingHandler
    {
        public DanDas252ImportVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        public override string DataExchangeStandard
        {
            get { return "DANDAS 2.5.2"; }
        }
    }
}
