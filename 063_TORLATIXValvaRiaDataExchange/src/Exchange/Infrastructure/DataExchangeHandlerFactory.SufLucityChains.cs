/*
 * Builds the three import pipelines (SufX, Lucity and Sufrib) that this factory hands out, each as
 * a DataExchangeHandlersChain assembled through repeated Add calls. Each Add receives a lambda
 * that takes the successor handler and constructs one step around it, so the order of the Add
 * calls sets each step's place in the chain. The three chains differ only in their leading parsing
 * and model-building steps. From UpdatingUnitsHandler through CreateProjectVXFileHandler they
 * share the same tail of steps in the same order, so a change to that tail must be repeated in all
 * three methods.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.SufX.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    /// <summary>
    /// Class for building different import chains
    /// </summary>
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Create handler chain for importing sufx files
        /// </summary>
        /// <returns></returns>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForSufX()
        {
            // SufX chain: parse SufX, create a model with defaults, then map SufX data onto it and
            // set sort order before catalog, media and observation steps. Only this chain adds
            // SettingObservationSateliteFlagHandler and SettingMissingValuesHandler, placed after
            // UpdatingObservationImportHandler and before the shared tail. VxModelSavingHandler
            // sits after the key, node-coordinate and node-shape steps, so those steps run on the
            // model before it is saved. Every step that takes an ImportDatabaseProvider gets its
            // own new instance rather than a shared one.
            return new DataExchangeHandlersChain()
                    .Add(successor => new SufiXModelParsingHandler(successor))
                    .Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
                    .Add(successor => new SufiXVxModelMappingHandler(successor, new ImportDatabaseProvider()))
                    .Add(successor => new VxModelSetSortOrderHandler(successor))
                    .Add(successor => new ProjectCatalogCreatingHandler(successor))
                    .Add(successor => new VxMediaImportingHandler(successor))
                    .Add(successor => new UpdatingObservationImportHandler(successor))
                    .Add(successor => new SettingObservationSateliteFlagHandler(successor))
                    .Add(successor => new SettingMissingValuesHandler(successor))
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
                    .Add(successor =>new FinalizingImportHandler(successor))
                    .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()));
        }

        /// <summary>
        /// Create handler chain for importing lucity files
        /// </summary>
        /// <returns></returns>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForLucity()
        {
            // Lucity chain: the shortest of the three, using Lucity-specific parsing and mapping
            // handlers and a DORVOLIO defaults handler, which, unlike the other chains' defaults
            // step, is built without an ImportDatabaseProvider. It has no sort-order, media or
            // observation steps, so after the project catalog it goes straight into the shared
            // tail beginning with UpdatingUnitsHandler. Adding an observation or media step here
            // would need to follow the pattern used in the other two chains, after
            // ProjectCatalogCreatingHandler.
            return new DataExchangeHandlersChain()
                    .Add(successor => new Lucity.ImportHandlers.LucityModelParsingHandler(successor))
                    .Add(successor => new DORVOLIO.Common.DORVOLIOVxModelWithDefaultsCreatingHandler(successor))
                    .Add(successor => new Lucity.ImportHandlers.LucityVxModelMappingHandler(successor))
                    .Add(successor => new ProjectCatalogCreatingHandler(successor))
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
        }

        /// <summary>
        /// Create handler chain for importing sufrib files
        /// </summary>
        /// <returns></returns>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForSufrib()
        {
            // Sufrib chain: the parsing step is given a PlainTextFileReader, the only reader
            // injected explicitly in this file, and the model is filled by
            // SufribVxModelCreatingHandler instead of a mapping handler. Apart from that it
            // follows the SufX order up to UpdatingObservationImportHandler but leaves out the
            // satellite-flag and missing-values steps before the shared tail.
            return new DataExchangeHandlersChain()
                    .Add(successor => new SufribModelParsingHandler(successor, new PlainTextFileReader()))
                    .Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
                    .Add(successor => new SufribVxModelCreatingHandler(successor))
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
        }
    }
}
