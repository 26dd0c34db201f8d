/*
 * Plugs the 2.5.2 entity types into the shared DanDas parsing handler. Its only override builds
 * the empty model to be filled.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ImportHandlers
{
    public class DanDas252ModelParsingHandler : DanDasModelParsingHandler
    {
        public DanDas252ModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Each of the three groups is a new 2.5.2 instance instead of null.
        /// Broendrapport2010Group252, for one, starts with an empty report list, a firm group and a
        /// reference system.
        /// </summary>
        public override DanDasModelCommon CreateStandardModel()
        {
            return new DanDasModel252
            {
                Broendrapport2010Group = new Broendrapport2010Group252(),
                TVInspektionLedningGroup = new TVInspektionGroup252(),
                TVInspektionStikGroup = new TVInspektionGroup252()
            };
        }
    }
}
