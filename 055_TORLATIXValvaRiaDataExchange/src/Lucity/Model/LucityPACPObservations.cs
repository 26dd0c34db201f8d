/*
 * Holds one PACP observation row as plain settable properties, with any attached documents kept
 * out of the JSON shape. Clock positions, grades and counters are nullable ints, distances and
 * footage are nullable decimals, and the two dimension values are nullable longs, so a missing
 * value stays null instead of 0.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    public class LucityPACPObservations : LucityBaseObject
    {
        /// <summary>
        /// Skipped by Newtonsoft.Json, so a deserialized observation has null here until code fills
        /// it.
        /// </summary>
        [JsonIgnore]
        public List<LucityDocument> Documents { get; set; }
        public string[] M_BrokenRules { get; set; }
        public int? M_ProcessID { get; set; }
        public int? M_RealGridID { get; set; }
        public string[][] R_OtherModuleProperties { get; set; }
        public int? AutoNumber { get; set; }
        public bool BuildingConnection { get; set; }
        public int? ClockAtOrFrom { get; set; }
        public int? ClockTo { get; set; }
        public decimal? ContinuousDefectFootage { get; set; }
        public string ContinuousDefectNumber { get; set; }
        public int? Counter { get; set; }
        public string CreatedBy { get; set; }
        public string CreationDateTime { get; set; }
        public decimal? Distance { get; set; }
        public bool DocumentAvailable { get; set; }
        public int? Grade { get; set; }
        public bool Joint { get; set; }
        public string LastModifiedBy { get; set; }
        public string LastModifiedDate { get; set; }
        public string LastModifiedTime { get; set; }
        public string NonStandardDefectCode { get; set; }
        public string NonStandardDefectType { get; set; }
        public int? OperationsAndMaintenanceGrade { get; set; }
        public int? OperationsAndMaintenanceNumber { get; set; }
        public string PACPCodeCode { get; set; }
        public string PACPCodeType { get; set; }
        /// <summary>
        /// Holds no object reference to an inspection; only this number is stored.
        /// </summary>
        public int? PACPRecordNumber { get; set; }
        public string Remarks { get; set; }
        public string RowVersion { get; set; }
        public int? SequenceNumber { get; set; }
        public int? StructuralGrade { get; set; }
        public int? StructuralNumber { get; set; }
        /// <summary>
        /// A string rather than a TimeSpan, so no time format is checked.
        /// </summary>
        public string VCRTime { get; set; }
        /// <summary>
        /// long? rather than int?, unlike the other integer fields.
        /// </summary>
        public long? ValueDimension1 { get; set; }
        public long? ValueDimension2 { get; set; }
        public decimal? ValuePercent { get; set; }
    }
}
