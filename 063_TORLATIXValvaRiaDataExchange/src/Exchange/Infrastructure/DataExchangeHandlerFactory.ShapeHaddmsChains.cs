/*
 * Builds two handler chains for the data exchange factory: one updates data from shape files, and
 * the other imports HADDMS shape files. Each chain is built by successive Add calls. Every lambda
 * receives the successor and wraps one handler around it, so the listed order fixes each handler's
 * place in the chain. Several handlers appear in both chains. Each method call creates fresh
 * handler and provider instances.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.UpdateHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Update path: BackupExistingDatabaseHandler comes first, so the backup step sits ahead of
        /// parsing, mapping and saving. Mapping and saving each get their own new
        /// ImportDatabaseProvider, and mapping also gets a LicenseProvider. The handlers for
        /// virtual fields, observation text, profiles and distributed data come after
        /// UpdatedVxModelSavingHandler.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersForUpdateFormShapeFiles()
        {
            // The assembled chain goes back to the caller. Each call allocates new handler
            // objects, so two calls never share handler instances.
            return new DataExchangeHandlersChain()
                .Add(successor => new BackupExistingDatabaseHandler(successor))
                .Add(successor => new FromShapeFilesModelParsingHandler(successor))
                .Add(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                .Add(successor => new UpdateFromShapeFilesVxModelMappingHandler(successor, new ImportDatabaseProvider(), new LicenseProvider()))
                .Add(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
                .Add(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor))
                .Add(successor => new FromShapeFilesImportImages(successor))
                .Add(successor => new UpdatingObservationImportHandler(successor))
                .Add(successor => new UpdatedVxModelSavingHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UpdatingVirtualFieldsHandler(successor))
                .Add(successor => new UpdatingObservationTextHandler(successor))
                .Add(successor => new UpdatingProfileHandler(successor))
                .Add(successor => new UpdateUserDistributedDataHandler(successor));
        }

        /// <summary>
        /// Import path: GIS validation comes before parsing, and the chain ends with
        /// FinalizingImportHandler and then CreateProjectVXFileHandler, both after
        /// VxModelSavingHandler. Unlike the update chain, it has no backup step and instead adds
        /// user and meta database creation. NodeShapeConvertingHandler is added twice: once right
        /// after mapping, and again after ClearStandardModelHandler and
        /// ImportConnectorNodeMissingCoordHandler, just before saving.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersForHaddamsFilesImport()
        {
            // The mapping handler here takes only a LicenseProvider. UpdatingUnitsHandler,
            // VxModelSavingHandler and CreateProjectVXFileHandler each receive a separate new
            // ImportDatabaseProvider.
            return new DataExchangeHandlersChain()
                .Add(successor => new HaddmsShapeFilesGisDataValidationHandler(successor))
                .Add(successor => new HaddmsFromShapeFilesModelParsingHandler(successor))
                .Add(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                .Add(successor => new HaddmsVxModelMappingHandler(successor, new LicenseProvider()))
                .Add(successor => new NodeShapeConvertingHandler(successor))
                .Add(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
                .Add(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor))
                .Add(successor => new VxModelSetSortOrderHandler(successor))
                .Add(successor => new ProjectCatalogCreatingHandler(successor))
                .Add(successor => new VxMediaImportingHandler(successor))
                .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UpdatingObservationImportHandler(successor))
                .Add(successor => new HaddmsAdditionalModificationHandler(successor))
                .Add(successor => new HaddmsInspectionDirectionUpdateHandler(successor))
                .Add(successor => new AutoConnectLaterals(successor))
                .Add(successor => new HaddmsUpdateAbandonedObservationOrder(successor))
                .Add(successor => new UserDatabaseCreatingHandler(successor))
                .Add(successor => new MetaDatabaseCreatingHandler(successor))
                .Add(successor => new ClearStandardModelHandler(successor))
                .Add(successor => new ImportConnectorNodeMissingCoordHandler(successor))
                .Add(successor => new NodeShapeConvertingHandler(successor))
                .Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UpdatingVirtualFieldsHandler(successor))
                .Add(successor => new UpdatingProfileHandler(successor))
                .Add(successor => new UpdateUserDistributedDataHandler(successor))
                .Add(successor => new FinalizingImportHandler(successor))
                .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
        }
    }
}
