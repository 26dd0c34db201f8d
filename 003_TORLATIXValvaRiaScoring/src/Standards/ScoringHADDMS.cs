/*
 * Rates the defects of a section by adding structural and service scores onto a grid of positions
 * spaced 0.1 apart; the object's peaks come from the highest grid cell. Rate(or) resets state,
 * sizes the grid from the first and last defect distances, rates each defect in list order,
 * applies the SOUND and CLEAN overrides, then finalizes. Point defects add their scores to the
 * cell at their rounded position. Continuous defects and continuation pairs, matched by
 * continuous-defect number through cdNo, go to ScoreSegments or ScoreSegmentsAtJoint. Those calls
 * receive the section length, start offset and joint length held in instance fields. Finalization
 * lets positive DDMS scores and grades replace the grid-derived results.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringHADDMS : ScoringBase
    {
        #region Scoring Vars

        /// <summary>
        /// Upper bound of the grid: the last defect's distance, lengthened by the magnitude of a
        /// negative start.
        /// </summary>
        private decimal sectionLength;
        /// <summary>
        /// First defect's distance rounded to one decimal; passed to every segment-scoring call.
        /// </summary>
        private decimal segmentStartsAt;
        /// <summary>
        /// Taken from the object's PipeLength, with 1.0 used when that is zero; used only for
        /// at-joint pairs.
        /// </summary>
        private decimal jointLength;
        #endregion

        public override string OldName
        {
            get { return "RateENGLISH_HADDMSType"; }
        }
        internal override ScoringStandardMethod ScoringMethod
        {
            get
            {
                return ScoringStandardMethod.HADDMS;
            }
        }

        internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
        {
            ScoringWRC.ModifyObjectRecord_AllWRC(objectRecord, scoringData);
        }

        /// <summary>
        /// Peaks are the largest cell scores over the whole grid, which ProceedScoring(or) always
        /// fills with at least two cells. A positive DDMS score replaces total and peak and zeroes
        /// the mean, and a positive DDMS grade replaces the grade. Otherwise the structural grade
        /// keeps the base result, and the operating grade is computed by WRCGrade from the final
        /// peak and mean. Example: the CLEAN override of 0.5 gives an OperatingTotal and
        /// OperatingPeak of 0.5, a mean of 0 and an operating grade of 1.0.
        /// </summary>
        internal override void FinalizeObjectScoring(ObjectRecord or)
        {
            base.FinalizeObjectScoring(or);
            or.StructuralPeak = decimal.Zero;
            or.OperatingPeak = decimal.Zero;
            or.StructuralPeak = m_segmentedSection.Values?.Max(t => t.ScoreS) ?? 0;
            or.OperatingPeak = m_segmentedSection.Values?.Max(t => t.ScoreO) ?? 0;
            if (or.DDMSStructuralScore > 0m)
            {
                or.StructuralTotal = or.DDMSStructuralScore;
                or.StructuralPeak = or.DDMSStructuralScore;
                or.StructuralMean = 0.0m;
            }
            if (or.DDMSServiceScore > 0m)
            {
                or.OperatingTotal = or.DDMSServiceScore;
                or.OperatingPeak = or.DDMSServiceScore;
                or.OperatingMean = 0.0m;
            }
            if (or.DDMSStructuralGrade > 0m)
            {
                or.StructuralGrade = or.DDMSStructuralGrade;
            }
            if (or.DDMSServiceGrade > 0m)
            {
                or.OperatingGrade = or.DDMSServiceGrade;
            }
            else
            {
                or.OperatingGrade = WRCGrade(or.OperatingPeak, or.OperatingMean);
            }
        }
        /// <summary>
        /// Finalization reads the grid, so it must follow the full defect pass.
        /// </summary>
        public override void Rate(ObjectRecord or)
        {
            ProceedScoring(or);
            FinalizeObjectScoring(or);
            RaiseEvent_ObjectCalculated(or);
        }

        /// <summary>
        /// The three section fields are cleared along with the base state so a section never
        /// inherits the previous one's bounds.
        /// </summary>
        internal override void ResetCalculationMembers()
        {
            base.ResetCalculationMembers();
            sectionLength = 0m;
            segmentStartsAt = 0m;
            jointLength = 0m;
        }

        /// <summary>
        /// Relies on the grid and the section fields prepared by ProceedScoring(or); called alone,
        /// it works with whatever the last pass left.
        /// </summary>
        public override void Rate(ObjectRecord or, DefectRecord dr)
        {
            ProceedScoring(or, dr);
        }

        #region Rating methods
        void ProceedScoring(ObjectRecord or, DefectRecord dr)
        {
            // ScoreClass is cleared so flags from an earlier rating do not survive; the flags
            // later decide the SOUND and CLEAN overrides.
            dr.ScoreClass = ScoreClassType.Undefined;
            decimal defVal = 0m;
            // For the codes in this group and the next, Quant1 is passed to the catalog lookup as
            // the numeric key; any other code passes 0.
            if (dr.Code == "CC"
                || dr.Code == "CL"
                || dr.Code == "CM"
                || dr.Code == "CS"
                || dr.Code == "FC"
                || dr.Code == "FL"
                || dr.Code == "FM"
                || dr.Code == "FS"
                || dr.Code == "H"
                || dr.Code == "HJ"
                )
            {
                defVal = CoreLib.ToDecimal(dr.Quant1, 4, 0);
            }
            else if (dr.Code == "AJ"
                || dr.Code == "OJ"
                || dr.Code == "OJM"
                || dr.Code == "OJL"
                || dr.Code == "JD"
                || dr.Code == "JDM"
                || dr.Code == "JDL"
                )
            {
                defVal = CoreLib.ToDecimal(dr.Quant1, 4, 0);
            }

            CatalogRating ecR = Select(m_ratDefects, dr, or.ConstructionType, defVal, null);

            if (ecR != null)
            {
                if (!string.IsNullOrEmpty(ecR.Grade) || !string.IsNullOrEmpty(ecR.Score))
                {
                    // Bit 0x8000 of TypeFlags marks a defect with extent; the at-joint flag only
                    // changes how a closed pair is placed.
                    bool isContinuous = (dr.TypeFlags & 0x8000) != 0;
                    bool isAtJoint = dr.AtJoint;
                    bool isWaterTaip = false;
                    bool isWaterLac = false;
                    // A record whose ContinuousDefect is exactly "C" is neither scored nor given
                    // HasScoring; it is only marked calculated.
                    if (dr.ContinuousDefect != "C")
                    {
                        bool existingRecord = false;
                        bool hasContinuousDefectNo = false;
                        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            hasContinuousDefectNo = true;
                            DefectRecord rec;
                            if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out rec))
                            {
                                cdNo.Add(dr.ContinuousDefectNo, dr);
                            }
                            else
                            {
                                // The closing record copies the opening record's class flags,
                                // scores, grades and counts, then places the pair on the grid.
                                existingRecord = true;
                                // datensatz ist ein fortsetzungssatz
                                dr.ScoreClass = rec.ScoreClass;
                                decimal defLength = dr.Distance - rec.Distance;
                                dr.ScoreH = rec.ScoreH;
                                dr.ScoreS = rec.ScoreS;
                                dr.ScoreO = rec.ScoreO;
                                dr.GradeH = rec.GradeH;
                                dr.GradeS = rec.GradeS;
                                dr.GradeO = rec.GradeO;
                                dr.ScoreCountH = rec.ScoreCountH;
                                dr.ScoreCountS = rec.ScoreCountS;
                                dr.ScoreCountO = rec.ScoreCountO;
                                dr.GradeCountH = rec.GradeCountH;
                                dr.GradeCountS = rec.GradeCountS;
                                dr.GradeCountO = rec.GradeCountO;
                                // An at-joint pair has both ends rounded to 0.1 and is spread
                                // using the joint length.
                                if (isAtJoint)
                                {
                                    decimal l = Math.Round(rec.Distance, 1);
                                    decimal r = Math.Round(dr.Distance, 1);
                                    ScoreSegmentsAtJoint(l, r, dr.Code, dr.ScoreS, dr.ScoreO, sectionLength, jointLength, segmentStartsAt);
                                }
                                else
                                {
                                    // Pairs no longer than 5.0 for ObjectType "REG", or 1.0
                                    // otherwise, collapse to the opening position. Example:
                                    // opening 12.34 and closing 12.9 gives 0.56, scored at 12.3 to
                                    // 12.3. Closing at 14.0 gives 1.66, spread from 12.3 to 14.0.
                                    decimal rL = (or.ObjectType == "REG") ? 5.0m : 1.0m;
                                    if (defLength > rL)
                                    {
                                        decimal l = Math.Round(rec.Distance, 1);
                                        decimal r = Math.Round(dr.Distance, 1);
                                        ScoreSegments(l, r, dr.Code, dr.ScoreS, dr.ScoreO, sectionLength, segmentStartsAt);
                                    }
                                    else
                                    {
                                        decimal l = Math.Round(rec.Distance, 1);
                                        decimal r = l;
                                        ScoreSegments(l, r, dr.Code, dr.ScoreS, dr.ScoreO, sectionLength, segmentStartsAt);
                                    }
                                }
                                // Zeroing the opening record keeps the pair from counting twice;
                                // removing the key allows the number to be reused.
                                rec.ScoreH = rec.ScoreS = rec.ScoreO = 0m;
                                rec.GradeH = rec.GradeS = rec.GradeO = 0m;
                                rec.ScoreCountH = rec.ScoreCountS = rec.ScoreCountO = 0m;
                                rec.GradeCountH = rec.GradeCountS = rec.GradeCountO = 0m;
                                cdNo.Remove(dr.ContinuousDefectNo);
                            }
                        }

                        if (!existingRecord)
                        {
                            ScoringExtensions.Parse(m_defScore, ecR.Score, true);
                            // With both water flags false, the loop visits column 1 then column 2,
                            // evaluating ScoreClassType 2 and 3. Column 1 sets the Structural flag
                            // and column 2 the Hydraulics flag.
                            int colScore = 1;
                            if (isWaterTaip) colScore = 2;
                            if (isWaterLac) colScore = 3;
                            while (colScore < 3)
                            {
                                ScoreAndGrade ebm = Evaluate((ScoreClassType)(colScore + 1), m_defScore, dr, 0m);
                                if (ebm.m_isValid)
                                {
                                    switch (colScore)
                                    {
                                        case 1: dr.ScoreClass |= ScoreClassType.Structural; break;
                                        case 2: dr.ScoreClass |= ScoreClassType.Hydraulics; break;
                                    }
                                    decimal interimScore = CoreLib.ToDecimal(ebm.m_score, 4, 0m);
                                    dr[SCORE_COLS[colScore]] = interimScore;
                                    // The grade comes from translating the score through the list
                                    // named in INTERIM_SCORE, which ProceedScoring(or) sets to the
                                    // structural and service grade lists. The count columns
                                    // receive the same score and grade.
                                    decimal interimGrade = CoreLib.ToDecimal(TranslateByList(CoreLib.ToDecimal(dr[SCORE_COLS[colScore]], 4), INTERIM_SCORE[colScore]).m_grade, 4);
                                    dr[GRADE_COLS[colScore]] = interimGrade;
                                    dr[SCORE_CNT_COLS[colScore]] = interimScore;
                                    dr[GRADE_CNT_COLS[colScore]] = interimGrade;
                                }
                                colScore++;
                            }
                            // Only records without a continuous-defect number reach the grid here;
                            // an opening record waits for its closing record to place the pair.
                            if (!hasContinuousDefectNo)
                            {
                                decimal defLength = Math.Round(dr.Distance, 1);
                                if (isContinuous)
                                {
                                    // A record with extent but no pair number is passed to
                                    // ScoreSegments with equal start and end.
                                    ScoreSegments(defLength, defLength, dr.Code, dr.ScoreS, dr.ScoreO, sectionLength, segmentStartsAt);
                                }
                                else
                                {
                                    // Point defects add into the cell at their rounded position,
                                    // so several at one spot sum: two with ScoreS 5 at 7.3 leave
                                    // that cell at 10. Decimal keys compare by value, so 7.3 and
                                    // 7.30 share a cell. A position off the grid, such as a
                                    // negative distance, gets a new cell.
                                    PointDefect pd;
                                    if (!m_segmentedSection.TryGetValue(defLength, out pd))
                                    {
                                        pd = new PointDefect();
                                        m_segmentedSection.Add(defLength, pd);
                                    }
                                    pd.Position = defLength;
                                    pd.OpCode = dr.Code;
                                    pd.ScoreS += dr.ScoreS;
                                    pd.ScoreO += dr.ScoreO;
                                }
                            }
                        }
                        dr.HasScoring = true;
                        RaiseEvent_DefectCalculated(dr);
                    }
                }
            }
            // Set for every defect passed in, scored or not.
            dr.IsCalculated = true;
        }
        void ProceedScoring(ObjectRecord or)
        {
            ResetCalculationMembers();
            if (or.Defects.Count > 0)
            {
                // Example: first defect at -0.4 and last at 25.0 give a start of -0.4 and a
                // section length of 25.4.
                segmentStartsAt = Math.Round(or.Defects.First().Distance, 1);
                sectionLength = or.Defects.Last().Distance;
                if (segmentStartsAt < 0)
                    sectionLength += -1 * segmentStartsAt;
            }
            // Keys run 0, 0.1, … up to the last step not beyond sectionLength, plus one extra key;
            // decimal steps stay exact. For 25.4 the keys end 25.4 then 25.5; for 25.43 they end
            // the same way.
            m_segmentedSection = new Dictionary<decimal, PointDefect>();
            decimal count = 0m;
            for (; count <= sectionLength; count += 0.1m)
                m_segmentedSection.Add(count, new PointDefect() { ScoreS = 0m, ScoreO = 0m });
            m_segmentedSection.Add(count, new PointDefect() { ScoreS = 0m, ScoreO = 0m });

            or.StructuralCount = or.StructuralGrade = or.StructuralMean = or.StructuralPeak = or.StructuralTotal = 0m;
            or.OperatingCount = or.OperatingGrade = or.OperatingMean = or.OperatingPeak = or.OperatingTotal = 0m;

            // Entries 1 and 2 of INTERIM_SCORE are overwritten here, and the grade translation
            // during defect rating reads them.
            INTERIM_SCORE[1] = "LC_ID_STRUCT_GRADE";
            INTERIM_SCORE[2] = "LC_ID_SERVICE_GRADE";

            jointLength = or.PipeLength;
            if (jointLength == 0m)
                jointLength = 1.0m;

            // DDMS values are cleared so only overrides set during this pass reach finalization.
            or.DDMSStructuralScore = or.DDMSServiceScore = 0m;
            or.DDMSStructuralGrade = or.DDMSServiceGrade = 0m;

            // A zero-length section gets scores and grades of 1.0 and returns before any defect is
            // rated, so none is marked calculated or placed on the grid.
            if (sectionLength == 0.0m)
            {
                or.DDMSServiceScore = or.DDMSStructuralScore = 1.0m;
                or.DDMSServiceGrade = or.DDMSStructuralGrade = 1.0m;
                return;
            }

            foreach (DefectRecord dr in or.Defects)
                Rate(or, dr);

            // SOUND with no structural-flagged defect sets a structural score and grade of 1.0.
            // CLEAN with no hydraulic or operating flag sets a service score of 0.5 and a grade of
            // 1.0. Both are positive, so finalization lets them replace the grid results.
            bool soundEncountered = or.Defects.Any(t => t.Code == "SOUND");
            bool cleanEncountered = or.Defects.Any(t => t.Code == "CLEAN");
            bool structuralEncountered = or.Defects.Any(t => t.ScoreClass.HasFlag(ScoreClassType.Structural));
            bool operatingEncountered = or.Defects.Any(t => t.ScoreClass.HasFlag(ScoreClassType.Hydraulics) || t.ScoreClass.HasFlag(ScoreClassType.Operating));
            if (soundEncountered && !structuralEncountered)
            {
                or.DDMSStructuralScore = 1.0M;
                or.DDMSStructuralGrade = 1.0M;
            }
            if (cleanEncountered && !operatingEncountered)
            {
                or.DDMSServiceScore = 0.5M;
                or.DDMSServiceGrade = 1.0M;
            }
        }
        #endregion
    }
}
