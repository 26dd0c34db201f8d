/*
 * Validate parses the request once and then makes two passes over the same JObject. First every
 * row of every listed table is checked field by field; then the PACP, LACP and MACP rows become
 * entity objects whose conditions, connections and ratings are checked together. All errors go
 * into one ValidationOutput, whose Valid flag can only turn false. MACP runs in a different order:
 * its connections are attached after ValidateInspections returns, and only then do its sequence
 * rules and rating comparisons run. A request that is not a JSON object stops at parsing with only
 * the parser's message.
 */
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
    /// PACP, LACP and MACP inspections, with their conditions, connections and ratings, are then
    /// checked as a whole: the code rules per condition, grades, continuous defects, the condition
    /// sequence and the ratings recalculated from the conditions.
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
            { "LACP_Inspections", LACPInspection.Fields },
            { "LACP_Conditions", LACPCondition.Fields },
            { "LACP_Ratings", LACPRating.Fields },
            { "LACP_Custom_Fields", LACPCustomField.Fields },
            { "LACP_Custom_Labels", LACPCustomLabel.Fields },
            { "LACP_Media_Inspections", LACPMediaInspection.Fields },
            { "LACP_Media_Conditions", LACPMediaCondition.Fields },
            { "MACP_Inspections", MACPInspection.Fields },
            { "MACP_Conditions", MACPCondition.Fields },
            { "MACP_Connections", MACPConnection.Fields },
            { "MACP_Ratings", MACPRating.Fields },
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
            // Serializes the result in every case, so a parse failure also comes back as JSON
            // rather than as an exception.
            return JsonConvert.SerializeObject(Validate(json));
        }

        public static ValidationOutput Validate(string json)
        {
            JObject request;
            try
            {
                // JObject.Parse also rejects a top-level array or value with a
                // JsonReaderException, which the catch below turns into a request error.
                request = JObject.Parse(json);
            }
            catch (JsonException ex)
            {
                // No field or inspection rules run for an unreadable request.
                return new ValidationOutput(false, ex.Message);
            }

            var output = new ValidationOutput(true, null);

            // Tables missing from the request, or not holding an array, give no rows and no
            // errors. Properties of the request not listed in ValidationFields are ignored.
            foreach (var table in ValidationFields)
            {
                foreach (var row in Rows(request, table.Key))
                {
                    // Tables without an entry in Constants.EntityIds, and rows lacking that
                    // property, give a null id to their errors.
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

            // Ratings are compared per inspection they name, so a rating whose InspectionID
            // matches no converted inspection is never compared. The calculated rating takes its
            // values only from the inspection's conditions, which are already sorted by distance.
            foreach (var inspection in ValidateInspections<PACPInspection, PACPCondition>(request, "PACP", output))
                foreach (var rating in Ratings<PACPRating>(request, "PACP", inspection))
                {
                    // RatingID and InspectionID are copied from the stored rating so the two
                    // compared objects describe the same entity.
                    var calculated = new PACPRating(inspection.Conditions) { RatingID = rating.RatingID, InspectionID = inspection.InspectionID, Inspection = inspection };
                    calculated.CalculateFields();
                    rating.Inspection = inspection;
                    calculated.CompareAgainst(rating, output);
                }

            foreach (var inspection in ValidateInspections<LACPInspection, LACPCondition>(request, "LACP", output))
                foreach (var rating in Ratings<LACPRating>(request, "LACP", inspection))
                {
                    var calculated = new LACPRating(inspection.Conditions) { RatingID = rating.RatingID, InspectionID = inspection.InspectionID, Inspection = inspection };
                    calculated.CalculateFields();
                    rating.Inspection = inspection;
                    calculated.CompareAgainst(rating, output);
                }

            var macpInspections = ValidateInspections<MACPInspection, MACPCondition>(request, "MACP", output);
            foreach (var row in Rows(request, "MACP_Connections"))
            {
                var connection = ToEntity<MACPConnection>(row);
                // A connection whose row failed conversion, or whose inspection is unknown, is
                // skipped without a further error; any field errors for it came from the row pass.
                // With duplicate InspectionIDs the first inspection gets the connection.
                var inspection = macpInspections.FirstOrDefault(i => i.InspectionID == connection?.InspectionID);
                if (inspection == null)
                    continue;
                connection.Inspection = inspection;
                connection.NormalizeCodes();
                connection.RunAdditionalValidations(row, output);
                inspection.Connections.Add(connection);
            }
            foreach (var inspection in macpInspections)
            {
                // Runs here rather than in ValidateInspections so the sequence rules see the
                // connections attached above.
                inspection.RunConditionValidations(output);
                foreach (var rating in Ratings<MACPRating>(request, "MACP", inspection))
                {
                    var calculated = new MACPRating(inspection.Conditions) { RatingID = rating.RatingID, InspectionID = inspection.InspectionID, Inspection = inspection };
                    calculated.CalculateFields();
                    rating.Inspection = inspection;
                    calculated.CompareAgainst(rating, output);
                }
            }
            return output;
        }

        /// <summary>
        /// Links each inspection of the kind (PACP, LACP, MACP) with its conditions in distance
        /// order and runs the condition and inspection rules; the MACP sequence rules run once its
        /// connections are linked too.
        /// </summary>
        private static List<TInspection> ValidateInspections<TInspection, TCondition>(JObject request, string prefix, ValidationOutput output)
            where TInspection : Inspection where TCondition : Condition
        {
            // Conditions are converted once for all inspections, and rows that fail conversion
            // drop out here.
            var conditions = Rows(request, prefix + "_Conditions").Select(ToEntity<TCondition>).Where(c => c != null).ToList();
            var inspections = new List<TInspection>();

            foreach (var row in Rows(request, prefix + "_Inspections"))
            {
                var inspection = ToEntity<TInspection>(row);
                // An inspection that fails conversion is skipped, and so are its conditions, which
                // are never linked or checked.
                if (inspection == null)
                    continue;

                inspection.NormalizeCodes();
                // OrderBy is stable, so conditions at equal Distance keep their row order.
                // Conditions whose InspectionID matches no inspection are never checked.
                foreach (var condition in conditions.Where(c => c.InspectionID == inspection.InspectionID).OrderBy(c => c.Distance))
                {
                    condition.Inspection = inspection;
                    // Inspection and PipeUseCategory are set before the condition's own steps run,
                    // so those steps see the inspection's values.
                    condition.PipeUseCategory = inspection.PipeUseCategory;
                    condition.NormalizeCodes();
                    condition.CalculateSeparateGrades();
                    condition.RunCodeSpecificValidations(output);
                    condition.RunAdditionalValidations(output);
                    condition.ValidateGrade(condition.Prefix(), output);
                    inspection.Conditions.Add(condition);
                }

                inspection.RunAdditionalValidations(row, output);
                // MACP waits until Validate has attached its connections.
                if (!(inspection is MACPInspection))
                    inspection.RunConditionValidations(output);
                inspections.Add(inspection);
            }

            return inspections;
        }

        private static IEnumerable<T> Ratings<T>(JObject request, string prefix, Inspection inspection) where T : Rating
        {
            // Reads and converts the whole ratings table again for each inspection; ToList does
            // that work once per call.
            return Rows(request, prefix + "_Ratings").Select(ToEntity<T>).Where(r => r != null && r.InspectionID == inspection.InspectionID).ToList();
        }

        private static IEnumerable<JObject> Rows(JObject request, string table)
        {
            // A missing table, a non-array value or non-object array elements yield nothing
            // instead of throwing.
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
