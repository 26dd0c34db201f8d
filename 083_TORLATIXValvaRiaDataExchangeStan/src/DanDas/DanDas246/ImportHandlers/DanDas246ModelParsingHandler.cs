/*
 * Gives the shared DANDAS parsing handler an empty 2.4.6 model to parse into. The model comes
 * pre-set with a 2.4.6 manhole report group and two separate 2.4.6 TV inspection groups, one for
 * TVInspektionLedningGroup and one for TVInspektionStikGroup, so their XML namespaces apply.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.ImportHandlers
{
    public class DanDas246ModelParsingHandler : DanDasModelParsingHandler
    {
        public DanDas246ModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        public override DanDasModelCommon CreateStandardModel()
        {
            return new DanDasModel246 { Broendrapport2010Group = new Broendrapport2010Group246(), TVInspektionLedningGroup = new TVInspektionGroup246(), TVInspektionStikGroup = new TVInspektionGroup246() };
        }
    }
}
