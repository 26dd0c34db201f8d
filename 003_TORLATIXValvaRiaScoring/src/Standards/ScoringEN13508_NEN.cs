/*
 * Scores an object record and its defect records under the EN13508_NEN method, reusing
 * ScoringEN13508's object-record modification step. The object-level Rate first clears the
 * object's totals and per-run members, then loads condition list items from the profile into
 * m_Conditions. Next it rates each defect and finally finalizes the object and raises its event.
 * Each defect is rated against a catalog entry chosen by construction type and diameter. Grade and
 * score are evaluated for three score classes, and the maximum score is added into the object's
 * total.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;



namespace TORLATIX.ValvaRia.Scoring.Standards
{
  public class ScoringEN13508_NEN : ScoringBase
  {
    public override string OldName { get { return "RateEN13508Type"; } }
    internal override ScoringStandardMethod ScoringMethod { get { return ScoringStandardMethod.EN13508_NEN; } }

    internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
    {
      ScoringEN13508.ModifyObjectRecord_MiscAndDWA(objectRecord, scoringData);
    }

    public override void Rate(ObjectRecord or)
    {
      ProceedScoring(or);
      FinalizeObjectScoring(or);
      RaiseEvent_ObjectCalculated(or);
    }

    public override void Rate(ObjectRecord or, DefectRecord dr)
    {
      // Any construction type other than 17 is overwritten with 33 before catalog selection, and
      // the change stays on the object record.
      if (or.ConstructionType != 17)
      {
        or.ConstructionType = 33;
      }
      ProceedScoring(or, dr);
    }

    private void ProceedScoring(ObjectRecord or, DefectRecord dr)
    {
      // Cleared per defect because it accumulates the maximum across the three classes below.
      dr.SysMaxScore = 0;
      m_defGrade.Clear();

      #region Structural and Operational Score
      CatalogRating cr = Select(m_ratDefects, dr, or.ConstructionType, or.ObjectDiameter);
      if (cr != null && (!string.IsNullOrEmpty(cr.Grade) || !string.IsNullOrEmpty(cr.Score)))
      {
        bool skipRate = false;
        if (!skipRate)
        {
          m_defGrade.Parse(cr.Grade);
          m_defScore.Parse(cr.Score);
          // Class types 1 to 3 map to index 0 to 2 of the grade and score column arrays.
          for (int i = 0; i < 3; i++)
          {
            ScoreAndGrade sag = Evaluate((ScoreClassType)(i + 1), m_defGrade, dr);
            if (sag.m_isValid)
            {
              decimal score;
              dr[GRADE_COLS[i]] = sag.m_grade.ToDecimal(4);
              ScoreAndGrade scoreSag = Evaluate((ScoreClassType)(i + 1), m_defScore, dr);
              // If the score definition yields no score for this class, the score is derived from
              // the grade through the INTERIM_SCORE list for that class instead.
              if (string.IsNullOrEmpty(scoreSag.m_score?.ToString() ?? ""))
              {
                scoreSag = TranslateByList(dr[GRADE_COLS[i]].ToDecimal(4), INTERIM_SCORE[i]);
              }
              score = scoreSag.m_score.ToDecimal(4);
              dr[INTERIM_GRADE_COLS[i]] = sag.m_grade.ToDecimal(4);
              dr[INTERIM_SCORE_COLS[i]] = score;
              // HydraulicPeak ends up as the highest grade of any class over all defects of the
              // object.
              or.HydraulicPeak = Math.Max(or.HydraulicPeak, sag.m_grade.ToDecimal(4));
              dr.SysMaxScore = Math.Max(dr.SysMaxScore, score);

              dr[SCORE_COLS[i]] = score;
              dr[GRADE_COLS[i]] = sag.m_grade.ToDecimal(4);
            }
          }
          // Defects with a ContinuousDefect value do not add to the object total.
          if (string.IsNullOrEmpty(dr.ContinuousDefect))
          {
            or.SysMaxScore += dr.SysMaxScore;
          }
        }

        RaiseEvent_DefectCalculated(dr);
        dr.HasScoring = true;
      }
      #endregion

      // Set even when no catalog rating matched, whereas HasScoring is set only for rated defects.
      dr.IsCalculated = true;
    }

    private void ProceedScoring(ObjectRecord or)
    {
      ResetCalculationMembers();

      // These totals are accumulated by the per-defect rating, so they must be zeroed before the
      // loop.
      or.HydraulicPeak = or.SysMaxScore = or.SysMaxGrade = 0m;
      or.SysDefCount = or.HydraulicCount = or.StructuralCount = or.OperatingCount = 0;


      // Filled before the defect loop so every Rate(or, dr) call runs with the same conditions.
      m_Conditions.m_DrainSystemValue = GetConditions("LC_ID_DRAIN_TYPE", or.BasicConditionDrainSystem);
      m_Conditions.m_WaterTypeValue = GetConditions("LC_ID_WW_TYPE", or.BasicConditionWaterType);
      m_Conditions.m_ProtAreaValue = GetConditions("LC_ID_PROT_AREA", or.BasicConditionProtectionArea);
      m_Conditions.m_SoilTypeValue = GetConditions("LC_ID_SOIL_TYPE", or.BasicConditionSoilType);
      m_Conditions.m_GroundWaterValue = GetConditions("LC_ID_GROUND_WATER", or.BasicConditionGroundWater);
      m_Conditions.m_RadialExtent03To09 = GetConditions("LC_ID_RATING_CLK", "0309");
      m_Conditions.m_RadialExtent09To03 = GetConditions("LC_ID_RATING_CLK", "0903");
      m_Conditions.m_RadialExtent12To12 = GetConditions("LC_ID_RATING_CLK", "1212");
      m_Conditions.m_AtJointValue = GetConditions("LC_ID_RATING_AJ", "AJ");
      
      #region Defect scoring
      foreach (DefectRecord dr in or.Defects)
      {
        Rate(or, dr);
      }
      #endregion
    }

    /// <summary>
    /// Returns null when there is no profile, no list with that name, no item with that key, or the
    /// lookup throws.
    /// </summary>
    private CatalogValueListItem GetConditions(string listId, string listItem)
    {
      if (m_profile != null)
      {
        try
        {
          var valueList = m_profile.ValueLists.FirstOrDefault(x => x.Name == listId);
          if (valueList != null)
          {
            return valueList.Items.FirstOrDefault(x => x.Key == listItem);
          }
        }
        catch (Exception){}
      }
      return null;
    }
  }
}
