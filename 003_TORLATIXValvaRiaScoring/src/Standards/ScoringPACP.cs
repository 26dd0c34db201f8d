/*
 * Scores one inspected object to the PACP method. Each defect gets structural and operating
 * grades, per-grade counts are tallied in a shared 2×7 array, and the object receives totals,
 * means, four-character quick ratings and likelihood-of-failure values. Rate(ObjectRecord) resets
 * the tallies and rates a NOD object's component through an MACP scorer set up by
 * ModifyObjectRecord. It then rates every defect in order, folds the component results into the
 * same tallies and derives the summaries. Continuous defects are paired through the inherited cdNo
 * dictionary: the start is graded like a point defect, and the end adds occurrences in proportion
 * to the distance between them. Tallies and pairing live in instance fields, so defect scoring
 * depends on earlier calls in the same object run after ResetCalculationMembers.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringPACP : ScoringBase
    {
        /// <summary>
        /// Encodes an occurrence count as one character for the quick rating. Counts 0–9 stay as
        /// digits, 135 and above become "Z", and counts in between are grouped in fives starting at
        /// 'A'. For example, 10 gives r = 2 and char 65 'A', 14 also gives 'A', 15 gives r = 3 and
        /// 'B', and 134 gives r = 26 and 'Y'.
        /// </summary>
        private static string PACPQuickRatingNumberOfOcc(int count)
        {
            if (count <= 9)
                return count.ToString();

            if (count >= 135)
                return "Z";

            var r = (int)(count / 5.0);

            return ((char)(63 + r)).ToString();
        }


        /// <summary>
        /// Created in ModifyObjectRecord only for NOD assets; while it is null, component rating is
        /// skipped.
        /// </summary>
        private ScoringMACP7Component _macpComponentScoring;


        public override string OldName => "RateENGLISH_PACPType";

        internal override ScoringStandardMethod ScoringMethod => ScoringStandardMethod.PACP;

        /// <summary>
        /// Tallies per class, with row 0 for structural and row 1 for operating. Column 0 sums
        /// grades and is the running total score, column 1 counts occurrences, and column g + 1
        /// counts occurrences of grade g. Grades must therefore lie in 0–5 to stay inside the seven
        /// columns.
        /// </summary>
        private int[,] pacpScoreCount = new int[2, 7];
        /// <summary>
        /// Holds the last scored defect per class, indexed 1 for structural and 2 for operating;
        /// slot 0 is not used. It is used to zero the count columns of a defect lying closer than
        /// 0.1 to the previous one.
        /// </summary>
        private DefectRecord[] lastDefect = new DefectRecord[3];

        /// <summary>
        /// For NOD assets, sets up an MACP component scorer that shares this scorer's catalog,
        /// catalog identifier and profile. It then copies the asset's part and entry data onto the
        /// record so that Rate can score the component.
        /// </summary>
        internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
        {
            base.ModifyObjectRecord(objectRecord, scoringData);
            if (scoringData.Asset.Type == "NOD")
            {
                _macpComponentScoring = new ScoringMACP7Component();
                _macpComponentScoring.m_catalog = m_catalog;
                _macpComponentScoring.m_catalogIdentifier = m_catalogIdentifier;
                _macpComponentScoring.m_profile = m_profile;
                _macpComponentScoring.m_System = new SystemRecord();
                ConvertComponent(objectRecord, scoringData);
            }
        }

        /// <summary>
        /// Builds an MACPComponent when the asset has any parts or entries. It fills it from the
        /// first part of each type (COV, FRA, TOP, SHA, INS) and from the first OUL entry, so later
        /// parts of the same type are ignored. Condition values are packed bit sets, and each field
        /// is cut out by a mask and a shift.
        /// </summary>
        private void ConvertComponent(ObjectRecord objRec, ScoringData obj)
        {
            if (obj.Parts?.Count > 0 || obj.Entries?.Count > 0)
                objRec.component = new MACPComponent();

            if (obj.Parts != null)
            {
                var part = obj.Parts.FirstOrDefault(t => t.Type == "COV");
                if (part != null)
                {
                    objRec.component.HoleNumber = Scoring.ConvertToInt(part.Number);
                    objRec.component.FrameFit = part.FrameFit;
                    // Takes the 8-bit field at bits 17–24 of the packed condition.
                    var val = (CoreLib.ToLong(part.Condition) & 0x1FE0000) >> 17;
                    objRec.component.CoverCondition = (int)val;
                }

                part = obj.Parts.FirstOrDefault(t => t.Type == "FRA");
                if (part != null)
                {
                    // Takes the 6-bit field at bits 37–42; the seal condition below takes the 5
                    // bits at 43–47, directly above it in the same value.
                    var val = (CoreLib.ToLong(part.Condition) & 0x7E000000000L) >> 37;
                    objRec.component.FrameCondition = (int)val;
                    objRec.component.FrameOffsetDist = part.Height;
                    objRec.component.FrameSealInflow = part.Sealing;
                    val = (CoreLib.ToLong(part.Condition) & 0xF80000000000L) >> 43;
                    objRec.component.SealCondition = (int)val;
                }
                part = obj.Parts.FirstOrDefault(t => t.Type == "TOP");
                if (part != null)
                {
                    // Takes the 6-bit field at bits 31–36, which sits between the INS and FRA
                    // fields.
                    var val = (CoreLib.ToLong(part.Condition) & 0x1F80000000L) >> 31;
                    objRec.component.AdjRingCondition = (int)val;
                }
                part = obj.Parts.FirstOrDefault(t => t.Type == "SHA");
                if (part != null)
                {
                    objRec.component.ChimneyInflow = part.InsertType;
                }
                part = obj.Parts.FirstOrDefault(t => t.Type == "INS");
                if (part != null)
                {
                    // Takes the 6-bit field at bits 25–30, just above the COV field.
                    var val = (CoreLib.ToLong(part.Condition) & 0x7E000000L) >> 25;
                    objRec.component.CoverInsertCondition = (int)val;
                }
            }
            if (obj.Entries != null)
            {
                var entry = obj.Entries.FirstOrDefault(t => t.Type == "OUL");
                if (entry != null)
                {
                    objRec.component.PipeConditionOutlet = entry.PipeCondition;
                }
            }
        }

        /// <summary>
        /// Clears the grade tallies and the per-class last-defect slots as well as the base
        /// members. The object-level ProceedScoring calls this first, so tallies from an earlier
        /// object do not carry over.
        /// </summary>
        internal override void ResetCalculationMembers()
        {
            base.ResetCalculationMembers();

            pacpScoreCount = new int[2, 7];
            lastDefect = new DefectRecord[3];
        }

        /// <summary>
        /// Runs a full object: scores the component and defects, lets the base class finalize, then
        /// raises the calculated event.
        /// </summary>
        public override void Rate(ObjectRecord or)
        {
            ProceedScoring(or);
            FinalizeObjectScoring(or);
            RaiseEvent_ObjectCalculated(or);
        }

        /// <summary>
        /// Scores one defect against the current tallies and pairing state, so the result depends
        /// on the defects rated before it in the same run.
        /// </summary>
        public override void Rate(ObjectRecord or, DefectRecord dr)
        {
            ProceedScoring(or, dr);
        }

        /// <summary>
        /// Replaces the COL_ID_QUANT1 parameter of formula F07 with COL_ID_DIAMETER
        /// </summary>
        private static void FixFormulaF07(FormulaParameter parameters)
        {
            if (parameters == null)
                return;

            if (parameters.m_Formula == "F07" && parameters.m_Param1 == "COL_ID_QUANT1")
            {
                parameters.m_Param1 = "COL_ID_DIAMETER";
            }
        }

        /// <summary>
        /// Grades one defect and updates pacpScoreCount along with the object's running count,
        /// total and peak per class. The defect is marked calculated even when no rating rule
        /// matches.
        /// </summary>
        private void ProceedScoring(ObjectRecord or, DefectRecord dr)
        {
            bool distanceScore;

            // Metric distances are compared at two decimals, imperial ones at one.
            var iDistPrecission = (or.IsImperial == false) ? 2 : 1;

            dr.ScoreClass = ScoreClassType.Undefined;

            var iProfile = or.ConstructionType;

            // Picks the rating rule for this defect by construction type and object usage. When no
            // rule is found, or the rule's grade and score formulas are both empty, the defect is
            // only flagged IsCalculated.
            var rat = Select(m_ratDefects, dr, iProfile, decimal.Zero, or.ObjectUsage);
            if (rat != null)
            {
                if (!string.IsNullOrEmpty(rat.Grade) || !string.IsNullOrEmpty(rat.Score))
                {

                    distanceScore = false;
                    // Defects flagged "C" skip grading but still raise the event and get
                    // HasScoring.
                    if (dr.ContinuousDefect != "C")
                    {
                        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            // The first defect with a given continuous number is stored and graded
                            // below like a point defect; the second defect with that number closes
                            // the pair.
                            if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out DefectRecord drLast))
                            {
                                cdNo.Add(dr.ContinuousDefectNo, dr);
                            }
                            else
                            {
                                // This is the length of the continuous defect; each end is rounded
                                // to the precision above before subtracting.
                                decimal dist = Math.Round(dr.Distance, iDistPrecission, MidpointRounding.AwayFromZero) - Math.Round(drLast.Distance, iDistPrecission, MidpointRounding.AwayFromZero);

                                // The end copies the start's scores, grades, counts and class, so
                                // it reports the same values before its own occurrences are added.
                                dr.ScoreH = drLast.ScoreH;
                                dr.ScoreS = drLast.ScoreS;
                                dr.ScoreO = drLast.ScoreO;
                                dr.GradeH = drLast.GradeH;
                                dr.GradeS = drLast.GradeS;
                                dr.GradeO = drLast.GradeO;
                                dr.ScoreCountH = drLast.ScoreCountH;
                                dr.ScoreCountS = drLast.ScoreCountS;
                                dr.ScoreCountO = drLast.ScoreCountO;
                                dr.GradeCountH = drLast.GradeCountH;
                                dr.GradeCountS = drLast.GradeCountS;
                                dr.GradeCountO = drLast.GradeCountO;

                                dr.ScoreClass = drLast.ScoreClass;

                                // j is 1 for structural and 2 for operating, which maps to row j -
                                // 1 of pacpScoreCount.
                                for (int j = 1; j < 3; j++)
                                {
                                    var g = (decimal)dr[GRADE_COLS[j]];
                                    if (g > 0)
                                    {
                                        decimal ms;
                                        // Converts the length into a number of occurrences,
                                        // rounded half away from zero. NOD objects count one per
                                        // 0.3 metric or 1 imperial; other objects count one per
                                        // 1.5 or 5. For a metric pipe from 10.00 to 16.00 at grade
                                        // 3, ms = 4, so the grade-3 column gains 4, the total
                                        // gains 12 and the count gains 4.
                                        if (or.IsImperial == false)
                                            ms = (or.ObjectType == "NOD") ? Math.Round(dist / 0.3m, 0, MidpointRounding.AwayFromZero) : Math.Round(dist / 1.5m, 0, MidpointRounding.AwayFromZero);
                                        else
                                            ms = (or.ObjectType == "NOD") ? Math.Round(dist / 1m, 0, MidpointRounding.AwayFromZero) : Math.Round(dist / 5m, 0, MidpointRounding.AwayFromZero);
                                        pacpScoreCount[j - 1, (int)(g + 1)] += (int)ms;
                                        pacpScoreCount[j - 1, 0] += (int)(ms * g);
                                        pacpScoreCount[j - 1, 1] += (int)ms;

                                        var count = pacpScoreCount[j - 1, 0];
                                        // The score column holds the class's running total after
                                        // this defect, not the defect's own share.
                                        dr[SCORE_COLS[j]] = count;
                                        dr[GRADE_COLS[j]] = g;

                                        if (j == 1)
                                        {
                                            or.StructuralCount++;
                                            or.StructuralTotal = count;
                                            or.StructuralPeak = Math.Max(or.StructuralPeak, g);
                                        }
                                        else
                                        {
                                            or.OperatingCount++;
                                            or.OperatingTotal = count;
                                            or.OperatingPeak = Math.Max(or.OperatingPeak, g);
                                        }
                                    }
                                }

                                // next interim distance scoring
                                cdNo.Remove(dr.ContinuousDefectNo);
                                // Removing the number lets a later defect with the same number
                                // start a new pair. Setting distanceScore skips the point grading
                                // below.
                                distanceScore = true;
                            }
                        }

                        if (distanceScore == false)
                        {
                            // Parses the rule's formulas into the reused m_defGrade and
                            // m_defScore. FixFormulaF07 rewrites the first parameter of F07 before
                            // evaluation.
                            ScoringExtensions.Parse(m_defGrade, rat.Grade, true);
                            FixFormulaF07(m_defGrade);
                            ScoringExtensions.Parse(m_defScore, rat.Score, true);
                            FixFormulaF07(m_defGrade);

                            //INTERIM_SCORE
                            for (int j = 1; j < 3; j++)
                            {
                                // The grade is evaluated per class, and only a valid result marks
                                // that class on ScoreClass and adds to the tallies.
                                var res = Evaluate((ScoreClassType)j + 1, m_defGrade, dr);
                                if (res.m_isValid)
                                {
                                    switch (j)
                                    {
                                        case 1:
                                            dr.ScoreClass |= ScoreClassType.Structural;
                                            break;
                                        case 2:
                                            dr.ScoreClass |= ScoreClassType.Operating;
                                            break;
                                    }

                                    var g = res.m_grade.ToDecimal(4);
                                    var sc = res.m_grade.ToDecimal(4);

                                    // A point defect counts once at its grade. The start of a
                                    // continuous defect only records its grade here; its
                                    // occurrences are added when the end arrives.
                                    if (string.IsNullOrEmpty(dr.ContinuousDefectNo))
                                    {
                                        pacpScoreCount[j - 1, (int)(g + 1)]++;
                                        pacpScoreCount[j - 1, 0] += (int)g;
                                        pacpScoreCount[j - 1, 1]++;

                                        sc = pacpScoreCount[j - 1, 0];
                                        dr[SCORE_COLS[j]] = sc;
                                        dr[GRADE_COLS[j]] = g;

                                        if (j == 1)
                                        {
                                            or.StructuralCount++;
                                            or.StructuralTotal = sc;
                                            or.StructuralPeak = Math.Max(or.StructuralPeak, g);
                                        }
                                        else
                                        {
                                            or.OperatingCount++;
                                            or.OperatingTotal = sc;
                                            or.OperatingPeak = Math.Max(or.OperatingPeak, g);
                                        }
                                    }
                                    else
                                    {
                                        dr[SCORE_COLS[j]] = sc;
                                        dr[GRADE_COLS[j]] = g;
                                    }

                                    // The count columns receive the same score and grade values.
                                    // Below, the score count is zeroed when this defect is within
                                    // 0.1 of the previous one in the same class.
                                    dr[SCORE_CNT_COLS[j]] = sc;
                                    dr[GRADE_CNT_COLS[j]] = g;

                                    // Revert Count for minimum distance:
                                    if (lastDefect[j] != null && dr.Distance - lastDefect[j].Distance < 0.1m)
                                    {
                                        dr[SCORE_CNT_COLS[j]] = 0;
                                        dr[GRADE_CNT_COLS[j]] = g;
                                    }

                                    // Updated on each valid class result, including continuous
                                    // starts, so the next defect's distance check compares against
                                    // this one.
                                    lastDefect[j] = dr;
                                }
                            }
                        }
                    }

                    RaiseEvent_DefectCalculated(dr);

                    // HasScoring is set once a rule with formulas is found, even if neither class
                    // produced a valid grade.
                    dr.HasScoring = true;
                }
            }
            dr.IsCalculated = true;
        }

        /// <summary>
        /// Resets the tallies and every summary field, scores the component and then the defects,
        /// and turns the tallies into totals, means, quick ratings and LoF values.
        /// </summary>
        private void ProceedScoring(ObjectRecord or)
        {
            ResetCalculationMembers();

            or.StructuralCount = decimal.Zero;
            or.StructuralGrade = decimal.Zero;
            or.StructuralMean = decimal.Zero;
            or.StructuralPeak = decimal.Zero;
            or.StructuralTotal = decimal.Zero;
            or.StructuralOveral = decimal.Zero;
            or.StructuralOveralIndex = decimal.Zero;
            or.StructuralQuick = "";

            or.OperatingCount = decimal.Zero;
            or.OperatingGrade = decimal.Zero;
            or.OperatingMean = decimal.Zero;
            or.OperatingPeak = decimal.Zero;
            or.OperatingTotal = decimal.Zero;
            or.OperatingQuick = "";
            or.OperatingOveral = decimal.Zero;
            or.OperatingOveralIndex = decimal.Zero;

            or.GradeScoreS = new decimal[6];
            or.GradeScoreO = new decimal[6];

            or.StructuralLoF = decimal.Zero;
            or.OperatingLoF = decimal.Zero;
            or.OverallLoF = decimal.Zero;

            INTERIM_SCORE[1] = "LC_ID_STRUCT_GRADE";
            INTERIM_SCORE[2] = "LC_ID_SERVICE_GRADE";

            // The component is rated before the defects, but its results enter the tallies only
            // after all defects, so defect score columns do not include it.
            if (_macpComponentScoring != null)
            {
                if (or.component != null)
                    _macpComponentScoring.Rate(or);
            }

            foreach (var dr in or.Defects)
            {
                Rate(or, dr);
            }

            // Each positive structural result of the component counts as one occurrence at that
            // grade, like a point defect. The record's running count, total and peak follow.
            if (or.component?.StructuralResult?.Length > 0)
            {
                var j = 1;
                foreach (var val in or.component.StructuralResult.Where(t => t > 0))
                {
                    var g = val;
                    var sc = val;
                    pacpScoreCount[j - 1, (int)(g + 1)]++;
                    pacpScoreCount[j - 1, 0] += (int)g;
                    pacpScoreCount[j - 1, 1]++;

                    sc = pacpScoreCount[j - 1, 0];

                    or.StructuralCount++;
                    or.StructuralTotal = sc;
                    or.StructuralPeak = Math.Max(or.StructuralPeak, g);
                }
            }
            // Positive operating results of the component are tallied in row 1 in the same way.
            if (or.component?.OperatingResult?.Length > 0)
            {
                int j = 2;
                foreach (var val in or.component.OperatingResult.Where(t => t > 0))
                {
                    var g = val;
                    var sc = val;
                    pacpScoreCount[j - 1, (int)(g + 1)]++;
                    pacpScoreCount[j - 1, 0] += (int)g;
                    pacpScoreCount[j - 1, 1]++;

                    sc = pacpScoreCount[j - 1, 0];

                    or.OperatingCount++;
                    or.OperatingTotal = sc;
                    or.OperatingPeak = Math.Max(or.OperatingPeak, g);
                }
            }

            // Sum of 'OperatingTotal' & Sum of both counts
            pacpScoreCount[0, 1] = 0;
            // Column 1 is rebuilt as the sum of the grade 1–5 columns, so grade-0 tallies no
            // longer affect the counts used for the means.
            pacpScoreCount[1, 1] = 0;
            for (int j = 1; j <= 5; j++)
            {
                // GradeScoreS[j] and GradeScoreO[j] hold the score contributed by grade j, which
                // is its count times j; index 0 stays zero.
                or.GradeScoreS[j] = pacpScoreCount[0, 1 + j] * j;
                or.GradeScoreO[j] = pacpScoreCount[1, 1 + j] * j;

                pacpScoreCount[0, 1] += pacpScoreCount[0, 1 + j];
                pacpScoreCount[1, 1] += pacpScoreCount[1, 1 + j];
            }

            var numS = (decimal)pacpScoreCount[0, 0];
            var lenS = (decimal)pacpScoreCount[0, 1];
            var numO = (decimal)pacpScoreCount[1, 0];
            var lenO = (decimal)pacpScoreCount[1, 1];
            // Each mean is the total divided by the count, rounded to one decimal. Structural
            // grades 3, 3 and 5 give 11 / 3 = 3.7, and a class with no occurrences keeps a mean of
            // 0.
            decimal meanS = lenS != 0 ? Math.Round(numS / lenS, 1, MidpointRounding.AwayFromZero) : 0;
            decimal meanO = lenO != 0 ? Math.Round(numO / lenO, 1, MidpointRounding.AwayFromZero) : 0;

            // Both Overal fields hold the combined structural and operating total. Both index
            // fields hold the mean over all occurrences, and stay zero when there are none.
            or.StructuralOveral = or.StructuralTotal + or.OperatingTotal;
            or.OperatingOveral = or.StructuralTotal + or.OperatingTotal;
            or.StructuralCount = lenS;
            or.OperatingCount = lenO;
            or.StructuralMean = meanS;
            if (lenS + lenO != 0)
                or.StructuralOveralIndex = Math.Round((numS + numO) / (lenS + lenO), 1, MidpointRounding.AwayFromZero);
            or.OperatingMean = meanO;
            or.OperatingOveralIndex = or.StructuralOveralIndex;

            // QUICK RATING
            var lQuickRatingS = "";
            var lQuickRatingO = "";
            var lQuickRatingBoth = "";

            var arrayOfMeanOperatingScores = new int[6];
            var arrayOfMeanStructScores = new int[6];
            int iCount;

            // Walks grades 5 down to 1 and appends the grade digit and its encoded count for each
            // grade present. The hydraulic string does the same with both rows added together.
            for (int j = 5; j > 0; j--)   // 5,4,3,2,1
            {
                if ((iCount = pacpScoreCount[0, j + 1]) + arrayOfMeanStructScores[j] > 0)
                {
                    lQuickRatingS += j.ToString();
                    lQuickRatingS += PACPQuickRatingNumberOfOcc(iCount + arrayOfMeanStructScores[j]);
                }
            }
            for (int j = 5; j > 0; j--)   // 5,4,3,2,1
            {
                if ((iCount = pacpScoreCount[1, j + 1]) + arrayOfMeanOperatingScores[j] > 0)
                {

                    lQuickRatingO += j.ToString();
                    lQuickRatingO += PACPQuickRatingNumberOfOcc(iCount + arrayOfMeanOperatingScores[j]);
                }
            }
            for (int j = 5; j > 0; j--)   // 5,4,3,2,1
            {
                if ((iCount = pacpScoreCount[0, j + 1] + pacpScoreCount[1, j + 1]) + arrayOfMeanStructScores[j] + arrayOfMeanOperatingScores[j] > 0)
                {
                    lQuickRatingBoth += j.ToString();
                    lQuickRatingBoth += PACPQuickRatingNumberOfOcc(iCount + arrayOfMeanStructScores[j] + arrayOfMeanOperatingScores[j]);
                }
            }

            // Only four characters are kept, which is the two highest grades present, padded with
            // "0000". Two grade-5 and one grade-3 occurrences give "5231", and three grade-4
            // occurrences alone give "4300".
            or.StructuralQuick = (lQuickRatingS + "0000").Substring(0, 4);
            or.OperatingQuick = (lQuickRatingO + "0000").Substring(0, 4);
            or.HydraulicQuick = (lQuickRatingBoth + "0000").Substring(0, 4);

            // LoF is 1 with no occurrences; otherwise the first two characters are read as a
            // number and divided by 10, so "5231" gives 52 / 10 = 5.2. When that prefix converts
            // to zero, the grade digit alone is used: "5" + "0" gives 50, and 50 / 10 + 1 = 6.0.
            if (or.StructuralQuick == "0000")
                or.StructuralLoF = 1m;
            else if (lenS != 0)
            {
                var val = or.StructuralQuick.Substring(0, 2).ToDecimal(4);
                if (val != decimal.Zero)
                    or.StructuralLoF = val / 10m;
                else
                {
                    val = (or.StructuralQuick.Substring(0, 1) + "0").ToDecimal(4);
                    or.StructuralLoF = (val / 10m) + 1;
                }
            }

            // Operating LoF follows the same rule as the structural one, using the operating quick
            // rating.
            if (or.OperatingQuick == "0000")
                or.OperatingLoF = 1m;
            else if (lenO != 0)
            {
                var val = or.OperatingQuick.Substring(0, 2).ToDecimal(4);
                if (val != decimal.Zero)
                    or.OperatingLoF = val / 10m;
                else
                {
                    val = (or.OperatingQuick.Substring(0, 1) + "0").ToDecimal(4);
                    or.OperatingLoF = (val / 10m) + 1;
                }
            }

            // Overall LoF applies the same rule to the hydraulic quick rating, which ranks grades
            // by the combined structural and operating counts.
            if (or.HydraulicQuick == "0000")
                or.OverallLoF = 1M;
            else if (lenS != 0 || lenO != 0)
            {
                var val = or.HydraulicQuick.Substring(0, 2).ToDecimal(4);
                if (val != decimal.Zero)
                    or.OverallLoF = val / 10m;
                else
                {
                    val = (or.HydraulicQuick.Substring(0, 1) + "0").ToDecimal(4);
                    or.OverallLoF = (val / 10m) + 1;
                }
            }
        }
    }
}
