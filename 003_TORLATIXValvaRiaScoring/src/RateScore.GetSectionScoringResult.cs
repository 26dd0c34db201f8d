/*
 * Turns one section record into a ScoringResult for the catalog style that the flag set selects.
 * It copies the record key and may add one nested result per defect. It then appends statistic
 * entries in a fixed order, each only when its flag test passes: DEF or HYD, then STR, then OPE,
 * then SE1 to SE5, then a second DEF. Every entry is filled from figures already stored on the
 * ObjectRecord, so nothing is computed here, only selected and copied. Meanwhile a running
 * highestGrade is folded across the blocks and returned with the standard name and valuation date.
 */
#nullable enable

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using Microsoft.Win32;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Scoring
    {
        /// <summary>
        /// Reads mostly from objRec but also writes to it: the STR and OPE branches for the
        /// _29_DDMS_CD535Type and _03_EnglishType styles overwrite objRec.StructuralPeak and
        /// objRec.OperatingPeak with the matching grade, so callers reading those fields afterwards
        /// see grades, not peaks.
        /// </summary>
        private static ScoringResult GetSectionScoringResult(Guid catalogPk, Guid profilePk, Guid? UnderlayingTemplate, string m_scoringStandard, CatalogStyleFlags m_styleFlags, ObjectRecord objRec, DateTime valuationDate)
        {
            // Grade forced into both statistics and the overall result when a _29_DDMS_CD535Type
            // record has DataState "9".
            int iQuickCheckRatingLimitGrade = 9;

            ScoringResult result = new ScoringResult();

            result.PK = objRec.Key;

            //--------------------------
            //- Sektionsstatistik
            //--------------------------


            bool isPlainPiping = m_styleFlags._29_DDMS_CD535Type && (
                                   string.IsNullOrEmpty(objRec.DataState) || objRec.DataState == "1" || objRec.DataState == "11");

            // True only for _29_DDMS_CD535Type records that have zero inspected length, DataState
            // "1" or "9", bit 0x400 of ControlFlag clear and no defect other than START and END
            // markers; an empty defect list counts as zero. It later lets a nonzero DrainCoeff or
            // WaterCoeff replace the HighestGrade of the STR and OPE entries.
            bool hasDataStateWithoutDefects = m_styleFlags._29_DDMS_CD535Type &&
                                              objRec.InspectedLength == 0m &&
                                              (objRec.DataState == "1" || objRec.DataState == "9")
                                              && (objRec.ControlFlag & 0x400) == 0 &&
                                              objRec.Defects.Count(x => x.Code != "START" && x.Code != "END") == 0;

            // Per-defect results are built for every style except _06_JapanType and
            // _29_DDMS_CD535Type; a _29 record still gets them when isPlainPiping holds, that is
            // DataState null, empty, "1" or "11". A record with _06 set and _29 not set never gets
            // them.
            if ( (m_styleFlags._06_JapanType == false && m_styleFlags._29_DDMS_CD535Type == false) || isPlainPiping)
            {
                foreach (DefectRecord d in objRec.Defects)
                {
                    // Each DefectRecord goes through the DefectRecord overload of this method with
                    // the same catalog, profile, template, standard and date, so the defect
                    // results share the section's valuation context and keep the order of
                    // objRec.Defects.
                    result.Defects.Add(GetSectionScoringResult(catalogPk, profilePk, UnderlayingTemplate, m_scoringStandard, m_styleFlags, d, valuationDate));
                }
            }


            // Folded across all later blocks: most branches raise it to the larger grade, the
            // _16_DWAM149Type branches keep the smallest positive peak, and the _22/_30 branch,
            // the _29 DataState "0"/"9" cases and the _28 step at the end assign it outright. It
            // stays 0 if no branch touches it.
            decimal highestGrade = 0m;


            //--------------------------
            //- Statistik (Sektionsübergreifend)
            //--------------------------
            if (m_styleFlags._06_JapanType || m_styleFlags._10_IsybauOldType || m_styleFlags._11_ATVM143Type || m_styleFlags._13_IsybauXMLType || m_styleFlags._14_DanDasType || m_styleFlags._22_QuickView || m_styleFlags._25_Rapport145Type || m_styleFlags._30_NetherlandType || m_styleFlags._31_Rapport234Type)
            {
                // All constructor arguments are null, so an entry carries only what is assigned
                // afterwards; a flag combination that reaches none of the inner branches still
                // yields a DEF entry holding just the header fields set next.
                ScoringStatisticResult ssr = new ScoringStatisticResult(null, null, null, null, null, null, null, null, null, null, null, null, null
                , null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                result.Statistics.Add(ssr);


                // Header fields shared by every statistic entry; the same eight assignments are
                // repeated in each block below, so adding a header field means changing all of
                // them.
                ssr.Type = "DEF";
                ssr.Catalog_REF = catalogPk;
                ssr.Profile_REF = profilePk;
                ssr.Template_REF = UnderlayingTemplate;
                ssr.ValuationMethod = m_scoringStandard;
                ssr.ValuationDate = valuationDate;
                ssr.DefectCount = (int)objRec.SysDefCount;
                ssr.SurveyLength = objRec.SectionLength;

                // The inner branches form an else-if chain, so the first match wins and _06 is
                // tested first. A record with both _13_IsybauXMLType and _22_QuickView fails the
                // _13 guard and, unless _14_DanDasType is also set, lands in the _22 branch.
                if (m_styleFlags._06_JapanType)
                {
                    ssr.InterimGradeAuto = objRec.GradeCountH;
                    ssr.InterimScoreAuto = objRec.GradeCountS;
                    ssr.FinalGradeAuto = objRec.GradeCountO;
                    ssr.FinalScoreAuto = objRec.ScoreCountH;
                    ssr.TotalScore = objRec.ScoreCountS;
                    ssr.PeakScore = objRec.ScoreCountO;
                    ssr.MeanScore = objRec.HydraulicTotal;
                    ssr.QuickScore = objRec.HydraulicQuick;
                    ssr.FinalQuickScore = objRec.OperatingQuick;
                    ssr.DefectGrade = objRec.Grade;
                    if (objRec.Grade > highestGrade) highestGrade = objRec.Grade;
                }
                else if (m_styleFlags._07_MedellinType)
                {
                }
                else if (m_styleFlags._10_IsybauOldType)
                {
                    ssr.HighestScore = objRec.SysMaxScore;
                    ssr.HighestGrade = objRec.SysMaxGrade;
                    ssr.AdditionScore = (decimal)objRec.StatePoints;
                    ssr.TotalScore = objRec.Score;
                    ssr.DefectGrade = objRec.Grade;
                    if (objRec.SysMaxGrade > highestGrade) highestGrade = objRec.SysMaxGrade;
                }
                else if (m_styleFlags._11_ATVM143Type)
                {
                    ssr.HighestGrade = objRec.SysMaxGrade;
                    ssr.TotalScore = objRec.OperatingTotal;
                    ssr.MeanScore = objRec.Score;
                    // The cast truncates toward zero before formatting, so an OperatingPeak of 3.7
                    // is stored as the text "3".
                    ssr.ValuationText = ((int)objRec.OperatingPeak).ToString();
                    // Grade, not the SysMaxGrade written to HighestGrade above, is what feeds the
                    // overall result in this branch.
                    if (objRec.Grade > highestGrade) highestGrade = objRec.Grade;
                }
                else if (m_styleFlags._13_IsybauXMLType && m_styleFlags._22_QuickView == false)
                {
                    ssr.InterimScoreAuto = objRec.SysMaxScore;
                    ssr.InterimGradeAuto = objRec.SysDefPeak;
                    ssr.ScoreFactor = objRec.SysDefLength;
                    ssr.AdditionScore = objRec.SysAddOnPoints;
                    ssr.FinalScoreAuto = objRec.Score;
                    ssr.FinalGradeAuto = objRec.Grade;
                    if (objRec.Grade > highestGrade) highestGrade = objRec.Grade;
                }
                else if (m_styleFlags._14_DanDasType)
                {
                    ssr.TotalScore = objRec.SysDefMean;
                    ssr.PeakScore = objRec.SysDefPeak;
                    ssr.MeanScore = objRec.SysMaxScore;
                    ssr.HighestGrade = objRec.SysMaxGrade;
                    if (objRec.SysMaxGrade > highestGrade) highestGrade = objRec.SysMaxGrade;
                }
                else if (m_styleFlags._22_QuickView || m_styleFlags._30_NetherlandType)
                {
                    ssr.FinalGradeAuto = objRec.HydraulicPeak;
                    // Plain assignment rather than a maximum: the overall grade becomes
                    // HydraulicPeak even when it is lower than the current value, though later
                    // blocks may still change it.
                    highestGrade = objRec.HydraulicPeak;
                }
                else if (m_styleFlags._25_Rapport145Type || m_styleFlags._31_Rapport234Type)
                {
                    // Ceiling rounds up to a whole number, so 12.1 becomes 13 while 12.0 stays 12.
                    ssr.TotalScore = Math.Ceiling(objRec.SysMaxScore); //batmaxpunktzahl auf ganzzahl setzen für auswertung ralpport145
                    ssr.PeakScore = objRec.SysDefPeak; //batschlechtester balken für auswertung ralpport145
                    ssr.MeanScore = objRec.SysDefMean; //Durchschnitt defekte für auswertung ralpport145
                    ssr.HighestGrade = objRec.SysMaxGrade;
                    if (objRec.SysMaxGrade > highestGrade) highestGrade = objRec.SysMaxGrade;

                }
            }
            else if (m_styleFlags._16_DWAM149Type || m_styleFlags._07_MedellinType)
            {

                // Reached only when none of the DEF flags above is set, so this pair yields either
                // a DEF entry or a HYD entry, never both; DefectCount here counts hydraulic
                // defects.
                ScoringStatisticResult ssrh = new ScoringStatisticResult(null, null, null, null, null, null, null, null, null, null, null, null, null
                , null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                result.Statistics.Add(ssrh);

                ssrh.Type = "HYD";
                ssrh.Catalog_REF = catalogPk;
                ssrh.Profile_REF = profilePk;
                ssrh.Template_REF = UnderlayingTemplate;
                ssrh.ValuationMethod = m_scoringStandard;
                ssrh.ValuationDate = valuationDate;
                ssrh.DefectCount = (int)objRec.HydraulicCount;
                ssrh.SurveyLength = objRec.SectionLength;

                // _07 is tested first, so a record carrying both _07_MedellinType and
                // _16_DWAM149Type is filled by the _07 branch only.
                if (m_styleFlags._07_MedellinType)
                {
                    ssrh.TotalScore = objRec.HydraulicTotal;
                    ssrh.DefectGrade = objRec.GradeH;
                    if (objRec.GradeH > highestGrade) highestGrade = objRec.GradeH;
                }

                else if (m_styleFlags._16_DWAM149Type)
                {
                    ssrh.HighestGrade = objRec.HydraulicPeak;
                    ssrh.InterimScoreAuto = objRec.HydraulicOveral;
                    ssrh.HighestScore = objRec.HydraulicTotal;
                    ssrh.MeanScore = objRec.HydraulicMean;
                    ssrh.ScoreFactor = objRec.HydraulicCount;
                    ssrh.TotalScore = objRec.ScoreH;
                    ssrh.ValuationText = objRec.SysMaxScore.ToString();
                    // Keeps the smallest positive peak instead of the largest. Trace: highestGrade
                    // 0 and HydraulicPeak 3 give 3 because highestGrade < 1; a StructuralPeak of 2
                    // then lowers it to 2; an OperatingPeak of 4 leaves it at 2. A peak of 0 never
                    // replaces anything.
                    if (objRec.HydraulicPeak > 0 && (objRec.HydraulicPeak < highestGrade || highestGrade < 1))
                        highestGrade = objRec.HydraulicPeak;

                }

            }


            // Strukturstatistik (Region allgemein)
            if (m_styleFlags._03_EnglishType || m_styleFlags._16_DWAM149Type || m_styleFlags._07_MedellinType)
            {
                // Added for _03_EnglishType, _16_DWAM149Type or _07_MedellinType; the _15, _28,
                // _29 and _26 branches inside are reached only when one of these three is also
                // set.
                ScoringStatisticResult ssrs = new ScoringStatisticResult(null, null, null, null, null, null, null, null, null, null, null, null, null
                , null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                result.Statistics.Add(ssrs);

                ssrs.Type = "STR";
                ssrs.Catalog_REF = catalogPk;
                ssrs.Profile_REF = profilePk;
                ssrs.Template_REF = UnderlayingTemplate;
                ssrs.ValuationMethod = m_scoringStandard;
                ssrs.ValuationDate = valuationDate;
                ssrs.DefectCount = (int)objRec.StructuralCount;
                ssrs.SurveyLength = objRec.SectionLength;

                // The first match wins: _15 is tested before _28, _29, _03, _07, _16 and _26, so a
                // record carrying several style flags is filled by the earliest of them.
                if (m_styleFlags._15_PACPType)
                {
                    ssrs.QuickScore = objRec.StructuralQuick;
                    ssrs.FinalQuickScore = objRec.HydraulicQuick;
                    ssrs.TotalScore = objRec.StructuralTotal;
                    ssrs.PeakScore = objRec.StructuralOveral;
                    // Math.Round on decimal rounds halves to even by default, so 2.25 becomes 2.2
                    // and 2.35 becomes 2.4.
                    ssrs.MeanScore = Math.Round(objRec.StructuralMean, 1);
                    ssrs.HighestGrade = Math.Round(objRec.StructuralOveralIndex, 1);
                    // GradeScoreS is read at indices 1 to 5 and index 0 is not used here; the
                    // array needs at least six entries or this throws.
                    ssrs.GradeScore1 = objRec.GradeScoreS[1];
                    ssrs.GradeScore2 = objRec.GradeScoreS[2];
                    ssrs.GradeScore3 = objRec.GradeScoreS[3];
                    ssrs.GradeScore4 = objRec.GradeScoreS[4];
                    ssrs.GradeScore5 = objRec.GradeScoreS[5];
                    ssrs.LoF = Math.Round(objRec.OverallLoF, 1);
                    // A missing CoF stays null instead of becoming 0.
                    ssrs.CoF = objRec.ObjectCoF.HasValue ? Math.Round(objRec.ObjectCoF.Value, 1) : (decimal?)null;
                    // The overall grade uses the unrounded StructuralPeak, not the rounded index
                    // written to HighestGrade.
                    if (objRec.StructuralPeak > highestGrade) highestGrade = objRec.StructuralPeak;
                }
                else if (m_styleFlags._28_WRCDomesticDrainType)
                {
                    // Only the quick score is copied here; the _28 overall grade is set at the end
                    // from OperatingPeak.
                    ssrs.FinalQuickScore = objRec.OperatingQuick;
                }
                else if (m_styleFlags._29_DDMS_CD535Type)
                {
                    // DataState "0" blanks the scores and forces grade 0, overwriting any higher
                    // value left by earlier blocks; "9" forces iQuickCheckRatingLimitGrade
                    // instead; any other state copies the structural figures.
                    if (objRec.DataState == "0")
                    {
                        ssrs.TotalScore = null;
                        ssrs.PeakScore = null;
                        ssrs.MeanScore = null;
                        ssrs.HighestGrade = 0;
                        highestGrade = 0;
                    }
                    else if (objRec.DataState == "9")
                    {

                        ssrs.TotalScore = null;
                        ssrs.PeakScore = null;
                        ssrs.MeanScore = null;
                        ssrs.HighestGrade = iQuickCheckRatingLimitGrade;
                        highestGrade = iQuickCheckRatingLimitGrade;
                    }
                    else
                    {
                        ssrs.TotalScore = objRec.StructuralTotal;
                        ssrs.PeakScore = objRec.StructuralPeak;
                        ssrs.MeanScore = objRec.StructuralMean;
                        ssrs.HighestGrade = objRec.StructuralGrade;
                        // Writes back into the record: after this, StructuralPeak holds the grade,
                        // and the caller sees that value once the method returns.
                        objRec.StructuralPeak = objRec.StructuralGrade;
                        if (objRec.StructuralGrade > highestGrade) highestGrade = objRec.StructuralGrade;
                    }

                    // Changes only this entry, not highestGrade. Trace: DataState "9", zero
                    // inspected length, no real defects and DrainCoeff 3 set the entry's
                    // HighestGrade to 3, while the result's HighestGrade stays 9. A zero
                    // DrainCoeff keeps the value set above.
                    if (hasDataStateWithoutDefects)
                    {
                        if (objRec.DrainCoeff != 0m)
                        {
                            ssrs.HighestGrade = objRec.DrainCoeff;
                        }

                    }
                }
                else if (m_styleFlags._03_EnglishType && !m_styleFlags._26_NZPIMType)
                {
                    // English records that also carry _26_NZPIMType skip this branch and fall to
                    // the _26 branch below, which also fills AverageGrade.
                    ssrs.TotalScore = objRec.StructuralTotal;
                    ssrs.PeakScore = objRec.StructuralPeak;
                    ssrs.MeanScore = objRec.StructuralMean;
                    ssrs.HighestGrade = objRec.StructuralGrade;
                    // Same write-back into the record as the _29 branch.
                    objRec.StructuralPeak = objRec.StructuralGrade;
                    if (objRec.StructuralGrade > highestGrade) highestGrade = objRec.StructuralGrade;
                }
                else if (m_styleFlags._07_MedellinType)
                {
                    // These figures do not touch highestGrade; for _07 the overall grade is raised
                    // only in the HYD block, from GradeH.
                    ssrs.TotalScore = objRec.StructuralTotal;
                    ssrs.DefectGrade = objRec.GradeS;
                }

                else if (m_styleFlags._16_DWAM149Type)
                {
                    ssrs.HighestGrade = objRec.StructuralPeak;
                    ssrs.InterimScoreAuto = objRec.StructuralOveral;
                    ssrs.HighestScore = objRec.StructuralTotal;
                    ssrs.MeanScore = objRec.StructuralMean;
                    ssrs.ScoreFactor = objRec.StructuralCount;
                    ssrs.TotalScore = objRec.ScoreS;
                    ssrs.ValuationText = objRec.SysMaxScore.ToString();
                    // Same smallest-positive rule as the HYD block, continuing from the value that
                    // block left.
                    if (objRec.StructuralPeak > 0 && (objRec.StructuralPeak < highestGrade || highestGrade < 1))
                        highestGrade = objRec.StructuralPeak;

                }

                else if (m_styleFlags._26_NZPIMType)
                {
                    ssrs.TotalScore = objRec.StructuralTotal;
                    ssrs.PeakScore = objRec.StructuralPeak;
                    ssrs.MeanScore = objRec.StructuralMean;
                    ssrs.HighestGrade = objRec.StructuralGrade;
                    ssrs.AverageGrade = objRec.StructuralOveral;

                    if (objRec.StructuralGrade > highestGrade) highestGrade = objRec.StructuralGrade;
                }
            }

            // Betriebsstatistik (Project/Region allgemein)
            if (m_styleFlags._03_EnglishType || m_styleFlags._16_DWAM149Type || m_styleFlags._07_MedellinType)
            {
                // The OPE entry uses the same outer flag test and inner branch order as STR but is
                // filled from the Operating fields; because it runs after STR, its grade logic
                // starts from what STR left.
                ScoringStatisticResult ssrp = new ScoringStatisticResult(null, null, null, null, null, null, null, null, null, null, null, null, null
                , null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                result.Statistics.Add(ssrp);

                ssrp.Type = "OPE";
                ssrp.Catalog_REF = catalogPk;
                ssrp.Profile_REF = profilePk;
                ssrp.Template_REF = UnderlayingTemplate;
                ssrp.ValuationMethod = m_scoringStandard;
                ssrp.ValuationDate = valuationDate;
                ssrp.DefectCount = (int)objRec.OperatingCount;
                ssrp.SurveyLength = objRec.SectionLength;

                if (m_styleFlags._15_PACPType)
                {
                    ssrp.QuickScore = objRec.OperatingQuick;
                    ssrp.FinalQuickScore = objRec.HydraulicQuick;
                    ssrp.TotalScore = objRec.OperatingTotal;
                    ssrp.PeakScore = objRec.OperatingOveral;
                    ssrp.MeanScore = Math.Round(objRec.OperatingMean, 1);
                    ssrp.HighestGrade = Math.Round(objRec.OperatingOveralIndex, 1);
                    ssrp.GradeScore1 = objRec.GradeScoreO[1];
                    ssrp.GradeScore2 = objRec.GradeScoreO[2];
                    ssrp.GradeScore3 = objRec.GradeScoreO[3];
                    ssrp.GradeScore4 = objRec.GradeScoreO[4];
                    ssrp.GradeScore5 = objRec.GradeScoreO[5];
                    ssrp.LoF = Math.Round(objRec.OverallLoF, 1);
                    ssrp.CoF = objRec.ObjectCoF.HasValue ? Math.Round(objRec.ObjectCoF.Value, 1) : (decimal?)null;
                    if (objRec.OperatingPeak > highestGrade) highestGrade = objRec.OperatingPeak;
                }
                else if (m_styleFlags._28_WRCDomesticDrainType)
                {
                    // Thresholds on OperatingPeak: 10 or more gives the txtSecNotServiceable text
                    // (for example 12), above 0 and below 10 gives txtSecServiceable (for example
                    // 4), and 0 or less leaves the quick score null.
                    if (objRec.OperatingPeak >= 10)
                        ssrp.FinalQuickScore = Translation.Txt(CLASS_NAME_NEW, "txtSecNotServiceable", "Not Serviceable");
                    else if (objRec.OperatingPeak > 0)
                        ssrp.FinalQuickScore = Translation.Txt(CLASS_NAME_NEW, "txtSecServiceable", "Serviceable");
                    else
                        ssrp.FinalQuickScore = null;
                }
                else if (m_styleFlags._29_DDMS_CD535Type)
                {
                    // Runs after the STR block, so for DataState "0" and "9" it assigns
                    // highestGrade the same value again, and for any other state it takes the
                    // larger of the operating grade and whatever STR left.
                    if (objRec.DataState == "0")
                    {
                        ssrp.TotalScore = null;
                        ssrp.PeakScore = null;
                        ssrp.MeanScore = null;
                        ssrp.HighestGrade = 0;
                        highestGrade = 0;
                    }
                    else if (objRec.DataState == "9")
                    {

                        ssrp.TotalScore = null;
                        ssrp.PeakScore = null;
                        ssrp.MeanScore = null;
                        ssrp.HighestGrade = iQuickCheckRatingLimitGrade;
                        highestGrade = iQuickCheckRatingLimitGrade;
                    }
                    else
                    {
                        ssrp.TotalScore = objRec.OperatingTotal;
                        ssrp.PeakScore = objRec.OperatingPeak;
                        ssrp.MeanScore = objRec.OperatingMean;
                        ssrp.HighestGrade = objRec.OperatingGrade;
                        // Write-back into the record as in STR. In this chain the _28 branch is
                        // tested first, so the _28 step at the end reads an OperatingPeak that
                        // this line has not changed.
                        objRec.OperatingPeak = objRec.OperatingGrade;
                        if (objRec.OperatingGrade > highestGrade) highestGrade = objRec.OperatingGrade;
                    }

                    // As in the STR block, a nonzero WaterCoeff replaces only this entry's
                    // HighestGrade.
                    if (hasDataStateWithoutDefects)
                    {
                        if (objRec.WaterCoeff != 0m)
                        {
                            ssrp.HighestGrade = objRec.WaterCoeff;
                        }
                    }
                }
                else if (m_styleFlags._03_EnglishType && !m_styleFlags._26_NZPIMType)
                {
                    ssrp.TotalScore = objRec.OperatingTotal;
                    ssrp.PeakScore = objRec.OperatingPeak;
                    ssrp.MeanScore = objRec.OperatingMean;
                    ssrp.HighestGrade = objRec.OperatingGrade;
                    objRec.OperatingPeak = objRec.OperatingGrade;
                    if (objRec.OperatingGrade > highestGrade) highestGrade = objRec.OperatingGrade;
                }

                else if (m_styleFlags._07_MedellinType)
                {
                    ssrp.TotalScore = objRec.OperatingTotal;
                    ssrp.DefectGrade = objRec.GradeO;
                }

                else if (m_styleFlags._16_DWAM149Type)
                {
                    ssrp.HighestGrade = objRec.OperatingPeak;
                    ssrp.InterimScoreAuto = objRec.OperatingOveral;
                    ssrp.HighestScore = objRec.OperatingTotal;
                    ssrp.MeanScore = objRec.OperatingMean;
                    ssrp.ScoreFactor = objRec.OperatingCount;
                    ssrp.TotalScore = objRec.ScoreO;
                    ssrp.ValuationText = objRec.SysMaxScore.ToString();
                    // Same smallest-positive rule, continuing from the value the HYD and STR
                    // blocks left.
                    if (objRec.OperatingPeak > 0 && (objRec.OperatingPeak < highestGrade || highestGrade < 1))
                        highestGrade = objRec.OperatingPeak;
                }

                else if (m_styleFlags._26_NZPIMType)
                {
                    ssrp.TotalScore = objRec.OperatingTotal;
                    ssrp.PeakScore = objRec.OperatingPeak;
                    ssrp.MeanScore = objRec.OperatingMean;
                    ssrp.HighestGrade = objRec.OperatingGrade;
                    ssrp.AverageGrade = objRec.OperatingOveral;

                    if (objRec.OperatingGrade > highestGrade) highestGrade = objRec.OperatingGrade;
                }
            }



            if (m_styleFlags._07_MedellinType)
            {
                // Five entries come from MedellinSegmentScore and MedellinSegmentGrade at indices
                // 0 to 4, so both arrays need at least five items; each entry reuses the section's
                // HydraulicCount as its DefectCount.
                for (int xIndex = 0; xIndex < 5; xIndex++)
                {

                    ScoringStatisticResult ssrm = new ScoringStatisticResult(null, null, null, null, null, null, null, null, null, null, null, null, null
                    , null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    result.Statistics.Add(ssrm);

                    // xIndex 0 gives "SE1" and xIndex 4 gives "SE5".
                    ssrm.Type = "SE" + (xIndex + 1);
                    ssrm.Catalog_REF = catalogPk;
                    ssrm.Profile_REF = profilePk;
                    ssrm.Template_REF = UnderlayingTemplate;
                    ssrm.ValuationMethod = m_scoringStandard;
                    ssrm.ValuationDate = valuationDate;
                    ssrm.DefectCount = (int)objRec.HydraulicCount;
                    ssrm.SurveyLength = objRec.SectionLength;

                    ssrm.TotalScore = objRec.MedellinSegmentScore[xIndex];
                    ssrm.DefectGrade = objRec.MedellinSegmentGrade[xIndex];
                }
            }

            // Defektstatistik (Keine Region)
            if (m_styleFlags.BitMask == 4194320)
            {

                ScoringStatisticResult ssrd = new ScoringStatisticResult(null, null, null, null, null, null, null, null, null, null, null, null, null
                , null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                result.Statistics.Add(ssrd);

                ssrd.Type = "DEF";
                ssrd.Catalog_REF = catalogPk;
                ssrd.Profile_REF = profilePk;
                ssrd.Template_REF = UnderlayingTemplate;
                ssrd.ValuationMethod = m_scoringStandard;
                ssrd.ValuationDate = valuationDate;
                ssrd.DefectCount = (int)objRec.SysDefCount;
                ssrd.SurveyLength = objRec.SectionLength;

                ssrd.HighestGrade = objRec.SysMaxGrade;
                ssrd.AverageGrade = objRec.SysDefMean;
                if (objRec.SysMaxGrade > highestGrade) highestGrade = objRec.SysMaxGrade;
            }

            if (m_styleFlags._28_WRCDomesticDrainType)
            {
                // Replaces highestGrade outright with OperatingPeak, discarding everything folded
                // so far, and mirrors it into RateValue; RateManual takes OperatingQuick.
                highestGrade = objRec.OperatingPeak;
                result.RateManual = objRec.OperatingQuick;
                result.RateValue = highestGrade;
            }

            // Set for every style; HighestGrade is the folded value, or 0 if no branch touched it.
            result.RateText = m_scoringStandard;
            result.RateDate = valuationDate;
            result.HighestGrade = highestGrade;
            return result;
        }
    }
}
