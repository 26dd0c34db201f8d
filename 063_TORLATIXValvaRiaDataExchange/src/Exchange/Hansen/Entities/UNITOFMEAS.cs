/*
 * A CodeLookup subclass that adds only the exchange name UNITOFMEAS.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("UNITOFMEAS")]
    internal class UNITOFMEAS : CodeLookup
    {
    }
}
