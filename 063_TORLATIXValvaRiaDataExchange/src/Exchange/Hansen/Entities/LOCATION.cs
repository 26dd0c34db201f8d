/*
 * A CodeLookup subclass that adds only the exchange name LOCATION.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("LOCATION")]
    internal class LOCATION : CodeLookup
    {
    }
}
