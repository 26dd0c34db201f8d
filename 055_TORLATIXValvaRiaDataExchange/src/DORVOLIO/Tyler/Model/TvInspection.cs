/*
 * One inspection row that GetInspections reads from the inspections OData endpoint for a work
 * order. The reading comes in several typed forms (numeric, text, code, expression, date) beside
 * the plain Reading string, and nullable members stay null when the JSON leaves them out.
 * VxInspection attaches a SECINSP entity to the row in memory only.
 */
using TORLATIX.ValvaRia.Data.EF;
using Newtonsoft.Json;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class TvInspection
    {
        public int AssetInspectionId { get; set; }

        /// <summary>
        /// Nullable, so an inspection without a field id deserializes as null, not 0.
        /// </summary>
        public int? InspectionFieldId { get; set; }

        public int AssetId { get; set; }

        public int WorkOrderId { get; set; }

        public string WorkOrderNumber { get; set; }

        public string WorkOrderDescription { get; set; }

        public string WorkOrderStatus { get; set; }

        public string ActivityCode { get; set; }

        public string DepartmentCode { get; set; }

        public string Label { get; set; }

        public string Comment { get; set; }

        public string Reading { get; set; }

        public decimal? NumericReading { get; set; }

        public string TextReading { get; set; }

        public string CodeReading { get; set; }

        public string ExpressionReading { get; set; }

        public DateTime? DateReading { get; set; }

        public DateTime? Date { get; set; }

        public string Time { get; set; }

        public string Comments { get; set; }

        public bool? InspectionFailed { get; set; }

        public string InspectionStatus { get; set; }

        public bool? ConditionalAssessmentInspection { get; set; }

        public string InspectionFieldCodes { get; set; }

        /// <summary>
        /// JsonIgnore keeps this out of both reading and writing JSON, so it is never filled from a
        /// reply.
        /// </summary>
        [JsonIgnore]
        public SECINSP VxInspection { get; set; }
    }
}
