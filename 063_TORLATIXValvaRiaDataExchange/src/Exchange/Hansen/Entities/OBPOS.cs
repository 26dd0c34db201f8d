/*
 * A CodeLookup subclass that adds only the exchange name OBPOS.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("OBPOS")]
    internal class OBPOS : CodeLookup
    {
    }
}
