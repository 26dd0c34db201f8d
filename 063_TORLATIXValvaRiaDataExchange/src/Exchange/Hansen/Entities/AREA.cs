/*
 * Defines CodeLookup, a Code and Description pair tagged CODE and DESCRIPT, and AREA, a subclass
 * that adds only its exchange name.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    internal class CodeLookup : BaseAccessDataExchangeModel
    {
        [DataExchangeName("CODE")]
        public string Code { get; set; }

        [DataExchangeName("DESCRIPT")]
        public string Description { get; set; }
    }

    [DataExchangeName("AREA")]
    internal class AREA : CodeLookup
    {
    }
}
