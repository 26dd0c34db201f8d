/*
 * Abstract base for one inspection condition record: subclasses supply the table prefix and the
 * code, and this class normalizes, validates and counts defects from the shared fields. Clock
 * positions and special joint codes are checked against constant lists and the linked Inspection.
 * ValidateGrade reads STGrade and OMGrade, so it only gives a meaningful result after
 * CalculateSeparateGrades has filled them. EquivalentPointDefects converts a continuous defect
 * into a count of point defects, using the match link and the inspection's unit system.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace EvteVik
{
    public abstract class Condition
    {
        // Constants used in computation
        private static readonly Regex EndingContinuousDefectRegex = new Regex(@"^[Ff]");
        private static readonly Regex StartingContinuousDefectRegex = new Regex(@"^[Ss]");

        // Properties matching BRAREZA Specifications
        public string ConditionID;
        public string InspectionID;
        public int? Grade;
        public decimal? Distance;
        public string Continuous;
        public decimal? Value_1st_Dimension;
        public decimal? Value_2nd_Dimension;
        public decimal? Value_Percent;
        public int? Joint;
        public int? Clock_At_From;
        public int? Clock_To;
        public string Remarks;
        public int? Step;

        // Inspection object linked after parsing
        public Inspection Inspection;

        public int STGrade;
        public int OMGrade;
        public int PipeUseCategory;
        // Matching starting condition
        public Condition match;

        public abstract string Prefix();
        public abstract string Code();

        public virtual void NormalizeCodes()
        {
            Continuous = Continuous?.ToUpper();
        }

        // Calculate the STGrade and OMGrade
        public virtual void CalculateSeparateGrades() { }

        public virtual void RunCodeSpecificValidations(ValidationOutput output)
        {
            if (Constants.CodesWithLimitedClockPositions.Contains(Code()))
            {
                // The modulo is lifted over the nullable, but HasValue already excludes null; for
                // example, 4 is reported while 0, 3 and 12 pass.
                if (Clock_At_From.HasValue && Clock_At_From % 3 != 0)
                {
                    output.AddError(Prefix() + "_Conditions", ConditionID, "Clock_At_From", Clock_At_From.ToString(),
                        "INVALID_VALUE", $"Position must be multiple of 3 when code is {string.Join("/", Constants.CodesWithLimitedClockPositions)}.");
                }
                if (Clock_To.HasValue && Clock_To % 3 != 0)
                {
                    output.AddError(Prefix() + "_Conditions", ConditionID, "Clock_To", Clock_To.ToString(),
                        "INVALID_VALUE", $"Position must be multiple of 3 when code is {string.Join("/", Constants.CodesWithLimitedClockPositions)}.");
                }
            }

            if (Inspection != null && Constants.SpecialJointCodes.Contains(Code()))
            {
                // An error is raised only when the purpose is neither C nor E and the pipe use is
                // also outside the allowed list.
                if (Inspection.Purpose_of_Survey != "C" && Inspection.Purpose_of_Survey != "E" &&
                    !Constants.PipeUsesForSpecialJointCodes.Contains(Inspection.Pipe_Use))
                {
                    output.AddError("PACP_Conditions", ConditionID, "PACP_Code", Code(),
                        "INVALID_VALUE", $"PACP_Code {Code()} is not compatible with the current Purpose_of_Survey/Pipe_Use.");
                }
            }
        }

        public virtual void RunAdditionalValidations(ValidationOutput output) { }

        /// <summary>
        /// These are the default lengths of one equivalent defect segment per unit system, and
        /// subclasses can override them.
        /// </summary>
        public virtual decimal DistancePerContinuousDefectImperial() => 5m;
        public virtual decimal DistancePerContinuousDefectMetric() => 1.5m;

        public void ValidateGrade(string prefix, ValidationOutput output)
        {
            var g = Math.Max(STGrade, OMGrade);
            // A missing Grade is not equal to a computed 0, so the inner test accepts a blank
            // grade in that case and reports every other mismatch.
            if (Grade != g)
            {
                if (Grade.HasValue || g != 0)
                {
                    output.AddError(prefix + "_Conditions", ConditionID, "Grade", Grade.ToString(),
                        "CALCULATION_ERROR", $"Expected the grade to be {Math.Max(STGrade, OMGrade)} for code {Code()} and category {PipeUseCategory}.");
                }
            }
        }

        public int EquivalentPointDefects()
        {
            // A condition with no continuous marker counts as a single point defect.
            if (Continuous == null) return 1;
            if (EndingContinuousDefectRegex.IsMatch(Continuous) && match != null)
            {
                // Counts only on an ending marker paired with its start; e.g. start at 10, end at
                // 27.5, imperial: 17.5 / 5 = 3.5, rounded away from zero to 4. Inspection must be
                // non-null here.
                return (int)Math.Round(((Distance ?? 0m) - (match.Distance ?? 0m)) / (Inspection.IsImperial ? DistancePerContinuousDefectImperial() : DistancePerContinuousDefectMetric()), MidpointRounding.AwayFromZero);
            }
            // Starting markers, and ending markers without a match, contribute no defects.
            return 0;
        }
    }
}
