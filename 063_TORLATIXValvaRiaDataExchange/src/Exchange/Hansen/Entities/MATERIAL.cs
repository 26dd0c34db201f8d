/*
 * A CodeLookup subclass that adds only the exchange name MATERIAL.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("MATERIAL")]
    internal class MATERIAL : CodeLookup
    {
    }
}
