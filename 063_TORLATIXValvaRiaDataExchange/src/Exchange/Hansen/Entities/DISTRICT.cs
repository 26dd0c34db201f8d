/*
 * A CodeLookup subclass that adds only the exchange name DISTRICT.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("DISTRICT")]
    internal class DISTRICT : CodeLookup
    {
    }
}
