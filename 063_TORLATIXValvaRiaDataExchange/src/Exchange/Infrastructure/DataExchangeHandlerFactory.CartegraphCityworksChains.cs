/*
 * Builds three fixed handler chains for the partial DataExchangeHandlerFactory: one updates an
 * existing HADDMS database from shape files, one imports Cartegraph data and one imports Cityworks
 * data. Each method creates a fresh DataExchangeHandlersChain and registers handlers by calling
 * Add with a lambda that takes a successor and constructs one handler around it. The order of Add
 * calls is the order the chain is assembled in. No handler instance or provider is shared between
 * methods or between handlers, since each lambda creates its own.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.UpdateHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Returns a 21-handler chain in three groups: shape-file validation, backup and model
        /// building; import of the updated model into the existing database; then resetting, saving
        /// and post-save updates.
        /// </summary>
        private  DataExchangeHandlersChain CreateDataExchangeHandlersForUpdatingHaddamsFromFiles()
        {
            var dataExchangeHandlers = new DataExchangeHandlersChain();
            dataExchangeHandlers.Add(successor => new HaddmsShapeFilesGisDataValidationHandler(successor));
            // The backup comes right after validation and before any parsing or mapping. Moving
            // later handlers ahead of it would change what state the backup captures.
            dataExchangeHandlers.Add(successor => new BackupExistingDatabaseHandler(successor));
            dataExchangeHandlers.Add(successor => new HaddmsFromShapeFilesModelParsingHandler(successor));
            dataExchangeHandlers.Add(successor => new FromShapeFilesVxModelWithDefaultsCreatingHandler(successor));
            // This is the only handler in the file that receives a LicenseProvider. Like every
            // ImportDatabaseProvider here, it is a new instance created inside the lambda, so each
            // handler gets its own provider.
            dataExchangeHandlers.Add(successor => new UpdateHaddmsVxModelMappingHandler(successor, new ImportDatabaseProvider(), new LicenseProvider()));
            dataExchangeHandlers.Add(successor => new FromShapeFilesVxModelFillMissingFieldsHandler(successor));
            dataExchangeHandlers.Add(successor => new FromShapeFilesUpdateContinuousDefectCodes(successor));
            dataExchangeHandlers.Add(successor => new FromShapeFilesImportImages(successor));

            // The second group works on the existing database: sort order, units, observations,
            // inspection direction, lateral connections and abandoned observation order.
            dataExchangeHandlers.Add(successor => new VxModelImportIntoExistingDBSortOrderHandler(successor, new ImportDatabaseProvider()));
            dataExchangeHandlers.Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()));
            dataExchangeHandlers.Add(successor => new UpdatingObservationImportHandler(successor));
            dataExchangeHandlers.Add(successor => new HaddmsAdditionalModificationHandler(successor));
            dataExchangeHandlers.Add(successor => new HaddmsInspectionDirectionUpdateHandler(successor));
            dataExchangeHandlers.Add(successor => new AutoConnectLaterals(successor));
            dataExchangeHandlers.Add(successor => new HaddmsUpdateAbandonedObservationOrder(successor));

            // ClearStandardModelHandler and HaddmsResetShapeHandler are placed ahead of
            // UpdatedVxModelSavingHandler. That order is what separates clearing and resetting
            // from the save.
            dataExchangeHandlers.Add(successor => new ClearStandardModelHandler(successor));
            dataExchangeHandlers.Add(successor => new HaddmsResetShapeHandler(successor, new ImportDatabaseProvider()));
            // This chain uses UpdatedVxModelSavingHandler, while both import chains use
            // VxModelSavingHandler. Section snapping follows the save in this chain.
            dataExchangeHandlers.Add(successor => new UpdatedVxModelSavingHandler(successor, new ImportDatabaseProvider()));
            dataExchangeHandlers.Add(successor => new SnapSectionsToNodesHandler(successor, new ImportDatabaseProvider()));
            // The chain ends with virtual field and profile updates, without the distributed-data,
            // finalizing and project-file steps used by the import chains.
            dataExchangeHandlers.Add(successor => new UpdatingVirtualFieldsHandler(successor));
            dataExchangeHandlers.Add(successor => new UpdatingProfileHandler(successor));
            return dataExchangeHandlers;
        }
        /// <summary>
        /// Returns a 15-handler Cartegraph import chain. Default model creation comes first,
        /// followed by CartegraphImportHandler. There is no separate parsing or mapping handler as
        /// in the Cityworks chain.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeImportHandlersForCartegraph()
        {
            var dataExchangeHandlers = new DataExchangeHandlersChain();
            dataExchangeHandlers.Add(successor => new DORVOLIOVxModelWithDefaultsCreatingHandler(successor));
            dataExchangeHandlers.Add(successor => new CartegraphImportHandler(successor));
            // From here to the end, the 13 handlers match the Cityworks chain entry for entry. A
            // change to this shared tail has to be copied into both methods to keep them aligned.
            dataExchangeHandlers.Add(successor => new ProjectCatalogCreatingHandler(successor));
            dataExchangeHandlers.Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()));
            dataExchangeHandlers.Add(successor => new UserDatabaseCreatingHandler(successor));
            dataExchangeHandlers.Add(successor => new MetaDatabaseCreatingHandler(successor));
            dataExchangeHandlers.Add(successor => new DefaultKeyHandler(successor));
            dataExchangeHandlers.Add(successor => new ImportConnectorNodeMissingCoordHandler(successor));
            dataExchangeHandlers.Add(successor => new NodeShapeConvertingHandler(successor));
            // Saving comes after the key, connector-coordinate and node-shape handlers, and before
            // virtual fields and profile are updated.
            dataExchangeHandlers.Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()));
            dataExchangeHandlers.Add(successor => new UpdatingVirtualFieldsHandler(successor));
            dataExchangeHandlers.Add(successor => new UpdatingProfileHandler(successor));
            dataExchangeHandlers.Add(successor => new UpdateUserDistributedDataHandler(successor));
            dataExchangeHandlers.Add(successor => new FinalizingImportHandler(successor));
            // CreateProjectVXFileHandler is added after FinalizingImportHandler, so it is the last
            // entry in both import chains.
            dataExchangeHandlers.Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
            return dataExchangeHandlers;
        }

        /// <summary>
        /// Returns a 16-handler Cityworks import chain. It is one handler longer than the
        /// Cartegraph chain because parsing and mapping are separate entries here.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeImportHandlersForCityworks()
        {
            var dataExchangeHandlers = new DataExchangeHandlersChain();
            // Parsing is registered ahead of default model creation, and mapping comes right after
            // it. This is the reverse of the Cartegraph chain, where default model creation is
            // added first.
            dataExchangeHandlers.Add(successor => new CityworksModelParsingHandler(successor));
            dataExchangeHandlers.Add(successor => new DORVOLIOVxModelWithDefaultsCreatingHandler(successor));
            dataExchangeHandlers.Add(successor => new CityworksVxModelMappingHandler(successor));
            dataExchangeHandlers.Add(successor => new ProjectCatalogCreatingHandler(successor));
            dataExchangeHandlers.Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()));
            dataExchangeHandlers.Add(successor => new UserDatabaseCreatingHandler(successor));
            dataExchangeHandlers.Add(successor => new MetaDatabaseCreatingHandler(successor));
            dataExchangeHandlers.Add(successor => new DefaultKeyHandler(successor));
            dataExchangeHandlers.Add(successor => new ImportConnectorNodeMissingCoordHandler(successor));
            dataExchangeHandlers.Add(successor => new NodeShapeConvertingHandler(successor));
            dataExchangeHandlers.Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()));
            dataExchangeHandlers.Add(successor => new UpdatingVirtualFieldsHandler(successor));
            dataExchangeHandlers.Add(successor => new UpdatingProfileHandler(successor));
            dataExchangeHandlers.Add(successor => new UpdateUserDistributedDataHandler(successor));
            dataExchangeHandlers.Add(successor => new FinalizingImportHandler(successor));
            dataExchangeHandlers.Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
            return dataExchangeHandlers;
        }
    }

}
