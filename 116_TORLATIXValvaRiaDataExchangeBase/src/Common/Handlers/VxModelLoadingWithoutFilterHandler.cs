/*
 * Loads the export data model like the filtered loader, but takes the database's full collections
 * instead of its filter-related sets. FilteredSections and FilteredNodes are simply all sections
 * and nodes, and Locations is also filled. Observation media are included unless the config
 * excludes media files, minus any types in MediaFileTypesToExclude. The database and the model are
 * stored in the context, together with an empty MediaModel.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class VxModelLoadingWithoutFilterHandler : DataExchangeHandler
    {
        #region Private fields

        private readonly IExportDatabaseProvider m_exportDatabaseProvider;

        private DataExchangeContext m_context;
        private DataExchangeExportConfig m_config;

        #endregion

        #region Public constructors

        /// <summary>
        /// The provider is required; null throws ArgumentNullException.
        /// </summary>
        public VxModelLoadingWithoutFilterHandler(DataExchangeHandler successor, IExportDatabaseProvider exportDatabaseProvider)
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

            // The data filter is still passed to the provider, but the model below is built only
            // from the unfiltered sets.
            var database = m_exportDatabaseProvider.GetExportDatabase(m_context.GetConfig<DataExchangeExportConfig>().DatabaseConnection, m_context.GetConfig<DataExchangeExportConfig>().ExportDataFilter, m_config.ConfigInfo);

            m_context.SetDatabaseContext(database);

            // Consumers of FilteredSections get every section here. Unlike the filtered loader, no
            // laterals are added with Union.
            model.FilteredSections = database.Sections;
            model.FilteredNodes = database.Nodes;

            model.Projects = database.Projects;
            model.Jobs = database.Jobs;
            model.Jobpxs = database.Jobpxs;
            model.Secpx = database.Secpx;
            model.Sections = database.Sections.OrderBy(x => x.OBJ_Key);
            model.SectionStatistics = database.SectionStatistics;
            model.SectionInspections = database.SectionInspections;
            model.SectionObservations = database.SectionObservations;
            // When media files are excluded this stays null, not an empty list, so consumers must
            // handle null.
            model.SectionObservationMedias = null;
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.ExcludeMediaFiles)
            {
                if (m_config.MediaFileTypesToExclude != null)
                {
                    model.SectionObservationMedias = database.SectionObservationMedias.Where(x => !m_config.MediaFileTypesToExclude.Contains(x.OMM_Type));
                }
                else
                {
                    model.SectionObservationMedias = database.SectionObservationMedias;
                }
            }

            model.Nodes = database.Nodes.OrderBy(x => x.OBJ_Key);
            model.NodeStatistics = database.NodeStatistics;
            model.NodeInspections = database.NodeInspections;
            model.NodeObservations = database.NodeObservations;
            model.NodeEntries = database.NodeEntries;
            model.NodeParts = database.NodeParts;
            model.NodeBuildings = database.NodeBuildings;
            // This branch has no explicit reset, so when media are excluded NodeObservationMedias
            // keeps whatever value the new model started with.
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.ExcludeMediaFiles)
            {
                if (m_config.MediaFileTypesToExclude != null)
                {
                    model.NodeObservationMedias = database.NodeObservationMedias.Where(x => !m_config.MediaFileTypesToExclude.Contains(x.OMM_Type));
                }
                else
                {
                    model.NodeObservationMedias = database.NodeObservationMedias;
                }
            }

            // Only this loader fills Locations; the filtered loader leaves it as the model's
            // initial value.
            model.Locations = database.Locations;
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

        #endregion
    }
}
