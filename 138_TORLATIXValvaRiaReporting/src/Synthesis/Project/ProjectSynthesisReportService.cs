/*
 * Counts inspection observations for each configured catalog group of the project being printed.
 * LoadObservationData fills in the standard name and both report paths from the print settings. It
 * then builds the catalog tree, reads the group configuration from those paths and maps each group
 * to its codes. Observation counts keyed by operation code are summed per group, and groups with
 * no observations are left out. LoadObservationData must run first, because the other methods rely
 * on the fields it sets.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Synthesis.Project
{
    internal class ProjectSynthesisReportService
    {
        public ProjectSynthesisReportService(PrintSettings printSettings)
        {
            m_printSettings = printSettings;
        }

        public List<RaportGroupInformation> LoadObservationData()
        {
            m_standardName = m_printSettings.GetDefaultJobCatalogType();

            var project = m_printSettings.ProjectDatabase.Entity.PROJECT.FirstOrDefault();
            // With no project row the project path is empty, so the configuration path that is
            // built from it becomes relative.
            m_projectReportsPath = project?.PRJ_Path ?? string.Empty;

            m_publicDocumentReportsPath = m_printSettings.CommonReportsPath;
            return LoadGroupStatistics();
        }

        private List<RaportGroupInformation> LoadGroupStatistics()
        {
            var catalogInformation = LoadCatalogInformation();
            var catalogGroups = LoadCatalogGroupInformation();
            var catalogCodes = CatalogInformationHelper.GetGroupsCodes(catalogInformation, catalogGroups);

            var counts = LoadObservationInformation();

            // Codes missing from the counts add zero: a group with codes A and B, where only A has
            // 3 observations, gets a count of 3.
            var projectStatistics = catalogCodes.Select(x => new RaportGroupInformation(m_printSettings.ProjectID)
            {
                GroupName = x.Key,
                ObservationsCount = x.Value.Sum(y => counts.ContainsKey(y) ? counts[y] : 0)
            });

            // Groups whose sum is zero are dropped, so the result can be an empty list.
            return projectStatistics.Where(x => x.ObservationsCount != 0).ToList();
        }

        #region Loading data for analysis

        private Dictionary<string, int> LoadObservationInformation()
        {
            return m_printSettings.ProjectDatabase.ExecuteFunc(context =>
            {
                // By default every section that is not marked deleted is counted.
                IEnumerable<SECTION> sections = context.SECTION.Where(x => x.OBJ_Deleted == null).AsEnumerable();
                // The form name is upper-cased first, so the comparison ignores case.
                if (m_printSettings.CalledFromForm.ToUpperInvariant().Equals(SECTION_TAB))
                {
                    HashSet<Guid> gridKeys = new HashSet<Guid>(m_printSettings.GetIdsToPrint().Select(y => y.ID));
                    // This replaces the default filter: only the sections selected in the grid are
                    // used, and their deleted marker is not checked.
                    sections = context.SECTION.Where(x => gridKeys.Contains(x.OBJ_PK));
                }

                // Because sections is typed as IEnumerable, the joins and the grouping run in
                // memory over the inspection and observation sets. Each observation that is not
                // deleted and is reached through a section's inspections is counted once under its
                // operation code.
                return sections
                    .Join(context.SECINSP, sec => sec.OBJ_PK, insp => insp.INS_Section_FK, (sec, insp) => new { sec, insp })
                    .Join(context.SECOBS, c => c.insp.INS_PK, obs => obs.OBS_Inspection_FK, (c, obs) => new { c, obs })
                    .Where(c => !c.obs.OBS_Deleted.HasValue)
                    .GroupBy(c => c.obs.OBS_OpCode, c => c.obs.OBS_OpCode, (g, r) => new { Code = g, Count = r.Count() })
                    .ToDictionary(x => x.Code, x => x.Count);
            });
        }

        #endregion

        #region Catalog

        private CatalogInformation LoadCatalogInformation()
        {
            var catalogService = new CatalogInformationService(m_printSettings.CatalogHelperSec);
            return catalogService.GetCatalogInformation();
        }

        /// <summary>
        /// Load catalog group configuration
        /// </summary>
        private CatalogGroupConfiguration LoadCatalogGroupInformation()
        {
            // Only the project copy of the configuration is read; if that file is absent there are
            // no groups, and the report list comes back empty.
            var catalogConfigurationService = new CatalogGroupConfigurationService(m_standardName, m_projectReportsPath, m_publicDocumentReportsPath);
            return catalogConfigurationService.ReadConfiguration();
        }

        #endregion

        #region Fields

        private PrintSettings m_printSettings;
        private string m_standardName;

        private string m_projectReportsPath;
        private string m_publicDocumentReportsPath;

        private const string SECTION_TAB = "SECTION";

        #endregion
    }

    internal class RaportGroupInformation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="projectId"></param>
        public RaportGroupInformation(Guid projectId)
        {
            ProjectId = projectId;
        }

        /// <summary>
        /// Project identifier
        /// </summary>
        public Guid ProjectId { get; set; }

        /// <summary>
        /// Name for group (skip catalog name for current)
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Count of object observation for concrete group
        /// </summary>
        public int ObservationsCount { get; set; }
    }
}
