/*
 * Computes structural and operating condition grades for a record's manhole components and for its
 * list of WSA-type defects. RateENGLISH_MACP7Component builds a defect code for each filled
 * component field, looks up its catalog rating with SelectMACP7, and parses and evaluates the
 * grade into a fixed slot of the component's StructuralResult and OperatingResult arrays. Checkbox
 * fields are first split into codes by MACPCheckboxMapping, and GetMACP7ComponentResult keeps the
 * highest grade among them. RateENGLISH_WSAType sorts and scores each defect, and pairs continuous
 * defects through a dictionary keyed by defect number. Both paths reuse the shared m_defGrade and
 * m_defScore buffers, clearing them before every Parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Data;
using System.Xml.Serialization;
using System.Collections;
using TORLATIX.ValvaRia.Scoring.Interfaces;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Scoring
{
    [Guid("333EA5A0-D0DB-46d3-8122-2BDCAEB0756E")]
    [ComSourceInterfaces("TORLATIX.ValvaRia.Standards.IEvaluatorEvents")]
    [ComVisible(true)]
    public partial class Evaluator: IEvaluator
    {
        #region Private Methods - Rating
        /// <summary>
        /// Each component field is rated on its own, and a field that is empty, zero or has no
        /// usable catalog grade leaves its slot untouched. Slots 0 to 9 are fixed per field and
        /// slot 10 is outlet 1. Inlet grades go to 11 + i, which lines up with the appended tail
        /// when the arrays start with 11 slots.
        /// </summary>
        private void RateENGLISH_MACP7Component(ObjectRecord or, bool isImperial)
        {
            // Frame offset thresholds: lowDist and mediumDist are used for imperial values,
            // highDist and heightDist for metric values.
            const int lowDist = 1;
            const int mediumDist = 4;
            const int highDist = 25;
            const int heightDist = 102;

            // Separator passed to AddWithoutNull between the field code and the observed value
            // when building a catalog lookup code.
            const string DEFECT = "-";

            // Traffic codes narrow the SelectMACP7 lookup for frame fit, cover, frame condition
            // and seal. Every other field passes null instead.
            const string SLOPED = "NT";
            const string DIRECT = "T";

            ScoreAndGrade sgDef;
            // Stays null when Situation matches neither list, so the traffic-aware lookups then
            // run with null as well.
            string trafficCode = null;

            // Determine traffic Code
            if (or.Situation.In("E", "F", "I", "J", "K", "L", "Y", "Z",
                                "N", "O", "P"))
            {
                trafficCode = SLOPED;
            }
            else if (or.Situation.In("A", "B", "C", "D", "G", "H", "M"))
            {
                trafficCode = DIRECT;
            }

            #region 51/53 HOLE connection
            CatalogRating defHole;

            // Only a positive HoleNumber triggers this rating, and zero or negative values leave
            // slot 0 as it was.
            if (or.component.HoleNumber > 0)
            {
                // The lookup code is built from "52" and InflowRunOff rather than from HoleNumber,
                // with no traffic filter.
                defHole = SelectMACP7(m_ratDefects, "52".AddWithoutNull(DEFECT, or.InflowRunOff), null);

                if (defHole != null && !string.IsNullOrEmpty(defHole.Grade))
                {
                    // m_defGrade is shared by every field, so it is cleared here to keep grades
                    // from an earlier field out of this evaluation.
                    m_defGrade.Clear();
                    Parse(defHole.Grade, m_defGrade);

                    // Evaluated without a defect record, and an invalid result leaves the slot
                    // unchanged rather than writing 0.
                    sgDef = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
                    if (sgDef.m_isValid)
                    {
                        or.component.StructuralResult[0] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }

                    sgDef = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
                    if (sgDef.m_isValid)
                    {
                        or.component.OperatingResult[0] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }
                }
            }
            #endregion

            #region 54/55 FRAME_FIT
            CatalogRating defFrame;
            if (!String.IsNullOrEmpty(or.component.FrameFit))
            {
                // Frame fit is the one single-value field whose lookup is filtered by trafficCode.
                defFrame = SelectMACP7(m_ratDefects, "55".AddWithoutNull(DEFECT, or.component.FrameFit), trafficCode);
                if (defFrame != null && !string.IsNullOrEmpty(defFrame.Grade))
                {
                    m_defGrade.Clear();
                    Parse(defFrame.Grade, m_defGrade);

                    sgDef = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
                    if (sgDef.m_isValid)
                    {
                        or.component.StructuralResult[1] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }

                    sgDef = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
                    if (sgDef.m_isValid)
                    {
                        or.component.OperatingResult[1] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }
                }
            }
            #endregion

            #region 56/57 COVER_CONDITION
            // CoverCondition is a bitmask of checked boxes, and zero means nothing was checked, so
            // the slot is skipped.
            if (or.component.CoverCondition != 0)
            {
                // SO, CR, BR, CO, BM, MI, RM, RD
                List<string> rdCoverStern = MACPCheckboxMapping(or.component.CoverCondition,
                    new string[] { "SO", "CR", "BR", "CO", "BM", "MI", "RM", "RD", "" });

                int MACP7_CoverSternStructResult;
                int MACP7_CoverSternOperResult;
                // Receives the highest structural and operating grade among the checked codes, or
                // 0 for both if none has a rating.
                GetMACP7ComponentResult("56", rdCoverStern, trafficCode, out MACP7_CoverSternStructResult, out MACP7_CoverSternOperResult);

                or.component.StructuralResult[2] = MACP7_CoverSternStructResult;
                or.component.OperatingResult[2] = MACP7_CoverSternOperResult;
            }
            #endregion

            #region 58/60 COVER_INSERT_CONDITION
            if (or.component.CoverInsertCondition != 0)
            {
                // SO, PF, CR, LE, IF, CO
                List<string> rdCoverInsertStern = MACPCheckboxMapping(or.component.CoverInsertCondition,
                    new string[] { "SO", "PF", "CR", "LE", "IF", "CO", "", "", "" });

                int MACP7_CoverInsertStructResult;
                int MACP7_CoverInserOperResult;
                // Cover insert condition is looked up without a traffic code, unlike cover
                // condition.
                GetMACP7ComponentResult("58", rdCoverInsertStern, null, out MACP7_CoverInsertStructResult, out MACP7_CoverInserOperResult);

                or.component.StructuralResult[3] = MACP7_CoverInsertStructResult;
                or.component.OperatingResult[3] = MACP7_CoverInserOperResult;
            }
            #endregion

            #region 61/62 ADJUSTABLE_RINGS_CONDITION
            if (or.component.AdjRingCondition != 0)
            {
                // SO, CR, BR, CO, LE, PI
                List<string> rdAdjRings = MACPCheckboxMapping(or.component.AdjRingCondition,
                    new string[] { "SO", "CR", "BR", "CO", "LE", "PI", "", "", "" });

                int MACP7_AdjRingsStrucResult;
                int MACP7_AdjRingsOperResult;
                // Adjustable rings are also looked up without a traffic code.
                GetMACP7ComponentResult("61", rdAdjRings, null, out MACP7_AdjRingsStrucResult, out MACP7_AdjRingsOperResult);

                or.component.StructuralResult[4] = MACP7_AdjRingsStrucResult;
                or.component.OperatingResult[4] = MACP7_AdjRingsOperResult;
            }
            #endregion

            #region 68/70 FRAME_CONDITION
            if (or.component.FrameCondition != 0)
            {
                // SO, CR, BR, MI, CO
                List<string> rdFrameCondi = MACPCheckboxMapping(or.component.FrameCondition,
                    new string[] { "SO", "CR", "BR", "MI", "CO", "", "", "", "" });

                int MACP7_FrameCondiStructResult;
                int MACP7_FrameCondiOperResult;
                // Frame condition uses the traffic code, so the same checked code can grade
                // differently for sloped and direct situations.
                GetMACP7ComponentResult("68", rdFrameCondi, trafficCode, out MACP7_FrameCondiStructResult, out MACP7_FrameCondiOperResult);

                or.component.StructuralResult[5] = MACP7_FrameCondiStructResult;
                or.component.OperatingResult[5] = MACP7_FrameCondiOperResult;
            }
            #endregion

            #region 69/72 SEAL CONDITION
            if (or.component.SealCondition != 0)
            {
                // SO, CR, LO, OF, MI
                List<string> rdSealCondition = MACPCheckboxMapping(or.component.SealCondition,
                    new string[] { "SO", "CR", "LO", "OF", "MI", "", "", "", "" });

                int MACP7_SealCondiStructResult;
                int MACP7_SealCondiOperResult;
                // Seal condition is likewise graded with the traffic code.
                GetMACP7ComponentResult("69", rdSealCondition, trafficCode, out MACP7_SealCondiStructResult, out MACP7_SealCondiOperResult);

                or.component.StructuralResult[6] = MACP7_SealCondiStructResult;
                or.component.OperatingResult[6] = MACP7_SealCondiOperResult;
            }
            #endregion

            #region 70/73 DIMENSION RESULT
            // calculate structural result of Dimension base on distance
            if (or.component.FrameOffsetDist is decimal offset)
            {
                // English unit
                if (isImperial)
                {
                    // Imperial example: an offset of 0.5 gives 1, 3 gives 3 (at most mediumDist)
                    // and 5 gives 5.
                    if (offset <= lowDist)
                    {
                        or.component.StructuralResult[7] = 1;
                    }
                    else if (offset <= mediumDist)
                    {
                        or.component.StructuralResult[7] = 3;
                    }
                    else if (offset > mediumDist)
                    {
                        or.component.StructuralResult[7] = 5;
                    }
                }
                else // Metric unit
                {
                    // Metric example: an offset of 20 gives 1, 102 gives 3 (equal to heightDist)
                    // and 103 gives 5.
                    if (offset <= highDist)
                    {
                        or.component.StructuralResult[7] = 1;
                    }
                    else if (offset <= heightDist)
                    {
                        or.component.StructuralResult[7] = 3;
                    }
                    else if (offset > heightDist)
                    {
                        or.component.StructuralResult[7] = 5;
                    }
                }
            }
            #endregion

            #region 71/74 FRAME_SEAL_INFLOW
            if (!string.IsNullOrEmpty(or.component.FrameSealInflow))
            {
                // Frame seal inflow is a single coded value, rated without a traffic code into
                // slot 8.
                CatalogRating mpdRecord = SelectMACP7(m_ratDefects, "71".AddWithoutNull(DEFECT, or.component.FrameSealInflow), null);
                if (mpdRecord != null && !string.IsNullOrEmpty(mpdRecord.Grade))
                {
                    m_defGrade.Clear();
                    Parse(mpdRecord.Grade, m_defGrade);

                    sgDef = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
                    if (sgDef.m_isValid)
                    {
                        or.component.StructuralResult[8] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }

                    sgDef = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);

                    if (sgDef.m_isValid)
                    {
                        or.component.OperatingResult[8] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }
                }
            }
            #endregion

            #region 76/79 CHIMNEY_INFLOW
            if (!string.IsNullOrEmpty(or.component.ChimneyInflow))
            {
                // Chimney inflow is rated the same way into slot 9.
                CatalogRating mpdRecord = SelectMACP7(m_ratDefects, "76".AddWithoutNull(DEFECT, or.component.ChimneyInflow), null);
                if (mpdRecord != null && !string.IsNullOrEmpty(mpdRecord.Grade))
                {
                    m_defGrade.Clear();
                    Parse(mpdRecord.Grade, m_defGrade);

                    sgDef = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
                    if (sgDef.m_isValid)
                    {
                        or.component.StructuralResult[9] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }

                    sgDef = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
                    if (sgDef.m_isValid)
                    {
                        or.component.OperatingResult[9] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }
                }
            }
            #endregion

            #region 115/66 PIPE_CONDITION(1, 2)
            // Outlet 1
            if (!string.IsNullOrEmpty(or.component.PipeConditionOutlet))
            {
                // Outlet 1 uses field code "115" and writes slot 10, and the inlets below reuse
                // the same field code.
                CatalogRating mpdRecord = SelectMACP7(m_ratDefects, "115".AddWithoutNull(DEFECT, or.component.PipeConditionOutlet), null);
                if (mpdRecord != null && !string.IsNullOrEmpty(mpdRecord.Grade))
                {
                    m_defGrade.Clear();
                    Parse(mpdRecord.Grade, m_defGrade);

                    sgDef = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
                    if (sgDef.m_isValid)
                    {
                        or.component.StructuralResult[10] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }

                    sgDef = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);

                    if (sgDef.m_isValid)
                    {
                        or.component.OperatingResult[10] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                    }
                }
            }

            // Inlet
            if (or.component.PipeConditionInlets?.Length > 0)
            {
                // Both arrays are replaced by longer ones with one extra slot per inlet, so arrays
                // that were shared before the call are no longer the ones the component holds.
                int additionalLength = or.component.PipeConditionInlets.Length;
                var initStructureResult = or.component.StructuralResult;
                var initOperateResult = or.component.OperatingResult;

                or.component.StructuralResult = new int[initStructureResult.Length + additionalLength];
                or.component.OperatingResult = new int[initStructureResult.Length + additionalLength];

                // Existing results are copied into the front of the new arrays so the component
                // grades written above survive the resize.
                initStructureResult.CopyTo(or.component.StructuralResult, 0);
                initOperateResult.CopyTo(or.component.OperatingResult, 0);
                
                for (int i = 0; i < additionalLength; i++)
                {
                    string inlet = or.component.PipeConditionInlets[i];
                    CatalogRating mpdRecord = SelectMACP7(m_ratDefects, "115".AddWithoutNull(DEFECT, inlet), null);
                    // A missing rating or an empty grade skips the inlet, leaving its new slot at
                    // the default 0.
                    if (!string.IsNullOrEmpty(mpdRecord?.Grade))
                    {
                        // Example: with 11 original slots and two inlets, the arrays grow to 13,
                        // and inlets 0 and 1 write slots 11 and 12.
                        int currentIndex = 11 + i;
                        m_defGrade.Clear();
                        Parse(mpdRecord.Grade, m_defGrade);

                        sgDef = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
                        if (sgDef.m_isValid)
                        {
                            or.component.StructuralResult[currentIndex] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                        }

                        sgDef = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);

                        if (sgDef.m_isValid)
                        {
                            or.component.OperatingResult[currentIndex] = Scoring.ConvertToInt(sgDef.m_grade, 0);
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Both outputs start at 0 and only rise, so the result is the maximum valid grade across
        /// all codes. Example: if SO grades 2 and CR grades 4 structurally, structuralResult is 4.
        /// An empty code list yields 0 for both, and the caller still writes those zeros into its
        /// slot.
        /// </summary>
        private void GetMACP7ComponentResult(string field, IEnumerable<string> codes, string traffic, out int structuralResult, out int operatingResult)
        {
            structuralResult = 0;
            operatingResult = 0;
            // Lazily builds one lookup code per checkbox code by joining the field code and the
            // code with a dash through AddWithoutNull.
            var codeValues = codes.Select(t => field.AddWithoutNull("-", t));
            foreach (var item in codeValues)
            {
                CatalogRating mpdRecord = SelectMACP7(m_ratDefects, item, traffic);
                if (mpdRecord != null && !string.IsNullOrEmpty(mpdRecord.Grade))
                {
                    m_defGrade.Clear();
                    // Each code's grade is parsed into the cleared shared buffer before both
                    // evaluations read it.
                    Parse(mpdRecord.Grade, m_defGrade);

                    ScoreAndGrade sgDef = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
                    if (sgDef.m_isValid)
                    {
                        int nextResult = Scoring.ConvertToInt(sgDef.m_grade, 0);
                        if (nextResult > structuralResult)
                        {
                            structuralResult = nextResult;
                        }
                    }

                    sgDef = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
                    
                    if (sgDef.m_isValid)
                    {
                        int nextResult = Scoring.ConvertToInt(sgDef.m_grade, 0);
                        if (nextResult > operatingResult)
                        {
                            operatingResult = nextResult;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests the nine lowest bits in order and returns the mapped code for each set bit, so
        /// codeMap needs at least nine entries. Bits above 256 are ignored. Example: bitmask 5 (1 +
        /// 4) with the cover condition map gives SO and BR.
        /// </summary>
        private List<string> MACPCheckboxMapping(int bitmask, string[] codeMap)
        {
            List<string> lst = new List<string>();
            // Powers of two line up with codeMap positions 0 to 8.
            int[] bitCase = new int[] { 1, 2, 4, 8, 16, 32, 64, 128, 256 };
            for (int i = 0; i < bitCase.Length; i++)
            {
                if ((bitmask & bitCase[i]) != 0)
                {
                    lst.Add(codeMap[i]);
                }
            }
            return lst;
        }

        /// <summary>
        /// Encodes an occurrence count as one character. Counts up to 9, including negative ones,
        /// come back as their digits. Counts from 10 to 134 become the character at 63 plus count /
        /// 5, truncated. Example: 10 to 14 give 'A' (65), 15 gives 'B', and 134 gives 'Y' (63 +
        /// 26). Counts of 135 or more give 'Z'.
        /// </summary>
        private string PACPQuickRatingNumberOfOcc(int count)
        {
            if (count <= 9)
            {
                return count.ToString();
            }

            if (count >= 135)
                return "Z";

            int divide = (int)(count / 5.0);
            return ((char)(63 + divide)).ToString();
        }

        /// <summary>
        /// Sorts the defects, resets all totals and scores each defect against the catalog. A
        /// continuous defect that repeats a defect number takes its grades from the open record for
        /// that number, scaled by the distance between them. Every defect is marked calculated,
        /// whether or not a rating was found.
        /// </summary>
        private void RateENGLISH_WSAType(ObjectRecord or)
        {
            // Sorts ascending by SortOrder, so Last() below is the defect with the highest
            // SortOrder.
            or.Defects.Sort(delegate(DefectRecord dr1, DefectRecord dr2) 
            {
                return (dr1.SortOrder >= dr2.SortOrder ? 1 : -1);
            });
            decimal newLength = 0;
            // With no defects, newLength stays 0 and the section map gets only keys 0 and 1.
            if (or.Defects.Count > 0)
            {
                newLength = or.Defects.Last().Distance; 
            }
            
            #region For SegmentedSection 10/10/2014
            // Adds a zeroed entry for each whole step from 0 up to newLength, then one more at the
            // next step. Example: newLength 3.5 adds keys 0, 1, 2 and 3 in the loop, then 4 after
            // it.
            m_segmentedSection = new Dictionary<decimal, PointDefect>();
            decimal i = 0;
            for (i = 0; i <= newLength; i++)
            {
                m_segmentedSection.Add(i, new PointDefect { ScoreS = 0, ScoreO = 0 });
            }
            m_segmentedSection.Add(i, new PointDefect { ScoreS = 0, ScoreO = 0 });
            #endregion
            
            // Totals are reset because they are adjusted incrementally while continuous defects
            // are paired below.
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

            // Indexes 1 and 2 name the lists TranslateByList uses to turn a structural or
            // operating score into a grade, matching k in the scoring loop.
            INTERIM_SCORE[1] = "LC_ID_STRUCT_GRADE";
            INTERIM_SCORE[2] = "LC_ID_SERVICE_GRADE";

            // Holds the currently open defect for each continuous defect number, and only one
            // entry per number exists at a time.
            Dictionary<string, DefectRecord> hContinuous = new Dictionary<string, DefectRecord>();

            ScoreAndGrade sgDef;
            decimal length;
            bool isParsed;
            bool isContinuous;
            bool isUnique;

            decimal score;
            decimal gradeScore;

            int constructionType = or.ConstructionType;

            foreach (DefectRecord dr in or.Defects)
            {
                dr.ScoreClass = ScoreClassType.Undefined;
                decimal specialCoefficient = 0;

                // Only construction type 13 with codes DH, DM or DV sets a coefficient, and only
                // then does the quantification check below filter ratings.
                if (constructionType == 13)
                {
                    if (dr.Code == "DH" || dr.Code == "DM" || dr.Code == "DV")
                    {
                        specialCoefficient = or.BasicConditionYearBuiltCoefficient;
                    }
                }

                // Searches first under the record's construction type, then retries with type 0
                // when nothing matches.
                CatalogRating defect = Select(m_ratDefects, dr, or.ConstructionType, 0, or.ObjectUsage, false);

                // 2014/2/25: Retry Select WSA Defect by 0-ANY Type if First Time Select Not Found
                if (defect == null && or.ConstructionType != 0)
                {
                    defect = Select(m_ratDefects, dr, 0, 0, or.ObjectUsage, false);
                }
                // Select WSA Defect End.

                if (defect != null)
                {
                    // A nonzero coefficient only accepts a rating whose Quantification converts to
                    // the same number. Otherwise the defect gets no scores but is still marked
                    // calculated.
                    if (specialCoefficient == 0 
                        || specialCoefficient == Scoring.ConvertToInt(defect.Quantification, 0))
                    {
                        if (!string.IsNullOrEmpty(defect.Grade) || !string.IsNullOrEmpty(defect.Score))
                        {
                            // Defaults to a length of one unit, so a defect that is not a
                            // continuous pair is scored once.
                            length = 1;

                            isContinuous = false;
                            isUnique = false;
                            isParsed = false;

                            if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                            {
                                isParsed = true;

                                DefectRecord dHove;

                                // The first record with a number is stored here and then scored
                                // normally below as the start of the span.
                                if (!hContinuous.TryGetValue(dr.ContinuousDefectNo, out dHove))
                                {
                                    hContinuous.Add(dr.ContinuousDefectNo, dr);
                                }
                                else
                                {
                                    dr.ScoreClass = dHove.ScoreClass;

                                    dr.HasStructDefect = dHove.HasStructDefect;
                                    dr.HasOperDefect = dHove.HasOperDefect;

                                    // Span length is the distance from the open record rounded up.
                                    // Example: 12.3 to 17.1 is 4.8, which becomes 5, so a stored
                                    // structural score of 2 gives ScoreS 10.
                                    length = dr.Distance - dHove.Distance;
                                    length = Math.Ceiling(length);

                                    dr.GradeScoreS = dHove.GradeScoreS;
                                    dr.GradeScoreO = dHove.GradeScoreO;
                                    // Index 1 of GradeScoreS holds the score and index 0 the
                                    // grade, as written in the scoring switch below.
                                    decimal grda = (dHove.GradeScoreS != null ? dHove.GradeScoreS[1] : 0);
                                    decimal grdo = (dHove.GradeScoreO != null ? dHove.GradeScoreO[1] : 0);

                                    dr.ScoreS = grda * length;
                                    dr.ScoreO = grdo * length;

                                    dr.GradeS = dHove.GradeS;
                                    dr.GradeO = dHove.GradeO;

                                    dr.ScoreCountS = dr.ScoreS;
                                    dr.ScoreCountO = dr.ScoreO;

                                    dr.GradeCountS = dHove.GradeCountS;
                                    dr.GradeCountO = dHove.GradeCountO;

                                    // Adds (length - 1) times the score to the totals, because the
                                    // open record already counted one unit. Example: score 2 and
                                    // length 5 add 8.
                                    or.StructuralTotal = or.StructuralTotal - grda + length * grda;
                                    or.OperatingTotal = or.OperatingTotal - grdo + length * grdo;

                                    // A start record marked "S" has all its scores and grades
                                    // cleared, so the span is carried only by this closing record.
                                    if (dHove.ContinuousDefect == "S")
                                    {
                                        dHove.ScoreS = dHove.ScoreO = dHove.ScoreH = 0;
                                        dHove.GradeS = dHove.GradeO = dHove.GradeH = 0;

                                        dHove.ScoreCountS = dHove.ScoreCountO = dHove.ScoreCountH = 0;
                                        dHove.GradeCountS = dHove.GradeCountO = dHove.GradeCountH = 0;

                                        dHove.HasStructDefect = false;
                                        dHove.HasOperDefect = false;
                                    }

                                    // The pair is closed, and a record marked "C" reopens the
                                    // number so the next record measures from here. Both outcomes
                                    // skip fresh catalog scoring.
                                    hContinuous.Remove(dr.ContinuousDefectNo);

                                    if (dr.ContinuousDefect == "C")
                                    {
                                        hContinuous.Add(dr.ContinuousDefectNo, dr);
                                        isContinuous = true;
                                    }
                                    else
                                    {
                                        isUnique = true;
                                    }
                                }
                            }

                            // Only first occurrences and defects without a continuous number are
                            // scored from the catalog here.
                            if (!isUnique && !isContinuous)
                            {
                                m_defScore.Clear();
                                // The rating's Score text is parsed into the shared m_defScore
                                // buffer, which is cleared first so earlier defects don't leak in.
                                Parse(defect.Score, m_defScore);

                                // k = 1 is structural and k = 2 is operating, and each indexes
                                // SCORE_COLS, GRADE_COLS, INTERIM_SCORE and the count columns.
                                for (int k = 1; k < 3; k++)
                                {
                                    sgDef = Evaluate((ScoreClassType)(k + 1), m_defScore, dr, 0);

                                    if (sgDef.m_isValid)
                                    {
                                        score = sgDef.m_score.ToDecimal(4, 0);
                                        dr[SCORE_COLS[k]] = score;
                                        // The stored score is translated into a grade through the
                                        // interim list for this k.
                                        gradeScore = TranslateByList(dr[SCORE_COLS[k]].ToDecimal(4, 0), INTERIM_SCORE[k], false).m_grade.ToDecimal(4, 0);
                                        dr[GRADE_COLS[k]] = gradeScore;
                                        switch (k)
                                        {
                                            case 1:
                                                dr.ScoreClass |= ScoreClassType.Structural;
                                                dr.HasStructDefect = true;
                                                // The grade and score pair is kept so a later
                                                // continuous record can copy it.
                                                dr.GradeScoreS = new decimal[] { gradeScore, score };
                                                break;
                                            case 2:
                                                dr.ScoreClass |= ScoreClassType.Operating;
                                                dr.HasOperDefect = true;
                                                dr.GradeScoreO = new decimal[] { gradeScore, score };
                                                break;
                                        }
                                        dr[SCORE_CNT_COLS[k]] = score;
                                        dr[GRADE_CNT_COLS[k]] = gradeScore;
                                    }
                                }
                            }

                            // Set for every defect whose rating had a grade or a score, including
                            // continuous copies and skipped uniques.
                            dr.HasScoring = true;

                            if (m_defCalculated != null)
                            {
                                // Raises the calculated callback once per scored defect, after its
                                // fields are filled.
                                m_defCalculated(this, dr);
                            }
                        }
                    }
                }
                // Set for every defect, including ones with no catalog rating or a rejected
                // quantification.
                dr.IsCalculated = true;
            }
        }
        #endregion
    }
}
