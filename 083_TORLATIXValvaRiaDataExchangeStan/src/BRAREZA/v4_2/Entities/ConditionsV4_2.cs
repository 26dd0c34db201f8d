/*
 * Data row for one inspection condition in the BRAREZA v4.2 export. Where the exported field name
 * differs from the property name, the PacpName attribute supplies it; each property's C# type
 * fixes how the value is held.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities
{
    /// <summary>
    /// The five properties without PacpName (Distance, Counter, Continuous, Joint, Remarks) carry
    /// no explicit field name.
    /// </summary>
    public class ConditionsV4_2
    {
        [PacpName("ConditionID")]
        public int ConditionId { get; set; }

        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        public decimal? Distance { get; set; }

        public float? Counter { get; set; }

        [PacpName("PACP_Code")]
        public string PacpCode { get; set; }

        public string Continuous { get; set; }

        [PacpName("Value_1st_Dimension")]
        public string Value1StDimension { get; set; }

        [PacpName("Value_2nd_Dimension")]
        public string Value2NdDimension { get; set; }

        [PacpName("Value_Percent")]
        public string ValuePercent { get; set; }

        public bool? Joint { get; set; }

        [PacpName("Clock_At_From")]
        public int? ClockAtFrom { get; set; }

        [PacpName("Clock_To")]
        public int? ClockTo { get; set; }

        public string Remarks { get; set; }

        [PacpName("VCR_Time")]
        public string VcrTime { get; set; }
    }
}
