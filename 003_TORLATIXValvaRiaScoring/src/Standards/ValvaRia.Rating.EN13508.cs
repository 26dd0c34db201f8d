/*
 * Scores inspection defects of pipes and manholes under EN13508 catalog rules and rolls the
 * results up to object and system totals. Rate(or) loads the profile's condition list items into
 * m_Conditions once per object, then rates each defect in turn. Each defect gets a grade and score
 * for three classes; condition surcharges are added to each score, and the result is translated
 * into a definite grade. Defects sharing a ContinuousDefectNo are paired through cdNo, so the end
 * record takes over the start record's results and is scored by length. ModifyObjectRecord
 * separately fills object record fields from asset data, choosing the mapping by catalog standard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringEN13508 : ScoringBase
    {
        #region "variables & members"
        /// <summary>
        /// Keys are a condition code, a space and a value; values are factor strings written
        /// unchanged into the object record. RD1 is chosen by construction year in
        /// ModifyObjectRecord_MiscAndDWA, and the other codes are looked up with the asset value
        /// appended.
        /// </summary>
        internal static Dictionary<string, string> _conditions = new Dictionary<string, string>()
            {
             {"RD1 <=1965",  "1.0"},
             {"RD1 >1965",  "0.0"},
             {"RD2 K",  "1.0"},
             {"RD2 J",  "0.0"},
             {"RD2 N",  "1.0"},
             {"RD3 I",  "1.0"},
             {"RD3 W",  "0.5"},
             {"RD3 A",  "0.0"},
             {"RS1 <=2.5m",  "1.0"},
             {"RS1 <=4.0m",  "0.5"},
             {"RS1 >4.0m",  "0.0"},
             {"RS2 K",  "1.0"},
             {"RS2 G1",  "0.0"},
             {"RS2 G2",  "0.0"},
             {"RS2 G3",  "0.5"},
             {"RS2 G4",  "1.0"},
            };

        /// <summary>
        /// Tries the exact key first, then the fallback key, and returns null only if neither
        /// exists. For example, soil type "G3" gives "RS2 G3" and "0.5", while soil type "X" misses
        /// and falls back to "RS2 G1", giving "0.0". A null asset value builds "RS2 ", which also
        /// misses and takes the fallback.
        /// </summary>
        internal static string GetCondition(string key, string defaultKey)
        {
            if (_conditions.ContainsKey(key)) return _conditions[key];
            if (_conditions.ContainsKey(defaultKey)) return _conditions[defaultKey];
            return null;
        }
        #endregion

        #region "attributes"

        public override string OldName { get; } = "RateEN13508Type";

        internal override ScoringStandardMethod ScoringMethod
        {
            get { return ScoringStandardMethod.EN13508; }
        }

        #endregion

        #region "public methods"


        /// <summary>
        /// Adds the section length and the length-weighted score to the system sums, so dividing
        /// the two gives a length-weighted mean. For example, sections of 10 and 30 with scores 2
        /// and 4 give sums of 40 and 140, a mean of 3.5.
        /// </summary>
        internal override void FinalizeObjectScoring(RatingClasses.ObjectRecord or)
        {
            base.FinalizeObjectScoring(or);

            m_System.SysSumLength += or.SectionLength;
            m_System.SysSumScore += or.Score * or.SectionLength;
        }

        /// <summary>
        /// SysDefLength is hydraulic total divided by peak and then by section length; for example,
        /// 12 / 4 / 3 gives 1. If the peak or the length is zero, the division is skipped and the
        /// value stays 0.
        /// </summary>
        internal override void FinalizeObjectScoring(RatingClasses.ObjectRecord or, CatalogRatingObject r, RatingClasses.ScoreAndGrade sg)
        {
            base.FinalizeObjectScoring(or, r, sg);

            or.SysDefLength = 0;
            if (or.HydraulicPeak != 0 && or.SectionLength != 0)
                or.SysDefLength = or.HydraulicTotal / or.HydraulicPeak / or.SectionLength;

            // Add-on points are copied only for rating objects whose target type is "S".
            if (r.TargetType == "S")
                or.SysAddOnPoints = sg.m_addOnPoints;
        }

        /// <summary>
        /// Copies raw asset values, substituting fixed fallback codes when a value is null;
        /// drainage falls back to an empty string.
        /// </summary>
        internal static void ModifyObjectRecord_Others(RatingClasses.ObjectRecord objectRecord, ScoringObjects.ScoringData scoringData)
        {
            objectRecord["Drainage"] = scoringData.Asset.Drainage ?? string.Empty;
            objectRecord["WasteWaterType"] = scoringData.Asset.WasteWaterType ?? "9";
            objectRecord["ProtectionArea"] = scoringData.Asset.ProtectionArea ?? "7";
            objectRecord["SoilType"] = scoringData.Asset.SoilType ?? "4";
            objectRecord["GroundWater"] = scoringData.Asset.GroundWater ?? "3";
        }

        /// <summary>
        /// Replaces raw asset values with factor strings from _conditions. An unknown or missing
        /// value takes the given fallback key, so a missing surface yields "0.0".
        /// </summary>
        internal static void ModifyObjectRecord_MiscAndDWA(RatingClasses.ObjectRecord objectRecord, ScoringObjects.ScoringData scoringData)
        {
            objectRecord["SoilType"] = GetCondition($"RS2 {scoringData.Asset.SoilType}", "RS2 G1");
            objectRecord["GroundWater"] = GetCondition($"RD3 {scoringData.Asset.GroundWater}", "RD3 A");
            objectRecord["StatHydraulicCoeff"] = GetCondition($"RD2 {scoringData.Asset.RetainIncidence}", "RD2 J");
            objectRecord["Surface"] = GetCondition($"RS1 {scoringData.Asset.Surface}", "RS1 >4.0m");
            // A missing construction date counts as later than 1965 and gives "0.0". Year 1965
            // itself is not greater than 1965, so it gives "1.0".
            if (scoringData.Asset.ConstructionDate.HasValue)
            {
                var y = scoringData.Asset.ConstructionDate.Value.Year;
                objectRecord["ConstructionDate"] = y > 1965 ? _conditions["RD1 >1965"] : _conditions["RD1 <=1965"];
            }
            else
            {
                objectRecord["ConstructionDate"] = _conditions["RD1 >1965"];
            }
        }

        /// <summary>
        /// The switch key is base and custom standard joined by "_" and upper-cased, so "en13508"
        /// with "vsa" matches "EN13508_VSA". A null custom standard leaves "EN13508_", which takes
        /// the default branch.
        /// </summary>
        internal override void ModifyObjectRecord(RatingClasses.ObjectRecord objectRecord, ScoringObjects.ScoringData scoringData)
        {
            switch ((m_catalog.BaseStandard + "_" + m_catalog.CustomStandard).ToUpper())
            {
                case "EN13508_DWA-M149":
                case "EN13508_VSA-2019":
                case "EN13508_SLOVENIA":
                case "EN13508_DWA-M149-2013":
                case "EN13508_VSA":
                case "EN13508_CROATIA":
                case "EN13508_HRV-CROATIA":
                case "EN13508_QUICKVIEW":
                case "EN13508_DWA-M149-NRW":
                case "EN13508_NEN13508-2-2020":
                    ModifyObjectRecord_MiscAndDWA(objectRecord, scoringData);
                    break;
                default:
                    ModifyObjectRecord_Others(objectRecord, scoringData);
                    break;
            }
        }

        /// <summary>
        /// Every defect must be rated by ProceedScoring before FinalizeObjectScoring adds the
        /// object's score to the system sums, and only then is the calculated event raised.
        /// </summary>
        public override void Rate(RatingClasses.ObjectRecord or)
        {
            var isManhole = m_catalog.ObjectType == ObjectType.Node;
            ProceedScoring(or, isManhole);
            FinalizeObjectScoring(or);
            RaiseEvent_ObjectCalculated(or);
        }

        /// <summary>
        /// Any construction type other than 17 is overwritten with 33 on the object record itself.
        /// The change therefore persists for the later defects of the object, before the rating
        /// rows are selected.
        /// </summary>
        public override void Rate(RatingClasses.ObjectRecord or, RatingClasses.DefectRecord dr)
        {
            var isManhole = m_catalog.ObjectType == ObjectType.Node;
            if (or.ConstructionType != 17) //17 - Construction type with manhole like features 
                or.ConstructionType = 33;   //33 - Construction type with default pipe features
            ProceedScoring(or, dr, isManhole);
        }

        public void ProceedScoring(RatingClasses.ObjectRecord or, RatingClasses.DefectRecord dr, bool isManhole)
        {
            // Weight for defects that are not continuous: 0.5 for manholes and 0.3 for pipes. For
            // example, a pipe defect scoring 10 adds 3 to the maximum.
            var defaultScoreFactor = isManhole ? 0.5M : 0.3M;
            dr.SysMaxScore = 0;
            m_defGrade.Clear();
            // Looks up the catalog rating entry for the defect by construction type and diameter.
            // With no entry, or one with neither grade nor score, the defect is only marked
            // calculated: no event is raised and HasScoring stays unset.
            var it = Select(m_ratDefects, dr, or.ConstructionType, or.ObjectDiameter, null);
            if (it == null || (string.IsNullOrEmpty(it.Grade) && string.IsNullOrEmpty(it.Score)))
            {
                dr.IsCalculated = true;
                return;
            }
            var doEval = true;
            // The first record with a given number is stored and scored normally. The second
            // record takes the stored record's results and ends the pair.
            if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
            {
                if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out var rip))
                {
                    cdNo.Add(dr.ContinuousDefectNo, dr);
                }
                else
                {
                    // Length of the continuous defect; for example, a start at 2.0 and an end at
                    // 7.5 give 5.5.
                    var defectLength = dr.Distance - rip.Distance;

                    dr.ScoreH = rip.ScoreH;
                    dr.ScoreS = rip.ScoreS;
                    dr.ScoreO = rip.ScoreO;
                    dr.GradeH = rip.GradeH;
                    dr.GradeS = rip.GradeS;
                    dr.GradeO = rip.GradeO;
                    dr.InterimGradeH = rip.InterimGradeH;
                    dr.InterimGradeS = rip.InterimGradeS;
                    dr.InterimGradeO = rip.InterimGradeO;
                    dr.InterimScoreH = rip.InterimScoreH;
                    dr.InterimScoreS = rip.InterimScoreS;
                    dr.InterimScoreO = rip.InterimScoreO;

                    dr.InterimGradeCountH = rip.InterimGradeCountH;
                    dr.InterimGradeCountS = rip.InterimGradeCountS;
                    dr.InterimGradeCountO = rip.InterimGradeCountO;
                    dr.InterimScoreCountH = rip.InterimScoreCountH;
                    dr.InterimScoreCountS = rip.InterimScoreCountS;
                    dr.InterimScoreCountO = rip.InterimScoreCountO;
                    dr.DrainSystemPointsH = rip.DrainSystemPointsH;
                    dr.DrainSystemPointsS = rip.DrainSystemPointsS;
                    dr.DrainSystemPointsO = rip.DrainSystemPointsO;
                    dr.WaterTypePointsH = rip.WaterTypePointsH;
                    dr.WaterTypePointsS = rip.WaterTypePointsS;
                    dr.WaterTypePointsO = rip.WaterTypePointsO;
                    dr.ProtectionAreaPointsH = rip.ProtectionAreaPointsH;
                    dr.ProtectionAreaPointsS = rip.ProtectionAreaPointsS;
                    dr.ProtectionAreaPointsO = rip.ProtectionAreaPointsO;
                    dr.GroundWaterPointsH = rip.GroundWaterPointsH;
                    dr.GroundWaterPointsS = rip.GroundWaterPointsS;
                    dr.GroundWaterPointsO = rip.GroundWaterPointsO;
                    dr.SoilTypePointsH = rip.SoilTypePointsH;
                    dr.SoilTypePointsS = rip.SoilTypePointsS;
                    dr.SoilTypePointsO = rip.SoilTypePointsO;
                    dr.ClockPosPointsH = rip.ClockPosPointsH;
                    dr.ClockPosPointsS = rip.ClockPosPointsS;
                    dr.ClockPosPointsO = rip.ClockPosPointsO;
                    dr.AtJointPointsH = rip.AtJointPointsH;
                    dr.AtJointPointsS = rip.AtJointPointsS;
                    dr.AtJointPointsO = rip.AtJointPointsO;

                    dr.DefectLengthH = dr.DefectLengthS = dr.DefectLengthO = defectLength;

                    // The end record's maximum is the largest class score multiplied by the defect
                    // length. For example, class scores of 3, 5 and 0 over 5.5 give 27.5.
                    dr.SysMaxScore = CoreLib.ToDecimal(System.Math.Max(dr.SysMaxScore, dr.ScoreH * defectLength), 4, 0);
                    dr.SysMaxScore = CoreLib.ToDecimal(System.Math.Max(dr.SysMaxScore, dr.ScoreS * defectLength), 4, 0);
                    dr.SysMaxScore = CoreLib.ToDecimal(System.Math.Max(dr.SysMaxScore, dr.ScoreO * defectLength), 4, 0);

                    // For a continuous defect, this is the only place its score reaches the object
                    // maximum.
                    or.SysMaxScore += dr.SysMaxScore;

                    // Zeroing the start record and removing the number lets a later pair reuse it.
                    // It also leaves the start record with no score of its own.
                    rip.ScoreH = rip.ScoreS = rip.ScoreO = rip.GradeH = rip.GradeS = rip.GradeO = 0;
                    rip.SysMaxScore = 0;
                    cdNo.Remove(dr.ContinuousDefectNo);
                    // The end record skips the per-class loop, so SysDefPeak and SysDefCount are
                    // not updated for it.
                    doEval = false;
                }
            }

            if (doEval)
            {
                // Fills the grade and score rule sets from the catalog entry's strings before the
                // class loop evaluates them.
                ScoringExtensions.Parse(m_defGrade, it.Grade, true);
                ScoringExtensions.Parse(m_defScore, it.Score, true);

                // Index i selects both the score class (i + 1) and the matching column in each
                // column array.
                for (var i = 0; i < 3; i++)
                {
                    var SGg = Evaluate((ScoreClassType)(i + 1), m_defGrade, dr, 0);
                    // If a class has no valid grade, that class is skipped entirely and its
                    // columns keep their previous values.
                    if (!SGg.m_isValid) continue;
                    dr[GRADE_COLS[i]] = CoreLib.ToDecimal(SGg.m_grade, 4, 0);

                    //Schadensklasse einzeln berechnen, falls nicht in XML vorhanden auf Schadensklasse abbilden
                    var SGs = Evaluate((ScoreClassType)(i + 1), m_defScore, dr, 0);
                    // When the score rules give no score, the interim score is derived from the
                    // grade through the INTERIM_SCORE list.
                    if (string.IsNullOrEmpty(SGs.m_score?.ToString() ?? ""))
                        SGs = TranslateByList(CoreLib.ToDecimal(dr[GRADE_COLS[i]], 4, 0), INTERIM_SCORE[i], false);

                    decimal score = CoreLib.ToDecimal(SGs.m_score, 4, 0);
                    dr[INTERIM_GRADE_COLS[i]] = CoreLib.ToDecimal(SGg.m_grade, 4, 0); //Vorläufige Schadenklasse anzeigen und speichern
                    dr[INTERIM_SCORE_COLS[i]] = score;                                  //Vorläufige Schadenspunkte anzeigen und speichern


                    // Each condition item found in the profile adds its value for this class
                    // column to the score and stores it. For example, an interim score of 20 with
                    // drainage 2 and ground water 3 becomes 25.
                    decimal scoreFactor;
                    if (m_Conditions.m_DrainSystemValue != null)
                    {
                        scoreFactor = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_DrainSystemValue, SCORE_COLS[i]), 4, 0);
                        score += scoreFactor;
                        dr[DRAIN_SYSTEM_POINTS_COLS[i]] = scoreFactor;                //speichern
                    }

                    if (m_Conditions.m_WaterTypeValue != null)
                    {
                        scoreFactor = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_WaterTypeValue, SCORE_COLS[i]), 4, 0);
                        score += scoreFactor;
                        dr[WATER_TYPE_POINTS_COLS[i]] = scoreFactor;                  //speichern
                    }

                    if (m_Conditions.m_ProtAreaValue != null)
                    {
                        scoreFactor = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_ProtAreaValue, SCORE_COLS[i]), 4, 0);
                        score += scoreFactor;
                        dr[PROT_AREA_POINTS_COLS[i]] = scoreFactor;                   //speichern
                    }

                    if (m_Conditions.m_SoilTypeValue != null)
                    {
                        scoreFactor = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_SoilTypeValue, SCORE_COLS[i]), 4, 0);
                        score += scoreFactor;
                        dr[SOIL_TYPE_POINTS_COLS[i]] = scoreFactor;                   //speichern
                    }

                    if (m_Conditions.m_GroundWaterValue != null)
                    {
                        scoreFactor = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_GroundWaterValue, SCORE_COLS[i]), 4, 0);
                        score += scoreFactor;
                        dr[GROUND_WATER_POINTS_COLS[i]] = scoreFactor;                //speichern
                    }

                    // Clock position points apply only to pipes, and only when at least one clock
                    // value is nonzero.
                    if (!isManhole)
                    {
                        if (dr.Clock1 != 0 || dr.Clock2 != 0)
                        {
                            // Equal clock positions use the 12-to-12 item. Otherwise ClockExtent
                            // picks the upper-half or lower-half item. If the matching item is
                            // missing, the next branch is tried, and 0 is stored when none
                            // applies.
                            if (m_Conditions.m_RadialExtent12To12 != null && dr.Clock1 == dr.Clock2)
                            {
                                scoreFactor = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_RadialExtent12To12, SCORE_COLS[i]), 4, 0);
                            }
                            else if (m_Conditions.m_RadialExtent03To09 != null && !ClockExtent(dr.Clock1, dr.Clock2))
                            {
                                scoreFactor = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_RadialExtent03To09, SCORE_COLS[i]), 4, 0);
                            }
                            else if (m_Conditions.m_RadialExtent09To03 != null && ClockExtent(dr.Clock1, dr.Clock2))
                            {
                                scoreFactor = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_RadialExtent09To03, SCORE_COLS[i]), 4, 0);
                            }
                            else
                            {
                                scoreFactor = 0;
                            }

                            score += scoreFactor;
                            dr[CLOCK_POS_POINTS_COLS[i]] = scoreFactor;                   //speichern
                        }
                    }

                    // Joint points are added only when the defect is flagged as at a joint and the
                    // profile has an item for it.
                    if (m_Conditions.m_AtJointValue != null && dr.AtJoint)
                    {
                        scoreFactor = CoreLib.ToDecimal(GetConditionScore(m_Conditions.m_AtJointValue, SCORE_COLS[i]), 4, 0);
                        score += scoreFactor;
                        dr[AT_JOINT_POINTS_COLS[i]] = scoreFactor;                    //speichern
                    }

                    // The final score, including surcharges, is translated through the
                    // DEFINITE_SCORE list into the definite grade.
                    SGg = TranslateByList(score, DEFINITE_SCORE[i], false);

                    // Continuous defects keep the unweighted score; all other defects are weighted
                    // by defaultScoreFactor.
                    if (!string.IsNullOrEmpty(dr.ContinuousDefect))
                    {
                        dr.SysMaxScore = System.Math.Max(dr.SysMaxScore, score);
                    }
                    else
                    {
                        dr.SysMaxScore = System.Math.Max(dr.SysMaxScore, defaultScoreFactor * score);
                    }

                    // Peak and count are updated for each valid class, so one defect can add up to
                    // 3 to SysDefCount.
                    or.SysDefPeak = System.Math.Max(or.SysDefPeak, score);
                    or.SysDefCount += 1;

                    dr[SCORE_COLS[i]] = score;                       //speichern
                    dr[GRADE_COLS[i]] = CoreLib.ToDecimal(SGg.m_grade, 4, 0);//speichern
                }

                //bei durchlaufenden Schäden wird die maximale Schadenspunktsumme erst am Ende des Schadens zum ObjeketScore gerechnet sonst muss es incrementiell gemacht werden.
                if (string.IsNullOrEmpty(dr.ContinuousDefect)) or.SysMaxScore += dr.SysMaxScore;
            }

            // Reached both by evaluated defects and by the end record of a continuous pair.
            RaiseEvent_DefectCalculated(dr);
            dr.HasScoring = true;
            dr.IsCalculated = true;
        }

        /// <summary>
        /// Finds the named value list in the profile, then the item with the given key. It returns
        /// null when there is no profile, list or item, or when an exception is thrown; a null
        /// result makes the matching surcharge be skipped.
        /// </summary>
        private CatalogValueListItem GetConditions(string listId, string listItem)
        {
            if (m_profile != null)
            {
                try
                {
                    var valueList = m_profile.ValueLists.FirstOrDefault(x => x.Name == listId);
                    if (valueList != null)
                        return valueList.Items.FirstOrDefault(x => x.Key == listItem);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a column id to the matching property of the item; any unrecognised id yields 0.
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

        /// <summary>
        /// Clears the object counters and loads the condition items once, so every defect of the
        /// object uses the same items. The clock and joint items use fixed keys, not object values.
        /// </summary>
        public void ProceedScoring(RatingClasses.ObjectRecord or, bool isManhole)
        {
            ResetCalculationMembers();
            or.SysMaxScore = or.SysMaxGrade = or.SysDefCount = or.HydraulicCount = or.StructuralCount = or.OperatingCount = 0;

            // LC_ID_DRAIN_TYPE
            m_Conditions.m_DrainSystemValue = GetConditions("LC_ID_DRAIN_TYPE", or.BasicConditionDrainSystem); //AS
            // LC_ID_WW_TYPE
            m_Conditions.m_WaterTypeValue = GetConditions("LC_ID_WW_TYPE", or.BasicConditionWaterType);		   //RH
            // LC_ID_PROT_AREA
            m_Conditions.m_ProtAreaValue = GetConditions("LC_ID_PROT_AREA", or.BasicConditionProtectionArea);	   //S
            // LC_ID_SOIL_TYPE
            m_Conditions.m_SoilTypeValue = GetConditions("LC_ID_SOIL_TYPE", or.BasicConditionSoilType);		   //RS
            // LC_ID_GROUND_WATER
            m_Conditions.m_GroundWaterValue = GetConditions("LC_ID_GROUND_WATER", or.BasicConditionGroundWater);  //RD
            // LC_ID_RATING_CLK
            m_Conditions.m_RadialExtent03To09 = GetConditions("LC_ID_RATING_CLK", "0309");						   //IA
            m_Conditions.m_RadialExtent09To03 = GetConditions("LC_ID_RATING_CLK", "0903");						   //IA
            m_Conditions.m_RadialExtent12To12 = GetConditions("LC_ID_RATING_CLK", "1212");						   //IA
            // LC_ID_RATING_AJ
            m_Conditions.m_AtJointValue = GetConditions("LC_ID_RATING_AJ", "AJ");								   //AJ

            // Defects are rated in collection order, and continuous pairing depends on it: the
            // first record with a number becomes the start.
            foreach (RatingClasses.DefectRecord dr in or.Defects)
            {
                Rate(or, dr);
            }
        }
        #endregion

        #region "private methods"

        /// <summary>
        /// The two weight strings are indexed by clock value, so each value must lie between 0 and
        /// 12, or Substring throws. The weights for both positions are summed per half, and the
        /// result is true when the upper total is larger. For example, 11 and 1 give an upper total
        /// of 4 against 0, so the 09-to-03 item is used.
        /// </summary>
        private static bool ClockExtent(int clk1, int clk2)
        {
            const string upperWeights = "0210000000123";
            const string lowerWeights = "0000123210000";

            var upper = Scoring.ConvertToInt(upperWeights.Substring(clk1, 1), 0)
                      + Scoring.ConvertToInt(upperWeights.Substring(clk2, 1), 0);
            var lower = Scoring.ConvertToInt(lowerWeights.Substring(clk1, 1), 0)
                      + Scoring.ConvertToInt(lowerWeights.Substring(clk2, 1), 0);

            return upper > lower;
        }

        #endregion
    }
}
