using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;


namespace TORLATIX.ValvaRia.Scoring.Standards
{
    /// <summary>
    /// Provides the functionality of the scoring method in accordance with DIN EN 13508-2:2011 
    /// with an enhanced scoring for Nordrhein-Westfalen
    /// </summary>
    public class ScoringEN13508_NRW : ScoringBase
    {
        /// <summary>
        /// checks, whether the distance between both clock positions is greater than 6 hours (180 degree)
        /// </summary>
        private static bool ClockExtent(int clk1, int clk2)
        {
                // Both strings are indexed by clock hour 0 to 12, so clock positions outside that
                // range make Substring throw. The method compares the summed digits of the two
                // lookups at clk1 and clk2.
                string s1 = "0210000000123";
                string s2 = "0000123210000";

            int ops1 = Scoring.ConvertToInt(s1.Substring(clk1, 1),0) + Scoring.ConvertToInt(s1.Substring(clk2, 1),0);
            int ops2 = Scoring.ConvertToInt(s2.Substring(clk1, 1),0);
            ops2 += Scoring.ConvertToInt(s2.Substring(clk2, 1),0);
            return (ops1 > ops2);
        }

        public override string OldName
        {
            get { return "RateEN13508Type"; }
        }

        internal override ScoringStandardMethod ScoringMethod
        {
            get { return ScoringStandardMethod.EN13508_NRW; }
        }

        internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
        {
            ScoringEN13508.ModifyObjectRecord_MiscAndDWA(objectRecord, scoringData);
        }

        /// <summary>
        /// finalize the scoring of an section (ObjectRecord) 
        /// </summary>
        internal override void FinalizeObjectScoring(ObjectRecord or)
        {
            // finalize as it is done in base Class
            base.FinalizeObjectScoring(or);

            // Take the three maximum scores and unify into one consolidated maximum score
            int[] arr = (from r in new int[] { (int)or.ScoreH, (int)or.ScoreS, (int)or.ScoreO } orderby r descending select r).ToArray();
            // Each of the three scores is truncated to its hundreds digit and placed by rank. The
            // highest goes to thousands, the next to hundreds and the lowest to tens. For example,
            // scores 350, 220 and 140 give 3000 + 200 + 100.
            int i1000 = (Convert.ToInt32(arr[0] / 100) * 1000);
            int i0100 = (Convert.ToInt32(arr[1] / 100) * 100);
            int i0010 = (Convert.ToInt32(arr[2] / 100) * 10);
            int dec1 = 0;
            int dec2 = 0;
            int dec3 = 0;
            // This takes the part of the score below its hundreds digit. For 350 that
            // leaves 50. A single-digit score leaves 0.
            if (arr[0].ToString().Length > 1)
            {
                dec1 = arr[0] % 100;
            }
            if (arr[1].ToString().Length > 1)
            {
                dec2 = arr[1] % 100;
            }
            if (arr[2].ToString().Length > 1)
            {
                dec3 = arr[2] % 100;
            }
            // The three remainders are averaged over 30 and rounded to an integer. With the
            // example above, (50 + 20 + 40) / 30 = 3.67, which becomes 4, so the consolidated
            // score is 3304.
            int decSum = Convert.ToInt32(Math.Round((decimal)(dec1 + dec2 + dec3) / 30, 2, MidpointRounding.ToEven)); ; 
            int ded = i1000 + i0100 + i0010 + decSum;
            // This method must run only after base.FinalizeObjectScoring, because that call
            // settles ScoreH, ScoreS and ScoreO. The system sums below grow with every call, so
            // finalizing a section twice counts it twice.
            or.SysMaxScore = ded;
            m_System.SysSumLength += or.SectionLength;
            m_System.SysSumScore += ded;
        }

        /// <summary>
        /// finalize the scoring of an section (ObjectRecord) 
        /// </summary>
        internal override void FinalizeObjectScoring(ObjectRecord or, CatalogRatingObject r, ScoreAndGrade sg)
        {
            // finalize as it is done in base Class
            base.FinalizeObjectScoring(or, r, sg);
        }

        #region IScorable Members

        public override void Rate(ObjectRecord or)
        {
            // The manhole flag selects the weight factor and skips the clock-position bonus for
            // defects.
            bool bIsManhole = (m_catalog.ObjectType == ObjectType.Node);
            // perform the scoring for all defects attached to the ObjectRecord
            ProceedScoring(or, bIsManhole);

            // finalize the net scoring of the object
            FinalizeObjectScoring(or);

            // raise an event to notify others 
            RaiseEvent_ObjectCalculated(or);
        }

