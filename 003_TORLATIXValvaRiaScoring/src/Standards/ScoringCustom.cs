/*
 * Scores an object's defects under the custom standard. The object-level Rate resets the shared
 * calculation state and the object's system totals, rates each defect in list order, derives a
 * mean, then finalizes the object and raises its event. A defect that matches a rating entry with
 * a grade or score gets a grade evaluated from that entry. That grade feeds a defect count, a
 * running maximum and a running sum on the object. Defects sharing a continuous-defect number are
 * paired through cdNo: the first is stored and rated, and the second takes over the first's
 * values, so the pair is counted once.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringCustom : ScoringBase
    {

        public override string OldName
        {
            get { return "RateCUSTOMType"; }
        }

        internal override ScoringStandardMethod ScoringMethod
        {
            get { return ScoringStandardMethod.Custom; }
        }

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
            // Defects without a code skip rating entirely but are still reported and marked
            // calculated at the end.
            if (!string.IsNullOrEmpty(dr.Code))
            {
                // The selection here uses the defect's Clock1 as the lookup value and passes 0
                // instead of the object's construction type.
                var rd = Select(m_ratDefects, dr, 0, (decimal)dr.Clock1, null);

                if (rd != null)
                {
                    if (!string.IsNullOrEmpty(rd.Grade) || !string.IsNullOrEmpty(rd.Score))
                    {
                        bool specialHandled = false;

                        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            // The first record of a continuous range is stored and rated normally
                            // below; the second is not evaluated again.
                            if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out DefectRecord bef))
                            {
                                cdNo.Add(dr.ContinuousDefectNo, dr);
                            }
                            else
                            {
                                dr.ScoreH = bef.ScoreH;
                                dr.ScoreS = bef.ScoreS;
                                dr.ScoreO = bef.ScoreO;
                                dr.GradeH = bef.GradeH;
                                dr.GradeS = bef.GradeS;
                                dr.GradeO = bef.GradeO;
                                dr.ScoreCountH = bef.ScoreCountH;
                                dr.ScoreCountS = bef.ScoreCountS;
                                dr.ScoreCountO = bef.ScoreCountO;
                                dr.GradeCountH = bef.GradeCountH;
                                dr.GradeCountS = bef.GradeCountS;
                                dr.GradeCountO = bef.GradeCountO;

                                // Zeroing the start record leaves the values on the end record
                                // only, while the object totals were already counted once from the
                                // start record.
                                bef.ScoreH = bef.ScoreS = bef.ScoreO = bef.GradeH = bef.GradeS = bef.GradeO = bef.ScoreCountH = bef.ScoreCountS = bef.ScoreCountO = bef.GradeCountH = bef.GradeCountS = bef.GradeCountO = 0m;
                                cdNo.Remove(dr.ContinuousDefectNo);

                                specialHandled = true;
                            }
                        }
                        if (!specialHandled)
                        {


                            m_defGrade.Parse(rd.Grade);
                            m_defScore.Parse(rd.Score);

                            var sg = Evaluate(ScoreClassType.Default, m_defGrade, dr);
                            if (sg.m_isValid)
                            {
                                decimal grade = sg.m_grade.ToDecimal(4);
                                dr.GradeH = grade;
                                or.SysDefCount++;
                                or.SysMaxGrade = Math.Max(or.SysMaxGrade, grade);
                                // SysMaxScore holds a sum of grades here, not a maximum;
                                // ProceedScoring(or) divides it by SysDefCount. For example,
                                // grades 2 and 4 give sum 6, count 2 and mean 3.
                                or.SysMaxScore += grade;
                            }
                        }

                        dr.HasScoring = true;
                    }
                }
            }

            // Raised for every defect, including uncoded and unmatched ones.
            RaiseEvent_DefectCalculated(dr);
            dr.IsCalculated = true;
        }

        private void ProceedScoring(ObjectRecord or)
        {
            // Runs before the loop so the shared members, which the defect pass uses, start fresh
            // for this object.
            ResetCalculationMembers();
            or.SysDefCount = 0m;
            or.SysMaxGrade = 0m;
            or.SysMaxScore = 0m;
            foreach (DefectRecord dr in or.Defects)
            {
                Rate(or, dr);
            }
            // Guards the division when no defect received a valid grade; SysDefMean is then left
            // unchanged.
            if (or.SysDefCount > 0m)
                or.SysDefMean = or.SysMaxScore / or.SysDefCount;
        }
    }
}
