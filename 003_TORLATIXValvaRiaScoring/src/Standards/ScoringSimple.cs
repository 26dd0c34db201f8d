/*
 * Rates an object's defects against a catalog, without using their position along the section.
 * Rate(or) resets the calculation members, rates each defect in list order through Rate(or, dr),
 * then finalizes the object and raises the object event. For each matched defect, the grade and
 * score definitions are parsed into the shared m_defGrade and m_defScore and evaluated for the
 * three score classes. Defects that share a continuous-defect number are paired through cdNo, and
 * the end record takes over the start record's values.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Scoring.RatingClasses; using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core; namespace TORLATIX.ValvaRia.Scoring
{
    namespace Standards
    {
        public class ScoringSimple : ScoringBase
        {
            public override string OldName
            {
                get { return string.Empty; }
            }
            internal override ScoringStandardMethod ScoringMethod
            {
                get { return ScoringStandardMethod.Simple; }
            }

            public override void Rate(ObjectRecord or)
            {
                ProceedScoring(or);

                FinalizeObjectScoring(or);
                RaiseEvent_ObjectCalculated(or);
            }
            /// <summary>
            /// Called on its own, this skips the reset, so a continuous defect pairs with whatever
            /// is still waiting in cdNo from earlier calls.
            /// </summary>
            public override void Rate(ObjectRecord or, DefectRecord dr)
            {
                ProceedScoring(or, dr);
            }
            private void ProceedScoring(ObjectRecord or, DefectRecord dr)
            {
                // Takes the first non-zero quantity, or 0 when all three are zero; Quant1 = 0,
                // Quant2 = 5, Quant3 = 2 gives 5.
                decimal quantityDefect = new decimal[] { CoreLib.ToDecimal(dr.Quant1), CoreLib.ToDecimal(dr.Quant2), CoreLib.ToDecimal(dr.Quant3) }.FirstOrDefault(t => t != 0);

                CatalogRating result = Select(m_ratDefects, dr, or.ConstructionType, quantityDefect, or.ObjectUsage);
                // A null result fails both checks, so an unmatched defect gets no scores and no
                // HasScoring, but the event and IsCalculated below still follow.
                if (!string.IsNullOrEmpty(result?.Grade) || !string.IsNullOrEmpty(result?.Score))
                {
                    bool RemoveIt = false;
                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        DefectRecord pDR;
                        // The first record with a given number waits here as the start. The next
                        // record with that number copies the start's twelve values and zeroes them
                        // on the start, so they are counted only once. Removing the key lets the
                        // same number start a new pair.
                        if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out pDR))
                        {
                            cdNo.Add(dr.ContinuousDefectNo, dr);
                        }
                        else
                        {
                            dr.ScoreH = pDR.ScoreH;
                            dr.ScoreS = pDR.ScoreS;
                            dr.ScoreO = pDR.ScoreO;
                            dr.GradeH = pDR.GradeH;
                            dr.GradeS = pDR.GradeS;
                            dr.GradeO = pDR.GradeO;
                            dr.ScoreCountH = pDR.ScoreCountH;
                            dr.ScoreCountS = pDR.ScoreCountS;
                            dr.ScoreCountO = pDR.ScoreCountO;
                            dr.GradeCountH = pDR.GradeCountH;
                            dr.GradeCountS = pDR.GradeCountS;
                            dr.GradeCountO = pDR.GradeCountO;
                            pDR.ScoreH = pDR.ScoreS = pDR.ScoreO = pDR.GradeH = pDR.GradeS = pDR.GradeO = pDR.ScoreCountH = pDR.ScoreCountS = pDR.ScoreCountO = pDR.GradeCountH = pDR.GradeCountS = pDR.GradeCountO = 0;
                            cdNo.Remove(dr.ContinuousDefectNo);
                            RemoveIt = true;
                        }
                    }
                    if (!RemoveIt)
                    {
                        m_defGrade.Parse(result.Grade);
                        m_defScore.Parse(result.Score);
                        // cls 0 to 2 maps to score classes 1 to 3. Only a valid grade sets the
                        // class flag; a valid score just fills its column.
                        for (int cls = 0; cls < 3; cls++)
                        {
                            ScoreAndGrade sag = Evaluate((ScoreClassType)(cls + 1), m_defGrade, dr);
                            if (sag.m_isValid)
                            {
                                dr[GRADE_COLS[cls]] = CoreLib.ToDecimal(sag.m_grade);
                                dr.ScoreClass |= (ScoreClassType)(cls + 1);
                            }

                            ScoreAndGrade ssc = Evaluate((ScoreClassType)(cls + 1), m_defScore, dr);
                            if (ssc.m_isValid)
                            {
                                dr[SCORE_COLS[cls]] = CoreLib.ToDecimal(ssc.m_score);
                            }
                        }
                    }
                    dr.HasScoring = true;
                }

                RaiseEvent_DefectCalculated(dr);
                dr.IsCalculated = true;
            }

            private void ProceedScoring(ObjectRecord or)
            {
                ResetCalculationMembers();

                foreach (DefectRecord dr in or.Defects)
                {
                    Rate(or, dr);
                }
            }
        }
    }
}
