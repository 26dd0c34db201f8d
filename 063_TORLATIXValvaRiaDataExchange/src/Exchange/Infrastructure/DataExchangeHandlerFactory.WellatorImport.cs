/*
 * Builds the handler chain for importing Wellator data, as one part of a partial factory class. A
 * single method maps a format value to a newly constructed chain, and each handler in it receives
 * the next one as its first constructor argument.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Import;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ImportHandlers;


namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory :TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.IDataExchangeHandlerFactory
	{
        #region additional Instruction

        #region WELLATOR
        /// <summary>
        /// Every call creates new handler instances, so two imports never share handler objects.
        /// </summary>
        public DataExchangeHandler CreateWellatorHandlerForImport(DataExchangeFormat format)
        {
            // For example, DataExchangeFormat.Wellator yields the five-handler chain built below.
            switch (format)
            {
                //WELLATOR
                case (DataExchangeFormat.Wellator):
                    // The nesting order is parsing, model creation with defaults, Wellator
                    // mapping, sort order, then project catalog creation, which gets null to end
                    // the chain. The plain text file reader goes to the parser, and the database
                    // provider goes to the model-creating handler.
                    return
                        new WellatorModelParsingHandler(
                                        new VxModelWithDefaultsCreatingHandler(
                                        new WellatorVxModelMappingHandler(
                                            new VxModelSetSortOrderHandler(
                                                new ProjectCatalogCreatingHandler(null)
                                            )
                                        ),
                                            new ImportDatabaseProvider()
                                )
                            , new PlainTextFileReader())
                            ;
                // Only the Wellator format has a chain here; any other format gets null, so callers
                // must check the result before use.
                default: return null;
            }
        }
        #endregion
        #endregion
    }
}
