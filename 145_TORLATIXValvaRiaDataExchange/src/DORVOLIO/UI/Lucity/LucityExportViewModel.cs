/*
 * Drives a Lucity export from the wizard UI. The constructor builds a "LUCITY" exchange context,
 * gets that standard's export handler from the factory and runs its estimate. PerformExchange
 * checks authentication, wires progress and logging into the context, stores an export config,
 * then runs the handler on a background task. Continuations on that task set the completion flag
 * and the Finish and Cancel buttons depending on whether the run faulted, logged errors or
 * succeeded.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Lucity;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity
{
    class LucityExportViewModel : DORVOLIOImportExportProgressViewModelBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucityExportControl";
        private const string CLASS_NAME_oauth = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity.LucityExportViewModel";

        private readonly LucityConfig _lucityConfig;
        private readonly DataExchangeContext _exchangeContext;
        private readonly IDataExchangeHandler _exchangeHandler;

        public override event Action<DataExchangeProgressInfo>? ProgressUpdated;

        public LucityExportViewModel(DORVOLIOConfig config)
        {
            // The cast throws InvalidCastException unless the wizard passes a LucityConfig.
            _lucityConfig = (LucityConfig)config;

            var handlerFactory = new DataExchangeHandlerFactory();
            _exchangeContext = new DataExchangeContext("LUCITY");

            if (_exchangeContext is null)
            {
                throw new Exception("Exchange context was not initialized!");
            }

            // The handler is chosen by the context's standard name, so it matches the "LUCITY"
            // context created above.
            _exchangeHandler = handlerFactory.GetExportHandler(_exchangeContext.StandardName);
            _exchangeHandler.EstimateRequest(_exchangeContext);
        }

        public override void PerformExchange()
        {
            // Without authentication or stored credentials no task starts; only Cancel stays
            // visible so the user can leave and configure the connection.
            if (!_lucityConfig.Authenticated || !LucitySettingsConfiguration.HasCredentials(_lucityConfig.LucityService.Credentials))
            {
                Logger.WriteErrorLine(LucityConnectionMessages.ConfigurationRequired);
                FinishButtonVisible = false;
                CancelButtonVisible = true;
                return;
            }

            // Adds the handlers subscribed to this view model's event at this moment to the
            // context's progress notifications.
            _exchangeContext!.ProgressInfo.ProgressUpdated += ProgressUpdated;
            _exchangeContext.Logger = Logger;

            var connection = new DbConnectionProperties();
            PrepareDbConnection(connection);
            _exchangeContext.SetConfig(new LucityExportConfig
            {
                DatabaseConnection = connection,
                ProjectPath = TORLATIXCommon.Application.Environment.UserDatabase.Entity.PROJECT.First().PRJ_Path,
                LucityService = _lucityConfig.LucityService
            });

            // The task is created unstarted so both continuations are attached before it can run.
            var task = new Task(() => _exchangeHandler!.HandleRequest(_exchangeContext));
            task.ContinueWith(x =>
            {
                Logger.WriteTextLine(TORLATIX.Core.Translation.Txt(CLASS_NAME, "LucityExportFailed", "Export failed"));
                // The task wraps the handler's exception in an AggregateException, so the inner
                // exception carries the real message.
                Logger.WriteTextLine(x.Exception?.InnerException?.Message);
                FinishButtonVisible = false;
                CancelButtonVisible = true;
            }, TaskContinuationOptions.OnlyOnFaulted);

            task.ContinueWith(x =>
            {
                // A run that logged errors still completes normally, so the context's error flag
                // separates partial failures from success.
                if (_exchangeContext.AreErrors)
                {
                    Logger.WriteErrorLine(Translation.Msg(CLASS_NAME_oauth, "MsgExportCompletedWithErrors",
                        "Lucity export completed with errors. Review the exchange log before retrying to avoid duplicate records."));
                    ExchangeCompleted = false;
                    FinishButtonVisible = false;
                    CancelButtonVisible = true;
                    return;
                }

                Logger.WriteTextLine(TORLATIX.Core.Translation.Txt(CLASS_NAME, "LucityExportCompleted", "Export completed"));
                ExchangeCompleted = true;
                FinishButtonVisible = true;
                CancelButtonVisible = false;
            }, TaskContinuationOptions.OnlyOnRanToCompletion);

            task.Start();
        }
    }
}
