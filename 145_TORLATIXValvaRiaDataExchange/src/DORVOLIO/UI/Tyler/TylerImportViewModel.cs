/*
 * Runs a Tyler import on a worker task and reports the result on the progress screen. The
 * constructor keeps the shared TylerConfig and picks the import handler for a "TYLER" exchange
 * context. PerformExchange copies the values that earlier wizard steps put into that config onto
 * an import config and runs the handler. One of two continuations then logs the outcome and
 * switches the Finish and Cancel buttons.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using System;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler
{
    internal class TylerImportViewModel : DORVOLIOImportExportProgressViewModelBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler.TylerImportControl";

        private TylerConfig _config;
        private DataExchangeContext _exchangeContext;
        private IDataExchangeHandler _exchangeHandler;

        public override event Action<DataExchangeProgressInfo> ProgressUpdated;

        public TylerImportViewModel(DORVOLIOConfig config)
        {
            // This is a reference cast, so values set on this object later are seen by
            // PerformExchange; any other config type throws here.
            _config = (TylerConfig)config;

            DataExchangeHandlerFactory factory = new DataExchangeHandlerFactory();
            _exchangeContext = new DataExchangeContext("TYLER", null);

            SetMergerAction(_exchangeContext);

            _exchangeHandler = factory.GetImportHandler(_exchangeContext.StandardName);
            _exchangeHandler.EstimateRequest(_exchangeContext);
        }

        public override void PerformExchange()
        {
            // This adds the event's current delegate, so only handlers attached before this call
            // receive progress.
            _exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdated;
            _exchangeContext.Logger = Logger;

            // Merge is true only when a merge project id is set; otherwise the id sent is
            // Guid.Empty.
            _exchangeContext.SetConfig(new TylerImportConfig()
            {
                TylerService = _config.TylerService,
                SelectedWorkOrders = _config.SelectedWorkOrders,
                DatabaseConnection = _config.DatabaseConnection,
                ProjectName = _config.ProjectName,
                ProjectRootCatalog = _config.ProjectRootCatalog,
                StandardType = _config.StandardType,
                ImportSchemaFile = _config.ImportSchemaFile,
                Merge = _config.MergeProjectId.HasValue,
                MergeProjectId = _config.MergeProjectId.GetValueOrDefault(Guid.Empty),
                MergerUseUpstreamDownstream = false,
            });

            var task = new Task(() =>
            {
                _exchangeHandler.HandleRequest(_exchangeContext);
            });

            // Runs only if HandleRequest throws; the logged message comes from the exception
            // wrapped inside the task's AggregateException.
            task.ContinueWith(x =>
            {
                Logger.WriteTextLine(CLASS_NAME.Txt("TylerFailed", "Import failed"));
                Logger.WriteTextLine(x.Exception?.InnerException?.Message);

                FinishButtonVisible = false;
                CancelButtonVisible = true;
            }, TaskContinuationOptions.OnlyOnFaulted);

            task.ContinueWith(x =>
            {
                Logger.WriteTextLine(CLASS_NAME.Txt("TylerImportCompleted", "Import completed"));

                ExchangeCompleted = true;
                FinishButtonVisible = true;
                CancelButtonVisible = false;

            }, TaskContinuationOptions.OnlyOnRanToCompletion);

            task.Start();
        }
    }
}
