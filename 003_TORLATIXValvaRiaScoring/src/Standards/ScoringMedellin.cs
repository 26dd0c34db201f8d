/*
 * Scores an inspected object and its defects under a scheme that splits the section into five
 * equal segments. Rating the object resets the calculation state and rates each defect by looking
 * up its catalog rating and evaluating a structural and an operating grade and score. Records that
 * share a continuous-defect number are paired through the cdNo dictionary: the start record's
 * values move onto the end record, scaled by the run length. Segment scores weight each continuous
 * run by how much of it overlaps the segment and add single defects at their position, and object
 * totals are divided by the inspected length. Finalizing turns the segment scores into segment
 * grades when the score parameter asks for it, and an event is raised after each defect and after
 * the object.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringMedellin : ScoringBase
    {
        /// <summary>
        /// Number of equal-length segments the section is split into; it sizes both segment arrays
        /// and bounds every segment loop.
        /// </summary>
        const int MEDELLIN_SEGMENTS = 5;

        public override string OldName  { get { return "RateMEDELLINType"; } }
        internal override ScoringStandardMethod ScoringMethod { get { return ScoringStandardMethod.Medellin; } }

        public override void Rate(ObjectRecord or) 
        {
            // The order matters: all defects and segment scores are computed before finalizing
            // reads them, and the object event is raised only after both steps.
            ProceedScoring(or);
            FinalizeObjectScoring(or);
            this.RaiseEvent_ObjectCalculated(or);
        }
        /// <summary>
        /// Rates a single defect only; segment and object totals are built later by the
        /// object-level pass.
        /// </summary>
        public override void Rate(ObjectRecord or, DefectRecord dr) 
        {
            ProceedScoring(or, dr);
        }

        internal override void FinalizeObjectScoring(ObjectRecord or, CatalogRatingObject r, ScoreAndGrade sg)
        {
            base.FinalizeObjectScoring(or, r, sg);
            // Segment grades are produced only when the object score parameter names the segment
            // column; otherwise the grade array keeps the zeros it was created with.
            if (m_objScore.m_Param1 == "COL_ID_SCORE_SEGMENT")
            {
                for (int i = 0; i < MEDELLIN_SEGMENTS; i++)
                {
                    // Each segment score is run through the object's rating class list to get a
                    // grade, which is stored at the same index.
                    var sag = TranslateByList(or.MedellinSegmentScore[i], m_objScore.m_ClassID, false);
                    or.MedellinSegmentGrade[i] = CoreLib.ToDecimal(sag.m_grade, 4, decimal.Zero);
                }
            }
        }

        private void ProceedScoring(ObjectRecord or, DefectRecord dr)
        {
            // A defect without a code gets no scoring and no HasScoring flag, but is still
            // reported and marked calculated so callers see it as processed.
            if (string.IsNullOrEmpty(dr.Code)) { //nur notes
                RaiseEvent_DefectCalculated(dr);
                dr.IsCalculated = true;
                return;
            }

            // Looks up the catalog rating for this defect, using its first clock position; if
            // nothing matches, the defect is reported as calculated without scores.
            var rating = Select(m_ratDefects, dr, 0, (decimal)dr.Clock1, null);
            if (rating != null)
            {
                if (!string.IsNullOrEmpty(rating.Grade) || !string.IsNullOrEmpty(rating.Score))
                {                    
                    bool skipvalues = false;
                    // The first record seen for a continuous-defect number is stored in cdNo and
                    // scored normally; the next record with that number is treated as the end of
                    // the run.
                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        DefectRecord drLast;
                        if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out drLast))
                            cdNo.Add(dr.ContinuousDefectNo, dr);
                        else
                        {
                            // The end record takes the start record's scores multiplied by the run
                            // length, e.g. start at 12 and end at 20 with ScoreS 2 gives 16. The
                            // start record's scores and counts are then zeroed so the run is
                            // counted once in the object totals. Its end distance is also recorded
                            // for the segment split.
                            var length = dr.Distance - drLast.Distance;
                            dr.ScoreH = drLast.ScoreH * length;
                            dr.ScoreS = drLast.ScoreS * length;
                            dr.ScoreO = drLast.ScoreO * length;
                            dr.GradeH = drLast.GradeH;
                            dr.GradeS = drLast.GradeS;
                            dr.GradeO = drLast.GradeO;
                            dr.ScoreCountH = drLast.ScoreCountH;
                            dr.ScoreCountS = drLast.ScoreCountS;
                            dr.ScoreCountO = drLast.ScoreCountO;
                            dr.GradeCountH = drLast.GradeCountH;
                            dr.GradeCountS = drLast.GradeCountS;
                            dr.GradeCountO = drLast.GradeCountO;
                            drLast.ScoreH = drLast.ScoreS = drLast.ScoreO = decimal.Zero;
                            drLast.GradeH = drLast.GradeS = drLast.GradeO = decimal.Zero;
                            drLast.ScoreCountH = drLast.ScoreCountS = drLast.ScoreCountO = decimal.Zero;
                            drLast.GradeCountH = drLast.GradeCountS = drLast.GradeCountO = decimal.Zero;
                            drLast.ContinuousDefectDist = dr.Distance;
                            skipvalues = true;
                        }
                    }
                    if (!skipvalues)
                    {
                        // Grades are evaluated before scores so that GradeS and GradeO are already
                        // set when MedellinGradeS and MedellinGradeO copy them below.
                        m_defGrade.Parse(rating.Grade, true);
                        m_defScore.Parse(rating.Score, true);
                        var sg = this.Evaluate(ScoreClassType.Structural, m_defGrade, dr);
                        if (sg.m_isValid) dr.GradeS = CoreLib.ToDecimal(sg.m_grade, 4, decimal.Zero); ;
                        sg = this.Evaluate(ScoreClassType.Operating, m_defGrade, dr);
                        if (sg.m_isValid) dr.GradeO = CoreLib.ToDecimal(sg.m_grade, 4, decimal.Zero);

                        sg = this.Evaluate(ScoreClassType.Structural, m_defScore, dr);
                        if (sg.m_isValid)
                        {
                            // The Medellin copies keep the raw per-defect score. The segment pass
                            // uses them even after ScoreS on a start record has been zeroed.
                            dr.MedellinScoreS = dr.ScoreS = CoreLib.ToDecimal(sg.m_score, 4, decimal.Zero);
                            dr.MedellinGradeS = dr.GradeS;
                            if (dr.ScoreS != decimal.Zero) dr.HasStructDefect = true;
                        }
                        sg = this.Evaluate(ScoreClassType.Operating, m_defScore, dr);
                        if (sg.m_isValid)
                        {
                            dr.MedellinScoreO = dr.ScoreO = CoreLib.ToDecimal(sg.m_score, 4, decimal.Zero);
                            dr.MedellinGradeO = dr.GradeO;
                            if (dr.ScoreO != decimal.Zero) dr.HasOperDefect = true;
                        }
                    }
                }
                // HasScoring is set whenever a catalog rating matched, even if that rating had
                // neither grade nor score text.
                dr.HasScoring = true;
            }
            this.RaiseEvent_DefectCalculated(dr);
            dr.IsCalculated = true;
        }

        private void ProceedScoring(ObjectRecord or) 
        {
            ResetCalculationMembers();
            // Fresh arrays on every run, so values from an earlier rating never carry over; for
            // example, a SectionLength of 50 gives segments of 10.
            or.MedellinSegmentScore = new decimal[MEDELLIN_SEGMENTS];
            or.MedellinSegmentGrade = new decimal[MEDELLIN_SEGMENTS];
            or.MedellinSegmentLength = or.SectionLength / MEDELLIN_SEGMENTS;

            // Rating every defect first fills cdNo and pairs continuous runs, which the segment
            // loop below depends on.
            foreach (DefectRecord dr in or.Defects)
                this.Rate(or, dr);

            // With a zero or negative section length, no segment is computed and all segment
            // scores stay zero, which also avoids dividing by zero.
            if (or.MedellinSegmentLength > decimal.Zero)
            {
                for (int i = 0; i < MEDELLIN_SEGMENTS; i++)
                {
                    var segmStart = i * or.MedellinSegmentLength;
                    var segmEnd = segmStart + or.MedellinSegmentLength;
                    int count1, count2, count3;
                    decimal scoreS1, scoreS2, scoreS3, scoreO1, scoreO2, scoreO3;
                    count1 = count2 = count3 = 0;
                    scoreS1 = scoreS2 = scoreS3 = scoreO1 = scoreO2 = scoreO3 = decimal.Zero;
                    foreach (DefectRecord drc in cdNo.Values)
                    {
                        decimal factor = decimal.Zero;
                        // The factor is the length of the continuous run inside the segment
                        // [segmStart, segmEnd). For the segment 0–10: a run from 4 to 15 gives
                        // 10−4=6, a run from 4 to 7 gives 3, a run from 0 or earlier to 15 gives
                        // the full 10, and a run from before 0 to 6 gives 6.
                        if ((drc.Distance >= segmStart) && (drc.Distance < segmEnd) && (drc.ContinuousDefectDist >= segmEnd))
                            factor = segmEnd - drc.Distance;
                        else if ((drc.Distance >= segmStart) && (drc.Distance < segmEnd) && (drc.ContinuousDefectDist < segmEnd))
                            factor = System.Math.Max(decimal.Zero, drc.ContinuousDefectDist - drc.Distance);
                        else if ((drc.Distance <= segmStart) && (drc.ContinuousDefectDist >= segmEnd))
                            factor = or.MedellinSegmentLength;
                        else if ((drc.Distance <= segmStart) && (drc.ContinuousDefectDist <= segmEnd))
                        {
                            // A run that ended before this segment starts would give a negative
                            // overlap, so it is clamped to zero and adds nothing.
                            factor = drc.ContinuousDefectDist - segmStart;
                            if (factor < decimal.Zero) factor = decimal.Zero;
                        }
                        if (drc.HasStructDefect && factor != decimal.Zero)
                        {
                            switch (drc.MedellinGradeS)
                            {
                                // Structural and operating hits share the count for each grade, so
                                // one defect with both grades set can raise a count twice.
                                case 1m: scoreS1 += (drc.MedellinScoreS * factor); count1++; break;
                                case 2m: scoreS2 += (drc.MedellinScoreS * factor); count2++; break;
                                case 3m: scoreS3 += (drc.MedellinScoreS * factor); count3++; break;
                            }
                        }
                        if (drc.HasOperDefect & factor != decimal.Zero)
                        {
                            switch (drc.MedellinGradeO)
                            {
                                case 1m: scoreO1 += (drc.MedellinScoreO * factor); count1++; break;
                                case 2m: scoreO2 += (drc.MedellinScoreO * factor); count2++; break;
                                case 3m: scoreO3 += (drc.MedellinScoreO * factor); count3++; break;
                            }
                        }
                    }
                    // Defects outside continuous runs add their unweighted score to the segment
                    // that contains their distance.
                    foreach (DefectRecord drc in or.Defects.Where(r => (r.HasStructDefect || r.HasOperDefect) && string.IsNullOrEmpty(r.ContinuousDefect)))
                        if (drc.Distance >= segmStart && drc.Distance < segmEnd)
                        {
                            switch (drc.MedellinGradeS)
                            {
                                case 1m: scoreS1 += drc.MedellinScoreS; count1++; break;
                                case 2m: scoreS2 += drc.MedellinScoreS; count2++; break;
                                case 3m: scoreS3 += drc.MedellinScoreS; count3++; break;
                            }
                            switch (drc.MedellinGradeO)
                            {
                                case 1m: scoreO1 += drc.MedellinScoreO; count1++; break;
                                case 2m: scoreO2 += drc.MedellinScoreO; count2++; break;
                                case 3m: scoreO3 += drc.MedellinScoreO; count3++; break;
                            }
                        }
                    // Each grade's count multiplies its summed scores, and the result is divided
                    // by the segment length. For example, with length 10, one grade-2 structural
                    // defect of score 5 gives 1·5/10 = 0.5.
                    or.MedellinSegmentScore[i] = (((count1 * (scoreS1 + scoreO1)) + (count2 * (scoreS2 + scoreO2)) + (count3 * (scoreS3 + scoreO3))) / or.MedellinSegmentLength);
                }
            }

            var calcS = new int[3] { 0, 0, 0 };
            var calcSD = new int[3] { 0, 0, 0 };
            var calcO = new int[3] { 0, 0, 0 };
            var calcOD = new int[3] { 0, 0, 0 };
            var calcHD = new int[3] { 0, 0, 0 };
            var calcHDE = new int[3] { 0, 0, 0 };
            //calculate the result of all defects
            foreach (DefectRecord dr in or.Defects) 
            {
                // Scores are truncated to int before they are summed per grade 1–3. The hydraulic
                // arrays combine structural and operating hits.
                if (dr.GradeS == 1.0m) { calcS[0] += (int)dr.ScoreS; calcSD[0]++; calcHD[0] += (int)dr.ScoreS; calcHDE[0] += 1; }
                else if (dr.GradeS == 2.0m) { calcS[1] += (int)dr.ScoreS; calcSD[1]++; calcHD[1] += (int)dr.ScoreS; calcHDE[1] += 1; }
                else if (dr.GradeS == 3.0m) { calcS[2] += (int)dr.ScoreS; calcSD[2]++; calcHD[2] += (int)dr.ScoreS; calcHDE[2] += 1; }
                if (dr.GradeO == 1.0m) { calcO[0] += (int)dr.ScoreO; calcOD[0]++; calcHD[0] += (int)dr.ScoreO; calcHDE[0] += 1; }
                else if (dr.GradeO == 2.0m) { calcO[1] += (int)dr.ScoreO; calcOD[1]++; calcHD[1] += (int)dr.ScoreO; calcHDE[1] += 1; }
                else if (dr.GradeO == 3.0m) { calcO[2] += (int)dr.ScoreO; calcOD[2]++; calcHD[2] += (int)dr.ScoreO; calcHDE[2] += 1; }
            }
            //process of calculation
            var calcSD1 = calcSD[0] * calcS[0];
            // Each grade contributes count times summed score; for example, two grade-1 structural
            // defects scoring 2 and 3 give 2·5 = 10.
            var calcSD2 = calcSD[1] * calcS[1];
            var calcSD3 = calcSD[2] * calcS[2];
            var calcOD1 = calcOD[0] * calcO[0];
            var calcOD2 = calcOD[1] * calcO[1];
            var calcOD3 = calcOD[2] * calcO[2];
            var calcHD1 = calcHDE[0] * calcHD[0];
            var calcHD2 = calcHDE[1] * calcHD[1];
            var calcHD3 = calcHDE[2] * calcHD[2];
            // With no inspected length, all totals are set to zero and the division is skipped.
            if (or.InspectedLength == decimal.Zero)
            {
                or.OperatingTotal = or.StructuralTotal = or.HydraulicTotal = decimal.Zero;
                return;
            }
            else
            {
                // The per-grade products are summed and divided by the inspected length; 10 over
                // an inspected length of 20 gives 0.5.
                or.HydraulicTotal = ((decimal)(calcHD1 + calcHD2 + calcHD3) / or.InspectedLength);
                or.StructuralTotal = ((decimal)(calcSD1 + calcSD2 + calcSD3) / or.InspectedLength);
                or.OperatingTotal = ((decimal)(calcOD1 + calcOD2 + calcOD3) / or.InspectedLength);
            }
        }

        internal override void FinalizeObjectScoring(ObjectRecord or) 
        {
            // Adds nothing of its own; the segment grades are set in the three-argument overload.
            base.FinalizeObjectScoring(or);
        }
    }
}
