/*
 * Rates an object record and each of its defect records against catalog rating entries. It writes
 * grades and scores for three score classes into each defect's columns, and it builds up the
 * object's largest score and peak grade. Rate(or) resets the shared calculation state, looks up
 * condition items from the profile, rates every defect in list order, then finalizes the object
 * and raises its event. Defects that share a continuous-defect number are paired through the
 * shared cdNo dictionary. The first is scored normally and stored; the second copies its values
 * and is weighted by the distance between the two. Because that pairing state lives in the
 * instance, a pair only closes when both records are rated in the same pass.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringEN13508_QuickView : ScoringBase
    {
        public override string OldName
        {
            get { return "RateEN13508Type"; }
        }
        internal override ScoringStandardMethod ScoringMethod
        {
            get
            {
                return ScoringStandardMethod.EN13508_QuickView;
            }
        }

        /// <summary>
        /// Object-record preparation reuses the ScoringEN13508 routine rather than logic of its
        /// own.
        /// </summary>
        internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
        {
            ScoringEN13508.ModifyObjectRecord_MiscAndDWA(objectRecord, scoringData);
        }

        /// <summary>
        /// Finalization runs only after every defect has been rated, so it sees the complete object
        /// sums; the object event is raised last.
        /// </summary>
        public override void Rate(ObjectRecord or)
        {
            ProceedScoring(or);
            FinalizeObjectScoring(or);
            RaiseEvent_ObjectCalculated(or);
        }

        /// <summary>
        /// Any construction type other than 17 is overwritten with 33 on the object record itself.
        /// The catalog lookup below, and every later defect of the same object, therefore sees 33,
        /// while 17 passes through unchanged.
        /// </summary>
        public override void Rate(ObjectRecord or, DefectRecord dr)
        {
            if (or.ConstructionType != 17)
                or.ConstructionType = 33;

            ProceedScoring(or, dr);
        }

        #region Rating methods

        /// <summary>
        /// Computes one defect's grades and scores. If no catalog rating matches, or the match has
        /// neither grade nor score text, only IsCalculated is set: no event is raised and
        /// HasScoring stays untouched.
        /// </summary>
        void ProceedScoring(ObjectRecord or, DefectRecord dr)
        {
            // SysMaxScore starts at zero so the Math.Max steps below keep the largest of this
            // defect's own values. Clearing the grade table keeps a previous defect's parsed grade
            // expressions out of this one.
            dr.SysMaxScore = decimal.Zero;
            m_defGrade.Clear();
            decimal interimScore;
            // The catalog lookup is keyed by the possibly rewritten construction type and by the
            // object diameter.
            CatalogRating ecR = Select(m_ratDefects, dr, or.ConstructionType, or.ObjectDiameter, null);
            if (ecR != null)
            {
                if (!string.IsNullOrEmpty(ecR.Grade) || !string.IsNullOrEmpty(ecR.Score))
                {
                    bool existingRecord = false;
                    // The first record with a given continuous-defect number is stored and scored
                    // like a single defect. The next record with the same number closes the pair.
                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        DefectRecord rec;
                        if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out rec))
                        {
                            cdNo.Add(dr.ContinuousDefectNo, dr);
                        }
                        else
                        {
                            // datensatz ist ein fortsetzungssatz
                            decimal defLength = dr.Distance - rec.Distance;
                            // The closing record inherits every score, grade, interim, count and
                            // condition-point column of the opening record instead of being
                            // evaluated itself.
                            dr.ScoreH = rec.ScoreH;
                            dr.ScoreS = rec.ScoreS;
                            dr.ScoreO = rec.ScoreO;
                            dr.GradeH = rec.GradeH;
                            dr.GradeS = rec.GradeS;
                            dr.GradeO = rec.GradeO;
                            dr.InterimGradeH = rec.InterimGradeH;
                            dr.InterimGradeS = rec.InterimGradeS;
                            dr.InterimGradeO = rec.InterimGradeO;
                            dr.InterimScoreH = rec.InterimScoreH;
                            dr.InterimScoreS = rec.InterimScoreS;
                            dr.InterimScoreO = rec.InterimScoreO;
                            dr.InterimGradeCountH = rec.InterimGradeCountH;
                            dr.InterimGradeCountS = rec.InterimGradeCountS;
                            dr.InterimGradeCountO = rec.InterimGradeCountO;
                            dr.InterimScoreCountH = rec.InterimScoreCountH;
                            dr.InterimScoreCountS = rec.InterimScoreCountS;
                            dr.InterimScoreCountO = rec.InterimScoreCountO;
                            dr.DrainSystemPointsH = rec.DrainSystemPointsH;
                            dr.DrainSystemPointsS = rec.DrainSystemPointsS;
                            dr.DrainSystemPointsO = rec.DrainSystemPointsO;
                            dr.WaterTypePointsH = rec.WaterTypePointsH;
                            dr.WaterTypePointsS = rec.WaterTypePointsS;
                            dr.WaterTypePointsO = rec.WaterTypePointsO;
                            dr.ProtectionAreaPointsH = rec.ProtectionAreaPointsH;
                            dr.ProtectionAreaPointsS = rec.ProtectionAreaPointsS;
                            dr.ProtectionAreaPointsO = rec.ProtectionAreaPointsO;
                            dr.GroundWaterPointsH = rec.GroundWaterPointsH;
                            dr.GroundWaterPointsS = rec.GroundWaterPointsS;
                            dr.GroundWaterPointsO = rec.GroundWaterPointsO;
                            dr.SoilTypePointsH = rec.SoilTypePointsH;
                            dr.SoilTypePointsS = rec.SoilTypePointsS;
                            dr.SoilTypePointsO = rec.SoilTypePointsO;
                            dr.ClockPosPointsH = rec.ClockPosPointsH;
                            dr.ClockPosPointsS = rec.ClockPosPointsS;
                            dr.ClockPosPointsO = rec.ClockPosPointsO;
                            dr.AtJointPointsH = rec.AtJointPointsH;
                            dr.AtJointPointsS = rec.AtJointPointsS;
                            dr.AtJointPointsO = rec.AtJointPointsO;

                            // All three lengths are the distance between the two records. Example:
                            // opening at 10.0 and closing at 14.5 with ScoreS 3, and lower H and O
                            // scores, gives a length of 4.5 and a SysMaxScore of 13.5, which is
                            // added to the object total.
                            dr.DefectLengthO = dr.DefectLengthS = dr.DefectLengthH = defLength;
                            dr.SysMaxScore = CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, dr.ScoreH * defLength), 4, 0m);
                            dr.SysMaxScore = CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, dr.ScoreS * defLength), 4, 0m);
                            dr.SysMaxScore = CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, dr.ScoreO * defLength), 4, 0m);

                            or.SysMaxScore += dr.SysMaxScore;

                            // Zeroing the opening record's scores, grades and SysMaxScore makes
                            // the pair count once, through the closing record. Removing the key
                            // lets a later record with the same number open a new pair.
                            rec.ScoreO = rec.ScoreS = rec.ScoreH = 0m;
                            rec.GradeO = rec.GradeS = rec.GradeH = 0m;
                            rec.SysMaxScore = decimal.Zero;
                            cdNo.Remove(dr.ContinuousDefectNo);
                            existingRecord = true;
                        }
                    }

                    if (!existingRecord)
                    {
                        ScoringExtensions.Parse(m_defGrade, ecR.Grade, true);
                        ScoringExtensions.Parse(m_defScore, ecR.Score, true);
                        // i = 0, 1, 2 maps to ScoreClassType 1, 2, 3 and to the matching entries
                        // of the column-name arrays. A class whose grade expression does not
                        // evaluate as valid leaves its columns untouched.
                        for (int i = 0; i < 3; i++)
                        {
                            ScoreAndGrade sag = Evaluate((ScoreClassType)(i + 1), m_defGrade, dr, decimal.Zero);
                            if (sag.m_isValid)
                            {
                                dr[GRADE_COLS[i]] = CoreLib.ToDecimal(sag.m_grade, 4, 0m);
                                ScoreAndGrade sas = Evaluate((ScoreClassType)(i + 1), m_defScore, dr, decimal.Zero);
                                // fallback calculation from grade to score
                                if (string.IsNullOrEmpty(sas.m_score + ""))
                                    sas = TranslateByList(CoreLib.ToDecimal(dr[GRADE_COLS[i]], 4, 0m), INTERIM_SCORE[i]);
                                interimScore = CoreLib.ToDecimal(sas.m_score, 4, 0m);
                                dr[INTERIM_GRADE_COLS[i]] = CoreLib.ToDecimal(sag.m_grade, 4, 0m);
                                dr[INTERIM_SCORE_COLS[i]] = interimScore;

                                // HydraulicPeak takes the highest grade from any of the three
                                // classes, over all defects rated since ProceedScoring(or) zeroed
                                // it.
                                or.HydraulicPeak = Math.Max(or.HydraulicPeak, CoreLib.ToDecimal(sag.m_grade, 4, 0m));

                                dr[SCORE_COLS[i]] = interimScore;
                                dr.SysMaxScore = CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, interimScore), 4, 0m);
                                dr[GRADE_COLS[i]] = CoreLib.ToDecimal(sag.m_grade, 4, 0m);
                            }
                        }
                        // A record carrying a continuous-defect marker adds nothing here. For a
                        // closed pair, only the closing record's length-weighted value reaches the
                        // object total.
                        if (string.IsNullOrEmpty(dr.ContinuousDefect))
                        {
                            or.SysMaxScore += dr.SysMaxScore;
                        }
                    }
                    RaiseEvent_DefectCalculated(dr);
                    dr.HasScoring = true;
                }
            }
            // Set for every defect passed in, whether or not a rating matched.
            dr.IsCalculated = true;
        }

        /// <summary>
        /// Object figures are zeroed before the defect loop because the loop only raises or adds to
        /// them.
        /// </summary>
        void ProceedScoring(ObjectRecord or)
        {
            ResetCalculationMembers();
            or.HydraulicPeak = decimal.Zero;
            or.SysMaxScore = decimal.Zero;
            or.SysMaxGrade = decimal.Zero;
            or.SysDefCount = or.HydraulicCount = or.StructuralCount = or.OperatingCount = 0m;

            // Each condition resolves to an item from the active profile's value lists, or to
            // null, and is stored in the shared m_Conditions field before any defect is rated. The
            // three radial-extent entries come from one list under the keys "0309", "0903" and
            // "1212".
            m_Conditions.m_DrainSystemValue = GetConditions("LC_ID_DRAIN_TYPE", or.BasicConditionDrainSystem);
            m_Conditions.m_WaterTypeValue = GetConditions("LC_ID_WW_TYPE", or.BasicConditionWaterType);
            m_Conditions.m_ProtAreaValue = GetConditions("LC_ID_PROT_AREA", or.BasicConditionProtectionArea);
            m_Conditions.m_SoilTypeValue = GetConditions("LC_ID_SOIL_TYPE", or.BasicConditionSoilType);
            m_Conditions.m_GroundWaterValue = GetConditions("LC_ID_GROUND_WATER", or.BasicConditionGroundWater);
            m_Conditions.m_RadialExtent03To09 = GetConditions("LC_ID_RATING_CLK", "0309");
            m_Conditions.m_RadialExtent09To03 = GetConditions("LC_ID_RATING_CLK", "0903");
            m_Conditions.m_RadialExtent12To12 = GetConditions("LC_ID_RATING_CLK", "1212");
            m_Conditions.m_AtJointValue = GetConditions("LC_ID_RATING_AJ", "AJ");

            // Defects are rated in list order, which decides which record of a continuous pair
            // opens it and which closes it.
            foreach (DefectRecord dr in or.Defects)
                Rate(or, dr);
            return;
        }
        #endregion

        /// <summary>
        /// Returns the item whose Key equals listItem in the first list named listId. It yields
        /// null when there is no profile, no such list or no such item, and also when the lookup
        /// throws, since the exception is swallowed.
        /// </summary>
        CatalogValueListItem GetConditions(string listId, string listItem)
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
                catch (Exception)
                {
                }
            }
            return null;
        }
    }
}
