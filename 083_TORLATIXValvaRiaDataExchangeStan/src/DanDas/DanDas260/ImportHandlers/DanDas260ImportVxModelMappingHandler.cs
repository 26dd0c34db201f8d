/*
 * Gives the shared DanDas import mapping handler the standard name "DANDAS 2.6"; all other
 * behaviour is inherited unchanged.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ImportHandlers
{
    public class DanDas260ImportVxModelMappingHandler : DanDasImportVxModelMappingHandler
    {
        public override string DataExchangeStandard => "DANDAS 2.6";

        /// <summary>
        /// The successor handler is passed unchanged to the base constructor.
        /// </summary>
        public DanDas260ImportVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }
    }
}
