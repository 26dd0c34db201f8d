/*
 * Builds one report item per section inspection, counting that inspection's non-deleted
 * observations within each configured catalog group. LoadObservationData has to run first, because
 * it fills the standard name and report paths that the group configuration lookup reads. It then
 * loads the catalog and group configuration and picks the sections. Each section is joined to its
 * inspections, observations and optional end nodes, and observation counts per code are summed
 * into every group's code list.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Synthesis.Section
{
    internal class SectionSynthesisReportService
    {
        private readonly PrintSettings m_printSettings;
        /// <summary>
        /// These three fields are set only in LoadObservationData and are read later when the group
        /// configuration is loaded.
        /// </summary>
        private string m_standardName;
        private string m_projectReportsPath;
        private string m_publicDocumentReportsPath;
        private const string SECTION_TAB = "SECTION";

        public SectionSynthesisReportService(PrintSettings printSettings) => m_printSettings = printSettings;

        public List<SectionSynthesisReportItem> LoadObservationData()
        {
            m_standardName = m_printSettings.GetDefaultJobCatalogType();
            var project = m_printSettings.ProjectDatabase.Entity.PROJECT.FirstOrDefault();
            // With no project row, the project reports path falls back to an empty string.
            m_projectReportsPath = project?.PRJ_Path ?? string.Empty;
            m_publicDocumentReportsPath = m_printSettings.CommonReportsPath;

            return LoadGroupStatistics();
        }

        private List<SectionSynthesisReportItem> LoadGroupStatistics()
        {
            // 1. Catalog & group config
            var catalog = LoadCatalogInformation();
            var groupConfig = LoadCatalogGroupInformation();
            var groupCodeDictionary = CatalogInformationHelper.GetGroupsCodes(catalog, groupConfig);

            return m_printSettings.ProjectDatabase.ExecuteFunc(context =>
            {
                List<SECTION> sections;
                // The comparison ignores case, so a form name such as "Section" also limits the
                // report to the rows selected for printing.
                if (m_printSettings.CalledFromForm.ToUpperInvariant().Equals(SECTION_TAB))
                {
                    // The selected IDs go into a set, so duplicate selections collapse and the
                    // query filters sections by membership.
                    var gridKeys = new HashSet<Guid>(m_printSettings.GetIdsToPrint().Select(y => y.ID));
                    sections = context.SECTION.Where(x => gridKeys.Contains(x.OBJ_PK)).ToList();
                }
                else
                {
                    // From any other form, every section without a deletion mark is reported.
                    sections = context.SECTION.Where(x => x.OBJ_Deleted == null).ToList();   
                }

                // Inspections and observations are inner joins, so a section with no inspection or
                // no non-deleted observation yields no item. The node joins are left joins, so a
                // missing from or to node leaves that field null.
                var secInfos = (from sec in sections
                                join insp in context.SECINSP on sec.OBJ_PK equals insp.INS_Section_FK
                                join obs in context.SECOBS on insp.INS_PK equals obs.OBS_Inspection_FK
                                where obs.OBS_Deleted == null
                                join nod in context.NODE on sec.OBJ_FromNode_REF equals (Guid?)nod.OBJ_PK into nodeFrom
                                from fromNode in nodeFrom.DefaultIfEmpty()
                                join node in context.NODE on sec.OBJ_ToNode_REF equals (Guid?)node.OBJ_PK into nodeTo
                                from toNode in nodeTo.DefaultIfEmpty()
                                select new { sec, insp, toNode, fromNode, obs });


                // Rows are grouped per section and inspection, so each inspection gets its own
                // item whose counts add up only that inspection's observations.
                return secInfos.GroupBy(g => new { g.sec.OBJ_PK, g.insp.INS_PK }).Select(grp => new
                {
                    Sec = grp.FirstOrDefault(),
                    Obs = grp.Select(o => o.obs).GroupBy(g => g.OBS_OpCode).Select(obsGrp=> new
                        {
                            Code = obsGrp.Key,
                            Count = obsGrp.Count()
                        })
                }).ToList().Select(secInfo =>
                {
                    // Every group key appears in GroupNameCount, with 0 when none of its codes
                    // occur. For example, if a group lists codes BAB and BAC and the inspection
                    // has BAB twice, BAC once and BBA four times, that group's count is 3.
                    return new SectionSynthesisReportItem
                    {
                        ProjectId = secInfo.Sec?.sec.OBJ_Project_FK ?? Guid.Empty,
                        Section = secInfo.Sec?.sec,
                        Inspection = secInfo.Sec?.insp,
                        FromNode = secInfo.Sec?.fromNode,
                        ToNode = secInfo.Sec?.toNode,
                        GroupNameCount = groupCodeDictionary.ToDictionary(x => x.Key, x => secInfo.Obs.Where(y => y.Code.In(x.Value.ToArray())).Sum(z=>z.Count))
                    };
                }).ToList();
            });
        }

        /// <summary>
        /// The catalog comes from the section catalog helper in the print settings.
        /// </summary>
        private CatalogInformation LoadCatalogInformation() => new CatalogInformationService(m_printSettings.CatalogHelperSec).GetCatalogInformation();

        /// <summary>
        /// Depends on the fields that LoadObservationData sets before this runs.
        /// </summary>
        private CatalogGroupConfiguration LoadCatalogGroupInformation() => new CatalogGroupConfigurationService(m_standardName, m_projectReportsPath, m_publicDocumentReportsPath).ReadConfiguration();
    }
}
