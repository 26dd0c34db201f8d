/*
 * Describes one part of an asset for scoring with text and nullable numeric properties and no
 * logic.
 */
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using System;

namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    public class ScoringPartData
    {
        public string Type { get; set; }

        public string Number { get; set; }

        public string FrameFit { get; set; }

        public long? Condition { get; set; }
        public decimal? Height { get; set; }
        public string Sealing { get; set; }
        public string InsertType { get; set; }
    }
}
