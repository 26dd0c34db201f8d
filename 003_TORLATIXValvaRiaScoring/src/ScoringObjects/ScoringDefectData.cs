/*
 * Holds one coded defect observation for scoring as plain properties. Its position comes from
 * Distance, or from Depth when Distance is null. ScoringData groups defects that have a CD_Code1
 * into continuous chains and sets the three IsCD flags on them.
 */
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;

namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    public class ScoringDefectData
    {
        public Guid PK { get; set; }

        /// <summary>
        /// ScoringData builds the chain key from the characters after the first, so codes that
        /// differ only in the first character fall into one chain.
        /// </summary>
        public string CD_Code1 { get; set; }

        public string OpCode { get; set; }

        public int? ClockPos1 { get; set; }

        public int? ClockPos2 { get; set; }

        public string Q1_Value { get; set; }

        public string Q2_Value { get; set; }

        public string Q3_Value { get; set; }

        public string O1_Value { get; set; }

        public string O2_Value { get; set; }

        public string O3_Value { get; set; }

        public bool? AtJoint { get; set; }

        public string Memo { get; set; }

        public int? SortOrder { get; set; }

        public string Char1 { get; set; }

        public string Char2 { get; set; }

        public long? CodeTypeFlags { get; set; }

        public decimal? RateValue { get; set; }

        public decimal? Distance { get; set; }

        public decimal? Depth { get; set; }

        public string PartType { get; set; }

        public bool IsCDStart { get; set; }

        public bool IsCDChange { get; set; }

        public bool IsCDEnd { get; set; }

        public string MaterialChange { get; set; }

        public int? ConstructionTypeChange { get; set; }
    }
}
