/*
 * Scores a pipe section by position, spreading defect scores over a grid of slots 0.1 apart.
 * Rate(or) takes the grid's start and length from the first and last defect, fills
 * m_segmentedSection with empty slots, zeroes the object totals and rates each defect in list
 * order. A point defect adds its structural and operating scores to the slot at its rounded
 * distance. A continuous defect is paired through cdNo, and its end record spreads the score from
 * start to end through ScoreSegments or, at a joint, ScoreSegmentsAtJoint. FinalizeObjectScoring
 * then takes the largest slot values as the peaks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Scoring.RatingClasses; using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core; namespace TORLATIX.ValvaRia.Scoring
{
    namespace Standards
    {
        public class ScoringWRC : ScoringBase
        {
            /// <summary>
            /// Set per object in ProceedScoring(or), passed to every segment-scoring call and
            /// zeroed with the other calculation members.
            /// </summary>
            decimal sectionLength, segmentStartsAt, jointLength;
            public override string OldName
            {
                get { return "RateENGLISH_WRCType"; }
            }
            internal override ScoringStandardMethod ScoringMethod
            {
                get { return ScoringStandardMethod.WRC; }
            }
            /// <summary>
            /// Copies lining, data state and the static water coefficient (0 when missing). For an
            /// inspection that is not completed and has an inspected length, that length replaces
            /// the record's Length.
            /// </summary>
            internal static void ModifyObjectRecord_AllWRC(ObjectRecord objectRecord, ScoringData scoringData)
            {
                objectRecord["ProtectionArea"] = scoringData.Asset.LiningType;
                objectRecord["DataState"] = scoringData.Asset.DataState;
                objectRecord["StatWaterCoeff"] = scoringData.Inspection.StatWaterCoeff ?? 0;

                if (!scoringData.Inspection.Completed)
                {
                    if (scoringData.Inspection.InspectedLength.HasValue)
                    {
                        objectRecord["Length"] = scoringData.Inspection.InspectedLength.Value;
                    }
                }
            }

            internal override void FinalizeObjectScoring(ObjectRecord or)
            {
                base.FinalizeObjectScoring(or);

                or.StructuralPeak = or.OperatingPeak = 0;
                // The peaks are the largest slot values. The grid built in ProceedScoring(or)
                // always holds at least one slot, so Max has data when this runs from Rate(or).
                or.StructuralPeak = m_segmentedSection.Values?.Max(t => t.ScoreS) ?? 0;
                or.OperatingPeak = m_segmentedSection.Values?.Max(t => t.ScoreO) ?? 0;
                // Only the operating grade is derived here, from the operating peak and mean.
                or.OperatingGrade = WRCGrade(or.OperatingPeak, or.OperatingMean);
            }

            internal override void ModifyObjectRecord(ObjectRecord objectRecord, TORLATIX.ValvaRia.Scoring.ScoringObjects.ScoringData scoringData)
            {
                ModifyObjectRecord_AllWRC(objectRecord, scoringData);
            }
            public override void Rate(ObjectRecord or)
            {
                ProceedScoring(or);

                FinalizeObjectScoring(or);
                RaiseEvent_ObjectCalculated(or);
            }
            internal override void ResetCalculationMembers()
            {
                base.ResetCalculationMembers();

                sectionLength = 0;
                segmentStartsAt = 0;
                jointLength = 0;
            }
            public override void Rate(ObjectRecord or, DefectRecord dr)
            {
                ProceedScoring(or, dr);
            }
            private void ProceedScoring(ObjectRecord or, DefectRecord dr)
            {
                // A protection area that is neither empty nor "M" marks the section as lined. This
                // changes the construction type used for connection codes and the branch rules
                // below.
                bool trunkSppDefect = !string.IsNullOrEmpty(or.BasicConditionProtectionArea) && or.BasicConditionProtectionArea != "M";
                dr.ScoreClass = ScoreClassType.Undefined;
                int ctype = or.ConstructionType;

                if (trunkSppDefect)
                {
                    if (dr.Code == "D" || dr.Code == "DH" || dr.Code == "DV")
                        ctype = 13;
                }

                decimal quantityDefect;
                // For the listed crack, fracture, hole and joint codes, the quantity is 1 only
                // when Quant1 is exactly 1, otherwise 0; every other code is looked up with 0. For
                // example, Quant1 = 3 on "FL" gives 0.
                switch (dr.Code)
                {
                    case "CC":
                    case "CL":
                    case "CM":
                    case "CS":
                    case "FC":
                    case "FL":
                    case "FM":
                    case "FS":
                    case "H":
                    case "HJ":
                        quantityDefect = CoreLib.ToDecimal(dr.Quant1);
                        if (quantityDefect != 1) quantityDefect = 0;
                        break;
                    case "OJ":
                    case "OJM":
                    case "OJL":
                    case "JD":
                    case "JDM":
                    case "JDL":
                        quantityDefect = CoreLib.ToDecimal(dr.Quant1);
                        if (quantityDefect != 1) quantityDefect = 0;
                        break;
                    default:
                        quantityDefect = 0;
                        break;
                }
                // Bit 0x8000 marks a junction. A junction point defect goes through ScoreSegments
                // on its single slot instead of being added to the slot directly.
                bool bJunction = ((dr.TypeFlags & 0x8000) == 32768);
                bool bElbow = (dr.AtJoint);
                bool bBranch = false;
                bool bSaddle = false;

                // A branch is rated for the operating class only, since the loop below then starts
                // at index 2. On a lined section every defect is a branch except D, whose ctype is
                // 13 and so never 2. On an unlined section, only D with construction type 2, and
                // DH or DV with any other type, are branches.
                if (trunkSppDefect)
                {
                    bBranch = true;
                    if (dr.Code == "D" && ctype != 2)
                    {
                        bBranch = false;
                    }
                    if ((dr.Code == "DH" || dr.Code == "DV") && ctype == 2)
                    {
                        bBranch = false;
                    }
                }
                else
                {
                    if (dr.Code == "D" && ctype == 2)
                    {
                        bBranch = true;
                    }
                    if (dr.Code == "DH" || dr.Code == "DV")
                    {
                        if (ctype != 2)
                        {
                            bBranch = true;
                        }
                    }
                }

                CatalogRating result = Select(m_ratDefects, dr, ctype, quantityDefect, null);
                // Unmatched defects and defects marked "C" get no scores, no HasScoring and no
                // defect event; IsCalculated is still set at the end.
                if (result != null && (!string.IsNullOrEmpty(result.Grade) || !string.IsNullOrEmpty(result.Score)))
                {
                    bool RemoveIt = false;

                    bool bAxial = false;
                    if (dr.ContinuousDefect != "C")
                    {
                        // A record with a continuous-defect number counts as axial and is never
                        // added as a point. The start record is scored normally and waits in cdNo
                        // for its end.
                        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            bAxial = true;
                            DefectRecord pDR;
                            if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out pDR))
                            {
                                cdNo.Add(dr.ContinuousDefectNo, dr);
                            }
                            else
                            {
                                // The start's count columns are rescaled by the ceiling of the
                                // span. A start with ScoreS 10 and ScoreCountS 10 at 12.3, with
                                // its end at 15.1, gives distance 2.8, factor 3 and ScoreCountS 10
                                // - 10 + 30 = 30.
                                decimal distance = dr.Distance - pDR.Distance;

                                dr.ScoreClass = pDR.ScoreClass;

                                decimal fCorrection = System.Math.Ceiling(distance);

                                dr.ScoreH = pDR.ScoreH;
                                dr.ScoreS = pDR.ScoreS;
                                dr.ScoreO = pDR.ScoreO;
                                dr.GradeH = pDR.GradeH;
                                dr.GradeS = pDR.GradeS;
                                dr.GradeO = pDR.GradeO;
                                dr.ScoreCountH = pDR.ScoreCountH - pDR.ScoreH + (fCorrection * pDR.ScoreH);
                                dr.ScoreCountS = pDR.ScoreCountS - pDR.ScoreS + (fCorrection * pDR.ScoreS);
                                dr.ScoreCountO = pDR.ScoreCountO - pDR.ScoreO + (fCorrection * pDR.ScoreO);
                                dr.GradeCountH = pDR.GradeCountH;
                                dr.GradeCountS = pDR.GradeCountS;
                                dr.GradeCountO = pDR.GradeCountO;

                                decimal iStartIndex, iEndIndex;

                                // At a joint, the score goes through ScoreSegmentsAtJoint with
                                // jointLength. Otherwise a span over 1.0 is spread from start to
                                // end, and a shorter span lands only on the start slot: 0.8 long
                                // from 12.34 scores slot 12.3 alone.
                                if (bElbow)  //Startund Endpunkt des Defekts bei Anschlüssen
                                {
                                    iStartIndex = System.Math.Round(pDR.Distance, 1);
                                    iEndIndex = System.Math.Round(dr.Distance, 1);
                                    ScoreSegmentsAtJoint(iStartIndex, iEndIndex, dr.Code, dr.ScoreS, dr.ScoreO, sectionLength, jointLength, segmentStartsAt);
                                }
                                else if (distance > 1.0M) // normale Haltung
                                {

                                    iStartIndex = System.Math.Round(pDR.Distance, 1);
                                    iEndIndex = System.Math.Round(dr.Distance, 1);
                                    ScoreSegments(iStartIndex, iEndIndex, dr.Code, dr.ScoreS, dr.ScoreO, sectionLength, segmentStartsAt);
                                }
                                else
                                {
                                    iStartIndex = System.Math.Round(pDR.Distance, 1);
                                    iEndIndex = System.Math.Round(pDR.Distance, 1);
                                    ScoreSegments(iStartIndex, iEndIndex, dr.Code, dr.ScoreS, dr.ScoreO, sectionLength, segmentStartsAt);

                                }
                                // Zeroing the start and dropping the key keeps the pair from
                                // counting twice and frees the number for a new pair.
                                pDR.ScoreH = pDR.ScoreS = pDR.ScoreO = pDR.GradeH = pDR.GradeS = pDR.GradeO = pDR.ScoreCountH = pDR.ScoreCountS = pDR.ScoreCountO = pDR.GradeCountH = pDR.GradeCountS = pDR.GradeCountO = 0;
                                cdNo.Remove(dr.ContinuousDefectNo);
                                RemoveIt = true;
                            }
                        }

                        if (!RemoveIt)
                        {
                            // Index 1 is the structural class and index 2 the operating class, and
                            // Evaluate gets class index + 1. A branch starts at 2, so it skips the
                            // structural class.
                            int index = 1;
                            if (bBranch)
                                index = 2;
                            if (bSaddle)
                                index = 3;

                            // Only the score text is parsed; the grade is derived from the score
                            // below, not read from the catalog.
                            m_defScore.Parse(result.Score);

                            for (; index < 3; index++)
                            {
                                ScoreAndGrade ssc = Evaluate((ScoreClassType)(index + 1), m_defScore, dr);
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
                                    decimal value = CoreLib.ToDecimal(ssc.m_score);
                                    dr[SCORE_COLS[index]] = value;
                                    // !! Interim Grade scoring!
                                    decimal corrGrade = CoreLib.ToDecimal(TranslateByList(CoreLib.ToDecimal(dr[SCORE_COLS[index]]), INTERIM_SCORE[index]).m_grade);
                                    // corrGrade translates the score through the list named in
                                    // INTERIM_SCORE[index], which ProceedScoring(or) sets before
                                    // any defect is rated.
                                    dr[GRADE_COLS[index]] = corrGrade;

                                    // The count columns start equal to the single score and grade;
                                    // an end record later rescales its own by span length.
                                    dr[SCORE_CNT_COLS[index]] = value;
                                    dr[GRADE_CNT_COLS[index]] = corrGrade;
                                }
                            }

                            if (!bAxial)
                            {
                                // Math.Round rounds midpoints to even, so 4.25 lands on slot 4.2
                                // and 4.35 on 4.4. Point defects on the same slot add up.
                                decimal key = System.Math.Round(dr.Distance, 1);
                                if (bJunction)
                                {
                                    ScoreSegments(key, key, dr.Code, dr.ScoreS, dr.ScoreO, sectionLength, segmentStartsAt);
                                }
                                else
                                {
                                    PointDefect segD;
                                    // A position outside the prefilled grid gets its own slot on
                                    // demand.
                                    if (!m_segmentedSection.TryGetValue(key, out segD))
                                    {
                                        segD = new PointDefect();
                                        m_segmentedSection.Add(key, segD);
                                    }
                                    segD.Position = key;
                                    segD.OpCode = dr.Code;

                                    segD.ScoreS += dr.ScoreS;
                                    segD.ScoreO += dr.ScoreO;
                                }
                            }
                        }
                        dr.HasScoring = true;
                        RaiseEvent_DefectCalculated(dr);
                    }

                }

                dr.IsCalculated = true;

            }
            private void ProceedScoring(ObjectRecord or)
            {
                ResetCalculationMembers();
                if (or.Defects.Count > 0)
                {
                    // The first and last defect give the grid's ends, so the list is treated as
                    // ordered by distance. Rounding the start keeps slot keys on the same 0.1
                    // steps as rounded defect positions. A negative start adds its magnitude to
                    // the length: a first defect at -0.4 and a last at 20 give a grid from -0.4 to
                    // 20.4.
                    segmentStartsAt = System.Math.Round(or.Defects.First().Distance, 1);
                    sectionLength = or.Defects.Last().Distance;
                    if (segmentStartsAt < 0)
                    {
                        sectionLength += -1 * segmentStartsAt;
                    }
                }
                m_segmentedSection = new Dictionary<decimal, PointDefect>();
                decimal key;
                // Keys step by an exact decimal 0.1, and the entry after the loop adds the first
                // key past the end. A start of 0 and a length of 0.25 give 0, 0.1, 0.2 and 0.3;
                // with no defects, the grid is 0 and 0.1.
                for (key = segmentStartsAt; key <= sectionLength; key += 0.1M)
                {
                    m_segmentedSection.Add(key, new PointDefect { ScoreS = 0, ScoreO = 0 });
                }
                m_segmentedSection.Add(key, new PointDefect { ScoreS = 0, ScoreO = 0 });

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

                // These name the lists that turn structural and operating scores into interim
                // grades.
                INTERIM_SCORE[1] = "LC_ID_STRUCT_GRADE";
                INTERIM_SCORE[2] = "LC_ID_SERVICE_GRADE";

                jointLength = or.PipeLength;
                // A zero pipe length is passed on as 1.
                if (jointLength == 0)
                {
                    jointLength = 1;
                }
                foreach (DefectRecord dr in or.Defects)
                {
                    Rate(or, dr);
                }
            }

        }
    }
}
