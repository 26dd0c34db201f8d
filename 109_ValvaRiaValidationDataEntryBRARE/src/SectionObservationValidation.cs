/*
 * Static validation rules for section observations during data entry. Most public checks take a
 * ValidationResult, add a message when their rule fails, and return the same instance, so calls
 * can be chained and IsValid turns false once any message exists. The rules cover the distance
 * range, pairing of a continuous-defect end with its start (quantification change and clock
 * positions), op codes that are limited by pipe usage or inspection purpose, access-point and MWL
 * observations at distance 0, and counts of access points, MSA entries and open defects. The four
 * Validate_SECOBS_* entry points share one path and differ only in the minimum defect length, the
 * unit text and the isLacp flag.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    public static class SectionObservationValidation
    {
        /// <summary>
        /// Translated format text whose {0} placeholder takes a distance value, looked up under the
        /// same key group as CLASS_NAME.
        /// </summary>
        public static readonly string m_ObservationNotZeroDistance = Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Validation.SectionObservationValidation", "m_ObservationNotZeroDistance", "Current observation has distance {0}\n\nDo you want to change distance to 0?");

        /// <summary>
        /// Key group passed to the Translation.Txt calls below; the third argument of each call is
        /// the English text for that key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Validation.SectionObservationValidation";

        /// <summary>
        /// The upper bound is 9999999M / 1000 = 9999.999 and both ends are inclusive. A null
        /// distance passes; -0.001 or 10000 adds the message. The result is returned unchanged
        /// otherwise.
        /// </summary>
        public static ValidationResult CheckDistanceOrDepth(ValidationResult currentResult, decimal? distance)
        {
            if (!distance.HasValue || (distance.Value >= 0 && distance.Value <= 9999999M / 1000))
            {
                return currentResult;
            }

            currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "CheckDistanceOrDepth_ErrorMessage", "Distance or Depth must be between 0 and 9999.999"));

            return currentResult;
        }

        /// <summary>
        /// Acts only on continuous-defect end observations and expects their OBS_CD_Code1 to be
        /// set. It compares the end against its start on the quantification percent and on clock
        /// positions, and each failed rule adds its own message.
        /// </summary>
        internal static ValidationResult CheckContinuousDefectEnd(ValidationResult currentResult, IObservation secObs, List<IObservation> allObs)
        {
            if (!secObs.IsContinuousDefectEnd())
            {
                return currentResult;
            }

            // The start is matched on the code with its first character dropped, so an end "F01"
            // pairs with a start "S01" but not "S101"; the first such non-deleted start in the list wins.
            var codStartObservation = allObs.FirstOrDefault(f => !f.OBS_Deleted.HasValue && f.IsContinuousDefectStart() && f.OBS_CD_Code1?.Length == secObs.OBS_CD_Code1.Length && f.OBS_CD_Code1.EndsWith(secObs.OBS_CD_Code1.Substring(1)));
            // Without a start, the percent and clock checks below have nothing to compare with, so
            // the method returns right after the message.
            if (codStartObservation == null)
            {
                currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "CheckContinuousDefectEnd_NoStartErrorMessage", "Continuous Defect End has no matching Continuous Defect Start"));
                return currentResult;
            }

            // The percent check runs only when both sides parse. For example, start 20 and end 40
            // differ by 20 and fail; start 20 and end 35 differ by exactly 15 and pass.
            var startPercentage = GetObsQuantificationPercent(codStartObservation);
            var endPercentage = GetObsQuantificationPercent(secObs);
            if (startPercentage.HasValue && endPercentage.HasValue && Math.Abs((decimal)endPercentage - (decimal)startPercentage) > 15)
            {
                currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "CheckContinuousDefectEnd_ErrorMessage", "Continuous Defect End percentage can only change by +/- 15%"));
            }

            var startClockPos1 = codStartObservation.OBS_ClockPos1;
            var startClockPos2 = codStartObservation.OBS_ClockPos2;
            var endClockPos1 = secObs.OBS_ClockPos1;
            var endClockPos2 = secObs.OBS_ClockPos2;
            // When only one side gives a second clock position, that side's first position is used
            // as its second. For example, start 2–5 and end 3 become 2–5 against 3–3: 2 vs 3 and 5
            // vs 3 both differ by at most 2.
            if (startClockPos2.HasValue && !endClockPos2.HasValue)
            {
                endClockPos2 = endClockPos1;
            }
            else if (!startClockPos2.HasValue && endClockPos2.HasValue)
            {
                startClockPos2 = startClockPos1;
            }

            // A first clock position set on one side but missing on the other counts as an error
            // here, because HasClockPositionError ignores a null.
            var hasMainDifferentClockPos = codStartObservation.OBS_ClockPos1.HasValue != secObs.OBS_ClockPos1.HasValue;
            if (hasMainDifferentClockPos || HasClockPositionError(startClockPos1, endClockPos1) || HasClockPositionError(startClockPos2, endClockPos2))
            {
                var message = Translation.Txt(CLASS_NAME, "CheckContinuousDefectEnd_ClockPositionErrorMessage", "Continuous Defect End clock position can only change by +/- 2 positions");
                currentResult.Messages.Add(message);
            }

            return currentResult;
        }

        /// <summary>
        /// Clock positions wrap around 12. Positions 11 and 1 give dif 10 and Min(10, 2) = 2, so no
        /// error; 12 and 3 give dif 9 and Min(9, 3) = 3, which is an error. A null on either side
        /// never counts as an error.
        /// </summary>
        private static bool HasClockPositionError(int? clockPosStart, int? clockPosEnd)
        {
            if (clockPosStart.HasValue && clockPosEnd.HasValue)
            {
                var start = clockPosStart.Value;
                var dif = Math.Abs((int)clockPosEnd - start);
                if (Math.Min(dif, 12 - dif) > 2)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Takes Q1, Q2 and Q3 in that order and uses the first non-empty value. decimal.TryParse
        /// uses the current culture. Text that does not parse, or no value at all, yields null, so
        /// the caller skips the percent rule.
        /// </summary>
        private static decimal? GetObsQuantificationPercent(IObservation observation)
        {
            var qValue = new[] { observation.OBS_Q1_Value, observation.OBS_Q2_Value, observation.OBS_Q3_Value }.FirstOrDefault(t => !string.IsNullOrEmpty(t));
            return decimal.TryParse(qValue, out decimal result) ? (decimal?)result : null;
        }

        /// <summary>
        /// An op code outside the list passes at once. For a listed code, a blank pipeUsage adds
        /// the not-defined message, and only the exact strings "FM" or "PP" pass. Array Contains
        /// compares case-sensitively, so "fm" fails.
        /// </summary>
        public static ValidationResult CheckPressurePipeOnlyCodes(ValidationResult currentResult, IObservation secObs, string pipeUsage)
        {
            var pressurePipeCodes = new[]
            {
                "AVB", "AVBF", "AVG", "AVH", "AVP", "LK", "LKB", "LKJ", "MAD", "MAP", "MT", "MTA", "VAAR", "VAB", "VABO", "VABP", "VAC", "VAG", "VAP", "VAPG", "VAPR", "VAVB", "VAZ"
            };
            if (!pressurePipeCodes.Contains(secObs.OBS_OpCode))
            {
                return currentResult;
            }

            var pressurePipeTypes = new[] { "FM", "PP" };
            if (string.IsNullOrWhiteSpace(pipeUsage))
            {
                currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "CheckPressurePipeOnlyCodes_ErrorMessage", "Section or pipe usage is not defined"));
                return currentResult;
            }

            if (pressurePipeTypes.Contains(pipeUsage))
            {
                return currentResult;
            }

            currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "CheckPressurePipeOnlyCodes_FailMessage", "The selected code can only be used when the Pipe Use Field is Force Main Pipe or Pressure Pipe"));

            return currentResult;
        }

        /// <summary>
        /// Passes when any observation at distance 0 refers to a catalog code whose BC.Code is "A".
        /// Observations with no OBS_Code_REF are skipped, and OBS_Deleted is not checked here.
        /// </summary>
        public static ValidationResult HasActionPointAtBeginning(ValidationResult currentResult, CatalogHelper catHelper, List<IObservation> allObs)
        {
            var actionPointOpCodeList = GetActionPointOpCodeList(catHelper);
            var lacpHasActionPointAtBeginning = allObs.Any(f => f.OBS_Code_REF != null && f.OBS_Distance == 0 && actionPointOpCodeList.Contains((Guid)f.OBS_Code_REF));
            if (!lacpHasActionPointAtBeginning)
            {
                currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "HasAcctionPointAtBeginning_ErrorMessage", "First observation should be an Access Point at distance 0"));
            }

            return currentResult;
        }

        /// <summary>
        /// Passes when any observation at distance 0 refers to the key of the catalog op code
        /// "MWL", taking the first match from the catalog.
        /// </summary>
        public static ValidationResult HasMwlObservationAtBeginning(ValidationResult currentResult, CatalogHelper catHelper, List<IObservation> allObs, IObservation secObs)
        {
            var mwlID = catHelper.OpCodes.Where(f => f.Code == "MWL").Select(f => f.CodePK).FirstOrDefault();
            var lacpHasMwlObservationAtBeginning = allObs.Any(f => f.OBS_Distance == 0 && f.OBS_Code_REF == mwlID);
            if (!lacpHasMwlObservationAtBeginning)
            {
                currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "HasMwlObservationAtBeginning_ErrorMessage", "Inspection should have observation with MWL code at distance 0"));
            }

            return currentResult;
        }

        /// <summary>
        /// Applies the MWL rule only to observations that refer to a catalog code outside the
        /// access-point set. Observations with no OBS_Code_REF, and the access points themselves,
        /// are not checked. The inner call's return value is not needed because it adds to the same
        /// result instance.
        /// </summary>
        public static ValidationResult CheckMwlObservation(ValidationResult currentResult, CatalogHelper catHelper, List<IObservation> allObs, IObservation secObs)
        {
            if (secObs.OBS_Code_REF.HasValue && !GetActionPointOpCodeList(catHelper).Contains((Guid)secObs.OBS_Code_REF))
            {
                HasMwlObservationAtBeginning(currentResult, catHelper, allObs, secObs);
            }

            return currentResult;
        }

        /// <summary>
        /// Builds the set of catalog keys whose BC.Code is "A". It is rebuilt on every call, and
        /// HasActionPointAtBeginning and CheckMwlObservation both use it.
        /// </summary>
        private static HashSet<Guid> GetActionPointOpCodeList(CatalogHelper catHelper)
        {
            var startOpCodes = catHelper.OpCodes.Where(f => f.BC.Code == "A").Select(f => f.CodePK);

            return new HashSet<Guid>(startOpCodes);
        }

        /// <summary>
        /// Applies only to the four J op codes. It fails early only when both inputs are blank;
        /// otherwise a match in either list passes. For example, pipeUsage "XX" with inspPurpose
        /// "C" passes.
        /// </summary>
        public static ValidationResult CheckPipeUsageAndInspPurpose(
            ValidationResult currentResult,
            IObservation secObs,
            string pipeUsage,
            string inspPurpose)
        {
            if (secObs.OBS_OpCode != "JAS" && secObs.OBS_OpCode != "JOS" && secObs.OBS_OpCode != "JSS" && secObs.OBS_OpCode != "JOSD")
            {
                return currentResult;
            }

            if (string.IsNullOrWhiteSpace(pipeUsage) && string.IsNullOrWhiteSpace(inspPurpose))
            {
                currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "CheckPipeUsageAndInspPurpose_ErrorMessage", "Section, pipe usage or inspection purpose is not defined"));
                return currentResult;
            }

            // One of the two may still be null here, because the guard above returns only when
            // both are blank.
            pipeUsage = pipeUsage ?? string.Empty;
            inspPurpose = inspPurpose ?? string.Empty;

            var pipeUseAcceptedValues = new[] { "DP", "FM", "LG", "LP", "PN", "PS", "PP" };
            var inspectionPurposeAcceptedValues = new[] { "C", "E" };
            if (pipeUseAcceptedValues.Contains(pipeUsage) || inspectionPurposeAcceptedValues.Contains(inspPurpose))
            {
                return currentResult;
            }

            currentResult.Messages.Add(Translation.Txt(
                CLASS_NAME,
                "CheckPipeUsageAndInspPurpose_FailMessage",
                "The codes JAS, JOS, JSS, and JOSD can only be used when the Pipe Use Field is Dam Pipe, Force Main Pipe, Levee Gravity Pipe, Levee Pressure Pipe, Perforated and Pressure Pipe, or inspection purpose is Post-Rehabilitation Survey or Pre-Acceptance"));

            return currentResult;
        }

        /// <summary>
        /// Works like CheckPipeUsageAndInspPurpose but accepts only "DP", "LG" or "LP" as pipe
        /// usage and offers no inspection-purpose alternative.
        /// </summary>
        public static ValidationResult CheckPipeUsage(ValidationResult currentResult, IObservation secObs, string pipeUsage)
        {
            if (secObs.OBS_OpCode != "JAS" && secObs.OBS_OpCode != "JOS" && secObs.OBS_OpCode != "JSS" && secObs.OBS_OpCode != "JOSD")
            {
                return currentResult;
            }

            if (string.IsNullOrWhiteSpace(pipeUsage))
            {
                currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "CheckPipeUsage_ErrorMessage", "Section or pipe usage is not defined"));
                return currentResult;
            }

            if (new[] { "DP", "LG", "LP" }.Contains(pipeUsage))
            {
                return currentResult;
            }

            currentResult.Messages.Add(Translation.Txt(CLASS_NAME, "CheckPipeUsage_FailMessage", "The codes JAS, JOS, JSS, and JOSD can only be used when the Pipe Use Field is Dam Pipe, Levee Gravity Pipe, or Levee Pressure Pipe"));

            return currentResult;
        }

        /// <summary>
        /// Stops when the result is invalid after EmptyOpcode. IsValid looks at the whole result,
        /// so any message already in currentResult also skips the count and length checks.
        /// Otherwise the returned messages are appended.
        /// </summary>
        private static ValidationResult Validate_SECOBS_PACP_LACP_WithPopup(
            ValidationResult currentResult,
            List<IObservation> allObs,
            IObservation secObs,
            decimal minimumLengthCD,
            string lengthUnit,
            bool isLacp = false)
        {
            if (!EmptyOpcode(currentResult, secObs).IsValid)
            {
                return currentResult;
            }

            var resultsSECPACP_LACP = Validate_SECOBS_PACP_LACP(allObs, secObs, minimumLengthCD, lengthUnit, isLacp);
            if (resultsSECPACP_LACP.Any())
            {
                currentResult.Messages.AddRange(resultsSECPACP_LACP);
            }

            return currentResult;
        }

        /// <summary>
        /// First collects the access-point and MSA count messages, then requires a
        /// continuous-defect end to be strictly longer than minimumLengthCD. With a minimum of 3, a
        /// length of 3 fails and 3.5 passes; a null length, meaning no partner was found, also
        /// fails.
        /// </summary>
        internal static List<string> Validate_SECOBS_PACP_LACP(
            List<IObservation> allObs,
            IObservation secObs,
            decimal minimumLengthCD,
            string lengthUnit,
            bool isLacp = false)
        {
            var errorMessage = new List<string>();
            ValidateSectionObservationFeetmeter(allObs, secObs, errorMessage, isLacp);

            if (secObs.IsContinuousDefectEnd())
            {
                var defectLength = secObs.Get_V_OBS_ContDefectLength(allObs);
                if (!defectLength.HasValue || defectLength <= minimumLengthCD)
                {
                    errorMessage.Add(GetContinuousDefectIssueText(minimumLengthCD, lengthUnit));
                }
            }

            if (errorMessage.Count > 0)
            {
                return errorMessage;
            }

            return new List<string>();
        }

        /// <summary>
        /// {0} takes the minimum length and {1} the unit text, such as "feet" or "meter".
        /// </summary>
        internal static string GetContinuousDefectIssueText(decimal minimumLengthCD, string lengthUnit)
        {
            return Translation.Txt(CLASS_NAME, "ContinuousDefectsLengthBrarezaValidationError", "Continuous defects must be longer than {0} {1}", minimumLengthCD, lengthUnit);
        }

        /// <summary>
        /// {0} takes the distance of the continuous-defect change.
        /// </summary>
        internal static string GetContinuousDefectChangeIssueText(decimal distance)
        {
            return Translation.Txt(CLASS_NAME, "ContinuousDefectChangeBrarezaValidationError", "Continuous defect change at distance {0}, is not within the allowed range", distance);
        }

        /// <summary>
        /// Only null counts as missing, so an empty op code passes. The message is a plain string
        /// rather than a translated one.
        /// </summary>
        private static ValidationResult EmptyOpcode(ValidationResult currentResult, IObservation secObs)
        {
            if (secObs.OBS_OpCode != null)
            {
                return currentResult;
            }

            currentResult.Messages.Add("No defect code has been defined.");

            return currentResult;
        }

        /// <summary>
        /// PACP in feet: continuous defects must be longer than 3.
        /// </summary>
        public static ValidationResult Validate_SECOBS_PACP6_FEET(ValidationResult currentResult, List<IObservation> allObs, IObservation secObs)
        {
            return Validate_SECOBS_PACP_LACP_WithPopup(currentResult, allObs, secObs, 3, "feet");
        }

        /// <summary>
        /// LACP in feet: the same 3-foot minimum, with isLacp set.
        /// </summary>
        public static ValidationResult Validate_SECOBS_LACP6_FEET(ValidationResult currentResult, List<IObservation> allObs, IObservation secObs)
        {
            return Validate_SECOBS_PACP_LACP_WithPopup(currentResult, allObs, secObs, 3, "feet", true);
        }

        /// <summary>
        /// PACP in meters: continuous defects must be longer than 1.
        /// </summary>
        public static ValidationResult Validate_SECOBS_PACP6_METER(ValidationResult currentResult, List<IObservation> allObs, IObservation secObs)
        {
            return Validate_SECOBS_PACP_LACP_WithPopup(currentResult, allObs, secObs, 1, "meter");
        }

        /// <summary>
        /// LACP in meters: the same 1-meter minimum, with isLacp set.
        /// </summary>
        public static ValidationResult Validate_SECOBS_LACP6_METER(ValidationResult currentResult, List<IObservation> allObs, IObservation secObs)
        {
            return Validate_SECOBS_PACP_LACP_WithPopup(currentResult, allObs, secObs, 1, "meter", true);
        }

        public static bool HasValidDistance(CatalogHelper catHelper, List<IObservation> allObs, IObservation secObs, bool isLacp = false)
        {
            // Throws if OBS_OpCode is null; deleted entries and entries without an op code are
            // left out of the counts below.
            var code = secObs.OBS_OpCode.Trim().ToUpperInvariant();
            var defect = catHelper.OpCodes.FirstOrDefault(c => c.Code.Equals(code));
            // Start codes come from the catalog entries flagged InspectionStartType; water-level
            // codes are recognised only by the "WL" prefix.
            var startCodes = catHelper.OpCodesPerCodeTypeFlag[CodeTypeFlag.InspectionStartType].Select(c => c.Code).ToList();
            var waterLevelCodePrefix = "WL";
            var isStartCode = startCodes.Contains(code);
            var isWaterLevelCode = code.StartsWith(waterLevelCodePrefix);
            var observationCount = allObs.Count(obs => !obs.OBS_Deleted.HasValue && startCodes.Contains(obs.OBS_OpCode));
            var waterLevelCount = allObs.Count(item => !item.OBS_Deleted.HasValue && item.OBS_OpCode != null && item.OBS_OpCode.StartsWith(waterLevelCodePrefix));
            // Distance must be 0 when the entered code is a start code and at most one live start
            // observation exists, or when it is a water-level code and at most one live "WL" entry
            // exists. The water-level rule does not apply when isLacp is set. For example, the
            // first "WL" code in a non-LACP inspection at distance 5 returns false.
            var errorSASLACP = isStartCode & observationCount <= 1;
            var errorWaterLevelCodes = isWaterLevelCode & waterLevelCount <= 1;

            if (!errorSASLACP && (!errorWaterLevelCodes || isLacp))
            {
                return true;
            }
            else
            {
                return secObs.OBS_Distance == 0;
            }
        }

        /// <summary>
        /// Counts live, coded entries: access points (op code starting "A"), MSA entries and open
        /// continuous defects. It then picks the rules by the entered code, which is trimmed and
        /// upper-cased, while the counted codes are only upper-cased. Each broken rule adds one
        /// plain-text message to errorMessage.
        /// </summary>
        public static void ValidateSectionObservationFeetmeter(List<IObservation> allObs, IObservation secObs, List<string> errorMessage, bool isLacp)
        {
            var code = secObs.OBS_OpCode.Trim().ToUpperInvariant();
            var validationList = allObs.Where(item => !item.OBS_Deleted.HasValue && item.OBS_OpCode != null).Select(item => new
            {
                OpCode = item.OBS_OpCode.ToUpperInvariant(),
                item.V_OBS_OpenContDefect
            }).ToList();
            var accessPointCount = validationList.Count(item => item.OpCode.StartsWith("A"));
            var survayAbandondedCount = validationList.Count(item => item.OpCode.Equals("MSA"));
            var openDefect = validationList.Count(item => item.V_OBS_OpenContDefect);

            if (!code.Equals("MSA") && !code.StartsWith("A"))
            {    // Normal code
                // An end point exists once there are two access points, or one access point and an
                // MSA. For example, with access points at 0 and 120, a new observation at 150 is
                // rejected and one at 100 passes.
                if (accessPointCount >= 2 || (accessPointCount >= 1 && survayAbandondedCount >= 1))
                {
                    // Like the counts, this query leaves out deleted entries and entries without
                    // an op code.
                    var maxDistance = allObs.Where(f => !f.OBS_Deleted.HasValue && f.OBS_OpCode != null && (f.OBS_OpCode.StartsWith("A") || f.OBS_OpCode.Equals("MSA"))).Max(f => f.OBS_Distance);
                    // A null or zero maximum distance skips the check.
                    if (maxDistance != null && maxDistance > 0 && secObs.OBS_Distance > maxDistance)
                    {
                        errorMessage.Add("Conditions after either MSA or ending Access Point is not allowed");
                    }
                }
            }
            else if (code == "MSA")
            {     // MSA
                // MSA branch: the thresholds are compared with counts taken from allObs as given.
                if (accessPointCount >= 2)
                {
                    errorMessage.Add("Survey Abandoned (MSA) at this point not allowed as there are already more than 1 Access Points");
                }

                if (survayAbandondedCount >= 2)
                {
                    errorMessage.Add("Survey Abandoned (MSA) at this point not allowed as there is already one MSA");
                }

                // Open defects block the MSA only when the count holds exactly one MSA.
                if (openDefect >= 1 && survayAbandondedCount == 1)
                {
                    errorMessage.Add("There are open continuous defects. You need to close them first.");
                }
            }
            else if (code.StartsWith("A"))
            {  // Access Point
                // Access-point branch: a third access point, or a second one alongside an MSA, is
                // rejected.
                if (accessPointCount >= 3)
                {
                    errorMessage.Add("An Access Point at this point is not allowed. Up to 2 Access Points per survey is allowed.");
                }

                if (accessPointCount >= 2 && survayAbandondedCount >= 1)
                {
                    errorMessage.Add("An Access Point at this point is not allowed. With an abandoned survey (MSA) just one Access Point is allowed.");
                }

                // Open defects block an access point only when the survey already has an end
                // point, by the same rule as for normal codes.
                if (openDefect >= 1)
                {
                    if (accessPointCount >= 2 || (accessPointCount >= 1 && survayAbandondedCount >= 1))
                    {
                        errorMessage.Add("There are open continuous defects. You need to close them first.");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the absolute distance between a continuous-defect start or end and its partner,
        /// for example 20 - 12.5 = 7.5. The partner is the first live observation whose
        /// OBS_CD_Code1 has the same text after its first character and whose OBS_CD_Code2 is "9"
        /// when searching from a start, or "1" when searching from an end. The result is null when
        /// the observation has no V_OBS_Distance or OBS_CD_Code2, is neither a start nor an end,
        /// allObs is null or empty, OBS_CD_Code1 is shorter than 2 characters, or no partner with a
        /// distance exists.
        /// </summary>
        public static decimal? Get_V_OBS_ContDefectLength(this IObservation observation, IEnumerable<IObservation> allObs)
        {
            decimal? result = null;
            var obsDistance = observation.V_OBS_Distance;
            if (obsDistance.HasValue && !string.IsNullOrEmpty(observation.OBS_CD_Code2))
            {
                if (observation.IsContinuousDefectStart() || observation.IsContinuousDefectEnd())
                {
                    if (allObs != null && allObs.Any())
                    {
                        var findCDCode2 = "1";
                        var findNumber = string.Empty;
                        if (observation.IsContinuousDefectStart())
                        {
                            findCDCode2 = "9";
                        }

                        if (observation.OBS_CD_Code1 != null && observation.OBS_CD_Code1.Length > 1)
                        {
                            findNumber = observation.OBS_CD_Code1.Substring(1);
                        }

                        if (!string.IsNullOrEmpty(findNumber))
                        {
                            var compareObservation = allObs.FirstOrDefault(o =>
                                !o.OBS_Deleted.HasValue
                                && o.OBS_CD_Code1 != null
                                && o.OBS_CD_Code1.Length > 1
                                && o.V_OBS_Distance.HasValue
                                && o.OBS_CD_Code1.Substring(1).Equals(findNumber)
                                && o.OBS_CD_Code2 == findCDCode2);
                            var compareObservationDistance = compareObservation?.V_OBS_Distance;
                            if (compareObservationDistance.HasValue)
                            {
                                result = Math.Abs(obsDistance.Value - compareObservationDistance.Value);
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
