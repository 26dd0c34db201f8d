/*
 * Classifies a section's defects by letter priority instead of numeric score. Rate(or) resets the
 * counters, zeroes the object totals and rates each defect. Each valid structural or operating
 * grade from 1 to 3 is stored in Other2 as A, B or C and counted, while the instance tracks the
 * most urgent letter seen and the largest defect severity. After the loop, the counts, the highest
 * letter and the severity are written to the object record, so finalization has nothing left to
 * do. Continuous defects are paired through cdNo, and the end record inherits the start's letter.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Scoring.RatingClasses; using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core; namespace TORLATIX.ValvaRia.Scoring
{
    namespace Standards
    {
        public class ScoringWRCDomestic : ScoringBase
        {
            #region -     [Members]        -
            /// <summary>
            /// Per-object tallies of A, B and C, zeroed in ResetCalculationMembers and written to
            /// the object only after every defect is rated.
            /// </summary>
            private int count_a;
            private int count_b;
            private int count_c;
            /// <summary>
            /// The largest severity seen so far. It starts at 0, so zero or negative severities
            /// leave it at 0.
            /// </summary>
            private int severity;
            //for the print of priority it is necessary to store the highest degree of emergency a and not only how many `a`s... etc.
            private string highest = "";



            #endregion

            #region -     [Properties]     -
            public override string OldName
            {
                get { return "RateENGLISH_WRCDomesticType"; }
            }
            internal override ScoringStandardMethod ScoringMethod
            {
                get { return ScoringStandardMethod.WRCDomestic; }
            }
            #endregion

            #region -       [Methods]      -

            internal override void ModifyObjectRecord(ObjectRecord objectRecord, TORLATIX.ValvaRia.Scoring.ScoringObjects.ScoringData scoringData)
            {
                ScoringWRC.ModifyObjectRecord_AllWRC(objectRecord, scoringData);
            }

            public override void Rate(ObjectRecord or)
            {
                ProceedScoring(or);

                FinalizeObjectScoring(or);
                RaiseEvent_ObjectCalculated(or);
            }

            /// <summary>
            /// The empty override means the base finalization is not called for this standard.
            /// </summary>
            internal override void FinalizeObjectScoring(ObjectRecord or)
            {
                // nothing to be done, since the calculation is done within the method 'ProceedScoring'
            }

            internal override void ResetCalculationMembers()
            {
                base.ResetCalculationMembers();
                count_a = 0;
                count_b = 0;
                count_c = 0;
                severity = 0;
                highest = "";
            }

            public override void Rate(ObjectRecord or, DefectRecord dr)
            {
                ProceedScoring(or, dr);
            }
            private void ProceedScoring(ObjectRecord or, DefectRecord dr)
            {
                // Index i holds the letter for grade i + 1.
                string[] priority = new string[3] { "A", "B", "C" };

                dr.ScoreClass = ScoreClassType.Undefined;
                // Clearing first keeps a letter from an earlier rating of the same record from
                // surviving when nothing matches now.
                dr.Other2 = null;

                CatalogRating result = Select(m_ratDefects, dr, or.ConstructionType, decimal.Zero, null);
                // Only the grade text counts here; a catalog match with a score but no grade
                // leaves the defect unrated.
                if (result != null && !string.IsNullOrEmpty(result.Grade))
                {
                    bool RemoveIt = false;
                    if (dr.ContinuousDefect != "C")
                    {
                        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            DefectRecord pDR;
                            // The start record is graded and counted. The end record only takes
                            // its class and letter, and the start's letter is cleared, so a
                            // continuous defect is counted once and shows its letter on the end
                            // record.
                            if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out pDR))
                            {
                                cdNo.Add(dr.ContinuousDefectNo, dr);
                            }
                            else
                            {
                                dr.ScoreClass = pDR.ScoreClass;
                                dr.Other2 = pDR.Other2;
                                pDR.Other2 = null;
                                cdNo.Remove(dr.ContinuousDefectNo);
                                RemoveIt = true;
                            }
                        }
                        if (!RemoveIt)
                        {

                            m_defGrade.Parse(result.Grade);
                            // Index 1, class 2, flags Structural, and index 2, class 3, flags
                            // Operating. Both can be valid, so one defect can be counted twice;
                            // Other2 then ends with the operating letter, or null if that grade
                            // lies outside 1 to 3.
                            for (int index = 1; index < 3; index++)
                            {
                                ScoreAndGrade ssc = Evaluate((ScoreClassType)(index + 1), m_defGrade, dr);
                                if (ssc.m_isValid)
                                {
                                    switch (index)
                                    {
                                        case 1:
                                            dr.ScoreClass |= ScoreClassType.Structural;
                                            break;
                                        case 2:
                                            dr.ScoreClass |= ScoreClassType.Operating;
                                            break;
                                    }
                                    decimal grade = CoreLib.ToDecimal(ssc.m_grade);
                                    // A grade of 2 gives priority[1], "B"; any other value clears
                                    // the letter.
                                    if (grade >= 1 && grade <= 3)
                                    {
                                        // in Other2 wird der Grade mit einem Buchstaben angegeben 1=A,2=B,3=C
                                        dr.Other2 = priority[(int)grade - 1];
                                        if (dr.Other2.ToString() == priority[0])
                                        {
                                            count_a++;
                                            // highest only moves up, with C over B over A. Defects
                                            // graded A, C, B in that order leave it at "C".
                                            if (highest != priority[2] && highest != priority[1])
                                            {
                                                highest = priority[0];
                                            }
                                        }
                                        if (dr.Other2.ToString() == priority[1])
                                        {
                                            count_b++;
                                            if (highest != priority[2])
                                            {
                                                highest = priority[1];
                                            }

                                        }
                                        if (dr.Other2.ToString() == priority[2])
                                        {
                                            count_c++;
                                            highest = priority[2];
                                        }
                                    }
                                    else
                                    {
                                        dr.Other2 = null;
                                    }
                                }
                            }
                        }
                    }
                    dr.HasScoring = true;
                }

                // The largest severity of all defects that have one is kept.
                if (dr.Severity != null && dr.Severity.HasValue)
                {
                    // Every defect contributes here, whether or not it matched the catalog.
                    if ((int)dr.Severity > severity)
                    {
                        severity = (int)dr.Severity;
                    }
                }

                // Raised for every defect, matched or not, unlike the WRC standard.
                RaiseEvent_DefectCalculated(dr);
                dr.IsCalculated = true;

            }

            private void ProceedScoring(ObjectRecord or)
            {
                ResetCalculationMembers();

                or.StructuralCount = 0;
                or.StructuralGrade = 0;
                or.StructuralMean = 0;
                or.StructuralPeak = 0;
                or.StructuralTotal = 0;
                or.OperatingCount = 0;
                or.OperatingGrade = 0;
                or.OperatingMean = 0;
                or.OperatingPeak = 0;
                or.OperatingTotal = 0;

                foreach (DefectRecord dr in or.Defects)
                {
                    Rate(or, dr);
                }

                // The A count goes to GradeCountH, B to GradeCountO and C to GradeCountS. Both
                // class counts receive the total of all three letters.
                or.GradeCountH = count_a;
                or.GradeCountO = count_b;
                or.GradeCountS = count_c;
                or.StructuralCount = or.OperatingCount = count_a + count_b + count_c;
                // OperatingQuick holds the most urgent letter, or "" when no defect had one;
                // OperatingPeak holds the largest severity, not a score.
                or.OperatingQuick = highest;
                or.OperatingPeak = severity;
            }

            #endregion
        }
    }
}
