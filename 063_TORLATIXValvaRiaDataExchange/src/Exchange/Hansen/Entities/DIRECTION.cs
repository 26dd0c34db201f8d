/*
 * A CodeLookup subclass that adds only the exchange name DIRECTION.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("DIRECTION")]
    internal class DIRECTION : CodeLookup
    {
    }
}
