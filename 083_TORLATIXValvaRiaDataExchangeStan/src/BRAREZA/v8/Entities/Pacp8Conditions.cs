/*
 * Describes one PACP condition row that refers to its inspection through InspectionId. Dimensions
 * and the percent value are strings, clock positions are nullable ints and Distance is a nullable
 * decimal. Distance, Counter, Continuous, Joint, Remarks and Grade carry no PacpName attribute.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class Pacp8Conditions
    {
        [PacpName("ConditionID")]
        public  Guid ConditionId { get; set; }

        [PacpName("InspectionID")]
        public  Guid InspectionId { get; set; }
        /// <summary>
        /// Distance is a nullable decimal and Counter a nullable float, so each can be absent on
        /// its own.
        /// </summary>
        public decimal? Distance { get; set; }
        public float? Counter { get; set; }

        [PacpName("PACP_Code")]
        public string PacpCode { get; set; }
		public string Continuous { get; set; }
        /// <summary>
        /// Both dimension values and the percent are held as strings, so any number inside them is
        /// stored as given and never parsed here.
        /// </summary>
        [PacpName("Value_1st_Dimension")]
        public string Value1StDimension { get; set; }

        [PacpName("Value_2nd_Dimension")]
        public string Value2NdDimension { get; set; }

        [PacpName("Value_Percent")]
        public string ValuePercent { get; set; }
        public bool? Joint { get; set; }

        /// <summary>
        /// Clock positions are nullable ints, so a condition with no clock reading keeps null
        /// rather than zero.
        /// </summary>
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