        public override void Rate(ObjectRecord or, DefectRecord dr)
        {
            bool bIsManhole = (m_catalog.ObjectType == ObjectType.Node);

            // always show the value 33 - konstruktions art Sonstige (other) in EN 13508 - Catalog
            if (or.ConstructionType != 17)
            {
                // Every construction type except 17 is overwritten with 33 before the defect is
                // scored. The rating selection and the BAA priority class id both read this value.
                or.ConstructionType = 33;
            }

            // perform the scoring for one single defect that is attached to an ObjectRecord
            ProceedScoring(or, dr, bIsManhole);
        }
        #endregion IScorable Members

        /// <summary>
        /// Rate a single defect (DefectRecord) defined by given defect code (dr) and ...
        /// ... set its operating scores and its operating grades.
        /// ... add all defect grades and scores to the object (ObjectRecord); determine operating peak grade and mean grade
        /// ... raise the event, that notifies others, that a defect has been calculated.
        /// </summary>
        /// <param name="or"></param>
        /// <param name="dr"></param>
        /// <param name="isManhole"></param>

        public void ProceedScoring(ObjectRecord or, DefectRecord dr, bool isManhole)
        {
            //sewer section must be divided into equivalent pipes (manholes not affected!)
            bool bDivideIntoEquPipes = true;
            // bDivideIntoEquPipes is fixed to true, so only the second branch runs. Manholes use a
            // weight of 0.5 and pipes use 2.5.
            decimal wFact;
            if (!bDivideIntoEquPipes)
            {
                wFact = isManhole ? 0.5M : 0.3M;
            }
            else
            {
                wFact = isManhole ? 0.5M : 2.5M;
            }

            // These per-defect values are reset first so that a defect rated earlier does not leak
            // its maximum or grade table into this one.
            dr.SysMaxScore = 0;
            m_defGrade.Clear();

            CatalogRating r = Select(m_ratDefects, dr, or.ConstructionType, or.ObjectDiameter, null);
            if (r != null)
            {
                // A defect counts only if its catalog rating has a grade or a score. Otherwise no
                // scores are set, no event is raised and only the priority below is computed.
                if (!string.IsNullOrEmpty(r.Grade) || !string.IsNullOrEmpty(r.Score))
                {
                    bool bIsCD = false;
                    bool bIsCDAssigned = false;

                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        bIsCD = true; ;
                        DefectRecord cdr;

                        /// Ein Fortlaufender Schaden REKURSIV nach WRc Report SRM 2:1996:
                        bool foundCDD = cdNo.TryGetValue(dr.ContinuousDefectNo, out cdr);

                        // add defect to dictionary ContinuousDefectNo
                        if (!foundCDD)
                        {
                            // The first defect carrying a continuous-defect number is stored as
                            // the start and is then scored like a single defect. The matching
                            // later record closes the run.
                            cdNo.Add(dr.ContinuousDefectNo, dr);
                        }
                        else
                        {
                            // The run length is the distance of the end record minus the distance
                            // of the start record. It is negative if the records arrive in reverse
                            // order.
                            decimal wFactor = dr.Distance - cdr.Distance;

                            // The end record inherits every score, grade, interim value and bonus
                            // point of the start record, so it is not looked up in the catalog
                            // again.
                            dr.ScoreH = cdr.ScoreH;
                            dr.ScoreS = cdr.ScoreS;
                            dr.ScoreO = cdr.ScoreO;
                            dr.GradeH = cdr.GradeH;
                            dr.GradeS = cdr.GradeS;
                            dr.GradeO = cdr.GradeO;

                            dr.InterimGradeH = cdr.InterimGradeH;
                            dr.InterimGradeS = cdr.InterimGradeS;
                            dr.InterimGradeO = cdr.InterimGradeO;
                            dr.InterimScoreH = cdr.InterimScoreH;
                            dr.InterimScoreS = cdr.InterimScoreS;
                            dr.InterimScoreO = cdr.InterimScoreO;
                            dr.InterimGradeCountH = cdr.InterimGradeCountH;
                            dr.InterimGradeCountS = cdr.InterimGradeCountS;
                            dr.InterimGradeCountO = cdr.InterimGradeCountO;
                            dr.InterimScoreCountH = cdr.InterimScoreCountH;
                            dr.InterimScoreCountS = cdr.InterimScoreCountS;
                            dr.InterimScoreCountO = cdr.InterimScoreCountO;
                            dr.DrainSystemPointsH = cdr.DrainSystemPointsH;
                            dr.DrainSystemPointsS = cdr.DrainSystemPointsS;
                            dr.DrainSystemPointsO = cdr.DrainSystemPointsO;
                            dr.WaterTypePointsH = cdr.WaterTypePointsH;
                            dr.WaterTypePointsS = cdr.WaterTypePointsS;
                            dr.WaterTypePointsO = cdr.WaterTypePointsO;
                            dr.ProtectionAreaPointsH = cdr.ProtectionAreaPointsH;
                            dr.ProtectionAreaPointsS = cdr.ProtectionAreaPointsS;
                            dr.ProtectionAreaPointsO = cdr.ProtectionAreaPointsO;
                            dr.GroundWaterPointsH = cdr.GroundWaterPointsH;
                            dr.GroundWaterPointsS = cdr.GroundWaterPointsS;
                            dr.GroundWaterPointsO = cdr.GroundWaterPointsO;
                            dr.SoilTypePointsH = cdr.SoilTypePointsH;
                            dr.SoilTypePointsS = cdr.SoilTypePointsS;
                            dr.SoilTypePointsO = cdr.SoilTypePointsO;
                            dr.ClockPosPointsH = cdr.ClockPosPointsH;
                            dr.ClockPosPointsS = cdr.ClockPosPointsS;
                            dr.ClockPosPointsO = cdr.ClockPosPointsO;
                            dr.AtJointPointsH = cdr.AtJointPointsH;
                            dr.AtJointPointsS = cdr.AtJointPointsS;
                            dr.AtJointPointsO = cdr.AtJointPointsO;


                            dr.DefectLengthH = wFactor;
                            dr.DefectLengthS = wFactor;
                            dr.DefectLengthO = wFactor;
                            if (!bDivideIntoEquPipes)
                            {
                                dr.SysMaxScore = Math.Max(dr.SysMaxScore, dr.ScoreH * wFactor).ToDecimal(4); 
                                dr.SysMaxScore = Math.Max(dr.SysMaxScore, dr.ScoreS * wFactor).ToDecimal(4);
                                dr.SysMaxScore = Math.Max(dr.SysMaxScore, dr.ScoreO * wFactor).ToDecimal(4);
                                or.SysMaxScore += dr.SysMaxScore;
                            }
                            else
                            {
                                // handle the scores
                                for (int n = 0; n < 3; n++)
                                {
                                    switch (n)
                                    {
                                        case 0:
                                            // A class with neither score nor grade on the start
                                            // record adds nothing to the totals. With a start
                                            // grade of 2 over a 12 m run, the total grows by (5 -
                                            // 2) * 12 = 36.
                                            if (cdr.ScoreH == 0 && cdr.GradeH == 0) continue;
                                            or.HydraulicTotal += (5.0M - cdr.GradeH) * wFactor;
                                            break;
                                        case 1:
                                            if (cdr.ScoreS == 0 && cdr.GradeS == 0) continue;
                                            or.StructuralTotal += (5.0M - cdr.GradeS) * wFactor;
                                            break;
                                        case 2:
                                            if (cdr.ScoreO == 0 && cdr.GradeO == 0) continue;
                                            or.OperatingTotal += (5.0M - cdr.GradeO) * wFactor;
                                            break;
                                    };
                                }
                            }

                            // stop rating, at the end of an continuous defect, that got compressed or combined ...
                            // ... this needs to be done in order to exclude this defect from creating an additional eated in catalog with a score 0 (zero) and grade 5 (five) ...
                            // ... @see WRc Report SRM: 2:1996; 4.8 Counting Continuous (2) and Combined defects (8).
                            cdr.ScoreH = cdr.ScoreS = cdr.ScoreO = 0;
                            // The start record is zeroed and its number is removed. A third record
                            // with the same number then opens a new run, and the start does not
                            // also count as a separate grade-5 defect.
                            cdr.GradeH = cdr.GradeS = cdr.GradeO = 0;
                            cdr.SysMaxScore = 0;
                            cdNo.Remove(dr.ContinuousDefectNo);
                            bIsCDAssigned = true;
                        }
                    }

                    // This path is taken by single defects and by the starting record of a
                    // continuous defect.
                    if (!bIsCDAssigned)
                    {
                        m_defGrade.Parse(r.Grade, true);
                        m_defScore.Parse(r.Score, true);


                        // retrieve the operating, structure and hydraulic grade ...
                        // ... and than retrieve the appropriate score ...
                        // ... for all the discrete / single defects ...
                        // ... that require individual gradings and defect type id.
                        for (int n = 0; n < 3; n++)
                        {
                            // n = 0, 1 and 2 correspond to the hydraulic, structural and operating
                            // classes, passed as ScoreClassType 1 to 3. The GRADE_COLS, SCORE_COLS
                            // and related arrays are indexed the same way.
                            ScoreAndGrade gr = Evaluate((ScoreClassType)(n + 1), m_defGrade, dr);

                            if (gr.m_isValid)
                            {
                                dr[GRADE_COLS[n]] = gr.m_grade.ToDecimal(4);

                                ScoreAndGrade sg = Evaluate((ScoreClassType)(n + 1), m_defScore, dr);

                                // When the catalog score formula yields nothing, the score is
                                // looked up from the grade in the interim score list.
                                if (string.IsNullOrEmpty("" + sg.m_score))
                                {
                                    sg = TranslateByList(dr[GRADE_COLS[n]].ToDecimal(4), INTERIM_SCORE[n]);
                                }
                                decimal val = sg.m_score.ToDecimal(4);

                                // set the interim grade (operating, structure, hydraulic) and score accordingly                                
                                dr[INTERIM_GRADE_COLS[n]] = gr.m_grade.ToDecimal(4);
                                dr[INTERIM_SCORE_COLS[n]] = val;

                                // Because bDivideIntoEquPipes is true, this bonus-point branch
                                // never runs. Only the else branch, which updates peaks and
                                // totals, takes effect.
                                if (!bDivideIntoEquPipes)
                                {
                                    #region add bonus points ...

                                    /// Do NOT recalculate ScoreH/ScoreS/ScoreO if the code from grade/score table doesn't match the definite 
                                    /// values according to the catalog.
                                    /// if no definite H/S/O-catalog tables (Abflusssystem, Wasserart, Schutzzone, Grundwasser, Bettung) are available at all
                                    /// skip the increases of score. 

                                    decimal ded = 0;
                                    if (m_Conditions.m_DrainSystemValue != null)
                                    {
                                        ded = GetConditionScore(m_Conditions.m_DrainSystemValue, SCORE_COLS[n]).ToDecimal(4); ;
                                        val += ded;
                                        dr[DRAIN_SYSTEM_POINTS_COLS[n]] = ded;
                                    }

                                    if (m_Conditions.m_WaterTypeValue != null)
                                    {
                                        ded = GetConditionScore(m_Conditions.m_WaterTypeValue, SCORE_COLS[n]).ToDecimal(4);
                                        val += ded;
                                        dr[WATER_TYPE_POINTS_COLS[n]] = ded;
                                    }

                                    if (m_Conditions.m_ProtAreaValue != null)
                                    {
                                        ded = GetConditionScore(m_Conditions.m_ProtAreaValue, SCORE_COLS[n]).ToDecimal(4);
                                        val += ded;
                                        dr[PROT_AREA_POINTS_COLS[n]] = ded;
                                    }

                                    if (m_Conditions.m_SoilTypeValue != null)
                                    {
                                        ded = GetConditionScore(m_Conditions.m_SoilTypeValue, SCORE_COLS[n]).ToDecimal(4);
                                        val += ded;
                                        dr[SOIL_TYPE_POINTS_COLS[n]] = ded;
                                    }

                                    if (m_Conditions.m_GroundWaterValue != null)
                                    {
                                        ded = GetConditionScore(m_Conditions.m_GroundWaterValue, SCORE_COLS[n]).ToDecimal(4);
                                        val += ded;
                                        dr[GROUND_WATER_POINTS_COLS[n]] = ded;
                                    }

                                    if (!isManhole)
                                    {

                                        /// Do NOT recalculate ScoreH/ScoreS/ScoreO if the code from grade/score table doesn't match 
                                        /// values "1212" (Clockpos1, Clockpos2) according to the catalog
                                        /// otherwise set the clock pos modifier score accordingly
                                        if (dr.Clock1 != 0 || dr.Clock2 != 0)
                                        {
                                            if (m_Conditions.m_RadialExtent12To12 != null && dr.Clock1 == dr.Clock2)
                                            {
                                                ded = GetConditionScore(m_Conditions.m_RadialExtent12To12, SCORE_COLS[n]).ToDecimal(4);
                                            }
                                            else if (m_Conditions.m_RadialExtent03To09 != null && !ClockExtent(dr.Clock1, dr.Clock2))
                                            {
                                                ded = GetConditionScore(m_Conditions.m_RadialExtent03To09, SCORE_COLS[n]).ToDecimal(4);
                                            }
                                            else if (m_Conditions.m_RadialExtent09To03 != null && ClockExtent(dr.Clock1, dr.Clock2))
                                            {
                                                ded = GetConditionScore(m_Conditions.m_RadialExtent09To03, SCORE_COLS[n]).ToDecimal(4);
                                            }
                                            /// in every other case, if configuration is missing at all, set it to zero
                                            else { ded = 0; }

                                            val += ded;
                                            dr[CLOCK_POS_POINTS_COLS[n]] = ded;
                                        }
                                    }

                                    /// Do NOT recalculate ScoreH/ScoreS/ScoreO if the code from grade/score table doesn't match "AJ" value
                                    /// according to the catalog
                                    /// otherwise set the AJ modifier score accordingly
                                    if (m_Conditions.m_AtJointValue != null && dr.AtJoint)
                                    {
                                        ded = GetConditionScore(m_Conditions.m_AtJointValue, SCORE_COLS[n]).ToDecimal(4);
                                        val += ded;
                                        dr[AT_JOINT_POINTS_COLS[n]] = ded;
                                    }
                                    #endregion
                                    /// correct the grade for the case, the score somehow changes,
                                    /// because of the ...
                                    /// ... score modifiers: Bettung, AJ, Sohlpos 
                                    /// going beyond the maximum limit of the definite table (250).
                                    gr = TranslateByList(val, DEFINITE_SCORE[n]);

                                    // think of CD as an individual section and 
                                    // prepare max score to be used within calculating the whole sewer section score (lc_objects.ond_len) ...
                                    // ... because the formula multiplies the total of all individual max defect scores 
                                    // respectively with sewer-section-length and then divides by logger lc_objects.ln; ... 
                                    // without that, ond_len value would be greater than it is expected.
                                    if (!string.IsNullOrEmpty(dr.ContinuousDefect))
                                    {
                                        // A continuous defect keeps its unweighted value here,
                                        // while single defects are multiplied by wFact.
                                        dr.SysMaxScore = Math.Max(dr.SysMaxScore, val);
                                    }
                                    else
                                    {
                                        dr.SysMaxScore = Math.Max(dr.SysMaxScore, wFact * val);
                                    }
                                    // for further usage within scoring
                                    or.SysDefPeak = Math.Max(or.SysDefPeak, val);
                                    or.SysDefCount += 1;
                                }
                                else
                                {
                                    // Grades run from 0 as the worst to 5 as the best, so Math.Min
                                    // keeps the worst grade as the peak. Continuous-defect starts
                                    // count toward the peak and the count but not the total. Their
                                    // contribution comes from the run length once the end record
                                    // arrives.
                                    decimal grade = gr.m_grade.ToDecimal(4);

                                    switch (n)
                                    {
                                        case 0:
                                            or.HydraulicPeak = Math.Min(or.HydraulicPeak, grade);
                                            if (!bIsCD)
                                            {
                                                or.HydraulicTotal += (5.0M - grade) * wFact;
                                            }
                                            or.HydraulicCount += 1;
                                            break;
                                        case 1:
                                            or.StructuralPeak = Math.Min(or.StructuralPeak, grade);
                                            if (!bIsCD)
                                            {
                                                or.StructuralTotal += (5.0M - grade) * wFact;
                                            }
                                            or.StructuralCount += 1;
                                            break;
                                        case 2:
                                            or.OperatingPeak = Math.Min(or.OperatingPeak, grade);
                                            if (!bIsCD)
                                            {
                                                or.OperatingTotal += (5.0M - grade) * wFact;
                                            }
                                            or.OperatingCount += 1;
                                            break;
                                    }
                                }
                                // Score and grade are written back for every valid class,
                                // including when the else branch left gr unchanged.
                                dr[SCORE_COLS[n]] = val; 
                                dr[GRADE_COLS[n]] = gr.m_grade.ToDecimal(4);
                            }
                        }
                        // Only defects that are not continuous add their maximum to the section
                        // maximum.
                        if (string.IsNullOrEmpty(dr.ContinuousDefect))
                        {
                            or.SysMaxScore += dr.SysMaxScore;
                        }
                    }

                    // raise an event to notify others
                    RaiseEvent_DefectCalculated(dr);

                    // tag the defect as been scored by set a flag
                    dr.HasScoring = true;
                }
            }

