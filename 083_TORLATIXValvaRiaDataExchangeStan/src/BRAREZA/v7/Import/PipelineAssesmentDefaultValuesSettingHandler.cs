/*
 * Fills in default values on the condition records of an imported PACP/LACP model, but only when
 * the file standard mentions pacp or lacp and the model reports a database version below major 7.
 * HandleRequestInternal runs five passes over the same Conditions list in a fixed order. Empty
 * first or second dimensions on listed codes are set to "0". The codes KW, KD and LFBU are
 * rewritten to DFBR at 5 percent. Remarks on DAZ and ISZ are set to "other". Each inspection
 * without an MWL condition gets one at "0.0" percent.
 */
using System;
using System.Linq;

using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Import
{
    public class PipelineAssesmentDefaultValuesSettingHandler : DataExchangeHandler
    {
        public const string DFBR_Code = "DFBR";
        public const string MWL_Code = "MWL";

        public static readonly string[] Defaults_First_Mesaurment_Codes = new string[] { "GRT", "GTFJ", "GTFL" };
        public static readonly string[] Defaults_Second_Mesaurement_Codes = new string[] { "GTPJ", "GTPL" };

        public static readonly string[] DFBR_Codes = new string[] { "KW", "KD", "LFBU" };
        public static readonly string[] OtherRemarks_Codes = new string[] { "DAZ", "ISZ" };

        public static readonly string OtherRemark = "other";

        public PipelineAssesmentDefaultValuesSettingHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Files whose standard names neither pacp nor lacp are left untouched.
            if (!context.FileStandard.ContainsCaseLess("pacp") && !context.FileStandard.ContainsCaseLess("lacp")) return;

            var pacpModel = context.GetStandardModel<PACPv7>();

            // da wir mit alle P-Standards arbeiten, müssen wir eine Version prüfen
            var standardVersion = pacpModel.GetDbVersion();
            // A missing version, or one of major 7 or above, skips every default, so only older
            // databases are changed.
            if (standardVersion == null || standardVersion.Major >= 7) return;

            AssignFirstMeasurmentValues(pacpModel);
            AssignSecondMeasurmentValues(pacpModel);
            AssignDfbrCodes(pacpModel);
            AssignOtherRemarks(pacpModel);
            AddMissingMWLCondition(pacpModel);
        }

        private static void AddMissingMWLCondition(PACPv7 pacpModel)
        {
            // Starts from the highest existing ConditionId, or 1 when the list is empty; the loop
            // increments before use, so with a maximum of 40 the new ids run 41, 42 and so on.
            var pacpConditionId = pacpModel.Conditions.Count > 0 ? pacpModel.Conditions.Max(x => x.ConditionId) : 1;

            // Alle den Inspections ermitteln, wo keiner MWL existiert
            var inspectionsWithMWL = pacpModel.Conditions.Where(x => x.PacpCode == MWL_Code).Select(x => x.InspectionId);

            // GroupBy reads its whole input on the first iteration, so every inspection is checked
            // against the MWL list before any condition is added below, and duplicate inspection
            // ids yield a single MWL each.
            var inspectionsWithNoMWL = pacpModel.Inspections.Where(x => !inspectionsWithMWL.Contains(x.InspectionId)).GroupBy(x => x.InspectionId).Select(x => x.Key);

            foreach (var inspection in inspectionsWithNoMWL)
            {
                pacpConditionId += 1;
                pacpModel.Conditions.Add(new PacpConditions()
                {
                    ConditionId = pacpConditionId,
                    InspectionId = inspection,
                    PacpCode = MWL_Code,
                    ValuePercent = "0.0"
                });
            }
        }

        private void AssignFirstMeasurmentValues(PACPv7 pacpModel)
        {
            // Whitespace-only values count as empty here and are replaced too.
            foreach (var condition in pacpModel.Conditions.Where(x => string.IsNullOrWhiteSpace(x.Value1StDimension) && Defaults_First_Mesaurment_Codes.Contains(x.PacpCode)))
                condition.Value1StDimension = "0";
        }
        private void AssignSecondMeasurmentValues(PACPv7 pacpModel)
        {
            foreach (var condition in pacpModel.Conditions.Where(x => string.IsNullOrWhiteSpace(x.Value2NdDimension) && Defaults_Second_Mesaurement_Codes.Contains(x.PacpCode)))
                condition.Value2NdDimension = "0";
        }

        private void AssignDfbrCodes(PACPv7 pacpModel)
        {
            // ValuePercent is overwritten even when the record already has a value, and the
            // original code is lost.
            foreach (var condition in pacpModel.Conditions.Where(x => DFBR_Codes.Contains(x.PacpCode)))
            {
                condition.PacpCode = DFBR_Code;
                condition.ValuePercent = "5";
            }
        }

        private void AssignOtherRemarks(PACPv7 pacpModel)
        {
            // Existing remarks are kept; only empty or whitespace-only ones become "other".
            foreach (var condition in pacpModel.Conditions.Where(x => OtherRemarks_Codes.Contains(x.PacpCode) && string.IsNullOrWhiteSpace(x.Remarks)))
                condition.Remarks = OtherRemark;
        }
    }
}
