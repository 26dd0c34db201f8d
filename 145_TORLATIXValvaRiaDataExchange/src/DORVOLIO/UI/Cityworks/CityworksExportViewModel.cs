/*
 * Runs a Cityworks export in the background and shows its outcome in the wizard. The constructor
 * creates a context for the CITYWORKS standard, takes the matching export handler from the factory
 * and lets it estimate the request. PerformExchange then forwards progress, attaches the logger
 * and fills an export config from the stored Cityworks settings, the project database and the
 * current project's path. It then starts the handler on a task. Two continuations, of which only
 * one runs, write the result and switch the Finish and Cancel buttons.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
    class CityworksExportViewModel : DORVOLIOImportExportProgressViewModelBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucityExportControl";
        private static readonly ILogger logger = TORLATIX.Core.Logs.Logger.Get<CityworksExportViewModel>(VXComponent.DataExchange);
        private CityworksConfig _config;

        private DataExchangeContext _exchangeContext;

        private IDataExchangeHandler _exchangeHandler;

        public override event Action<DataExchangeProgressInfo> ProgressUpdated;
        public CityworksExportViewModel(DORVOLIOConfig config)
        {
            // The cast throws InvalidCastException unless the caller passes a CityworksConfig.
            _config = (CityworksConfig)config;
            var handlerFactory = new DataExchangeHandlerFactory();
            _exchangeContext = new DataExchangeContext("CITYWORKS");
            if (_exchangeContext == null)
                throw new Exception("Exchange context was not initialized!");
            _exchangeHandler = handlerFactory.GetExportHandler(_exchangeContext.StandardName);
            // The estimate is made at construction, before any config is set on the context;
            // PerformExchange reuses the handler and context built here.
            _exchangeHandler.EstimateRequest(_exchangeContext);
        }

        public override void PerformExchange()
        {
            // This adds the handlers the event holds at this moment, so listeners must subscribe
            // before this call; an event with no handlers adds nothing.
            _exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdated;
            _exchangeContext.Logger = Logger;
            var dbConnection = new DbConnectionProperties();
            PrepareDbConnection(dbConnection);

            _exchangeContext.SetConfig(new CityworksExportConfig()
                                           {
                                               CityworksService=_config.CityworksService,
                                               PathToMedia=_config.PathToMedia,
                                               DatabaseConnection = dbConnection,
                                               ProjectPath = TORLATIXCommon.Application.Environment.UserDatabase.Entity.PROJECT.First().PRJ_Path,
                                               DefaultEntityType=_config.CityworksService.Credentials.GISAssetType,
                                               DefaultWorkOrderTemplate=_config.CityworksService.Credentials.WOTemplateId,
                                               GISService=_config.GISService

                                           });

            // The task is created unstarted so that both continuations are attached before the
            // handler begins.
            var work = new Task(() =>
                _exchangeHandler.HandleRequest(_exchangeContext));
            work.ContinueWith(x =>
                                  {
                                      // On a fault the static logger gets every exception chain,
                                      // while the user-facing Logger gets a translated line and
                                      // only the message of the first inner exception.
                                      LogExportFailure(x.Exception);
                                      Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "LucityExportFailed", "Export failed"));
                                      Logger.WriteTextLine(x.Exception?.InnerException?.Message);
                                      FinishButtonVisible = false;
                                      CancelButtonVisible = true;
                                  }, TaskContinuationOptions.OnlyOnFaulted);

            work.ContinueWith(x =>
                                  {
                                      Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "LucityExportCompleted", "Export completed"));
                                      // Only a successful run sets ExchangeCompleted and replaces
                                      // Cancel with Finish.
                                      ExchangeCompleted = true;
                                      FinishButtonVisible = true;
                                      CancelButtonVisible = false;
                                  }, TaskContinuationOptions.OnlyOnRanToCompletion);
            work.Start();
        }

        /// <summary>
        /// Flatten unwraps nested AggregateExceptions, and each resulting exception is followed
        /// down its InnerException chain. Every level is logged with its type name and stack trace,
        /// not its message. For example, a fault whose exception wraps an IOException writes two
        /// entries.
        /// </summary>
        private static void LogExportFailure(AggregateException exception)
        {
            foreach (var innerException in exception.Flatten().InnerExceptions)
            {
                var currentException = innerException;
                while(currentException!=null)
                {
                    logger.Error($"Cityworks export failed: {currentException.GetType().FullName}{System.Environment.NewLine}{currentException.StackTrace}");
                    currentException = currentException.InnerException;
                }
            }
        }
    }
}
