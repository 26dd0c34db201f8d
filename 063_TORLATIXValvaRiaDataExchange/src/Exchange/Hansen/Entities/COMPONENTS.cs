/*
 * A CodeLookup subclass that adds only the exchange name COMPONENTS.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("COMPONENTS")]
    internal class COMPONENTS : CodeLookup
    {
    }
}
