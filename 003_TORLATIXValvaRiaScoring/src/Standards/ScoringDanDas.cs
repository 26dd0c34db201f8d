/*
 * Computes a DanDas damage score using the same accumulate-then-logarithm scheme as the DAS
 * scorer, with extra rules. Each rated defect adds its grade times its affected length to
 * skadeprozenten. Continuous pairs from cdNo use the start-to-end distance, with at least one
 * unit, and zero their start record. Water-level codes VA, S1, S2 and S3 are collected in rating
 * order. After all defects are rated, their scores are rescaled by the distance to the next
 * water-level record or to the section end. The object pass then converts the sum to a score per
 * 100 length units and a grade rounded to one decimal, with overrides from the RB4, OS4, OB4, IN4
 * and FS4 flags.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringDanDas : ScoringBase
    {
        /// <summary>
        /// Damage sum for the current object, shared by the defect pass, CalculateWaterlevels and
        /// the object pass.
        /// </summary>
        private decimal skadeprozenten = 0;
        /// <summary>
        /// Set by any rated code starting with RB4, OS4, OB4 or IN4; forces the final grade to 10.
        /// </summary>
        private bool rb4Flag = false;
        /// <summary>
        /// Set by codes starting with FS4; lifts a final grade below 9 up to 9.
        /// </summary>
        private bool fs4Flag = false;
        public override string OldName
        {
            get { return "RateDanDasType"; }
        }

        internal override ScoringStandardMethod ScoringMethod
        {
            get { return ScoringStandardMethod.DanDas; }
        }

        /// <summary>
        /// Also replaces the water-level list, so each object starts with no collected records.
        /// </summary>
        internal override void ResetCalculationMembers()
        {
            base.ResetCalculationMembers();
            skadeprozenten = 0;
            rb4Flag = false;
            fs4Flag = false;
            waterlevelRecords = new List<DefectRecord>();
        }

        /// <summary>
        /// Water-level defects of the current object in the order they were rated;
        /// CalculateWaterlevels reads them after the loop.
        /// </summary>
        private List<DefectRecord> waterlevelRecords = new List<DefectRecord>();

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
        private void ProceedScoring(ObjectRecord or, DefectRecord dr)
        {
            // The record is collected before the rating lookup, so it is added whether or not a
            // rating entry matches.
            if (dr.Code == "VA" || dr.Code == "S1" || dr.Code == "S2" || dr.Code == "S3")
            {
                waterlevelRecords.Add(dr);

            }

            var rd = Select(m_ratDefects, dr, or.ConstructionType, 0m, null);

            if (rd != null)
            {
                if (!string.IsNullOrEmpty(rd.Grade) || !string.IsNullOrEmpty(rd.Score))
                {
                    // Guards Substring(0, 3) against codes shorter than three characters.
                    if (dr.Code.Length >= 3)
                    {
                        switch (dr.Code.Substring(0, 3)) {
                            case "RB4":
                            case "OS4":
                            case "OB4":
                            case "IN4":
                                rb4Flag = true;
                                break;
                            case "FS4": fs4Flag = true;
                            break;
                        }
                    }
                    m_defGrade.Parse(rd.Grade);
                    dr.Grade = Evaluate(ScoreClassType.Default, m_defGrade, dr).m_grade.ToDecimal(4);

                    if (dr.Code.StartsWith("PF") && dr.Code.Length >= 4)
                    {
                        if (dr.Code.Substring(4).Contains("D") || dr.Code.Substring(4).Contains("I") || dr.Code.Substring(4).Contains("F"))
                        {
                            if (dr.Code.Substring(2, 1) == "1")
                            {
                                dr.Grade = 0.5m;
                            }
                            else if (dr.Code.Substring(2, 1) == "2")
                            {
                                dr.Grade = 2m;
                            }
                            else if (dr.Code.Substring(2, 1) == "3")
                            {
                                dr.Grade = 4m;
                            }
                            else if (dr.Code.Substring(2, 1) == "4")
                            {
                                dr.Grade = 6m;
                            }
                        }
                    }

                    // Taken after the PF override, so the peak reflects the fixed grades.
                    or.SysDefPeak = Math.Max(or.SysDefPeak, dr.Grade);
                    
                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out DefectRecord bef))
                        {
                            cdNo.Add(dr.ContinuousDefectNo, dr);
                            if (dr.Grade > 0m) or.SysDefCount += 1m;
                        }
                        else
                        {
                            decimal leng = dr.Distance - bef.Distance;

                           

                            // Unlike the DAS scorer, the start record is zeroed and keeps no
                            // score.
                            bef.Score = 0m;
                            bef.Grade = 0m;

                            if (dr.Grade > 0m)
                            {
                                
                                // Distances under 1 are raised to one unit. For example, grade 2
                                // over 0.5 gives score 2.
                                if (leng >= 1)
                                {
                                    or.SysDefLength += leng;
                                    dr.Score = dr.Grade * leng;
                                }
                                else
                                {
                                    or.SysDefLength += 1;
                                    dr.Score = dr.Grade * 1;

                                }
                                skadeprozenten += dr.Score;
                            }
                          
                            cdNo.Remove(dr.ContinuousDefectNo);
                        }
                    }
                    else
                    {

                        if (dr.Grade > 0m)
                        {
                            or.SysDefCount++;
                            // One length unit, so an uncontinuous water-level defect's score
                            // equals its grade until CalculateWaterlevels rescales it.
                            dr.Score = dr.Grade * 1;
                            skadeprozenten += dr.Score;
                        }
                    }

                    RaiseEvent_DefectCalculated(dr);
                    dr.HasScoring = true;
                }
            }

            dr.IsCalculated = true;
        }

        private void ProceedScoring(ObjectRecord or)
        {
            ResetCalculationMembers();
            or.SysMaxScore = 0;
            or.SysMaxGrade = 0;
            or.SysDefCount = 0;
            or.SysDefLength = 0;
            or.SysDefPeak = 0;

            foreach (DefectRecord dr in or.Defects)
            {
                Rate(or, dr);
            }
            // Must run after every defect is rated, so that the next record's distance is known,
            // and before the sum is converted below.
            CalculateWaterlevels(or);
            or.SysDefMean = skadeprozenten;
            if(or.SectionLength != 0)
            or.SysMaxScore =  Math.Round(100*skadeprozenten/or.SectionLength,1);
            // For example, score 90.0 gives 5·log10(91) ≈ 9.795, rounded to 9.8.
            or.SysMaxGrade =  Math.Round(5*(decimal)Math.Log10((double)or.SysMaxScore +1),1);

            // RB4 and its sibling codes win outright; FS4 only raises grades below 9; other grades
            // above 10 are capped.
            if (rb4Flag)
            {
                or.SysMaxGrade =  10; 
                return;
            }
            if (or.SysMaxGrade < 9 && fs4Flag)
            {
                or.SysMaxGrade = 9;
                return;
            }
            if (or.SysMaxGrade > 10)
            {
                or.SysMaxGrade = 10;
                return;
            }
        }

        /// <summary>
        /// Each water-level score is multiplied by the distance to the next water-level record, or
        /// to the section end for the last one, and skadeprozenten swaps the old score for the new.
        /// For example, scores 2 at distance 10 and 3 at distance 30 in a 50-unit section become 40
        /// and 60.
        /// </summary>
        private void CalculateWaterlevels(ObjectRecord or)
        {
            for (int i = 0; i <= waterlevelRecords.Count - 1; i++)
            {
                decimal length = 0;
                if (i == waterlevelRecords.Count - 1)
                {
                    length = or.SectionLength - waterlevelRecords[i].Distance;
                }
                else
                {
                    length = waterlevelRecords[i + 1].Distance - waterlevelRecords[i].Distance;
                }
                // Removes the one-unit score first, so that only the length-weighted value stays
                // in the sum.
                skadeprozenten -= waterlevelRecords[i].Score;
                waterlevelRecords[i].Score = waterlevelRecords[i].Score * length;
                skadeprozenten += waterlevelRecords[i].Score;

            }
        }
        
    }
}
