/*
 * Derives PACP rating values from per-grade condition counts inherited from Rating and checks
 * stored values against them. CalculateFields turns the ST and OM counts for grades 1 to 5 into
 * weighted scores, pipe ratings, average indexes and quick-rating strings, then combines both
 * sides into overall values and a LoFPACP figure. CompareAgainst reads those calculated fields by
 * name through reflection and reports each mismatch with a target instance, so CalculateFields has
 * to run on the calling instance first. The static Fields list describes the same columns for
 * validation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EvteVik
{
  /// <summary>
  /// A representation of Rating_TV that provides some output validation useful in generating the Output_Rating table.
  /// Member methods are multi-purpose.  They can be called from within this class to test a component, they can
  /// be used to customize site-specific rating calculations, or they can be called from within a validator module to
  /// compare a provided set of calculated values against expectations.
  /// </summary>
  public class PACPRating : Rating
  {
    /// <summary>
    /// RatingID leaves both further names empty. Numeric scores and ratings carry 0 in the
    /// second-to-last slot, while the three indexes, LoFPACP and Risk carry 1 there; the quick
    /// ratings supply Constants.QuickRatingRegex instead. LoFPACP and Risk use Required.Curr, every
    /// other entry Required.Always.
    /// </summary>
    public static readonly List<ValidationField> Fields = new List<ValidationField>
    {
      new ValidationField("RatingID",             "",            "",   FieldType.Guid,       Required.Always,      null, null, null, null, null, null, null, null, null),
      new ValidationField("InspectionID",             "InspectionID",            "InspectionID",   FieldType.Guid,       Required.Always,      null, null, null, null, null, null, null, null, null),
      new ValidationField("STGradeScore1",             "STGradeScore1",            "PointageSTNiveau1",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("STGradeScore2",             "STGradeScore2",            "PointageSTNiveau2",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("STGradeScore3",             "STGradeScore3",            "PointageSTNiveau3",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("STGradeScore4",             "STGradeScore4",            "PointageSTNiveau4",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("STGradeScore5",             "STGradeScore5",            "PointageSTNiveau5",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("OMGradeScore1",             "OMGradeScore1",            "PointageOENiveau1",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("OMGradeScore2",             "OMGradeScore2",            "PointageOENiveau2",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("OMGradeScore3",             "OMGradeScore3",            "PointageOENiveau3",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("OMGradeScore4",             "OMGradeScore4",            "PointageOENiveau4",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("OMGradeScore5",             "OMGradeScore5",            "PointageOENiveau5",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("STPipeRating",             "STPipeRating",            "PointageStConduite",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("OMPipeRating",             "OMPipeRating",            "PointageOEConduite",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("OverallPipeRating",             "OverallPipeRating",            "PointageGlobalConduite",   FieldType.Number,     Required.Always,      null, 0, null, null, null, null, null, 0, null),
      new ValidationField("STQuickRating",             "STQuickRating",            "PointageSTRapide", FieldType.String,     Required.Always,      null, null, null, Constants.QuickRatingRegex, null, null, null, null, null),
      new ValidationField("OMQuickRating",             "OMQuickRating",            "PointageOERapide", FieldType.String,     Required.Always,      null, null, null, Constants.QuickRatingRegex, null, null, null, null, null),
      new ValidationField("PACPQuickRating",             "PACPQuickRating",            "PointageRapidePACP", FieldType.String,     Required.Always,      null, null, null, Constants.QuickRatingRegex, null, null, null, null, null),
      new ValidationField("STPipeRatingsIndex",             "STPipeRatingsIndex",            "IndiceEtatConduiteST", FieldType.Number,       Required.Always,      null, 0, null, null, null, null, null, 1, null),
      new ValidationField("OMPipeRatingsIndex",             "OMPipeRatingsIndex",            "IndiceEtatConduiteOE", FieldType.Number,       Required.Always,      null, 0, null, null, null, null, null, 1, null),
      new ValidationField("OverallPipeRatingsIndex",             "OverallPipeRatingsIndex",            "IndiceEtatConduiteGlobal", FieldType.Number,       Required.Always,      null, 0, null, null, null, null, null, 1, null),
      new ValidationField("LoFPACP",             "LoFPACP",            "PDPACP", FieldType.Number,       Required.Curr,      null, 0, null, null, null, null, null, 1, null),
      new ValidationField("Risk",             "Riesgo",            "Risque", FieldType.Number,       Required.Curr,      null, 0, null, null, null, null, null, 1, null),
    };

    /// <summary>
    /// These are public fields rather than properties because CompareAgainst looks members up with
    /// Type.GetField.
    /// </summary>
    public decimal? STPipeRating;
    public decimal? STPipeRatingsIndex;
    public decimal? OMPipeRating;
    public decimal? OMPipeRatingsIndex;
    public decimal? OverallPipeRating;
    public decimal? OverallPipeRatingsIndex;
    /// <summary>
    /// Quick rating over the summed ST and OM counts; CalculateFields reads its first one or two
    /// characters to derive LoFPACP.
    /// </summary>
    public string PACPQuickRating;
    public decimal? LoFPACP;
    /// <summary>
    /// CalculateFields never sets Risk; CompareAgainst only checks that it is null when the
    /// inspection has no Consequence_Of_Failure.
    /// </summary>
    public decimal? Risk;
    /// <summary>
    /// Used only by that Risk check, which is skipped when this is null.
    /// </summary>
    public PACPInspection Inspection;

    /// <summary>
    /// The grade counts, ConditionCount, RatingID and QuickRatingFor used below are inherited from
    /// Rating, not declared here.
    /// </summary>
    public PACPRating(IEnumerable<Condition> conditions)
      : base(conditions)
    {
    }

    public override void CalculateFields()
    {
      // Floor value for LoFPACP when conditions exist but the overall rating sums to zero.
      int minPDPACP = 1;
      // Each grade's score is its count weighted by the grade number: counts 2,0,1,0,0 give scores
      // 2,0,3,0,0.
      STGradeScore1 = STGradeCount1;
      STGradeScore2 = (STGradeCount2 * 2);
      STGradeScore3 = (STGradeCount3 * 3);
      STGradeScore4 = (STGradeCount4 * 4);
      STGradeScore5 = (STGradeCount5 * 5);

      // Number of graded ST conditions, the divisor for the ST index; the LoFPACP branch tests
      // ConditionCount instead.
      int condCountST = STGradeCount1 + STGradeCount2 + STGradeCount3 + STGradeCount4 + STGradeCount5;

      // GetValueOrDefault treats an unset score as 0, so STPipeRating is never null; with the
      // example counts it is 5.
      STPipeRating = STGradeScore1.GetValueOrDefault() + STGradeScore2.GetValueOrDefault() + STGradeScore3.GetValueOrDefault() + STGradeScore4.GetValueOrDefault() + STGradeScore5.GetValueOrDefault();
      STQuickRating = QuickRatingFor(new List<int> { STGradeCount1, STGradeCount2, STGradeCount3, STGradeCount4, STGradeCount5 });
      // Average grade per ST condition, rounded to one decimal with halves moving away from zero:
      // rating 5 over 3 conditions gives 1.666 to 1.7; with no ST conditions the index is 0 rather
      // than a division by zero.
      STPipeRatingsIndex = condCountST == 0 ? 0 : Math.Round(((decimal)STPipeRating / condCountST), 1, MidpointRounding.AwayFromZero);

      // OM scores use the same weighting as the ST scores above.
      OMGradeScore1 = OMGradeCount1;
      OMGradeScore2 = (OMGradeCount2 * 2);
      OMGradeScore3 = (OMGradeCount3 * 3);
      OMGradeScore4 = (OMGradeCount4 * 4);
      OMGradeScore5 = (OMGradeCount5 * 5);

      int condCountOM = OMGradeCount1 + OMGradeCount2 + OMGradeCount3 + OMGradeCount4 + OMGradeCount5;

      OMPipeRating = OMGradeScore1.GetValueOrDefault() + OMGradeScore2.GetValueOrDefault() + OMGradeScore3.GetValueOrDefault() + OMGradeScore4.GetValueOrDefault() + OMGradeScore5.GetValueOrDefault();
      OMQuickRating = QuickRatingFor(new List<int> { OMGradeCount1, OMGradeCount2, OMGradeCount3, OMGradeCount4, OMGradeCount5 });
      OMPipeRatingsIndex = condCountOM == 0 ? 0 : Math.Round(((decimal)OMPipeRating / condCountOM), 1, MidpointRounding.AwayFromZero);
      
      // Both operands were just set from non-null sums, so the overall rating is never null.
      OverallPipeRating = STPipeRating + OMPipeRating;
      // The overall quick rating is built from grade-by-grade summed counts, not by combining the
      // ST and OM quick ratings.
      PACPQuickRating = QuickRatingFor(new List<int> { STGradeCount1 + OMGradeCount1, STGradeCount2 + OMGradeCount2, STGradeCount3 + OMGradeCount3, STGradeCount4 + OMGradeCount4, STGradeCount5 + OMGradeCount5 });
      // Dividing by all graded conditions makes this a weighted average of both sides: ST 5 over 3
      // and OM 4 over 1 give 9/4 = 2.25, rounded to 2.3.
      OverallPipeRatingsIndex = (condCountST + condCountOM) == 0 ? 0 : Math.Round(((decimal)OverallPipeRating / (condCountST + condCountOM)), 1, MidpointRounding.AwayFromZero);

      // Branch order matters: the zero-count and zero-rating cases are settled before
      // PACPQuickRating is indexed, which needs at least two characters.
      if (ConditionCount == 0)
      {
        LoFPACP = 0;
      }
      else if (OverallPipeRating == 0)
      {
        // Conditions were counted but their scores add up to nothing, so LoFPACP takes the minimum
        // of 1.
        LoFPACP = (decimal)minPDPACP;
      }
      else if (char.IsNumber(PACPQuickRating[1]))
      {
        // A second digit means the first two characters are read as a number in tenths: a quick
        // rating starting "43" gives 4.3.
        LoFPACP = decimal.Parse(PACPQuickRating.Substring(0, 2)) / 10;
      }
      else
      {
        // Otherwise only the first character is read and one is added: a rating starting "3A"
        // gives 4. decimal.Parse throws a FormatException if that character is not a digit.
        LoFPACP = decimal.Parse(PACPQuickRating.Substring(0, 1)) + 1;
      }
    }

    /// <summary>
    /// This method could be used from within a site validation to validate expected calculations.  It compares the
    /// provided 'target' PACPRating object against this one.  This PACPRating should represent a set of calculated
    /// values.  The target PACPRating could be loaded from a Rating_TV record.  Each discrepancy is added to the
    /// output as a calculation error.
    /// </summary>
    /// <param name="target"> An alleged PACPRating expected to contain calcuated values.</param>
    /// <param name="output"> The ValidationOutput object that receives the errors found.</param>
    public void CompareAgainst(PACPRating target, ValidationOutput output)
    {
      // Fields produced by CalculateFields; each name must be a public field on the compared type,
      // or GetField returns null and the GetValue call fails. Risk is checked separately below
      // because it is not calculated here.
      List<string> calculatedMembers = new List<string>()
        {
          "STGradeScore1",
          "STGradeScore2",
          "STGradeScore3",
          "STGradeScore4",
          "STGradeScore5",
          "STPipeRating", "STQuickRating", "STPipeRatingsIndex",
          "OMGradeScore1",
          "OMGradeScore2",
          "OMGradeScore3",
          "OMGradeScore4",
          "OMGradeScore5",
          "OMPipeRating", "OMQuickRating", "OMPipeRatingsIndex",
          "OverallPipeRating", "PACPQuickRating", "OverallPipeRatingsIndex", "LoFPACP"
        };

      // The type comes from target but is also used to read this instance, so both objects must
      // carry these fields.
      Type type = target.GetType();

      foreach(string name in calculatedMembers)
      {
        object thisValue = type.GetField(name).GetValue(this);
        object targetValue = type.GetField(name).GetValue(target);

        // Both null counts as a match. Boxed decimals compare by value, so 2.0 equals 2.00, while
        // strings must match exactly. The error records this instance's value and puts the
        // target's value in the message.
        if((thisValue == null && targetValue != null) || ((thisValue != null) && (!thisValue.Equals(targetValue))))
          output.AddError("PACP_Ratings", RatingID, name, thisValue != null ? thisValue.ToString() : null, "CALCULATION_ERROR", 
            $"Expected calculated value to be '{targetValue}'.");
      }

      // Runs only when an inspection is attached; a Risk value present while
      // Consequence_Of_Failure is null is reported.
      if(Inspection != null && Inspection.Consequence_Of_Failure == null && Risk != null)
        output.AddError("PACP_Ratings", RatingID, "Risk", Risk?.ToString(), "CALCULATION_ERROR", "Risk must be null if the inspection's Consequence_Of_Failure is null.");
    }

    public override string ToString()
    {
      // Shows counts, scores and quick ratings only; pipe ratings, indexes, LoFPACP and Risk are
      // left out.
      return string.Format("STCounts: {0}-{1}-{2}-{3}-{4}, STScores: {5}-{6}-{7}-{8}-{9}, STQuick: {10}, OMCounts: {11}-{12}-{13}-{14}-{15}, OMScores: {16}-{17}-{18}-{19}-{20}, OMQuick: {21}, OverallQuick: {22}",
        STGradeCount1, STGradeCount2, STGradeCount3, STGradeCount4, STGradeCount5, STGradeScore1, STGradeScore2, STGradeScore3, STGradeScore4, STGradeScore5, STQuickRating,
        OMGradeCount1, OMGradeCount2, OMGradeCount3, OMGradeCount4, OMGradeCount5, OMGradeScore1, OMGradeScore2, OMGradeScore3, OMGradeScore4, OMGradeScore5, OMQuickRating, PACPQuickRating
        );
    }
  }
}
