using System;
using System.Collections.Generic;

namespace EvteVik
{   
    /// <summary>
    /// Quick ratings & pipe qualification factors Table: LACP_Ratings
    /// </summary>
    public class LACPRating : Rating
    {
        public static readonly List<ValidationField> Fields = new List<ValidationField>(){
            new ValidationField("RatingID", "RatingID", "RatingID", FieldType.ParentGuid, Required.Always),
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.ParentGuid, Required.Always),

            ///remarks>First step: count the number of conditions (i.e., number of occurrences) for each grade for structural (ST) condition.
            ///(i.e., count of grade 1 conditions x 1) + (count of grade 2 x 2) + (count of grade 3 conditions x 3) + (count of grade 4 conditions x 4) + (count of grade 5 conditions x 5)</remarks>
            new ValidationField("STGradeScore1", "STGradeScore1", "PointageSTNiveau1", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            ///addremarks>Sum the products
            ///Divide the sum of the products by the total number of conditions for an index score</remarks>
            new ValidationField("STGradeScore2", "STGradeScore2", "PointageSTNiveau2", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            new ValidationField("STGradeScore3", "STGradeScore3", "PointageSTNiveau3", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            new ValidationField("STGradeScore4", "STGradeScore4", "PointageSTNiveau4", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            new ValidationField("STGradeScore5", "STGradeScore5", "PointageSTNiveau5", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),

            ///<remarks>Second step: count the number of conditions (i.e., number of occurrences) for each grade for operations and maintenance (OM) condition.
            ///(i.e., count of grade 1 conditions x 1) + (count of grade 2 x 2) + (count of grade 3 conditions x 3) + (count of grade 4 conditions x 4) + (count of grade 5 conditions x 5)</remarks>
            new ValidationField("OMGradeScore1", "OMGradeScore1", "PointageOENiveau1", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            new ValidationField("OMGradeScore2", "OMGradeScore2", "PointageOENiveau2", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            new ValidationField("OMGradeScore3", "OMGradeScore3", "PointageOENiveau3", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            new ValidationField("OMGradeScore4", "OMGradeScore4", "PointageOENiveau4", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            new ValidationField("OMGradeScore5", "OMGradeScore5", "PointageOENiveau5", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),

            ///<summary>
            /// <remarks>Add ST_Pipe_Rating + OM_Pipe_Rating for an overall rating score</remarks>
            /// Maps to ST_Pipe_RatingCol
            /// Maps to OM_Pipe_RatingCol
            /// </summary>

            new ValidationField("STPipeRating", "STPipeRating", "PointageStConduite", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            new ValidationField("OMPipeRating", "OMPipeRating", "PointageOEConduite", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),
            new ValidationField("OverallPipeRating", "OverallPipeRating", "PointageGlobalConduite", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 0),

            ///<summary>
            /// <remarks>STGradeScore1 + STGradeScore2 + STGradeScore3 + STGradeScore4 + STGradeScore5
            ///Where STGradeScore1 Maps to STQuickRatingNo1col 
            ///STGradeScore2 Maps To STQuickRatingNo2Col
            ///STGradeScore3 Maps To STQuickRatingNo3Col
            ///STGradeScore4 Maps To STQuickRatingNo4Col
            ///STGradeScore5 Maps To STQuickRatingNo5Col
            ///</remarks>
            /// </summary>
            new ValidationField("STQuickRating", "STQuickRating", "PointageSTRapide", FieldType.QuickRating, Required.Always, null, null, null, Constants.QuickRatingRegex),

            ///<summary>
            ///<remarks>OMGradeScore1 + OMGradeScore2 + OMGradeScore3 + OMGradeScore4 + OMGradeScore5
            /// Where OMGradesCount1 Maps to OMQuickRatingScore1Col
            /// OMGradesCount2 Maps to OMQuickRatingScore2col
            /// OMGradesCount3 Maps to OMQuickRatingScore3col
            /// OMGradesCount4 Maps to OMQuickRatingScore4col
            /// OMGradesCount5 Maps to OMQuickRatingScore5col
            /// </remarks>
            /// </summary>
            new ValidationField("OMQuickRating", "OMQuickRating", "PointageOERapide", FieldType.QuickRating, Required.Always, null, null, null, Constants.QuickRatingRegex),

            /// <summary>
            /// <remarks>STGradeScore1 + STGradeScore2 + STGradeScore3 + STGradeScore4 + STGradeScore5 + OMGradeScore1 + OMGradeScore2 + OMGradeScore3 + OMGradeScore4 + OMGradeScore5
            /// Where STGradesCount1 Maps to STQuickRatingNo1col + OMGradesCount1 Maps to OMQuickRatingScore1Col
            /// STGradesCount2 Maps to STQuickRatingNo2Col + OMGradesCount2 Maps to OMQuickRatingScore2col
            /// STGradesCount3 Maps To STQuickRatingNo3Col + OMGradesCount3 Maps to OMQuickRatingScore3col
            /// STGradesCount4 Maps To STQuickRatingNo4Col + OMGradesCount4 Maps to OMQuickRatingScore4col
            /// STGradesCount5 Maps To STQuickRatingNo5Col + OMGradesCount5 Maps to OMQuickRatingScore5col
            /// </remarks>
            /// </summary>
            new ValidationField("LACPQuickRating", "LACPQuickRating", "PointageRapidePACP", FieldType.QuickRating, Required.Always, null, null, null, Constants.QuickRatingRegex),

            /// <summary>
            /// <remarks>Divide total STPipeRating by the number of STGradescores (gradecounts?) </remarks>
            /// Maps to STPipeRating_indexCol
            /// </summary>
            new ValidationField("STPipeRatingsIndex", "STPipeRatingsIndex", "IndiceEtatConduiteST", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 1),

            /// <summary>
            /// <remarks>Divide total OMPipeRating by the number of OMGradescores </remarks>
            /// Maps to OverallPipeRating_IndexCol
            /// </summary>
            new ValidationField("OMPipeRatingsIndex", "OMPipeRatingsIndex", "IndiceEtatConduiteOE", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 1),

            /// <summary>
            /// <remarks>Divide total OverallPipeRating by the number of total Gradecounts </remarks>
            /// Maps to OM_Pipe_RatingCol
            /// </summary>

            new ValidationField("OverallPipeRatingsIndex", "OverallPipeRatingsIndex", "IndiceEtatConduiteGlobal", FieldType.Decimal, Required.Always, minValue: 0, maxDecimals: 1),
            new ValidationField("LoFLACP", "LoFLACP", "PDPACP", FieldType.Decimal, Required.Optional, minValue: 0, maxDecimals: 1),

            /// <summary>
            /// <remarks>A succint rating of the pipe's condition E to Z </remarks>
            /// </summary>
            new ValidationField("Risk", "Riesgo", "Risque", FieldType.Decimal, Required.Optional, minValue: 0, maxDecimals: 1),
        };

        public decimal? STPipeRating;
        public decimal? STPipeRatingsIndex;
        public decimal? OMPipeRating;
        public decimal? OMPipeRatingsIndex;
        public decimal? OverallPipeRating;
        public decimal? OverallPipeRatingsIndex;
        public string LACPQuickRating;
        public decimal? LoFLACP;
        public LACPInspection Inspection;

        /// <summary>
        /// Grade counts come from the base class, built from the given conditions. CalculateFields
        /// must run before any derived field is read.
        /// </summary>
        public LACPRating(IEnumerable<Condition> conditions) : base(conditions)
        {
        }

        /// <remarks>
        /// Guideline on calculations found in BRAREZA_PACP13_2_Printed.pdf starting on page 79.pdf
        /// 
        /// Q. How are "QuickRating" calculations used to convert the % defect for a grade into a categorical defect score E to Z?
        /// 
        /// 1. First step: count the number of conditions (i.e., number of occurrences) for each grade for the structural (ST) and operations and maintenance (OM) conditions. (i.e., count of grade 1 conditions x 1) + (count of grade 2 x 2) + (count of grade 3 conditions x 3) + (count of grade 4 conditions x 4) + (count of grade 5 conditions x 5).
        ///     Sum the products.
        ///     Divide the sum of the products by the total number of conditions for an index score.
        /// 
        /// Question: What's the PDP item in the spreadsheet? Answer: a row under the Rapid Rating header which you can ignore.
        ///  Question: Which columns does PipeCondCodeID correspond to in the spreadsheet? Answer: yellow column.
        ///  Question: Which columns does ScoreValue correspond to? Answer: blue column.

        /// 
        /// 2. Second step: Add ST_Pipe_Rating + OM_Pipe_Rating for an overall rating score.
        /// 	
        ///     Question: Where do results for the calculations go into in the PACP7.dbf/spreadsheet? Answer: ST_Pipe_RatingCol, OM_Pipe_RatingCol, OverallPipeRating, respectively.
        ///     Question: What's the difference between OverallPipeRating and the expected combined column(green column)?
        ///     Answer: The green column is only used in the Location Table, not LACP_Ratings table.
        /// 
        /// 3. Third step is to use the quickrating equations to come up with a total for each grade for the ST and OM rapid (and overall) ratings.
        ///     Question: Is this equation the general function order given?
        ///     Answer: For the ST Quick Rating, do not enter grade 1 defects in the quick rating, as usually that equates with the resolution of the condition. The SS calculates the grade score with this equation: STGradeScore1 + STGradeScore2 + STGradeScore3 + STGradeScore4 + STGradeScore5
        ///      Where STGradeScore1 Maps to STQuickRatingNo1col 
        ///      STGradeScore2 Maps To STQuickRatingNo2Col
        ///      STGradeScore3 Maps To STQuickRatingNo3Col
        ///      STGradeScore4 Maps To STQuickRatingNo4Col
        ///      STGradeScore5 Maps To STQuickRatingNo5Col
        ///     
        ///     Question: Does this equation have to do with OM?
        ///     Answer: OM GradeScore1 + OMGradeScore2 + OMGradeScore3 + OMGradeScore4 + OMGradeScore5
        ///      Where OMGrades1 Maps to OMQuickRatingScore1Col
        ///      OMGradesCount2 Maps to OMQuickRatingScore2col
        ///      OMGradesCount3 Maps to OMQuickRatingScore3col
        ///      OMGradesCount4 Maps to OMQuickRatingScore4col
        ///      OMGradesCount5 Maps to OMQuickRatingScore5col
        ///    
        ///     Question: Does the following equations come under Third step too?
        ///     Answer: Yes.
        ///     
        ///3.1 For the overall quick rating. 
        ///     
        /// STGradeScore1 + STGradeScore2 + STGradeScore3 + STGradeScore4 + STGradeScore5 + OMGradeScore1 + OMGradeScore2 + OMGradeScore3 + OMGradeScore4 + OMGradeScore5
        /// Where STGradesCount1 Maps to STQuickRatingNo1col + OMGradesCount1 Maps to OMQuickRatingScore1Col
        /// STGradesCount2 Maps to STQuickRatingNo2Col + OMGradesCount2 Maps to OMQuickRatingScore2col
        /// STGradesCount3 Maps To STQuickRatingNo3Col + OMGradesCount3 Maps to OMQuickRatingScore3col
        /// STGradesCount4 Maps To STQuickRatingNo4Col + OMGradesCount4 Maps to OMQuickRatingScore4col
        /// STGradesCount5 Maps To STQuickRatingNo5Col + OMGradesCount5 Maps to OMQuickRatingScore5col
        /// 
        ///4. Fourth step (not labeled here for some reason) requires calculations for Structural and O&M.
        ///     Divide total STPipeRating by the number of STGradescores (gradecounts?) (Maps to STPipeRating_indexCol), 
        ///     and divide total OMPipeRating by the number of OMGradescores (maps to OverallPipeRating_IndexCol) to get the State of Pipe Score.
        /// 
        ///     Question: is State of Pipe Score what's labeled as PACP Index?
        ///     Question: Is it a division of State of Pipe Score and another LoF score?
        ///     Answer:Divide total OverallPipeRating by the number of total Gradecounts (Maps to OM_Pipe_RatingCol) to get the PACP Index.
        /// 
        ///     Question: And is State of Pipe and PACP Index both calculated by dividing integer variable by another integer variable?
        ///     Answer: Yes.
        /// 
        ///5. Once you've got the overall rating, you use the score to come up with a single grade(E to Z) based on Grade to QuickRating Table on page 80
        ///  or LoF for PACP (Table Code 35) where LoF for PACP = 1 if the Overall Pipe Rating = 0.  
        ///  Else use formula 
        ///  IF(LoFACP=TRUE,(((Logs of LoF for PACP)+1)/10),(IF(MID(([@LACPQuickRating]),2,1)="0",(VALUE(" 0"&RIGHT([ @LACPQuickRating],1))+1),VALUE(LEFT([@LACPQuickRating],1)&"."&RIGHT([LACPQuickRating],1)))))
        ///     Question: Where does the calculation for LACPQuickRating go into in the dbf/spreadsheet?  Answer: LoFLACP put them into "Risk" column.
        ///     Question: What exactly is RiskLetter? Intended as a REQUIRED but question the utility. Answer: It's close to PDP.
        /// </remarks>  
        public override void CalculateFields()
        {
            Int32 one = 1;
            //start with structural grades.
            STGradeScore1 = STGradeCount1;
            // Each grade's score is its count times the grade number. For example, 3 conditions of
            // grade 4 give a score of 12.
            STGradeScore2 = STGradeCount2 * 2;
            STGradeScore3 = STGradeCount3 * 3;
            STGradeScore4 = STGradeCount4 * 4;
            STGradeScore5 = STGradeCount5 * 5;
            // This total condition count is the divisor for the ST index below.
            int STConditionCount = Convert.ToInt32(STGradeCount1 + STGradeCount2 + STGradeCount3 + STGradeCount4 + STGradeCount5);

            // The ST pipe rating is the sum of the five weighted grade scores. For example, counts
            // 1,0,2,0,1 give 1 + 6 + 5 = 12.
            STPipeRating = (decimal)(STGradeScore1 + STGradeScore2 + STGradeScore3 + STGradeScore4 + STGradeScore5);

            // The quick rating is built from the raw grade counts, not from the weighted scores
            // above.
            STQuickRating = Rating.QuickRatingFor(new List<int>() { STGradeCount1, STGradeCount2, STGradeCount3, STGradeCount4, STGradeCount5 });


            // add operations and maintenance grades.
            OMGradeScore1 = (int)OMGradeCount1;
            OMGradeScore2 = (int)OMGradeCount2 * 2;
            OMGradeScore3 = (int)OMGradeCount3 * 3;
            OMGradeScore4 = (int)OMGradeCount4 * 4;
            OMGradeScore5 = (int)OMGradeCount5 * 5;
            // This total is the divisor for the OM index below.
            int OMConditionCount = Convert.ToInt32((OMGradeCount1 + OMGradeCount2 + OMGradeCount3 + OMGradeCount4 + OMGradeCount5));

            OMPipeRating = OMGradeScore1 + OMGradeScore2 + OMGradeScore3 + OMGradeScore4 + OMGradeScore5;

            OMQuickRating = Rating.QuickRatingFor(new List<int>() { OMGradeCount1, OMGradeCount2, OMGradeCount3, OMGradeCount4, OMGradeCount5 });

            ///Divide value of STPipeRating by ST Gradescores to get STpipeindex
            STPipeRatingsIndex = (STConditionCount == 0) ? 0 :
                Math.Round(STPipeRating.Value / STConditionCount, 1, MidpointRounding.AwayFromZero);

            ///Divide value OMPipeRating by OM Gradescores to get OMpipeindex
            OMPipeRatingsIndex = (OMConditionCount == 0) ? 0 :
                Math.Round((decimal)(OMPipeRating.Value / OMConditionCount), 1, MidpointRounding.AwayFromZero);

            // The overall rating is the plain sum of the ST and OM ratings. If either one is null,
            // the result is null.
            OverallPipeRating = (STPipeRating + OMPipeRating);
            // Per-grade ST and OM counts are added before the quick rating is built, so the
            // overall quick rating is computed from combined counts and not built from the two
            // separate quick rating strings.
            LACPQuickRating = Rating.QuickRatingFor(new List<int>() {
                STGradeCount1 + OMGradeCount1,
                STGradeCount2 + OMGradeCount2,
                STGradeCount3 + OMGradeCount3,
                STGradeCount4 + OMGradeCount4,
                STGradeCount5 + OMGradeCount5,
            });

            // The overall index divides by the combined ST and OM condition count, not by the two
            // indexes. For example, ST 3 conditions scoring 9 plus OM 1 condition scoring 4 gives
            // 13 / 4 = 3.25, which rounds to 3.3.
            OverallPipeRatingsIndex = (STConditionCount + OMConditionCount == 0) ? 0 :
                Math.Round((decimal)(OverallPipeRating.Value / (STConditionCount + OMConditionCount)), 1, MidpointRounding.AwayFromZero);

            // The order of these branches matters. With no conditions at all, the value is 0. With
            // conditions but a zero overall rating, it is 1. Only otherwise is the quick rating
            // string parsed.
            if (ConditionCount == 0)
            {
                this.LoFLACP = 0;
            }
            else if (OverallPipeRating == 0)
            {
                LoFLACP = one;
            }
            else
            {
                // A quick rating such as "45B2" has a digit in its second character, so the first
                // two digits become 45 / 10 = 4.5. When the second character is a letter, as in
                // "5C" or "4A", only the first digit is used and one is added, giving 6 or 5. This
                // indexes character 1, so the string must be at least two characters long whenever
                // conditions exist.
                if (Char.IsNumber(LACPQuickRating[1]))
                    LoFLACP = Decimal.Parse(LACPQuickRating.Substring(0, 2)) / 10;
                else
                    LoFLACP = Decimal.Parse(LACPQuickRating.Substring(0, 1)) + 1;
            }
        }


        /// <summary>
        /// Compares this instance's values against the target's, field by field, and adds a
        /// CALCULATION_ERROR for each one that differs. The target's values are reported as the
        /// expected ones. Field lookup uses the target's runtime type, so each listed name must be
        /// a public field on that type, or GetField returns null and the lookup throws.
        /// </summary>
        public void CompareAgainst(LACPRating target, ValidationOutput output)
        {
            var fieldList = new List<String>() { "STGradeScore1",
            "STGradeScore2",
            "STGradeScore3",
            "STGradeScore4",
            "STGradeScore5",
            "STPipeRating",
            "STQuickRating",
            "STPipeRatingsIndex",

            "OMGradeScore1",
            "OMGradeScore2",
            "OMGradeScore3",
            "OMGradeScore4",
            "OMGradeScore5",
            "OMPipeRating",
            "OMQuickRating",
            "OMPipeRatingsIndex",

            "OverallPipeRating",


            "LACPQuickRating",
            "OverallPipeRatingsIndex",
            "LoFLACP",
            };
            System.Type type = target.GetType();

            foreach (string propertyName in fieldList)
            {
                var propertyValue = type.GetField(propertyName).GetValue(this);
                var expectedValue = type.GetField(propertyName).GetValue(target);

                // Equals is used on boxed values, so both the type and the value must match. A
                // decimal 3.0 and 3.00 compare equal, but an int and a decimal holding the same
                // number do not. If both sides are null, no error is added.
                if ((propertyValue == null && expectedValue != null) || (propertyValue != null && !propertyValue.Equals(expectedValue)))
                {
                    output.AddError("LACP_Ratings", this.RatingID, propertyName, Convert.ToString(propertyValue), "CALCULATION_ERROR", String.Format("Expected calculated value to be '{0}'.", expectedValue));
                }
            }


        }
        /// <summary>
        /// This text is for diagnostics only. It shows ST counts and scores plus the three quick
        /// ratings, with no OM counts, indexes or LoF.
        /// </summary>
        public override string ToString()
        {
            return String.Format("STCounts: {0}-{1}-{2}-{3}-{4}, STScores: {5}-{6}-{7}-{8}-{9}, STQuick: {10}, OMQuick: {11}, OverallQuick: {12}",
                        this.STGradeCount1, this.STGradeCount2, this.STGradeCount3, this.STGradeCount4, this.STGradeCount5,
                        this.STGradeScore1, this.STGradeScore2, this.STGradeScore3, this.STGradeScore4, this.STGradeScore5,
                        this.STQuickRating, this.OMQuickRating, this.LACPQuickRating);
        }
    }
}
