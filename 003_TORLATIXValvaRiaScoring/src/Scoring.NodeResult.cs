/*
 * Turns one inspected node record into a scoring result, picking from the catalog style flags
 * which statistic rows to emit and which record fields go into them. The Japan, Isybau, ATVM143,
 * DanDas and Rapport flags produce a single DEF row. The DWAM149 flag produces HYD, STR and OPE
 * rows. The English flag produces STR and OPE rows, and with PACP also eleven component pairs. A
 * local grade is carried through the rows in the order they are built and becomes the overall
 * Rate. A WRC domestic drain record finally has that grade replaced by its operating peak.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.NodeScoring;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.SectionScoring;
using System;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Scoring
{
  public partial class Scoring
  {
    /// <summary>
    /// Builds one ScoringResult for a node record: one statistic row per applicable kind (DEF, HYD,
    /// STR, OPE, and per-component rows), plus a result per attached defect. The running "index"
    /// tracks the grade that ends up in Rate; the WRC domestic drain branch replaces it with the
    /// operating peak.
    /// </summary>
    private static ScoringObjects.ScoringResult GetNodeScoringResult(Guid catalogPk, Guid profilePk, Guid? UnderlayingTemplate, string m_scoringStandard, CatalogStyleFlags m_styleFlags, ObjectRecord objRec, DateTime valuationDate)
    {
      // Grade written to HighestGrade and to the running index by the DDMS branches when DataState
      // is "9"; it replaces whatever grade the index held rather than competing with it.
      int notInspectedGrade = 9;
      ScoringObjects.ScoringResult scoringResult = new ScoringObjects.ScoringResult();
      scoringResult.PK = objRec.Key;
      // True only under the DDMS flag, and only when DataState is null, empty, "1" or "11"; with
      // DataState "0" or "9" the defects are left out.
      bool includeDefects = m_styleFlags._29_DDMS_CD535Type && (string.IsNullOrEmpty(objRec.DataState) || objRec.DataState == "1" || objRec.DataState == "11");
      // All four conditions must hold: DDMS flag, zero inspected length, DataState "9" and bit
      // 1024 of ControlFlag clear. For example, a ControlFlag of 1024 makes this false. It is only
      // read by the DDMS branches, to swap HighestGrade for a coefficient.
      bool uninspected = m_styleFlags._29_DDMS_CD535Type && objRec.InspectedLength == 0.0m && objRec.DataState == "9" && (objRec.ControlFlag & 1024L) == 0L;
      // Defects are nested when neither the Japan nor the DDMS flag is set, or when includeDefects
      // holds; a Japan record without the DDMS flag never gets defect results.
      if (((!m_styleFlags._06_JapanType && !m_styleFlags._29_DDMS_CD535Type) | includeDefects))
      {
        foreach (var def in objRec.Defects)
        {
          // Each defect is scored by this same method with the same catalog, profile, template,
          // standard and date, so its own Defects are visited in turn and the nesting follows the
          // record tree.
          var result = GetNodeScoringResult(catalogPk, profilePk, UnderlayingTemplate, m_scoringStandard, m_styleFlags, def, valuationDate);
          scoringResult.Defects.Add(result);
        }
      }
      // Starts at 0. Most branches raise it to the larger grade, the DWAM149 branches lower it to
      // the smallest positive peak, and the DDMS and QuickView branches assign it outright.
      decimal index = 0;
      // Builds a bare row that carries only the references, date, length and the given grade in
      // TotalScore, with every other score set to null. It is called only after Rate is fixed, so
      // component rows never change the rate.
      Action<string, int> RuleFactory = delegate (string type, int grade)
      {
        var r = new ScoringObjects.ScoringStatisticResult();
        scoringResult.Statistics.Add(r);
        r.Type = type;
        r.Catalog_REF = catalogPk;
        r.Profile_REF = profilePk;
        r.Template_REF = UnderlayingTemplate;
        r.ValuationMethod = m_scoringStandard;
        r.ValuationDate = valuationDate;
        r.DefectCount = null;
        r.SurveyLength = objRec.SectionLength;
        r.QuickScore = null;
        r.FinalQuickScore = null;
        r.TotalScore = grade;
        r.PeakScore = null;
        r.MeanScore = null;
        r.HighestGrade = null;
        r.GradeScore1 = null;
        r.GradeScore2 = null;
        r.GradeScore3 = null;
        r.GradeScore4 = null;
        r.GradeScore5 = null;
        r.LoF = null;
        r.CoF = null;
      };
      // Only the first inner branch whose flag matches runs; for example, a record with both the
      // Japan and Rapport145 flags is filled by the Japan branch.
      if (m_styleFlags._06_JapanType || m_styleFlags._10_IsybauOldType || m_styleFlags._11_ATVM143Type || m_styleFlags._13_IsybauXMLType || m_styleFlags._14_DanDasType || m_styleFlags._25_Rapport145Type || m_styleFlags._31_Rapport234Type)
      {
        var r = new ScoringObjects.ScoringStatisticResult();
        scoringResult.Statistics.Add(r);
        r.Type = "DEF";
        r.Catalog_REF = catalogPk;
        r.Profile_REF = profilePk;
        r.Template_REF = UnderlayingTemplate;
        r.ValuationMethod = m_scoringStandard;
        r.ValuationDate = valuationDate;
        r.DefectCount = (int)objRec.SysDefCount;
        r.SurveyLength = objRec.SectionLength;
        if (m_styleFlags._06_JapanType)
        {
          r.InterimGradeAuto = objRec.GradeCountH;
          r.InterimScoreAuto = objRec.GradeCountS;
          r.FinalGradeAuto = objRec.GradeCountO;
          r.FinalScoreAuto = objRec.ScoreCountH;
          r.DefectGrade = objRec.Grade;
          if (objRec.Grade > index) index = objRec.Grade;
        }
        else if (m_styleFlags._10_IsybauOldType)
        {
          r.HighestScore = objRec.SysMaxScore;
          r.HighestGrade = objRec.SysMaxGrade;
          r.AdditionScore = objRec.StatePoints;
          r.TotalScore = objRec.Score;
          r.DefectGrade = objRec.Grade;
          if (objRec.SysMaxGrade > index) index = objRec.SysMaxGrade;
        }
        else if (m_styleFlags._11_ATVM143Type)
        {
          r.HighestGrade = objRec.SysMaxGrade;
          r.TotalScore = objRec.OperatingTotal;
          r.MeanScore = objRec.Score;
          // The int cast drops the fraction before formatting, e.g. an OperatingPeak of 3.7 is
          // stored as "3".
          r.ValuationText = ((int)objRec.OperatingPeak).ToString();
          if (objRec.Grade > index) index = objRec.Grade;
        }
        else if (m_styleFlags._13_IsybauXMLType && !m_styleFlags._22_QuickView)
        {
          r.InterimScoreAuto = objRec.SysMaxScore;
          r.InterimGradeAuto = objRec.SysDefPeak;
          r.ScoreFactor = objRec.SysDefLength;
          r.AdditionScore = objRec.SysAddOnPoints;
          r.FinalScoreAuto = objRec.Score;
          r.FinalGradeAuto = objRec.Grade;
          if (objRec.Grade > index) index = objRec.Grade;
        }
        else if (m_styleFlags._14_DanDasType)
        {
          r.HighestScore = objRec.SysMaxScore;
          r.HighestGrade = objRec.SysMaxGrade;
          r.AdditionScore = objRec.StatePoints;
          r.TotalScore = objRec.Score;
          r.DefectGrade = objRec.Grade;
          if (objRec.SysMaxGrade > index) index = objRec.SysMaxGrade;
        }
        else if (m_styleFlags._22_QuickView || m_styleFlags._30_NetherlandType)
        {
          r.FinalGradeAuto = objRec.HydraulicPeak;
          // Assigned, not compared, so the rate here is the hydraulic peak even when it is 0.
          index = objRec.HydraulicPeak;
        }
        else if (m_styleFlags._25_Rapport145Type || m_styleFlags._31_Rapport234Type)
        {
          // Rounds up, e.g. 2.1 becomes 3 while 4.0 stays 4.
          r.TotalScore = Math.Ceiling(objRec.SysMaxScore);
          r.PeakScore = objRec.SysDefPeak;
          r.MeanScore = objRec.SysDefMean;
          r.HighestGrade = objRec.SysMaxGrade;
          if (objRec.SysMaxGrade > index) index = objRec.SysMaxGrade;
        }
      }
      else if (m_styleFlags._16_DWAM149Type)
      {
        var r = new ScoringObjects.ScoringStatisticResult();
        scoringResult.Statistics.Add(r);
        r.Type = "HYD";
        r.Catalog_REF = catalogPk;
        r.Profile_REF = profilePk;
        r.Template_REF = UnderlayingTemplate;
        r.ValuationMethod = m_scoringStandard;
        r.ValuationDate = valuationDate;
        r.DefectCount = (int)objRec.HydraulicCount;
        r.SurveyLength = objRec.SectionLength;
        if (m_styleFlags._16_DWAM149Type)
        {
          r.HighestGrade = objRec.HydraulicPeak;
          r.InterimScoreAuto = objRec.HydraulicOveral;
          r.HighestScore = objRec.HydraulicTotal;
          r.MeanScore = objRec.HydraulicMean;
          r.ScoreFactor = objRec.HydraulicCount;
          r.TotalScore = objRec.ScoreH;
          // Concatenation formats SysMaxScore with its ToString, which follows the current
          // culture's number format.
          r.ValuationText = "" + objRec.SysMaxScore;
          // Takes the smallest positive peak. index starts at 0, so the first positive peak is
          // taken even though it is not smaller. Zero peaks are ignored.
          if (objRec.HydraulicPeak > 0 && (objRec.HydraulicPeak < index || index < 1))
            index = objRec.HydraulicPeak;
        }
        else
        {
          r.HighestGrade = objRec.HydraulicPeak;
          r.InterimScoreAuto = objRec.HydraulicOveral;
          r.HighestScore = objRec.HydraulicTotal;
          r.MeanScore = objRec.HydraulicMean;
          r.ScoreFactor = objRec.HydraulicCount;
          r.TotalScore = objRec.ScoreH;
          r.ValuationText = "" + objRec.SysMaxScore;
          if (objRec.HydraulicPeak > index)
            index = objRec.HydraulicPeak;
        }
      }
      // The inner branches are tried in the order PACP, WRC, DDMS, English, DWAM149, so an English
      // record that also has one of the first three flags never reaches the plain English branch.
      if (m_styleFlags._03_EnglishType || m_styleFlags._16_DWAM149Type)
      {
        var r = new ScoringObjects.ScoringStatisticResult();
        scoringResult.Statistics.Add(r);
        r.Type = "STR";
        r.Catalog_REF = catalogPk;
        r.Profile_REF = profilePk;
        r.Template_REF = UnderlayingTemplate;
        r.ValuationMethod = m_scoringStandard;
        r.ValuationDate = valuationDate;
        r.DefectCount = (int)objRec.StructuralCount;
        r.SurveyLength = objRec.SectionLength;
        if (m_styleFlags._15_PACPType)
        {
          r.QuickScore = objRec.StructuralQuick;
          r.FinalQuickScore = objRec.HydraulicQuick;
          r.TotalScore = objRec.StructuralTotal;
          r.PeakScore = objRec.StructuralOveral;
          r.MeanScore = objRec.StructuralMean;
          // HighestGrade comes from StructuralOveralIndex, while the running grade comes from
          // StructuralPeak.
          r.HighestGrade = objRec.StructuralOveralIndex;
          // GradeScoreS is read at positions 1 to 5, so it needs at least six elements; position 0
          // is not used.
          r.GradeScore1 = objRec.GradeScoreS[1];
          r.GradeScore2 = objRec.GradeScoreS[2];
          r.GradeScore3 = objRec.GradeScoreS[3];
          r.GradeScore4 = objRec.GradeScoreS[4];
          r.GradeScore5 = objRec.GradeScoreS[5];
          r.LoF = objRec.OverallLoF;
          r.CoF = objRec.ObjectCoF;
          if (objRec.StructuralPeak > index) index = objRec.StructuralPeak;
        }
        else if (m_styleFlags._28_WRCDomesticDrainType)
        {
          // Only the quick value is set here and the running grade is untouched; the WRC rate is
          // assigned after all rows.
          r.FinalQuickScore = objRec.OperatingQuick;
        }
        else if (m_styleFlags._29_DDMS_CD535Type)
        {
          // State "0" forces the grade and the running index to 0, discarding any grade collected
          // before this row.
          if (objRec.DataState == "0")
          {
            r.TotalScore = null;
            r.PeakScore = null;
            r.MeanScore = null;
            r.HighestGrade = 0;
            index = 0;
          }
          else if (objRec.DataState == "9")
          {
            r.TotalScore = null;
            r.PeakScore = null;
            r.MeanScore = null;
            r.HighestGrade = notInspectedGrade;
            index = notInspectedGrade;
          }
          else
          {
            r.TotalScore = objRec.StructuralTotal;
            r.PeakScore = objRec.StructuralPeak;
            r.MeanScore = objRec.StructuralMean;
            r.HighestGrade = objRec.StructuralGrade;
            // PeakScore has already copied the original peak, so the row keeps it while the
            // record's StructuralPeak now holds StructuralGrade.
            objRec.StructuralPeak = objRec.StructuralGrade;
            if (objRec.StructuralGrade > index) index = objRec.StructuralGrade;
          }
          // uninspected implies DataState "9", so the index is already notInspectedGrade; only the
          // row's HighestGrade is replaced by a nonzero DrainCoeff.
          if (uninspected && objRec.DrainCoeff != 0.0m)
          {
            r.HighestGrade = objRec.DrainCoeff;
          }
        }
        else if (m_styleFlags._03_EnglishType)
        {
          r.TotalScore = objRec.StructuralTotal;
          r.PeakScore = objRec.StructuralPeak;
          r.MeanScore = objRec.StructuralMean;
          r.HighestGrade = objRec.StructuralGrade;
          objRec.StructuralPeak = objRec.StructuralGrade;
          if (objRec.StructuralGrade > index) index = objRec.StructuralGrade;
        }
        else if (m_styleFlags._16_DWAM149Type)
        {
          r.HighestGrade = objRec.StructuralPeak;
          r.InterimScoreAuto = objRec.StructuralOveral;
          r.HighestScore = objRec.StructuralTotal;
          r.MeanScore = objRec.StructuralMean;
          r.ScoreFactor = objRec.StructuralCount;
          r.TotalScore = objRec.ScoreS;
          r.ValuationText = "" + objRec.SysMaxScore;
          // Same smallest-positive rule as the HYD row. For example, HYD peak 3 then structural
          // peak 2 leaves the index at 2, while a structural peak of 0 leaves it at 3.
          if (objRec.StructuralPeak > 0)
            if (objRec.StructuralPeak < index || index < 1)
              index = objRec.StructuralPeak;
        }
      }
      // Same flag gate and branch order as the STR row, so a record with STR also gets OPE.
      if (m_styleFlags._03_EnglishType || m_styleFlags._16_DWAM149Type)
      {
        var r = new ScoringObjects.ScoringStatisticResult();
        scoringResult.Statistics.Add(r);
        r.Type = "OPE";
        r.Catalog_REF = catalogPk;
        r.Profile_REF = profilePk;
        r.Template_REF = UnderlayingTemplate;
        r.ValuationMethod = m_scoringStandard;
        r.ValuationDate = valuationDate;
        r.DefectCount = (int)objRec.OperatingCount;
        r.SurveyLength = objRec.SectionLength;
        if (m_styleFlags._15_PACPType)
        {
          r.QuickScore = objRec.OperatingQuick;
          r.FinalQuickScore = objRec.HydraulicQuick;
          r.TotalScore = objRec.OperatingTotal;
          r.PeakScore = objRec.OperatingOveral;
          r.MeanScore = objRec.OperatingMean;
          r.HighestGrade = objRec.OperatingOveralIndex;
          // GradeScoreO has the same six-element requirement as GradeScoreS.
          r.GradeScore1 = objRec.GradeScoreO[1];
          r.GradeScore2 = objRec.GradeScoreO[2];
          r.GradeScore3 = objRec.GradeScoreO[3];
          r.GradeScore4 = objRec.GradeScoreO[4];
          r.GradeScore5 = objRec.GradeScoreO[5];
          r.LoF = objRec.OverallLoF;
          r.CoF = objRec.ObjectCoF;
          if (objRec.OperatingPeak > index) index = objRec.OperatingPeak;
        }
        else if (m_styleFlags._28_WRCDomesticDrainType)
        {
          // Peak 12 gives the "Not Serviceable" text, peak 4 gives "Serviceable", and peak 0 or
          // less leaves the value null.
          if (objRec.OperatingPeak >= 10) r.FinalQuickScore = Translation.Txt(CLASS_NAME_NEW, "txtNodNotServiceable", "Not Serviceable");
          else if (objRec.OperatingPeak > 0) r.FinalQuickScore = Translation.Txt(CLASS_NAME_NEW, "txtNodServiceable", "Serviceable");
          else r.FinalQuickScore = null;
        }
        else if (m_styleFlags._29_DDMS_CD535Type)
        {
          // DataState is the same record field the STR row tested, so this row applies the same 0
          // or notInspectedGrade outcome to the index.
          if (objRec.DataState == "0")
          {
            r.TotalScore = null;
            r.PeakScore = null;
            r.MeanScore = null;
            r.HighestGrade = 0;
            index = 0;
          }
          else if (objRec.DataState == "9")
          {
            r.TotalScore = null;
            r.PeakScore = null;
            r.MeanScore = null;
            r.HighestGrade = notInspectedGrade;
            index = notInspectedGrade;
          }
          else
          {
            r.TotalScore = objRec.OperatingTotal;
            r.PeakScore = objRec.OperatingPeak;
            r.MeanScore = objRec.OperatingMean;
            r.HighestGrade = objRec.OperatingGrade;
            // As in the STR row, PeakScore keeps the original OperatingPeak before the record's
            // field is overwritten with OperatingGrade.
            objRec.OperatingPeak = objRec.OperatingGrade;
            if (objRec.OperatingGrade > index) index = objRec.OperatingGrade;
          }
          // Like DrainCoeff above, a nonzero WaterCoeff replaces only the displayed HighestGrade,
          // not the running index.
          if (uninspected && objRec.WaterCoeff != 0.0m)
          {
            r.HighestGrade = objRec.WaterCoeff;
          }
        }
        else if (m_styleFlags._03_EnglishType)
        {
          r.TotalScore = objRec.OperatingTotal;
          r.PeakScore = objRec.OperatingPeak;
          r.MeanScore = objRec.OperatingMean;
          r.HighestGrade = objRec.OperatingGrade;
          objRec.OperatingPeak = objRec.OperatingGrade;
          if (objRec.OperatingGrade > index) index = objRec.OperatingGrade;
        }
        else if (m_styleFlags._16_DWAM149Type)
        {
          r.HighestGrade = objRec.OperatingPeak;
          r.InterimScoreAuto = objRec.OperatingOveral;
          r.HighestScore = objRec.OperatingTotal;
          r.MeanScore = objRec.OperatingMean;
          r.ScoreFactor = objRec.OperatingCount;
          r.TotalScore = objRec.ScoreO;
          r.ValuationText = "" + objRec.SysMaxScore;
          // Continues the smallest-positive rule across HYD, STR and OPE. Peaks 3, 2 and 1 give a
          // rate of 1, and peaks 3, 0 and 0 give 3.
          if (objRec.OperatingPeak > 0)
            if (objRec.OperatingPeak < index || index < 1)
              index = objRec.OperatingPeak;
        }
      }
      //Rating standard
      if (m_styleFlags._28_WRCDomesticDrainType)
      {
        // Runs after every row, so for WRC the rate is the operating peak whatever the rows
        // accumulated, and the operating quick value is kept as the manual rate.
        index = objRec.OperatingPeak;
        scoringResult.RateManual = objRec.OperatingQuick;
      }
      // The rate is fixed here, before the component rows are added.
      scoringResult.Rate = index;
      // Each of the eleven component positions 0 to 10 yields a structural and an operating row,
      // so StructuralResult and OperatingResult need at least eleven elements each.
      if (m_styleFlags._03_EnglishType && m_styleFlags._15_PACPType && objRec.component != null)
      {
        RuleFactory("STR_HN7", objRec.component.StructuralResult[0]);
        RuleFactory("OPE_HN7", objRec.component.OperatingResult[0]);
        RuleFactory("STR_CF7", objRec.component.StructuralResult[1]);
        RuleFactory("OPE_CF7", objRec.component.OperatingResult[1]);
        RuleFactory("STR_CC7", objRec.component.StructuralResult[2]);
        RuleFactory("OPE_CC7", objRec.component.OperatingResult[2]);
        RuleFactory("STR_CI7", objRec.component.StructuralResult[3]);
        RuleFactory("OPE_CI7", objRec.component.OperatingResult[3]);
        RuleFactory("STR_AR7", objRec.component.StructuralResult[4]);
        RuleFactory("OPE_AR7", objRec.component.OperatingResult[4]);
        RuleFactory("STR_FC7", objRec.component.StructuralResult[5]);
        RuleFactory("OPE_FC7", objRec.component.OperatingResult[5]);
        RuleFactory("STR_SC7", objRec.component.StructuralResult[6]);
        RuleFactory("OPE_SC7", objRec.component.OperatingResult[6]);
        RuleFactory("STR_FO7", objRec.component.StructuralResult[7]);
        RuleFactory("OPE_FO7", objRec.component.OperatingResult[7]);
        RuleFactory("STR_FS7", objRec.component.StructuralResult[8]);
        RuleFactory("OPE_FS7", objRec.component.OperatingResult[8]);
        RuleFactory("STR_CH7", objRec.component.StructuralResult[9]);
        RuleFactory("OPE_CH7", objRec.component.OperatingResult[9]);
        RuleFactory("STR_PC7", objRec.component.StructuralResult[10]);
        RuleFactory("OPE_PC7", objRec.component.OperatingResult[10]);
      }
      // The result-level rate carries the same standard name and date that each statistic row got.
      scoringResult.RateText = m_scoringStandard;
      scoringResult.RateDate = valuationDate;

      return scoringResult;
    }
  }
}
