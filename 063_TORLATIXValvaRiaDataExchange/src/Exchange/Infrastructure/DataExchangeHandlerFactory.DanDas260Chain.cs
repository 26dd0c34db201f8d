/*
 * Assembles the handler chain for DanDas260 imports as part of the partial
 * DataExchangeHandlerFactory. A DanDas260 parsing handler is registered first, then handlers for
 * model creation, mapping, sort order, catalog, media, observations, units, databases, keys,
 * saving, virtual fields, profile, distributed data and finalizing, and a project file creating
 * handler last.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Private, so only other parts of the factory can call it; each call builds a fresh chain
        /// with new handler instances.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForDanDas260()
        {
            // Each Add takes a delegate that receives its successor. The four handlers that need
            // an ImportDatabaseProvider each get their own new instance rather than a shared one.
            return new DataExchangeHandlersChain()
                .Add(successor => new DanDas260ModelParsingHandler(successor))
                .Add(successor => new VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider()))
                .Add(successor => new DanDas260ImportVxModelMappingHandler(successor))
                .Add(successor=>new VxModelSetSortOrderHandler(successor))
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
                .Add(successor => new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider()))
                ;
        }
    }
}
