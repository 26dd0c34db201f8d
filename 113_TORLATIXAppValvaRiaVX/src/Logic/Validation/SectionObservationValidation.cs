/*
 * Validates the section observations (SECOBS) of an inspection and returns true or false for each
 * check. The checks cover access point and MWL entries at distance 0, pipe usage for four codes,
 * how many access points and MSA entries a survey may have, and the length of continuous defects.
 * The four Validate_SECOBS_* wrappers feed a unit-specific minimum length into one shared routine.
 * That routine collects its messages and shows them together in one warning, while every other
 * check shows its own dialog. ValidateSectionObservationDistance acts only while a device
 * connection is reported, and it can reset both the device odometer and the observation distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;

using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;

using CoreUIResources = TORLATIX.Core.UI.Properties.Resources;


namespace TORLATIX.App.ValvaRia.VX.LOGIC.Validation
{
    /// <summary>
    /// Static class for SECOBS validation methods
    /// </summary>
    public static class SectionObservationValidation
    {
        /// <summary>
        /// Translation class name
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Validation.SectionObservationValidation";

        /// <summary>
        /// Check if there is an access point observation at dist 0.
        /// shows message when failed
        /// </summary>
        /// <param name="catHelper">codes</param>
        /// <param name="allObs">all sec obs belongs to an inspection</param>
        public static bool HasActionPointAtBeginning(CatalogHelper catHelper, List<SECOBS> allObs)
        {
            var actionPointOpCodes = GetActionPointOpCodeList(catHelper);

            // The null check must come before .Value. Only entries at distance 0 whose catalog
            // reference is an access point code count, and their position in the list does not
            // matter.
            var hasActionPoint = allObs.Any(f => f.OBS_Code_REF != null && f.OBS_Distance == 0 && actionPointOpCodes.Contains(f.OBS_Code_REF.Value));
            if (!hasActionPoint)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "HasAcctionPointAtBeginning_ErrorMessage", "First observation should be an Access Point at distance 0"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return (hasActionPoint);
        }

        /// <summary>
        /// obs should have a MWP-code, then call this function.
        /// Check if the first observation has MWL code at dist 0.
        /// shows message when failed
        /// </summary>
        /// <param name="catHelper">codes</param>
        /// <param name="allObs">all sec obs belongs to an inspection NOT including the current one</param>
        public static bool HasMwlObservationAtBeginning(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
        {
            // The MWL code is matched through its catalog key, so observations are compared by
            // OBS_Code_REF and not by their OBS_OpCode text.
            var mwlOpCode = catHelper.OpCodes.Where(f => f.Code == "MWL").Select(f => f.CodePK).FirstOrDefault();

            var hasMwl = allObs.Any(f => f.OBS_Distance == 0 && f.OBS_Code_REF == mwlOpCode);
            if (!hasMwl)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "HasMwlObservationAtBeginning_ErrorMessage", "Inspection should have observation with MWL code at distance 0"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return (hasMwl);
        }

		/// <summary>
		/// Runs the MWL check only for observations with a code reference that is not an access
		/// point code. Because the result is folded into ret with &amp;&amp;,
		/// HasMwlObservationAtBeginning is not called once ret is already false, and its warning is
		/// then not shown. A null reference leaves ret unchanged.
		/// </summary>
		public static void CheckMwlObservation(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs, ref bool ret)
		{
            if (secObs.OBS_Code_REF != null)
            {
                if (!GetActionPointOpCodeList(catHelper).Contains((Guid)secObs.OBS_Code_REF))
                {
                    ret = ret && HasMwlObservationAtBeginning(catHelper, allObs, secObs);
                }
            }
		}

        /// <summary>
        /// Rebuilt from the catalog on each call, collecting the keys of op codes whose BC code is
        /// "A". The HashSet gives fast Contains lookups.
        /// </summary>
        private static HashSet<Guid> GetActionPointOpCodeList(CatalogHelper catHelper)
        {
            return (new HashSet<Guid>(catHelper.OpCodes.Where(f => f.BC.Code == "A").Select(f => f.CodePK)));
        }

        /// <summary>
        /// The codes JAS, JOS, JSS and JOSD are only allowed for dam pipes, levee gravity pipes and levee pressure pipes.
        /// shows message when failed
        /// </summary>
        public static bool CheckPipeUsage(SECOBS secObs)
        {
            // Exact, case-sensitive comparison. Any other code, including null, passes without a
            // dialog.
            if (secObs.OBS_OpCode != "JAS" && secObs.OBS_OpCode != "JOS" && secObs.OBS_OpCode != "JSS" && secObs.OBS_OpCode != "JOSD")
            {
                return (true);
            }

            // The observation's own section flag chooses between the lateral and the section of
            // the current project model, and the usage is read from that project object.
            SECTION section = secObs.SECINSP.SECTION.V_OBJ_IsLateral ? WCProject.CurrentProject.ProjectModel.GetLateral() : WCProject.CurrentProject.ProjectModel.GetSection();
            if (section == null || string.IsNullOrWhiteSpace(section.OBJ_Usage))
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "CheckPipeUsage_ErrorMessage", "Section or pipe usage is not defined"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (false);
            }

            // For example, usage "DP" passes, while "XX" falls through to the failure message
            // below.
            if (section.OBJ_Usage == "DP" || section.OBJ_Usage == "LG" || section.OBJ_Usage == "LP")
            {
                return (true);
            }

            VXMessageBox.Show(Translation.Txt(CLASS_NAME, "CheckPipeUsage_FailMessage", "The codes JAS, JOS, JSS, and JOSD can only be used when the Pipe Use Field is Dam Pipe, Levee Gravity Pipe, or Levee Pressure Pipe"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }

        /// <summary>
        /// minimumLengthCD and lengthUnit feed only the continuous defect check and its message.
        /// isLacp is forwarded to the access point and MSA rules.
        /// </summary>
        private static bool Validate_SECOBS_PACP_LACP(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs, decimal minimumLengthCD, string lengthUnit, bool isLacp = false)
        {
            // Must run first, because ValidateSectionObservationFeetmeter calls Trim on
            // OBS_OpCode, which needs a non-null value.
            if (EmptyOpcode(secObs))
            {
                return (false);
            }

            List<string> errorMessage = new List<string>();
            // Errors are appended to the list rather than shown at once, so the user sees every
            // problem in a single dialog.
            ValidateSectionObservationFeetmeter(allObs, secObs, errorMessage, isLacp);

            if (secObs.OBS_CD_Code2 == "9")
            {
                // A missing length also fails. With the feet minimum of 3, a length of 2.5 gives
                // "Continuous defects shorter than 3 feet are not allowed", while exactly 3 passes
                // because the comparison is strict.
                if (!secObs.V_OBS_ContDefectLength.HasValue || secObs.V_OBS_ContDefectLength < minimumLengthCD)
                {
                    errorMessage.Add(string.Format("Continuous defects shorter than {0} {1} are not allowed", minimumLengthCD, lengthUnit));
                }
            }

            if (errorMessage.Count == 0)
            {
                return (true);
            }

            // Messages are separated by a blank line.
            VXMessageBox.Show(string.Join(Environment.NewLine + Environment.NewLine, errorMessage), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }

        /// <summary>
        /// Only null counts as empty here, so a blank string passes this check.
        /// </summary>
        private static bool EmptyOpcode(SECOBS secObs)
        {
            if (secObs.OBS_OpCode != null)
            {
                return (false);
            }

            VXMessageBox.Show("No defect code has been defined.", TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (true);
        }

        /// <summary>
        /// The feet wrappers require continuous defects of at least 3 and the meter wrappers at
        /// least 1. The LACP variants pass isLacp as true.
        /// </summary>
        public static bool Validate_SECOBS_PACP6_FEET(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
        {
            return (Validate_SECOBS_PACP_LACP(catHelper, allObs, secObs, 3, "feet", false));
        }

        public static bool Validate_SECOBS_LACP6_FEET(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
        {
            return (Validate_SECOBS_PACP_LACP(catHelper, allObs, secObs, 3, "feet", true));
        }

        public static bool Validate_SECOBS_PACP6_METER(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
        {
            return (Validate_SECOBS_PACP_LACP(catHelper, allObs, secObs, 1, "meter", false));
		}

		public static bool Validate_SECOBS_LACP6_METER(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs)
		{
			return (Validate_SECOBS_PACP_LACP(catHelper, allObs, secObs, 1, "meter", true));
		}

        /// <summary>
        /// Displays a message to inform the distance of current observation is not zero and provides options to 
        /// adjust distance value. A condition provided where the message need be shown or skipped.
        /// </summary>
        /// <param name="catHelper">Code catalogue</param>
        /// <param name="allObs">Current observation list</param>
        /// <param name="secObs">Current observation</param>
        /// <returns>Returns boolean value determining the observation passed validations.</returns>
        public static bool ValidateSectionObservationDistance(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs, bool isLacp = false)
        {
            // With no device instance or no connection, the distance is not checked at all.
            if (TORLATIX.App.ValvaRia.VX.Super.ValvaRiaCOMMInstance == null ||
                !TORLATIX.App.ValvaRia.VX.Super.ValvaRiaCOMM.GetDeviceConnectionStatusCombined())
            {
                return (true);
            }

            if (HasValidDistance(catHelper, allObs, secObs, isLacp) == true)
            {
                return (true);
            }

            // The {0} placeholder receives the current distance.
            string message = string.Format(m_ObservationNotZeroDistance, secObs.OBS_Distance);
            VxMessageBoxCustomOptions vxMessageBoxOptions = new VxMessageBoxCustomOptions
            {
                ButtonYesImage = CoreUIResources.icon_position_0_32x32,
                ButtonCancelImage = CoreUIResources.general_cancel_32x32
            };

            DialogResult dr = VXMessageBox.Show(TORLATIX.App.ValvaRia.VX.Super.TheMainForm, message, TORLATIXCommon.Application.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, vxMessageBoxOptions).DialogResult;
            if (dr == DialogResult.OK)
            {
                // The device odometer is set to 0 first and then the observation distance, so both
                // hold the same value.
                TORLATIX.App.ValvaRia.VX.Super.ValvaRiaCOMMInstance.SetValue(global::ValvaRia.VideoInterfaces.Values.odo, 0);
                secObs.OBS_Distance = 0;
                return (true);
            }

            // Cancel also returns true, as does every path in this method. The dialog only offers
            // the reset.
            return (true);
        }

        private static bool HasValidDistance(CatalogHelper catHelper, List<SECOBS> allObs, SECOBS secObs, bool isLacp = false)
        {
            // Needs a non-null OBS_OpCode. Trimming and upper-casing prepare it for comparison
            // with catalog codes and the "WL" prefix.
            string code = secObs.OBS_OpCode.Trim().ToUpperInvariant();

            List<string> startCodes = catHelper.OpCodesPerCodeTypeFlag[CodeTypeFlag.InspectionStartType].Select(c => c.Code).ToList();
            string waterLevelCodePrefix = "WL";

            bool isStartCode = startCodes.Contains(code);
            bool isWaterLevelCode = code.StartsWith(waterLevelCodePrefix);

            // These counts compare the raw OBS_OpCode without trimming or upper-casing, and
            // deleted observations are not filtered here.
            int startCodeCount = allObs.Count(obs => startCodes.Contains(obs.OBS_OpCode));
            int waterLevelCodeCount = allObs.Count(item => item.OBS_OpCode != null && item.OBS_OpCode.StartsWith(waterLevelCodePrefix));

            // Example: if the current code is a start code and the list holds one start code, the
            // count is 1, the rule fails, and the result depends on distance 0. With two start
            // codes in the list, the rule passes.
            bool startCodeValid = !isStartCode || startCodeCount > 1;
            // For LACP the water level rule is skipped entirely.
            bool waterLevelCodeValid = (!isWaterLevelCode || waterLevelCodeCount > 1) || isLacp;
            if (startCodeValid && waterLevelCodeValid)
            {
                return (true);
            }

            // If either rule fails, the observation is valid only at distance 0.
            return (secObs.OBS_Distance == 0);
        }

        private static void ValidateSectionObservationFeetmeter(List<SECOBS> allObs, SECOBS secObs, List<string> errorMessage, bool isLacp)
        {
            string code = secObs.OBS_OpCode.Trim().ToUpperInvariant();

            // Deleted entries (non-null OBS_Deleted) and entries without a code are dropped. Codes
            // are upper-cased, so the prefix tests below ignore case for list entries.
            var observations = allObs
                .Where(item => item.OBS_Deleted == null && item.OBS_OpCode != null)
                .Select(item => new { OBS_OpCode = item.OBS_OpCode.ToUpperInvariant(), item.V_OBS_OpenContDefect })
                .ToList();

            // Any code beginning with "A" counts as an access point. This is a text test, unlike
            // the catalog-based set in GetActionPointOpCodeList.
            int accessPointCount = observations.Count(item => item.OBS_OpCode.StartsWith("A"));
            int abandonedCount = observations.Count(item => item.OBS_OpCode.Equals("MSA"));
            int openContDefectCount = observations.Count(item => item.V_OBS_OpenContDefect);

            if (code == "MSA")
            {
                // Example: when the list already holds two access points, an MSA gets this
                // message.
                if (accessPointCount >= 2)
                {
                    errorMessage.Add("Survey Abandoned (MSA) at this point not allowed as there are already more than 1 Access Points");
                }
                if (abandonedCount >= 2)
                {
                    errorMessage.Add("Survey Abandoned (MSA) at this point not allowed as there is already one MSA");
                }
                // Open continuous defects block an MSA only when abandonedCount is exactly 1.
                if (openContDefectCount >= 1 && abandonedCount == 1)
                {
                    errorMessage.Add("There are open continuous defects. You need to close them first.");
                }
            }
            else if (code.StartsWith("A"))
            {
                // Example: a count of 3 access points produces the "Up to 2" message.
                if (accessPointCount >= 3)
                {
                    errorMessage.Add("An Access Point at this point is not allowed. Up to 2 Access Points per survey is allowed.");
                }
                if (accessPointCount >= 2 && abandonedCount >= 1)
                {
                    errorMessage.Add("An Access Point at this point is not allowed. With an abandoned survey (MSA) just one Access Point is allowed.");
                }
                if (openContDefectCount >= 1)
                {
                    // This is the same end-of-survey condition used for other codes below: two
                    // access points, or one access point plus an MSA.
                    if (accessPointCount >= 2 || (accessPointCount >= 1 && abandonedCount >= 1))
                    {
                        errorMessage.Add("There are open continuous defects. You need to close them first.");
                    }
                }
            }

            // Covers every code that is neither MSA nor an access point.
            if (!code.Equals("MSA") && !code.StartsWith("A"))
            {
                if (accessPointCount >= 2 || (accessPointCount >= 1 && abandonedCount >= 1))
                {
                    // Here the "A" prefix is tested on the raw code. Max skips null distances and
                    // returns null when none remain.
                    decimal? endDistance = allObs.Where(f => f.OBS_Deleted == null && f.OBS_OpCode != null && (f.OBS_OpCode.StartsWith("A") || f.OBS_OpCode.Equals("MSA"))).Max(f => f.OBS_Distance);
                    if (endDistance.HasValue && endDistance > 0)
                    {
                        // Example: with access points at 0 and 120, an observation at 130 is
                        // rejected, while one at exactly 120 passes.
                        if (secObs.OBS_Distance > endDistance)
                        {
                            errorMessage.Add("Conditions after either MSA or ending Access Point is not allowed");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Translated once when the class is initialised. The {0} placeholder is filled in
        /// ValidateSectionObservationDistance.
        /// </summary>
        private static readonly string m_ObservationNotZeroDistance = Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Validation.SectionObservationValidation", "m_ObservationNotZeroDistance", "Current observation has distance {0}\n\nDo you want to change distance to 0?");
    }
}
