/*
 * Rates an object record's defects under two schemes and writes the results onto the defect and
 * object records. The WRC method sorts the defects and builds m_segmentedSection, a grid of
 * PointDefect entries at 0.1 steps across the section. For each defect it looks up a catalog
 * rating, evaluates scores and grades into indexed columns, and adds scores onto grid positions
 * through ScoreSegments and ScoreSegmentsAtJoint. Continuous defects are paired by
 * ContinuousDefectNo: the first record is held until its partner arrives, which then takes over
 * the scores while the first is zeroed. The domestic method turns grades 1 to 3 into letters A to
 * C, then stores the letter counts, the worst letter and the highest severity on the object.
 * m_defScore and m_defGrade are shared buffers that are cleared before each Parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.Interfaces;
using TORLATIX.ValvaRia.Scoring.RatingClasses;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Evaluator : IEvaluator
    {
        #region ENGLISH_WRC rating functions

        /// <summary>
        /// Replaces m_segmentedSection on every call, so anything reading the grid must do so after
        /// this call and before the next one.
        /// </summary>
        private void RateENGLISH_WRCType(ObjectRecord or)
        {
            // Ascending SortOrder lets First and Last bound the grid and makes the first record of
            // a continuous pair arrive before its partner.
            or.Defects.Sort((dr1, dr2) => { return dr1.SortOrder >= dr2.SortOrder ? 1 : -1; });
            decimal posMax = 0.0m;
            decimal posMin = 0.0m;
            if (or.Defects.Count > 0)
            {
                // posMin is rounded to one decimal so that grid keys match the Math.Round(…, 1)
                // positions used below, e.g. a first distance of -0.34 gives -0.3; posMax is not
                // rounded.
                posMin = Math.Round(or.Defects.First().Distance, 1);
                posMax = or.Defects.Last().Distance;
                //Negative distances, make them possitive to calculate the length from the end to the start.
                if (posMin < 0)
                {
                    // Example: posMin -0.3 and posMax 12.0 give posMax 12.3, so the grid runs from
                    // -0.3 up to 12.3.
                    posMax += -1 * posMin;
                }
            }

            //PointDefect records will be saved to this collection.
            m_segmentedSection = new Dictionary<decimal, PointDefect>();
            //Create PointDefec record for every 0.1 because we don't know
            //what will be the point of some defects on the section.
            decimal pos;
            // Decimal steps of 0.1 stay exact, so keys equal later rounded lookups. Example:
            // posMin 0.0 and posMax 0.25 give keys 0.0, 0.1 and 0.2, and the loop exits with pos
            // 0.3, which the next Add stores. With no defects the keys are 0.0 and 0.1.
            for (pos = posMin; pos <= posMax; pos += 0.1m)
            {
                m_segmentedSection.Add(pos, new PointDefect { ScoreS = 0, ScoreO = 0 });
            }
            //Create the last one, because we step to it, 
            //but there is no PointDefect saved it.
            m_segmentedSection.Add(pos, new PointDefect { ScoreS = 0, ScoreO = 0 });

            // Required for joints
            var duplicatedDefects = new Dictionary<string, DefectRecord>();            
            
            // The object totals are zeroed so earlier values don't carry over; nothing below
            // writes them again.
            or.StructuralCount = 0.0m;
            or.StructuralGrade = 0.0m;
            or.StructuralMean = 0.0m;
            or.StructuralPeak = 0.0m;
            or.StructuralTotal = 0.0m;
            or.OperatingCount = 0.0m;
            or.OperatingGrade = 0.0m;
            or.OperatingMean = 0.0m;
            or.OperatingPeak = 0.0m;
            or.OperatingTotal = 0.0m;
            // Slots 1 and 2 match scNum in the rating loop and name the list TranslateByList uses
            // to turn a score into a grade.
            INTERIM_SCORE[1] = "LC_ID_STRUCT_GRADE";
            INTERIM_SCORE[2] = "LC_ID_SERVICE_GRADE";
            int or_ConstructionType;
            // PipeLength is the step between joints in ScoreSegmentsAtJoint; a zero step would
            // never advance that loop, so it is replaced by 1.
            decimal maximumDefectLength = or.PipeLength;
            if (maximumDefectLength == 0.0m)
            {
                maximumDefectLength = 1.0m;
            }
            // True when the area is set to anything other than "M". It controls both the
            // construction override for D, DH and DV and which pass the structural switch starts
            // from below.
            bool isBasicConditionProtectionAreaM = !string.IsNullOrEmpty(or.BasicConditionProtectionArea) && or.BasicConditionProtectionArea != "M";

            foreach (var dr in or.Defects)
            {
                dr.ScoreClass = ScoreClassType.Undefined;
                decimal quantAux;

                // Under that condition, codes D, DH and DV are looked up as brickwork instead of
                // the record's own construction type.
                if (isBasicConditionProtectionAreaM && (dr.Code == "D" || dr.Code == "DH" || dr.Code == "DV"))
                {
                    or_ConstructionType = (int)ConstructionType.WRCBrickwork;
                }
                else
                {
                    or_ConstructionType = or.ConstructionType;
                }

                //Quant1 is the number of joint connections in spiral wall joints
                if (dr.Code == "CC" || dr.Code == "CL" || dr.Code == "CM" || dr.Code == "CS" ||
                    dr.Code == "FC" || dr.Code == "FL" || dr.Code == "FM" || dr.Code == "FS" ||
                    dr.Code == "H" || dr.Code == "HJ")
                {
                    // Only a Quant1 of exactly 1 reaches the catalog selection; any other value,
                    // e.g. 2, becomes 0.
                    quantAux = dr.Quant1.ToDecimal(4, 0m);
                    if (quantAux != 1.0m)
                    {
                        quantAux = 0;
                    }
                }
                else if (dr.Code == "OJ" || dr.Code == "OJM" || dr.Code == "OJL" || dr.Code == "JD" || dr.Code == "JDM" || dr.Code == "JDL")
                {
                    // Same rule as above for these joint codes: only 1 passes through.
                    quantAux = dr.Quant1.ToDecimal(4, 0m);
                    if (quantAux != 1.0m)
                    {
                        quantAux = 0;
                    }
                }
                else
                {
                    // All other codes are selected with quantity 0.
                    quantAux = 0;
                }

                // A null rating means no catalog match; the defect is then only marked as
                // calculated.
                CatalogRating calrat = Select(m_ratDefects, dr, or_ConstructionType, quantAux, null, false);

                if (calrat != null)
                {
                    // A rating whose Grade and Score are both empty is skipped as well.
                    if (!(string.IsNullOrEmpty(calrat.Grade) && string.IsNullOrEmpty(calrat.Score)))
                    {
                        // Longitudinal single defects are spread over neighbouring grid positions
                        // instead of being added to one point.
                        bool isSummaryDefect = (dr.TypeFlags & (long)CodeTypeFlag.LongitudinalType) == (long)CodeTypeFlag.LongitudinalType;
                        bool isJoined = dr.AtJoint;

                        // With the area condition true, the flag is set unless the defect is D on
                        // non-concrete or DH/DV on concrete. Otherwise it is set only for D on
                        // concrete and for DH/DV on non-concrete. It makes the loop start at scNum
                        // 2.
                        bool rateAsStructural = false;
                        bool rateAsOperating = false;

                        // Special case for circular pipes with joints.
                        if (isBasicConditionProtectionAreaM)
                        {
                            rateAsStructural = true;
                            if (dr.Code == "D" && or_ConstructionType != ((int)ConstructionType.WRCConcretePipe))
                            {
                                rateAsStructural = false;
                            }
                            if ((dr.Code == "DH" || dr.Code == "DV") && or_ConstructionType == ((int)ConstructionType.WRCConcretePipe))
                            {
                                rateAsStructural = false;
                            }
                        }
                        else
                        {
                            if (dr.Code == "D" && or_ConstructionType == ((int)ConstructionType.WRCConcretePipe))
                            {
                                rateAsStructural = true;
                            }
                            if (dr.Code == "DH" || dr.Code == "DV")
                            {
                                if (or_ConstructionType != ((int)ConstructionType.WRCConcretePipe))
                                {
                                    rateAsStructural = true;
                                }
                            }
                        }

                        // diff keeps its default of 1 unless the record closes a pair.
                        decimal diff = 1.0m;
                        bool skipRate = false;
                        bool isDefectRepeated = false;
                        // Records marked "C" skip everything in this block: no scores, no
                        // HasScoring and no event.
                        if (dr.ContinuousDefect != "C") // != Single
                        {
                            if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                            {
                                // Any numbered record counts as repeated, so neither partner goes
                                // through the single-defect grid path; the grid receives a pair's
                                // scores only when its partner arrives.
                                isDefectRepeated = true;
                                if (!duplicatedDefects.TryGetValue(dr.ContinuousDefectNo, out DefectRecord drd))
                                {
                                    // The first record of a pair is stored and rated normally
                                    // below; its values are moved to the partner later.
                                    duplicatedDefects.Add(dr.ContinuousDefectNo, dr);
                                }
                                else
                                {
                                    dr.ScoreClass = drd.ScoreClass;
                                    // Example: first at 10.2 and partner at 13.5 give diff 3.3 and
                                    // count 4.
                                    diff = dr.Distance - drd.Distance;
                                    decimal count = Math.Ceiling(diff);
                                    dr.ScoreH = drd.ScoreH;
                                    dr.ScoreS = drd.ScoreS;
                                    dr.ScoreO = drd.ScoreO;
                                    dr.GradeH = drd.GradeH;
                                    dr.GradeS = drd.GradeS;
                                    dr.GradeO = drd.GradeO;
                                    // The single score already in the count is dropped and one
                                    // score is added per started metre. Example: ScoreS 5 and
                                    // ScoreCountS 5 with count 4 give 5 - 5 + 20 = 20.
                                    dr.ScoreCountH = drd.ScoreCountH - drd.ScoreH + (count * drd.ScoreH);
                                    dr.ScoreCountS = drd.ScoreCountS - drd.ScoreS + (count * drd.ScoreS);
                                    dr.ScoreCountO = drd.ScoreCountO - drd.ScoreO + (count * drd.ScoreO);
                                    dr.GradeCountH = drd.GradeCountH;
                                    dr.GradeCountS = drd.GradeCountS;
                                    dr.GradeCountO = drd.GradeCountO;

                                    //segmentation.
                                    if (isJoined)
                                    {
                                        // At joints, single points are scored every pipe length
                                        // from the first position. Example: start 2.0, end 8.0 and
                                        // length 2.5 score 2.0, 4.5 and 7.0.
                                        decimal start = Math.Round(drd.Distance, 1); //First pipe position.
                                        decimal end = Math.Round(dr.Distance, 1);
                                        ScoreSegmentsAtJoint(start, end, dr.Code, dr.ScoreS, dr.ScoreO, posMax, maximumDefectLength, posMin);
                                    }
                                    else if (diff > 1.0m)
                                    {
                                        // A span longer than 1 is spread over the whole range from
                                        // start to end.
                                        decimal start = Math.Round(drd.Distance, 1);
                                        decimal end = Math.Round(dr.Distance, 1);
                                        ScoreSegments(start, end, dr.Code, dr.ScoreS, dr.ScoreO, posMax, posMin);
                                    }
                                    else //Score between 42.0 - 42.9 or 43.0 - 43.9, etc. The same value..
                                    {
                                        // A span of 1 or less is treated as one point at the first
                                        // position.
                                        decimal start = Math.Round(drd.Distance, 1); //First pipe position.
                                        decimal end = start;
                                        ScoreSegments(start, end, dr.Code, dr.ScoreS, dr.ScoreO, posMax, posMin);
                                    }

                                    // Rest of the repeated distinct defect scores.
                                    drd.ScoreCountH = drd.ScoreCountS = drd.ScoreCountO =
                                    drd.GradeCountH = drd.GradeCountS = drd.GradeCountO =
                                    drd.ScoreH = drd.ScoreS = drd.ScoreO =
                                    drd.GradeH = drd.GradeS = drd.GradeO = 0;

                                    // Removing the number lets it start a new pair later in the
                                    // list.
                                    duplicatedDefects.Remove(dr.ContinuousDefectNo);
                                    skipRate = true;
                                }
                            }
                            if (!skipRate)
                            {
                                // The buffer is shared between defects, so it is cleared before
                                // each parse.
                                m_defScore.Clear();
                                Parse(calrat.Score, m_defScore);

                                // Starting at 1 runs the pass that sets Structural and then the
                                // one that sets Operating; starting at 2 runs only the Operating
                                // pass; starting at 3 runs neither.
                                int scNum = 1;
                                if (rateAsStructural)
                                {
                                    scNum = 2;
                                }
                                if (rateAsOperating)
                                {
                                    scNum = 3;
                                }

                                while (scNum < 3)
                                {
                                    // The class passed to Evaluate is scNum + 1, so 2 for the
                                    // first pass and 3 for the second.
                                    var sr = Evaluate((ScoreClassType)(scNum + 1), m_defScore, dr);
                                    if (sr.m_isValid)
                                    {
                                        if (scNum == 1)
                                        {
                                            dr.ScoreClass |= ScoreClassType.Structural;
                                        }
                                        else if (scNum == 2)
                                        {
                                            dr.ScoreClass |= ScoreClassType.Operating;
                                        }

                                        decimal sd;

                                        // The score goes into both the score and score-count
                                        // columns at index scNum. TranslateByList then gives the
                                        // grade stored in the grade and grade-count columns;
                                        // pairing later rescales the count columns.
                                        sd = sr.m_score.ToDecimal(4, 0m);
                                        dr[SCORE_COLS[scNum]] = sd;
                                        ScoreAndGrade sgd = TranslateByList(dr[SCORE_COLS[scNum]].ToDecimal(4, 0m), INTERIM_SCORE[scNum]); // Translate
                                        dr[GRADE_COLS[scNum]] = sgd.m_grade.ToDecimal(4, 0m);
                                        dr[SCORE_CNT_COLS[scNum]] = sd;
                                        dr[GRADE_CNT_COLS[scNum]] = sgd.m_grade.ToDecimal(4, 0m);
                                    }
                                    scNum++;
                                }
                            }

                            if (!isDefectRepeated)
                            {
                                // The single position is rounded so that it matches a grid key.
                                decimal pmSingleDefect = Math.Round(dr.Distance, 1);

                                if (isSummaryDefect)
                                {
                                    // With start equal to end, ScoreSegments covers about 0.5
                                    // either side of the point, within the grid bounds.
                                    ScoreSegments(pmSingleDefect, pmSingleDefect, dr.Code, dr.ScoreS, dr.ScoreO, posMax, posMin);
                                }
                                else
                                {
                                    // Scoring the defect on the protocol only.
                                    PointDefect pd;
                                    // A rounded distance with no grid key gets a new entry, so the
                                    // score is never lost.
                                    if (!m_segmentedSection.TryGetValue(pmSingleDefect, out pd))
                                    {
                                        pd = new PointDefect();
                                        m_segmentedSection.Add(pmSingleDefect, pd);
                                    }
                                    pd.Position = pmSingleDefect;
                                    pd.OpCode = dr.Code;
                                    pd.ScoreS += dr.ScoreS;
                                    pd.ScoreO += dr.ScoreO;
                                }
                            }


                            // HasScoring is set and the event raised even if neither pass produced
                            // a valid result.
                            dr.HasScoring = true;
                            if (m_defCalculated != null)
                            {
                                m_defCalculated(this, dr);
                            }
                        }
                    }
                }

                // Every defect is marked as calculated, including those with no rating.
                dr.IsCalculated = true;
            }
        }

        /// <summary>
        /// The do-while scores posStart at least once, even when posEnd is not beyond it, then
        /// steps by jointLength while below both posEnd and sectionLength.
        /// </summary>
        private void ScoreSegmentsAtJoint(decimal posStart, decimal posEnd, string opCode, decimal scoreS, decimal scoreO, decimal sectionLength, decimal jointLength, decimal segmentStartsAt)
        {
            decimal start = posStart;
            do
            {
                // Each call with equal start and end adds scores on about 0.5 either side of the
                // joint position.
                ScoreSegments(start, start, opCode, scoreS, scoreO, sectionLength, segmentStartsAt);
            } while ((start += jointLength) < posEnd && start < sectionLength);
        }

        /// <summary>
        /// Scores are added, not set, so overlapping spreads sum. Keys missing from the grid are
        /// skipped.
        /// </summary>
        private void ScoreSegments(decimal posStart, decimal posEnd, string opCode, decimal scoreS, decimal scoreO, decimal sectionLength, decimal segmentStartsAt)
        {
            decimal pos;
            //Go back from the 1st pipe
            for (pos = posStart; pos >= segmentStartsAt && pos >= posStart - 0.5m; pos -= 0.1m)
            {
                if (m_segmentedSection.ContainsKey(pos))
                {
                    m_segmentedSection[pos].Position = posStart;
                    m_segmentedSection[pos].OpCode = opCode;
                    m_segmentedSection[pos].ScoreS += scoreS;
                    m_segmentedSection[pos].ScoreO += scoreO;
                }
            }

            //Go ahead from the 1st pipe
            for (pos = posStart + 0.1m; pos <= sectionLength && pos <= posEnd + 0.5m; pos += 0.1m)
            {
                if (m_segmentedSection.ContainsKey(pos))
                {
                    m_segmentedSection[pos].Position = posEnd;
                    m_segmentedSection[pos].OpCode = opCode;
                    m_segmentedSection[pos].ScoreS += scoreS;
                    m_segmentedSection[pos].ScoreO += scoreO;
                }
            }
        }

        #endregion

        #region ENGLISH_WRCDomestic rating functions

        /// <summary>
        /// Grades each defect A, B or C, then writes the counts, the worst letter and the highest
        /// severity onto the object record.
        /// </summary>
        private void RateENGLISH_WRCDomesticType(ObjectRecord or)
        {
            // Same ordering as the WRC method, so the first record of each pair is met first.
            or.Defects.Sort((dr1, dr2) => { return dr1.SortOrder >= dr2.SortOrder ? 1 : -1; });
            Dictionary<string, DefectRecord> duplicatedDefects = new Dictionary<string, DefectRecord>();
            or.StructuralCount = 0.0m;
            or.StructuralGrade = 0.0m;
            or.StructuralMean = 0.0m;
            or.StructuralPeak = 0.0m;
            or.StructuralTotal = 0.0m;
            or.OperatingCount = 0.0m;
            or.OperatingGrade = 0.0m;
            or.OperatingMean = 0.0m;
            or.OperatingPeak = 0.0m;
            or.OperatingTotal = 0.0m;
            bool skipRate;
            // quick holds the worst letter seen so far, ranked C above B above A; severity holds
            // the largest value found.
            int gcntA = 0;
            int gcntB = 0;
            int gcntC = 0;
            int severity = 0;
            string quick = "";

            // An evaluated grade of 1, 2 or 3 indexes A, B or C.
            string[] gcnt = { "A", "B", "C" };

            int or_ConstructionType = or.ConstructionType;

            foreach (var dr in or.Defects)
            {
                dr.ScoreClass = ScoreClassType.Undefined;
                dr.Other2 = null;
                // Quantity is always 0 here, so Quant1 plays no part in the lookup.
                CatalogRating calrat = Select(m_ratDefects, dr, or_ConstructionType, 0.0m, null, false);
                if (calrat != null)
                {
                    // Only Grade is checked here; a rating with a Score alone is skipped.
                    if (!string.IsNullOrEmpty(calrat.Grade))
                    {
                        skipRate = false;
                        if (dr.ContinuousDefect != "C") // != Single
                        {
                            if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                            {
                                if (!duplicatedDefects.TryGetValue(dr.ContinuousDefectNo, out DefectRecord drd))
                                {
                                    duplicatedDefects.Add(dr.ContinuousDefectNo, dr);
                                }
                                else
                                {
                                    // The partner takes over the first record's letter without
                                    // counting it again, since the counters were raised when the
                                    // first record was rated.
                                    dr.ScoreClass = drd.ScoreClass;
                                    dr.Other2 = drd.Other2;

                                    // Rest of the repeated distinct defect scores.
                                    drd.Other2 = null;

                                    duplicatedDefects.Remove(dr.ContinuousDefectNo);
                                    skipRate = true;
                                }
                            }
                            if (!skipRate)
                            {
                                m_defGrade.Clear();
                                Parse(calrat.Grade, m_defGrade);

                                int scNum = 1;

                                // Both passes run, so a defect valid in both is counted twice and
                                // keeps the second letter. Example: grades 2 then 3 count one B
                                // and one C and leave Other2 "C".
                                while (scNum < 3)
                                {
                                    var sr = Evaluate((ScoreClassType)(scNum + 1), m_defGrade, dr);
                                    if (sr.m_isValid)
                                    {
                                        if (scNum == 1)
                                        {
                                            dr.ScoreClass |= ScoreClassType.Structural;
                                        }
                                        else if (scNum == 2)
                                        {
                                            dr.ScoreClass |= ScoreClassType.Operating;
                                        }

                                        // A grade outside 1 to 3, e.g. 0 or 4, clears Other2 and
                                        // counts nothing.
                                        decimal hjValue = sr.m_grade.ToDecimal(4, 0m);
                                        if (hjValue >= 1m && hjValue <= 3m)
                                        {
                                            dr.Other2 = gcnt[(int)hjValue - 1];
                                            switch (dr.Other2?.ToString() ?? "")
                                            {
                                                // quick only moves upward: A is stored only if no B
                                                // or C has been seen.
                                                case "A":
                                                    ++gcntA;
                                                    if (quick != "C" && quick != "B")
                                                        quick = "A";
                                                    break;
                                                case "B":
                                                    ++gcntB;
                                                    if (quick != "C")
                                                        quick = "B";
                                                    break;
                                                case "C":
                                                    ++gcntC;
                                                    quick = "C";
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            dr.Other2 = null;
                                        }
                                    }
                                    scNum++;
                                }
                            }
                        }
                        // This is set for every defect with a graded rating, including "C" records
                        // that were never evaluated.
                        dr.HasScoring = true;
                    }
                }
                // The largest Severity value of all defects decides OperatingPeak, and unrated
                // defects count as well.
                if (dr.Severity != null && (int)dr.Severity.Value > severity)
                    severity = (int)dr.Severity.Value;
                // The event is raised for every defect here, even unrated ones.
                if (m_defCalculated != null)
                {
                    m_defCalculated(this, dr);
                }
                dr.IsCalculated = true;
            }

            // The A count goes to GradeCountH, B to GradeCountO and C to GradeCountS; both the
            // structural and operating counts hold the total of all three.
            or.GradeCountH = gcntA;
            or.GradeCountO = gcntB;
            or.GradeCountS = gcntC;
            or.StructuralCount = or.OperatingCount = (gcntA + gcntB + gcntC);
            or.OperatingQuick = quick;
            // Stays 0 when no defect has a Severity above 0.
            or.OperatingPeak = severity;
        }
        #endregion
    }
}
