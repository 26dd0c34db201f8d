using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    /// <summary>
    /// PACP conditions
    /// </summary>
    public class PacpConditions
    {
        /// <summary>
        /// Gets or sets Value_Percent.
        /// </summary>
        [PacpName("Value_Percent")]
        public string ValuePercent { get; set; }
        /// <summary>
        /// Gets or sets PACP_Code.
        /// </summary>
        [PacpName("PACP_Code")]
        public string PacpCode { get; set; }
        /// <summary>
        /// Gets or sets ConditionID.
        /// </summary>
        [PacpName("ConditionID")]
        public int ConditionId { get; set; }
        /// <summary>
        /// Gets or sets InspectionID.
        /// </summary>
        [PacpName("InspectionID")]
        public int InspectionId { get; set; }
        /// <summary>
        /// Gets or sets Distance.
        /// </summary>
        public Decimal? Distance { get; set; }
        /// <summary>
        /// Gets or sets Counter.
        /// </summary>
        public Single? Counter { get; set; }
        /// <summary>
        /// Gets or sets Continuous.
        /// </summary>
        public string Continuous { get; set; }
        /// <summary>
        /// Gets or sets Value_1st_Dimension.
        /// </summary>
        [PacpName("Value_1st_Dimension")]
        public string Value1StDimension { get; set; }
        /// <summary>
        /// Gets or sets Value_2nd_Dimension.
        /// </summary>
        [PacpName("Value_2nd_Dimension")]
        public string Value2NdDimension { get; set; }
        /// <summary>
        /// Gets or sets Joint.
        /// </summary>
        public Boolean? Joint { get; set; }
        /// <summary>
        /// Gets or sets Clock_At_From.
        /// </summary>
        [PacpName("Clock_At_From")]
        public Int32? ClockAtFrom { get; set; }
        /// <summary>
        /// Gets or sets Clock_To.
        /// </summary>
        [PacpName("Clock_To")]
        public Int32? ClockTo { get; set; }
        /// <summary>
        /// Gets or sets Remarks.
        /// </summary>
        public string Remarks { get; set; }
        /// <summary>
        /// Gets or sets VCR_Time.
        /// </summary>
        [PacpName("VCR_Time")]
        public string VcrTime { get; set; }
        /// <summary>
        /// Gets or sets Grade.
        /// </summary>
        public Int32? Grade { get; set; }
    }
}
