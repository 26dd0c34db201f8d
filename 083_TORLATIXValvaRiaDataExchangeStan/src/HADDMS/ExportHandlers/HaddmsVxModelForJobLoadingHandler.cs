/*
 * Handles one step of the export chain by building a ValvariaModelExport limited to a single job.
 * Sections, laterals, nodes, inspections and observations are restricted to that job, and most
 * other tables pass through unfiltered. HandleRequestInternal must set _context and _config first,
 * since PrepareJobQuery and LoadValvaRiaModel both read them. The handler stores an empty
 * MediaModel, the export database and the finished model on the shared context for later handlers,
 * such as PackExportedProjectHandler, to read.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public class HaddmsVxModelForJobLoadingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Fields are set on each request and shared between its steps.
        /// </summary>
        protected DataExchangeContext _context;
        protected DataExchangeGisExportConfig _config;
        protected Database.Filter.VXFilterQueryDefinition _modelQuery;
        protected IExportDatabaseProvider _exportDatabaseProvider;

        public HaddmsVxModelForJobLoadingHandler(DataExchangeHandler successor, IExportDatabaseProvider exportDatabaseProvider) : base(successor)
        {
            _exportDatabaseProvider = exportDatabaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _context = context;
            _config = context.GetConfig<DataExchangeGisExportConfig>();

            // Stores a new, empty MediaModel for the request; later handlers read and fill it.
            context.SetMediaModel(new MediaModel());

            PrepareJobQuery();

            LoadValvaRiaModel();
        }

        private void PrepareJobQuery()
        {
            // Matches rows whose INS_Job_FK.JOB_Number equals the configured JobNumber, compared
            // as text.
            _modelQuery = new Database.Filter.VXFilterQueryDefinition();

            _modelQuery.Conditions = new List<Database.Filter.VXFilterQueryCondition> {
                new Database.Filter.VXFilterQueryCondition {
                    TableName = "JOB", Column = "INS_Job_FK.JOB_Number", ColumnType = "TXT", Operator = "=", Value = _config.JobNumber
                }
            };
        }

        protected void LoadValvaRiaModel()
        {
            var valvariaModel = new ValvariaModelExport();

            // Connection and filter come from DataExchangeExportConfig, while the job id and
            // config info come from the GIS config in _config.
            var exportDatabase = _exportDatabaseProvider.GetExportDatabase(
                _context.GetConfig<DataExchangeExportConfig>().DatabaseConnection,
                 _context.GetConfig<DataExchangeExportConfig>().ExportDataFilter, _config.ConfigInfo);
            // Stored on the context so that later handlers use the same database as the model's
            // queries.
            _context.SetDatabaseContext(exportDatabase);

            // Sections and laterals are both limited to the job through SectionInspections, then
            // merged with Union, which drops elements that occur in both.
            valvariaModel.FilteredSections = exportDatabase.FilteredSections
                .AddJobCondition(
                    exportDatabase.SectionInspections,
                    _config.JobId)
                .ExecuteQuery()
                .Union(exportDatabase.FilteredLaterals
                    .AddJobCondition(
                        exportDatabase.SectionInspections,
                        _config.JobId)
                    .ExecuteQuery());

            valvariaModel.FilteredNodes = exportDatabase.FilteredNodes
                .AddJobCondition(
                    exportDatabase.NodeInspections,
                    _config.JobId)
                .ExecuteQuery();

            valvariaModel.Projects = exportDatabase.Projects;
            valvariaModel.Jobs = exportDatabase.Jobs;
            valvariaModel.Jobpxs = exportDatabase.Jobpxs;
            valvariaModel.Secpx = exportDatabase.Secpx;
            // The Where, Join and OrderBy results assigned here are deferred, so they run when
            // later handlers enumerate them.
            valvariaModel.Sections = valvariaModel.FilteredSections
                .OrderBy(x => x.OBJ_Key);  
            valvariaModel.SectionStatistics = exportDatabase.SectionStatistics;

            // Keeps only this job's inspections that are not marked deleted (INS_Deleted null).
            valvariaModel.SectionInspections = exportDatabase.SectionInspections.Where(secinsp => secinsp.INS_Job_FK == _config.JobId && secinsp.INS_Deleted == null);

            // Keeps an observation once for each kept inspection whose INS_PK equals its
            // OBS_Inspection_FK.
            valvariaModel.SectionObservations =
                exportDatabase.SectionObservations.Join(
                    valvariaModel.SectionInspections,
                    secobs => secobs.OBS_Inspection_FK,
                    secinsp => secinsp.INS_PK,
                    (secobs, secinsp) => secobs);
            
            // Section media stay null when media export is NoExport; otherwise every media row is
            // kept except those whose OMM_Type is in MediaFileTypesToExclude.
            valvariaModel.SectionObservationMedias = null;

            if (_config.ExportingMediaFilesType != ExportingMediaFilesType.NoExport)
            {
                if(_config.MediaFileTypesToExclude != null)
                {
                    valvariaModel.SectionObservationMedias =
                        exportDatabase.SectionObservationMedias.Where(x =>
                            !_config.MediaFileTypesToExclude.Contains(x.OMM_Type));
                } else
                {
                    valvariaModel.SectionObservationMedias = exportDatabase.SectionObservationMedias;
                }               
            }
            
            valvariaModel.Nodes = valvariaModel.FilteredNodes.OrderBy(x => x.OBJ_Key);
            valvariaModel.NodeStatistics = exportDatabase.NodeStatistics;

            valvariaModel.NodeInspections = exportDatabase.NodeInspections.Where(nodinsp => nodinsp.INS_Job_FK == _config.JobId && nodinsp.INS_Deleted == null);

            valvariaModel.NodeObservations =
                exportDatabase.NodeObservations.Join(
                    valvariaModel.NodeInspections,
                    nodobs => nodobs.OBS_Inspection_FK,
                    nodinsp => nodinsp.INS_PK,
                    (nodobs, nodinsp) => nodobs);

            valvariaModel.NodeEntries = exportDatabase.NodeEntries;
            valvariaModel.NodeParts = exportDatabase.NodeParts;
            valvariaModel.NodeBuildings = exportDatabase.NodeBuildings;
            // Node media ignore MediaFileTypesToExclude; with NoExport the result is an empty
            // sequence rather than null.
            valvariaModel.NodeObservationMedias = exportDatabase.NodeObservationMedias.Where(x => _config.ExportingMediaFilesType != ExportingMediaFilesType.NoExport);

            //List tables
            valvariaModel.Locations = exportDatabase.Locations;
            valvariaModel.Operators = exportDatabase.Operators;
            valvariaModel.Participants = exportDatabase.Participants;
            valvariaModel.Equipments = exportDatabase.Equipments;
            valvariaModel.MeasurementSections = exportDatabase.MeasurementSections;
            valvariaModel.MeasurementSectionPoints = exportDatabase.MeasurementSectionPoints;
            valvariaModel.MeasurementNodes = exportDatabase.MeasurementNodes;
            valvariaModel.MeasurementNodePoints = exportDatabase.MeasurementNodePoints;
            valvariaModel.TechnicalAssets = exportDatabase.TechAssets;
            valvariaModel.Docuxs = exportDatabase.Docuxs;
            valvariaModel.Documents = exportDatabase.Documents;
            valvariaModel.SysCol = exportDatabase.SysCol;
            valvariaModel.SysList = exportDatabase.SysList;
            valvariaModel.UsrLists = exportDatabase.UsrLists;
            valvariaModel.CatalogDirs = exportDatabase.CatalogDirs;

            // The model is stored only after every property is assigned.
            _context.SetValvariaModel(valvariaModel);
        }
    }
}
