/*
 * Registers the shared DANDAS import mapping under the label "DANDAS 2.4.6". It passes the
 * successor to the base handler and inherits all mapping behaviour unchanged.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.ImportHandlers
{
    public class DanDas246ImportVxModelMappingHandler : DanDasImportVxModelMappingHandler
    {
        public override string DataExchangeStandard => "DANDAS 2.4.6";

        public DanDas246ImportVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }
    }
}
