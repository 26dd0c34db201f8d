/*
 * A CodeLookup subclass that adds only the exchange name SERVICE.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("SERVICE")]
    internal class SERVICE : CodeLookup
    {
    }
}
