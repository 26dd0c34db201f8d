/*
 * Scores sewer inspection objects from their defect records against a rating catalog, treating the
 * object as a node (manhole) or a pipe by the catalog object type. Rate(or) resets the object's
 * hydraulic, structural and operating peaks, totals and counts, and loads condition items from the
 * profile. It then rates each defect through Rate(or, dr), which looks up a catalog rating,
 * evaluates a grade and score per class, and adds them into the object. Continuous defects are
 * paired through the shared cdNo dictionary, so a block's start and end records must be rated in
 * order within one pass. After the loop the class means are derived, and FinalizeObjectScoring
 * builds a total from the three class scores, or a density-based score when the custom standard
 * contains "VSA-20".
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Scoring.Standards;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    /// <summary>
    /// Keeps per-object working state (m_defGrade, m_defScore, cdNo, m_Conditions) in inherited
    /// members between calls, so calls for different objects must not interleave.
    /// </summary>
    public class ScoringEN13508_DWA : ScoringBase
    {
        public override string OldName
        {
            get
            {
                return "RateEN13508Type";
            }
        }

        internal override ScoringStandardMethod ScoringMethod => ScoringStandardMethod.EN13508;

        /// <summary>
        /// Applies the shared EN13508 misc and DWA adjustments first. Under a VSA-20 custom
        /// standard, the soil type condition is then overwritten from the asset's RetainIncidence.
        /// That value later feeds both the LC_ID_SOIL_TYPE lookup and the soil weight in
        /// FinalizeObjectScoring_VSAKEK.
        /// </summary>
        internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
        {
            ScoringEN13508.ModifyObjectRecord_MiscAndDWA(objectRecord, scoringData);
            if (m_catalog.CustomStandard.Contains("VSA-20"))
            {
                objectRecord.BasicConditionSoilType = scoringData.Asset.RetainIncidence;
            }
        }

        /// <summary>
        /// ProceedScoring must run before FinalizeObjectScoring, because the VSA-20 finalizer reads
        /// the defect grades that the loop writes; the object event is raised only after both.
        /// </summary>
        public override void Rate(ObjectRecord or)
        {
            bool isManhole = m_catalog.ObjectType == Catalog.ObjectType.Node;
            ProceedScoring(or, isManhole);
            FinalizeObjectScoring(or);
            RaiseEvent_ObjectCalculated(or);
        }

        /// <summary>
        /// Rates a single defect into the object's running values. For pipes, any construction type
        /// other than 17 is replaced by 33 on the object itself before the catalog lookup, so the
        /// change stays on the record and applies to every later Select for this object.
        /// </summary>
        public override void Rate(ObjectRecord or, DefectRecord dr)
        {
            bool isManhole = m_catalog.ObjectType == Catalog.ObjectType.Node;
            if (!isManhole && or.ConstructionType != 17)
                or.ConstructionType = 33;
            ProceedScoring(or, dr, isManhole);
        }

        //Perform Scoring based on Defects
        public void ProceedScoring(ObjectRecord or, DefectRecord dr, bool isManhole)
        {
            dr.IsCalculated = true;
            decimal defectScore;
            // Per-defect weight for non-continuous totals: a grade 2 defect adds (5 - 2) * 2.5 =
            // 7.5 on a pipe but (5 - 2) * 0.5 = 1.5 on a node.
            decimal dividerMultiplier = isManhole ? 0.5m : 2.5m; //devider für node, multiplyer for pipe
            // Reset before any early return, so a defect with no catalog rating still ends with
            // IsCalculated true and SysMaxScore 0.
            dr.SysMaxScore = 0; //0.Reset
            m_defGrade.Clear();

            CatalogRating ratingForCode = Select(m_ratDefects, dr, or.ConstructionType, or.ObjectDiameter, null);

            // A null rating, or one with neither a grade nor a score, ends the method here: no
            // event is raised and HasScoring keeps its previous value.
            if (string.IsNullOrEmpty(ratingForCode?.Grade) && string.IsNullOrEmpty(ratingForCode?.Score))
                return;

            if (!string.IsNullOrEmpty(ratingForCode.Grade) || !string.IsNullOrEmpty(ratingForCode.Score))
            {
                //1 Handle Continuous Defects (Block Management)
                bool isContinuousDefect = false;
                bool toExcludeFromTotals = false; //for following continuous defects
                // A continuous defect comes as a start record and an end record sharing
                // ContinuousDefectNo; cdNo holds the start record until its partner arrives.
                if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                {
                    isContinuousDefect = true;
                    DefectRecord continuousdr;   // 1 Get Continous Block 1.defect and 2.defect
                    if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out continuousdr))
                    {
                        // Start record of a block: it is stored, then graded normally below,
                        // updating peaks and counts, but its contribution to the totals waits for
                        // the partner. A start record whose partner never arrives adds nothing to
                        // the totals.
                        cdNo.Add(dr.ContinuousDefectNo, dr);
                    }
                    else //edit the second defect
                    {
                        // 3 Recalculate linear meter or m² via distance between first and second block partner
                        decimal defectLength = dr.Distance - (decimal)continuousdr.Distance;
                        // End record of a block: it takes every score, grade, interim value and
                        // condition point value of the start record. All three defect lengths
                        // become the distance between the two records; for example, a start at 2.0
                        // m and an end at 7.0 m give 5.0.
                        dr.ScoreH = continuousdr.ScoreH;
                        dr.ScoreS = continuousdr.ScoreS;
                        dr.ScoreO = continuousdr.ScoreO;
                        dr.GradeH = continuousdr.GradeH;
                        dr.GradeS = continuousdr.GradeS;
                        dr.GradeO = continuousdr.GradeO;
                        dr.InterimGradeH = continuousdr.InterimGradeH;
                        dr.InterimGradeS = continuousdr.InterimGradeS;
                        dr.InterimGradeO = continuousdr.InterimGradeO;
                        dr.InterimScoreH = continuousdr.InterimScoreH;
                        dr.InterimScoreS = continuousdr.InterimScoreS;
                        dr.InterimScoreO = continuousdr.InterimScoreO;
                        dr.InterimGradeCountH = continuousdr.InterimGradeCountH;
                        dr.InterimGradeCountS = continuousdr.InterimGradeCountS;
                        dr.InterimGradeCountO = continuousdr.InterimGradeCountO;
                        dr.InterimScoreCountH = continuousdr.InterimScoreCountH;
                        dr.InterimScoreCountS = continuousdr.InterimScoreCountS;
                        dr.InterimScoreCountO = continuousdr.InterimScoreCountO;
                        dr.DrainSystemPointsH = continuousdr.DrainSystemPointsH;
                        dr.DrainSystemPointsS = continuousdr.DrainSystemPointsS;
                        dr.DrainSystemPointsO = continuousdr.DrainSystemPointsO;
                        dr.WaterTypePointsH = continuousdr.WaterTypePointsH;
                        dr.WaterTypePointsS = continuousdr.WaterTypePointsS;
                        dr.WaterTypePointsO = continuousdr.WaterTypePointsO;
                        dr.ProtectionAreaPointsH = continuousdr.ProtectionAreaPointsH;
                        dr.ProtectionAreaPointsS = continuousdr.ProtectionAreaPointsS;
                        dr.ProtectionAreaPointsO = continuousdr.ProtectionAreaPointsO;
                        dr.GroundWaterPointsH = continuousdr.GroundWaterPointsH;
                        dr.GroundWaterPointsS = continuousdr.GroundWaterPointsS;
                        dr.GroundWaterPointsO = continuousdr.GroundWaterPointsO;
                        dr.SoilTypePointsH = continuousdr.SoilTypePointsH;
                        dr.SoilTypePointsS = continuousdr.SoilTypePointsS;
                        dr.SoilTypePointsO = continuousdr.SoilTypePointsO;
                        dr.ClockPosPointsH = continuousdr.ClockPosPointsH;
                        dr.ClockPosPointsS = continuousdr.ClockPosPointsS;
                        dr.ClockPosPointsO = continuousdr.ClockPosPointsO;
                        dr.AtJointPointsH = continuousdr.AtJointPointsH;
                        dr.AtJointPointsS = continuousdr.AtJointPointsS;
                        dr.AtJointPointsO = continuousdr.AtJointPointsO;
                        dr.DefectLengthH = dr.DefectLengthS = dr.DefectLengthO = defectLength;
                        // 2 add to obj hydraulic structural Operation
                        for (int i = 0; i < 3; i++)
                        {
                            // Totals are weighted by the block length instead of the fixed
                            // multiplier: a start structural grade of 2 with a length of 5 adds (5
                            // - 2) * 5 = 15 to StructuralTotal. A class is skipped when both its
                            // score and its grade are zero on the start record.
                            switch (i)
                            {
                                case 0:
                                    if (continuousdr.ScoreH != 0 || continuousdr.GradeH != 0) or.HydraulicTotal += (5 - continuousdr.GradeH) * defectLength;
                                    break;
                                case 1:
                                    if (continuousdr.ScoreS != 0 || continuousdr.GradeS != 0) or.StructuralTotal += (5 - continuousdr.GradeS) * defectLength;
                                    break;
                                case 2:
                                    if (continuousdr.ScoreO != 0 || continuousdr.GradeO != 0) or.OperatingTotal += (5 - continuousdr.GradeO) * defectLength;
                                    break;
                            }
                        }
                        //first defect not part of total score and other evals
                        continuousdr.ScoreH = continuousdr.ScoreS = continuousdr.ScoreO = 0;
                        // The start record is zeroed so that only the end record carries the
                        // block's values into later evaluations. The key is removed so the same
                        // number can open a new block.
                        continuousdr.GradeH = continuousdr.GradeS = continuousdr.GradeO = 0;
                        continuousdr.SysMaxScore = 0;
                        cdNo.Remove(dr.ContinuousDefectNo); // remove key Value Pair
                        // Skips parsing and evaluating the end record, which already holds copied
                        // values, and keeps it out of the object's SysMaxScore.
                        toExcludeFromTotals = true;
                    }
                }
                //Set Grades and Scores only to first defect if continuous defect
                if (!toExcludeFromTotals)
                {
                    // The catalog grade and score strings are parsed into the shared members that
                    // Evaluate reads for each class.
                    ScoringExtensions.Parse(m_defGrade, ratingForCode.Grade, true);
                    ScoringExtensions.Parse(m_defScore, ratingForCode.Score, true);
                    for (int i = 0; i < 3; i++) // per All Classifers H for Hydraulic, S for structural, O for Operation!
                    {
                        // Index i maps to ScoreClassType i + 1 for hydraulic, structural and
                        // operating in that order, matching GRADE_COLS, SCORE_COLS and the interim
                        // column arrays by index. When a class's grade evaluation is invalid, that
                        // class leaves the defect's columns and the object's peak and count
                        // unchanged.
                        ScoreAndGrade ers = Evaluate((ScoreClassType)(i + 1), m_defGrade, dr, 0);
                        if (ers.m_isValid == true)
                        {
                            dr[GRADE_COLS[i]] = ers.m_grade.ToDecimal(4, 0);
                            ScoreAndGrade erz = Evaluate((ScoreClassType)(i + 1), m_defScore, dr, 0);
                            // When the score evaluation yields no score, the score is derived from
                            // the grade through this class's INTERIM_SCORE list instead.
                            if (string.IsNullOrEmpty(erz.m_score + ""))
                            {
                                erz = TranslateByList(dr[GRADE_COLS[i]].ToDecimal(4, 0), this.INTERIM_SCORE[i], false);
                            }
                            defectScore = erz.m_score.ToDecimal(4, 0);
                            dr[INTERIM_GRADE_COLS[i]] = ers.m_grade.ToDecimal(4, 0); //SaveGDefectScreenAll
                            dr[INTERIM_SCORE_COLS[i]] = defectScore; //SaveZDefectScoreAll

                            decimal gradex = ers.m_grade.ToDecimal(4, 0);
                            switch (i) //Hydraulic, structural, operation Evaluation "case is of ClassType Hydraulic" ff.
                            { //PeakValue from gradeAll.
                                // Peaks start at 5 and keep the lowest grade seen, and a lower
                                // grade adds more to the totals. Counts rise for every valid
                                // class, whether the defect is continuous or not.
                                case 0:
                                    or.HydraulicPeak = Math.Min(or.HydraulicPeak, gradex); //HPeakValue <= SaveHPeakValue Value for min
                                    if (!isContinuousDefect) or.HydraulicTotal += (5 - gradex) * dividerMultiplier;
                                    or.HydraulicCount++;
                                    break;
                                case 1:
                                    or.StructuralPeak = Math.Min(or.StructuralPeak, gradex); //HPeakValue <= SaveHPeakValue Value for min
                                    if (!isContinuousDefect) or.StructuralTotal += (5 - gradex) * dividerMultiplier;
                                    or.StructuralCount++;
                                    break;
                                case 2:
                                    or.OperatingPeak = Math.Min(or.OperatingPeak, gradex); //HPeakValue <= SaveHPeakValue Value for min
                                    if (!isContinuousDefect) or.OperatingTotal += (5 - gradex) * dividerMultiplier;
                                    or.OperatingCount++;
                                    break;
                            }
                            dr[SCORE_COLS[i]] = defectScore; //Saving Score
                            dr[GRADE_COLS[i]] = ers.m_grade.ToDecimal(4, 0); //Saving Grade
                        }
                    }
                    // Only records without a ContinuousDefect value add their SysMaxScore to the
                    // object.
                    if (string.IsNullOrEmpty(dr.ContinuousDefect))
                    {
                        //global score calc
                        or.SysMaxScore += dr.SysMaxScore;
                    }
                }

                // Reached for every rated record, including a block's end record that skipped
                // evaluation.
                RaiseEvent_DefectCalculated(dr);
                dr.HasScoring = true;
            }
        }

        /// <summary>
        /// Resets the object's values, loads the condition items, rates each defect in list order
        /// and derives the three means. Defect order matters because continuous block partners are
        /// matched as they are met.
        /// </summary>
        public void ProceedScoring(ObjectRecord or, bool isManhole)
        {
            ResetCalculationMembers();
            // 5 is the best grade, so a peak still at 5 after the loop means no valid grade for
            // that class, and its mean becomes 0.
            or.HydraulicPeak = or.StructuralPeak = or.OperatingPeak = 5;
            or.HydraulicTotal = or.StructuralTotal = or.OperatingTotal = 0;
            or.HydraulicCount = or.StructuralCount = or.OperatingCount = or.SysDefCount = 0;

            // Each condition is resolved to a value list item from the profile; any failed lookup
            // yields null.
            m_Conditions.m_DrainSystemValue = GetConditions("LC_ID_DRAIN_TYPE", or.BasicConditionDrainSystem);
            m_Conditions.m_WaterTypeValue = GetConditions("LC_ID_WW_TYPE", or.BasicConditionWaterType);
            m_Conditions.m_ProtAreaValue = GetConditions("LC_ID_PROT_AREA", or.BasicConditionProtectionArea);
            m_Conditions.m_SoilTypeValue = GetConditions("LC_ID_SOIL_TYPE", or.BasicConditionSoilType);
            m_Conditions.m_GroundWaterValue = GetConditions("LC_ID_GROUND_WATER", or.BasicConditionGroundWater);

            // Radial extent and at-joint items use fixed keys rather than object values, so they
            // are the same for every object.
            m_Conditions.m_RadialExtent03To09 = GetConditions("LC_ID_RATING_CLK", "0309");
            m_Conditions.m_RadialExtent09To03 = GetConditions("LC_ID_RATING_CLK", "0903");
            m_Conditions.m_RadialExtent12To12 = GetConditions("LC_ID_RATING_CLK", "1212");
            m_Conditions.m_AtJointValue = GetConditions("LC_ID_RATING_AJ", "AJ");

            foreach (var dr in or.Defects)
            {
                Rate(or, dr);
            }
            decimal value;
            // Mean = ceiling(50 * round(total / ((5 - peak) * length), 2)). Example: a structural
            // total of 22.5, a peak of 2 and a length of 40 give 22.5 / 120 = 0.1875, rounded to
            // 0.19; times 50 is 9.5, and the ceiling is 10. A zero section length also gives 0.
            value = (5 - or.HydraulicPeak) * or.SectionLength;
            if (value != 0) or.HydraulicMean = Math.Ceiling(50 * Math.Round(or.HydraulicTotal / value, 2));
            else or.HydraulicMean = 0;

            value = (5 - or.StructuralPeak) * or.SectionLength;
            if (value != 0) or.StructuralMean = Math.Ceiling(50 * Math.Round(or.StructuralTotal / value, 2));

            else or.StructuralMean = 0;
            value = (5 - or.OperatingPeak) * or.SectionLength;
            if (value != 0) or.OperatingMean = Math.Ceiling(50 * Math.Round(or.OperatingTotal / value, 2));
            else or.OperatingMean = 0;
        }

        /// <summary>
        /// After grade has been calculated the object total score is built from the scores H, S and O sorted descending.
        /// The hundreds digits of the sorted scores are weighted by 1000, 100 and 10;
        /// the remaining digits of all three are added, divided by 30 and added to the result.
        /// </summary>
        /// <param name="or"></param>
        internal override void FinalizeObjectScoring(ObjectRecord or)
        {
            // Under VSA-20 the density method replaces the whole computation, including the base
            // finalization.
            if (m_catalog.CustomStandard.Contains("VSA-20"))
            {
                FinalizeObjectScoring_VSAKEK(or);
                return;
            }
            base.FinalizeObjectScoring(or);
            // Class scores are cut to integers and sorted descending, so the largest score's
            // hundreds digit gets weight 1000 whatever its class.
            int[] order = new int[] { (int)or.ScoreH, (int)or.ScoreS, (int)or.ScoreO }.OrderByDescending(r => r).ToArray();
            int part1 = Convert.ToInt32(order[0] / 100) * 1000;
            int part2 = Convert.ToInt32(order[1] / 100) * 100;
            int part3 = Convert.ToInt32(order[2] / 100) * 10;
            int part4 = 0;
            int part5 = 0;
            int part6 = 0;
            // The part below the hundreds digit is kept. 345 gives 45, 210 gives 10 and 99 gives
            // 99. With those values the remainder is (45 + 10 + 99) / 30 = 5.13, which becomes 5,
            // for a total of 3205.
            if ((order[0].ToString() ?? "").Length > 1) part4 = order[0] % 100;
            // A single-digit score has a one-character string, so its remainder stays 0; a score
            // of 7 adds nothing below the hundreds.
            if ((order[1].ToString() ?? "").Length > 1) part5 = order[1] % 100;
            if ((order[2].ToString() ?? "").Length > 1) part6 = order[2] % 100;

            // The remainder sum divided by 30 is rounded to two places and then converted to int,
            // which rounds to the nearest value with ties to even. A sum of 45 gives 1.5 and
            // becomes 2; a sum of 75 gives 2.5 and also becomes 2.
            int TotalScoreParts = part1 + part2 + part3 + Convert.ToInt32(Math.Round((part4 + part5 + part6) / 30.0m, 2, MidpointRounding.ToEven));
            or.SysMaxScore = TotalScoreParts;

            // Each call adds to the system-wide sums, so finalizing the same object twice counts
            // it twice.
            m_System.SysSumLength += or.SectionLength;
            m_System.SysSumScore += TotalScoreParts;
        }

        /// <summary>
        /// Computes the VSA-20 object score from the worst defect grade and a length-weighted
        /// damage sum, scaled by condition weights. The result is written to Score and to all three
        /// class scores alike; SysMaxScore and the system sums are not updated on this path.
        /// </summary>
        private void FinalizeObjectScoring_VSAKEK(ObjectRecord or)
        {
            //Schlechtester Schaden maßgebend
            Dictionary<DefectRecord, decimal> dict_Defects = new Dictionary<DefectRecord, decimal>();

            //a)	alle Zustandsparameter im Schaden werden gesammelt und das Minimum bewertet
            foreach (DefectRecord defectRecord in or.Defects)
            {
                // Defects with no grade in any class are ignored. A class grade of zero or below
                // is replaced by 6, so it never becomes the defect's minimum.
                if (!(defectRecord.GradeH == 0 && defectRecord.GradeS == 0 && defectRecord.GradeO == 0))
                {
                    decimal[] defectGrades = new decimal[] {
                    defectRecord.GradeH > 0 ? defectRecord.GradeH : 6,
                    defectRecord.GradeS > 0 ? defectRecord.GradeS : 6,
                    defectRecord.GradeO > 0 ? defectRecord.GradeO : 6
                };
                    dict_Defects.Add(defectRecord, defectGrades.Min());
                }
            }

            // With no graded defect the method returns without writing any score.
            if (dict_Defects.Count == 0)
            {
                return;
            }

            //b)	Achtung fehlende Längenangabe nehmen wir den KK-EK des Schadens
            decimal obj_Length;
            {
                // The reference length is the node depth for nodes and the section length
                // otherwise. If that is zero, the inspected length is used, then the largest
                // defect distance, then 1. The dictionary is not empty here, so Defects has at
                // least one entry for Max.
                obj_Length = m_catalog.ObjectType == Catalog.ObjectType.Node ? or.NodeDepth : or.SectionLength;
                if (obj_Length == 0)
                {
                    obj_Length = or.InspectedLength == 0
                        ? or.Defects.Max(t => t.Distance)
                        : or.InspectedLength;
                    obj_Length = obj_Length == 0 ? 1 : obj_Length;
                }
            }

            //c)	Min. berücksichtigte Länge
            //d)	Schadenssumme	Σ(LängeSchaden ∙ (BestWert5-BewertungSchaden))
            decimal minDefectLength = m_catalog.ObjectType == Catalog.ObjectType.Node ? 0.5m : 3;
            // bestGrade is the best value 5. Each defect adds its length
            // times its gap to that grade.
            decimal bestGrade = 5;
            // A defect shorter than the minimum counts at the minimum length: a 1 m pipe defect of
            // grade 2 counts as 3 * (5 - 2) = 9.
            decimal defectSum = dict_Defects
                .ToDictionary(t => t.Key, dr =>
                    (dr.Key.DefectLength < minDefectLength ? minDefectLength : dr.Key.DefectLength)
                        * (bestGrade - dr.Value))
                .Sum(t => t.Value);


            //e)	Schadendichte	min(all grades) + 0,4
            decimal maxGrade = dict_Defects.Min(t => t.Value);
            // maxGrade holds the lowest grade. Example: one pipe defect of grade 2, a sum of 9 and
            // a length of 40 give term1 = 2.4 and term2 = 0.4 * 9 / 80 = 0.045. That rounds to
            // even as 0.04, giving a density of 2.36.
            decimal densityTerm1 = maxGrade + 0.4m;

            //f)	Schadendichte	0,4*Summe(all Defects) / (min(all grades) * Length)
            decimal densityTerm2 = maxGrade * obj_Length == 0 ? 0.4m * defectSum : Math.Round(0.4m * defectSum / (maxGrade * obj_Length), 2);

            //dichte = Schadendichte(e)- Schadendichte(f)
            decimal density = densityTerm1 - densityTerm2;


            //g)	Toleranzwerte
            decimal dn_weight = 1;
            decimal usage_weight = 1;
            decimal gw_weight = 1;
            decimal soil_weight = 1;
            // Each weight depends on one object value converted to a string, and any unlisted
            // value, including null, keeps the weight at 1. dn_weight is taken from
            // BasicConditionProtectionArea.
            switch (Convert.ToString(or.BasicConditionProtectionArea))
            {
                case "A": dn_weight = 0.9m; break;
                case "B": dn_weight = 0.95m; break;
                case "C": dn_weight = 0.95m; break;
                case "D": dn_weight = 1; break;
                default: dn_weight = 1; break;
            }
            switch (Convert.ToString(or.ObjectUsage))
            {
                case "A": usage_weight = 0.95m; break;
                case "B": usage_weight = 1.1m; break;
                case "C": usage_weight = 1; break;
                case "D": usage_weight = 0.9m; break;
                case "E": usage_weight = 1; break;
                case "F": usage_weight = 1.05m; break;
                case "G": usage_weight = 1.1m; break;
                case "H": usage_weight = 0.95m; break;
                default: usage_weight = 1; break;
            }
            switch (Convert.ToString(or.BasicConditionGroundWater))
            {
                case "0": gw_weight = 0.9m; break;
                case "1": gw_weight = 1; break;
                case "2": gw_weight = 1.1m; break;
                default: gw_weight = 1; break;
            }
            switch (Convert.ToString(or.BasicConditionSoilType))
            {
                case "A": soil_weight = 1; break;
                case "B": soil_weight = 0.95m; break;
                case "C": soil_weight = 0.9m; break;
                case "D": soil_weight = 1.1m; break;
                case "E": soil_weight = 1; break;
                case "F": soil_weight = 1; break;
                case "G": soil_weight = 1; break;
                case "X": soil_weight = 1; break;
                default: soil_weight = 1; break;
            }

            //100 ∙ (dichte) ∙ (Fdn) ∙ (FEinsatzzweck) ∙ (Fwa) ∙ (Fs) -> Runden 
            decimal TotalScore = Math.Round(density * 100 * dn_weight * usage_weight * gw_weight * soil_weight, 0);

            //Results
            or.Score = TotalScore;
            // With all weights at 1, a density of 2.36 gives 236. Math.Round to 0 places on a
            // decimal rounds ties to even.
            or.ScoreH = TotalScore;
            or.ScoreO = TotalScore;
            or.ScoreS = TotalScore;
        }

        /// <summary>
        /// Finds the first item with key listItem in the first profile value list named listId. It
        /// returns null when there is no profile, no such list or no such item, or when the lookup
        /// throws, since exceptions are swallowed.
        /// </summary>
        private CatalogValueListItem GetConditions(string listId, string listItem)
        {
            if (m_profile != null)
            {
                try
                {
                    CatalogValueList ValueList = m_profile.ValueLists.FirstOrDefault(x => x.Name == listId);
                    if (ValueList != null)
                    {
                        return ValueList.Items.FirstOrDefault(x => x.Key == listItem);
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
