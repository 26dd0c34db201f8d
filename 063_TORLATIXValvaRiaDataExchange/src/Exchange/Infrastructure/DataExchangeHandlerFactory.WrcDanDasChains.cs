/*
 * Builds chains of handlers that move survey data between the internal model and external exchange
 * standards, with one public method per direction and standard. Each method creates every handler
 * with a null successor and then links them through successive SetSuccessor calls, so the written
 * order of those calls is the order of the links. Every export chain follows one shape: load the
 * model, cache it, build the standard-specific model, export media and video summaries, write the
 * file, then clean up. Import chains begin by parsing the external input and then adjust and
 * persist the model through many steps. Each call creates fresh handler and provider instances, so
 * no object created here is shared between two chains.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Export;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Pairs WRcV3ModelCreatingHandler with the v3-specific WRcV3ExportDataToFileHandler
        /// instead of the generic WRcExportDataToFileHandler used by the other WRc exports, so
        /// replacing the model step also means replacing the writer.
        /// </summary>
        public DataExchangeHandler GetExportHandler_VX_WRC_2_3()
        {
            // The loader gets its own ExportDatabaseProvider, and the cache step sits between
            // loading and the standard-specific model step, the same place it has in every export
            // chain here.
            return new VxModelLoadingHandler(successor: null, exportDatabaseProvider: new ExportDatabaseProvider())
                .SetSuccessor(new CacheValvariaModelDataHandler(null))
                .SetSuccessor(new WRcV3ModelCreatingHandler(null))
                .SetSuccessor(new MediaExportingHandler(null))
                .SetSuccessor(new MediaVideoSummaryCreatingHandler(null, new VideoDetailsProvider()))
                .SetSuccessor(new WRcV3ExportDataToFileHandler(null, new FileStreamProvider()))
                .SetSuccessor(new CleaningResourcesHandler(null));
        }

        /// <summary>
        /// Matches GetExportHandler_VX_WRC_2_3 except that the model step builds v4 entities and
        /// the writer is WRcExportDataToFileHandler closed over WRcV4StandardModel; both name v4,
        /// and changing only one of them would pair mismatched versions.
        /// </summary>
        public DataExchangeHandler GetExportHandler_VX_WRC_3_E()
        {
            // MediaExportingHandler comes before MediaVideoSummaryCreatingHandler, and both come
            // before the file writer, which is linked only after all media steps.
            return new VxModelLoadingHandler(successor: null, exportDatabaseProvider: new ExportDatabaseProvider())
                .SetSuccessor(new CacheValvariaModelDataHandler(null))
                .SetSuccessor(new WRcV4ModelCreatingHandler(null))
                .SetSuccessor(new MediaExportingHandler(null))
                .SetSuccessor(new MediaVideoSummaryCreatingHandler(null, new VideoDetailsProvider()))
                .SetSuccessor(new WRcExportDataToFileHandler<WRcV4StandardModel>(null, new FileStreamProvider()))
                .SetSuccessor(new CleaningResourcesHandler(null));
        }

        /// <summary>
        /// The v5 counterpart of GetExportHandler_VX_WRC_3_E, where WRcV5ModelCreatingHandler and
        /// the WRcV5StandardModel type argument of the writer must be changed together.
        /// </summary>
        public DataExchangeHandler GetExportHandler_VX_WRC_3_SI()
        {
            // Each chain builds its own VideoDetailsProvider for the video summary step and its
            // own FileStreamProvider for the writer.
            return new VxModelLoadingHandler(successor: null, exportDatabaseProvider: new ExportDatabaseProvider())
                .SetSuccessor(new CacheValvariaModelDataHandler(null))
                .SetSuccessor(new WRcV5ModelCreatingHandler(null))
                .SetSuccessor(new MediaExportingHandler(null))
                .SetSuccessor(new MediaVideoSummaryCreatingHandler(null, new VideoDetailsProvider()))
                .SetSuccessor(new WRcExportDataToFileHandler<WRcV5StandardModel>(null, new FileStreamProvider()))
                .SetSuccessor(new CleaningResourcesHandler(null));
        }

        /// <summary>
        /// The three DanDas exports differ only in the model-creating handler. All three share
        /// DanDasFileExportingHandler, which unlike the WRc writers is built without a file stream
        /// provider.
        /// </summary>
        public DataExchangeHandler GetExportHandler_VX_DANDAS_246()
        {
            // CleaningResourcesHandler is linked last in every export chain, after the file has
            // been written.
            return new VxModelLoadingHandler(successor: null, exportDatabaseProvider: new ExportDatabaseProvider())
                .SetSuccessor(new CacheValvariaModelDataHandler(null))
                .SetSuccessor(new DanDasModel246CreatingHandler(null))
                .SetSuccessor(new MediaExportingHandler(null))
                .SetSuccessor(new MediaVideoSummaryCreatingHandler(null, new VideoDetailsProvider()))
                .SetSuccessor(new DanDasFileExportingHandler(null))
                .SetSuccessor(new CleaningResourcesHandler(null));
        }

        /// <summary>
        /// Uses DanDasModel252CreatingHandler and is otherwise the same as the 246 chain.
        /// </summary>
        public DataExchangeHandler GetExportHandler_VX_DANDAS_252()
        {
            return new VxModelLoadingHandler(successor: null, exportDatabaseProvider: new ExportDatabaseProvider())
                .SetSuccessor(new CacheValvariaModelDataHandler(null))
                .SetSuccessor(new DanDasModel252CreatingHandler(null))
                .SetSuccessor(new MediaExportingHandler(null))
                .SetSuccessor(new MediaVideoSummaryCreatingHandler(null, new VideoDetailsProvider()))
                .SetSuccessor(new DanDasFileExportingHandler(null))
                .SetSuccessor(new CleaningResourcesHandler(null));
        }

        /// <summary>
        /// Uses DanDasModel260CreatingHandler and is otherwise the same as the 246 chain.
        /// </summary>
        public DataExchangeHandler GetExportHandler_VX_DANDAS_260()
        {
            return new VxModelLoadingHandler(successor: null, exportDatabaseProvider: new ExportDatabaseProvider())
                .SetSuccessor(new CacheValvariaModelDataHandler(null))
                .SetSuccessor(new DanDasModel260CreatingHandler(null))
                .SetSuccessor(new MediaExportingHandler(null))
                .SetSuccessor(new MediaVideoSummaryCreatingHandler(null, new VideoDetailsProvider()))
                .SetSuccessor(new DanDasFileExportingHandler(null))
                .SetSuccessor(new CleaningResourcesHandler(null));
        }

        /// <summary>
        /// Mapping parsing comes first, and a model with defaults is created before
        /// MiraculixModelParsingHandler reads the input through its MiraculixXmlReader. Template
        /// loading and mapping follow, then value adjustments such as start/end inversion,
        /// inclination, distance-to-go and metre-to-feet conversion run before the shared project,
        /// media, database and saving steps.
        /// </summary>
        public DataExchangeHandler GetImportHandler_STD_Miraculix_VX()
        {
            // Four handlers each receive a separate new ImportDatabaseProvider rather than one
            // shared instance. VxModelSavingHandler is linked after the model adjustments and the
            // database-creating steps, and CreateProjectVXFileHandler is linked last, after
            // FinalizingImportHandler.
            return new MiraculixMappingParsingHandler(successor: null)
                          .SetSuccessor(new MiraculixVxModelWithDefaultsCreatingHandler(null, new ImportDatabaseProvider()))
                          .SetSuccessor(new MiraculixModelParsingHandler(null, new MiraculixXmlReader()))
                          .SetSuccessor(new MiraculixTemplateLoadingHandler(null))
                          .SetSuccessor(new MiraculixVxModelMappingHandler(null, new ImportDatabaseProvider()))
                          .SetSuccessor(new MiraculixVxModelInvertPcdStartEndHandler(null))
                          .SetSuccessor(new MiraculixVxModelUkSepcificValues(null))
                          .SetSuccessor(new MiraculixVxModelInclinationHandler(null))
                          .SetSuccessor(new MiraculixVxModelDistanceToGoSettingHandler(null))
                          .SetSuccessor(new MiraculixVxModelConvertMeterToFeetHandler(null))
                          .SetSuccessor(new VxModelSetSortOrderHandler(null))
                          .SetSuccessor(new ProjectCatalogCreatingHandler(null))
                          .SetSuccessor(new VxMediaImportingHandler(null))
                          .SetSuccessor(new UpdatingObservationImportHandler(null))
                          .SetSuccessor(new UpdatingUnitsHandler(null, new ImportDatabaseProvider()))
                          .SetSuccessor(new UserDatabaseCreatingHandler(null))
                          .SetSuccessor(new MetaDatabaseCreatingHandler(null))
                          .SetSuccessor(new DefaultKeyMiraculixHandler(null))
                          .SetSuccessor(new ImportConnectorNodeMissingCoordHandler(null))
                          .SetSuccessor(new NodeShapeConvertingHandler(null))
                          .SetSuccessor(new VxModelSavingHandler(null, new ImportDatabaseProvider()))
                          .SetSuccessor(new UpdatingVirtualFieldsHandler(null))
                          .SetSuccessor(new UpdatingProfileHandler(null))
                          .SetSuccessor(new UpdateUserDistributedDataHandler(null))
                          .SetSuccessor(new FinalizingImportHandler(null))
                          .SetSuccessor(new CreateProjectVXFileHandler(null, new ImportDatabaseProvider()))
                          ;
        }

        /// <summary>
        /// Parses the standard model, selects a template through an ImportDatabaseProvider, creates
        /// the internal model, and then links ClearStandardModelHandler directly after the creating
        /// step. From VxModelSetSortOrderHandler on, several steps also appear in the Miraculix
        /// chain, and DefaultKeyHandler stands in for DefaultKeyMiraculixHandler.
        /// </summary>
        public DataExchangeHandler GetImportHandler_STD_DWA_M150_VX()
        {
            // SettingObservationSateliteFlagHandler and SettingMissingValuesHandler are linked
            // between observation updating and unit updating, a position that has no counterpart
            // in the Miraculix chain.
            return new DwaM150StandardModelParsingHandler(successor: null)
                          .SetSuccessor(new DwaM150TemplateSelectingHandler(null, new ImportDatabaseProvider()))
                          .SetSuccessor(new DwaM150VxModelCreatingHandler(null))
                          .SetSuccessor(new ClearStandardModelHandler(null))
                          .SetSuccessor(new VxModelSetSortOrderHandler(null))
                          .SetSuccessor(new ProjectCatalogCreatingHandler(null))
                          .SetSuccessor(new VxMediaImportingHandler(null))
                          .SetSuccessor(new UpdatingObservationImportHandler(null))
                          .SetSuccessor(new SettingObservationSateliteFlagHandler(null))
                          .SetSuccessor(new SettingMissingValuesHandler(null))
                          .SetSuccessor(new UpdatingUnitsHandler(null, new ImportDatabaseProvider()))
                          .SetSuccessor(new UserDatabaseCreatingHandler(null))
                          .SetSuccessor(new MetaDatabaseCreatingHandler(null))
                          .SetSuccessor(new DefaultKeyHandler(null))
                          ;
        }

        /// <summary>
        /// Returns null instead of a chain, so a caller must check for null before running the
        /// result.
        /// </summary>
        public DataExchangeHandler GetImportHandler_VX_WRC_2_3()
        {
            return null;
        }

        /// <summary>
        /// Also returns null, so the same null check applies to any caller of this method.
        /// </summary>
        public DataExchangeHandler GetImportHandler_VX_WRC_3_E()
        {
            return null;
        }
    }
}
