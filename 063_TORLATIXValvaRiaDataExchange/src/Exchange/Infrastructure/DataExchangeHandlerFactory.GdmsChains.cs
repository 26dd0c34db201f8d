/*
 * Builds the two handler chains for shape-file data under the GDMS standard: one that imports the
 * files into a new project and one that updates an existing project from them. Both methods return
 * a fresh DataExchangeHandlersChain assembled with fluent Add calls. Each Add takes a factory that
 * receives a successor and wraps it in a handler. Providers are created inside each factory, so no
 * handler shares a provider instance with another.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.GDMS.UpdateHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Builds the chain for a new project. It creates the project catalog, the user database,
        /// the meta database and the project VX file, none of which appear in the update chain. It
        /// also ends with a finalizing step that the update chain lacks.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersForGdmsFilesImport()
        {
            // NodeShapeConvertingHandler is added twice: once right after mapping, and again after
            // ClearStandardModelHandler and ImportConnectorNodeMissingCoordHandler, just before
            // the model is saved. Each ImportDatabaseProvider is a separate instance built for its
            // own handler. Moving or dropping an Add changes which handler each factory is given
            // as its successor.
            return new DataExchangeHandlersChain()
                .Add(successor => new GdmsFilesCreateBackupHandler(successor))
                .Add(successor => new GdmsShapeFilesGisDataValidationHandler(successor))
                .Add(successor => new HaddmsFromShapeFilesModelParsingHandler(successor))
                .Add(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                .Add(successor => new GdmsVxModelMappingHandler(successor, new LicenseProvider()))
                .Add(successor => new NodeShapeConvertingHandler(successor))
                .Add(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
                .Add(successor => new GdmsUpdateContinuousDefectCodes(successor))
                .Add(successor => new VxModelSetSortOrderHandler(successor))
                .Add(successor => new ProjectCatalogCreatingHandler(successor))
                .Add(successor => new GdmsFilesMoveBackupHandler(successor))
                .Add(successor => new VxMediaImportingHandler(successor))
                .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UpdatingObservationImportHandler(successor))
                .Add(successor => new HaddmsAdditionalModificationHandler(successor))
                .Add(successor => new GdmsInspectionDirectionUpdateHandler(successor))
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
                .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()))
                ;
        }

        /// <summary>
        /// Builds the chain for updating an existing project from the same kind of files. It backs
        /// up the existing database with BackupExistingDatabaseHandler, maps through
        /// UpdateGdmsVxModelMappingHandler, and imports images through GdmsFilesImportImages. Sort
        /// order is set against the existing database, and saving uses UpdatedVxModelSavingHandler,
        /// so no catalog or database-creating handlers are included.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersForUpdatingGdmsFromFiles()
        {
            // Unlike the import chain, GdmsFilesMoveBackupHandler comes right after the backup is
            // created and before validation. After saving, SnapSectionsToNodesHandler runs before
            // the virtual-field and profile updates. Shapes are reset with HaddmsResetShapeHandler
            // rather than converted with NodeShapeConvertingHandler.
            return new DataExchangeHandlersChain()
                .Add(successor => new GdmsFilesCreateBackupHandler(successor))
                .Add(successor => new GdmsFilesMoveBackupHandler(successor))
                .Add(successor => new GdmsShapeFilesGisDataValidationHandler(successor))
                .Add(successor => new BackupExistingDatabaseHandler(successor))
                .Add(successor => new HaddmsFromShapeFilesModelParsingHandler(successor))
                .Add(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor))
                .Add(successor => new UpdateGdmsVxModelMappingHandler(successor, new ImportDatabaseProvider(), new LicenseProvider()))
                .Add(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor))
                .Add(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor))
                .Add(successor => new GdmsFilesImportImages(successor))
                .Add(successor => new VxModelImportIntoExistingDBSortOrderHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UpdatingObservationImportHandler(successor))
                .Add(successor => new HaddmsAdditionalModificationHandler(successor))
                .Add(successor => new GdmsInspectionDirectionUpdateHandler(successor))
                .Add(successor => new AutoConnectLaterals(successor))
                .Add(successor => new HaddmsUpdateAbandonedObservationOrder(successor))
                .Add(successor => new ClearStandardModelHandler(successor))
                .Add(successor => new HaddmsResetShapeHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UpdatedVxModelSavingHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new SnapSectionsToNodesHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new UpdatingVirtualFieldsHandler(successor))
                .Add(successor => new UpdatingProfileHandler(successor))
                ;
        }
    }
}
