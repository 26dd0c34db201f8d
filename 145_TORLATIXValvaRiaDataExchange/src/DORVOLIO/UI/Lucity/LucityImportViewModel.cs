/*
 * Runs a Lucity import from the UI. The constructor creates a "LUCITY" exchange context, takes the
 * injected handler or one from the factory, and asks it for an estimate. PerformExchangeAsync
 * checks that the stored config is authenticated and has a client ID and secret. It then copies
 * the Lucity settings into a LucityImportConfig on the context and runs the handler on a
 * thread-pool task. CompleteExchange reads the outcome and writes one final log entry. Only a run
 * without faults, cancellation or logged errors marks the exchange completed and shows Finish.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Lucity;
using System;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity
{
    public class LucityImportViewModel : DORVOLIOImportExportProgressViewModelBase
    {
        /// <summary>
        /// Key scope used only for the final "Import completed" text; the other messages here use
        /// CLASS_NAME_oauth.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucityImportControl";
        private const string CLASS_NAME_oauth = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity.LucityImportViewModel";

        private readonly LucityConfig _lucityConfig;
        private readonly DataExchangeContext _exchangeContext;
        private readonly IDataExchangeHandler _exchangeHandler;
        public override event Action<DataExchangeProgressInfo> ProgressUpdated;

        public LucityImportViewModel(DORVOLIOConfig config) : this(config, null)
        {
        }

        public LucityImportViewModel(DORVOLIOConfig config, IDataExchangeHandler exchangeHandler)
        {
            // Throws InvalidCastException if the config passed in is not a LucityConfig.
            _lucityConfig = (LucityConfig)config;
            _exchangeContext = new DataExchangeContext("LUCITY");
            SetMergerAction(_exchangeContext);
            // With no injected handler, the factory picks the import handler by the context's
            // standard name.
            _exchangeHandler = exchangeHandler ?? new DataExchangeHandlerFactory().GetImportHandler(_exchangeContext.StandardName);
            _exchangeHandler.EstimateRequest(_exchangeContext);
        }

        public override void PerformExchange()
        {
            // The returned task is discarded, so the outcome reaches the user only through the log
            // and button state set in CompleteExchange.
            PerformExchangeAsync();
        }

        public Task PerformExchangeAsync()
        {
            _exchangeContext.Logger = Logger;
            // Resets first, so a failed precondition leaves Finish hidden and Cancel visible.
            SetExchangeResult(false);
            // Whitespace-only credentials count as missing. In that case the handler never runs
            // and an already completed task is returned.
            if (!_lucityConfig.Authenticated || !LucitySettingsConfiguration.HasCredentials(_lucityConfig.LucityService.Credentials))
            {
                _exchangeContext.LogError(LucityConnectionMessages.ConfigurationRequired);
                return Task.CompletedTask;
            }

            // Adds the subscribers of ProgressUpdated as they stand at this moment; handlers
            // attached later are not forwarded.
            _exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdated;
            // Merge is true exactly when a merge project is chosen; otherwise MergeProjectId is
            // Guid.Empty.
            _exchangeContext.SetConfig(new LucityImportConfig
            {
                LucityService = _lucityConfig.LucityService,
                SelectedWorkOrders = _lucityConfig.SelectedWorkOrders,
                DatabaseConnection = _lucityConfig.DatabaseConnection,
                ProjectName = _lucityConfig.ProjectName,
                ProjectRootCatalog = _lucityConfig.ProjectRootCatalog,
                StandardType = _lucityConfig.StandardType,
                ImportSchemaFile = _lucityConfig.ImportSchemaFile,
                Merge = _lucityConfig.MergeProjectId.HasValue,
                MergeProjectId = _lucityConfig.MergeProjectId ?? Guid.Empty,
                MergerUseUpstreamDownstream = false,
            });

            // ContinueWith runs CompleteExchange whether the handler faults, is canceled or
            // succeeds, so handler exceptions never reach the caller.
            return Task.Run(() => _exchangeHandler.HandleRequest(_exchangeContext)).ContinueWith(CompleteExchange);
        }

        private void CompleteExchange(Task task)
        {
            // Fault, cancellation and logged errors are checked in that order, and each returns
            // without marking the exchange completed.
            if (task.IsFaulted)
            {
                // GetBaseException unwraps the AggregateException to the innermost exception,
                // whose message is shown.
                _exchangeContext.LogError(Translation.Msg(CLASS_NAME_oauth, "MsgImportFailed", "Lucity import failed: {0}", task.Exception.GetBaseException().Message));
                return;
            }
            if (task.IsCanceled)
            {
                _exchangeContext.LogWarning(Translation.Msg(CLASS_NAME_oauth, "MsgImportCanceled", "Lucity import was canceled."));
                return;
            }
            if (_exchangeContext.AreErrors)
            {
                _exchangeContext.LogError(Translation.Msg(CLASS_NAME_oauth, "MsgImportCompletedWithErrors", "Lucity import completed with errors. Review the exchange log before retrying."));
                return;
            }

            // The completion message is broadcast only for imports into a new project, not for
            // merges.
            if (_lucityConfig.MergeProjectId == null)
            {
                Messaging.SpreadMessage(this, Messages.Exchange_from_DORVOLIO_completed, _lucityConfig.DatabaseConnection.GetUserConnectorInfo());
            }
            if (_exchangeContext.AreWarnings)
            {
                _exchangeContext.LogWarning(Translation.Msg(CLASS_NAME_oauth, "MsgImportCompletedWithWarnings", "Lucity import completed with warnings. Review the exchange log for skipped assets or missing inventory details."));
            }
            else
            {
                _exchangeContext.LogInfo(Translation.Txt(CLASS_NAME, "LucityImportCompleted", "Import completed"));
            }
            SetExchangeResult(true);
        }

        /// <summary>
        /// Finish and Cancel are always kept opposite to each other.
        /// </summary>
        private void SetExchangeResult(bool completed)
        {
            ExchangeCompleted = completed;
            FinishButtonVisible = completed;
            CancelButtonVisible = !completed;
        }
    }
}
