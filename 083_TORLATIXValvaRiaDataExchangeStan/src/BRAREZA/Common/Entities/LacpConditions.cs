/*
 * Holds one condition record as mutable properties, several of them tagged with a PacpName string.
 * PACP keeps these records in its LacpConditions list.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    public class LacpConditions
    {
        [PacpName("Value_Percent")]
        public string ValuePercent { get; set; }

        [PacpName("LACP_Code")]
        public string LacpCode { get; set; }

        /// <summary>
        /// This is a plain int, like ConditionId, so an unset value reads as 0 rather than null.
        /// </summary>
        [PacpName("ConditionID")]
        public int ConditionId { get; set; }

        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        /// <summary>
        /// Distance, Counter, Joint, the clock positions and Grade are nullable, so a missing value
        /// stays null instead of becoming zero or false.
        /// </summary>
        public decimal? Distance { get; set; }

        public float? Counter { get; set; }

        public string Continuous { get; set; }

        [PacpName("Value_1st_Dimension")]
        public string Value1StDimension { get; set; }

        [PacpName("Value_2nd_Dimension")]
        public string Value2NdDimension { get; set; }

        public bool? Joint { get; set; }

        [PacpName("Clock_At_From")]
        public int? ClockAtFrom { get; set; }

        [PacpName("Clock_To")]
        public int? ClockTo { get; set; }

        public string Remarks { get; set; }

        [PacpName("VCR_Time")]
        public string VcrTime { get; set; }

        public int? Grade { get; set; }
    }
}
