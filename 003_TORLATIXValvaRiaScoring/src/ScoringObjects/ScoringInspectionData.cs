/*
 * Carries inspection-level inputs for scoring as plain properties with no logic: status flags,
 * inspected length, coefficients and a catalog reference. Only PK, Completed and Abandoned are
 * non-nullable.
 */
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using System;

namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    public class ScoringInspectionData
    {
        public long? Control { get; set; }
        public Guid? Catalog_REF { get; set; }
        public bool Completed { get; set; }
        public bool Abandoned { get; set; }
        public decimal? InspectedLength { get; set; }
        public decimal? StatDrainCoeff { get; set; }
        public decimal? StatHydraulicCoeff { get; set; }
        public decimal? StatWaterCoeff { get; set; }
        public int? StatStatePoints { get; set; }
        public Guid PK { get; set; }
        public bool? IsImperial { get; set; }
        public string RunOff { get; set; }
    }
}
