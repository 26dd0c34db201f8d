/*
 * Feeds Validator.Validate JSON requests built with JObject that hold PACP or MACP inspections
 * with their conditions, and checks the ValidationErrors it reports by id, field, code, value and
 * message. Condition builds one PACP condition row tied to the shared Inspection id with Joint 0.
 * Each test builds just the rows its rule needs.
 */
using System.Linq;
using EvteVik;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The PACP 8 validator's rules on the conditions of one inspection, from the JSON the export's database gives.</summary>
    public class EvteVikValidatorTests
    {
        /// <summary>
        /// Ids are kept as braced GUID strings, and errors are matched against ids in this form.
        /// </summary>
        private const string Inspection = "{11111111-1111-1111-1111-111111111111}";

        /// <summary>
        /// When continuous is left out, it becomes a JSON null in the row.
        /// </summary>
        private static JObject Condition(string id, string code, string distance, string continuous = null)
        {
            return new JObject
            {
                ["ConditionID"] = id, ["InspectionID"] = Inspection, ["PACP_Code"] = code, ["Distance"] = distance,
                ["Continuous"] = continuous, ["Joint"] = 0
            };
        }

        /// <summary>
        /// S01 at 10 and F01 at 10.5 form a pair that is only 0.5 long, which gives the "greater
        /// than 1" error on F01's Distance; S02 has no matching F, which gives BAD_REFERENCE with
        /// value S02; the paired S01 and F01 get no reference error.
        /// </summary>
        [Fact]
        public void ContinuousDefectsMustBePairedAndLongerThanTheMinimumAndDecimalsMustComeAsStrings()
        {
            var request = new JObject
            {
                ["PACP_Inspections"] = new JArray(new JObject { ["InspectionID"] = Inspection, ["Inspection_Status"] = "CI", ["Pipe_Use"] = "SS" }),
                ["PACP_Conditions"] = new JArray(
                    Condition("{00000000-0000-0000-0000-000000000001}", "AMH", "0"),
                    Condition("{00000000-0000-0000-0000-000000000002}", "MWL", "0"),
                    Condition("{00000000-0000-0000-0000-000000000003}", "CL", "10", "S01"),
                    Condition("{00000000-0000-0000-0000-000000000004}", "CL", "10.5", "F01"),
                    Condition("{00000000-0000-0000-0000-000000000005}", "CC", "20", "S02"),
                    Condition("{00000000-0000-0000-0000-000000000006}", "AMH", "50"))
            };
            // a bare JSON number where the standard takes a string-formatted decimal
            request["PACP_Conditions"][5]["Distance"] = 50;

            ValidationOutput output = Validator.Validate(request.ToString());

            Assert.False(output.Valid);
            Assert.Contains(output.ValidationErrors, e => e.Id == "{00000000-0000-0000-0000-000000000004}" && e.Field == "Distance" && e.Message.Contains("greater than 1"));
            Assert.Contains(output.ValidationErrors, e => e.Code == "BAD_REFERENCE" && e.Value == "S02");
            Assert.Contains(output.ValidationErrors, e => e.Id == "{00000000-0000-0000-0000-000000000006}" && e.Field == "Distance" && e.Code == "INCORRECT_FORMAT");
            Assert.DoesNotContain(output.ValidationErrors, e => e.Value == "S01" || e.Value == "F01");
            // Even unparseable input "{" is answered with JSON, and its first 14 characters show
            // Valid false.
            Assert.Equal("{\"Valid\":false", Validator.ValidateJson("{").Substring(0, 14));
        }

        [Fact]
        public void NumbersBeyondTheRangeOfTheirTypeAreReportedInsteadOfStoppingTheValidation()
        {
            // The 32-digit Distance is larger than a .NET decimal can hold, and 3000000000 is
            // larger than Int32 allows.
            var condition = Condition("{00000000-0000-0000-0000-000000000001}", "AMH", "99999999999999999999999999999999");
            condition["Clock_At_From"] = 3000000000L;
            condition["Joint"] = 3000000000L;
            var request = new JObject
            {
                ["PACP_Inspections"] = new JArray(new JObject { ["InspectionID"] = Inspection, ["Inspection_Status"] = "CI", ["Pipe_Use"] = "SS" }),
                ["PACP_Conditions"] = new JArray(condition)
            };

            ValidationOutput output = Validator.Validate(request.ToString());

            Assert.Contains(output.ValidationErrors, e => e.Field == "Distance" && e.Code == "INVALID_VALUE");
            Assert.Contains(output.ValidationErrors, e => e.Field == "Clock_At_From" && e.Code == "INVALID_VALUE");
            // The same oversized number is reported as INVALID_VALUE on Clock_At_From but as
            // INCORRECT_FORMAT on Joint.
            Assert.Contains(output.ValidationErrors, e => e.Field == "Joint" && e.Code == "INCORRECT_FORMAT");
        }
        /// <summary>
        /// An MACP condition with code LFDC on component COE and Grade 3 must validate without any
        /// CALCULATION_ERROR.
        /// </summary>
        [Fact]
        public void ALiningDiscolourationOnTheConeIsGradedLikeOnTheOtherParts()
        {
            var request = new JObject
            {
                ["MACP_Inspections"] = new JArray(new JObject { ["InspectionID"] = Inspection }),
                ["MACP_Conditions"] = new JArray(new JObject
                {
                    ["ConditionID"] = "{00000000-0000-0000-0000-000000000001}", ["InspectionID"] = Inspection, ["MACP_Code"] = "LFDC",
                    ["MH_Component_ID"] = "COE", ["Distance"] = "1", ["Grade"] = 3
                })
            };

            ValidationOutput output = Validator.Validate(request.ToString());

            Assert.DoesNotContain(output.ValidationErrors, e => e.Code == "CALCULATION_ERROR");
        }
    }
}
