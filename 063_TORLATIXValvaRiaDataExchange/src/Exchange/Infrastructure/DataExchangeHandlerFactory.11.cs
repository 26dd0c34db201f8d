using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Models.Xml.Coscan;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Coscan.CoscanOption.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Coscan.CoscanOption.TableImportMappings;
using TORLATIX.ValvaRia.DataExchange.Standards.Coscan.CoscanOption.Xml;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.Models;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.Sewer50.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.Sewer50.Models;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.Sewer51;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.Sewer51.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.Sewer51.Models;
using TORLATIX.ValvaRia.DataExchange.Standards.Kana.KanaXml20.ImportLinqs;
using TORLATIX.ValvaRia.DataExchange.Standards.Kana.KanaXml20.ImportMappers.Base;
using TORLATIX.ValvaRia.DataExchange.Standards.Kana.KanaXml20.ImportTableMappers;
using TORLATIX.ValvaRia.DataExchange.Standards.Kana.KanaXml20.Models.Base;
using TORLATIX.ValvaRia.DataExchange.Standards.Kana.KanaXml20.TableImportMappings;
using TORLATIX.ValvaRia.DataExchange.Standards.Kana.KanaXmlOption.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Kana.KanaXmlOption.TableImportMappings;
using TORLATIX.ValvaRia.DataExchange.Standards.UniBest.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.UniBest.ImportMappers;
using TORLATIX.ValvaRia.DataExchange.Standards.UniBest.ImportMappers.TableImportMappings;
using TORLATIX.ValvaRia.DataExchange.Standards.UniBest.Models;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Builds the handler chain for importing a DanDas 2.6.0 file. Each handler gets the one
        /// registered after it as its successor, so the order of the Add calls is the processing
        /// order.
        /// </summary>
        private DataExchangeHandlersChain CreateDataExchangeHandlersChainForDanDas260()
        {
            // Parsing comes first, and the default model is created before mapping so the mapped
            // data has a model to land in. Sort order is set only after mapping has filled that
            // model.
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
