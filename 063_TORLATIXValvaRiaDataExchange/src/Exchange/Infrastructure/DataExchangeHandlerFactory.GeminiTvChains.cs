/*
 * Builds the fixed import pipelines for three source formats (Gemini, TV31 and TV40) as part of
 * the handler factory. Each method chains a list of handler factories onto a new
 * DataExchangeHandlersChain, and each factory receives the successor handler it is wired to. The
 * three chains share most of their steps and the same overall order. They differ in the
 * format-specific parsing and mapping handlers at the front and in a few optional steps. No state
 * is shared between the methods, because each call creates fresh handler, reader and provider
 * instances.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV40.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Registers twenty handlers, the longest of the three chains. It is the only chain with
        /// GeminiCopyMediaFilesHandler, which sits between ProjectCatalogCreatingHandler and
        /// VxMediaImportingHandler.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForGemini()
        {
            // Add takes a delegate rather than a handler, so each handler is created with the
            // successor the chain passes in, and the order of the Add calls fixes each handler's
            // neighbour. Every lambda that needs ImportDatabaseProvider calls new, so the four
            // handlers that use it each get their own provider instance. These are the defaults
            // creator, the units updater, the model saver and the project file creator. Only the
            // parser is given a PlainTextFileReader.
            var dataExchangeHandlersChain = new DataExchangeHandlersChain()
                                                .Add(successor => new GeminiModelParsingHandler(successor, new PlainTextFileReader()))
                                                .Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
                                                .Add(successor => new GeminiVxModelMappingHandler(successor))
                                                .Add(successor => new VxModelSetSortOrderHandler(successor))
                                                .Add(successor => new ProjectCatalogCreatingHandler(successor))
                                                .Add(successor => new GeminiCopyMediaFilesHandler(successor))
                                                .Add(successor => new VxMediaImportingHandler(successor))
                                                .Add(successor => new UpdatingObservationImportHandler(successor))
                                                .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
                                                .Add(successor => new UserDatabaseCreatingHandler(successor))
                                                .Add(successor => new MetaDatabaseCreatingHandler(successor))
                                                .Add(successor => new DefaultKeyHandler(successor))
                                                .Add(successor => new ImportConnectorNodeMissingCoordHandler(successor))
                                                .Add(successor => new NodeShapeConvertingHandler(successor))
                                                .Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
                                                .Add(successor => new UpdatingVirtualFieldsHandler(successor))
                                                .Add(successor => new UpdatingProfileHandler(successor))
                                                .Add(successor => new UpdateUserDistributedDataHandler(successor))
                                                .Add(successor => new FinalizingImportHandler(successor))
                                                .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
            // The chain is returned as built; nothing else is registered afterwards.
            return dataExchangeHandlersChain;
        }

        /// <summary>
        /// Registers nineteen handlers. It matches the Gemini chain step for step except for three
        /// differences: TV31ImportParsingHandler replaces the Gemini parser,
        /// TV31ImportVxModelMappingHandler replaces the Gemini mapper, and the media-file copying
        /// step is absent.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForTV31()
        {
            // The shared steps are kept in the same relative order as in the other chains. A step
            // added to or moved in one chain therefore usually needs the same change here so the
            // formats stay aligned. The mapping handler runs after
            // VxModelWithDefaultsCreatingHandler, which in turn follows the parser. This is the
            // same ordering used in every chain.
            var dataExchangeHandlersChain = new DataExchangeHandlersChain()
                                                .Add(successor => new TV31ImportParsingHandler(successor, new PlainTextFileReader()))
                                                .Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
                                                .Add(successor => new TV31ImportVxModelMappingHandler(successor))
                                                .Add(successor => new VxModelSetSortOrderHandler(successor))
                                                .Add(successor => new ProjectCatalogCreatingHandler(successor))
                                                .Add(successor => new VxMediaImportingHandler(successor))
                                                .Add(successor => new UpdatingObservationImportHandler(successor))
                                                .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
                                                .Add(successor => new UserDatabaseCreatingHandler(successor))
                                                .Add(successor => new MetaDatabaseCreatingHandler(successor))
                                                .Add(successor => new DefaultKeyHandler(successor))
                                                .Add(successor => new ImportConnectorNodeMissingCoordHandler(successor))
                                                .Add(successor => new NodeShapeConvertingHandler(successor))
                                                .Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
                                                .Add(successor => new UpdatingVirtualFieldsHandler(successor))
                                                .Add(successor => new UpdatingProfileHandler(successor))
                                                .Add(successor => new UpdateUserDistributedDataHandler(successor))
                                                .Add(successor => new FinalizingImportHandler(successor))
                                                .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
            // The caller receives the chain as built, with CreateProjectVXFileHandler as the last
            // registration.
            return dataExchangeHandlersChain;
        }

        /// <summary>
        /// Registers seventeen handlers, the shortest chain. It uses TV40-specific parsing and
        /// mapping handlers, and like TV31 it has no media-file copying step.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForTV40()
        {
            // ImportConnectorNodeMissingCoordHandler and NodeShapeConvertingHandler are not
            // registered here. As a result, DefaultKeyHandler is followed directly by
            // VxModelSavingHandler in this chain, whereas the other two place those two steps in
            // between. A TV40 import therefore passes through neither of those steps before the
            // model is saved.
            var dataExchangeHandlersChain = new DataExchangeHandlersChain()
                                                .Add(successor => new TV40ImportParsingHandler(successor, new PlainTextFileReader()))
                                                .Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
                                                .Add(successor => new TV40ImportVxModelMappingHandler(successor))
                                                .Add(successor => new VxModelSetSortOrderHandler(successor))
                                                .Add(successor => new ProjectCatalogCreatingHandler(successor))
                                                .Add(successor => new VxMediaImportingHandler(successor))
                                                .Add(successor => new UpdatingObservationImportHandler(successor))
                                                .Add(successor => new UpdatingUnitsHandler(successor, new ImportDatabaseProvider()))
                                                .Add(successor => new UserDatabaseCreatingHandler(successor))
                                                .Add(successor => new MetaDatabaseCreatingHandler(successor))
                                                .Add(successor => new DefaultKeyHandler(successor))
                                                .Add(successor => new VxModelSavingHandler(successor, new ImportDatabaseProvider()))
                                                .Add(successor => new UpdatingVirtualFieldsHandler(successor))
                                                .Add(successor => new UpdatingProfileHandler(successor))
                                                .Add(successor => new UpdateUserDistributedDataHandler(successor))
                                                .Add(successor => new FinalizingImportHandler(successor))
                                                .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
            // As in the other two methods, the chain ends with FinalizingImportHandler followed by
            // CreateProjectVXFileHandler.
            return dataExchangeHandlersChain;
        }
    }
}
