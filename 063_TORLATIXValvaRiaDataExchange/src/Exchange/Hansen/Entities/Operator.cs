/*
 * A record exchanged as OPERATOR and held in HansenStandardModel.Operators. All seven fields are
 * strings, CREWLEAD included, and first, last and combined names are kept as separate fields.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("OPERATOR")]
    internal class Operator : BaseAccessDataExchangeModel
    {
        [DataExchangeName("CERTNO")]
        public string CertNo { get; set; }

        [DataExchangeName("CERTTYPE")]
        public string CertType { get; set; }

        [DataExchangeName("CODE")]
        public string Code { get; set; }

        [DataExchangeName("CREWLEAD")]
        public string CrewLead { get; set; }

        [DataExchangeName("FIRSTNAME")]
        public string FirstName { get; set; }

        [DataExchangeName("LASTNAME")]
        public string LastName { get; set; }

        [DataExchangeName("NAME")]
        public string Name { get; set; }
    }
}
