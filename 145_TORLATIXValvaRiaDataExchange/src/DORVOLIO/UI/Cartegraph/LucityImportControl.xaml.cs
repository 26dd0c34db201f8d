/*
 * Drives the final progress step of a Cartegraph export or import. Each view model creates a
 * CARTEGRAPH exchange context, asks the handler factory for the matching export or import handler
 * and runs its estimate during construction. PerformExchange then wires progress and logging into
 * the context, stores a config built from the shared Cartegraph configuration, and runs the
 * handler on a background task. One continuation reports failure and another reports success,
 * setting the finish and cancel buttons and the completion flag.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph
{
    class CartegraphExportProgressViewModel : DORVOLIOImportExportProgressViewModelBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph.CartegraphExportControl";
        public override event Action<DataExchangeProgressInfo> ProgressUpdated;

        private readonly DataExchangeContext _exchangeContext;
        private readonly DORVOLIO.Cartegraph.CartegraphConfig _cartegraphConfig;
        private readonly IDataExchangeHandler _exchangeHandler;

        public CartegraphExportProgressViewModel(DORVOLIOConfig config)
        {
            // The cast throws InvalidCastException unless a CartegraphConfig was passed; the same
            // instance the form holds is kept, so values set on it later are what PerformExchange
            // reads.
            _cartegraphConfig = (DORVOLIO.Cartegraph.CartegraphConfig)config;

            DataExchangeHandlerFactory handlerFactory = new DataExchangeHandlerFactory();
            _exchangeContext = new DataExchangeContext("CARTEGRAPH");

            if (_exchangeContext == null)
            {
                throw new Exception("Exchange context was not initialized!");
            }

            _exchangeHandler = handlerFactory.GetExportHandler(_exchangeContext.StandardName);
            // Estimation runs here, before PerformExchange calls SetConfig on this context.
            _exchangeHandler.EstimateRequest(_exchangeContext);
        }

        public override void PerformExchange()
        {
            // Subscribes the delegate the event holds at this moment, so handlers attached to
            // ProgressUpdated after this call are not forwarded.
            _exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdated;
            _exchangeContext.Logger = Logger;

            DbConnectionProperties dbConnection = new DbConnectionProperties();
            PrepareDbConnection(dbConnection);

            // The export fills its own database connection instead of taking one from the shared
            // config; First() throws if the user database has no PROJECT row.
            _exchangeContext.SetConfig(new DORVOLIO.Cartegraph.CartegraphExportConfig
            {
                CartegraphService = _cartegraphConfig.CartegraphService,
                CoordinateSystem = _cartegraphConfig.CoordinateSystem,

                DatabaseConnection = dbConnection,
                ProjectPath = TORLATIXCommon.Application.Environment.UserDatabase.Entity.PROJECT.First().PRJ_Path
            });


            // The task is created cold and started only after both continuations are attached;
            // with no cancellation token it ends either faulted or completed, so exactly one
            // continuation runs.
            Task task = new Task(
                () =>
                {
                    _exchangeHandler.HandleRequest(_exchangeContext);
                });

            task.ContinueWith(
                x =>
                {
                    Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "CartegraphExportFailed", "Export failed"));
                    // The task's exception is an AggregateException, so the handler's own
                    // exception is its InnerException, reached through null-conditional access.
                    Logger.WriteTextLine(x.Exception?.InnerException?.Message);
                    CancelButtonVisible = true;
                }, TaskContinuationOptions.OnlyOnFaulted);

            task.ContinueWith(
                x =>
                {
                    Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "CartegraphExportCompleted", "Export completed"));
                    // ExchangeCompleted is set only on success; a failure leaves it unchanged and
                    // shows Cancel instead.
                    ExchangeCompleted = true;
                    FinishButtonVisible = true;
                }, TaskContinuationOptions.OnlyOnRanToCompletion);
            task.Start();
        }
    }

    class CartegraphImportProgressViewModel : DORVOLIOImportExportProgressViewModelBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks.CityWorksImportControl";
        public override event Action<DataExchangeProgressInfo> ProgressUpdated;

        private readonly DataExchangeContext _exchangeContext;
        private readonly DORVOLIO.Cartegraph.CartegraphConfig _cartegraphConfig;
        private readonly IDataExchangeHandler _exchangeHandler;

        public CartegraphImportProgressViewModel(DORVOLIOConfig config)
        {
            _cartegraphConfig = (DORVOLIO.Cartegraph.CartegraphConfig)config;

            DataExchangeHandlerFactory handlerFactory = new DataExchangeHandlerFactory();
            _exchangeContext = new DataExchangeContext("CARTEGRAPH");
            // The merger action is set on the context before the import handler is fetched and
            // estimates the request.
            SetMergerAction(_exchangeContext);

            if (_exchangeContext == null)
            {
                throw new Exception("Exchange context was not initialized!");
            }

            _exchangeHandler = handlerFactory.GetImportHandler(_exchangeContext.StandardName);
            _exchangeHandler.EstimateRequest(_exchangeContext);
        }

        public override void PerformExchange()
        {
            _exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdated;
            _exchangeContext.Logger = Logger;

            // Unlike export, the database connection and project settings are taken from the
            // shared config as they stand now; a null MergeProjectId gives Merge = false with
            // Guid.Empty, while any id gives Merge = true with that id.
            _exchangeContext.SetConfig(new DORVOLIO.Cartegraph.CartegraphImportConfig
            {
                CartegraphService = _cartegraphConfig.CartegraphService,
                GISService = _cartegraphConfig.GISService,
                TasksToImport = _cartegraphConfig.TasksToImport,

                DatabaseConnection = _cartegraphConfig.DatabaseConnection,
                ProjectName = _cartegraphConfig.ProjectName,
                ProjectRootCatalog = _cartegraphConfig.ProjectRootCatalog,
                StandardType = _cartegraphConfig.StandardType,
                ImportSchemaFile = _cartegraphConfig.ImportSchemaFile,
                Merge = _cartegraphConfig.MergeProjectId != null,
                MergeProjectId = _cartegraphConfig.MergeProjectId ?? Guid.Empty,
                MergerUseUpstreamDownstream = false
            });


            Task task = new Task(
                () =>
                {
                    _exchangeHandler.HandleRequest(_exchangeContext);
                });

            task.ContinueWith(
                x =>
                {
                    Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "CityworksFailed", "Import failed"));
                    Logger.WriteTextLine(x.Exception?.InnerException?.Message);
                    // Failure hides Finish and shows Cancel; the success continuation below does
                    // the reverse and also marks the exchange completed.
                    FinishButtonVisible = false;
                    CancelButtonVisible = true;
                }, TaskContinuationOptions.OnlyOnFaulted);

            task.ContinueWith(
                x =>
                {
                    Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "CityworksImportCompleted", "Import completed"));
                    ExchangeCompleted = true;
                    FinishButtonVisible = true;
                    CancelButtonVisible = false;
                }, TaskContinuationOptions.OnlyOnRanToCompletion);
            task.Start();
        }
    }
}
