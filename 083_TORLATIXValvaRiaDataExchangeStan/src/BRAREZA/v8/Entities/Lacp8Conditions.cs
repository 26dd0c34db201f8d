/*
 * Holds one condition recorded in an inspection: a Distance, a code, dimension and percent values,
 * clock positions, remarks, a video time and a grade. Nullable types let Counter, Joint, the clock
 * values and Grade be absent, while Distance always has a value. Properties without a PacpName
 * attribute carry no separate name string.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class Lacp8Conditions
    {
        [PacpName("ConditionID")]
        public Guid ConditionId { get; set; }
        [PacpName("InspectionID")]
        public Guid InspectionId { get; set; }
        public decimal Distance { get; set; }
        public float? Counter { get; set; }
        [PacpName("LACP_Code")]
        public string LacpCode { get; set; }
        public string Continuous { get; set; }
        /// <summary>
        /// Dimension and percent values are strings, so nothing here checks that they are numeric.
        /// </summary>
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
        public int? Grade { get; set; }
    }
}
