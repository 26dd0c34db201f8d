/*
 * Scores an asset and its defects by the WSA standard, producing per-defect scores, distance
 * segments for peaks, and object totals, means and grades. Rate(ObjectRecord) runs ProceedScoring,
 * which resets the record, scores single defects and continuous chains, and feeds both into the
 * _segments collection. FinalizeObjectScoring then turns the segments and totals into peaks, means
 * and grades before the object event is raised. Each object run rebuilds _segments and
 * _continuousDefects. A WSA 2025 manhole uses a 0.1 peak length with a rigidly stepped segment
 * collection, and every other object uses 1.0.
 */
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;
using System.Linq;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringWSA : ScoringBase
    {
        /// <summary>
        /// True only for a node or manhole while the catalog is base standard "WSA" with custom
        /// standard "2025". Both the peak length and the segment layout depend on this check.
        /// </summary>
        private bool IsWSA2025Manhole(ObjectRecord objectRecord)
        {
            return objectRecord.ObjectType == ScoringEnumerations.OBJType.NodeOrManhole &&
                   m_catalog.BaseStandard == "WSA" &&
                   m_catalog.CustomStandard == "2025";
        }

        internal enum PeakScoreSpecificLengthType
        {
            Default,
            WSA2025Manhole
        }

        /// <summary>
        /// Multiplier for a continuous defect's score when it is written to segments as ScoreCountS
        /// and ScoreCountO.
        /// </summary>
        private static readonly Dictionary<PeakScoreSpecificLengthType, decimal> _peakScoreSpecificLength = new Dictionary<PeakScoreSpecificLengthType, decimal>
        {
            { PeakScoreSpecificLengthType.Default, 1.0M },
            { PeakScoreSpecificLengthType.WSA2025Manhole, 0.1M }
        };

        private decimal GetPeakScoreSpecificLength(ObjectRecord objectRecord)
        {
            if (!IsWSA2025Manhole(objectRecord))
            {
                return _peakScoreSpecificLength[PeakScoreSpecificLengthType.Default];
            }

            return _peakScoreSpecificLength[PeakScoreSpecificLengthType.WSA2025Manhole];
        }

        /// <summary>
        /// Only the default collection uses pipeLength. The 2025 manhole collection is built from
        /// fixed 0.05 steps and the 0.1 peak length instead.
        /// </summary>
        private ScoringSegmentCollection GetSegmentCollection(ObjectRecord objectRecord, decimal pipeLength)
        {
            if (!IsWSA2025Manhole(objectRecord))
            {
                return ScoringSegmentCollection.Create(objectRecord.Defects, GetPeakScoreSpecificLength(objectRecord), pipeLength);
            }

            return ScoringSegmentCollection.CreateWithRigidSteps(objectRecord.Defects, 0.05M, GetPeakScoreSpecificLength(objectRecord));
        }

        public override string OldName
        {
            get { return "RateENGLISH_WSAType"; }
        }

        internal override ScoringStandardMethod ScoringMethod
        {
            get
            {
                return ScoringStandardMethod.WSA;
            }
        }

        /// <summary>
        /// Peaks are the largest segment totals rounded to whole numbers. With no segments they
        /// stay at the 0 set in ProceedScoring.
        /// </summary>
        internal override void FinalizeObjectScoring(ObjectRecord or)
        {
            if (_segments.Count > 0)
            {
                or.StructuralPeak = decimal.Round(_segments.Max(t => t.TotalScoreS), 0);
                or.OperatingPeak = decimal.Round(_segments.Max(t => t.TotalScoreO), 0);
            }

            // Means use the totals before they are rounded below: a total of 37.6 over length 20
            // gives a mean of 1.88, and only then does the total become 38. decimal.Round rounds
            // midpoints to even, so 2.5 becomes 2. When the length is zero, the means stay 0.
            decimal length = or.InspectedLength > 0M ? or.InspectedLength : or.SectionLength;
            if (length != 0M)
            {
                or.StructuralMean = or.StructuralTotal / length;
                or.OperatingMean = or.OperatingTotal / length;
            }

            or.StructuralTotal = decimal.Round(or.StructuralTotal, 0);
            or.OperatingTotal = decimal.Round(or.OperatingTotal, 0);

            // Each final grade is the larger of the peak grade and the mean grade, while the
            // Overal field keeps the mean grade.
            or.StructuralGrade = TranslateByList(or.StructuralPeak, "LC_ID_STRUCT_GRADE", false).Grade;
            or.StructuralOveral = TranslateByList(or.StructuralMean, "LC_ID_STRUCT_GRADE_MEAN", false).Grade;
            or.StructuralGrade = Max(or.StructuralGrade, or.StructuralOveral);

            or.OperatingGrade = TranslateByList(or.OperatingPeak, "LC_ID_SERVICE_GRADE", false).Grade;
            or.OperatingOveral = TranslateByList(or.OperatingMean, "LC_ID_SERVICE_GRADE_MEAN", false).Grade;
            or.OperatingGrade = Max(or.OperatingGrade, or.OperatingOveral);
        }

        /// <summary>
        /// Sets a non-manhole's ConstructionDate attribute to an age class from the calendar-year
        /// difference: 50 or more gives "3", 10 to 49 gives "2" and 2 to 9 gives "1". Ages below 2,
        /// including negative ones, and a missing date give "2".
        /// </summary>
        internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
        {
            if (scoringData.Asset.Type != ScoringEnumerations.OBJType.NodeOrManhole)
            {
                string constructionDateValue = "2";
                if (scoringData.Asset.ConstructionDate != null)
                {
                    int age = DateTime.Today.Year - scoringData.Asset.ConstructionDate.Value.Year;
                    if (age >= 50)
                    {
                        constructionDateValue = "3";
                    }
                    else if (age >= 10)
                    {
                        constructionDateValue = "2";
                    }
                    else if (age >= 2)
                    {
                        constructionDateValue = "1";
                    }
                }

                objectRecord["ConstructionDate"] = constructionDateValue;
            }
        }

        /// <summary>
        /// The order matters because finalizing reads the segments and totals that ProceedScoring
        /// builds.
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
        /// The result is written to ratingRecord, which defaults to dr. Chains pass the later
        /// defect here, so the lookup uses dr's code while the score lands on the later record.
        /// IsCalculated is set before any early return, so an unmatched defect still counts as
        /// calculated with class Undefined.
        /// </summary>
        private void ProceedScoring(ObjectRecord or, DefectRecord dr, RatingRecord ratingRecord = null)
        {
            ratingRecord = ratingRecord ?? dr;
            ratingRecord.IsCalculated = true;
            ratingRecord.ScoreClass = ScoreClassType.Undefined;
            decimal quantification;
            quantification = 0;
            // For construction type 13 with code DH, DM or DV, the object's year-built coefficient
            // becomes the required quantification. A catalog row with a different quantification
            // is then rejected and nothing is scored.
            if (dr.CurrentConstructionType == 13)
            {
                if (dr.Code == "DH" || dr.Code == "DM" || dr.Code == "DV")
                {
                    quantification = or.BasicConditionYearBuiltCoefficient;
                }
            }

            // The lookup tries the defect's own construction type first and falls back to type 0.
            var result = Select(m_ratDefects, dr, dr.CurrentConstructionType, 0.0M, or.ObjectUsage);
            if (result == null && dr.CurrentConstructionType != 0)
            {
                result = Select(m_ratDefects, dr, 0, 0.0M, or.ObjectUsage);
            }

            if (result == null)
            {
                return;
            }

            if (quantification != 0 && quantification != Scoring.ConvertToInt(result.Quantification, 0))
            {
                return;
            }

            if (string.IsNullOrEmpty(result.Grade) && string.IsNullOrEmpty(result.Score))
            {
                return;
            }

            // Structural and operating results are written separately, each only when
            // GetDefectScoreAndGrade reports one.
            m_defScore.Parse(result.Score, true);
            foreach (ScoreClassType sct in new[] { ScoreClassType.Structural, ScoreClassType.Operating })
            {
                object grade, score;
                if (GetDefectScoreAndGrade(sct, m_defScore, dr, 0.0M, out grade, out score))
                {
                    ratingRecord.SetScoringResult(sct, grade, score);
                }
            }

            RaiseEvent_DefectCalculated(dr);
        }

        /// <summary>
        /// Scores each consecutive pair in a chain by rating the earlier defect's code into the
        /// later record and copying the class and flags back. The first member keeps no score of
        /// its own, and a one-member chain gets nothing.
        /// </summary>
        private void Rate(ObjectRecord or, ContinuousDefect contDefect)
        {
            decimal length = GetPeakScoreSpecificLength(or);
            var defects = contDefect.GetAllDefects().ToList();
            for (int i = 1; i < defects.Count; i++)
            {
                var defectBefore = defects[i - 1];
                var currentDefect = defects[i];

                ProceedScoring(or, defectBefore, currentDefect);

                defectBefore.ScoreClass = currentDefect.ScoreClass;
                defectBefore.IsCalculated = currentDefect.IsCalculated;
                defectBefore.HasScoring = currentDefect.HasScoring;

                // ScoreCount must be taken before the scores are scaled by the step. For example,
                // score 5 with defects at 10 and 14 and length 1.0 gives ScoreCountS 5 and ScoreS
                // 20.
                decimal step = currentDefect.Distance - defectBefore.Distance;

                currentDefect.ScoreCountS = currentDefect.ScoreS * length;
                currentDefect.ScoreCountO = currentDefect.ScoreO * length;
                currentDefect.ScoreS = currentDefect.ScoreS * step;
                currentDefect.ScoreO = currentDefect.ScoreO * step;
            }
        }

        /// <summary>
        /// The later defect's per-length count goes into every segment between the two distances,
        /// with the pipe length passed as jointLength. Its step-scaled score is added to the totals
        /// only when it is above 0.
        /// </summary>
        private void CalculateSegmentsAndTotals(ObjectRecord or, ContinuousDefectCollection contDefects, decimal jointLength)
        {
            foreach (var contDefect in contDefects)
            {
                var defects = contDefect.GetAllDefects().ToList();

                for (int i = 0; i < defects.Count - 1; i++)
                {
                    var defectBefore = defects[i];
                    var currentDefect = defects[i + 1];

                    foreach (var segment in _segments.GetRange(defectBefore.Distance, currentDefect.Distance, defectBefore.AtJoint, jointLength))
                    {
                        segment.AddDefect(segment.StartDistance, currentDefect.Key, currentDefect.Code, currentDefect.ScoreCountS, currentDefect.ScoreCountO);
                    }

                    if (currentDefect.ScoreS > 0M)
                    {
                        or.StructuralCount += 1;
                        or.StructuralTotal += currentDefect.ScoreS;
                    }

                    if (currentDefect.ScoreO > 0M)
                    {
                        or.OperatingCount += 1;
                        or.OperatingTotal += currentDefect.ScoreO;
                    }
                }
            }
        }

        private void CalculateSegmentsAndTotals(ObjectRecord or, IEnumerable<DefectRecord> singleDefects)
        {
            foreach (var defect in singleDefects)
            {
                _segments.Add(defect.Distance, defect.Key, defect.Code, defect.ScoreCountS, defect.ScoreCountO);

                if (defect.ScoreS > 0M)
                {
                    or.StructuralCount += 1;
                    or.StructuralTotal += defect.ScoreS;
                }

                if (defect.ScoreO > 0M)
                {
                    or.OperatingCount += 1;
                    or.OperatingTotal += defect.ScoreO;
                }
            }
        }

        private void ProceedScoring(ObjectRecord or)
        {
            ResetCalculationMembers();
            NormalizeDefectMaterial(or);
            or.StructuralCount = 0m;
            or.StructuralGrade = 0m;
            or.StructuralMean = 0m;
            or.StructuralPeak = 0m;
            or.StructuralTotal = 0m;
            or.StructuralOveral = 0m;
            or.StructuralOveralIndex = 0m;
            or.StructuralQuick = "";
            or.OperatingCount = 0m;
            or.OperatingGrade = 0m;
            or.OperatingMean = 0m;
            or.OperatingPeak = 0m;
            or.OperatingTotal = 0m;
            or.OperatingQuick = "";
            or.OperatingOveral = 0m;
            or.OperatingOveralIndex = 0m;

            // Sets slots 1 and 2 of the shared INTERIM_SCORE table to the structural and service
            // grade list names.
            INTERIM_SCORE[1] = "LC_ID_STRUCT_GRADE";
            INTERIM_SCORE[2] = "LC_ID_SERVICE_GRADE";

            // A zero pipe length, or one whose whole part reaches the section's whole part,
            // becomes 1.0. So 2.5 in a 40.0 section stays 2.5, but 40.7 in a 40.2 section becomes
            // 1.0.
            decimal pipeLength = or.PipeLength == 0.0M || (int)or.PipeLength >= (int)or.SectionLength ? 1.0M : or.PipeLength;
            _segments = GetSegmentCollection(or, pipeLength);

            // IsCD != true also keeps defects whose flag is null as single defects. After rating,
            // only those with HasScoring feed the segments and totals.
            List<DefectRecord> singleDefects = or.Defects.Where(t => t.IsCD != true).ToList();
            foreach (DefectRecord dr in singleDefects)
            {
                Rate(or, dr);
            }

            CalculateSegmentsAndTotals(or, singleDefects.Where(t => t.HasScoring));

            // Chains are grouped by ContinuousDefectNo. The segments are created before both
            // CalculateSegmentsAndTotals calls, and single defects are added first.
            _continuousDefects = ContinuousDefectCollection.Create(or.Defects.Where(t => t.IsCD == true).GroupBy(t => t.ContinuousDefectNo));

            foreach (ContinuousDefect contDefect in _continuousDefects)
            {
                Rate(or, contDefect);
            }

            CalculateSegmentsAndTotals(or, _continuousDefects, pipeLength);
        }
    }
}
