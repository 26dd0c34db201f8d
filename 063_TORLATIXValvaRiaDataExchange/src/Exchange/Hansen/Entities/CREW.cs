/*
 * A CodeLookup subclass that adds only the exchange name CREW.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("CREW")]
    internal class CREW : CodeLookup
    {
    }
}
