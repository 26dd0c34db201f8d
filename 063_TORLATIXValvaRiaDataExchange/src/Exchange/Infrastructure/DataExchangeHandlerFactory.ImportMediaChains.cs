/*
 * Assembles the handler chains used for data exchange: one for import and one for media export.
 * Each handler is constructed with the handler returned by the previous AddHandler call, so every
 * step holds a link to the step added just before it. The import chain starts from a finalizing
 * step and builds up through post-processing and model-saving steps and database creation. It then
 * adds a group of parse, defaults, map, sort order and catalog steps for each standard. The export
 * chain links a media model creating step to a converter.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Import;
using static TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeHandlerChain;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Builds the import chain bottom-up: the local last always holds the most recently
        /// returned handler, and it is handed to the next constructor, so each step is linked to
        /// the one added just before it. Moving, adding or removing a line changes which handler
        /// the following step is linked to.
        /// </summary>
        public DataExchangeHandlerChain GetImportExchangeHandlerChain(ExchangeFormat format)
        {
            var handlerChain = new DataExchangeHandlerChain();

            // Starts as null, so the first handler added below is constructed with no linked
            // handler.
            DataExchangeHandler last = null;           

            last = handlerChain.AddHandler(new FinalizingImportHandler(last));
            
            last = handlerChain.AddHandler(new UpdatingProfileHandler(last));
            last = handlerChain.AddHandler(new UpdateUserDistributedDataHandler(last));

            last = handlerChain.AddHandler(new UpdatingVirtualFieldsHandler(last));

            last = handlerChain.AddHandler(new VxMediaImportingHandler(last));

            last = handlerChain.AddHandler(new UpdatingObservationImportHandler(last));

            last = handlerChain.AddHandler(new NodeShapeConvertingHandler(last));

            last = handlerChain.AddHandler(new SettingObservationSateliteFlagHandler(last));

            last = handlerChain.AddHandler(new SettingMissingValuesHandler(last));
            
            last = handlerChain.AddHandler(new UpdatingNascoObservationImportHandler(last));
            // Each handler that takes a database provider gets its own new ImportDatabaseProvider
            // instance; none is shared across the chain.
            last = handlerChain.AddHandler(new UpdatingUnitsHandler(last, new ImportDatabaseProvider()));

            last = handlerChain.AddHandler(new ImportConnectorNodeMissingCoordHandler(last));

            last = handlerChain.AddHandler(new VxModelSavingHandler(last, new ImportDatabaseProvider()));

            #region Createing Project VX File
            last = handlerChain.AddHandler(new CreateProjectVXFileHandler(last, new ImportDatabaseProvider()));
            #endregion

            #region Create empty US database for PACP and MACP file import
            // These steps come after the project file step and before the PACP/MACP steps, so the
            // first PACP handler is linked to DefaultKeyHandler.
            last = handlerChain.AddHandler(new MetaDatabaseCreatingHandler(last));

            last = handlerChain.AddHandler(new UserDatabaseCreatingHandler(last));
            last = handlerChain.AddHandler(new DefaultKeyHandler(last));
            #endregion

            #region PACPv4.2 / MACPV4.2

            #region PACP v4.2
            // The PACP creating and MACP parsing handlers sit in one sequence and share a single
            // defaults, sort order and catalog handler, with MACP mapping added before PACP
            // mapping.
            last = handlerChain.AddHandler(new PacpV4_2StandardModelCreatingHandler(last));

            last = handlerChain.AddHandler(new MacpV4_2StandardModelParsingHandler(last));

            last = handlerChain.AddHandler(new VxModelWithDefaultsCreatingHandler(last, new ImportDatabaseProvider()));

            last = handlerChain.AddHandler(new MacpV4_2VxModelMappingHandler(last));

            last = handlerChain.AddHandler(new PacpV4_2VxModelMappingHandler(last));

            // This group uses BrarezaVxModelSetSortOrderHandler, while the BEFDSS groups below use
            // VxModelSetSortOrderHandler.
            last = handlerChain.AddHandler(new BrarezaVxModelSetSortOrderHandler(last));

            last = handlerChain.AddHandler(new ProjectCatalogCreatingHandler(last));
            #endregion
            #endregion

            #region BEFDSS v1 import
            // This parser is given the previous section's catalog handler, which joins the BEFDSS
            // v1 steps onto the BRAREZA steps.
            last = handlerChain.AddHandler(new BEFDSSModelParsingHandler(last));

            // Each BEFDSS group builds fresh defaults, sort order and catalog handlers rather than
            // reusing the instances from the group above.
            last = handlerChain.AddHandler(new VxModelWithDefaultsCreatingHandler(last, new ImportDatabaseProvider()));

            last = handlerChain.AddHandler(new BEFDSSVxModelMappingHandler(last));

            last = handlerChain.AddHandler(new VxModelSetSortOrderHandler(last));

            last = handlerChain.AddHandler(new ProjectCatalogCreatingHandler(last));
            #endregion

            #region BEFDSS v2 import
            // The v2 group follows the v1 pattern of parse, defaults, map, sort order and catalog.
            // Its parser is linked to the v1 catalog handler.
            last = handlerChain.AddHandler(new BEFDSSV2ModelParsingHandler(last));

            last = handlerChain.AddHandler(new VxModelWithDefaultsCreatingHandler(last, new ImportDatabaseProvider()));

            last = handlerChain.AddHandler(new BEFDSSV2VxModelMappingHandler(last));

            last = handlerChain.AddHandler(new VxModelSetSortOrderHandler(last));

            last = handlerChain.AddHandler(new ProjectCatalogCreatingHandler(last));
            #endregion

            #region BEFDSS v2 DP import
            // The DP group is added last, so its catalog handler is the final value of last when
            // the chain is returned.
            last = handlerChain.AddHandler(new BEFDSSV2DPModelParsingHandler(last));

            last = handlerChain.AddHandler(new VxModelWithDefaultsCreatingHandler(last, new ImportDatabaseProvider()));

            last = handlerChain.AddHandler(new BEFDSSV2DPVxModelMappingHandler(last));

            last = handlerChain.AddHandler(new VxModelSetSortOrderHandler(last));

            last = handlerChain.AddHandler(new ProjectCatalogCreatingHandler(last));
            #endregion

            return handlerChain;
        }

        /// <summary>
        /// Builds the media export chain from two handlers, only one of which is passed to
        /// AddHandler.
        /// </summary>
        public DataExchangeHandlerChain GetExportMediaExchangeHandlerChain(ExchangeFormat format)
        {
            var handlerChain = new DataExchangeHandlerChain();

            // The converter takes the place of null as the starting link, and it is only given to
            // the next constructor, not added to the chain.
            DataExchangeHandler last = new MediaConverterValvaRiaToVideoMediaModelConvertingHandler();
            
            // The only AddHandler call here, so this handler, holding the converter, is the one
            // entry the chain receives.
            last = handlerChain.AddHandler(new CreateMediaModelFromValvariaModelHandler(last));

            return handlerChain;
        }
    }
}