            // priority ...
            string sClsid = "LC_CLS_" + dr.Code.Substring(0, 3);

            // Only BAA codes get a class id that depends on construction type, for example
            // LC_CLS_BAA_33. Codes shorter than three characters make Substring throw.
            if (dr.Code.StartsWith("BAA") && or.ConstructionType != 0)
            {
                sClsid += "_" + or.ConstructionType;
            }

            string sLstid = (dr.Code.Length > 3) ? dr.Code.Substring(3, dr.Code.Length - 3) : null;
            // When the grade has no parameter column, the defect value in the COL_ID_QUANT1 column
            // is compared.
            object quant = string.IsNullOrEmpty(m_defGrade.m_Param1) ? dr["COL_ID_QUANT1"] : dr[m_defGrade.m_Param1];

            string prio = TranslateByListAndCode(quant, sClsid, sLstid);
            dr.Priority = prio;
            dr.IsCalculated = true;
        }

        public void ProceedScoring(ObjectRecord or, bool isManhole)
        {
            // prepare ...
            ResetCalculationMembers();
            
            // prepare maximum grade for a section
            bool bDivideIntoEquPipes = true;
            // Peaks start at 5, the best grade, and totals start at 0, so any rated defect can
            // only lower a peak.
            if (bDivideIntoEquPipes)
            {
                or.OperatingPeak = 5;
                or.StructuralPeak = 5;
                or.HydraulicPeak = 5;
                or.OperatingTotal = 0;
                or.StructuralTotal = 0;
                or.HydraulicTotal = 0;
            }
            else
            {
                or.SysMaxScore = 0;
                or.SysMaxGrade = 0;
            }
            or.OperatingCount = 0;
            or.StructuralCount = 0;
            or.HydraulicCount = 0;
            or.SysDefCount = 0;

            // prepare scoring params
            m_Conditions.m_DrainSystemValue = GetConditions("LC_ID_DRAIN_TYPE", or.BasicConditionDrainSystem);
            m_Conditions.m_WaterTypeValue = GetConditions("LC_ID_WW_TYPE", or.BasicConditionWaterType);
            m_Conditions.m_ProtAreaValue = GetConditions("LC_ID_PROT_AREA", or.BasicConditionProtectionArea);
            m_Conditions.m_SoilTypeValue = GetConditions("LC_ID_SOIL_TYPE", or.BasicConditionSoilType);
            m_Conditions.m_GroundWaterValue = GetConditions("LC_ID_GROUND_WATER", or.BasicConditionGroundWater);
            m_Conditions.m_RadialExtent03To09 = GetConditions("LC_ID_RATING_CLK", "0309");
            m_Conditions.m_RadialExtent09To03 = GetConditions("LC_ID_RATING_CLK", "0903");
            m_Conditions.m_RadialExtent12To12 = GetConditions("LC_ID_RATING_CLK", "1212");
            m_Conditions.m_AtJointValue = GetConditions("LC_ID_RATING_AJ", "AJ");


            // Defects are rated in collection order. A continuous run is paired only when its
            // start comes before its end.
            foreach (DefectRecord r in or.Defects)
            {
                Rate(or, r);
            }

            if (bDivideIntoEquPipes)
            {
                // grade range: 0 (worst), 5 (best)
                decimal sum = (5.0M - or.HydraulicPeak) * or.SectionLength;
                // An untouched peak of 5 or a zero section length makes sum zero, and the mean is
                // then set to 0 instead of being divided.
                if (sum != 0)
                {
                    // mean := 50 * round (total / ((5-peak) * len),2);
                    or.HydraulicMean = Math.Ceiling(50.0M * Math.Round(or.HydraulicTotal / sum, 2));
                }
                else
                {
                    or.HydraulicMean = 0;
                }


                sum = (5.0M - or.StructuralPeak) * or.SectionLength;
                if (sum != 0)
                {
                    or.StructuralMean = Math.Ceiling(50.0M * Math.Round(or.StructuralTotal / sum, 2));
                }
                else
                {
                    or.StructuralMean = 0;
                }

                sum = (5.0M - or.OperatingPeak) * or.SectionLength;
                if (sum != 0)
                {
                    or.OperatingMean = Math.Ceiling(50.0M * Math.Round(or.OperatingTotal / sum, 2));
                }
                else
                {
                    or.OperatingMean = 0;
                }
            }
        }


