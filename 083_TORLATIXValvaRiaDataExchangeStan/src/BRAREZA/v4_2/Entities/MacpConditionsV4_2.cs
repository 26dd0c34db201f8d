/*
 * Condition row for a manhole (MACP) inspection in the v4.2 standard. It differs from
 * ConditionsV4_2 by the extra MH_Component_ID column, by MACP_Code replacing PACP_Code, and by
 * Counter being double? instead of float?. Every property names its field explicitly through
 * PacpName.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities
{
	using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

	public class MacpConditionsV4_2
    {
        [PacpName("ConditionID")]
        public int ConditionId { get; set; }

        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

	    [PacpName("Distance")]
	    public decimal? Distance { get; set; }

	    /// <summary>
	    /// double? here, while ConditionsV4_2 holds Counter as float?, so the two condition shapes
	    /// do not share one numeric type.
	    /// </summary>
	    [PacpName("Counter")]
	    public double? Counter { get; set; }

        [PacpName("MH_Component_ID")]
        public string MhComponentId { get; set; }

        [PacpName("MACP_Code")]
        public string MacpCode { get; set; }

        [PacpName("Continuous")]
        public string Continuous { get; set; }

        [PacpName("Value_1st_Dimension")]
        public string Value1StDimension { get; set; }

        [PacpName("Value_2nd_Dimension")]
        public string Value2NdDimension { get; set; }

        [PacpName("Value_Percent")]
        public string ValuePercent { get; set; }

        [PacpName("Joint")]
        public bool? Joint { get; set; }

        [PacpName("Clock_At_From")]
        public int? ClockAtFrom { get; set; }

        [PacpName("Clock_To")]
        public int? ClockTo { get; set; }

        [PacpName("Remarks")]
        public string Remarks { get; set; }

        [PacpName("VCR_Time")]
        public string VcrTime { get; set; }
    }
}
