/*
 * Rates one inspected object's defects under two schemes, named by the methods as NZPIM and
 * HADDMS, and spreads the scores along its length. Both rating methods sort the defects and
 * rebuild the distance-keyed m_segmentedSection buckets. They then reset the object's totals, look
 * up a catalog rating per defect, evaluate structural and operating scores, and turn them into
 * grades through TranslateByList. Continuous defects are paired by ContinuousDefectNo: the start
 * row waits in a dictionary, and the end row takes over its score and zeroes it. ScoreSegments,
 * ScoreSegmentsAtJoint and ScorePoint write into the bucket map, so it must be rebuilt before any
 * defect is scored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.StringCalc;
using TORLATIX.ValvaRia.Scoring.Interfaces;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Evaluator : IEvaluator
    {
        /// <summary>
        /// Scores each defect of the object and adds up structural and operating counts, totals and
        /// means. When isNZPIM4 is true, more code prefixes count as length-weighted (see addent).
        /// The buckets are whole-number keys that run from the rounded-up first distance to one
        /// step past the last distance.
        /// </summary>
        private void RateENGLISH_NZPIMType(ObjectRecord or, bool isNZPIM4)
        {
            // The comparer never returns 0, so equal SortOrder values count as "greater". Defects
            // with the same SortOrder may therefore end up in any relative order.
            or.Defects.Sort(delegate (DefectRecord dr1, DefectRecord dr2)
            {
                return dr1.SortOrder >= dr2.SortOrder ? 1 : -1;
            });
            // When there are no defects, both limits stay 0 and the bucket map gets the keys 0 and
            // 1.
            Decimal lowerLimit = 0;
            Decimal upperLimit = 0;
            if (or.Defects.Count > 0)
            {
                lowerLimit = Math.Round(or.Defects.First().Distance, 1);
                upperLimit = or.Defects.Last().Distance;
                if (lowerLimit < 0)
                {
                    // A negative start shifts the top of the range by the same amount. For
                    // example, a first defect at -0.5 and a last at 3.0 give lowerLimit -0.5 and
                    // upperLimit 3.5.
                    upperLimit += (-1m * lowerLimit);
                }
            }
            // A new map is made on every call, so buckets from an earlier object never carry over.
            m_segmentedSection = new Dictionary<decimal, PointDefect>();
            // Keys are whole numbers starting at ceil(lowerLimit). For lower 0.4 and upper 3.2,
            // the loop adds 1, 2 and 3, and then the line after the loop adds 4.
            var stepM = Math.Ceiling(lowerLimit);
            while (stepM <= upperLimit)
            {
                m_segmentedSection.Add(stepM, new PointDefect() { ScoreS = 0m, ScoreO = 0m, });
                stepM += 1;
            }
            // One extra bucket past upperLimit, so that rounding a distance up near the end still
            // finds a key.
            m_segmentedSection.Add(stepM, new PointDefect() { ScoreS = 0m, ScoreO = 0m, });

            // Resets every aggregate on the object, so rating the same object again does not add
            // to old totals.
            or.StructuralCount = 0;
            or.StructuralGrade = 0;
            or.StructuralMean = 0;
            or.StructuralPeak = 0;
            or.StructuralTotal = 0;
            or.StructuralOveral = 0;
            or.StructuralOveralIndex = 0;
            or.StructuralQuick = "";
            or.OperatingCount = 0;
            or.OperatingGrade = 0;
            or.OperatingMean = 0;
            or.OperatingPeak = 0;
            or.OperatingTotal = 0;
            or.OperatingQuick = "";
            or.OperatingOveral = 0;
            or.OperatingOveralIndex = 0;
            // The list names that TranslateByList uses to turn a structural or operating score
            // into a grade. They are written into the shared INTERIM_SCORE array before any defect
            // is graded.
            INTERIM_SCORE[(int)CalcType.Structural] = "LC_ID_STRUCT_GRADE";
            INTERIM_SCORE[(int)CalcType.Operating] = "LC_ID_SERVICE_GRADE";

            // Holds the start row of each open continuous defect, keyed by its ContinuousDefectNo,
            // until the matching end row arrives.
            Dictionary<string, DefectRecord> dictContinuousDefect = new Dictionary<string, DefectRecord>();
            ScoreAndGrade sag;
            decimal counter = 0,
                    distance,
                    value;
            bool found, addent = false;
            decimal pipeLength = or.PipeLength,
                score;
            var mat = or.Material;
            var shape = or.Shape;
            var usage = or.ObjectUsage;
            bool isJoint;
            decimal sectionLength;

            foreach (DefectRecord dr in or.Defects)
            {
                dr.ScoreClass = ScoreClassType.Structural;

                // A defect with no catalog rating is only marked as calculated. It gets no score,
                // does not fire the callback and is not flagged HasScoring.
                CatalogRating rec = Select(m_ratDefects, dr, 0, 0m);
                if (rec == null)
                {
                    dr.IsCalculated = true;
                    continue;
                }
                // A rating with neither a grade nor a score string leaves the defect unscored, but
                // it is still marked calculated below.
                if (!String.IsNullOrEmpty(rec.Grade) || !String.IsNullOrEmpty(rec.Score))
                {
                    // addent decides whether a continuous defect's score is multiplied by its
                    // length. The NZPIM4 list adds the MUS, DI, MMU, DMU, MM and PH prefixes to
                    // the prefixes used otherwise. Because the checks are plain prefix matches,
                    // "S" covers every code that starts with S.
                    if (isNZPIM4)
                    {
                        if (dr.Code.StartsWith("CL") || dr.Code.StartsWith("CM") || dr.Code.StartsWith("DF") ||
                            dr.Code.StartsWith("PB") || dr.Code.StartsWith("PF") || dr.Code.StartsWith("S") ||
                            dr.Code.StartsWith("MUS") || dr.Code.StartsWith("DI") || dr.Code.StartsWith("MMU") ||
                            dr.Code.StartsWith("DMU") || dr.Code.StartsWith("MM") ||
                            dr.Code.StartsWith("PH") || dr.Code.StartsWith("PL"))
                        {
                            addent = true;
                        }
                        else
                            addent = false;
                    }
                    else
                    if (dr.Code.StartsWith("CL") || dr.Code.StartsWith("CM") || dr.Code.StartsWith("DF") ||
                        dr.Code.StartsWith("PB") || dr.Code.StartsWith("PF") || dr.Code.StartsWith("S") ||
                        dr.Code.StartsWith("PL"))
                    {
                        addent = true;
                    }
                    else
                        addent = false;

                    // counter starts at 1, so a defect that is not paired acts as one unit long in
                    // the segment choice below.
                    counter = 1;
                    isJoint = dr.AtJoint;
                    bool isContinuous = false,
                        assignOnce = isContinuous = false;
                    // Rows marked "C" skip both the pairing and the scoring blocks. They get no
                    // score here but are still reported and flagged HasScoring.
                    if (dr.ContinuousDefect != "C")
                    {
                        if (!String.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            isContinuous = true;
                            DefectRecord prevDefRow;
                            // The first row with a given number is only remembered. It is scored
                            // below like any other row, but its score is left out of the totals
                            // and the buckets, because isContinuous is true.
                            if (!dictContinuousDefect.TryGetValue(dr.ContinuousDefectNo, out prevDefRow))
                            {
                                dictContinuousDefect.Add(dr.ContinuousDefectNo, dr);
                            }
                            else
                            {
                                // counter becomes the span in the same units as Distance. For
                                // example, a start at 2.0 and an end at 5.5 give 3.5.
                                counter = dr.Distance - prevDefRow.Distance;
                                // For spans over 1 with an addent code, the end row gets the start
                                // score times the span, and the count grows by the span rounded
                                // up. A start score of 5 over 3.5 gives ScoreS 17.5 and adds 4 to
                                // StructuralCount.
                                if (counter > 1)
                                {
                                    if (addent)
                                    {
                                        dr.ScoreS = prevDefRow.ScoreS * counter;
                                        dr.GradeS = prevDefRow.GradeS;
                                        sectionLength = Math.Ceiling(counter);
                                        if (dr.ScoreS > 0)
                                        {
                                            or.StructuralCount += sectionLength;
                                            or.StructuralTotal += dr.ScoreS;
                                        }
                                    }
                                    else
                                    {
                                        // Codes that are not addent keep the start score unchanged
                                        // and count as one unit, however long the span is.
                                        dr.ScoreS = prevDefRow.ScoreS * 1;
                                        dr.GradeS = prevDefRow.GradeS;
                                        sectionLength = 1;
                                        if (dr.ScoreS > 0)
                                        {
                                            or.StructuralCount += sectionLength;
                                            or.StructuralTotal += dr.ScoreS;
                                        }
                                    }
                                }
                                else
                                {
                                    // Spans of 1 or less copy the start score as is and add one to
                                    // the count.
                                    dr.ScoreS = prevDefRow.ScoreS;
                                    dr.GradeS = prevDefRow.GradeS;
                                    if (dr.ScoreS > 0)
                                    {
                                        or.StructuralCount += 1;
                                        or.StructuralTotal += dr.ScoreS;
                                    }
                                }
                                if (dr.ScoreS > 0)
                                {
                                    // The end row's grade is taken again from the new score,
                                    // because scaling by the span can move it to a different grade
                                    // band.
                                    value = CoreLib.ToDecimal(TranslateByList(dr.ScoreS, INTERIM_SCORE[(int)CalcType.Structural], false).m_grade, 4);

                                    //trGrade_and_ColID
                                    dr[GRADE_COLS[(int)CalcType.Structural]] = value;
                                }
                                if (counter > 1)
                                {
                                    if (addent)
                                    {
                                        dr.ScoreO = prevDefRow.ScoreO * counter;
                                        dr.GradeO = prevDefRow.GradeO;
                                        sectionLength = Math.Ceiling(counter);
                                        if (dr.ScoreO > 0)
                                        {
                                            or.OperatingCount += sectionLength;
                                            or.OperatingTotal += dr.ScoreO;
                                        }
                                    }
                                    else
                                    {
                                        dr.ScoreO = prevDefRow.ScoreO * 1;
                                        dr.GradeO = prevDefRow.GradeO;
                                        sectionLength = 1;
                                        if (dr.ScoreO > 0)
                                        {
                                            or.OperatingCount += sectionLength;
                                            or.OperatingTotal += dr.ScoreO;
                                        }
                                    }
                                }
                                else
                                {
                                    dr.ScoreO = prevDefRow.ScoreO;
                                    dr.GradeO = prevDefRow.GradeO;
                                    if (dr.ScoreO > 0)
                                    {
                                        or.OperatingCount += 1;
                                        or.OperatingTotal += dr.ScoreO;
                                    }
                                }
                                if (dr.ScoreO > 0)
                                {
                                    value = CoreLib.ToDecimal(TranslateByList(dr.ScoreO, INTERIM_SCORE[(int)CalcType.Operating], false).m_grade, 4);
                                    //trGrade_and_ColID
                                    dr[GRADE_COLS[(int)CalcType.Operating]] = value;
                                }

                                decimal x,
                                        prev,
                                        curr;
                                // Chooses how the span's score is spread over the buckets. At a
                                // joint with a known pipe length the joint routine is used. A span
                                // longer than 1 is spread from the start to the end distance.
                                // Otherwise only the end row's own bucket, found by rounding up,
                                // gets the score. The segment routines receive the start row's
                                // unscaled scores.
                                if (isJoint && pipeLength > 0)
                                {
                                    if (prevDefRow.ScoreS > 0 || prevDefRow.ScoreO > 0)
                                    {
                                        prev = Math.Round(prevDefRow.Distance, 1);
                                        curr = Math.Round(dr.Distance, 1);
                                        ScoreSegmentsAtJoint(prev, curr, dr.Code, prevDefRow.ScoreS, prevDefRow.ScoreO, upperLimit, pipeLength, lowerLimit);
                                    }
                                }
                                else if (counter > 1)
                                {
                                    if (prevDefRow.ScoreS > 0 || prevDefRow.ScoreO > 0)
                                    {
                                        prev = Math.Round(prevDefRow.Distance, 1);
                                        curr = Math.Round(dr.Distance, 1);
                                        ScoreSegments(prev, curr, dr.Code, prevDefRow.ScoreS, prevDefRow.ScoreO, upperLimit, lowerLimit);
                                    }
                                }
                                else if (dr.ScoreS > 0 || dr.ScoreO > 0)
                                    ScorePoint(dr);

                                // The count fields are copied from the start row first, and then
                                // the count columns are overwritten with the end row's own scaled
                                // scores and grades.
                                dr.ScoreCountS = prevDefRow.ScoreCountS;
                                dr.ScoreCountO = prevDefRow.ScoreCountO;
                                dr.GradeCountS = prevDefRow.GradeCountS;
                                dr.GradeCountO = prevDefRow.GradeCountO;

                                dr[SCORE_CNT_COLS[(int)(CalcType.Structural)]] = dr.ScoreS;        //structural count
                                dr[GRADE_CNT_COLS[(int)(CalcType.Structural)]] = dr.GradeS;        //structural count id
                                dr[SCORE_CNT_COLS[(int)(CalcType.Operating)]] = dr.ScoreO;            //operating count
                                dr[GRADE_CNT_COLS[(int)(CalcType.Operating)]] = dr.GradeO;            //operating count id
                                dr.ScoreClass = prevDefRow.ScoreClass;
                                // Zeroing the start row leaves the pair's score on the end row
                                // alone, so it is not shown twice.
                                prevDefRow.ScoreH = prevDefRow.ScoreS = prevDefRow.ScoreO = 0;
                                prevDefRow.GradeH = prevDefRow.GradeS = prevDefRow.GradeO = 0;
                                prevDefRow.ScoreCountH = prevDefRow.ScoreCountS = prevDefRow.ScoreCountO = 0;
                                prevDefRow.GradeCountH = prevDefRow.GradeCountS = prevDefRow.GradeCountO = 0;
                                // Removing the key lets the same ContinuousDefectNo open a new
                                // pair later in the list.
                                dictContinuousDefect.Remove(dr.ContinuousDefectNo);

                                assignOnce = true;
                            }
                        }
                        // Runs for every row that did not just close a pair. That covers ordinary
                        // defects and the start rows of continuous ones. The catalog score string
                        // is parsed again into the shared m_defScore list each time.
                        if (!assignOnce)
                        {
                            m_defScore.Clear();
                            Parse(rec.Score, m_defScore);
                            // i = 1 is structural and i = 2 is operating. Evaluate receives i + 1
                            // as the score class, while SCORE_COLS, GRADE_COLS and INTERIM_SCORE
                            // are indexed by i itself.
                            for (int i = 1; i < 3; i++)
                            {
                                sag = Evaluate((ScoreClassType)(i + 1), m_defScore, dr);
                                if (sag.m_isValid)
                                {
                                    score = CoreLib.ToDecimal(sag.m_score, 4);
                                    dr[SCORE_COLS[i]] = score;
                                    value = CoreLib.ToDecimal(TranslateByList(
                                        CoreLib.ToDecimal(dr[SCORE_COLS[i]], 4), INTERIM_SCORE[i], false).m_grade, 4);
                                    dr[GRADE_COLS[i]] = value;
                                    dr[SCORE_CNT_COLS[i]] = score;        //strructural count
                                    dr[GRADE_CNT_COLS[i]] = value;        //structural count id
                                    // Start rows of continuous defects are left out of the totals
                                    // here. Their score is only counted once the end row closes
                                    // the pair.
                                    if (!isContinuous)
                                    {
                                        if (i == 1)
                                        {
                                            or.StructuralCount += 1;
                                            or.StructuralTotal += (score);
                                        }
                                        else
                                        {
                                            or.OperatingCount += 1;
                                            or.OperatingTotal += (score);
                                        }
                                    }
                                }
                            }

                            //compute/calculate segmented defect - SI
                            if (!isContinuous)
                                ScorePoint(dr);
                        }
                    }

                    // The defect-calculated event fires only for defects whose rating has a grade
                    // or a score string.
                    if (m_defCalculated != null)
                        m_defCalculated(this, dr);
                    dr.HasScoring = true;
                }

                dr.IsCalculated = true;
            }
            // The means divide by the inspected length when it is positive, and by the section
            // length otherwise. If both are 0, the means stay 0.
            decimal sectionLentgh = (or.InspectedLength > 0) ? or.InspectedLength : or.SectionLength;
            if (sectionLentgh != 0)
            {
                or.StructuralMean = or.StructuralTotal / sectionLentgh;
                or.OperatingMean = or.OperatingTotal / sectionLentgh;
            }
        }

        /// <summary>
        /// Adds a defect's structural and operating scores into the whole-number bucket at its
        /// distance rounded up. For example, a distance of 2.3 goes to key 3. A distance with no
        /// matching bucket is dropped without any notice.
        /// </summary>
        private void ScorePoint(DefectRecord dr)
        {
            // Math.Ceiling keeps the decimal type, so the result matches the whole-number keys
            // built by the NZPIM setup loop.
            decimal ceilingValue = Math.Ceiling(dr.Distance);
            if (m_segmentedSection.ContainsKey(ceilingValue))
            {
                m_segmentedSection[ceilingValue].Position = ceilingValue;
                m_segmentedSection[ceilingValue].OpCode = dr.Code;
                m_segmentedSection[ceilingValue].ScoreS = m_segmentedSection[ceilingValue].ScoreS + dr.ScoreS;
                m_segmentedSection[ceilingValue].ScoreO = m_segmentedSection[ceilingValue].ScoreO + dr.ScoreO;
            }
        }

        /// <summary>
        /// Scores each defect under the DDMS scheme into 0.1-wide buckets and sets the object's
        /// DDMS structural and service values. Unlike the NZPIM method, it only resets the count,
        /// total, mean and peak fields. It never adds to them, so they stay at 0.
        /// </summary>
        private void RateENGLISH_HADDMSType(ObjectRecord or)
        {
            or.Defects.Sort(delegate (DefectRecord dr1, DefectRecord dr2)
            {
                return dr1.SortOrder >= dr2.SortOrder ? 1 : -1;
            });

            decimal lowerLimit = 0;
            decimal upperLimit = 0;
            if (or.Defects.Count > 0)
            {
                lowerLimit = Math.Round(or.Defects.First().Distance, 1);
                upperLimit = or.Defects.Last().Distance;
                if (lowerLimit < 0)
                {
                    upperLimit += (-1m * lowerLimit);
                }
            }
            m_segmentedSection = new Dictionary<decimal, PointDefect>();
            // The buckets start at 0 and step by 0.1 up to upperLimit, so a negative first
            // distance gets no bucket of its own. Decimal steps stay exact, which means keys built
            // this way match distances rounded to one place.
            decimal stepM = 0;
            for (; stepM <= upperLimit; stepM += 0.1m)
            {
                m_segmentedSection.Add(stepM, new PointDefect() { ScoreS = 0m, ScoreO = 0m, });
            }
            // One extra bucket one step past upperLimit.
            m_segmentedSection.Add(stepM, new PointDefect() { ScoreS = 0m, ScoreO = 0m, });
            Dictionary<string, DefectRecord> dictContinuousDefect = new Dictionary<string, DefectRecord>();

            // Reset scores before (re)rating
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
            INTERIM_SCORE[(int)CalcType.Structural] = "LC_ID_STRUCT_GRADE";
            INTERIM_SCORE[(int)CalcType.Operating] = "LC_ID_SERVICE_GRADE";

            ScoreAndGrade sr;
            decimal counter,
                    score;
            bool found, len;
            decimal value;
            string type = or.ObjectType;
            var mat = or.Material;
            var shape = or.Shape;
            decimal pipeLength = or.PipeLength;
            // A missing pipe length is treated as 1, so the joint routine always gets a value
            // other than zero.
            if (pipeLength == 0m) pipeLength = 1.0m;

            bool isType_Right_nonBasic = !String.IsNullOrEmpty(or.BasicConditionProtectionArea) ? or.BasicConditionProtectionArea != "M" : false;

            bool isJoint;
            bool od = false,
                    foundSoundDef = false,
                    foundCleanDef = false,
                    foundRepairClean = false,
                    foundRepairSound = false;
            // The DDMS values start at 0. They only change in the early return below or in the
            // SOUND and CLEAN checks at the end.
            or.DDMSStructuralScore = or.DDMSServiceScore = 0m;
            or.DDMSStructuralGrade = or.DDMSServiceGrade = 0m;
            // upperLimit is 0 when there are no defects, or when the last defect is at distance 0
            // and the first is not negative. In that case all four DDMS values become 1 and no
            // defect is rated or marked calculated.
            if (upperLimit == 0)
            {
                foundRepairClean = foundRepairSound = false;
                or.DDMSServiceScore = or.DDMSStructuralScore = 1m;
                or.DDMSServiceGrade = or.DDMSStructuralGrade = 1m;
                return;
            }
            foreach (DefectRecord dr in or.Defects)
            {
                // These flags record whether the object has a SOUND or a CLEAN code. The checks at
                // the end of the method use them.
                if (dr.Code == "SOUND") foundSoundDef = true;
                else if (dr.Code == "CLEAN") foundCleanDef = true;

                dr.ScoreClass = ScoreClassType.Undefined;

                int constructiontype = or.ConstructionType;

                // Only the listed crack, fracture, hole and joint codes pass their Quant1 amount
                // to the catalog lookup. Every other code passes 0.
                if (dr.Code == "CC" || dr.Code == "CL" || dr.Code == "CM" || dr.Code == "CS" || dr.Code == "FC" || dr.Code == "FL" || dr.Code == "FM" || dr.Code == "FS" || dr.Code == "H" || dr.Code == "HJ")
                {
                    value = CoreLib.ToDecimal(dr.Quant1, 4);
                }

                else if (dr.Code == "AJ" || dr.Code == "OJ" || dr.Code == "OJM" || dr.Code == "OJL" || dr.Code == "JD" || dr.Code == "JDM" || dr.Code == "JDL")
                {
                    value = CoreLib.ToDecimal(dr.Quant1, 4);
                }
                else
                {
                    value = 0;
                }

                // The lookup also uses the object's construction type, so the same code can get a
                // different rating for a different construction.
                CatalogRating rec = Select(m_ratDefects, dr, constructiontype, value);
                if (rec == null)
                {
                    dr.IsCalculated = true;
                    continue;
                }
                if (!String.IsNullOrEmpty(rec.Grade) || !String.IsNullOrEmpty(rec.Score))
                {
                    // Longitudinal defects are later spread through ScoreSegments, while other
                    // defects go into one 0.1 bucket.
                    len = (dr.TypeFlags & (long)CodeTypeFlag.LongitudinalType) != 0;
                    isJoint = dr.AtJoint;
                    counter = 1;
                    bool isContinuous = false,
                        assignOnce = isContinuous = false;
                    decimal sectionLength;
                    if (dr.ContinuousDefect != "C")
                    {
                        if (!String.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {

                            isContinuous = true;
                            DefectRecord prevDefRow;
                            if (!dictContinuousDefect.TryGetValue(dr.ContinuousDefectNo, out prevDefRow))
                                dictContinuousDefect.Add(dr.ContinuousDefectNo, dr);

                            else
                            {
                                // The end row takes over the start row's score class and every
                                // score, grade and count field unchanged. There is no scaling by
                                // length in this scheme.
                                dr.ScoreClass = prevDefRow.ScoreClass;

                                // The span decides below whether the score covers a range of
                                // buckets or stays at the start point.
                                counter = dr.Distance - prevDefRow.Distance;
                                sectionLength = Math.Ceiling(counter);
                                dr.ScoreH = prevDefRow.ScoreH;
                                dr.ScoreS = prevDefRow.ScoreS;
                                dr.ScoreO = prevDefRow.ScoreO;
                                dr.GradeH = prevDefRow.GradeH;
                                dr.GradeS = prevDefRow.GradeS;
                                dr.GradeO = prevDefRow.GradeO;
                                dr.ScoreCountH = prevDefRow.ScoreCountH;
                                dr.ScoreCountS = prevDefRow.ScoreCountS;
                                dr.ScoreCountO = prevDefRow.ScoreCountO;
                                dr.GradeCountH = prevDefRow.GradeCountH;
                                dr.GradeCountS = prevDefRow.GradeCountS;
                                dr.GradeCountO = prevDefRow.GradeCountO;
                                decimal prev,
                                        curr;
                                // Joint defects always use the joint routine, whatever their span.
                                if (isJoint)
                                {

                                    prev = Math.Round(prevDefRow.Distance, 1);
                                    curr = Math.Round(dr.Distance, 1);
                                    ScoreSegmentsAtJoint(prev, curr, dr.Code, dr.ScoreS, dr.ScoreO, upperLimit, pipeLength, lowerLimit);
                                }
                                else
                                {
                                    // The threshold is 1, or 5 when the object type is "REG". For
                                    // a REG object with a start at 10.0 and an end at 13.0, the
                                    // span of 3 is not over 5, so the score is placed at 10.0
                                    // only.
                                    decimal val = 1.0m;
                                    if (type == "REG")
                                    {
                                        val = 5.0m;
                                    }
                                    if (counter > val)
                                    {

                                        prev = Math.Round(prevDefRow.Distance, 1);
                                        curr = Math.Round(dr.Distance, 1);
                                        ScoreSegments(prev, curr, dr.Code, dr.ScoreS, dr.ScoreO, upperLimit, lowerLimit);
                                    }
                                    else
                                    {
                                        // A short span collapses to the start point by passing the
                                        // same distance as both its start and its end.
                                        prev = curr = Math.Round(prevDefRow.Distance, 1);
                                        ScoreSegments(prev, curr, dr.Code, dr.ScoreS, dr.ScoreO, upperLimit, lowerLimit);
                                    }
                                }

                                // The start row is zeroed and its key is freed, as in the NZPIM
                                // method, so only the end row carries the pair's score.
                                prevDefRow.ScoreH = prevDefRow.ScoreS = prevDefRow.ScoreO = 0;
                                prevDefRow.GradeH = prevDefRow.GradeS = prevDefRow.GradeO = 0;
                                prevDefRow.ScoreCountH = prevDefRow.ScoreCountS = prevDefRow.ScoreCountO = 0;
                                prevDefRow.GradeCountH = prevDefRow.GradeCountS = prevDefRow.GradeCountO = 0;
                                dictContinuousDefect.Remove(dr.ContinuousDefectNo);
                                assignOnce = true;
                            }
                        }
                        if (!assignOnce)
                        {
                            m_defScore.Clear();
                            Parse(rec.Score, m_defScore);
                            // od is false at this point, so index starts at 1 and both the
                            // structural and operating classes are evaluated.
                            int index = 1;
                            if (od) index = 2;
                            for (; index < 3; index++)
                            {
                                sr = Evaluate((ScoreClassType)(index + 1), m_defScore, dr);
                                if (sr.m_isValid)
                                {
                                    // A valid result adds its class to the defect's ScoreClass
                                    // flags. It also records that the object has at least one
                                    // valid structural or operating score, which the SOUND and
                                    // CLEAN checks use.
                                    switch (index)
                                    {
                                        case 1:
                                            dr.ScoreClass = dr.ScoreClass | ScoreClassType.Structural;
                                            foundRepairClean = true;
                                            break;
                                        case 2:
                                            dr.ScoreClass = dr.ScoreClass | ScoreClassType.Operating;
                                            foundRepairSound = true;
                                            break;
                                    }

                                    score = CoreLib.ToDecimal(sr.m_score, 4);
                                    dr[SCORE_COLS[index]] = score;

                                    value = CoreLib.ToDecimal(TranslateByList(
                                        CoreLib.ToDecimal(dr[SCORE_COLS[index]], 4), INTERIM_SCORE[index], false).m_grade, 4);

                                    //trGrade_and_ColID
                                    dr[GRADE_COLS[index]] = value;
                                    dr[SCORE_CNT_COLS[index]] = score;        //structural count
                                    dr[GRADE_CNT_COLS[index]] = value;        //structural count id
                                }
                            }

                            // Start rows of continuous defects are not placed here. Their score is
                            // placed when the pair closes.
                            if (!isContinuous)
                            {
                                decimal currRow = Math.Round(dr.Distance, 1);
                                if (len)
                                {
                                    ScoreSegments(currRow, currRow, dr.Code, dr.ScoreS, dr.ScoreO, upperLimit, lowerLimit);
                                }
                                else
                                {
                                    // A non-longitudinal defect is added into the bucket at its
                                    // distance rounded to one place. If no bucket has that key,
                                    // for example for a negative distance, a new bucket is created
                                    // instead of the score being dropped.
                                    if (!m_segmentedSection.TryGetValue(currRow, out var lineDefect))
                                    {
                                        lineDefect = new PointDefect();
                                        m_segmentedSection.Add(currRow, lineDefect);
                                    }
                                    lineDefect.Position = currRow;
                                    lineDefect.OpCode = dr.Code;
                                    lineDefect.ScoreS = lineDefect.ScoreS + dr.ScoreS;
                                    lineDefect.ScoreO = lineDefect.ScoreO + dr.ScoreO;
                                }
                            }
                        }

                        // HasScoring and the callback are inside the block that skips "C" rows, so
                        // rows flagged "C" are only marked calculated.
                        dr.HasScoring = true;
                        if (m_defCalculated != null)
                            m_defCalculated(this, dr);
                    }
                }

                dr.IsCalculated = true;
            }
            // If a SOUND code is present but no defect produced a valid structural score, the DDMS
            // structural score and grade become 1.
            if ((!foundSoundDef) || foundRepairClean) { }
            else
            {
                or.DDMSStructuralScore = 1;
                or.DDMSStructuralGrade = 1;
            }
            // If a CLEAN code is present but no defect produced a valid operating score, the DDMS
            // service score becomes 0.5 and its grade becomes 1.
            if ((!foundCleanDef) || foundRepairSound) { }
            else
            {
                or.DDMSServiceScore = 0.5m;
                or.DDMSServiceGrade = 1;
            }
        }
    }
}
