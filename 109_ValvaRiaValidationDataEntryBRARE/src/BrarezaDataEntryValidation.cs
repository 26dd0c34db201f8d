/*
 * Validates section and node observations as they are entered, against BRAREZA catalogue rules,
 * and adds any messages to the ValidationResult passed in. The continuous-defect length check
 * takes the first start and the first end from a group of observations. It puts the edited
 * distance in place of whichever of them is being changed, then hands both distances to a
 * catalogue-specific rule that compares their span with a per-unit minimum. The section
 * observation entry point picks its checks from the catalogue type and version, then runs a common
 * PACP or LACP sequence that calls a distance delegate supplied by the caller. The class has no
 * fields, so nothing is kept between calls.
 */
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    /// <summary>
    /// Entry-time checks for the BRAREZA catalogues. Every helper adds its findings to the
    /// ValidationResult it receives and returns that same instance, so callers may ignore the
    /// return value.
    /// </summary>
    public class BrarezaDataEntryValidation
    {
        /// <summary>
        /// Delegates to the shared distance-or-depth check, which adds any message to
        /// currentResult, and returns that same instance; a null distance is handed on as it is.
        /// </summary>
        public static ValidationResult CheckDistanceOrDepth(ValidationResult currentResult, decimal? distance)
        {
            SectionObservationValidation.CheckDistanceOrDepth(currentResult, distance);
            return currentResult;
        }

        /// <summary>
        /// Common path for both continuous-defect length rules: it resolves the start and end
        /// distances, and checkMethod picks the minimum and decides whether to report. checkMethod
        /// receives unitText before tpl_Key, which matches its (unit text, template name) parameter
        /// order.
        /// </summary>
        private static ValidationResult
            CheckContinuousDefectMinimumDistance(ValidationResult result,
                IObservation modifiedObs,
                decimal distance,
                decimal obsDist,
                List<IObservation> cdObsList,
                string tpl_Key,
                string unitText,
                Func<ValidationResult, decimal, decimal, string, string, ValidationResult> checkMethod)
        {
            // Because FirstOrDefault is used, a group holding several starts or ends has only the
            // first of each, in list order, measured.
            var cdStart = cdObsList.FirstOrDefault(t => t.IsContinuousDefectStart());
            var cdEnd = cdObsList.FirstOrDefault(t => t.IsContinuousDefectEnd());

            // Without both a start and an end there is no span to measure, so the result comes
            // back without any message.
            if (cdStart == null || cdEnd == null)
            {
                return result;
            }

            // Bestimme die effektiven Distanzen für Start und End
            var startDist = modifiedObs.OBS_PK == cdStart.OBS_PK ? distance : (cdStart.V_OBS_Distance ?? 0);
            // If the edited observation is both the first start and the first end, both distances
            // equal distance and the span is 0, which either rule reports whenever its template
            // matches.
            var endDist = modifiedObs.OBS_PK == cdEnd.OBS_PK ? distance : (cdEnd.V_OBS_Distance ?? 0);

            // Rufe die übergebene Check-Methode auf
            return checkMethod(result, startDist, endDist, unitText, tpl_Key);
        }

        /// <summary>
        /// Entry point for section observations: applies the PACP/LACP rule, which only reacts when
        /// tpl_Key contains PACP or LACP.
        /// </summary>
        public static ValidationResult
            ValidateDistanceForContinuousDefectPacpLacp(ValidationResult result,
                IObservation modifiedObs,
                decimal distance,
                decimal obsDist,
                List<IObservation> cdObsList,
                string tpl_Key,
                string unitText)
        {
            // Choosing the PACP/LACP rule here fixes its minimums; the rule still adds nothing
            // unless the template name matches.
            return CheckContinuousDefectMinimumDistance(result, modifiedObs, distance, obsDist, cdObsList, tpl_Key, unitText, CheckContinuousDefectMinimumDistancePacpLacp);
        }

        /// <summary>
        /// Entry point for node observations: applies the MACP rule, which only reacts when tpl_Key
        /// starts with MACP.
        /// </summary>
        public static ValidationResult
            ValidateDistanceForContinuousDefectMacp(ValidationResult result,
                IObservation modifiedObs,
                decimal distance,
                decimal obsDist,
                List<IObservation> cdObsList,
                string tpl_Key,
                string unitText)
        {
            return CheckContinuousDefectMinimumDistance(result, modifiedObs, distance, obsDist, cdObsList, tpl_Key, unitText, CheckContinuousDefectMinimumDistanceMacp);
        }

        /// <summary>
        /// Reports a span that is not longer than the minimum: 1.0 when unitText is exactly "m",
        /// and 3 for any other unit text. Both the template match and the unit comparison are
        /// case-sensitive.
        /// </summary>
        private static ValidationResult CheckContinuousDefectMinimumDistancePacpLacp(
            ValidationResult currentResult,
            decimal startDist,
            decimal endDist,
            string unitText,
            string nodeTemplateName)
        {
            // Ignoriere, wenn die Vorlage weder PACP noch LACP enthält
            if (!nodeTemplateName.Contains("PACP") && !nodeTemplateName.Contains("LACP"))
            {
                return currentResult;
            }

            // Bestimme Mindestlänge abhängig von der Einheit (Metrisch vs. Englisch)
            var cdLengthMin = unitText == "m"
                ? 1.0m
                : 3m;

            // Prüfe die Länge des fortlaufenden Schadensabschnitts
            if (endDist - startDist <= cdLengthMin)
            {
                // Because the test is <=, a span exactly equal to the minimum is reported too, as
                // is a negative span where the end lies before the start. Example in feet: start
                // 20 and end 23 give 3 <= 3, so a message is added; an end of 23.1 passes.
                currentResult.Messages.Add(SectionObservationValidation.GetContinuousDefectIssueText(cdLengthMin, unitText));
            }

            return currentResult;
        }

        /// <summary>
        /// MACP variant of the same rule, with smaller minimums (0.3 for "m" and 1.0 otherwise) and
        /// a template name that must begin with MACP rather than merely contain it.
        /// </summary>
        private static ValidationResult CheckContinuousDefectMinimumDistanceMacp(
            ValidationResult currentResult,
            decimal startDist,
            decimal endDist,
            string unitText,
            string nodeTemplateName)
        {
            // Ignoriere, wenn die Vorlage nicht mit "MACP" beginnt
            if (!nodeTemplateName.StartsWith("MACP"))
            {
                return currentResult;
            }

            var cdLengthMin = unitText == "m"
                ? 0.3m
                : 1.0m;

            // Example in metres: start 5.0 and end 5.3 give 0.3 <= 0.3, so a message is added; an
            // end of 5.31 passes.
            if (endDist - startDist <= cdLengthMin)
            {
                currentResult.Messages.Add(SectionObservationValidation.GetContinuousDefectIssueText(cdLengthMin, unitText));
            }

            return currentResult;
        }

        // Brareza spezifische Validierung für SEC-OBS per Strategy-Pattern-Ansatz
        public static ValidationResult
            ValidateBrarezaSecobs(ValidationResult currentResult,
                CatalogHelper catHelper,
                List<IObservation> allSecObs,
                IObservation secObs,
                string pipeUsage,
                string inspPurpose,
                Func<ValidationResult, CatalogHelper, List<IObservation>, IObservation, bool, ValidationResult>
                    ValidateSectionObservationDistance)
        {
            // Dispatches on the catalogue type, upper-cased so the match ignores case. The M
            // suffix selects the metre variant of the code check, and a catalogue type that is not
            // listed gets no BRAREZA checks at all. Each newer version adds checks on top of the
            // previous one: version 7 adds pipe usage, and version 8 replaces that with pipe usage
            // plus inspection purpose, pressure-pipe-only codes and the distance or depth check.
            switch (catHelper.Catalog.CustomType.ToUpperInvariant())
            {
                // PACP-4 skips the continuous-defect end check that later versions run, and it
                // runs the feet code check only when the catalogue country is not "E"; for "E"
                // this case adds nothing.
                case "PACP-4":
                    if (catHelper.Catalog.Country != "E")
                    {
                        // PACP-4 and the unsuffixed PACP versions all use the feet variant of the
                        // code check, while the M cases use the metre variant.
                        ValidatePacpWithMethod(currentResult,
                            catHelper,
                            allSecObs,
                            secObs,
                            SectionObservationValidation.Validate_SECOBS_PACP6_FEET,
                            ValidateSectionObservationDistance);
                    }

                    break;

                case "PACP-6":
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    ValidatePacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_PACP6_FEET,
                        ValidateSectionObservationDistance);
                    break;

                case "PACP-7":
                    SectionObservationValidation.CheckPipeUsage(currentResult, secObs, pipeUsage);
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    ValidatePacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_PACP6_FEET,
                        ValidateSectionObservationDistance);
                    break;

                case "PACP-8":
                    SectionObservationValidation.CheckPipeUsageAndInspPurpose(currentResult, secObs, pipeUsage, inspPurpose);
                    SectionObservationValidation.CheckPressurePipeOnlyCodes(currentResult, secObs, pipeUsage);
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    SectionObservationValidation.CheckDistanceOrDepth(currentResult, secObs.V_OBS_Distance);
                    // The version 8 cases run their extra checks before the common sequence, so
                    // those messages come first in the result.
                    ValidatePacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_PACP6_FEET,
                        ValidateSectionObservationDistance);
                    break;

                // Unlike the other cases, the metre PACP-6 variant runs the continuous-defect end
                // check after the common sequence, so its message, if any, follows the code and
                // distance messages.
                case "PACP-6M":
                    ValidatePacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_PACP6_METER,
                        ValidateSectionObservationDistance);
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    break;

                case "PACP-7M":
                    SectionObservationValidation.CheckPipeUsage(currentResult, secObs, pipeUsage);
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    ValidatePacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_PACP6_METER,
                        ValidateSectionObservationDistance);
                    break;

                case "PACP-8M":
                    SectionObservationValidation.CheckPipeUsageAndInspPurpose(currentResult, secObs, pipeUsage, inspPurpose);
                    SectionObservationValidation.CheckPressurePipeOnlyCodes(currentResult, secObs, pipeUsage);
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    // Like the other version 8 cases, this checks the stored V_OBS_Distance of
                    // secObs, not a distance passed in separately.
                    SectionObservationValidation.CheckDistanceOrDepth(currentResult, secObs.V_OBS_Distance);
                    ValidatePacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_PACP6_METER,
                        ValidateSectionObservationDistance);
                    break;

                // LACP
                case "LACP-6":
                    // The LACP cases use the LACP code checks and the LACP common sequence, which
                    // passes true to the distance delegate where the PACP sequence passes false.
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    ValidateLacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_LACP6_FEET,
                        ValidateSectionObservationDistance);
                    break;

                case "LACP-6M":
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    ValidateLacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_LACP6_METER,
                        ValidateSectionObservationDistance);
                    break;

                case "LACP-7":
                    SectionObservationValidation.CheckPipeUsage(currentResult, secObs, pipeUsage);
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    ValidateLacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_LACP6_FEET,
                        ValidateSectionObservationDistance);
                    break;

                case "LACP-8":
                    SectionObservationValidation.CheckPipeUsageAndInspPurpose(currentResult, secObs, pipeUsage, inspPurpose);
                    SectionObservationValidation.CheckPressurePipeOnlyCodes(currentResult, secObs, pipeUsage);
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    SectionObservationValidation.CheckDistanceOrDepth(currentResult, secObs.V_OBS_Distance);
                    ValidateLacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_LACP6_FEET,
                        ValidateSectionObservationDistance);
                    break;

                case "LACP-7M":
                    SectionObservationValidation.CheckPipeUsage(currentResult, secObs, pipeUsage);
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    ValidateLacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_LACP6_METER,
                        ValidateSectionObservationDistance);
                    break;

                case "LACP-8M":
                    SectionObservationValidation.CheckPipeUsageAndInspPurpose(currentResult, secObs, pipeUsage, inspPurpose);
                    SectionObservationValidation.CheckPressurePipeOnlyCodes(currentResult, secObs, pipeUsage);
                    SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    SectionObservationValidation.CheckDistanceOrDepth(currentResult, secObs.V_OBS_Distance);
                    ValidateLacpWithMethod(currentResult,
                        catHelper,
                        allSecObs,
                        secObs,
                        SectionObservationValidation.Validate_SECOBS_LACP6_METER,
                        ValidateSectionObservationDistance);
                    break;
            }

            // Returns the instance it was given; for a catalogue type not listed it comes back
            // unchanged.
            return currentResult;
        }

        /// <summary>
        /// Common PACP sequence: first the version-specific code check, then the caller's distance
        /// delegate with false, then the action-point and MWL checks over the whole list. Every
        /// step writes into currentResult, so the order of messages follows this call order.
        /// </summary>
        private static ValidationResult
            ValidatePacpWithMethod(ValidationResult currentResult,
                CatalogHelper catHelper,
                List<IObservation> allSecObs,
                IObservation secObs,
                Func<ValidationResult, List<IObservation>, IObservation, ValidationResult> validateMethod,
                Func<ValidationResult, CatalogHelper, List<IObservation>, IObservation, bool, ValidationResult>
                    ValidateSectionObservationDistance)
        {
            // Validate SECOBS code
            validateMethod.Invoke(currentResult, allSecObs, secObs);

            // Validate SECOBS depth
            ValidateSectionObservationDistance.Invoke(currentResult, catHelper, allSecObs, secObs, false);

            // Validate action point beginning
            SectionObservationValidation.HasActionPointAtBeginning(currentResult, catHelper, allSecObs);

            // Check if ARC86-Code MWL == WL is present & in right order
            SectionObservationValidation.CheckMwlObservation(currentResult, catHelper, allSecObs, secObs);
            return currentResult;
        }

        /// <summary>
        /// Same sequence as the PACP one; the only difference is the true passed as the last
        /// delegate argument.
        /// </summary>
        private static ValidationResult
            ValidateLacpWithMethod(ValidationResult currentResult,
                CatalogHelper catHelper,
                List<IObservation> allSecObs,
                IObservation secObs,
                Func<ValidationResult, List<IObservation>, IObservation, ValidationResult> validateMethod,
                Func<ValidationResult, CatalogHelper, List<IObservation>, IObservation, bool, ValidationResult>
                    ValidateSectionObservationDistance)
        {
            // Validate SECOBS code
            validateMethod.Invoke(currentResult, allSecObs, secObs);

            // Validate SECOBS depth
            ValidateSectionObservationDistance.Invoke(currentResult, catHelper, allSecObs, secObs, true);

            // Validate action point beginning
            SectionObservationValidation.HasActionPointAtBeginning(currentResult, catHelper, allSecObs);

            // Check if ARC86-Code MWL == WL is present & in right order
            SectionObservationValidation.CheckMwlObservation(currentResult, catHelper, allSecObs, secObs);
            return currentResult;
        }
    }
}
