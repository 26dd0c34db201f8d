/*
 * Computes NZPIM structural and service scores and grades for an inspected object and its defects.
 * Rate(ObjectRecord) resets state, builds a map of one-metre segments spanning the defect
 * distances, scores each defect through Rate(ObjectRecord, DefectRecord), then derives mean scores
 * per length and, in FinalizeObjectScoring, peak scores and grades. Per-defect scoring keeps
 * structural (index 1) and operating (index 2) values side by side, adding counts and totals onto
 * the object and scores into the segment map. Continuous defects are paired through cdNo by their
 * continuous-defect number: the first record is held, and the matching record later takes over its
 * scores, scaled by run length for some codes. A catalog custom standard containing "2019-4"
 * widens that set of length-scaled codes and changes how grades are combined.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using static TORLATIX.Core.CoreLib;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
  public class ScoringNZPIM : ScoringBase
  {
    public override string OldName { get { return "RateENGLISH_NZPIMType"; } }
    /// <summary>
    /// Distance of the last defect, lengthened by the size of a negative first distance; set in
    /// ProceedScoring(ObjectRecord) and passed to segment scoring of continuous defects.
    /// </summary>
    private decimal sectionLength;
    /// <summary>
    /// First defect distance rounded to one decimal; the segment map's keys start at its ceiling.
    /// </summary>
    private decimal segmentStartsAt;

    internal override ScoringStandardMethod ScoringMethod
    { get { return ScoringStandardMethod.NZPIM; } }

    internal override void ResetCalculationMembers()
    {
      base.ResetCalculationMembers();
      sectionLength = decimal.Zero;
      segmentStartsAt = decimal.Zero;
    }

    /// <summary>
    /// Peaks are the highest per-metre scores in the segment map, which always holds at least one
    /// key, so Max has input.
    /// </summary>
    internal override void FinalizeObjectScoring(ObjectRecord or)
    {
      bool use_NZPA2019_4 = m_catalog.CustomStandard.Contains("2019-4");

      or.StructuralPeak = 0;
      or.OperatingPeak = 0;
      or.StructuralPeak = (m_segmentedSection.Values == null ? 0 : m_segmentedSection.Values.Max(t => t.ScoreS));
      or.OperatingPeak = (m_segmentedSection.Values == null ? 0 : m_segmentedSection.Values.Max(t => t.ScoreO));

      if (use_NZPA2019_4)
      {
        ScoreAndGrade ig = TranslateByList(or.StructuralPeak, "LC_ID_STRUCT_GRADE", false);
        or.StructuralGrade = ig.m_grade.ToDecimal(4);

        ig = TranslateByList(or.StructuralMean, "LC_ID_STRUCT_GRADE_MEAN", false);
        or.StructuralOveral = ig.m_grade.ToDecimal(4);

        ig = TranslateByList(or.OperatingPeak, "LC_ID_SERVICE_GRADE", false);
        or.OperatingGrade = ig.m_grade.ToDecimal(4);

        ig = TranslateByList(or.OperatingMean, "LC_ID_SERVICE_GRADE_MEAN", false);
        or.OperatingOveral = ig.m_grade.ToDecimal(4);
      }
      else
      {
        // Without "2019-4", each final grade is the floor of the larger of the peak grade and the
        // mean grade, while the overall value keeps the unfloored mean grade; e.g. peak grade 3.5
        // and mean grade 2.8 give grade 3 and overall 2.8.
        ScoreAndGrade ig = TranslateByList(or.StructuralPeak, "LC_ID_STRUCT_GRADE", false);
        decimal x1 = ig.m_grade.ToDecimal(4);
        ig = TranslateByList(or.StructuralMean, "LC_ID_STRUCT_GRADE_MEAN", false);
        decimal x2 = ig.m_grade.ToDecimal(4);
        if (x1 > x2)
          or.StructuralGrade = Math.Floor(x1);
        else
          or.StructuralGrade = Math.Floor(x2);
        or.StructuralOveral = x2;

        ig = TranslateByList(or.OperatingPeak, "LC_ID_SERVICE_GRADE", false);
        x1 = ig.m_grade.ToDecimal(4);
        ig = TranslateByList(or.OperatingMean, "LC_ID_SERVICE_GRADE_MEAN", false);
        x2 = ig.m_grade.ToDecimal(4);
        if (x1 > x2)
          or.OperatingGrade = Math.Floor(x1);
        else
          or.OperatingGrade = Math.Floor(x2);
        or.OperatingOveral = x2;
      }

    }

    /// <summary>
    /// Order matters: ProceedScoring fills the segment map and means that FinalizeObjectScoring
    /// reads, and the event is raised only after grades are set.
    /// </summary>
    public override void Rate(ObjectRecord or)
    {
      ProceedScoring(or);
      FinalizeObjectScoring(or);
      RaiseEvent_ObjectCalculated(or);
    }

    /// <summary>
    /// Relies on ProceedScoring(ObjectRecord) having built m_segmentedSection and set
    /// INTERIM_SCORE; called on its own it uses whatever those hold.
    /// </summary>
    public override void Rate(ObjectRecord or, DefectRecord dr)
    {
      ProceedScoring(or, dr);
    }

    private void ProceedScoring(ObjectRecord or, DefectRecord dr)
    {
      bool use_NZPA2019_4 = m_catalog.CustomStandard.Contains("2019-4");

      dr.ScoreClass = ScoreClassType.Structural;
      var ratDef = Select(m_ratDefects, dr, 0, 0, null);
      // With no rating definition, or one with neither grade nor score, the defect is marked
      // calculated but no event is raised and HasScoring stays unset.
      if (ratDef == null)
      {
        dr.IsCalculated = true;
        return;
      }

      if (string.IsNullOrEmpty(ratDef.Grade) && string.IsNullOrEmpty(ratDef.Score))
      {
        dr.IsCalculated = true;
        return;
      }

      // Specify defects applicable to Degrees of Joint Offset or Service Connection
      bool IsAppliedDefect;
      // Defects matching these prefixes get their score multiplied by the run length of a
      // continuous defect; the others count once.
      if (use_NZPA2019_4)
      {
        if (dr.Code.StartsWith("CL") || dr.Code.StartsWith("CM") || dr.Code.StartsWith("DF") || dr.Code.StartsWith("PB") || dr.Code.StartsWith("PF") ||
        dr.Code.StartsWith("S") || dr.Code.StartsWith("MUS") || dr.Code.StartsWith("DI") || dr.Code.StartsWith("MMU") || dr.Code.StartsWith("DMU") || dr.Code.StartsWith("MM") || dr.Code.StartsWith("PH") ||
        dr.Code.StartsWith("PL"))
          IsAppliedDefect = true;
        else
          IsAppliedDefect = false;
      }
      else
      {
        if (dr.Code.StartsWith("CL") || dr.Code.StartsWith("CM") || dr.Code.StartsWith("DF") || dr.Code.StartsWith("PB") || dr.Code.StartsWith("PF") ||
        dr.Code.StartsWith("S") || dr.Code.StartsWith("PL"))
          IsAppliedDefect = true;
        else
          IsAppliedDefect = false;
      }

      bool AtJoint = dr.AtJoint;

      bool del_is_found = false;
      bool is_found = false;
      // A "C" defect gets no scores here but still reaches the event and flags at the end.
      if (dr.ContinuousDefect != "C") // Includes analysis of continuous defect "O", "E" and "I"       
      {
        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
        {
          // Any numbered continuous record keeps its own scores out of the object totals and
          // segment map; they are added only when its partner closes the run.
          del_is_found = true;
          DefectRecord dr0;
          // The first record with a number is stored as the run start and falls through to normal
          // evaluation of its own scores.
          if (!cdNo.TryGetValue(dr.ContinuousDefectNo, out dr0))
            cdNo.Add(dr.ContinuousDefectNo, dr);
          else
          {
            // E.g. start at 10.0 with ScoreS 5 and end at 13.4: deltaDist 3.4, so an applied
            // defect gets ScoreS 17 and adds 4 to StructuralCount; a run of 1 or less copies the
            // score and counts once.
            decimal deltaDist = dr.Distance - dr0.Distance;
            if (deltaDist > 1)
            {
              if (IsAppliedDefect)
              {
                dr.ScoreS = dr0.ScoreS * deltaDist;
                dr.GradeS = dr0.GradeS;
                decimal nn = Math.Ceiling(deltaDist);
                if (dr.ScoreS > 0)
                {
                  or.StructuralCount += nn;
                  or.StructuralTotal += dr.ScoreS;
                }
              }
              else
              {
                dr.ScoreS = dr0.ScoreS * 1;
                dr.GradeS = dr0.GradeS;
                decimal nn = 1;
                if (dr.ScoreS > 0)
                {
                  or.StructuralCount += nn;
                  or.StructuralTotal += dr.ScoreS;
                }
              }
            }
            else
            {
              dr.ScoreS = dr0.ScoreS;
              dr.GradeS = dr0.GradeS;
              if (dr.ScoreS > 0)
              {
                or.StructuralCount += 1;
                or.StructuralTotal += dr.ScoreS;
              }
            }
            // The grade is re-derived from the possibly length-scaled score, not copied from the
            // start record.
            if (dr.ScoreS > 0)
            {
              ScoreAndGrade ig0 = TranslateByList(dr.ScoreS, INTERIM_SCORE[1], false);
              dr[GRADE_COLS[1]] = ig0.m_grade.ToDecimal(4);
            }
            if (deltaDist > 1)
            {
              if (IsAppliedDefect)
              {
                dr.ScoreO = dr0.ScoreO * deltaDist;
                dr.GradeO = dr0.GradeO;
                decimal nn = Math.Ceiling(deltaDist);
                if (dr.ScoreO > 0)
                {
                  or.OperatingCount += nn;
                  or.OperatingTotal += dr.ScoreO;
                }
              }
              else
              {
                dr.ScoreO = dr0.ScoreO * 1;
                dr.GradeO = dr0.GradeO;
                decimal nn = 1;
                if (dr.ScoreO > 0)
                {
                  or.OperatingCount += nn;
                  or.OperatingTotal += dr.ScoreO;
                }
              }
            }
            else
            {
              dr.ScoreO = dr0.ScoreO;
              dr.GradeO = dr0.GradeO;
              if (dr.ScoreO > 0)
              {
                or.OperatingCount += 1;
                or.OperatingTotal += dr.ScoreO;
              }
            }
            if (dr.ScoreO > 0)
            {
              ScoreAndGrade ig1 = TranslateByList(dr.ScoreO, INTERIM_SCORE[2], false);
              dr[GRADE_COLS[2]] = ig1.m_grade.ToDecimal(4);
            }

            // Joint defects on objects with a pipe length spread the start record's per-unit
            // scores by the joint rule; other runs longer than 1 are spread over the segments
            // between the two distances, and short runs add the closing record's score at one
            // point.
            if (AtJoint && or.PipeLength > 0)
            {
              if (dr0.ScoreS > 0 || dr0.ScoreO > 0)
              {
                decimal priorDistance = Math.Round(dr0.Distance, 1);
                decimal pKivadDistance = Math.Round(dr.Distance, 1);
                ScoreSegmentsAtJoint(priorDistance, pKivadDistance, dr.Code, dr0.ScoreS, dr0.ScoreO, sectionLength, or.PipeLength, segmentStartsAt);
              }
            }
            else
            {
              if (deltaDist > 1)
              {
                if (dr0.ScoreS > 0 || dr0.ScoreO > 0)
                {
                  decimal priorDistance = Math.Round(dr0.Distance, 1);
                  decimal pKivadDistance = Math.Round(dr.Distance, 1);
                  ScoreSegments(priorDistance, pKivadDistance, dr.Code, dr0.ScoreS, dr0.ScoreO, sectionLength, segmentStartsAt);
                }
              }
              else if (dr.ScoreS > 0 || dr.ScoreO > 0)
                ScorePoint(dr);
            }

            dr.ScoreCountS = dr0.ScoreCountS;
            dr.ScoreCountO = dr0.ScoreCountO;
            dr.GradeCountS = dr0.GradeCountS;
            dr.GradeCountO = dr0.GradeCountO;

            dr[SCORE_CNT_COLS[1]] = dr.ScoreS;
            dr[GRADE_CNT_COLS[1]] = dr.GradeS;
            dr[SCORE_CNT_COLS[2]] = dr.ScoreO;
            dr[GRADE_CNT_COLS[2]] = dr.GradeO;
            dr.ScoreClass = dr0.ScoreClass;

            // The start record is zeroed so the run's scores are held only once, on the closing
            // record.
            dr0.ScoreH = dr0.ScoreS = dr0.ScoreO = 0;
            dr0.GradeH = dr0.GradeS = dr0.GradeO = 0;
            dr0.ScoreCountH = dr0.ScoreCountS = dr0.ScoreCountO = 0;
            dr0.GradeCountH = dr0.GradeCountS = dr0.GradeCountO = 0;

            // Removing the pair lets a later record reusing the same number open a new run.
            cdNo.Remove(dr.ContinuousDefectNo);

            is_found = true;
          }
        }
        if (!is_found)
        {
          m_defScore.Parse(ratDef.Score, true);
          // Index 1 is structural and 2 is operating, matching INTERIM_SCORE and the column
          // arrays.
          for (int i = 1; i < 3; i++)
          {
            ScoreAndGrade ig = Evaluate((ScoreClassType)(i + 1), m_defScore, dr);
            if (ig.m_isValid)
            {
              decimal x = ig.m_score.ToDecimal(4);
              dr[SCORE_COLS[i]] = x;
              decimal y = TranslateByList(dr[SCORE_COLS[i]].ToDecimal(4), INTERIM_SCORE[i], false).m_grade.ToDecimal(4);
              dr[GRADE_COLS[i]] = y;
              dr[SCORE_CNT_COLS[i]] = x;
              dr[GRADE_CNT_COLS[i]] = y;
              // Only defects without a continuous number add to object totals here; run starts
              // wait for their closing record.
              if (!del_is_found)
              {
                if (i == 1)
                {
                  or.StructuralCount++;
                  or.StructuralTotal += x;
                }
                else
                {
                  or.OperatingCount++;
                  or.OperatingTotal += x;
                }
              }
            }
          }

          if (!del_is_found)
            ScorePoint(dr);
        }
      }

        RaiseEvent_DefectCalculated(dr);
        dr.HasScoring = true;
        dr.IsCalculated = true;

    }

    private void ScorePoint(DefectRecord dr)
    {
      // The defect falls into the segment keyed by its rounded-up metre, e.g. 12.3 goes to 13;
      // distances with no key are ignored.
      decimal po = Math.Ceiling(dr.Distance);
      if (m_segmentedSection.ContainsKey(po))
      {
        m_segmentedSection[po].Position = po;
        m_segmentedSection[po].OpCode = dr.Code;
        m_segmentedSection[po].ScoreS += dr.ScoreS;
        m_segmentedSection[po].ScoreO += dr.ScoreO;
      }
    }

    private void ProceedScoring(ObjectRecord or)
    {
      ResetCalculationMembers();
      if (or.Defects.Count > 0)
      {
        // Defects are taken as ordered by distance: the first sets the start and the last the
        // length.
        segmentStartsAt = Math.Round(or.Defects.First().Distance, 1);
        sectionLength = or.Defects.Last().Distance;
        if (segmentStartsAt < 0)
          sectionLength += -1*segmentStartsAt;
      }
      m_segmentedSection = new Dictionary<decimal, PointDefect>();
      decimal i;
      // E.g. start 2.3 and length 15.7 give keys 3 to 15 from the loop; the line after adds 16,
      // the value that ended the loop, so a defect at 15.7 still finds a key.
      for (i = Math.Ceiling(segmentStartsAt); i <= sectionLength; i++)
        m_segmentedSection.Add(i, new PointDefect { ScoreS = 0, ScoreO = 0 });
      m_segmentedSection.Add(i, new PointDefect { ScoreS = 0, ScoreO = 0 });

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
      // These list names are used by per-defect scoring to turn scores into interim grades, so
      // they must be set before defects are rated.
      INTERIM_SCORE[1] = "LC_ID_STRUCT_GRADE";
      INTERIM_SCORE[2] = "LC_ID_SERVICE_GRADE";


      foreach (DefectRecord dr in or.Defects)
        Rate(or, dr);

      // Means are totals per inspected length, falling back to section length; if both are zero
      // the means stay 0, e.g. total 17 over 34 m gives 0.5.
      decimal x = (or.InspectedLength > 0 ? or.InspectedLength : or.SectionLength);
      if (x != 0)
      {
        or.StructuralMean = (or.StructuralTotal / x);
        or.OperatingMean = (or.OperatingTotal / x);
      }
    }

  }
}
