/*
 * A CodeLookup subclass that adds only the exchange name OBMEASUOM.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("OBMEASUOM")]
    internal class OBMEASUOM : CodeLookup
    {
    }
}
