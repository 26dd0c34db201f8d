/*
 * Scores objects under DIN 31051. Section results are taken from the defects, and the final values
 * are set by the base finalization plus add-on points. ModifyObjectRecord first copies asset
 * attributes into object record fields, defaulting missing ones to "0" and merging some waste
 * water types. For each defect, the grade is evaluated from the matched rating entry. When that
 * evaluation yields no score, the score is looked up from the grade in the LC_ID_RATING_IS list.
 * Continuous defects paired through cdNo are counted once; the pair zeroes its start record and
 * adds its length to SysDefLength.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    /// <summary>
    /// Provides entity scoring calculation according to DIN 31051
    /// </summary>
    public class ScoringDIN31051 : ScoringBase
    {
        public override string OldName
        {
            get { return "RateDIN31051Type"; }
        }

        internal override ScoringStandardMethod ScoringMethod
        {
            get { return ScoringStandardMethod.DIN31051; }
        }

        internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
        {
            if (scoringData.Asset.WasteWaterType != null)
            {
                // Types 0, 1, 5, 6 and 7 become "0", types 2 and 3 become "3", and any other value
                // passes through unchanged.
                switch (scoringData.Asset.WasteWaterType)
                {
                    case "0":
                    case "1":
                    case "5":
                    case "6":
                    case "7":
                        objectRecord["WasteWaterType"] = "0"; 
                        break;
                    case "2":
                    case "3":
                        objectRecord["WasteWaterType"] = "3"; 
                        break;
                    default: objectRecord["WasteWaterType"] = scoringData.Asset.WasteWaterType; break;
                }
            }
            else
                objectRecord["WasteWaterType"] = "0";

            // Only null falls back to "0"; an empty string is kept as it is.
            objectRecord["ProtectionArea"] = scoringData.Asset.ProtectionArea ?? "0";
            objectRecord["SoilType"] = scoringData.Asset.SoilType ?? "0";
            objectRecord["GroundWater"] = scoringData.Asset.GroundWater ?? "0";
        }

        /// <summary>
        /// After the base finalization, the target value is overwritten with the evaluated target
        /// value plus add-on points, but only if some defect had a positive grade. For example, 3
        /// plus 2 add-on points gives 5.
        /// </summary>
        internal override void FinalizeObjectScoring(ObjectRecord or, CatalogRatingObject r, ScoreAndGrade sg)
        {
            base.FinalizeObjectScoring(or, r, sg);

            if (or.SysDefCount > 0m)
            {
                or[r.Target_ID] = sg[r.TargetType].ToDecimal(4) + sg.m_addOnPoints;
                if (sg.m_addOnPoints > 0m)
                {
                    // The add-on points are truncated to an integer; when they are zero or less,
                    // StatePoints keeps its earlier value.
                    or.StatePoints = (int)sg.m_addOnPoints;
                }
            }
        }

        /// <summary>
        /// Rate a section object
        /// </summary>
        public override void Rate(ObjectRecord or)
        {
            ProceedScoring(or);
            FinalizeObjectScoring(or);
            RaiseEvent_ObjectCalculated(or);
        }

        public override void Rate(ObjectRecord or, DefectRecord dr)
        {
            ProceedScoring(or, dr);
        }

        /// <summary>
        /// scoring implementation for DIN 31051
        /// </summary>
        private void ProceedScoring(ObjectRecord or, DefectRecord dr)
        {
            var rd = Select(m_ratDefects, dr, or.ConstructionType, 0m, null);

            if (rd != null)
            {
                if (!string.IsNullOrEmpty(rd.Grade) || !string.IsNullOrEmpty(rd.Score))
                {

                    m_defGrade.Parse(rd.Grade);

                    var sg = Evaluate(ScoreClassType.Default, m_defGrade, dr);
                    dr.Grade = sg.m_grade.ToDecimal(4);

                    // Only the score comes from the list lookup; dr.Grade keeps the evaluated
                    // grade set just above.
                    if(sg.m_score.ToDecimal(4) == 0m)
                        sg = TranslateByList(dr.Grade, "LC_ID_RATING_IS");
                    
                    
                    dr.Score = sg.m_score.ToDecimal(4);

                    // Section results here are the maxima over single defects, not sums.
                    or.SysMaxScore = Math.Max(or.SysMaxScore, dr.Score);
                    or.SysMaxGrade = Math.Max(or.SysMaxGrade, dr.Grade);

                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out DefectRecord bef))
                        {
                            cdNo.Add(dr.ContinuousDefectNo, dr);
                            if (dr.Grade > 0m) or.SysDefCount += 1m;
                        }
                        else
                        {
                            // The start record's values have already entered the section maxima;
                            // zeroing clears only the record itself.
                            bef.Score = 0m;
                            bef.Grade = 0m;
                            // The start-to-end distance is added as it is, with no one-unit
                            // minimum.
                            decimal leng = dr.Distance - bef.Distance;
                            if (dr.Grade > 0m)
                                or.SysDefLength += leng;

                            cdNo.Remove(dr.ContinuousDefectNo);
                        }
                    }
                    else
                    {
                        if (dr.Grade > 0m)
                            or.SysDefCount += 1m;
                    }

                    RaiseEvent_DefectCalculated(dr);
                    dr.HasScoring = true;
                }
            }

            // Set even when no rating entry matched.
            dr.IsCalculated = true;
        }

        /// <summary>
        /// scoring implementation for DIN 31051
        /// </summary>
        private void ProceedScoring(ObjectRecord or)
        {

            // The counters start from zero so that the SysDefCount check in FinalizeObjectScoring
            // reflects this object only.
            ResetCalculationMembers();
            or.SysMaxScore = 0;
            or.SysMaxGrade = 0;
            or.SysDefCount = 0;
            or.SysDefPeak = 0;
            or.SysDefLength = 0;

            foreach (DefectRecord dr in or.Defects)
            {
                Rate(or, dr);
            }
        }
    }
}
