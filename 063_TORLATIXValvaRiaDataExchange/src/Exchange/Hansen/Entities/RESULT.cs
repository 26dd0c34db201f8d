/*
 * A CodeLookup subclass that adds only the exchange name RESULT.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("RESULT")]
    internal class RESULT : CodeLookup
    {
    }
}
