/*
 * Builds the ordered handler chains for three imports: Tyler, DanDas246 and DanDas252. Each method
 * starts from an empty DataExchangeHandlersChain and appends factory lambdas, and each lambda
 * builds a handler around the successor it is given. The Tyler chain changes with
 * Options.DataExchangeModel and Options.DataExchangeTyler, while both DanDas chains are fixed. All
 * three end with the same run of handlers, from UpdatingUnitsHandler through
 * CreateProjectVXFileHandler.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// The chain's length depends on two options. With DataExchangeModel null and
        /// DataExchangeTyler false it holds 13 handlers and starts at
        /// ProjectCatalogCreatingHandler. With both set it holds 17: the 13 plus two model
        /// handlers, a mapping handler and a workorder handler.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeImportHandlersForTyler()
        {
            // Each Add returns the chain, which is reassigned on every call.
            DataExchangeHandlersChain firstHandlerOptions = new DataExchangeHandlersChain();
            // The parsing handler and the DORVOLIO defaults handler are added only when a model is
            // configured, and then they come first in the chain.
            if (Options.DataExchangeModel != null)
            {
                firstHandlerOptions = firstHandlerOptions.Add(successor => new TylerModelParsingHandler(successor));
                firstHandlerOptions = firstHandlerOptions.Add(successor => new DORVOLIOVxModelWithDefaultsCreatingHandler(successor));
            }
            // When both options are set, the mapping handler follows the two model handlers. With
            // only this flag set, it becomes the first handler.
            if (Options.DataExchangeTyler)
            {
                firstHandlerOptions = firstHandlerOptions.Add(successor => new TylerVxModelMappingHandler(successor));
            }
            firstHandlerOptions = firstHandlerOptions.Add(successor => new ProjectCatalogCreatingHandler(successor));
            // Each lambda that needs an ImportDatabaseProvider creates its own with new.
            // UpdatingUnitsHandler, VxModelSavingHandler and CreateProjectVXFileHandler therefore
            // each get a separate instance.
            firstHandlerOptions = firstHandlerOptions.Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()));
            firstHandlerOptions = firstHandlerOptions.Add(successor => new UserDatabaseCreatingHandler(successor));
            firstHandlerOptions = firstHandlerOptions.Add(successor => new MetaDatabaseCreatingHandler(successor));
            firstHandlerOptions = firstHandlerOptions.Add(successor => new DefaultKeyHandler(successor));
            // The connector-coordinate handler and the node-shape handler after it are in the
            // Tyler chain only. Neither DanDas chain adds them between DefaultKeyHandler and
            // VxModelSavingHandler.
            firstHandlerOptions = firstHandlerOptions.Add(successor => new ImportConnectorNodeMissingCoordHandler(successor));
            firstHandlerOptions = firstHandlerOptions.Add(successor => new NodeShapeConvertingHandler(successor));
            firstHandlerOptions = firstHandlerOptions.Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()));
            firstHandlerOptions = firstHandlerOptions.Add(successor => new UpdatingVirtualFieldsHandler(successor));
            firstHandlerOptions = firstHandlerOptions.Add(successor => new UpdatingProfileHandler(successor));
            firstHandlerOptions = firstHandlerOptions.Add(successor => new UpdateUserDistributedDataHandler(successor));
            // The same flag that gates the mapping handler also adds a workorder handler here. It
            // comes after UpdateUserDistributedDataHandler and before FinalizingImportHandler.
            if (Options.DataExchangeTyler)
            {
                firstHandlerOptions = firstHandlerOptions.Add(successor => new TylerUpdateImportedWorkorderHandler(successor));
            }
            // FinalizingImportHandler followed by CreateProjectVXFileHandler closes every chain in
            // this file.
            firstHandlerOptions = firstHandlerOptions.Add(successor => new FinalizingImportHandler(successor));
            firstHandlerOptions = firstHandlerOptions.Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
            return firstHandlerOptions;
        }

        /// <summary>
        /// The chain is fixed at 17 handlers: 7 format-specific or media and observation steps,
        /// then the 10-handler tail shared with the other chains. It uses
        /// VxModelWithDefaultsCreatingHandler with its own provider, not the DORVOLIO variant used
        /// for Tyler.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForDanDas246()
        {
            DataExchangeHandlersChain firstHandler = new DataExchangeHandlersChain();
            firstHandler = firstHandler.Add(successor => new DanDas246ModelParsingHandler(successor));
            // The order is parse, then create a model with defaults, then map. This matches the
            // Tyler chain, where mapping also comes after the defaults step.
            firstHandler = firstHandler.Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()));
            firstHandler = firstHandler.Add(successor => new DanDas246ImportVxModelMappingHandler(successor));
            // Sort order, project catalog, media import and observation update sit between mapping
            // and the shared tail. The Tyler chain has only ProjectCatalogCreatingHandler at this
            // point.
            firstHandler = firstHandler.Add(successor => new VxModelSetSortOrderHandler(successor));
            firstHandler = firstHandler.Add(successor => new ProjectCatalogCreatingHandler(successor));
            firstHandler = firstHandler.Add(successor => new VxMediaImportingHandler(successor));
            firstHandler = firstHandler.Add(successor => new UpdatingObservationImportHandler(successor));
            
            // From here on the handlers are the same as the Tyler tail, minus its two node
            // handlers and its workorder handler.
            firstHandler = firstHandler.Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()));
            firstHandler = firstHandler.Add(successor => new UserDatabaseCreatingHandler(successor));
            firstHandler = firstHandler.Add(successor => new MetaDatabaseCreatingHandler(successor));
            firstHandler = firstHandler.Add(successor => new DefaultKeyHandler(successor));
            firstHandler = firstHandler.Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()));
            firstHandler = firstHandler.Add(successor => new UpdatingVirtualFieldsHandler(successor));
            firstHandler = firstHandler.Add(successor => new UpdatingProfileHandler(successor));
            firstHandler = firstHandler.Add(successor => new UpdateUserDistributedDataHandler(successor));
            firstHandler = firstHandler.Add(successor => new FinalizingImportHandler(successor));
            firstHandler = firstHandler.Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
            return firstHandler;
        }

        /// <summary>
        /// This chain is the DanDas246 chain plus three handlers, 20 in total. A file-index handler
        /// comes before parsing, and coordinate and section-PDF handlers come after mapping.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForDanDas252()
        {
            DataExchangeHandlersChain firstHandler = new DataExchangeHandlersChain();
            // The file-index handler is the only one placed ahead of the parsing handler in any
            // chain here.
            firstHandler = firstHandler.Add(successor => new DanDas252FileIndexHandler(successor));
            firstHandler = firstHandler.Add(successor => new DanDas252ModelParsingHandler(successor));
            firstHandler = firstHandler.Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()));
            firstHandler = firstHandler.Add(successor => new DanDas252ImportVxModelMappingHandler(successor));
            // The coordinate and section-PDF handlers run after the 252 mapping handler and before
            // sort order.
            firstHandler = firstHandler.Add(successor => new DanDas252CoordinatesImportHandler(successor));
            firstHandler = firstHandler.Add(successor => new DanDas252SectionPdfDocumentsHandler(successor));

            firstHandler = firstHandler.Add(successor => new VxModelSetSortOrderHandler(successor));
            firstHandler = firstHandler.Add(successor => new ProjectCatalogCreatingHandler(successor));
            firstHandler = firstHandler.Add(successor => new VxMediaImportingHandler(successor));
            firstHandler = firstHandler.Add(successor => new UpdatingObservationImportHandler(successor));

            // This shared tail of 10 handlers matches the DanDas246 chain from
            // UpdatingUnitsHandler onward.
            firstHandler = firstHandler.Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()));
            firstHandler = firstHandler.Add(successor => new UserDatabaseCreatingHandler(successor));
            firstHandler = firstHandler.Add(successor => new MetaDatabaseCreatingHandler(successor));
            firstHandler = firstHandler.Add(successor => new DefaultKeyHandler(successor));
            firstHandler = firstHandler.Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()));
            firstHandler = firstHandler.Add(successor => new UpdatingVirtualFieldsHandler(successor));
            firstHandler = firstHandler.Add(successor => new UpdatingProfileHandler(successor));
            firstHandler = firstHandler.Add(successor => new UpdateUserDistributedDataHandler(successor));
            firstHandler = firstHandler.Add(successor => new FinalizingImportHandler(successor));
            // As in the other chains, the last handler gets a new ImportDatabaseProvider of its
            // own.
            firstHandler = firstHandler.Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
            return firstHandler;
        }
    }
}
