/*
 * Adds to the partial handler factory a settable function that turns one DataExchangeHandler into
 * another.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Stays null until assigned, so invoking it unset throws a NullReferenceException.
        /// </summary>
        public Func<DataExchangeHandler, DataExchangeHandler> ModifiedEntriesReportHandler { get; set; }
    }

}
