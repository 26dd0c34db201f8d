/*
 * A CodeLookup subclass that adds only the exchange name SURFACE.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("SURFACE")]
    internal class SURFACE : CodeLookup
    {
    }
}
