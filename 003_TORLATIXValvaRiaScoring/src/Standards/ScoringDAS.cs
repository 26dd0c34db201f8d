/*
 * Computes a DAS damage score for an object from its defects. The object-level Rate resets the
 * damage accumulator and two flag fields, rates each defect in order, then turns the accumulated
 * damage into a score per 100 length units of section and a logarithmic grade. Each rated defect
 * adds its grade times its affected length to skadeprozenten. A single defect counts one unit. A
 * continuous defect, paired through cdNo, counts its start-to-end distance, with at least one
 * unit. Codes beginning RB4 or FS4 set flags that force the final grade to 10 or raise it to at
 * least 9.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringDAS : ScoringBase
    {
        /// <summary>
        /// Damage sum for the current object, built up across the defect pass and read in the
        /// object pass.
        /// </summary>
        private decimal skadeprozenten = 0;
        /// <summary>
        /// Set when any rated defect code starts with RB4; forces the final grade to 10.
        /// </summary>
        private bool rb4Flag = false;
        /// <summary>
        /// Set when any rated defect code starts with FS4; lifts a final grade below 9 up to 9.
        /// </summary>
        private bool fs4Flag = false;
        public override string OldName
        {
            get { return "RateDASType"; }
        }

        internal override ScoringStandardMethod ScoringMethod
        {
            get { return ScoringStandardMethod.DAS; }
        }

        public override void Rate(ObjectRecord or)
        {
            ProceedScoring(or);
            FinalizeObjectScoring(or);
            RaiseEvent_ObjectCalculated(or);
        }

        /// <summary>
        /// Extends the base reset so that the accumulator and both flags apply to one object only.
        /// </summary>
        internal override void ResetCalculationMembers()
        {
            base.ResetCalculationMembers();
            skadeprozenten = 0;
            rb4Flag = false;
            fs4Flag = false;
        }

        public override void Rate(ObjectRecord or, DefectRecord dr)
        {
            ProceedScoring(or, dr);
        }
        private void ProceedScoring(ObjectRecord or, DefectRecord dr)
        {
            var rd = Select(m_ratDefects, dr, or.ConstructionType, 0m, null);

            if (rd != null)
            {
                if (!string.IsNullOrEmpty(rd.Grade) || !string.IsNullOrEmpty(rd.Score))
                {
                    // Guards Substring(0, 3), which would throw on codes shorter than three
                    // characters.
                    if (dr.Code.Length >= 3)
                    {
                        if (dr.Code.Substring(0, 3) == "RB4")
                        {
                            rb4Flag = true;
                        }

                        if (dr.Code.Substring(0, 3) == "FS4")
                        {
                            fs4Flag = true;
                        }
                    }

                    m_defGrade.Parse(rd.Grade);
                    dr.Grade = Evaluate(ScoreClassType.Default, m_defGrade, dr).m_grade.ToDecimal(4);
                    
                    // Keeps the highest single-defect grade, including the grades of continuous
                    // start records.
                    or.SysDefPeak = Math.Max(or.SysDefPeak, dr.Grade);

                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out DefectRecord bef))
                        {
                            cdNo.Add(dr.ContinuousDefectNo, dr);
                            // The start record is counted here, but its damage is added only when
                            // the end record arrives.
                            if (dr.Grade > 0m) or.SysDefCount += 1;
                        }
                        else
                        {
                            decimal leng = dr.Distance - bef.Distance;
                           
                            if (dr.Grade > 0m)
                            {
                        
                                // Lengths under 1 are raised to one unit. For example, grade 3
                                // over 0.4 gives score 3, and over 2.5 gives 7.5.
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
                                // The start record carries the same score as the end record, while
                                // the damage is summed once.
                                bef.Score = dr.Score;
                              
                            }
                            // Removing the number lets a later pair reuse it.
                            cdNo.Remove(dr.ContinuousDefectNo);
                        }
                    }
                    else
                    {
                        // A defect that is not continuous weighs one length unit.
                        if (dr.Grade > 0m)
                        {
                            or.SysDefCount += 1;
                            dr.Score = dr.Grade * 1;
                            skadeprozenten += dr.Score;
                        }
                    }

                    RaiseEvent_DefectCalculated(dr);
                    dr.HasScoring = true;
                }
            }

            // Set even when no rating entry matched, so every defect leaves the pass marked.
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
            // SysDefMean receives the raw damage sum, not an average.
            or.SysDefMean = skadeprozenten;
            // With zero section length the score stays 0, which gives grade 0 below.
            if (or.SectionLength != 0)
                or.SysMaxScore = 100 * skadeprozenten / or.SectionLength;
            // For example, damage 9 over section length 10 gives score 90 and grade 5·log10(91) ≈
            // 9.80.
            or.SysMaxGrade = 5 * (decimal)Math.Log10((double)or.SysMaxScore + 1);

            // RB4 wins over every other rule; FS4 only raises grades below 9; anything else above
            // 10 is capped at 10.
            if (rb4Flag)
            {
                or.SysMaxGrade = 10;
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
    }
}
