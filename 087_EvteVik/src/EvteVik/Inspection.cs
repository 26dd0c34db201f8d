/*
 * Validates an inspection's list of conditions and reports each problem into a shared
 * ValidationOutput instead of throwing. Subclasses supply Prefix, which names the entity in every
 * error as Prefix_Inspections or Prefix_Conditions, and may override the distance and
 * extra-validation hooks. RunConditionValidations first checks continuous-defect labels: it pairs
 * start and finish labels, rejects repeated finish labels, then checks S numbering. For any prefix
 * but MACP it then checks condition placement for completed inspections and requires other
 * statuses to have no conditions. Code comparisons are against upper-case values, which
 * NormalizeCodes produces.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
    public abstract class Inspection
    {
        /// <summary>
        /// Maps an upper-case pipe-use code to a numeric category; codes not listed here fall back
        /// to category 1 in PipeUseCategory.
        /// </summary>
        public static readonly Dictionary<string, int> PipeUseCategories = new Dictionary<string, int> { { "CB", 1 }, { "PR", 1 }, { "SS", 1 }, { "SW", 1 }, { "XX", 1 }, { "ZZ", 1 }, { "DP", 2 }, { "LG", 2 }, { "LP", 2 }, { "PN", 3 }, { "PS", 3 }, { "FM", 4 }, { "PP", 4 } };

        /// <summary>
        /// Checks read list position, so insertion order matters: the last entry is treated as the
        /// final condition of the inspection.
        /// </summary>
        public List<Condition> Conditions;

        public string Inspection_Status;
        public string InspectionID;
        public string Pipe_Use;
        public string Purpose_of_Survey;
        public string Consequence_Of_Failure;

        /// <summary>
        /// Selects the larger minimum start-to-finish gap for continuous defects, 3 instead of 1.
        /// </summary>
        public bool IsImperial;

        public abstract string Prefix();

        /// <summary>
        /// Null or unlisted codes give 1, so "DP" gives 2 and an unknown code gives 1; the lookup
        /// is case-sensitive and expects upper-case input.
        /// </summary>
        public int PipeUseCategory => Pipe_Use == null || !PipeUseCategories.ContainsKey(Pipe_Use) ? 1 : PipeUseCategories[Pipe_Use];

        public Inspection()
        {
            Conditions = new List<Condition>();
        }

        /// <summary>
        /// Upper-cases the code fields in place so comparisons such as Inspection_Status == "CI"
        /// and the category lookup match whatever the input case; null stays null.
        /// </summary>
        public virtual void NormalizeCodes()
        {
            Inspection_Status = Inspection_Status?.ToUpper();
            Pipe_Use = Pipe_Use?.ToUpper();
            Purpose_of_Survey = Purpose_of_Survey?.ToUpper();
        }

        public virtual int SizeForIntrusion()
        {
            return 1;
        }

        /// <summary>
        /// A finish label must lie strictly more than this far past its start: with IsImperial
        /// false, start 10 and finish 11 differ by 1 and fail, while finish 11.5 passes.
        /// </summary>
        public virtual decimal MinDistanceForContinuousDefects()
        {
            return IsImperial ? 3 : 1;
        }

        public virtual void RunAdditionalValidations(JObject inspectionJson, ValidationOutput output)
        {
            // Override me in subclasses!
        }

        /// <summary>
        /// Continuous-defect checks run first for every prefix and status; the access-point checks
        /// further down return at the first structural failure, so fixing one error can reveal the
        /// next.
        /// </summary>
        public virtual void RunConditionValidations(ValidationOutput output)
        {
            ValidateContinuousDefects(output);

            // MACP inspections skip all status and placement checks below.
            if (Prefix() != "MACP")
            {
                if (Inspection_Status == "CI")
                {
                    // Stopping here also keeps the Conditions.Last() calls below from running on
                    // an empty list.
                    if (Conditions.Count < 3)
                    {
                        output.AddError(
                            $"{Prefix()}_Inspections", InspectionID, "Inspection_Status", Inspection_Status,
                            "INVALID_VALUE",
                            $"Completed inspections must have at least 3 conditions (found {Conditions.Count})."
                        );

                        return;
                    }

                    // Distance is nullable, so a null distance does not count as zero here.
                    if (!Conditions.Exists(c => c.Code() == "MWL" && c.Distance == 0))
                    {
                        output.AddError(
                            $"{Prefix()}_Inspections", InspectionID, null, null,
                            "INVALID_VALUE",
                            $"Inspection must contain a condition with MWL code and distance equal to zero."
                        );
                    }

                    // The final condition must carry an access-point code (any code starting with
                    // A) or MSA.
                    if (!Conditions.Last().Code().StartsWith("A") && Conditions.Last().Code() != "MSA")
                    {
                        output.AddError(
                            $"{Prefix()}_Inspections", InspectionID, null, null,
                            "INVALID_VALUE",
                            $"Inspection's last condition must have either an access point code or MSA."
                        );
                    }

                    if (Conditions.Exists(c => c.Code() == "MSA"))
                    {
                        // FindIndex returns the first MSA, so with two MSA entries the first one
                        // is reported even if the second is last.
                        if (Conditions.FindIndex(c => c.Code() == "MSA") != Conditions.Count - 1)
                        {
                            output.AddError(
                                $"{Prefix()}_Conditions", Conditions.Find(c => c.Code() == "MSA").ConditionID, null, null,
                                "INVALID_VALUE",
                                $"An MSA condition must be the the last one present for its inspection."
                            );
                        }
                    }

                    // Lazy query: each Count, First and Any below re-enumerates Conditions in list
                    // order.
                    var accessPointConditions = Conditions.Where(c => c.Code().StartsWith("A"));
                    // A null final distance is read as 0.
                    decimal finalDistance = Conditions.Last().Distance.GetValueOrDefault();

                    // The first access point in list order must sit at distance 0; this also
                    // rejects a list with no access points at all.
                    if (accessPointConditions.Count() == 0 || accessPointConditions.First().Distance != 0)
                    {
                        output.AddError(
                            $"{Prefix()}_Inspections", InspectionID, null, null,
                            "INVALID_VALUE",
                            $"Inspection must contain a condition with an access point code and distance equal to zero."
                        );

                        return;
                    }

                    // Only one access point at each end is allowed.
                    if (accessPointConditions.Count() > 2)
                    {
                        output.AddError(
                            $"{Prefix()}_Inspections", InspectionID, null, null,
                            "INVALID_VALUE",
                            $"Inspection may contain at most two access point conditions (found {accessPointConditions.Count()})."
                        );

                        return;
                    }

                    // Any access point not at 0 must sit exactly at the final condition's
                    // distance: with the last condition at 45.2, access points at 0 and 45.2 pass,
                    // while one at 30 is reported with its own ID and distance. A null distance
                    // equals neither and is reported too.
                    if (accessPointConditions.Any(c => c.Distance != 0 && c.Distance != finalDistance))
                    {
                        output.AddError(
                            $"{Prefix()}_Conditions", accessPointConditions
                                .First(c => c.Distance != 0 && c.Distance != finalDistance)
                                .ConditionID,
                            "Distance", accessPointConditions
                                .First(c => c.Distance != 0 && c.Distance != finalDistance)
                                .Distance?.ToString(),
                            "INVALID_VALUE",
                            $"Access point must be either at the beginning or end of the inspection."
                        );

                        return;
                    }

                    // By now the first is at 0 and the second at 0 or the final distance, so equal
                    // distances mean both ends coincide, for example two access points at 0.
                    if (accessPointConditions.Count() == 2 && accessPointConditions.First().Distance == accessPointConditions.Last().Distance)
                    {
                        output.AddError(
                            $"{Prefix()}_Inspections", InspectionID, null, null,
                            "INVALID_VALUE",
                            $"Inspection cannot contain two access point conditions at the same place."
                        );

                        return;
                    }
                }
                else // Only completed surveys may have conditions
                {
                    // Any status other than CI, including null, must come with an empty condition
                    // list.
                    if (Conditions.Count != 0)
                    {
                        output.AddError(
                            $"{Prefix()}_Inspections", InspectionID, "Inspection_Status", Inspection_Status,
                            "INVALID_VALUE",
                            $"Inspection must not have conditions if status is not CI (found {Conditions.Count})."
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Runs three passes whose errors accumulate: pairing and finish-against-start checks,
        /// repeated finish labels, then S numbering.
        /// </summary>
        public void ValidateContinuousDefects(ValidationOutput output)
        {
            decimal minDistanceForCD = MinDistanceForContinuousDefects();

            // First, check that all condition continuous labels have a match.
            // Also make sure that S->F distance difference is valid.
            foreach (Condition c in Conditions)
            {
                if (c.Continuous != null)
                {
                    // Group 1 is read as the start/finish letter and group 2 as the shared suffix;
                    // a label that fails the pattern is skipped without error.
                    Match match = Constants.CapturingContinuousDefectRegex.Match(c.Continuous);

                    if (match.Success)
                    {
                        // Builds the partner label by swapping the letter: S01 looks for F01 and
                        // F01 looks for S01; any letter other than S maps to S.
                        string matchingPrefix = (match.Groups[1].Value == "S") ? "F" : "S";
                        string matchingLabel = matchingPrefix + match.Groups[2].Value;

                        // Takes the first condition carrying the partner label, so with repeats
                        // only that first one is paired.
                        Condition matchingCondition = Conditions.Find(c => c.Continuous == matchingLabel);

                        if (matchingCondition == null)
                        {
                            output.AddError(
                                $"{Prefix()}_Inspections", InspectionID, null, match.Value,
                                "BAD_REFERENCE",
                                $"Inspection has continuous label {match.Value} but not its match {matchingLabel}."
                            );
                        }
                        else
                        {
                            // Stored on both start and finish conditions whenever a partner is
                            // found.
                            c.match = matchingCondition;

                            // Only the finish side compares itself to its start, so each pair is
                            // checked once.
                            if (c.Continuous.StartsWith("F"))
                            {
                                // Null distances count as 0; a finish at or before its start gets
                                // this error and skips the gap check.
                                if (c.Distance.GetValueOrDefault() <= matchingCondition.Distance.GetValueOrDefault())
                                {
                                    output.AddError(
                                        $"{Prefix()}_Conditions", c.ConditionID, "Distance", c.Distance.GetValueOrDefault().ToString(),
                                        "INVALID_VALUE",
                                        $"Distance must be greater than that of the condition start."
                                    );
                                }
                                else if (c.Distance.GetValueOrDefault() - matchingCondition.Distance.GetValueOrDefault() <= minDistanceForCD)
                                {
                                    output.AddError(
                                        $"{Prefix()}_Conditions", c.ConditionID, "Distance", c.Distance.GetValueOrDefault().ToString(),
                                        "INVALID_VALUE",
                                        $"Distance between start and end must be greater than {minDistanceForCD}."
                                    );
                                }

                                // Both ends of a continuous defect must share the same code and
                                // joint.
                                if (c.Code() != matchingCondition.Code())
                                {
                                    output.AddError(
                                        $"{Prefix()}_Conditions", c.ConditionID, $"{Prefix()}_Code", c.Code(),
                                        "INVALID_VALUE",
                                        $"Code must be '{matchingCondition.Code()}' to match the start of the condition."
                                    );
                                }

                                // Nullable comparison: two nulls are equal, a null and a value are
                                // not.
                                if (c.Joint != matchingCondition.Joint)
                                {
                                    output.AddError(
                                        $"{Prefix()}_Conditions", c.ConditionID, "Joint", c.Joint.GetValueOrDefault().ToString(),
                                        "INVALID_VALUE",
                                        $"Joint must be the same at the beginning and end of a continuous defect."
                                    );
                                }
                            }
                        }
                    }
                }
            }

            // Next, make sure that there aren't duplicate continuous values with "F" among conditions.
            HashSet<string> continuousValues = new HashSet<string>();

            // The first occurrence of each F label is recorded and each later repeat reported, so
            // three F02 entries give two errors; S labels are not checked for repeats here.
            foreach (Condition condition in Conditions)
            {
                if (condition.Continuous != null && condition.Continuous.StartsWith("F"))
                {
                    if (continuousValues.Contains(condition.Continuous))
                    {
                        output.AddError(
                            $"{Prefix()}_Conditions", condition.ConditionID, "Continuous", condition.Continuous.ToString(),
                            "INVALID_VALUE",
                            $"Label {condition.Continuous} is duplicate."
                        );
                    }
                    else
                    {
                        continuousValues.Add(condition.Continuous);
                    }
                }
            }

            // Numbering is checked whatever errors the passes above added.
            ValidateContinuousDefectSequentiality(output);
        }

        /// <summary>
        /// Checks an inspection-level number against a maximum and a decimal-place limit for the
        /// named unit system; a null value is skipped, and one value can get both errors.
        /// </summary>
        public void ValidateDecimalValue(decimal? fieldValue, string fieldName, decimal maxValue, int maxDecimalPlaces, string metricSystem, ValidationOutput output)
        {
            if (fieldValue.HasValue)
            {
                if (fieldValue > maxValue)
                {
                    output.AddError(
                        $"{Prefix()}_Inspections", InspectionID, fieldName, fieldValue.ToString(),
                        "INVALID_VALUE",
                        $"{fieldName} must not be over {maxValue} when using {metricSystem} units."
                        );
                }

                // A decimal keeps its scale in bits 16 to 23 of the fourth element, and trailing
                // zeros count, so 2.50 has scale 2 and fails a limit of 1.
                int[] bits = decimal.GetBits(fieldValue.Value);
                byte exponent = (byte)((bits[3] >> 16) & 0x7F);

                if (exponent > maxDecimalPlaces)
                {
                    if (maxDecimalPlaces == 0)
                    {
                        output.AddError(
                            $"{Prefix()}_Inspections", InspectionID, fieldName, fieldValue.ToString(),
                            "INVALID_VALUE",
                            $"{fieldName} must not have decimals when using {metricSystem} units."
                            );
                    }
                    else
                    {
                        output.AddError(
                            $"{Prefix()}_Inspections", InspectionID, fieldName, fieldValue.ToString(),
                            "INVALID_VALUE",
                            $"{fieldName} must not have over {maxDecimalPlaces} decimals when using {metricSystem} units."
                            );
                    }
                }
            }
        }

        /// <summary>
        /// Sorts S-labelled conditions by distance and requires their numbers to run S01, S02, S03
        /// without gaps, reporting only the first break.
        /// </summary>
        protected void ValidateContinuousDefectSequentiality(ValidationOutput output)
        {
            // Next, validate "S" prefix values, ensuring S01, S02, etc... and order by distance.

            Condition[] sAndBConditions = Conditions.Where(c => c.Continuous != null && c.Continuous.StartsWith("S")).OrderBy(c => c.Distance).ToArray();

            if (sAndBConditions.Length == 0)
            {
                return;
            }

            // The nearest start label must be exactly S01; the string comparison means S1 fails as
            // well.
            if (sAndBConditions[0].Continuous != "S01")
            {
                output.AddError(
                    $"{Prefix()}_Conditions", sAndBConditions[0].ConditionID, "Continuous", sAndBConditions[0].Continuous?.ToString(),
                    "INVALID_VALUE",
                    $"Continuous must be S01 for the first continuous Condition."
                );

                return;
            }

            for (int i = 1; i < sAndBConditions.Length; i++)
            {
                // Parses the digits after the leading letter, so S09 gives 9.
                int priorLabelNumber = int.Parse(sAndBConditions[i - 1].Continuous?.Substring(1));
                int currentLabelNumber = int.Parse(sAndBConditions[i].Continuous?.Substring(1));

                // Example: S01 at 2.0, S02 at 4.0 and S04 at 6.0 report S04 with 3 as the expected
                // number.
                if (currentLabelNumber != priorLabelNumber + 1)
                {
                    output.AddError(
                        $"{Prefix()}_Conditions", sAndBConditions[i].ConditionID, "Continuous", sAndBConditions[i].Continuous?.ToString(),
                        "INVALID_VALUE",
                        $"Continuous must be {priorLabelNumber + 1} in order to continue the sequence."
                    );

                    return;
                }
            }
        }
    }
}
