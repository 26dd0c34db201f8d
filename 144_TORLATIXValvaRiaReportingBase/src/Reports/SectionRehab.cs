/*
 * Produces a section rehabilitation report on top of the section inspection report.
 * SetPrintingOptions picks the section or lateral rehab options and copies their workorder
 * settings into new section inspection options that always show workorders. After the base
 * preparation, each header keeps only workorder labels and the observations whose catalog code
 * type matches a fixed flag mask. The report has content only when some job variant holds a job
 * position.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Standards;
using combit.Reporting.Dom;
using System;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class SectionRehab : SectionInspectionReport
    {
        #region Variables

        /// <summary>
        /// Rehab options chosen in SetPrintingOptions. AddVariablesReport reads
        /// PrintVariantsSummary from this field, so SetPrintingOptions must run first.
        /// </summary>
        private PrintSettings.OptionSecLatRehab printSettings;

        #endregion

        #region Initialisation of report

        public SectionRehab(string reportFile, ReportObjectAndInspection objectAndInspection, bool callFromLat = false)
                    : base(reportFile, objectAndInspection)
        {
            m_LLDataBindingDataMember = "SectionInspectionHeader";
            m_callFromLAT = callFromLat;
        }

        #endregion Initialisation of report

        public override void SetPrintingOptions(bool callFromLAT = false)
        {
            m_callFromLAT = callFromLAT;
            printSettings = m_callFromLAT ? m_printSettings.OptLateralRehab : m_printSettings.OptSectionRehab;

            m_printOptions = new PrintSettingsOptions.OptionSectionInspection();
            m_printOptions.ShowWorkorders = true;
            m_printOptions.ShowWOVariant = printSettings.ShowWOVariant;
            m_printOptions.WorkorderHideCost = printSettings.HideCost;
            m_printOptions.WorkorderPlannedMethods = printSettings.PlannedMethods;  //#20110322
        }

        protected override void AddVariablesReport()
        {
            base.AddVariablesReport();
            // Both the section and the lateral HideCost values are passed, whichever mode is
            // active.
            m_LL.Variables.Add("Report.Section.Workorder.HideCost", m_printSettings.OptSectionRehab.HideCost);
            m_LL.Variables.Add("Report.Lateral.Workorder.HideCost", m_printSettings.OptLateralRehab.HideCost);
            m_LL.Variables.Add("ReportSettings.PrintVariantsSummary", printSettings.PrintVariantsSummary);
        }

        #region Data Initialisation procedures

        protected override void PrepareDataSet()
        {
            base.PrepareDataSet();
            FilterObservationsRelevantToRehab();
        }

        private void FilterObservationsRelevantToRehab()
        {
            long allowedCodeTypeFlags = 9222L;

            foreach (var insp in m_sectionInspectionHeader)
            {
                // Each header's list is replaced, so later steps see only the filtered
                // observations.
                insp.Observations = insp.Observations.Where(obs => HasAllowedFlag(obs, allowedCodeTypeFlags)).ToList();
            }
        }

        /// <summary>
        /// Workorder labels always pass. Any other observation passes only when its op code is
        /// found in the section catalog and its code type flag shares at least one bit with the
        /// mask. A null op code is looked up as an empty string, and codes not found are dropped.
        /// </summary>
        private bool HasAllowedFlag(ReportObservation opCodeObj, Int64 flags)
        {
            if (opCodeObj.IsWorkorderLabel)
                return true;

            CatalogHelper.OpCode opCode = m_printSettings.CatalogHelperSec.GetOpCode(opCodeObj.OBS_OpCode ?? "");
            if (opCode == null)
                return false;

            return CoreLib.BitMaskTestAny((long)opCode.CodeTypeFlag, flags);
        }

        protected override bool HasContent()
        {
            // overwrite when working order processes have been defined
            return m_sectionInspectionHeader.SelectMany(ins => ins.JobVariants).SelectMany(jv => jv.JobPositions).Any();
        }

        #endregion
    }
}
