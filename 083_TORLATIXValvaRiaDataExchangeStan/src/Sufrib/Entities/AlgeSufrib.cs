/*
 * Defines the header record: a property bag whose RecordType is "*ALGE" and whose string
 * properties each carry a DataExchangeName code. GroupSufrib holds one instance as
 * HeaderInformation, beside its section and node lists.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    /// <summary>
    /// This is the first object in the TrsFile. Must be only one in a file. This class contains Creator information etc.
    /// </summary>
    public class AlgeSufrib : ObjectSufrib
    {
        /// <summary>
        /// The record tag is a constant, so every AlgeSufrib reports the same RecordType through
        /// its override of the abstract member of ObjectSufrib.
        /// </summary>
        private const string RECORD_TYPE = "*ALGE";
        public override string RecordType => RECORD_TYPE;

        [DataExchangeName("ABA")] public string Norm { get; set; }
        [DataExchangeName("AAM")] public string ClientName { get; set; }
        [DataExchangeName("AAN")] public string City { get; set; }
        [DataExchangeName("ABB")] public string OriginalCodingSystem { get; set; }
        [DataExchangeName("ABE")] public string InspectionMethod { get; set; }
        [DataExchangeName("ABH")] public string ContractorName { get; set; }
        [DataExchangeName("ABI")] public string ProjectRef2 { get; set; }
        [DataExchangeName("ABJ")] public string ProjectRef1 { get; set; }
        [DataExchangeName("ABP")] public string ReasonOfInspection { get; set; }
        [DataExchangeName("ADF")] public string Comment { get; set; }
        [DataExchangeName("ABR")] public string RibFilePath { get; set; }
        [DataExchangeName("ABR")] public string RmbFilePath { get; set; }
    }
}
