using System;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// What the work-order import chain is built with (CreateDataExchangeImportHandlersForTyler):
        /// the standard model its parsing step reads the work orders into, and whether the work
        /// orders are mapped and updated after the import. GetImportHandler sets them for its standard.
        /// </summary>
        public DataExchangeHandlerOptions Options { get; } = new DataExchangeHandlerOptions();
    }

    public class DataExchangeHandlerOptions
    {
        public Type DataExchangeModel { get; set; }

        public bool DataExchangeTyler { get; set; }
    }
}
