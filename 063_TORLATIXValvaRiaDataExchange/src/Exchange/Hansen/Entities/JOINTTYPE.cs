/*
 * A CodeLookup subclass that adds only the exchange name JOINTTYPE.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("JOINTTYPE")]
    internal class JOINTTYPE : CodeLookup
    {
    }
}
