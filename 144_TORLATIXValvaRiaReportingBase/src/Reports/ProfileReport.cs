/*
 * Builds the data for a section, lateral or node profile report. The constructor filters the
 * inspections, removes duplicate sections and keeps only the section profiles of inspections that
 * remain. It then builds one SurveyedLengthHelper from the filtered sections and inspections, and
 * both the per-row group totals and the report-wide length variables use it. PrepareDataSet
 * flattens the chosen profile list into an inspection table and adds the group-length columns to
 * it. It then links that table to the project table through a relation named by whichever branch
 * built the table. Lateral reports use the section data path, but they use lateral template
 * columns and lateral print options.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class ProfileReport : BaseReportPrefix
    {
        #region Private and Protected Fields

        /// <summary>
        /// Only Node selects the node data path. Section, Lateral and any other value go through
        /// the section path.
        /// </summary>
        private MainObjectType m_profileType;

        private List<SectionProfile> m_sectionProfileList;

        private List<NodeProfile> m_nodeProfileList;

        /// <summary>
        /// Stays "Unknown" until PrepareDataSetSection or PrepareDataSetNode sets it to PRJ2SEC or
        /// PRJ2NOD. PrepareDataSet names the project-to-inspection relation from this value.
        /// </summary>
        private string m_PRJ2OBJ_relation = "Unknown";

        private DataTable m_tblProject;

        private DataTable m_tblInspection;
        /// <summary>
        /// Never null after construction: it holds the filtered list, or an empty list when the
        /// input was null.
        /// </summary>
        private readonly IReadOnlyList<SECINSP> m_inspections;
        /// <summary>
        /// All SECTION objects of the inspections included in the report (e.g. submitted report).
        /// Used to compute total length of inspected objects per section summary row for weighted average indices.
        /// </summary>
        private readonly IReadOnlyList<SECTION> m_sections;
        /// <summary>
        /// Section-summary values (I_GEN, I_STR, I_FLW, hI, vI, cI per ReportProfile.Total) from the editor
        /// when an unsaved evaluation section is the current selection.
        /// </summary>
        private readonly SectionSummaryValues m_sectionSummaryValues;
        /// <summary>
        /// Built once in the constructor from the filtered lists. Later calls therefore never see
        /// abandoned inspections that were excluded.
        /// </summary>
        private SurveyedLengthHelper m_surveyedLengthHelper;

        #endregion Private and Protected Fields

        #region Public Constructors

        /// <summary>
        /// Uses a reportFile and a sortedInspectionList with necessary template files to initialize the report process.
        /// </summary>
        public ProfileReport(
            string reportFile,
            ReportObjectAndInspection objectAndInspection,
            List<SectionProfile> sectionProfileList,
            List<NodeProfile> nodeProfileList,
            IReadOnlyList<SECINSP> inspections,
            IReadOnlyList<SECTION> sections,
            SectionSummaryValues sectionSummaryValues,
            MainObjectType profileType = MainObjectType.Section)
            : base(reportFile, objectAndInspection)
        {
            // Exclude abandoned SECINSP objects of sections for which a merged inspection exists.
            m_inspections = ExcludeAbandonedMergedWhenCombinedExists(inspections) ?? new List<SECINSP>();
            // Keeps the first section for each OBJ_PK. For example, sections with keys A, A, B
            // become two entries, and the earlier A is kept. A null input becomes an empty list.
            m_sections = sections?.GroupBy(s => s?.OBJ_PK).Select(s => s?.First()).ToList() ?? new List<SECTION>();
            m_sectionSummaryValues = sectionSummaryValues;
            // Drops section profiles whose INS_PK is not among the filtered inspections, so
            // profiles of excluded abandoned inspections disappear. If sectionProfileList is null,
            // this stays null and HasContent returns false.
            m_sectionProfileList = sectionProfileList?.Where(t => m_inspections.Any(x => x.INS_PK == t.INS_PK)).ToList();
            m_nodeProfileList = nodeProfileList;
            m_profileType = profileType;
            m_surveyedLengthHelper = new SurveyedLengthHelper(m_sections, m_inspections);
        }

        // When a merged primary exists for a section, exclude abandoned (partial) SECINSP objects so only the
        // Merged entry is passed into report processing—not both primary (abandoned) and secondary (merged).
        private static List<SECINSP> ExcludeAbandonedMergedWhenCombinedExists(IReadOnlyList<SECINSP> inspections)
        {
            // Returns null rather than an empty list, and the constructor replaces it with an
            // empty list.
            if (inspections == null)
            {
                return null;
            }

            var result = new List<SECINSP>();
            // Each group holds the inspections of one section, keyed by INS_Section_FK.
            foreach (var group in inspections.GroupBy(i => i.INS_Section_FK))
            {
                var merged = group.Where(i => i.V_INS_Combined);
                // Example: a group with combined C, abandoned A1 and A2, and ordinary N yields C
                // and N. Combined entries come first in the result.
                if (merged.Any())
                {
                    result.AddRange(merged);
                    result.AddRange(group.Where(i => !i.V_INS_Combined && !i.V_INS_Abandoned));
                }
                else
                {
                    // With no combined entry, the whole group is kept, abandoned inspections
                    // included.
                    result.AddRange(group);
                }
            }
            return result;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void PrepareDataSet()
        {
            // The project table is built before the job check. If the method returns early,
            // neither table is added to m_dataset.
            m_tblProject = GetProject().CopyProjectToDataTable(m_LLDataBindingDataMember, ValvaRiaExtensions.ExportContext.ReportGenerator, "PRJ_");

            // If no jobIndex passed from WebServices
            if (GetDefaultJobId() == Guid.Empty)
            {
                return;
            }

            if (m_profileType == MainObjectType.Node)
            {
                PrepareDataSetNode();
            }
            else
            {
                PrepareDataSetSection();
            }

            // Removes rows that are identical in every column, before the group-length columns are
            // added.
            m_tblInspection = m_tblInspection.DefaultView.ToTable(distinct: true);
            AddTotalLengthAndSurveyedLengthColumnsHack(m_tblInspection);
            m_dataset.Tables.Add(m_tblProject);
            m_dataset.Tables.Add(m_tblInspection);
            //Remark: The relation name "PRJ2OBJ" MUST NOT be changed. The LLXBuilder trys to load "PRJ2OBJ" relation separately
            m_dataset.Relations.Add(new System.Data.DataRelation(m_PRJ2OBJ_relation, m_tblProject.Columns["PRJ_PK"], m_tblInspection.Columns["OBJ_Project_FK"], false));

            // Template file is connected to prj!
            if (m_tblProject.Rows[0]["PRJ_DefTemplate_REF"] is Guid templatePK)
            {
                m_printSettings.ProjectTemplateColumns = m_printSettings.GetTemplateUSRCOL(templatePK);
            }
        }

        /// <summary>
        /// Per exactly same section geometry (other sections usually ignored) groups total float point and total integer length of section
        /// and total length of all its selected inspections props only.
        /// For Section Shape = Abandoned or NoConnectionTrace (section length is 0),
        /// GROUP_TotalInspectedLength is set to 0 (no valid indices).
        /// </summary>
        private Dictionary<Guid, InspectionGroupStatistics> GetGroupStatisticsBySectionId()
        {
            // Sections fall into the same group only when Shape, Size1 and Size2 are all equal,
            // with null sizes matching null.
            IEnumerable<IGrouping<(string Shape, decimal? Size1, decimal? Size2), ReportSectionModel>> reportSectionModelsGroupedByGeometry =
                m_surveyedLengthHelper.GetReportSectionModels(m_printSettings)
                    .GroupBy(s => (s.Shape, s.Size1, s.Size2));
            Dictionary<Guid, InspectionGroupStatistics> inspectionGroupStatisticsById = new Dictionary<Guid, InspectionGroupStatistics>();
            foreach (var sectionsGroup in reportSectionModelsGroupedByGeometry)
            {
                // Counts each section once per group, even if it appears more than once among the
                // models.
                IEnumerable<ReportSectionModel> distinctSections = sectionsGroup.GroupBy(s => s.Guid).Select(g => g.First());
                decimal totalSectionLength = distinctSections.Sum(s => s.Length);
                // Example: two sections of lengths 40 and 60 with surveyed lengths 40 and 30 give
                // totals of 100 and 70 for every inspection in that group.
                decimal totalInspectedLength = distinctSections.Sum(s => m_surveyedLengthHelper.GetSurveyedLength(s));
                foreach (ReportInspectionModel inspection in sectionsGroup.SelectMany(g => g.Inspections))
                {
                    // The dictionary is keyed by inspection Guid. Add throws if the same
                    // inspection Guid is reached twice across the groups.
                    inspectionGroupStatisticsById.Add(inspection.Guid, new InspectionGroupStatistics(totalSectionLength, totalInspectedLength));
                }
            }
            return inspectionGroupStatisticsById;
        }

        /// <summary>
        /// Adds column GROUP_TotalInspectedLength used for weighted average value calculation
        /// in sections summary table. Also GROUP_TotalSectionLength added to indicate valid indexes.
        /// </summary>
        private void AddTotalLengthAndSurveyedLengthColumnsHack(DataTable inspectionTable)
        {
            // Statistics are computed from the helper's section models, independently of the rows
            // already in the table.
            Dictionary<Guid, InspectionGroupStatistics> groupStatisticsBySectionId = GetGroupStatisticsBySectionId();
            DataColumn groupTotalSectionLength = inspectionTable.Columns.Add("GROUP_TotalSectionLength", typeof(decimal));
            DataColumn groupTotalInspectedLength = inspectionTable.Columns.Add("GROUP_TotalInspectedLength", typeof(decimal));

            foreach (DataRow row in m_tblInspection.Rows)
            {
                // If the table has no INS_PK column, or a row's INS_PK is not a Guid, the row is
                // skipped and both new cells stay DBNull.
                DataColumn inspectionPrimaryKeyColumn = inspectionTable.Columns.Contains("INS_PK") ? inspectionTable.Columns["INS_PK"] : null;
                if (inspectionPrimaryKeyColumn != null)
                {
                    if (row[inspectionPrimaryKeyColumn] is Guid guid)
                    {
                        if (groupStatisticsBySectionId.ContainsKey(guid))
                        {
                            row[groupTotalSectionLength] = groupStatisticsBySectionId[guid].TotalSectionLength;
                            row[groupTotalInspectedLength] = groupStatisticsBySectionId[guid].TotalInspectedLength;
                        }
                        else
                        {
                            // Inspections without group statistics get 0 for both totals rather
                            // than DBNull.
                            row[groupTotalSectionLength] = 0.0m;
                            row[groupTotalInspectedLength] = 0.0m;
                        }
                    }
                }
            }
        }

        private void PrepareDataSetSection()
        {
            m_tblInspection = m_sectionProfileList.CopyEntityObjectToDataTable("SectionInspection", ValvaRiaExtensions.ExportContext.ReportGenerator, "OBJ_", "INS_", "V_");
            // Renames the relation before PrepareDataSet adds it.
            m_PRJ2OBJ_relation = "PRJ2SEC";

            // Lateral and section reports both read their columns from
            // SectionInspectionTemplatePK; only the setting that receives them differs.
            if (m_profileType == MainObjectType.Lateral)
            {
                m_printSettings.LateralTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);
            }
            else
            {
                m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);
            }
        }

        private void PrepareDataSetNode()
        {
            m_tblInspection = m_nodeProfileList.CopyEntityObjectToDataTable("NodeInspection", ValvaRiaExtensions.ExportContext.ReportGenerator, "OBJ_", "INS_", "V_");
            m_PRJ2OBJ_relation = "PRJ2NOD";

            // Node template columns are set only when a node template key is present.
            if (m_objectAndInspection.NodeInspectionTemplatePK != Guid.Empty)
            {
                m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.NodeInspectionTemplatePK);
            }
        }

        protected override bool HasContent()
        {
            if (m_profileType == MainObjectType.Node)
            {
                // A null list makes the lifted comparison false, so a null list counts as no
                // content.
                return (m_nodeProfileList?.Count > 0);
            }
            return (m_sectionProfileList?.Count > 0);
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override void AddVariablesReport()
        {
            // Node reports also use the section option. Only Lateral switches to the lateral
            // option.
            bool printAbandoned = m_printSettings.OptProfileSection.ShowAbandoned;
            if (m_profileType == MainObjectType.Lateral)
            {
                printAbandoned = m_printSettings.OptProfileLateral.ShowAbandoned;
            }
            m_LL.Variables.Add("CustomisedVariables.PrintAbandoned", printAbandoned);
            m_LL.Variables.Add("Report.Profile.Total", m_printSettings.ReportProfile_Total);
            m_LL.Variables.Add("ProfileReport.TotalSectionLength", m_surveyedLengthHelper.GetTotalSectionLength());
            // The total inspected length depends on whether abandoned inspections are printed.
            m_LL.Variables.Add("ProfileReport.TotalInspectedLength", m_surveyedLengthHelper.GetSurveyedSectionLength(printAbandoned, m_printSettings));
        }

        protected override string GetPreviewFileStart()
        {
            return "ProfileReport";
        }

        protected override string GetStandardName()
        {
            // Any value other than Node ends up as Section, Lateral included.
            var retVal = MainObjectType.Section;
            switch (m_profileType)
            {
                case MainObjectType.Section:
                case MainObjectType.Lateral:
                    retVal = MainObjectType.Section;
                    break;

                case MainObjectType.Node:
                    retVal = MainObjectType.Node;
                    break;
            }
            // Node reports use the node template and catalog keys. All other types use the section
            // template and catalog keys.
            return (m_printSettings.GetStandardName(retVal == MainObjectType.Node ? m_objectAndInspection.NodeInspectionTemplatePK : m_objectAndInspection.SectionInspectionTemplatePK, retVal == MainObjectType.Node ? m_objectAndInspection.NodeInspectionCatalogPK : m_objectAndInspection.SectionInspectionCatalogPK));
        }

        #endregion Protected Methods
    }
}
