/*
 * Version record that adds date, software vendor, program, version number and API id to
 * XacpVersion, each tagged with PacpNameAttribute, the attribute the SQLite export handler hands
 * to its converter.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    public class Brareza8DbVersion : XacpVersion
    {
        [PacpName("Date")]
        public string Date { get; set; }

        [PacpName("SoftwareVendor")]
        public string SoftwareVendor { get; set; }

        [PacpName("SoftwareProgram")]
        public string SoftwareProgram { get; set; }

        [PacpName("SoftwareVersionNumber")]
        public string SoftwareVersionNumber { get; set; }

        [PacpName("APIID")]
        public string APIID { get; set; }
    }
}
