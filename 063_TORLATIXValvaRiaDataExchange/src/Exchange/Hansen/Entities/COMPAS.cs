/*
 * A CodeLookup subclass that adds only the exchange name COMPAS.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("COMPAS")]
    internal class COMPAS : CodeLookup
    {
    }
}
