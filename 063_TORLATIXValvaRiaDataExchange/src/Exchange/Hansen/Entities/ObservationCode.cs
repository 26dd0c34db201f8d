/*
 * A record exchanged as OBSCODE. It declares its own Code and Description rather than inheriting
 * CodeLookup, and adds nullable integer type and key fields and a nullable double factor.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("OBSCODE")]
    internal class ObservationCode : BaseAccessDataExchangeModel
    {
        [DataExchangeName("CODE")]
        public string Code { get; set; }

        [DataExchangeName("CODETYPE")]
        public int? CodeType { get; set; }

        [DataExchangeName("DESCRIPT")]
        public string Description { get; set; }

        [DataExchangeName("OBKEY")]
        public int? ObKey { get; set; }

        [DataExchangeName("OBUOM")]
        public string ObUnitOfMeas { get; set; }

        [DataExchangeName("WTFACTOR")]
        public double? WTFactor { get; set; }
    }
}
