/*
 * Runs a Tyler export through the shared data exchange handler on a background task and reports
 * the outcome in the progress UI. The constructor casts the wizard config and gets the export
 * handler for the "TYLER" standard. It then calls EstimateRequest on the handler. PerformExchange
 * wires up progress reporting and logging, then stores an export config holding the Tyler service,
 * database connection and project path on the context. It then starts the handler; continuations
 * log the result and switch the finish and cancel buttons.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler
{
    internal class TylerExportViewModel : DORVOLIOImportExportProgressViewModelBase
    {
        public override event Action<DataExchangeProgressInfo> ProgressUpdated;
        /// <summary>
        /// Used as the translation scope for the export status messages.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Tyler.UI.TylerExportControl";
        private readonly TylerConfig _tylerConfig;
        private readonly DataExchangeContext _exchangeContext;
        private readonly IDataExchangeHandler _exchangeHandler;
        public TylerExportViewModel(DORVOLIOConfig config)
        {
            // Throws InvalidCastException if the wizard passes a config that is not a TylerConfig.
            this._tylerConfig = (TylerConfig)config;
            var factory = new DataExchangeHandlerFactory();
            _exchangeContext = new DataExchangeContext("TYLER");
            _exchangeHandler = factory.GetExportHandler(_exchangeContext.StandardName);
            _exchangeHandler.EstimateRequest(_exchangeContext);
        }
        
        public override void PerformExchange()
        {
            // This adds the delegate value ProgressUpdated has right now, so any handlers
            // subscribed to this view model later are not forwarded.
            _exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdated;
            _exchangeContext.Logger = Logger;

            DbConnectionProperties connectionProperties = new DbConnectionProperties();
            PrepareDbConnection(connectionProperties);
            
            _exchangeContext.SetConfig<TylerExportConfig>(new TylerExportConfig
            {
                TylerService = _tylerConfig.TylerService,
                DatabaseConnection = connectionProperties,
                ProjectPath = TORLATIXCommon.Application.Environment.UserDatabase.Entity.PROJECT.First().PRJ_Path
            });

            // The task is created unstarted so both continuations are attached before it can
            // finish.
            var tylerExportTask = new Task(() => this._exchangeHandler.HandleRequest(_exchangeContext));
            tylerExportTask.ContinueWith(x =>
            {
                // Logs the message of the first inner exception wrapped by the task's
                // AggregateException. The cancel button stays available and finish stays hidden.
                Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "TylerExportFailed", "Export failed"));
                Logger.WriteTextLine(x.Exception?.InnerException?.Message);
                FinishButtonVisible = false;
                CancelButtonVisible = true;
            }, TaskContinuationOptions.OnlyOnFaulted);
            
            tylerExportTask.ContinueWith(x =>
            {
                // Runs only when HandleRequest returns without throwing. Only this path sets
                // ExchangeCompleted.
                Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "TylerExportCompleted", "Export completed"));
                ExchangeCompleted = true;
                FinishButtonVisible = true;
                CancelButtonVisible = false;
            }, TaskContinuationOptions.OnlyOnRanToCompletion);
            
            tylerExportTask.Start();
        }
    }
}
