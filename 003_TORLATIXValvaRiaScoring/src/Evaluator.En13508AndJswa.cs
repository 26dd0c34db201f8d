/*
 * Rates the defects of one inspected object in place under two rule sets and rolls the results up
 * onto the object record. RateEN13508Type walks the defects in SortOrder and looks up a catalog
 * rating for each one. It evaluates grade and score for three classes, adds basic-condition
 * points, pairs the start and end records of continuous defects, and accumulates the object's
 * peaks, totals, counts and weighted maxima, with flags choosing which of these apply. It reads
 * and overwrites shared evaluator state (m_Conditions, m_defGrade, m_defScore) and raises
 * m_defCalculated as defects are finished. RateJSWAType instead groups defects by a number taken
 * from Quant3, counts the fourth code letters, turns the counts into ratios over the drain system
 * value and maps them to a letter and a grade from 1 to 5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring
{
	public partial class Evaluator : Interfaces.IEvaluator
	{
        /// <summary>
        /// Every aggregate it touches on or is reset or recomputed here, so it expects a fresh pass
        /// over the whole defect list of one object.
        /// </summary>
        private void RateEN13508Type(ObjectRecord or, bool isDWA149, bool isManhole, bool isQuickView, bool isNRW, bool isNEN)
        {
            // r weights a single defect's contribution: 0.5 for manholes in both modes, and for
            // pipes 0.3 normally or 2.5 under DWA149.
            decimal r = 0;
            if (!isDWA149)
                r = (isManhole) ? (decimal)0.5 : (decimal)0.3;
            else
                r = (isManhole) ? (decimal)0.5 : (decimal)2.5;

            // Ascending SortOrder, with equal keys comparing as 0. Continuous-defect pairing below
            // depends on this order: the first record met with a given number opens the pair and
            // the next one closes it.
            or.Defects.Sort(delegate(DefectRecord dr1, DefectRecord dr2) { return dr1.SortOrder > dr2.SortOrder ? 1 : (dr1.SortOrder < dr2.SortOrder ? -1 : 0); });

            // In quick view or NEN mode HydraulicPeak is reused as a running maximum of interim
            // grades over all three classes, so it must start at zero.
            if (isQuickView | isNEN)
                or.HydraulicPeak = 0; //not for NEN 13508 or pure screening

            //strukturelles Gesamtergebnis
            if (isDWA149)
            {
                // Under DWA149 the peaks are running minima of grades, so they start at 5 and can
                // only fall, while totals collect (5 - grade) weighted amounts from zero.
                or.HydraulicPeak = or.StructuralPeak = or.OperatingPeak = 5;
                or.HydraulicTotal = or.StructuralTotal = or.OperatingTotal = 0;
            }
            else
            {
                // In the other modes SysMaxScore becomes a sum of per-defect maxima and is rebuilt
                // from zero.
                or.SysMaxScore = 0;
                or.SysMaxGrade = 0;
            }
            or.SysDefCount = or.HydraulicCount = or.StructuralCount = or.OperatingCount = 0;

            //Basisbedingungen
            m_Conditions.m_DrainSystemValue = GetConditions(BC_DRAIN_TYPE, or.BasicConditionDrainSystem);
            // These lines load the object's basic conditions into the shared m_Conditions once per
            // object, and every defect's condition points below read them. A null entry means that
            // condition adds no points.
            m_Conditions.m_WaterTypeValue = GetConditions(BC_WW_TYPE, or.BasicConditionWaterType);
            m_Conditions.m_ProtAreaValue = GetConditions(BC_PROT_AREA, or.BasicConditionProtectionArea);
            m_Conditions.m_SoilTypeValue = GetConditions(BC_SOIL_TYPE, or.BasicConditionSoilType);
            m_Conditions.m_GroundWaterValue = GetConditions(BC_GROUND_WATER, or.BasicConditionGroundWater);
            // Radial-extent and at-joint entries are fetched by fixed keys, not from object data,
            // and are chosen per defect below.
            m_Conditions.m_RadialExtent03To09 = GetConditions(BC_RADIAL_EXTENT, "0309");
            m_Conditions.m_RadialExtent09To03 = GetConditions(BC_RADIAL_EXTENT, "0903");
            m_Conditions.m_RadialExtent12To12 = GetConditions(BC_RADIAL_EXTENT, "1212");
            m_Conditions.m_AtJointValue = GetConditions(BC_AT_JOINT, "AJ");

            // Holds open continuous defects, keyed by ContinuousDefectNo and mapping to the record
            // that opened them. An entry is removed once its closing record is found, and an
            // opener never closed keeps its own individual rating.
            Dictionary<string, DefectRecord> dicCont = new Dictionary<string, DefectRecord>();

            foreach (DefectRecord dr in or.Defects)
            {
                // Reset so the Math.Max calls below start from this defect alone.
                dr.SysMaxScore = 0;

                // Clearing here means that a defect with no rating, or one closed as a continuous
                // pair, does not carry the previous defect's parsed grade rule into the NRW step.
                m_defGrade.Clear();
                // Defects with no matching catalog rating, or with both Grade and Score empty, get
                // no scoring and no callback, but still go through the NRW step and are marked
                // calculated.
                CatalogRating rDef = Select(m_ratDefects, dr, or.ConstructionType, or.ObjectDiameter, null, false);
                if (rDef != null && (!string.IsNullOrEmpty(rDef.Grade) || !string.IsNullOrEmpty(rDef.Score)))
                {
                    //Behandlung der Verknüpfungen von Schäden
                    bool isConDefect = false;
                    bool isProc = false;
                    // The first record with a number is only stored and then rated normally. The
                    // second one becomes the closer and takes over the opener's results.
                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        isConDefect = true;

                        DefectRecord drCont;
                        if (!dicCont.TryGetValue(dr.ContinuousDefectNo, out drCont))
                            dicCont.Add(dr.ContinuousDefectNo, dr);
                        else
                        {
                            // Length between opener and closer. For example, an opener at 12.0 and
                            // a closer at 27.5 give 15.5, which becomes the defect length for all
                            // three classes.
                            decimal curPos = dr.Distance - drCont.Distance;
                            // The closer is not evaluated itself (isProc), so every score, grade,
                            // interim value and condition point is copied from the opener.
                            dr.ScoreH = drCont.ScoreH;
                            dr.ScoreS = drCont.ScoreS;
                            dr.ScoreO = drCont.ScoreO;
                            dr.GradeH = drCont.GradeH;
                            dr.GradeS = drCont.GradeS;
                            dr.GradeO = drCont.GradeO;
                            dr.InterimGradeH = drCont.InterimGradeH;
                            dr.InterimGradeS = drCont.InterimGradeS;
                            dr.InterimGradeO = drCont.InterimGradeO;
                            dr.InterimScoreH = drCont.InterimScoreH;
                            dr.InterimScoreS = drCont.InterimScoreS;
                            dr.InterimScoreO = drCont.InterimScoreO;
                            dr.InterimGradeCountH = drCont.InterimGradeCountH;
                            dr.InterimGradeCountS = drCont.InterimGradeCountS;
                            dr.InterimGradeCountO = drCont.InterimGradeCountO;
                            dr.InterimScoreCountH = drCont.InterimScoreCountH;
                            dr.InterimScoreCountS = drCont.InterimScoreCountS;
                            dr.InterimScoreCountO = drCont.InterimScoreCountO;

                            dr.DrainSystemPointsH = drCont.DrainSystemPointsH;
                            dr.DrainSystemPointsS = drCont.DrainSystemPointsS;
                            dr.DrainSystemPointsO = drCont.DrainSystemPointsO;
                            dr.WaterTypePointsH = drCont.WaterTypePointsH;
                            dr.WaterTypePointsS = drCont.WaterTypePointsS;
                            dr.WaterTypePointsO = drCont.WaterTypePointsO;
                            dr.ProtectionAreaPointsH = drCont.ProtectionAreaPointsH;
                            dr.ProtectionAreaPointsS = drCont.ProtectionAreaPointsS;
                            dr.ProtectionAreaPointsO = drCont.ProtectionAreaPointsO;
                            dr.GroundWaterPointsH = drCont.GroundWaterPointsH;
                            dr.GroundWaterPointsS = drCont.GroundWaterPointsS;
                            dr.GroundWaterPointsO = drCont.GroundWaterPointsO;
                            dr.SoilTypePointsH = drCont.SoilTypePointsH;
                            dr.SoilTypePointsS = drCont.SoilTypePointsS;
                            dr.SoilTypePointsO = drCont.SoilTypePointsO;
                            dr.ClockPosPointsH = drCont.ClockPosPointsH;
                            dr.ClockPosPointsS = drCont.ClockPosPointsS;
                            dr.ClockPosPointsO = drCont.ClockPosPointsO;
                            dr.AtJointPointsH = drCont.AtJointPointsH;
                            dr.AtJointPointsS = drCont.AtJointPointsS;
                            dr.AtJointPointsO = drCont.AtJointPointsO;

                            dr.DefectLengthH = dr.DefectLengthS = dr.DefectLengthO = curPos;

                            if (!isDWA149)
                            {
                                // The closer's SysMaxScore is its largest class score times the
                                // length. For example, ScoreS 40 over 15.5 gives 620, which is
                                // added to the object sum.
                                dr.SysMaxScore = CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, dr.ScoreH * curPos), 4, 0);
                                dr.SysMaxScore = CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, dr.ScoreS * curPos), 4, 0);
                                dr.SysMaxScore = CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, dr.ScoreO * curPos), 4, 0);
                                or.SysMaxScore += dr.SysMaxScore;
                            }
                            else
                            {
                                // Each class whose opener had a nonzero score or grade adds (5 -
                                // grade) times the length to that class total. For example, GradeS
                                // 2 over 15.5 adds 46.5. The opener skipped these totals in its
                                // own rating because isConDefect was set.
                                for (int i = 0; i < 3; i++)
                                {
                                    switch (i)
                                    {
                                        case 0:
                                            if (!(drCont.ScoreH == 0 && drCont.GradeH == 0))
                                                or.HydraulicTotal += (5 - drCont.GradeH) * curPos;
                                            break;
                                        case 1:
                                            if (!(drCont.ScoreS == 0 && drCont.GradeS == 0))
                                                or.StructuralTotal += (5 - drCont.GradeS) * curPos;
                                            break;
                                        case 2:
                                            if (!(drCont.ScoreO == 0 && drCont.GradeO == 0))
                                                or.OperatingTotal += (5 - drCont.GradeO) * curPos;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                            // Zeroing the opener leaves the pair's result only on the closer.
                            // Removing the key lets a later record with the same number open a new
                            // pair.
                            drCont.ScoreH = drCont.ScoreS = drCont.ScoreO = 0;
                            drCont.GradeH = drCont.GradeS = drCont.GradeO = 0;

                            drCont.SysMaxScore = 0;
                            dicCont.Remove(dr.ContinuousDefectNo);
                            isProc = true;
                        }
                    }

                    //strukturelles Einzelergebnis
                    if (!isProc)
                    {
                        // The catalog's grade and score rule texts are parsed into the shared
                        // m_defGrade and m_defScore, which Evaluate then reads for each class.
                        m_defGrade.Clear();
                        Parse(rDef.Grade, m_defGrade);

                        m_defScore.Clear();
                        Parse(rDef.Score, m_defScore);

                        ScoreAndGrade rGrade;
                        ScoreAndGrade rScore;
                        // i = 0, 1, 2 selects ScoreClassType 1 to 3 and the same index in every
                        // column array. The cases below treat 0 as hydraulic, 1 as structural and
                        // 2 as operating.
                        for (int i = 0; i < 3; i++)
                        {
                            rGrade = Evaluate((ScoreClassType)(i + 1), m_defGrade, dr, 0);
                            // A class whose grade rule does not evaluate to a valid result leaves
                            // its columns unchanged and adds nothing to the object.
                            if (rGrade.m_isValid)
                            {
                                dr[GRADE_COLS[i]] = CoreLib.ToDecimal(rGrade.m_grade, 4, 0);
                                rScore = Evaluate((ScoreClassType)(i + 1), m_defScore, dr, 0);
                                // Appending "" turns null into an empty string, so both null and
                                // empty scores end here. The score is then derived from the grade
                                // through that class's INTERIM_SCORE list.
                                if (string.IsNullOrEmpty(rScore.m_score + "")) //like empty string or null
                                    rScore = TranslateByList(CoreLib.ToDecimal(dr[GRADE_COLS[i]], 4, 0), INTERIM_SCORE[i], false);

                                decimal dScore = CoreLib.ToDecimal(rScore.m_score, 4, 0);

                                //Zwischenergebnis ablegen
                                dr[INTERIM_GRADE_COLS[i]] = CoreLib.ToDecimal(rGrade.m_grade, 4, 0);
                                // The interim grade and score are stored before any condition
                                // points are added, so both the raw and the adjusted values stay
                                // on the record.
                                dr[INTERIM_SCORE_COLS[i]] = dScore;

                                // Quick view and NEN add no condition points. The stored score and
                                // grade remain the interim values.
                                if (isQuickView | isNEN)
                                    or.HydraulicPeak = Math.Max(or.HydraulicPeak, CoreLib.ToDecimal(rGrade.m_grade, 4, 0));
                                else if (!isDWA149)
                                {
                                    // Each basic condition adds its class-specific points to
                                    // dScore and records them in its own column, so the sum can be
                                    // traced. For example, interim 30 plus drain 5 plus ground
                                    // water 3 gives 38.
                                    if (m_Conditions.m_DrainSystemValue != null)
                                    {
                                        decimal p = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_DrainSystemValue, SCORE_COLS[i]), 4, 0);
                                        dScore += p;
                                        dr[DRAIN_SYSTEM_POINTS_COLS[i]] = p;
                                    }

                                    if (m_Conditions.m_WaterTypeValue != null)
                                    {
                                        decimal p = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_WaterTypeValue, SCORE_COLS[i]), 4, 0);
                                        dScore += p;
                                        dr[WATER_TYPE_POINTS_COLS[i]] = p;
                                    }

                                    if (m_Conditions.m_ProtAreaValue != null)
                                    {
                                        decimal p = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_ProtAreaValue, SCORE_COLS[i]), 4, 0);
                                        dScore += p;
                                        dr[PROT_AREA_POINTS_COLS[i]] = p;
                                    }

                                    if (m_Conditions.m_SoilTypeValue != null)
                                    {
                                        decimal p = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_SoilTypeValue, SCORE_COLS[i]), 4, 0);
                                        dScore += p;
                                        dr[SOIL_TYPE_POINTS_COLS[i]] = p;
                                    }

                                    if (m_Conditions.m_GroundWaterValue != null)
                                    {
                                        decimal p = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_GroundWaterValue, SCORE_COLS[i]), 4, 0);
                                        dScore += p;
                                        dr[GROUND_WATER_POINTS_COLS[i]] = p;
                                    }

                                    // Radial extent applies only to pipes with at least one clock
                                    // position set. Equal positions use the 12-to-12 entry if it
                                    // exists; otherwise ClockExtent picks the 03-09 entry (false)
                                    // or the 09-03 entry (true). If the chosen entry is null, p
                                    // stays 0 but is still recorded.
                                    if (!isManhole) //pipe
                                    {
                                        //Radial extent
                                        if (!(dr.Clock1 == 0 && dr.Clock2 == 0))
                                        {
                                            decimal p;
                                            if ((m_Conditions.m_RadialExtent12To12 != null) && (dr.Clock1 == dr.Clock2))
                                                p = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_RadialExtent12To12, SCORE_COLS[i]), 4, 0);
                                            else if ((m_Conditions.m_RadialExtent03To09 != null) && (!ClockExtent(dr.Clock1, dr.Clock2)))
                                                p = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_RadialExtent03To09, SCORE_COLS[i]), 4, 0);
                                            else if ((m_Conditions.m_RadialExtent09To03 != null) && ClockExtent(dr.Clock1, dr.Clock2))
                                                p = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_RadialExtent09To03, SCORE_COLS[i]), 4, 0);
                                            else
                                                p = 0;

                                            dScore += p;
                                            dr[CLOCK_POS_POINTS_COLS[i]] = p;
                                        }
                                    }

                                    //At joint
                                    if ((m_Conditions.m_AtJointValue != null) && (dr.AtJoint))
                                    {
                                        decimal p = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_AtJointValue, SCORE_COLS[i]), 4, 0);
                                        dScore += p;
                                        dr[AT_JOINT_POINTS_COLS[i]] = p;
                                    }

                                    // The final grade is looked up from the adjusted score in
                                    // DEFINITE_SCORE and replaces the interim grade in GRADE_COLS
                                    // below.
                                    rGrade = TranslateByList(dScore, DEFINITE_SCORE[i], false);

                                    // Only defects with an empty ContinuousDefect are weighted by
                                    // r. For example, a pipe with r 0.3 and dScore 38 gives 11.4.
                                    // Only those defects are added to the object sum after the
                                    // loop.
                                    if (!string.IsNullOrEmpty(dr.ContinuousDefect))
                                        dr.SysMaxScore = Math.Max(dr.SysMaxScore, dScore);
                                    else
                                        dr.SysMaxScore = Math.Max(dr.SysMaxScore, r * dScore);

                                    // SysDefCount counts class evaluations, not defects, so one
                                    // defect can add up to three.
                                    or.SysDefPeak = Math.Max(or.SysDefPeak, dScore);
                                    or.SysDefCount++;
                                }
                                else
                                {
                                    // DWA149 keeps the lowest grade per class as the peak. Each
                                    // non-continuous defect adds (5 - grade) * r; for example, a
                                    // pipe grade 2 adds 3 * 2.5 = 7.5, and grade 5 adds nothing.
                                    // The counts include continuous defects.
                                    decimal x = CoreLib.ToDecimal(rGrade.m_grade, 4, 0);
                                    switch (i)
                                    {
                                        case 0:
                                            or.HydraulicPeak = Math.Min(or.HydraulicPeak, x);
                                            if (!isConDefect)
                                                or.HydraulicTotal += (5 - x) * r;
                                            or.HydraulicCount++;
                                            break;
                                        case 1:
                                            or.StructuralPeak = Math.Min(or.StructuralPeak, x);
                                            if (!isConDefect)
                                                or.StructuralTotal += (5 - x) * r;
                                            or.StructuralCount++;
                                            break;
                                        case 2:
                                            or.OperatingPeak = Math.Min(or.OperatingPeak, x);
                                            if (!isConDefect)
                                                or.OperatingTotal += (5 - x) * r;
                                            or.OperatingCount++;
                                            break;
                                        default:
                                            break;
                                    }
                                }

                                // In quick view, NEN and DWA149 these equal the interim values.
                                // Only the remaining mode writes condition-adjusted results here.
                                dr[SCORE_COLS[i]] = dScore;
                                dr[GRADE_COLS[i]] = CoreLib.ToDecimal(rGrade.m_grade, 4, 0);
                            }
                        }

                        // Counterpart of the weighting choice above: defects with a
                        // ContinuousDefect value keep their unweighted maximum off the object sum.
                        if (string.IsNullOrEmpty(dr.ContinuousDefect))
                            or.SysMaxScore += dr.SysMaxScore;
                    }

                    // Fires once per rated defect, closers included, after all of its columns are
                    // written.
                    if (m_defCalculated != null)
                        m_defCalculated(this, dr);

                    dr.HasScoring = true;
                }

                // Runs for every defect, rated or not, and needs Code to have at least three
                // characters for Substring(0, 3). For example, code "BAAB" with construction type
                // 2 gives group "LC_CLS_BAA_2" and schema code "B".
                if (isNRW)
                {   //Prioritäten nach NRW-Arbeitsbescheibung
                    string sGroup = "LC_CLS_" + dr.Code.Substring(0, 3);
                    if (dr.Code.StartsWith("BAA"))
                    {
                        if (or.ConstructionType != 0)
                            sGroup += "_" + or.ConstructionType.ToString();
                    }

                    string sSchemaCode = (dr.Code.Length > 3) ? dr.Code.Substring(3, dr.Code.Length - 3) : null;

                    // The quantity is read from the column named by the grade rule's m_Param1, or
                    // from COL_ID_QUANT1 when none was parsed. TranslateByListAndCode then maps it
                    // within the group to the priority text.
                    object oPara = string.IsNullOrEmpty(m_defGrade.m_Param1) ? dr["COL_ID_QUANT1"] : dr[m_defGrade.m_Param1];
                    string s0 = TranslateByListAndCode(oPara, sGroup, sSchemaCode);

                    dr.Priority = s0;
                }

                // Every defect is marked calculated, including those without a rating.
                dr.IsCalculated = true;
            }
        }

        /// <summary>
        /// Maps a column name to the matching field of a condition list item. Any name other than
        /// the six handled here yields 0, so that condition adds nothing.
        /// </summary>
        private decimal GetConditionScore(CatalogValueListItem listItem, string column)
        {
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
                default:
                    return 0;
            }
        }

        // Regelsystem JSWA
        private void RateJSWAType(ObjectRecord or)
        {
            // Overwrites the object's sys fields, counts, totals and grade with JSWA results,
            // based on defects processed in SortOrder.
            or.Defects.Sort(delegate(DefectRecord dr1, DefectRecord dr2)
                            { return dr1.SortOrder >= dr2.SortOrder ? 1 : -1; });

            or.SysMaxScore = 0;
            or.SysMaxGrade = 0;
            or.SysDefCount = 0;
            or.SysDefLength = 0;

            string[] items;
            // The A, B and C counters are reset for each group, while the Ges counters sum them
            // over all groups.
            int iCountA = 0, iCountB = 0, iCountC = 0, iCountAGes = 0, iCountBGes = 0, iCountCGes = 0;
            string sLongRiss, sCodeLetter, sItem;

            // The drain system basic condition is read as an integer (default 0) and serves as the
            // divisor for the ratios. Below 1 the ratios stay 0.
            int iKlei = Scoring.ConvertToInt(or.BasicConditionDrainSystem, 0);

            bool isPVC = false, isLongRiss = false;
            // sCOR and sSLS span the whole object and are not reset per group, so they end as
            // object-wide maxima.
            string sCOR = "", sSLS = "", sEndPSR = "";

            // Padding lets Substring(3, 1) work on codes shorter than four characters, yielding a
            // space that matches no letter.
            const string spaces = "    ";

            decimal dPercentA, dPercentB, dPercentC;
            dPercentA = dPercentB = dPercentC = 0;

            //alle Haltungen welche direkt nach einer Einstiegshaltung sind
            Dictionary<string, List<DefectRecord>> dicM = new Dictionary<string, List<DefectRecord>>();

            // Only defects with a code and a Quant3 value are grouped and marked HasScoring. Other
            // defects are not touched again in this method.
            foreach (DefectRecord dr in or.Defects)
            {
                if (!string.IsNullOrEmpty(dr.Code))
                {
                    if (!string.IsNullOrEmpty(dr.Quant3 + ""))
                    {
                        dr.HasScoring = true;

                        // The group key is the second hyphen-separated part if one exists,
                        // otherwise the whole value, trimmed and with 'J' removed. "0" counts as
                        // "1", so "2-J4" gives "4" and "J0" gives "1".
                        items = (dr.Quant3 + "").Split('-');
                        if (items.Length > 1)
                            items[0] = items[1].Trim().Replace("J", "");
                        else
                            items[0] = items[0].Trim().Replace("J", "");
                        if (items[0] == "0")
                            items[0] = "1";

                        if (dicM.ContainsKey(items[0]))
                            dicM[items[0]].Add(dr);
                        else
                            dicM.Add(items[0], new List<DefectRecord> { dr });
                    }
                }
            }

            // Groups are visited in dictionary enumeration order. Each group's first defect
            // receives the group letter.
            for (int i = 0; i < dicM.Count; i++)
            {
                iCountA = iCountB = iCountC = 0;
                sLongRiss = "";
                DefectRecord drfirst = null;
                foreach (DefectRecord dr in dicM.ElementAt(i).Value)
                {
                    if (drfirst == null)
                        drfirst = dr;

                    sCodeLetter = dr.Code + spaces;
                    // BROA or any DEF code in any group sets isPVC, which forces the final letter
                    // to "A".
                    if (dr.Code == "BROA" || dr.Code.StartsWith("DEF"))
                        isPVC = true;

                    // GAPA marks the group "A" and stops it. Later defects in that group are
                    // neither counted nor calculated, nor is the GAPA record itself, but counts
                    // made before it still reach the totals.
                    if (dr.Code == "GAPA")
                    {
                        sLongRiss = "A";
                        isLongRiss = true;
                        break;
                    }
                    else if (dr.Code.StartsWith("COR"))
                    {
                        // Keeps the highest fourth letter by string.Compare, so CORA followed by
                        // CORC leaves "C". SLS below works the same way.
                        if (string.IsNullOrEmpty(sCOR))
                            sCOR = sCodeLetter.Substring(3, 1);
                        else if (string.Compare(sCodeLetter.Substring(3, 1), sCOR) > 0)
                            sCOR = sCodeLetter.Substring(3, 1);
                    }
                    else if (dr.Code.StartsWith("SLS"))
                    {
                        if (string.IsNullOrEmpty(sSLS))
                            sSLS = sCodeLetter.Substring(3, 1);
                        else if (string.Compare(sCodeLetter.Substring(3, 1), sSLS) > 0)
                            sSLS = sCodeLetter.Substring(3, 1);
                    }
                    else
                    {
                        // All other codes are counted by fourth letter. Letters other than A, B
                        // and C are ignored.
                        sItem = sCodeLetter.Substring(3, 1);
                        if (sItem == "A")
                            iCountA++;
                        else if (sItem == "B")
                            iCountB++;
                        else if (sItem == "C")
                            iCountC++;
                    }

                    if (m_defCalculated != null)
                        m_defCalculated(this, dr);

                    dr.IsCalculated = true;
                }

                // drfirst is set because every group holds at least one defect. A group with no
                // counted letters keeps its previous PsrJSWA.
                if (!string.IsNullOrEmpty(sLongRiss))
                {
                    drfirst.PsrJSWA = sLongRiss;
                }
                else
                {
                    if (iCountA > 0)
                        drfirst.PsrJSWA = "a";
                    else if (iCountB > 0)
                        drfirst.PsrJSWA = "b";
                    else if (iCountC > 0)
                        drfirst.PsrJSWA = "c";
                }

                //sum for all segments with inspection length according to the table period block
                iCountAGes += iCountA;
                iCountBGes += iCountB;
                iCountCGes += iCountC;
            }

            //determine most significant class
            if (iKlei >= 1)
            {
                // For example, iKlei 10 with A = 1 and B = 3 gives ratios 0.1 and 0.3.
                dPercentA = (decimal)iCountAGes / (decimal)iKlei;
                dPercentB = (decimal)iCountBGes / (decimal)iKlei;
                dPercentC = (decimal)iCountCGes / (decimal)iKlei;
            }

            // The first matching rule wins. A ratio of 0.1 and 0.3 gives "A" through A+B ≥ 0.4.
            // Since && binds tighter than ||, the "B" rule has three alternatives: 0.1 and 0.1
            // gives "B", and C alone at 0.6 also gives "B". C alone below 0.6 gives "C", and all
            // zero gives "".
            if (isPVC || or.Material == "PVC")
                sEndPSR = "A"; //irregular
            else if (isLongRiss)
                sEndPSR = "A";
            else if (dPercentA >= (decimal)0.2 || (dPercentA + dPercentB) >= (decimal)0.4)
                sEndPSR = "A";
            else if (dPercentA > 0 && dPercentA < (decimal)0.2 || dPercentB > 0 && dPercentA + dPercentB < (decimal)0.4 || dPercentA + dPercentB + dPercentC >= (decimal)0.6)
                sEndPSR = "B";
            else if (dPercentA == 0 && dPercentB == 0)
            {
                if (dPercentC > 0 && dPercentC < (decimal)0.6)
                    sEndPSR = "C";
                else
                    sEndPSR = "";
            }
            else
                sEndPSR = "";

            // Total of counted A, B and C letters over all groups.
            or.SysDefCount = iCountAGes + iCountBGes + iCountCGes;
                
            // Ratios are stored as percentages, so 0.1 becomes 10.
            or.GradeCountH = dPercentA * 100;
            or.GradeCountS = dPercentB * 100;
            or.GradeCountO = dPercentC * 100;

            // ScoreCountH, S and O count how many of the final letter, sCOR and sSLS equal "A",
            // "B" and "C". For example, "A", "B" and "" give 1, 1 and 0.
            or.ScoreCountH = 0;
            if (sEndPSR == "A")
                or.ScoreCountH += 1;

            if (sCOR == "A")
                or.ScoreCountH = (decimal)or.ScoreCountH + 1;
            if (sSLS == "A")
                or.ScoreCountH = (decimal)or.ScoreCountH + 1;

            or.ScoreCountS = 0;
            if (sEndPSR == "B")
                or.ScoreCountS = (decimal)or.ScoreCountS + 1;
            if (sCOR == "B")
                or.ScoreCountS = (decimal)or.ScoreCountS + 1;
            if (sSLS == "B")
                or.ScoreCountS = (decimal)or.ScoreCountS + 1;

            //Grad Operation
            or.ScoreCountO = 0;
            if (sEndPSR == "C")
                or.ScoreCountO = (decimal)or.ScoreCountO + 1;
            if (sCOR == "C")
                or.ScoreCountO = (decimal)or.ScoreCountO + 1;
            if (sSLS == "C")
                or.ScoreCountO = (decimal)or.ScoreCountO + 1;

            // Rohrzustandsklasse
            or.HydraulicTotal = 0;
            // HydraulicTotal counts how many of the three letters are empty, so 3 means nothing
            // was found.
            if (sEndPSR == "") //Leere Zeichenfolge für Kanal in guten Zustand
                or.HydraulicTotal += 1;
            if (sCOR == "") //Leere Zeichenfolge für Kanal in guten Zustand
                or.HydraulicTotal += 1;
            if (sSLS == "") //Leere Zeichenfolge für Kanal in guten Zustand
                or.HydraulicTotal += 1;

            or.HydraulicQuick = sEndPSR;
            or.StructuralQuick = "";

            // Examples: counts 0/1/0 give grade 3 "III"; 0/2/1 and 1/1/0 give grade 2 "II"; 2/0/0
            // gives grade 1 "I"; 0/0/2 gives grade 4.
            if (or.ScoreCountH == 0 && or.ScoreCountS == 0 && or.ScoreCountO == 0)
            {
                or.Grade = 5;
                or.OperatingQuick = "-";
            }
            else
            {
                if (or.ScoreCountH == 0 && or.ScoreCountS == 0 && or.ScoreCountO != 0)
                {
                    or.Grade = 4;
                    or.OperatingQuick = "-";
                }
                else
                {
                    // A single A letter or two or more B letters give grade 2 "II". This check
                    // comes before the ScoreCountH >= 2 case, which gives grade 1 "I".
                    if (or.ScoreCountH == 1 || or.ScoreCountS >= 2)
                    {
                        or.Grade = 2;
                        or.OperatingQuick = "II";
                    }
                    else
                    {
                        if (or.ScoreCountH == 0 && or.ScoreCountS >= 1)
                        {
                            or.Grade = 3;
                            or.OperatingQuick = "III";
                        }
                        else
                        {
                            if (or.ScoreCountH >= 2)
                            {
                                or.Grade = 1;
                                or.OperatingQuick = "I";
                            }
                            else
                            {
                                or.Grade = 1;
                                or.OperatingQuick = "-";
                            }
                        }
                    }
                }
            }
        }
	}
}
