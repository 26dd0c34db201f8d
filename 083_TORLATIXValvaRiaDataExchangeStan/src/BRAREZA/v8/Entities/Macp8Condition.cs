namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    using System;
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    /// <summary>
    ///     Represents a MACP condition from a file.
    /// </summary>
    public class Macp8Condition
    {
        /// <summary>
        ///     Gets or sets the condition id.
        /// </summary>
        [PacpName("ConditionID")]
        public Guid ConditionId { get; set; }

        /// <summary>
        ///     Gets or sets the inspection id.
        /// </summary>
        [PacpName("InspectionID")]
        public Guid InspectionId { get; set; }

        /// <summary>
        ///     Gets or sets the distance.
        /// </summary>
        [PacpName("Distance")]
        public string Distance { get; set; }

        /// <summary>
        ///     Gets or sets the counter.
        /// </summary>
        [PacpName("Counter")]
        public double Counter { get; set; }

        /// <summary>
        ///     Gets or sets the MH component id.
        /// </summary>
        [PacpName("MH_Component_ID")]
        public string MhComponentId { get; set; }

        /// <summary>
        ///     Gets or sets the MACP code.
        /// </summary>
        [PacpName("MACP_Code")]
        public string MacpCode { get; set; }

        /// <summary>
        ///     Gets or sets the continuous MACP code.
        /// </summary>
        [PacpName("Continuous")]
        public string Continuous { get; set; }

        /// <summary>
        ///     Gets or sets the value 1 st dimension.
        /// </summary>
        [PacpName("Value_1st_Dimension")]
        public string Value1StDimension { get; set; }

        /// <summary>
        ///     Gets or sets the value 2 nd dimension.
        /// </summary>
        [PacpName("Value_2nd_Dimension")]
        public string Value2NdDimension { get; set; }

        /// <summary>
        ///     Gets or sets the value percent.
        /// </summary>
        [PacpName("Value_Percent")]
        public string ValuePercent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether joint.
        /// </summary>
        [PacpName("Joint")]
        public bool Joint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether step.
        /// </summary>
        [PacpName("Step")]
        public bool Step { get; set; }

        /// <summary>
        ///     Gets or sets the clock at from.
        /// </summary>
        [PacpName("Clock_At_From")]
        public int? ClockAtFrom { get; set; }

        /// <summary>
        ///     Gets or sets the clock to.
        /// </summary>
        [PacpName("Clock_To")]
        public int? ClockTo { get; set; }

        /// <summary>
        ///     Gets or sets the remarks.
        /// </summary>
        [PacpName("Remarks")]
        public string Remarks { get; set; }

        /// <summary>
        ///     Gets or sets the VCR time.
        /// </summary>
        [PacpName("VCR_Time")]
        public string VcrTime { get; set; }

        /// <summary>
        ///     Gets or sets the grade.
        /// </summary>
        [PacpName("Grade")]
        public int? Grade { get; set; }
    }
}