        /// <summary>
        /// This returns null when there is no profile, no list or no matching key. Any exception
        /// during the lookup also yields null.
        /// </summary>
        private CatalogValueListItem GetConditions(string listId, string listItem)
        {
            if (m_profile != null)
            {
                try
                {
                    CatalogValueList cl = m_profile.ValueLists.FirstOrDefault(x => x.Name == listId);
                    if (cl != null)
                    {
                        return cl.Items.FirstOrDefault(x => x.Key == listItem);
                    }
                }
                catch (Exception)
                {
                }

            }
            return null;
        }

        private decimal GetConditionScore(CatalogValueListItem listItem, string column)
        {
            // Column names outside the six known ones score 0.
            switch (column)
            {
                case "COL_ID_SCORE_H":
                    return listItem.ScoreH;
                case "COL_ID_SCORE_S":
                    return listItem.ScoreS;
                case "COL_ID_SCORE_O":
                    return listItem.ScoreO;
                case "COL_ID_GRADE_H":
                    return listItem.GradeH;
                case "COL_ID_GRADE_S":
                    return listItem.GradeS;
                case "COL_ID_GRADE_O":
                    return listItem.GradeO;
            }
            return 0.0M;
        }

        internal string TranslateByListAndCode(object quant, string classID, string listID)
        {
            try
            {
                CatalogValueList cl = m_profile.ValueLists.FirstOrDefault(x => x.Name == classID);

                if (cl != null)
                {
                    // Items are tried in Id order, and the first one that matches wins.
                    foreach (CatalogValueListItem cvl in cl.Items.OrderBy(r => r.Id).ToArray())
                    {
                        if (cvl != null)
                        {
                            // if listId is not set, than find first list item, that has a condition that matches ...
                            // ... otherwise find the list item, which id matches and the condition too.                 
                            if (string.IsNullOrEmpty(listID))
                            {
                                // Without a list id, the first item whose condition matches, or
                                // that has no condition, is returned.
                                if (string.IsNullOrEmpty(cvl.Key) || CoreLib.EvaluateDecimal(quant, cvl.Key, cvl.Operator))
                                {
                                    return cvl.InternalKey;
                                }
                            }
                            else
                            {
                                // In internal text values each digit is substituted by .*?; that means zero or many occurrences of the preceded character
                                // Lazy matching will either way match minimal zero occurrences.

                                string text;
                                if (string.IsNullOrEmpty(cvl.Id))
                                {
                                    text = ".*?";
                                }
                                else
                                {
                                    // Each digit in the item Id becomes a lazy wildcard, for
                                    // example "A1" becomes "A.*?". IsMatch is not anchored, so the
                                    // pattern may match anywhere in listID.
                                    text = Regex.Replace(cvl.Id, "[0-9]", ".*?");
                                }

                                if (Regex.IsMatch(listID, text, RegexOptions.IgnoreCase))
                                {
                                    // if no format (conditional expression) is set = no TYPE1, catch it and return the value InternalKey as default
                                    if (!string.IsNullOrEmpty(cvl.Key))
                                    {
                                        // The item is taken only when the quantity satisfies the
                                        // item's key under its operator. Otherwise the search
                                        // continues with the next item.
                                        if (CoreLib.EvaluateDecimal(quant, cvl.Key, cvl.Operator))
                                        {
                                            return cvl.InternalKey;
                                        }
                                    }
                                    else
                                    {
                                        return cvl.InternalKey;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // This returns null when nothing matches, when the list is missing, or when any
            // exception occurs, including the case where m_profile is null.
            return null;
        }

        
   
    }
}
