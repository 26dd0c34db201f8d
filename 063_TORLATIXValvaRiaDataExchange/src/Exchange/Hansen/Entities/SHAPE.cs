/*
 * A CodeLookup subclass that adds only the exchange name SHAPE.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("SHAPE")]
    internal class SHAPE : CodeLookup
    {
    }
}
