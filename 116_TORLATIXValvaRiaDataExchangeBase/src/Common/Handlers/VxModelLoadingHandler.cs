/*
 * Loads the export data model. It gets an export database from the provider using the export
 * config's connection, data filter and config info, stores the database in the context and fills a
 * ValvariaModelExport, mostly from the database's filter-related sets. _isDataFiltered records
 * whether the filter actually dropped any sections or nodes. Only then are section observations
 * and both media sets narrowed to records tied to the filtered inspections or observations, so the
 * flag must be set before those helpers run. An empty MediaModel is also put into the context.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class VxModelLoadingHandler : DataExchangeHandler
    {
        #region Private fields

        /// <summary>
        /// Required; the constructor throws ArgumentNullException when it is null.
        /// </summary>
        private readonly IExportDatabaseProvider m_exportDatabaseProvider;

        private DataExchangeContext m_context;
        private DataExchangeExportConfig m_config;
        /// <summary>
        /// Recomputed on every load and read by the GetFiltered helpers, so it must be set before
        /// they are called.
        /// </summary>
        private bool _isDataFiltered;

        #endregion

        #region Public constructors

        public VxModelLoadingHandler(DataExchangeHandler successor, IExportDatabaseProvider exportDatabaseProvider)
            : base(successor)
        {
            if (exportDatabaseProvider == null)
            {
                throw new ArgumentNullException("exportDatabaseProvider");
            }

            m_exportDatabaseProvider = exportDatabaseProvider;
        }

        #endregion

        #region Protected methods

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_config = context.GetConfig<DataExchangeExportConfig>();

            // fill Mediadata to get later file Path
            context.SetMediaModel(new MediaModel());

            // Load valvaria model, save to handler context
            LoadValvaRiaModel();
        }

        private void LoadValvaRiaModel()
        {
            var model = new ValvariaModelExport();

            var database = m_exportDatabaseProvider.GetExportDatabase(m_context.GetConfig<DataExchangeExportConfig>().DatabaseConnection, m_context.GetConfig<DataExchangeExportConfig>().ExportDataFilter, m_config.ConfigInfo);

            m_context.SetDatabaseContext(database);

            // Sections and laterals are merged with Union, which drops duplicate elements.
            model.FilteredSections = database.FilteredSections.ExecuteQuery().Union(database.FilteredLaterals.ExecuteQuery());
            model.FilteredNodes = database.FilteredNodes.ExecuteQuery();

            // With 120 filtered out of 150 sections, the flag is true. If both the section and
            // node counts match their totals, the flag is false and the helpers return
            // unrestricted sets. Each Count() enumerates its sequence.
            _isDataFiltered = model.FilteredSections.Count() < database.Sections.Count() || model.FilteredNodes.Count() < database.Nodes.Count();

            model.Projects = database.Projects;
            model.Jobs = database.Jobs;
            model.Jobpxs = database.Jobpxs;
            model.Secpx = database.Secpx;
            model.Sections = database.Sections.OrderBy(x => x.OBJ_Key);
            // Section and lateral parts are joined with Concat, which keeps duplicates, unlike the
            // Union used for FilteredSections.
            model.SectionStatistics = database.FilterRelatedSectionStatistics.Concat(database.FilterRelatedLateralStatistics);
            model.SectionInspections = database.FilterRelatedSectionInspections.Concat(database.FilterRelatedLateralInspections);
            // Must run before the media line below, which reads the observation ids from
            // model.SectionObservations.
            model.SectionObservations = GetFilteredObservations(database);
            model.SectionObservationMedias = GetFilteredPipeObservationMedia(model, database);

            model.Nodes = database.Nodes.OrderBy(x => x.OBJ_Key);
            model.NodeStatistics = database.FilterRelatedNodeStatistics;
            model.NodeInspections = database.FilterRelatedNodeInspections;
            model.NodeObservations = database.FilterRelatedNodeObservations;
            model.NodeEntries = database.FilterRelatedNodeEntries;
            model.NodeParts = database.FilterRelatedNodeParts;
            model.NodeBuildings = database.NodeBuildings;
            // Comes after NodeObservations is set, because the media filter reads their ids.
            model.NodeObservationMedias = GetFilteredNodeObservationMedia(model, database);

            model.Operators = database.Operators;
            model.Participants = database.Participants;
            model.Equipments = database.Equipments;
            model.MeasurementSections = database.MeasurementSections;
            model.MeasurementSectionPoints = database.MeasurementSectionPoints;
            model.MeasurementNodes = database.MeasurementNodes;
            model.MeasurementNodePoints = database.MeasurementNodePoints;
            model.TechnicalAssets = database.TechAssets;
            model.Docuxs = database.Docuxs;
            model.Documents = database.Documents;
            model.SysCol = database.SysCol;
            model.SysList = database.SysList;
            model.UsrLists = database.UsrLists;
            model.CatalogDirs = database.CatalogDirs;
            m_context.SetValvariaModel(model);
        }

        /// <summary>
        /// ExcludeMediaFiles gives an empty list. Otherwise, when filtered, only media whose
        /// OMM_Observation_FK is among the model's observation ids are kept, collected once with
        /// ToList. Types listed in MediaFileTypesToExclude are then dropped, and a null list
        /// excludes no type.
        /// </summary>
        private IEnumerable<SECOBSMM> GetFilteredPipeObservationMedia(ValvariaModelExport model, ExportDatabase database)
        {
            if (m_config.ExportingMediaFilesType == ExportingMediaFilesType.ExcludeMediaFiles)
            {
                return new List<SECOBSMM>();
            }           

            var mediaQuery = database.SectionObservationMedias;

            if (_isDataFiltered)
            {
                var obsIds = model.SectionObservations.Select(x => x.OBS_PK).ToList();
                mediaQuery = mediaQuery.Where(x => obsIds.Contains(x.OMM_Observation_FK));
            }

            if (m_config.MediaFileTypesToExclude != null)
            {
                return mediaQuery.Where(x => !m_config.MediaFileTypesToExclude.Contains(x.OMM_Type));
            }

            return mediaQuery;
        }

        /// <summary>
        /// The filtered path takes observations of both section and lateral inspections that have
        /// no OBS_Deleted value. The unfiltered path returns SectionObservations with no
        /// OBS_Deleted check.
        /// </summary>
        private IEnumerable<SECOBS> GetFilteredObservations(ExportDatabase database)
        {
            if (_isDataFiltered)
            {
                // ToList runs the first query now. The lambda captures inspectionIds, which is
                // reassigned below, so a deferred query would see the lateral ids instead.
                var inspectionIds = database.FilterRelatedSectionInspections.Select(t => t.INS_PK);
                var newFSOB = database.SectionObservations.Where(t => inspectionIds.Contains(t.OBS_Inspection_FK) && t.OBS_Deleted == null).ToList();

                inspectionIds = database.FilterRelatedLateralInspections.Select(t => t.INS_PK);
                newFSOB.AddRange(database.SectionObservations.Where(t => inspectionIds.Contains(t.OBS_Inspection_FK) && t.OBS_Deleted == null));

                return newFSOB;
            }
            return database.SectionObservations;
        }

        /// <summary>
        /// Node counterpart of the section media helper. Its ids come from model.NodeObservations,
        /// which is set from FilterRelatedNodeObservations without an OBS_Deleted check.
        /// </summary>
        private IEnumerable<NODOBSMM> GetFilteredNodeObservationMedia(ValvariaModelExport model, ExportDatabase database)
        {
            if (m_config.ExportingMediaFilesType == ExportingMediaFilesType.ExcludeMediaFiles)
            {
                return new List<NODOBSMM>();
            }

            var mediaQuery = database.NodeObservationMedias;

            if (_isDataFiltered)
            {
                var obsIds = model.NodeObservations.Select(x => x.OBS_PK).ToList();
                mediaQuery = mediaQuery.Where(x => obsIds.Contains(x.OMM_Observation_FK));
            }

            if (m_config.MediaFileTypesToExclude != null)
            {
                return mediaQuery.Where(x => !m_config.MediaFileTypesToExclude.Contains(x.OMM_Type));
            }

            return mediaQuery;
        }

        #endregion
    }
}
