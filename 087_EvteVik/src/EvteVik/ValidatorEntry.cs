using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
    /// <summary>
    /// Validates one exchange database given as JSON, one property per table holding its rows
    /// ({"PACP_Inspections": [{...}], ...}). Every row is checked against its table's fields; the
    /// PACP inspections, with their conditions and ratings, are then checked as a whole: the code
    /// rules per condition, grades, continuous defects, the condition sequence and the ratings
    /// recalculated from the conditions.
    /// </summary>
    public static class Validator
    {
        /// <summary>
        /// The tables that are validated, by name, with the rules of their fields.
        /// </summary>
        public static readonly Dictionary<string, List<ValidationField>> ValidationFields = new Dictionary<string, List<ValidationField>>
        {
            { "DB_Version", DBVersion.Fields },
            { "PACP_Inspections", PACPInspection.Fields },
            { "PACP_Conditions", PACPCondition.Fields },
            { "PACP_Ratings", PACPRating.Fields },
            { "PACP_Custom_Fields", PACPCustomField.Fields },
            { "PACP_Custom_Labels", PACPCustomLabel.Fields },
            { "PACP_Media_Inspections", PACPMediaInspection.Fields },
            { "PACP_Media_Conditions", PACPMediaCondition.Fields },
            { "LACP_Media_Inspections", LACPMediaInspection.Fields },
            { "LACP_Media_Conditions", LACPMediaCondition.Fields },
            { "MACP_Conditions", MACPCondition.Fields },
            { "MACP_Custom_Fields", MACPCustomField.Fields },
            { "MACP_Custom_Labels", MACPCustomLabel.Fields },
            { "MACP_Media_Inspections", MACPMediaInspection.Fields },
            { "MACP_Media_Conditions", MACPMediaCondition.Fields },
            { "MACP_Media_Connections", MACPMediaConnection.Fields },
        };

        /// <summary>
        /// Returns the ValidationOutput as JSON (Valid, RequestError, ValidationErrors).
        /// </summary>
        public static string ValidateJson(string json)
        {
            return JsonConvert.SerializeObject(Validate(json));
        }

        public static ValidationOutput Validate(string json)
        {
            JObject request;
            try
            {
                request = JObject.Parse(json);
            }
            catch (JsonException ex)
            {
                return new ValidationOutput(false, ex.Message);
            }

            var output = new ValidationOutput(true, null);

            foreach (var table in ValidationFields)
            {
                foreach (var row in Rows(request, table.Key))
                {
                    var id = Constants.EntityIds.TryGetValue(table.Key, out var idField) ? row[idField]?.ToString() : null;
                    foreach (var field in table.Value)
                    {
                        var error = field.Validate(table.Key, row, id);
                        if (error != null)
                        {
                            output.ValidationErrors.Add(error);
                            output.Valid = false;
                        }
                    }
                }
            }

            ValidatePacpInspections(request, output);
            return output;
        }

        private static void ValidatePacpInspections(JObject request, ValidationOutput output)
        {
            var conditions = Rows(request, "PACP_Conditions").Select(ToEntity<PACPCondition>).Where(c => c != null).ToList();
            var ratings = Rows(request, "PACP_Ratings").Select(ToEntity<PACPRating>).Where(r => r != null).ToList();

            foreach (var row in Rows(request, "PACP_Inspections"))
            {
                var inspection = ToEntity<PACPInspection>(row);
                if (inspection == null)
                    continue;

                inspection.NormalizeCodes();
                foreach (var condition in conditions.Where(c => c.InspectionID == inspection.InspectionID).OrderBy(c => c.Distance))
                {
                    condition.Inspection = inspection;
                    condition.PipeUseCategory = inspection.PipeUseCategory;
                    condition.NormalizeCodes();
                    condition.CalculateSeparateGrades();
                    condition.RunCodeSpecificValidations(output);
                    condition.RunAdditionalValidations(output);
                    condition.ValidateGrade(condition.Prefix(), output);
                    inspection.Conditions.Add(condition);
                }

                inspection.RunAdditionalValidations(row, output);
                inspection.RunConditionValidations(output);

                foreach (var rating in ratings.Where(r => r.InspectionID == inspection.InspectionID))
                {
                    var calculated = new PACPRating(inspection.Conditions) { RatingID = rating.RatingID, InspectionID = inspection.InspectionID, Inspection = inspection };
                    calculated.CalculateFields();
                    rating.Inspection = inspection;
                    calculated.CompareAgainst(rating, output);
                }
            }
        }

        private static IEnumerable<JObject> Rows(JObject request, string table)
        {
            return (request[table] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>();
        }

        /// <summary>
        /// Null for a row whose values do not fit the entity's members; the field rules have
        /// reported it already.
        /// </summary>
        private static T ToEntity<T>(JObject row) where T : class
        {
            try
            {
                return row.ToObject<T>();
            }
            catch (Exception ex) when (ex is JsonException || ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return null;
            }
        }
    }
}
