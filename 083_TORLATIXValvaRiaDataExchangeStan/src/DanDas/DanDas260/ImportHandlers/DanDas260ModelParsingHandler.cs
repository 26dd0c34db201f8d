/*
 * Plugs version 2.6 model types into the shared DanDas parsing handler by overriding its model
 * factory; all other parsing behaviour is inherited.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ImportHandlers
{
    public class DanDas260ModelParsingHandler : DanDasModelParsingHandler
    {
        public DanDas260ModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        public override DanDasModelCommon CreateStandardModel()
        {
            // All three groups are created here rather than left null. Both TV inspection groups
            // use the same 2.6 group type, but each gets its own separate instance.
            return new DanDasModel260()
            {
                Broendrapport2010Group = new Broendrapport2010Group260(),
                TVInspektionLedningGroup = new TVInspektionGroup260(),
                TVInspektionStikGroup = new TVInspektionGroup260()
            };
        }
    }
}
