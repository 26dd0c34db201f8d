/*
 * Holds the asset attributes passed to the scoring standards as plain settable properties with no
 * logic. Most attributes are strings, and its numbers and dates are nullable. ScoringWSA reads
 * Type to leave nodes or manholes alone and reads ConstructionDate to set an age class for every
 * other asset.
 */
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using System;
using TORLATIX.ValvaRia.Scoring.RatingClasses;

namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    public class ScoringAssetData
    {
        public Guid PK { get; set; }

        public string Material { get; set; }

        public string SoilType { get; set; }

        public string GroundWater { get; set; }

        public string RetainIncidence { get; set; }

        public string Surface { get; set; }

        /// <summary>
        /// When null, ScoringWSA.ModifyObjectRecord skips the age calculation and keeps the middle
        /// class "2".
        /// </summary>
        public DateTime? ConstructionDate { get; set; }

        public string Drainage { get; set; }

        public string WasteWaterType { get; set; }

        public string ProtectionArea { get; set; }

        public string Usage { get; set; }

        public string LiningType { get; set; }

        public string DataState { get; set; }

        public string Shape { get; set; }

        public string Key { get; set; }

        public decimal? Size1 { get; set; }

        public int? SortOrder { get; set; }

        public string Type { get; set; }

        public decimal? CoF { get; set; }

        public decimal? PipeLength { get; set; }

        public int? PipeCount { get; set; }

        public decimal? Length { get; set; }

        public decimal? DepthToInvert { get; set; }

        public string Situation { get; set; }
    }
}
