/*
 * Plain pair of text values describing one entry of an asset, with no behaviour.
 */
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using System;

namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    public class ScoringEntryData
    {
        public string PipeCondition { get; set; }

        public string Type { get; set; }
    }
}
