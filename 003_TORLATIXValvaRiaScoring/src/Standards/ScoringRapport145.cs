/*
 * Scores an object to the Rapport145 method. Each defect gets a structural grade and score from
 * its rating rule, and the scores add up in InterimScoreS. The object-level run then turns that
 * sum into a score per 100 length units and a mean per defect. Continuous defects are paired
 * through the inherited cdNo dictionary, and the end of a pair replaces the start's single score
 * with score times length.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringRapport145 : ScoringBase
    {
        public override string OldName => "RateRAPPORT145Type";

        internal override ScoringStandardMethod ScoringMethod => ScoringStandardMethod.Rapport145;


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
            bool distanceScore;

            // The rule lookup uses profile 0 and no usage, so the defect alone chooses the rule;
            // every defect ends with IsCalculated set.
            var rat = Select(m_ratDefects, dr, 0, decimal.Zero, null);
            if (rat != null)
            {
                if (!string.IsNullOrEmpty(rat.Grade) || !string.IsNullOrEmpty(rat.Score))
                {
                    distanceScore = false;
                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out DefectRecord drLast))
                        {
                            cdNo.Add(dr.ContinuousDefectNo, dr);
                        }
                        else
                        {
                            // At the end of a continuous defect, the start's one-off score is
                            // replaced by score times length. With a score of 2 from 5 to 12, the
                            // start added 2; here 2 is removed and 7 × 2 = 14 is added, a net 14.
                            // The end neither counts as a defect nor raises the event.
                            decimal dist = dr.Distance - drLast.Distance;

                            dr.ScoreS = drLast.ScoreS;
                            dr.GradeS = drLast.GradeS;

                            or.InterimScoreS -= dr.ScoreS;
                            or.InterimScoreS += dist * dr.ScoreS;

                            // next interim distance scoring
                            cdNo.Remove(dr.ContinuousDefectNo);
                            distanceScore = true;
                        }
                    }

                    if (distanceScore == false)
                    {
                        ScoringExtensions.Parse(m_defGrade, rat.Grade, true);
                        ScoringExtensions.Parse(m_defScore, rat.Score, true);

                        ScoreAndGrade res, res2;

                        res = Evaluate(ScoreClassType.Structural, m_defGrade, dr);
                        res2 = Evaluate(ScoreClassType.Structural, m_defScore, dr);

                        // The grade comes from the grade formula and the score from the score
                        // formula, both evaluated in the structural class.
                        dr.GradeS = res.m_grade.ToDecimal(4);
                        dr.ScoreS = res2.m_score.ToDecimal(4);

                        // Interim score    
                        or.SysDefCount += 1;
                        or.InterimScoreS += dr.ScoreS;
                        or.SysDefPeak = Math.Max(or.SysDefPeak, dr.ScoreS);
                        or.SysMaxGrade = Math.Max(or.SysMaxGrade, dr.GradeS);

                        RaiseEvent_DefectCalculated(dr);

                        dr.HasScoring = true;
                    }
                }
            }
            dr.IsCalculated = true;
        }

        /// <summary>
        /// Resets the system fields and the base members, rates every defect in order, then derives
        /// the system values.
        /// </summary>
        private void ProceedScoring(ObjectRecord or)
        {
            ResetCalculationMembers();

            or.SysMaxScore = decimal.Zero;
            or.SysDefPeak = decimal.Zero;
            or.SysMaxGrade = decimal.Zero;
            or.SysDefCount = decimal.Zero;
            or.SysDefLength = decimal.Zero;
            or.SysDefMean = 0;
            or.InterimScoreS = decimal.Zero;

            // Calculate scores from defects
            foreach (var dr in or.Defects)
            {
                Rate(or, dr);
            }

            // calculating system rating
            if (or.InterimScoreS != decimal.Zero)
            {
                // With no interim score, both results stay zero. SysMaxScore scales the sum to 100
                // length units, so 14 over a 70-long section gives 20. SysDefMean divides the sum
                // by the number of point defects and continuous starts.
                if (or.SectionLength != decimal.Zero)
                    or.SysMaxScore = or.InterimScoreS * 100m / or.SectionLength;

                if (or.SysDefCount != decimal.Zero)
                    or.SysDefMean = or.InterimScoreS / or.SysDefCount;
            }
        }
    }
}
