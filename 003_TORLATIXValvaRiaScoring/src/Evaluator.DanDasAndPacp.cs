/*
 * Scores the defects of one inspected object record under two catalog schemes and writes the
 * results back onto that record. Both methods sort the record's defects and reset its summary
 * fields. For each defect they look up a catalog rating via Select, evaluate its grade formula
 * with Parse and Evaluate, and pair the start and end records of continuous defects through a
 * dictionary keyed by ContinuousDefectNo, raising m_defCalculated for each rated defect. The
 * DAN/DAS method turns summed grade-times-length scores into a logarithmic section grade. The
 * PACP-style method counts occurrences per grade in two categories and derives means,
 * four-character quick ratings and LoF values from those counts. m_defGrade and m_defScore are
 * shared buffers that are cleared before each Parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Diag = System.Diagnostics;
using Valvaria = TORLATIX.ValvaRia.Catalog;
using RatingDefaults = TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Evaluator : Interfaces.IEvaluator
    {
        #region DAN/DAS...

        /// <summary>
        /// Point defects add their grade once, continuous defects add grade times length (at least
        /// 1) at their end record, and VA/S1/S2 defects are later stretched to the next such defect
        /// or to the section end. The total per 100 units of section length gives SysMaxScore, and
        /// a log-scaled SysMaxGrade capped at 10.
        /// </summary>
        private void RateDanDasType(RatingDefaults.ObjectRecord or)
        {
            // Defects must be in SortOrder order, because both the start/end pairing and the
            // VA/S1/S2 stretch rely on later records following earlier ones along the section.
            or.Defects.Sort((dr1, dr2) => (dr1.SortOrder < dr2.SortOrder) ? -1 : 1);

            or.SysMaxScore = 0;
            or.SysMaxGrade = 0;
            or.SysDefCount = 0;
            or.SysDefLength = 0;
            or.SysDefPeak = 0;
            Dictionary<string, RatingDefaults.DefectRecord> dicDefect = new Dictionary<string, RatingDefaults.DefectRecord>();
            decimal decTotalScore = 0;
            // Set when any rated defect code starts with RB4, OS4, OB4 or IN4, and then forces the
            // final grade to 10; bHAS4 (FS4 prefix) raises a lower final grade to 9.
            bool bDP40 = false;
            bool bHAS4 = false;
            List<RatingDefaults.DefectRecord> propEnd = new List<RatingDefaults.DefectRecord>();

            foreach (RatingDefaults.DefectRecord dr in or.Defects)
            {
                // VA, S1 and S2 records are collected whether or not they get a catalog rating;
                // their Score is scaled by length after the loop.
                if (dr.Code == "VA" || dr.Code == "S1" || dr.Code == "S2") propEnd.Add(dr);
                Valvaria.CatalogRating drt = Select(m_ratDefects, dr, or.ConstructionType, 0);
                if (drt != null && (!string.IsNullOrEmpty(drt.Grade) || !string.IsNullOrEmpty(drt.Score)))
                {
                    // Codes shorter than three characters map to an empty key and set neither
                    // flag.
                    switch (dr.Code.Length < 3 ? "" : dr.Code.Substring(0, 3))
                    {
                        case "RB4":
                        case "OS4":
                        case "OB4":
                        case "IN4":
                            bDP40 = true;
                            break;
                        case "FS4":
                            bHAS4 = true;
                            break;
                    }
                    m_defGrade.Clear();
                    Parse(drt.Grade, m_defGrade);
                    // The grade comes from the catalog grade formula evaluated against this defect
                    // under the default score class.
                    dr.Grade = CoreLib.ToDecimal(this.Evaluate(ScoreClassType.Default, m_defGrade, dr, 0).m_grade, 4, 0);

                    //Q0053506
                    if (dr.Code.StartsWith("PF") && dr.Code.Length >= 4)
                    {
                        if (dr.Code.Substring(4).Contains("D") || dr.Code.Substring(4).Contains("I") ||
                            dr.Code.Substring(4).Contains("F"))
                        {
                            if (dr.Code.Substring(2, 1) == "1") dr.Grade = 0.5M;
                            else if (dr.Code.Substring(2, 1) == "2") dr.Grade = 2M;
                            else if (dr.Code.Substring(2, 1) == "3") dr.Grade = 4M;
                            else if (dr.Code.Substring(2, 1) == "4") dr.Grade = 6M;
                        }

                    }


                    // The peak takes the grade before a continuous start record is later zeroed.
                    or.SysDefPeak = Math.Max(or.SysDefPeak, dr.Grade);
                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        RatingDefaults.DefectRecord drw;
                        // The first record with this number is the start: it is counted once if
                        // graded, but scored only when its end arrives.
                        if (!dicDefect.TryGetValue(dr.ContinuousDefectNo, out drw))
                        {
                            dicDefect.Add(dr.ContinuousDefectNo, dr);
                            if (dr.Grade > 0.0M) or.SysDefCount++;
                        }
                        else
                        {
                            // At the end record the start's score and grade are cleared, so the
                            // pair contributes once, through the end record's grade times the
                            // distance between them.
                            drw.Score = 0;
                            drw.Grade = 0;
                            decimal decLength = dr.Distance - drw.Distance;
                            if (dr.Grade > 0.0M)
                            {
                                // Spans shorter than 1 are scored as 1. For example, start 12.0,
                                // end 12.4 and grade 3 give SysDefLength +1 and score 3; an end at
                                // 20.0 gives +8 and score 24.
                                if (decLength >= 1m)
                                {
                                    or.SysDefLength += decLength;
                                    dr.Score = dr.Grade * decLength;
                                }
                                else
                                {
                                    or.SysDefLength += 1m;
                                    dr.Score = dr.Grade * 1m;
                                }
                                decTotalScore += dr.Score;
                            }
                            // Removing the key lets the same number open a new pair later.
                            dicDefect.Remove(dr.ContinuousDefectNo);
                        }
                    }
                    else
                    {
                        if (dr.Grade > 0.0M)
                        {
                            or.SysDefCount++;
                            // Point defects score their grade times a unit length and add nothing
                            // to SysDefLength.
                            dr.Score = dr.Grade * 1m;
                            decTotalScore += dr.Score;
                        }
                    }
                    // The callback sees the record after its own score is set; a start record is
                    // reset only later, when its end is reached.
                    if (m_defCalculated != null) m_defCalculated(this, dr);
                    dr.HasScoring = true;
                }
                // Marked calculated even when no usable rating was found.
                dr.IsCalculated = true;
            }
            // Each VA/S1/S2 score is multiplied by the whole-number distance to the next such
            // record, or to SectionLength for the last one, and the total swaps the old score for
            // the new. For example, scores 2 at 10.0 and 3 at 25.5 in a section 40 long become
            // 2*15 = 30 and 3*14 = 42, since 14.5 is truncated.
            for (int i = 0; i < propEnd.Count; i++)
            {
                decimal length = 0;
                if (i == propEnd.Count - 1) length = or.SectionLength - propEnd[i].Distance;
                else length = propEnd[i + 1].Distance - propEnd[i].Distance;
                decTotalScore -= propEnd[i].Score;
                propEnd[i].Score *= (int)length;
                decTotalScore += propEnd[i].Score;
            }
            or.SysDefMean = decTotalScore;
            // Score per 100 units of section length; a zero length yields 0 instead of dividing.
            or.SysMaxScore = or.SectionLength == 0
                ? 0m
                : 100m * decTotalScore / or.SectionLength;
            // With a total of 9 over length 100, SysMaxScore is 9 and the grade is 5*log10(10) =
            // 5; a SysMaxScore of 99 gives 10.
            or.SysMaxGrade = 5m * (decimal)Math.Log10((double)or.SysMaxScore + 1);
            // The DP40 flag overrides everything; otherwise FS4 lifts a grade below 9 to 9, and
            // any other grade above 10 is capped.
            if (bDP40) or.SysMaxGrade = 10;
            else if (or.SysMaxGrade < 9 && bHAS4) or.SysMaxGrade = 9;
            else if (or.SysMaxGrade > 10) or.SysMaxGrade = 10;
            return;
        }


        #endregion

        #region ENGLISH/ENGLISH_PACP

        /// <summary>
        /// Scores structural (category 1) and operating (category 2) grades per defect and
        /// accumulates occurrences into ij. Row 0 of ij is structural and row 1 operating; column 0
        /// sums grade times occurrences, columns 2 to 6 count occurrences of grades 1 to 5, and
        /// column 1 is rebuilt from those after the loop.
        /// </summary>
        private void RateENGLISH_PACPType(RatingDefaults.ObjectRecord or, bool isImperial)
        {
            or.Defects.Sort((dr1, dr2) => (dr1.SortOrder < dr2.SortOrder) ? -1 : 1);

            //Q0039003
            int roundVal = or.IsImperial == false ? 2 : 1;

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
            or.GradeScoreS = new decimal[6];
            or.GradeScoreO = new decimal[6];

            or.StructuralLoF = 0;
            or.OperatingLoF = 0;
            or.OverallLoF = 0;


            INTERIM_SCORE[1] = "LC_ID_STRUCT_GRADE";
            INTERIM_SCORE[2] = "LC_ID_SERVICE_GRADE";
            Dictionary<string, RatingDefaults.DefectRecord> dicDefect = new Dictionary<string, RatingDefaults.DefectRecord>();
            // Last valid record per category (indices 1 and 2), used to detect defects closer than
            // 0.1 to the previous one.
            RatingDefaults.DefectRecord[] drLast = new RatingDefaults.DefectRecord[3];
            decimal decLength = 0;
            decimal decScore = 0;
            decimal decGrade = 0;
            decimal decDistance = 0;
            // Grades are cast to int and used as column grade+1, so the seven columns hold grades
            // 0 to 5.
            int[,] ij = new int[2, 7];
            string objusage = null;
            objusage = or.ObjectUsage;

            foreach (RatingDefaults.DefectRecord dr in or.Defects)
            {
                //Q00111445
                dr.ScoreClass = ScoreClassType.Undefined;
                int constype = or.ConstructionType;
                // Select is given decDistance, which stays 0 for the whole loop, plus the object
                // usage; the score class was reset so the category flags OR-ed in below start
                // empty.
                Valvaria.CatalogRating drt = Select(m_ratDefects, dr, constype, decDistance, objusage, true);
                if (drt != null && (!string.IsNullOrEmpty(drt.Grade) || !string.IsNullOrEmpty(drt.Score)))
                {
                    decLength = 1m;
                    bool bIsDefectDone = false;
                    // Records flagged C get no scoring here but still raise the callback and are
                    // marked as scored.
                    if (dr.ContinuousDefect != "C")
                    {
                        if ((!string.IsNullOrEmpty(dr.ContinuousDefectNo)))
                        {
                            RatingDefaults.DefectRecord drw;
                            // A start record is only stored here; it then falls through to the
                            // evaluation below, which writes its grades without counting them
                            // because its ContinuousDefectNo is set.
                            if (!dicDefect.TryGetValue(dr.ContinuousDefectNo, out drw))
                            {
                                dicDefect.Add(dr.ContinuousDefectNo, dr);
                            }
                            else
                            {
                                // Distances are rounded first, to 2 decimals for metric records
                                // and 1 for imperial ones, and then subtracted.
                                decLength = Math.Round(dr.Distance, roundVal, MidpointRounding.AwayFromZero) - Math.Round(drw.Distance, roundVal, MidpointRounding.AwayFromZero);//Q0039002

                                // The end record takes over every score, grade, count and class
                                // value the start received, so the category grades used below are
                                // the start's.
                                dr.ScoreH = drw.ScoreH;
                                dr.ScoreS = drw.ScoreS;
                                dr.ScoreO = drw.ScoreO;

                                dr.GradeH = drw.GradeH;
                                dr.GradeS = drw.GradeS;
                                dr.GradeO = drw.GradeO;

                                dr.ScoreCountH = drw.ScoreCountH;
                                dr.ScoreCountS = drw.ScoreCountS;
                                dr.ScoreCountO = drw.ScoreCountO;

                                dr.GradeCountH = drw.GradeCountH;
                                dr.GradeCountS = drw.GradeCountS;
                                dr.GradeCountO = drw.GradeCountO;
                                dr.ScoreClass = drw.ScoreClass;
                                for (int i = 1; i < 3; i++)
                                {
                                    decGrade = (decimal)dr[GRADE_COLS[i]];
                                    decScore = (decimal)dr[SCORE_COLS[i]];
                                    if (decGrade > 0)
                                    {
                                        //Q0039002 - start
                                        //in m and feet we have to round the length to 0 decimal places
                                        //otherwise length will be shown with fraction
                                        decimal length;
                                        // The span becomes a whole number of segments: 0.3 per
                                        // segment for metric NOD objects and 1.5 otherwise, or 1
                                        // and 5 for imperial. For example, a metric pipe span from
                                        // 10.00 to 17.60 gives 7.6/1.5 = 5.07, so 5 segments; at
                                        // grade 3, column 4 gains 5 and column 0 gains 15.
                                        if (or.IsImperial == false) length = or.ObjectType == "NOD" ? Math.Round(decLength / 0.3m, 0, MidpointRounding.AwayFromZero) : Math.Round(decLength / 1.5m, 0, MidpointRounding.AwayFromZero);
                                        else length = or.ObjectType == "NOD" ? Math.Round(decLength / 1m, 0, MidpointRounding.AwayFromZero) : Math.Round(decLength / 5m, 0, MidpointRounding.AwayFromZero);
                                        //Q0039002 - end

                                        ij[i - 1, (int)decGrade + 1] += (int)length;
                                        ij[i - 1, 0] += (int)(length * decGrade);
                                        ij[i - 1, 1] += (int)length;
                                        // The record's score is the category's running total so
                                        // far, not its own contribution, and the object's total
                                        // follows the same running sum.
                                        decScore = (decimal)ij[i - 1, 0];
                                        dr[SCORE_COLS[i]] = decScore;
                                        dr[GRADE_COLS[i]] = decGrade;
                                        if (i == 1)
                                        {
                                            or.StructuralCount++;
                                            or.StructuralTotal = decScore;
                                            or.StructuralPeak = Math.Max(or.StructuralPeak, decGrade);
                                        }
                                        else
                                        {
                                            or.OperatingCount++;
                                            or.OperatingTotal = decScore;
                                            or.OperatingPeak = Math.Max(or.OperatingPeak, decGrade);
                                        }
                                    }
                                }
                                dicDefect.Remove(dr.ContinuousDefectNo);
                                bIsDefectDone = true;
                            }
                        }
                        // Point defects and continuous start records are evaluated here.
                        if (!bIsDefectDone)
                        {
                            m_defGrade.Clear();
                            Parse(drt.Grade, m_defGrade);
                            m_defScore.Clear();
                            Parse(drt.Score, m_defScore);
                            for (int i = 1; i < 3; i++)
                            {
                                // Category 1 is evaluated as numeric score class 2 and category 2
                                // as class 3; only valid results set a class flag and a grade.
                                RatingDefaults.ScoreAndGrade crt = this.Evaluate((ScoreClassType)(i + 1), m_defGrade, dr, 0);
                                if (crt.m_isValid)
                                {
                                    switch (i)
                                    {
                                        case 1:
                                            dr.ScoreClass |= ScoreClassType.Structural;
                                            break;
                                        case 2:
                                            dr.ScoreClass |= ScoreClassType.Operating;
                                            break;
                                    }
                                    decGrade = decScore = CoreLib.ToDecimal(crt.m_grade, 4, 0);
                                    //001F9294 - 20131230 start
                                    if (string.IsNullOrEmpty(dr.ContinuousDefectNo))
                                    {
                                        // A point defect counts as one occurrence of its grade; a
                                        // grade of 0 lands in column 1, which is rebuilt later, so
                                        // it adds no occurrence.
                                        ij[i - 1, (int)decGrade + 1] += 1;
                                        ij[i - 1, 0] += (int)decGrade;
                                        ij[i - 1, 1] += 1;
                                        decScore = (decimal)ij[i - 1, 0];
                                        dr[SCORE_COLS[i]] = decScore;
                                        dr[GRADE_COLS[i]] = decGrade;
                                        if (i == 1)
                                        {
                                            or.StructuralCount++;
                                            or.StructuralTotal = decScore;
                                            or.StructuralPeak = Math.Max(or.StructuralPeak, decGrade);
                                        }
                                        else
                                        {
                                            or.OperatingCount++;
                                            or.OperatingTotal = decScore;
                                            or.OperatingPeak = Math.Max(or.OperatingPeak, decGrade);
                                        }

                                    }
                                    else
                                    {
                                        // Continuous start records keep their grade in both
                                        // columns without touching ij; the end record counts the
                                        // pair.
                                        dr[SCORE_COLS[i]] = decScore;
                                        dr[GRADE_COLS[i]] = decGrade;
                                    }
                                    //001F9294 - 20131230 end
                                    dr[SCORE_CNT_COLS[i]] = decScore;
                                    dr[GRADE_CNT_COLS[i]] = decGrade;
                                    // A valid defect less than 0.1 beyond the previous valid one
                                    // in the same category gets its count score zeroed, while its
                                    // count grade stays.
                                    if (drLast[i] != null && dr.Distance - drLast[i].Distance < 0.1M)
                                    {
                                        dr[SCORE_CNT_COLS[i]] = 0;
                                        dr[GRADE_CNT_COLS[i]] = decGrade;
                                    }
                                    // Every valid result becomes the reference for the next
                                    // proximity check, even when its own count score was zeroed.
                                    drLast[i] = dr;
                                }
                            }
                        }
                    }

                    //001F9294 - 20131230 start
                    if (m_defCalculated != null) m_defCalculated(this, dr);
                    dr.HasScoring = true;
                    //001F9294 - 20131230 end
                }
                dr.IsCalculated = true;
            }

            RatingDefaults.MACPComponent com = or.component;
            // Positive entries in the component's result arrays each add one occurrence of that
            // grade, to row 0 for structural and row 1 for operating; zero and negative entries
            // are skipped.
            if (com?.StructuralResult?.Length > 0)
            {
                int n = 1;
                foreach (int j in or.component.StructuralResult.Where(t => t > 0))
                {
                    decGrade = decScore = j;
                    ij[n - 1, (int)decGrade + 1] += 1;
                    ij[n - 1, 0] += (int)decGrade;
                    ij[n - 1, 1] += 1;
                    decScore = (decimal)ij[n - 1, 0];
                    or.StructuralCount++;
                    or.StructuralTotal = decScore;
                    or.StructuralPeak = Math.Max(or.StructuralPeak, decGrade);
                }
            }
            if (com?.OperatingResult?.Length > 0)
            {
                int n = 2;
                foreach (int j in or.component.OperatingResult.Where(t => t > 0))
                {
                    decGrade = decScore = j;
                    ij[n - 1, (int)decGrade + 1] += 1;
                    ij[n - 1, 0] += (int)decGrade;
                    ij[n - 1, 1] += 1;
                    decScore = (decimal)ij[n - 1, 0];
                    or.OperatingCount++;
                    or.OperatingTotal = decScore;
                    or.OperatingPeak = Math.Max(or.OperatingPeak, decGrade);
                }
            }

            // Column 1 is rebuilt as the number of occurrences of grades 1 to 5, and each
            // GradeScore entry gets that grade's count times the grade; index 0 of those arrays
            // stays 0.
            ij[0, 1] = ij[1, 1] = 0;
            for (int n = 1; n <= 5; n++)
            {
                or.GradeScoreS[n] = ij[0, 1 + n] * n;
                or.GradeScoreO[n] = ij[1, 1 + n] * n;
                ij[0, 1] += ij[0, 1 + n];
                ij[1, 1] += ij[1, 1 + n];
            }

            // The locals are reused here: decScore and decGrade hold the structural sum and count,
            // and decDistance and decLength hold the operating sum and count.
            decScore = ij[0, 0];
            decGrade = ij[0, 1];
            decDistance = ij[1, 0];
            decLength = ij[1, 1];
            //Q0001021 [IDN] Mean value calculation round to 1 decimal places
            decimal s = decGrade == 0 ? 0M : Math.Round(decScore / decGrade, 1, MidpointRounding.AwayFromZero);
            // A mean is the sum over the count rounded to one decimal, or 0 with no occurrences;
            // for example, a sum of 11 over 4 occurrences gives 2.75, which rounds away from zero
            // to 2.8.
            decimal o = decLength == 0 ? 0M : Math.Round(decDistance / decLength, 1, MidpointRounding.AwayFromZero);

            // Both overall fields hold the same combined total, built from the last running totals
            // written.
            or.StructuralOveral = or.StructuralTotal + or.OperatingTotal;
            or.OperatingOveral = or.StructuralTotal + or.OperatingTotal;

            //[Q0017771] -- Solution 
            or.StructuralCount = decGrade;
            // The counts are replaced by occurrence counts from ij, overriding the per-record
            // increments, so a continuous pair spanning 5 segments counts as 5.
            or.OperatingCount = decLength;

            or.StructuralMean = s;
            if (decGrade + decLength != 0)
            {
                // The overall index is the combined sum over the combined count, rounded to one
                // decimal. It stays 0 when both counts are 0 and is copied to
                // OperatingOveralIndex.
                or.StructuralOveralIndex = Math.Round((decScore + decDistance) / (decGrade + decLength), 1, MidpointRounding.AwayFromZero);
            }

            or.OperatingMean = o;
            or.OperatingOveralIndex = or.StructuralOveralIndex;

            //[Q0017584] -- Solution -- Start

            string strS = "";
            string strO = "";
            string strH = "";
            int[] qs = new int[6];
            int[] qo = new int[6];
            int nt;
            // A quick rating lists the grades that occur from 5 down to 1, each as the grade digit
            // followed by PACPQuickRatingNumberOfOcc of its count.
            for (int n = 5; n > 0; n--)
            {
                if ((nt = ij[0, n + 1]) + qs[n] > 0)
                {
                    strS += n;
                    strS += PACPQuickRatingNumberOfOcc(nt + qs[n]);
                }
            }
            for (int n = 5; n > 0; n--)
            {
                if ((nt = ij[1, n + 1]) + qo[n] > 0)
                {
                    strO += n;
                    strO += PACPQuickRatingNumberOfOcc(nt + qo[n]);
                }
            }
            // The hydraulic string uses the structural and operating counts summed per grade.
            for (int n = 5; n > 0; n--)
            {
                if ((nt = ij[0, n + 1] + ij[1, n + 1]) > 0)
                {
                    strH += n;
                    strH += PACPQuickRatingNumberOfOcc(nt);
                }
            }

            // Padding with zeros and cutting to four characters always gives exactly four; an
            // object with no occurrences gets 0000.
            or.StructuralQuick = (strS + "0000").Substring(0, 4);
            or.OperatingQuick = (strO + "0000").Substring(0, 4);
            or.HydraulicQuick = (strH + "0000").Substring(0, 4);

            // The LoF reads the first two quick-rating characters as a number over ten, so a
            // rating starting 43 gives 4.3. If those convert to 0, the first digit with a 0
            // appended is used plus one, so 5 gives 50/10+1 = 6. A rating of 0000 gives 1, and a
            // non-zero rating with a zero count leaves 0.
            if (or.StructuralQuick == "0000") or.StructuralLoF = 1;
            else if (decGrade != 0)
            {
                decimal gra = CoreLib.ToDecimal(or.StructuralQuick.Substring(0, 2), 4, 0);

                if (gra != 0)
                {
                    or.StructuralLoF = gra / 10;
                }
                else
                {
                    gra = CoreLib.ToDecimal(or.StructuralQuick.Substring(0, 1) + "0", 4, 0);
                    or.StructuralLoF = (gra / 10) + 1;
                }
            }

            // The same rule applies to the operating rating, guarded by the operating count.
            if (or.OperatingQuick == "0000") or.OperatingLoF = 1;
            else if (decLength != 0)
            {
                decimal ox = CoreLib.ToDecimal(or.OperatingQuick.Substring(0, 2), 4, 0);

                if (ox != 0)
                {
                    or.OperatingLoF = ox / 10;
                }
                else
                {
                    ox = CoreLib.ToDecimal(or.OperatingQuick.Substring(0, 1) + "0", 4, 0);
                    or.OperatingLoF = (ox / 10) + 1;
                }
            }

            //[Q0017584] -- Solution
            if (or.HydraulicQuick == "0000") or.OverallLoF = 1;
            else if (decGrade != 0 || decLength != 0)
            {
                // The overall value uses the hydraulic rating and needs either count to be
                // non-zero.
                decimal hw = CoreLib.ToDecimal(or.HydraulicQuick.Substring(0, 2), 4, 0);

                if (hw != 0)
                {
                    or.OverallLoF = hw / 10;
                }
                else
                {
                    hw = CoreLib.ToDecimal(or.HydraulicQuick.Substring(0, 1) + "0", 4, 0);
                    or.OverallLoF = (hw / 10) + 1;
                }
            }
            //[Q0017584] -- Solution -- End
        }
        #endregion
    }
}
