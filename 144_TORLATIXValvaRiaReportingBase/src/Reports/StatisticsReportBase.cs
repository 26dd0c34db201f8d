/*
 * Base for statistics reports: it fills template columns, translated captions and object counts,
 * and leaves the data set empty for subclasses to fill. InitializeReportSettings takes section and
 * node template columns from the default job and project columns from the project's default
 * template. AddVariablesReport publishes the caption texts and the section and lateral counts as
 * report variables.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using combit.Reporting.DataProviders;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    /// <summary>
    /// This is the base class for the Statistics reports.
    /// <see cref="StatisticsInfiltration"/>
    /// 
    /// It has only some functions to set up the template columns and some translations and counts for the report.
    /// </summary>
    public class StatisticsReportBase : BaseReport
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.StatisticsReport";
        protected StatisticsReportBase()
        { }

        public StatisticsReportBase(string reportFile) : base(reportFile)
        {
        }

        /// <summary>
        /// Left empty on purpose; a subclass such as StatisticsInfiltration overrides it to build
        /// its own rows.
        /// </summary>
        protected override void PrepareDataSet()
        { }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        /// <summary>
        /// Project columns are set only when the project has a default template. Section and node columns are set
        /// only when the default job defines the matching template.
        /// </summary>
        protected override void InitializeReportSettings()
        {
            Guid? projectDefaultTemplate = m_printSettings.Project.Data.PRJ_DefTemplate_REF;
            JOB defaultJob = GetDefaultJob();
            // With no default job, section and node template columns keep whatever value they
            // already had.
            if (defaultJob != null)
            {
                if (defaultJob.JOB_DefSectionTpl_REF.HasValue)
                {
                    m_printSettings.SectionTemplateColumns =
                        m_printSettings.GetTemplateUSRCOL(defaultJob.JOB_DefSectionTpl_REF.Value);
                }

                if (defaultJob.JOB_DefNodeTpl_REF.HasValue)
                {
                    m_printSettings.NodeTemplateColumns =
                        m_printSettings.GetTemplateUSRCOL(defaultJob.JOB_DefNodeTpl_REF.Value);
                }
            }

            // Independent of the job branch, so project columns are set even when no default job
            // exists.
            if (projectDefaultTemplate.HasValue)
            {
                m_printSettings.ProjectTemplateColumns = m_printSettings.GetTemplateUSRCOL(projectDefaultTemplate.Value);
            }
        }

        protected override string GetStandardName()
        {
            // Unlike the per-inspection reports, the standard comes from the print settings'
            // default, not from an inspection's template and catalog.
            return m_printSettings.DefaultSecInspStandard;
        }
        protected override string GetPreviewFileStart()
        {
            return "PreviewStatisticsX";
        }

        protected override void AddVariablesReport()
        {
            // Each Txt call gets this class's name, a key and English text; the variable names are
            // what the report layout reads.
            m_LL.Variables.Add("Report.Translations.OverviewSectionAndLaterals", TORLATIX.Core.Translation.Txt(CLASS_NAME, "OverviewSectionAndLaterals", "Overview (section & laterals)"));
            m_LL.Variables.Add("Report.Translations.OverviewSectionLateralsAndManholes", TORLATIX.Core.Translation.Txt(CLASS_NAME, "OverviewSectionLateralsAndManholes", "Overview (section, laterals  & manholes)"));
            m_LL.Variables.Add("Report.Translations.Section", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Section", "Section"));
            m_LL.Variables.Add("Report.Translations.Lateral", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Lateral", "Lateral"));
            m_LL.Variables.Add("Report.Translations.Node", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Node", "Node"));
            m_LL.Variables.Add("Report.Translations.Manholes", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Manholes", "Manholes"));
            m_LL.Variables.Add("Report.Translations.Material", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Material", "Material"));
            // Counts across the whole project database, not just the objects in the report; a row
            // counts only while OBJ_Deleted is null. The "SEC" and "LAT" values split sections
            // from laterals.
            int countSection = m_printSettings.ProjectDatabase.Entity.SECTION.Count(x => x.OBJ_Type == "SEC" && x.OBJ_Deleted == null);
            int countLateral = m_printSettings.ProjectDatabase.Entity.SECTION.Count(x => x.OBJ_Type == "LAT" && x.OBJ_Deleted == null);

            m_LL.Variables.Add("Report.Aggregate.NumberOfSections", countSection);
            m_LL.Variables.Add("Report.Aggregate.NumberOfLaterals", countLateral);

        }
    }
}
