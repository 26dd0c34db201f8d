using System;
using System.Collections.Generic;

namespace EvteVik
{
    /// <summary>
    /// A Rating subclass that adds fields for all the MACP inspection-level calculations (like
    /// STMHRating, OMMHRating, etc.).
    /// </summary>
    public class MACPRating : Rating
    {
        /// <summary>
        /// The definition of all fields that are expected in a MACP Rating record, though it's important to note that two Ratings
        /// will be exported for each inspection (ST and OM). The inspection-level calculated fields are exported in the ST rating row.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("RatingID", "", "PointageID", FieldType.Guid, Required.Always),
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always),
            new ValidationField("STGradeScore1", "STGradeScore1", "PointageSTNiveau1", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("STGradeScore2", "STGradeScore2", "PointageSTNiveau2", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("STGradeScore3", "STGradeScore3", "PointageSTNiveau3", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("STGradeScore4", "STGradeScore4", "PointageSTNiveau4", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("STGradeScore5", "STGradeScore5", "PointageSTNiveau5", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("OMGradeScore1", "OMGradeScore1", "PointageOENiveau1", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("OMGradeScore2", "OMGradeScore2", "PointageOENiveau2", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("OMGradeScore3", "OMGradeScore3", "PointageOENiveau3", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("OMGradeScore4", "OMGradeScore4", "PointageOENiveau4", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("OMGradeScore5", "OMGradeScore5", "PointageOENiveau5", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("STMHRating", "STMHRating", "PointageSTRegard", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("OMMHRating", "OMMHRating", "PointageOERegard", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("OverallMHRating", "OverallMHRating", "PointageGlobalRegard", FieldType.Decimal, Required.Always, null, 0M, null, maxDecimals: 0),
            new ValidationField("STQuickRating", "STQuickRating", "PointageSTRapide", FieldType.String, Required.Always, 4),
            new ValidationField("OMQuickRating", "OMQuickRating", "PointageOERapide", FieldType.String, Required.Always, 4, 0M),
            new ValidationField("MACPQuickRating", "MACPQuickRating", "PointageRapideMACP", FieldType.String, Required.Always, 4, 0M),
            new ValidationField("STMHRatingsIndex", "STMHRatingsIndex", "IndiceEtatRegardST", FieldType.Decimal, Required.Always, null, 0M, null, null, null, null, null, 1),
            new ValidationField("OMMHRatingsIndex", "OMMHRatingsIndex", "IndiceEtatRegardOE", FieldType.Decimal, Required.Always, null, 0M, null, null, null, null, null, 1),
            new ValidationField("OverallMHRatingsIndex", "OverallMHRatingsIndex", "IndiceEtatRegardGlobal", FieldType.Decimal, Required.Always, null, 0M, null, null, null, null, null, 1),
            new ValidationField("LoFMACP", "", "PDMACP", FieldType.Decimal, Required.Never, null, 0M, null, null, null, null, null, 1),
            new ValidationField("Risk", "", "Risque", FieldType.Decimal, Required.Never, null, 0M, null, null, null, null, null, 1)
        };

        /// <summary>
        /// Constructs a MACPRating.
        /// </summary>
        /// <param name="conditions">The Condition records that this rating covers.</param>
        public MACPRating(IEnumerable<Condition> conditions) : base(conditions)
        {
 
        }

        // -- MACP ratings-related fields, which are defined using Excel sheets from MACP --
        public decimal? STMHRating;
        /// <summary>
        /// These stay null until CalculateFields runs past the inspection check.
        /// </summary>
        public decimal? STMHRatingsIndex;
        /// <summary>
        /// OM fields mirror the ST ones and are filled in the same pass.
        /// </summary>
        public decimal? OMMHRating;
        public decimal? OMMHRatingsIndex;
        /// <summary>
        /// The overall fields are set after both ST and OM, since they depend on both.
        /// </summary>
        public decimal? OverallMHRating;
        public decimal? OverallMHRatingsIndex;
        /// <summary>
        /// LoFMACP reads this string's first one or two characters, so it must be set first.
        /// </summary>
        public string MACPQuickRating;
        public decimal? LoFMACP;
        // Associated Inspection object.
        public MACPInspection Inspection;

        /// <summary>
        /// MACP rating calculations for MACP ratings. The method follows what is defined in MACP's rules
        /// spreadsheets. Note: because these fields are for all Conditions allocated to an Inspection,
        /// we must have set all Condition objects against this object prior to running this method.
        /// </summary>
        public override void CalculateFields()
        {
            // LoFMACP falls back to 1 when there are no conditions or no score.
            int LoFMACPwork = 1;

            // Without an inspection there are no counts to add, so every calculated field keeps
            // its previous value.
            if (Inspection == null)
                return;

            // Inspection totals are computed on demand once, so later ratings reuse them rather
            // than recounting.
            if (!Inspection.ScoresCalculated)
               Inspection.CalculateInspectionScores();

            // Assume integers in attributes determined by Excel calculations done during initial file creation
            //STGradeCount fields are inherited from parent Rating class and will default to 0 if no value is set
            STGradeCount1 += Inspection.InspectionCountST1;
            // Counts are added to, not assigned, so running this twice on one object doubles every
            // score.
            STGradeCount2 += Inspection.InspectionCountST2;
            STGradeCount3 += Inspection.InspectionCountST3;
            STGradeCount4 += Inspection.InspectionCountST4;
            STGradeCount5 += Inspection.InspectionCountST5;

            OMGradeCount1 += Inspection.InspectionCountOM1;
            OMGradeCount2 += Inspection.InspectionCountOM2;
            OMGradeCount3 += Inspection.InspectionCountOM3;
            OMGradeCount4 += Inspection.InspectionCountOM4;
            OMGradeCount5 += Inspection.InspectionCountOM5;

            // ConditionCount is the total of all ten counts. A zero total is one of the cases that
            // sends LoFMACP to 1.
            ConditionCount +=
                Inspection.InspectionCountST1 +
                Inspection.InspectionCountST2 +
                Inspection.InspectionCountST3 +
                Inspection.InspectionCountST4 +
                Inspection.InspectionCountST5 +
                Inspection.InspectionCountOM1 +
                Inspection.InspectionCountOM2 +
                Inspection.InspectionCountOM3 +
                Inspection.InspectionCountOM4 +
                Inspection.InspectionCountOM5;


            //Multiply by individual index score based on state
            STGradeScore1 = STGradeCount1;
            // Each grade count is weighted by its grade number. For example 2 grade-4 defects give
            // a score of 8.
            STGradeScore2 = STGradeCount2 * 2;
            STGradeScore3 = STGradeCount3 * 3;
            STGradeScore4 = STGradeCount4 * 4;
            STGradeScore5 = STGradeCount5 * 5;

            //The corresponding sum of the scores.
            int STWeight = STGradeCount1 + STGradeCount2 + STGradeCount3 + STGradeCount4 + STGradeCount5;
            // STMHRating is the weighted sum. STWeight counts defects, so dividing the two gives
            // the mean grade.
            STMHRating = STGradeScore1 + STGradeScore2 + STGradeScore3 + STGradeScore4 + STGradeScore5;
            STQuickRating = Rating.QuickRatingFor(new List<int> { STGradeCount1, STGradeCount2, STGradeCount3, STGradeCount4, STGradeCount5 });
            //Multiply the CDI by corresponding number of CDIs to determine the current mean CDI
            STMHRatingsIndex = (STWeight == 0) ? 0 : decimal.Round((decimal)STMHRating / STWeight, 1, MidpointRounding.AwayFromZero);


            //Multiply by individual index score based on state
            OMGradeScore1 = OMGradeCount1;
            // This uses the same weighting as ST. For example 3 grade-5 defects give 15.
            OMGradeScore2 = OMGradeCount2 * 2;
            OMGradeScore3 = OMGradeCount3 * 3;
            OMGradeScore4 = OMGradeCount4 * 4;
            OMGradeScore5 = OMGradeCount5 * 5;

            //The corresponding sum of the scores.
            int OMWeight = OMGradeCount1 + OMGradeCount2 + OMGradeCount3 + OMGradeCount4 + OMGradeCount5;
            // When OMWeight is 0 the index becomes 0, which avoids dividing by zero.
            OMMHRating = OMGradeScore1 + OMGradeScore2 + OMGradeScore3 + OMGradeScore4 + OMGradeScore5;
            OMQuickRating = Rating.QuickRatingFor(new List<int> { OMGradeCount1, OMGradeCount2, OMGradeCount3, OMGradeCount4, OMGradeCount5 });
            //Multiple the CDI by corresponding number of CDIs 
            //to determine the current mean CDI.
            OMMHRatingsIndex = (OMWeight == 0) ? 0 : decimal.Round((decimal)OMMHRating / OMWeight, 1, MidpointRounding.AwayFromZero);

            
            // The overall values combine both systems. The overall index is the weighted mean over
            // all ST and OM defects, not the mean of the two indexes.
            OverallMHRating = STMHRating + OMMHRating;
            MACPQuickRating = Rating.QuickRatingFor(new List<int> { STGradeCount1 + OMGradeCount1,
                STGradeCount2 + OMGradeCount2, STGradeCount3 + OMGradeCount3, STGradeCount4 + OMGradeCount4, STGradeCount5 + OMGradeCount5 });

            //Calculate overall condition distribution index COGD- mean of CDI for both
            //critical structural and other structural rating systems.
            OverallMHRatingsIndex = ((STWeight + OMWeight) == 0) ? 0 : decimal.Round((decimal)OverallMHRating / (STWeight + OMWeight), 1, MidpointRounding.AwayFromZero);

            //Special use attributes for determining use on Priority Maintenance From
            if ((ConditionCount == 0) || (OverallMHRating == 0))
                LoFMACP = LoFMACPwork;
            else if (char.IsNumber(MACPQuickRating[1]))
            {
                // The quick rating starts with grade then count, so a numeric second character
                // means two digits. For example "43..." gives 43 / 10 = 4.3.
                decimal Work1 = decimal.Parse(MACPQuickRating.Substring(0, 2));
                LoFMACP = Work1 / 10;
            }
            else
                LoFMACP = decimal.Parse(MACPQuickRating.Substring(0, 1)) + 1;
        }

        /// <summary>
        /// Compares this rating object against another rating object to see if the fields all match.
        /// Used by the validation engine to determine if a Rating object read out of the GDB was correct.
        /// </summary>
        /// <param name="target">The Rating to compare.</param>
        /// <param name="output">The ValidationOutput object that will receive any validation errors. Callers can
        /// also just inspect the output object directly for false to see if there were errors.</param>
        public void CompareAgainst(MACPRating target, ValidationOutput output)
        {
            // These names must match public fields or properties that GetField can find. A name
            // found on neither gives a null FieldInfo and makes GetValue throw.
            var fieldNames = new List<string> { "STGradeScore1", "STGradeScore2", "STGradeScore3", "STGradeScore4", "STGradeScore5", "STMHRating", "STQuickRating",
                "STMHRatingsIndex", "OMGradeScore1", "OMGradeScore2", "OMGradeScore3", "OMGradeScore4", "OMGradeScore5", "OMMHRating", "OMQuickRating", "OMMHRatingsIndex",
                "OverallMHRating", "MACPQuickRating", "OverallMHRatingsIndex", "LoFMACP" };

            // Both sides are read from the target's runtime type, so this object must share those
            // fields.
            Type rt = target.GetType();

            foreach (string fieldName in fieldNames)
            {
                // This object holds the stored value and target holds the computed one, so the
                // message reports rhs as the expected value.
                var lhs = rt.GetField(fieldName).GetValue(this);
                var rhs = rt.GetField(fieldName).GetValue(target);

                // Values are compared with boxed Equals, so decimals of 4.3 and 4.30 are equal,
                // while a stored null against a computed value is a mismatch.
                if ((lhs == null && rhs != null) || (lhs != null && !lhs.Equals(rhs)))
                    output.AddError("MACP_Ratings", this.RatingID, fieldName, lhs != null ? lhs.ToString() : null, ErrorCodes.CALCULATION_ERROR,
                        $"Expected calculated value to be '{rhs}'.");
            }
        }

        /// <summary>
        /// Returns a brief object description, used mostly for debugging purposes.
        /// </summary>
        /// <returns>A simple summary.</returns>
        public override string ToString()
        {
            // This shows counts, scores and quick ratings only. Indexes and LoFMACP are left out.
            return string.Format("STCounts: {0}-{1}-{2}-{3}-{4}, STScores: {5}-{6}-{7}-{8}-{9}, STQuick: {10}, OMCounts: {11}-{12}-{13}-{14}-{15}, OMScores: {16}-{17}-{18}-{19}-{20}, OMQuick: {21}, OverallQuick: {22}",
                STGradeCount1, STGradeCount2, STGradeCount3, STGradeCount4, STGradeCount5, STGradeScore1, STGradeScore2, STGradeScore3, STGradeScore4, STGradeScore5, STQuickRating,
                OMGradeCount1, OMGradeCount2, OMGradeCount3, OMGradeCount4, OMGradeCount5, OMGradeScore1, OMGradeScore2, OMGradeScore3, OMGradeScore4, OMGradeScore5, OMQuickRating,
                MACPQuickRating);
        }
    }
}
