/*
 * Collects project summary rows in static state and feeds them to the report engine. init must run
 * before any Add or TryAddNotInspected call, since those write into the static list and
 * dictionaries it creates. That state is shared by every ProjectSummary instance until init runs
 * again. When the report is drawn, DrawDynamicItems reads the layout's user variables and has each
 * inspection row count its observations, while GetDataProvider hands the section list to the
 * engine.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using combit.Reporting;
using combit.Reporting.DataProviders;
using combit.Reporting.Dom;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class ProjectSummary : SectionSummary
    {
        protected static LL_List_ProjectSummarySection m_sections;
        protected static Dictionary<System.Guid, ProjectSummarySection> m_sectionsDict;
        protected static List<ReportObjectAndInspection> m_objectAndInspectionList;

        public static void init()
        {
            m_sections = new LL_List_ProjectSummarySection();
            m_sectionsDict = new Dictionary<System.Guid, ProjectSummarySection>();
            m_objectAndInspectionList = new List<ReportObjectAndInspection>();
        }

        /// <summary>
        /// Sections are de-duplicated by OBJ_PK: the first pair for a section creates its row,
        /// numbered by the current count plus one, and later pairs only add inspections to it.
        /// Every call appends the pair to m_objectAndInspectionList, duplicates included. Pairs
        /// without a section are ignored.
        /// </summary>
        public static void Add(ReportObjectAndInspection objectAndInspection, PrintSettings ps)
        {
            SECTION section = objectAndInspection.m_section;
            if (section == null) return;

            if (m_sectionsDict.TryGetValue(section.OBJ_PK, out var summarySection) == false)
            {
                summarySection = new ProjectSummarySection(m_sections.Count + 1, objectAndInspection);
                m_sections.Add(summarySection);
                m_sectionsDict[section.OBJ_PK] = summarySection;
            }

            summarySection.AddInspection(objectAndInspection, ps);
            m_objectAndInspectionList.Add(objectAndInspection);
        }

        /// <summary>
        /// Adds the pair only when the project summary, its inspection summary and the
        /// include-not-inspected option are all on. The pair counts as not inspected when there is
        /// no inspection, its inspected length is zero or less, or INS_Control is null or 0. A null
        /// length alone does not qualify, since the comparison with 0 is then false.
        /// </summary>
        public static bool TryAddNotInspected(ReportObjectAndInspection objectAndInspection, PrintSettings ps)
        {
            if(!ps.OptProjectSummary.Selected || !ps.OptProjectSummary.InspectionSummary || !ps.OptProjectSummary.InspectionSummaryIncludeNotInspected) 
                return false;

            var insp = objectAndInspection.m_sectionInspection;
            if (insp != null && !(insp.INS_InspectedLength <= 0) && insp.INS_Control.GetValueOrDefault() != 0)
                return false;

            Add(objectAndInspection, ps);
            return true;
        }

        protected ProjectSummary()
        {
        }

        public ProjectSummary(string reportFile, ReportObjectAndInspection objectAndInspection, MainObjectType summaryType = MainObjectType.Section) :
            base(reportFile, null, objectAndInspection, null, summaryType)
        {
        }

        protected override void ClearDates()
        {
            // Inspection rows are cleared section by section before the section rows themselves.
            m_sections.ForEach(x => TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.DatesClearingHelper.ClearDatesInCollection(x.Inspection));
            TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.DatesClearingHelper.ClearDatesInCollection(m_sections);
        }

        protected override ObjectDataProvider GetDataProvider()
        {
            return new ObjectDataProvider(m_sections);
        }

        protected override void AddVariablesReport()
        {
            m_LL.Variables.Add("Options.ShowSectionSummary", m_printSettings.OptProjectSummary.SectionSummary);
            m_LL.Variables.Add("Options.ShowSectionLevels", m_printSettings.OptProjectSummary.SectionLevels);
            m_LL.Variables.Add("Options.ShowSectionSummaryByProfile", m_printSettings.OptProjectSummary.SectionSummaryByProfile);
            m_LL.Variables.Add("Options.ShowInspectionSummary", m_printSettings.OptProjectSummary.InspectionSummary);
            m_LL.Variables.Add("Options.ShowInspectionSummaryByProfile", m_printSettings.OptProjectSummary.InspectionSummaryByProfile);
            m_LL.Variables.Add("Options.ShowDefectSummary", m_printSettings.OptProjectSummary.DefectSummary);
        }

        protected override string GetPreviewFileStart()
        {
            return "ProjectSummary";
        }

        /// <summary>
        /// False until init and at least one Add have run, or when no summary option reports true.
        /// </summary>
        protected override bool HasContent()
        {
            return m_sections != null && m_sections.Count > 0 && m_printSettings.OptProjectSummary.Any();
        }

        protected override string GetStandardName()
        {
            return m_printSettings.DefaultSecInspStandard;
        }

        protected override void DrawDynamicItems(ProjectList projList)
        {
            RecalculateObservationCounts(projList);
        }

        /// <summary>
        /// Runs each inspection's CountObservations with the same variable set; the
        /// null-conditional calls skip a missing list.
        /// </summary>
        private void RecalculateObservationCounts(ProjectList projList)
        {
            var userVariables = GetUserVariables(projList);

            m_sections?.ForEach(i =>
                i.Inspection?.ForEach(j => j.CountObservations(userVariables)));
        }

        private Dictionary<string, string> GetUserVariables(ProjectList projList)
        {
            return projList.UserVariables.Cast<UserVariable>()
                .Where(i => i.Name.StartsWith("@"))
                .ToDictionary(
                    k => k.Name.Replace("@", string.Empty),
                    v => v.Contents.Trim('"'));
        }
    }
}
