/*
 * Scores objects under DIN 31051 with ATV 143 classes, where evaluated grades are inverted so that
 * a lower grade is worse. ModifyObjectRecord copies the asset usage, a filtered protection area,
 * and the inspection coefficients and state points into the object record. Each rated defect's
 * grade becomes 5 minus the evaluated grade, and its score is derived linearly from that grade.
 * The object keeps the highest score and the lowest grade, starting from 5. Continuous defects
 * paired via cdNo are counted once and add their start-to-end distance to SysDefLength.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    /// <summary>
    /// Provides entity scoring calculation according to DIN 31051 with ATV 143 classes
    /// </summary>
    public class ScoringDIN31051_ATV143 : ScoringBase
    {
        /// <summary>
        /// Returns the same old name as the DIN 31051 scorer.
        /// </summary>
        public override string OldName
        {
            get { return "RateDIN31051Type"; }
        }

        internal override ScoringStandardMethod ScoringMethod
        {
            get { return ScoringStandardMethod.DIN31051_ATV143; }
        }

        internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
        {
            objectRecord["Drainage"] = scoringData.Asset.Usage;
            var pa = scoringData.Asset.ProtectionArea ?? string.Empty;
            // Any protection area outside the five listed values, including null, becomes "0".
            objectRecord["ProtectionArea"] = pa.In("IIIa", "IIIb", "Z", "E", "I") ? pa : "0";
            // Missing coefficients and state points become 0.
            objectRecord["StatHydraulicCoeff"] = scoringData.Inspection.StatHydraulicCoeff.GetValueOrDefault();
            objectRecord["StatWaterCoeff"] = scoringData.Inspection.StatWaterCoeff.GetValueOrDefault();
            objectRecord.StatePoints = scoringData.Inspection.StatStatePoints.GetValueOrDefault();

        }

        /// <summary>
        /// Rate a section object
        /// </summary>
        public override void Rate(ObjectRecord or)
        {
            ProceedScoring(or);
            FinalizeObjectScoring(or);
            RaiseEvent_ObjectCalculated(or);
        }

        public override void Rate(ObjectRecord or, DefectRecord dr)
        {
            ProceedScoring(or, dr);
        }

        /// <summary>
        /// scoring implementation for DIN 31051
        /// </summary>
        private void ProceedScoring(ObjectRecord or, DefectRecord dr)
        {
            var rd = Select(m_ratDefects, dr, or.ConstructionType, 0m, null);

            if (rd != null)
            {
                if (!string.IsNullOrEmpty(rd.Grade) || !string.IsNullOrEmpty(rd.Score))
                {
                    m_defGrade.Parse(rd.Grade);

                    var sg = Evaluate(ScoreClassType.Default, m_defGrade, dr);
                    // For example, evaluated grade 1 gives grade 4 and score 1, evaluated grade 4
                    // gives grade 1 and score 301, and evaluated grade 5 gives grade 0 and score
                    // 401.
                    dr.Grade = 5m - sg.m_grade.ToDecimal(4);
                    dr.Score = -100m * dr.Grade + 401m;

                    or.SysMaxScore = Math.Max(or.SysMaxScore, dr.Score);
                    // Math.Min is used because lower grades are worse here; this relies on the
                    // starting value of 5 set in ProceedScoring(or).
                    or.SysMaxGrade = Math.Min(or.SysMaxGrade, dr.Grade);

                    if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                    {
                        if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out DefectRecord bef))
                        {
                            cdNo.Add(dr.ContinuousDefectNo, dr);
                            // A grade above 0 means the evaluated grade was below 5.
                            if (dr.Grade > 0m) or.SysDefCount++;
                        }
                        else
                        {
                            // Zeroes the start record so that the pair's values remain on the end
                            // record only.
                            bef.Score = 0m;
                            bef.Grade = 0m;
                            decimal leng = dr.Distance - bef.Distance;
                            if (dr.Grade > 0m)
                                or.SysDefLength += leng;

                            cdNo.Remove(dr.ContinuousDefectNo);
                        }
                    }
                    else
                    {
                        if (dr.Grade > 0m)
                            or.SysDefCount++;
                    }

                    RaiseEvent_DefectCalculated(dr);
                    dr.HasScoring = true;
                }
            }

            dr.IsCalculated = true;
        }

        /// <summary>
        /// scoring implementation for DIN 31051
        /// </summary>
        private void ProceedScoring(ObjectRecord or)
        {

            ResetCalculationMembers();
            or.SysMaxScore = 0;
            or.SysMaxGrade = 0;
            or.SysDefCount = 0;
            or.SysDefLength = 0;
            or.SysDefPeak = 0;
            // Overrides the 0 above; an object with no rated defects therefore keeps grade 5.
            or.SysMaxGrade = 5;

            foreach (DefectRecord dr in or.Defects)
            {
                Rate(or, dr);
            }
        }
    }
}
