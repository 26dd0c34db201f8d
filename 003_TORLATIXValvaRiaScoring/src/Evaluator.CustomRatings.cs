/*
 * Scores the defects of one ObjectRecord under three rating schemes and provides the helpers they
 * share. RateMEDELLINType, RateRAPPORT145Type and RateCUSTOMType each sort the record's Defects by
 * SortOrder and look up a CatalogRating per defect through Select. Each method then parses the
 * rating's Grade and Score strings with Parse into the instance fields m_defGrade and m_defScore,
 * evaluates them, and writes the results onto the defect and the object record. Because those two
 * parameter objects are shared, each parse must be followed by its Evaluate calls before the next
 * defect is parsed. Records sharing a ContinuousDefectNo are paired in a dictionary: the first one
 * seen is the start and a later one is the end, whose values are taken from the start instead of
 * being evaluated. SelectMACP7, GetConditions and ClockExtent are stand-alone lookups over catalog
 * ratings, profile value lists and clock positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.Scoring.Interfaces;
using TORLATIX.ValvaRia.Scoring.Exceptions;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Evaluator : TORLATIX.ValvaRia.Scoring.Interfaces.IEvaluator
    {
        #region User-Defined Ratings MEDELLIN type ()

        /// <summary>
        /// Splits the section into five equal segments and scores each one. First it evaluates
        /// every defect's structural and operating grade and score, storing them in the Medellin
        /// fields. Then, per segment, it sums the scores of continuous defects weighted by how far
        /// they overlap the segment, and the scores of single defects lying inside it.
        /// </summary>
        private void RateMEDELLINType(TORLATIX.ValvaRia.Scoring.RatingClasses.ObjectRecord or)
        {
            // Sorting by SortOrder puts each continuous start record before its end record, which
            // the pairing in dgs below relies on.
            or.Defects.Sort((dr1, dr2) => { return dr1.SortOrder < dr2.SortOrder ? -1 : 1; });
            // One slot per segment; the loop below fills MedellinSegmentScore only when MedLength
            // is positive.
            or.MedellinSegmentScore = new decimal[] { 0, 0, 0, 0, 0 };
            or.MedellinSegmentGrade = new decimal[] { 0, 0, 0, 0, 0 };

            TORLATIX.ValvaRia.Scoring.RatingClasses.ScoreAndGrade Grade;
            TORLATIX.ValvaRia.Scoring.RatingClasses.ScoreAndGrade Score;
            Dictionary<string, DefectRecord> dgs = new Dictionary<string, DefectRecord>();
            decimal contDist = 0;
            bool done;
            // For example, a SectionLength of 50 gives a MedLength of 10, so segment 2 covers
            // distances 20 up to but not including 30.
            decimal MedLength = or.SectionLength / 5;
            or.MedellinSegmentLength = MedLength;
            foreach (DefectRecord dr in or.Defects)
            {
                // Defects without a code, or without a rating, still raise m_defCalculated and are
                // marked calculated, so every defect leaves this loop flagged.
                if (string.IsNullOrEmpty(dr.Code)) { if (m_defCalculated != null) m_defCalculated(this, dr); dr.IsCalculated = true; continue; }
                CatalogRating rat = this.Select(m_ratDefects, dr, 0, dr.Clock1, null, false);
                if (rat == null) { if (m_defCalculated != null) m_defCalculated(this, dr); dr.IsCalculated = true; continue; }
                // A rating with neither a grade nor a score formula counts as scored without
                // evaluation, so HasScoring is set but no Medellin values are written.
                if (string.IsNullOrEmpty(rat.Grade) && string.IsNullOrEmpty(rat.Score)) { dr.HasScoring = true; if (m_defCalculated != null) m_defCalculated(this, dr); dr.IsCalculated = true; continue; } //bypass
                done = false;

                //Continuous Damage
                if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                {
                    // The first record with a given ContinuousDefectNo is kept as the start of the
                    // run. Its entry stays in dgs because the segment pass reads its
                    // ContinuousDefectDist and Medellin fields.
                    if (!dgs.TryGetValue(dr.ContinuousDefectNo, out DefectRecord dg))
                    {
                        dgs.Add(dr.ContinuousDefectNo, dr);
                    }
                    else
                    {

                        // The end record gets the start's scores multiplied by the run length. For
                        // example, a start at 12.0 and an end at 15.5 give contDist 3.5, so a
                        // start ScoreS of 2 becomes an end ScoreS of 7.
                        contDist = dr.Distance - dg.Distance;
                        dr.ScoreH = dg.ScoreH * contDist;
                        dr.ScoreS = dg.ScoreS * contDist;
                        dr.ScoreO = dg.ScoreO * contDist;
                        dr.GradeH = dg.GradeH;
                        dr.GradeS = dg.GradeS;
                        dr.GradeO = dg.GradeO;
                        dr.ScoreCountH = dg.ScoreCountH;
                        dr.ScoreCountS = dg.ScoreCountS;
                        dr.ScoreCountO = dg.ScoreCountO;
                        dr.GradeCountH = dg.GradeCountH;
                        dr.GradeCountS = dg.GradeCountS;
                        dr.GradeCountO = dg.GradeCountO;
                        // The start's H/S/O values are zeroed so the run's amount sits only on the
                        // end record. MedellinScoreS/O and MedellinGradeS/O on the start are left
                        // as they are, for the segment pass.
                        dg.ScoreH = dg.ScoreS = dg.ScoreO = 0;
                        dg.GradeH = dg.GradeS = dg.GradeO = 0;
                        dg.ScoreCountH = dg.ScoreCountS = dg.ScoreCountO = 0;
                        dg.GradeCountH = dg.GradeCountS = dg.GradeCountO = 0;
                        // ContinuousDefectDist marks where the run ends; the segment pass measures
                        // each overlap from Distance to this value.
                        dg.ContinuousDefectDist = dr.Distance;
                        done = true;
                    }
                }

                if (!done)
                {
                    // The shared parameter objects are cleared before each Parse, so a previous
                    // defect's formula never carries over.
                    m_defGrade.Clear();
                    Parse(rat.Grade, m_defGrade);
                    m_defScore.Clear();
                    Parse(rat.Score, m_defScore);
                    Grade = Evaluate(ScoreClassType.Structural, m_defGrade, dr);
                    // A grade is written only when Evaluate reports it valid, so an invalid result
                    // leaves the earlier GradeS or GradeO in place.
                    if (Grade.m_isValid) dr.GradeS = CoreLib.ToDecimal(Grade.m_grade, 4);
                    Grade = Evaluate(ScoreClassType.Operating, m_defGrade, dr);
                    if (Grade.m_isValid) dr.GradeO = CoreLib.ToDecimal(Grade.m_grade, 4);
                    Score = Evaluate(ScoreClassType.Structural, m_defScore, dr);
                    if (Score.m_isValid)
                    {
                        // HasStructDefect is set only for a non-zero score, and the segment pass
                        // counts only defects with this flag.
                        dr.MedellinScoreS = dr.ScoreS = CoreLib.ToDecimal(Score.m_score, 4);
                        dr.MedellinGradeS = dr.GradeS;
                        if (dr.ScoreS != 0) dr.HasStructDefect = true;
                    }
                    Score = Evaluate(ScoreClassType.Operating, m_defScore, dr);
                    if (Score.m_isValid)
                    {
                        dr.MedellinScoreO = dr.ScoreO = CoreLib.ToDecimal(Score.m_score, 4);
                        dr.MedellinGradeO = dr.GradeO;
                        if (dr.ScoreO != 0) dr.HasOperDefect = true;
                    }
                }
                dr.HasScoring = true;
                if (m_defCalculated != null) m_defCalculated(this, dr);
                dr.IsCalculated = true;
            }
            // With a zero or negative section length, no segment is scored and the arrays keep
            // their zeros.
            if (MedLength > 0)
            {
                for (int seg = 0; seg < 5; seg++)
                {
                    decimal start = seg * MedLength;
                    decimal end = start + MedLength;
                    int count1 = 0, count2 = 0, count3 = 0;
                    decimal score1 = 0, grade1 = 0;
                    decimal score2 = 0, grade2 = 0;
                    decimal score3 = 0, grade3 = 0;
                    // Only start records of continuous runs are held in dgs; each one adds its
                    // score times its overlap with this segment.
                    foreach (DefectRecord dr2 in dgs.Values)
                    {
                        contDist = 0;
                        // The run starts inside the segment and ends at or beyond its end. With
                        // segment [20,30), a start at 25 and an end at 42 give an overlap of 5.
                        if ((dr2.Distance >= start && dr2.Distance < end) && dr2.ContinuousDefectDist >= end)
                        {
                            contDist = end - dr2.Distance;
                        }
                        else if ((dr2.Distance >= start && dr2.Distance < end) && dr2.ContinuousDefectDist < end)
                        {
                            // The run starts and ends inside the segment; a negative length is
                            // clamped to 0.
                            contDist = dr2.ContinuousDefectDist - dr2.Distance;
                            if (contDist < 0) contDist = 0;
                        }
                        else if (dr2.Distance <= start && dr2.ContinuousDefectDist >= end)
                        {
                            // The run covers the whole segment. In the same example, segment
                            // [30,40) gets the full MedLength of 10.
                            contDist = MedLength;
                        }
                        else if (dr2.Distance <= start && dr2.ContinuousDefectDist <= end)
                        {
                            // The run began earlier and ends inside this segment: segment [40,50)
                            // gets 42 − 40 = 2, and segment [50,60) clamps −8 to 0.
                            contDist = dr2.ContinuousDefectDist - start;
                            if (contDist < 0) contDist = 0;
                        }
                        // Only grades 1, 2 and 3 are counted, and a zero overlap adds nothing.
                        // Structural amounts go to score1..3 and operating amounts to grade1..3,
                        // and both raise the same count for their grade.
                        if (dr2.HasStructDefect && contDist != 0)
                        {
                            switch (dr2.MedellinGradeS)
                            {
                                case 1:
                                    score1 += dr2.MedellinScoreS * contDist;
                                    count1++;
                                    break;
                                case 2:
                                    score2 += dr2.MedellinScoreS * contDist;
                                    count2++;
                                    break;
                                case 3:
                                    score3 += dr2.MedellinScoreS * contDist;
                                    count3++;
                                    break;
                            }
                        }
                        if (dr2.HasOperDefect && contDist != 0)
                        {
                            switch (dr2.MedellinGradeO)
                            {
                                case 1:
                                    grade1 += dr2.MedellinScoreO * contDist;
                                    count1++;
                                    break;
                                case 2:
                                    grade2 += dr2.MedellinScoreO * contDist;
                                    count2++;
                                    break;
                                case 3:
                                    grade3 += dr2.MedellinScoreO * contDist;
                                    count3++;
                                    break;
                            }
                        }
                    }
                    // Single defects, with ContinuousDefect empty and at least one flagged score,
                    // add their unweighted Medellin scores when their Distance lies in [start,
                    // end).
                    foreach (DefectRecord dr2 in or.Defects.Where(r => (r.HasStructDefect || r.HasOperDefect) && string.IsNullOrEmpty(r.ContinuousDefect)))
                    {
                        if (dr2.Distance >= start && dr2.Distance < end)
                        {
                            switch (dr2.MedellinGradeS)
                            {
                                case 1:
                                    score1 += dr2.MedellinScoreS;
                                    count1++;
                                    break;
                                case 2:
                                    score2 += dr2.MedellinScoreS;
                                    count2++;
                                    break;
                                case 3:
                                    score3 += dr2.MedellinScoreS;
                                    count3++;
                                    break;
                            }
                            switch (dr2.MedellinGradeO)
                            {
                                case 1:
                                    grade1 += dr2.MedellinScoreO;
                                    count1++;
                                    break;
                                case 2:
                                    grade2 += dr2.MedellinScoreO;
                                    count2++;
                                    break;
                                case 3:
                                    grade3 += dr2.MedellinScoreO;
                                    count3++;
                                    break;
                            }
                        }
                    }
                    // Each grade class adds its defect count times its summed scores, and the
                    // total is divided by the segment length. For example, one grade-2 structural
                    // score of 4 in a 10-long segment gives 1 × 4 / 10 = 0.4.
                    or.MedellinSegmentScore[seg] = (decimal)count1 * (score1 + grade1) + (decimal)count2 * (score2 + grade2) + (decimal)count3 * (score3 + grade3);
                    or.MedellinSegmentScore[seg] /= MedLength;
                }
            }
        }
        #endregion Medellin

        #region Rappport (SEWEREX) common section evaluation

        /// <summary>
        /// Computes section-level structural totals for the Rapport scheme. It accumulates each
        /// defect's score into InterimScoreS, tracking peak score, maximum grade and count. It then
        /// derives SysMaxScore per 100 units of length and SysDefMean from the total.
        /// </summary>
        private void RateRAPPORT145Type(TORLATIX.ValvaRia.Scoring.RatingClasses.ObjectRecord or, bool isRAP234)
        {
            // The record's system totals are reset before the loop, so this method can be run
            // again on the same record.
            or.Defects.Sort((dr1, dr2) => { return dr1.SortOrder < dr2.SortOrder ? -1 : 1; });
            or.SysMaxScore = 0;
            or.SysDefPeak = 0;
            or.SysMaxGrade = 0;
            or.SysDefCount = 0;
            or.SysDefLength = 0;
            or.SysDefMean = 0;
            or.InterimScoreS = 0;
            TORLATIX.ValvaRia.Scoring.RatingClasses.ScoreAndGrade Score, Grade;
            Dictionary<string, DefectRecord> rds = new Dictionary<string, DefectRecord>();

            decimal contDist = 0;


            foreach (DefectRecord dr in or.Defects)
            {
                // Quantification is always 0 here, unlike the Medellin and custom passes, which
                // pass the defect's Clock1.
                CatalogRating rat = this.Select(m_ratDefects, dr, 0, Convert.ToInt32(0), null, false);
                // Skipped defects are marked calculated without raising m_defCalculated or setting
                // HasScoring.
                if (rat == null) { dr.IsCalculated = true; continue; } //bypass
                if (string.IsNullOrEmpty(rat.Grade) && string.IsNullOrEmpty(rat.Score)) { dr.IsCalculated = true; continue; } //bypass
                bool done = false;
                if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                {
                    if (!rds.TryGetValue(dr.ContinuousDefectNo, out DefectRecord rd))
                    {
                        rds.Add(dr.ContinuousDefectNo, dr);
                    }
                    else
                    {
                        // The end record copies the start's score, and the accumulator trades the
                        // single score already added for the score times the run length. A start
                        // score of 3 and a 4-unit run give −3 + 12, so the pair contributes 12 in
                        // all.
                        contDist = dr.Distance - rd.Distance;
                        dr.ScoreS = rd.ScoreS;
                        dr.GradeS = rd.GradeS;
                        //...et change accumulator
                        or.InterimScoreS -= dr.ScoreS;
                        or.InterimScoreS += contDist * dr.ScoreS;
                        //remove to not follow up
                        rds.Remove(dr.ContinuousDefectNo);
                        done = true;
                    }
                }
                // Only records evaluated here raise the count, peak and maximum grade. A
                // continuation end record does not raise m_defCalculated or set HasScoring.
                if (!done)
                {
                    m_defGrade.Clear();
                    Parse(rat.Grade, m_defGrade);
                    m_defScore.Clear();
                    Parse(rat.Score, m_defScore);
                    Grade = Evaluate(ScoreClassType.Structural, m_defGrade, dr);
                    Score = Evaluate(ScoreClassType.Structural, m_defScore, dr);
                    dr.GradeS = CoreLib.ToDecimal(Grade.m_grade, 4);
                    dr.ScoreS = CoreLib.ToDecimal(Score.m_score, 4);
                    or.SysDefCount += 1;
                    or.InterimScoreS += dr.ScoreS;
                    or.SysDefPeak = Math.Max(or.SysDefPeak, dr.ScoreS);
                    or.SysMaxGrade = Math.Max(or.SysMaxGrade, dr.GradeS);
                    if (m_defCalculated != null) m_defCalculated(this, dr);
                    dr.HasScoring = true;
                }
                dr.IsCalculated = true;
            }
            if (or.InterimScoreS != 0)
            {
                // SysMaxScore is the accumulated score per 100 units of section length: an
                // InterimScoreS of 12 over a length of 40 gives 30. SysDefMean divides the same
                // total by the number of evaluated defects.
                if (or.SectionLength != 0) or.SysMaxScore = or.InterimScoreS * 100 / or.SectionLength;
                if (or.SysDefCount != 0) or.SysDefMean = or.InterimScoreS / or.SysDefCount;
            }
        }


        #endregion

        #region Custom Ratings Evaluation
        /// <summary>
        /// Evaluates only the default-class grade formula of each rated defect into GradeH. It sums
        /// those grades in SysMaxScore, tracks their maximum in SysMaxGrade, and averages them into
        /// SysDefMean.
        /// </summary>
        private void RateCUSTOMType(TORLATIX.ValvaRia.Scoring.RatingClasses.ObjectRecord or)
        {
            or.Defects.Sort((dr1, dr2) => { return dr1.SortOrder < dr2.SortOrder ? -1 : 1; });
            TORLATIX.ValvaRia.Scoring.RatingClasses.ScoreAndGrade Grade;
            Dictionary<string, DefectRecord> dgs = new Dictionary<string, DefectRecord>();
            or.SysDefCount = 0;
            or.SysMaxGrade = 0;
            or.SysMaxScore = 0;
            foreach (DefectRecord dr in or.Defects)
            {
                // Defects without a code or without a rating fall through to the callback and the
                // IsCalculated flag below, so every defect raises m_defCalculated.
                if (!string.IsNullOrEmpty(dr.Code))
                {
                    CatalogRating rat = this.Select(m_ratDefects, dr, 0, dr.Clock1, null, false);
                    if (rat != null)
                    {
                        if (!string.IsNullOrEmpty(rat.Grade) || !string.IsNullOrEmpty(rat.Score))
                        {

                            bool done = false;
                            if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                            {
                                if (!dgs.TryGetValue(dr.ContinuousDefectNo, out DefectRecord dg))
                                {
                                    dgs.Add(dr.ContinuousDefectNo, dr);
                                }
                                else
                                {

                                    // The end record of a continuous run takes the start's values
                                    // unscaled, and the start's values are zeroed. The start's
                                    // grade has already been added to the totals, so the run
                                    // counts once.
                                    decimal contDist = dr.Distance - dg.Distance;
                                    dr.ScoreH = dg.ScoreH;
                                    dr.ScoreS = dg.ScoreS;
                                    dr.ScoreO = dg.ScoreO;
                                    dr.GradeH = dg.GradeH;
                                    dr.GradeS = dg.GradeS;
                                    dr.GradeO = dg.GradeO;
                                    dr.ScoreCountH = dg.ScoreCountH;
                                    dr.ScoreCountS = dg.ScoreCountS;
                                    dr.ScoreCountO = dg.ScoreCountO;
                                    dr.GradeCountH = dg.GradeCountH;
                                    dr.GradeCountS = dg.GradeCountS;
                                    dr.GradeCountO = dg.GradeCountO;
                                    dg.ScoreH = dg.ScoreS = dg.ScoreO = 0;
                                    dg.GradeH = dg.GradeS = dg.GradeO = 0;
                                    dg.ScoreCountH = dg.ScoreCountS = dg.ScoreCountO = 0;
                                    dg.GradeCountH = dg.GradeCountS = dg.GradeCountO = 0;
                                    // Removing the pair lets the same ContinuousDefectNo begin a
                                    // new run later.
                                    dgs.Remove(dr.ContinuousDefectNo);
                                    done = true;
                                }
                            }

                            if (!done)
                            {
                                m_defGrade.Clear();
                                Parse(rat.Grade, m_defGrade);
                                m_defScore.Clear();
                                Parse(rat.Score, m_defScore);
                                // m_defScore is parsed but only the grade formula is evaluated in
                                // this scheme.
                                Grade = Evaluate(ScoreClassType.Default, m_defGrade, dr);
                                if (Grade.m_isValid)
                                {
                                    decimal val = CoreLib.ToDecimal(Grade.m_grade, 4);
                                    dr.GradeH = val;
                                    or.SysDefCount += 1;
                                    // SysMaxScore holds the sum of valid grades here, which the
                                    // line after the loop turns into SysDefMean.
                                    or.SysMaxGrade = Math.Max(or.SysMaxGrade, val); or.SysMaxScore += val;
                                }
                            }
                            dr.HasScoring = true;
                        }

                    }
                }
                if (m_defCalculated != null) m_defCalculated(this, dr);
                dr.IsCalculated = true;
            }
            // With no valid grades the mean is not assigned, so it keeps its earlier value.
            if (or.SysDefCount > 0) or.SysDefMean = or.SysMaxScore / or.SysDefCount;
        }

        #endregion

        #region Evaluate Web UI (PACP. MACP, 1R&M)

        /// <summary>
        /// Looks up a value-list item in the profile by list name and item key. It returns null
        /// when there is no profile, list or item, or when the lookup throws, because the catch
        /// block discards the exception.
        /// </summary>
        private CatalogValueListItem GetConditions(string listId, string listItem)
        {
            if (m_profile != null)
            {
                try
                {
                    CatalogValueList vl = m_profile.ValueLists.FirstOrDefault(x => x.Name == listId);
                    if (vl != null)
                    {
                        return vl.Items.FirstOrDefault(x => x.Key == listItem);
                    }
                }
                catch (Exception ex)
                {
                }
            }
            return null;
        }



        /// <summary>
        /// Snippet contains addition 0 and 12 o clock (normally obsolete in ISYBAU) https://www.isybau.com/de/2024/12/vor-ort-datenerfassung-nach-dem-bwk-merkbatt-r-2-2023-0/
        /// </summary>
        private bool ClockExtent(int clk1, int clk2)
        {
            // Reads the digit at position clk1 and at position clk2 from each of the two
            // 13-character tables and compares the two sums. Both clock values must lie in 0 to
            // 12, or Substring throws ArgumentOutOfRangeException.
            string s = "0210000000123";
            string e = "0000123210000";
            int ssum = Scoring.ConvertToInt(s.Substring(clk1, 1), 0) + Scoring.ConvertToInt(s.Substring(clk2, 1), 0);
            int esum = Scoring.ConvertToInt(e.Substring(clk1, 1), 0);
            esum += Scoring.ConvertToInt(e.Substring(clk2, 1), 0);
            // True only when the digits from the first table outweigh those from the second; equal
            // sums give false.
            return ssum > esum;
        }

        #endregion


        /// <summary>
        /// Select the CatalogRating for the given DefectRecord using the rating selector of the catalog's style
        /// </summary>
        private CatalogRating Select(CatalogRating[] all, DefectRecord defectRecord, int constructionType, decimal quantification = 0m, string usage = null, bool isPACP = false)
        {
            // The selector is chosen by the catalog's Style, so the same defect can match a
            // different rating under another catalog style. The isPACP argument is not passed on.
            CatalogRating defReturnValue = TORLATIX.ValvaRia.Scoring.RatingSelectors.DefaultRatingSelector
                           .GetRatingSelector(m_catalogIdentifier.Style)
                           .Select(all, this.m_catalog.OpCodes, defectRecord, constructionType, quantification, usage);


            return defReturnValue;
        }

        /// <summary>
        /// Returns the first CGV-class rating whose CodeMask regex matches the code, ignoring case.
        /// A rating with a Quantification is taken only when traffic equals it exactly, and null is
        /// returned if none fits.
        /// </summary>
        private CatalogRating SelectMACP7(CatalogRating[] all, string code, string traffic = null)
        {
            CatalogRating defReturnValue = null;
            //A straight mask search can not be fitting because of longer patterns that get complete matched: BAF matches BAFC...
            foreach (CatalogRating rat in all.Where(t => t.CodeClass == "CGV").OrderByDescending(t => t.CodeMask?.Length).ToArray())
            {
                if (Regex.IsMatch(code, rat.CodeMask, RegexOptions.IgnoreCase))
                {
                    if (string.IsNullOrEmpty(rat.Quantification)) return rat;
                    else if (traffic == rat.Quantification) return rat;
                }
            }
            return defReturnValue;
        }


        /// <summary>
        /// Fills a FormulaParameter from a rating string; an empty or null formula leaves the
        /// parameter untouched.
        /// </summary>
        private void Parse(string formula, FormulaParameter parameters)
        {
            if (!string.IsNullOrEmpty(formula))
            {
                FormulaParameter currentParam = parameters;
                // Parts separated by '^' become separate formulas: the first fills the given
                // parameter and each later part fills its own entry in
                // AdditionalFormulaParameters.
                string[] addFormulas = formula.Split('^');
                if (addFormulas.Length > 1)
                {
                    // The array is allocated on the first parameter object, and currentParam keeps
                    // pointing there. Every additional formula therefore hangs directly off the
                    // root, while the local parameters variable moves to the new entry.
                    currentParam.AdditionalFormulaParameters = new FormulaParameter[addFormulas.Length - 1];
                }

                for (int index = 0; index < addFormulas.Length; index++)
                {
                    if (index > 0)
                    {
                        // Each added parameter copies the m_Type of the object filled just before
                        // it, which for the first one is the root's type.
                        currentParam.AdditionalFormulaParameters[index - 1] = new FormulaParameter(parameters.m_Type);
                        parameters = currentParam.AdditionalFormulaParameters[index - 1];
                    }

                    formula = addFormulas[index];
                    string[] srs = formula.Split(',');
                    if (srs.Length == 0) continue;

                    // A first field containing "$F" marks a formula reference. Field 1 is the
                    // class id and fields 2 to 9 fill Param1 to Param8. For example,
                    // "$F3$,S,len$,5" yields formula F3, class S, Param1 len, Param2 5 and
                    // m_paramType "10000000".
                    if (srs[0].Contains("$F"))
                    {
                        parameters.m_Formula = srs[0].Trim(' ', '$');
                        if (srs.Length > 1) parameters.m_ClassID = srs[1].Trim();
                        parameters.m_paramType = "";
                        // m_paramType gets a "1" for a parameter ending in '$' and a "0" for an
                        // absent slot. A present parameter without '$' also gets a "0", so the
                        // string always has eight characters.
                        if (srs.Length > 2) { if (srs[2].EndsWith("$")) parameters.m_paramType += "1"; else parameters.m_paramType += "0"; parameters.m_Param1 = srs[2].Trim(' ', '$'); } else parameters.m_paramType += "0";
                        if (srs.Length > 3) { if (srs[3].EndsWith("$")) parameters.m_paramType += "1"; else parameters.m_paramType += "0"; parameters.m_Param2 = srs[3].Trim(' ', '$'); } else parameters.m_paramType += "0";
                        if (srs.Length > 4) { if (srs[4].EndsWith("$")) parameters.m_paramType += "1"; else parameters.m_paramType += "0"; parameters.m_Param3 = srs[4].Trim(' ', '$'); } else parameters.m_paramType += "0";
                        if (srs.Length > 5) { if (srs[5].EndsWith("$")) parameters.m_paramType += "1"; else parameters.m_paramType += "0"; parameters.m_Param4 = srs[5].Trim(' ', '$'); } else parameters.m_paramType += "0";
                        if (srs.Length > 6) { if (srs[6].EndsWith("$")) parameters.m_paramType += "1"; else parameters.m_paramType += "0"; parameters.m_Param5 = srs[6].Trim(' ', '$'); } else parameters.m_paramType += "0";
                        if (srs.Length > 7) { if (srs[7].EndsWith("$")) parameters.m_paramType += "1"; else parameters.m_paramType += "0"; parameters.m_Param6 = srs[7].Trim(' ', '$'); } else parameters.m_paramType += "0";
                        if (srs.Length > 8) { if (srs[8].EndsWith("$")) parameters.m_paramType += "1"; else parameters.m_paramType += "0"; parameters.m_Param7 = srs[8].Trim(' ', '$'); } else parameters.m_paramType += "0";
                        if (srs.Length > 9) { if (srs[9].EndsWith("$")) parameters.m_paramType += "1"; else parameters.m_paramType += "0"; parameters.m_Param8 = srs[9].Trim(' ', '$'); } else parameters.m_paramType += "0";
                    }
                    else
                    {
                        // Any other first field is a constant: the formula id becomes "C" and the
                        // trimmed text is kept as m_Value, while the remaining fields are ignored.
                        parameters.m_Formula = "C";
                        parameters.m_Value = srs[0].Trim();
                    }
                }
            }
        }

    }

}
