/*
 * A CodeLookup subclass that adds only the exchange name SUBAREA.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("SUBAREA")]
    internal class SUBAREA : CodeLookup
    {
    }
}
