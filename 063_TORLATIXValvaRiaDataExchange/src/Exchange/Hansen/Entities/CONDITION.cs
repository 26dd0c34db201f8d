/*
 * A CodeLookup subclass that adds only the exchange name CONDITION.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("CONDITION")]
    internal class CONDITION : CodeLookup
    {
    }
}
